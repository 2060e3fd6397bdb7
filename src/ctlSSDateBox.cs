using System;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// A text box for a date, or for a relative-date token such as TODAY or F. O. M.
    /// </summary>
    public class ctlSSDateBox : UserControl
    {
        private TextBox txtDate;

        public event EventHandler DateBox_TextChanged;

        public ctlSSDateBox()
        {
            txtDate = new TextBox { Dock = DockStyle.Fill };
            txtDate.TextChanged += (sender, e) => DateBox_TextChanged?.Invoke(this, e);
            Controls.Add(txtDate);
            Height = txtDate.PreferredHeight;
        }

        public string DateBoxText
        {
            get { return txtDate.Text; }
            set { txtDate.Text = value; }
        }
    }
}
