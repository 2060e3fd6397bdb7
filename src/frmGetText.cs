/*
 * Modal one-line text prompt that puts the trimmed entry in str2Return only when OK is clicked or
 * Enter is pressed; Cancel, Esc or closing the window leaves it empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// Asks for one line of text, starting from the text given. Case_to_use 1 keeps the case as
    /// typed, 2 gives upper case and 3 lower case. str2Return is empty after Cancel.
    /// </summary>
    public class frmGetText : Form
    {
        public string str2Return = string.Empty;
        private int mintCaseToUse;
        private TextBox txtText;
        private Button btnOK;
        private Button btnCancel;

        public frmGetText(string strText, string strCaption, int Case_to_use = 1)
        {
            mintCaseToUse = Case_to_use;
            Text = strCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 80);
            txtText = new TextBox { Name = "txtText", Text = strText, Location = new Point(12, 12), Size = new Size(396, 20) };
            // Any Case_to_use other than 2 or 3 leaves CharacterCasing at Normal, the same as 1.
            if (mintCaseToUse == 2) txtText.CharacterCasing = CharacterCasing.Upper;
            else if (mintCaseToUse == 3) txtText.CharacterCasing = CharacterCasing.Lower;
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(240, 44), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(328, 44), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            // Runs before the dialog closes with DialogResult.OK; pressing Enter reaches this
            // through AcceptButton, which performs the OK click.
            btnOK.Click += (sender, e) => str2Return = txtText.Text.Trim();
            Controls.AddRange(new Control[] { txtText, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
