using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Works the library's modal windows from a test: each step runs once on the newest open
/// window that has not had a step yet (a form, a dialog or a message box), in order. A window
/// still open after the steps is closed, so no test waits on a dialog.
/// </summary>
internal static class FormDriver
{
    public static T Run<T>(Func<T> call, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        HashSet<Form> seen = new HashSet<Form>(), running = new HashSet<Form>();
        Exception failure = null;
        DateTime deadline = DateTime.Now.AddSeconds(60);
        EventHandler tick = null;
        // Mono does not run a timer's Tick again while it is still running, so a step that opens
        // a dialog starts a fresh timer for that dialog.
        Func<Timer> newTimer = () => { Timer t = new Timer { Interval = 150 }; t.Tick += tick; return t; };
        tick = (s, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top == null || running.Contains(top)) return;
            try
            {
                if (DateTime.Now > deadline) throw new TimeoutException("A window stayed open: " + top.Text);
                if (seen.Add(top) && queue.Count > 0)
                {
                    running.Add(top);
                    Timer nested = newTimer();
                    nested.Start();
                    try { queue.Dequeue()(top); } finally { nested.Stop(); nested.Dispose(); running.Remove(top); }
                    return;
                }
                if (queue.Count == 0) top.Close();
            }
            catch (Exception ex)
            {
                if (failure == null) failure = ex;
                top.Close();
            }
        };
        Timer timer = newTimer();
        timer.Start();
        try { return call(); }
        finally
        {
            timer.Stop();
            timer.Dispose();
            if (failure != null) throw new Exception("A step failed: " + failure.Message, failure);
        }
    }

    public static Control Find(Control root, string name)
    {
        return root.Controls.Find(name, true).FirstOrDefault() ?? throw new ArgumentException("No control " + name + " on " + root.Name);
    }

    public static T Find<T>(Control root, string name) where T : Control { return (T)Find(root, name); }

    public static void Click(Control root, string name) { Find<Button>(root, name).PerformClick(); }

    /// <summary>Clicks the button of a message box or dialog whose text is given (Yes, No, OK).</summary>
    public static void Answer(Form box, string buttonText)
    {
        Button b = Descendants(box).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == buttonText)
            ?? throw new ArgumentException("No button " + buttonText + " on " + box.Text);
        b.PerformClick();
    }

    public static IEnumerable<Control> Descendants(Control root)
    {
        foreach (Control c in root.Controls)
        {
            yield return c;
            foreach (Control d in Descendants(c)) yield return d;
        }
    }
}
