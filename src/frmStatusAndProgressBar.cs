/*
 * Progress window that a caller shows during a long job and updates through its public label and
 * progress bar, whose values run from 0 to 100.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// A small window that shows the status text and progress of a long job.
    /// </summary>
    public class frmStatusAndProgressBar : Form
    {
        public ProgressBar pbForDisplayingTransferOfData;
        public Label lblForDisplayingTransferOfData;

        public frmStatusAndProgressBar()
        {
            Text = "Please wait...";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // Without a control box the title bar offers no close button, so the caller decides
            // when the window goes away.
            ControlBox = false;
            ClientSize = new Size(460, 90);
            lblForDisplayingTransferOfData = new Label { Name = "lblForDisplayingTransferOfData", Location = new Point(12, 12), Size = new Size(436, 32) };
            pbForDisplayingTransferOfData = new ProgressBar { Name = "pbForDisplayingTransferOfData", Location = new Point(12, 52), Size = new Size(436, 22), Minimum = 0, Maximum = 100 };
            Controls.Add(lblForDisplayingTransferOfData);
            Controls.Add(pbForDisplayingTransferOfData);
        }
    }
}
