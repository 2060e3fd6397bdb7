using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// A list box of key/value pairs with a caption above it that shows the list's item count.
    /// </summary>
    public class ctlSSListBox : UserControl
    {
        private Label lblCaption;
        private ListBox lbxList;
        private string mstrListCaption = string.Empty;

        public event EventHandler ListBox_DoubleClick;

        public ctlSSListBox()
        {
            lblCaption = new Label { Dock = DockStyle.Top, Height = 18, Font = new Font("Arial", 8.25F, FontStyle.Bold) };
            // The list holds SS_Data.SS_KeyValuePair items and shows their values.
            lbxList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = SS_Data.SS_KeyValue_ValueName, ValueMember = SS_Data.SS_KeyValue_KeyName };
            lbxList.DoubleClick += (sender, e) => ListBox_DoubleClick?.Invoke(this, e);
            Controls.Add(lbxList);
            Controls.Add(lblCaption);
        }

        public ListBox ListBoxControl
        {
            get { return lbxList; }
        }

        public string ListCaption
        {
            get { return mstrListCaption; }
            set { mstrListCaption = value; UpdateListCaption(); }
        }

        /// <summary>Shows the caption followed by the item count.</summary>
        public void UpdateListCaption()
        {
            lblCaption.Text = mstrListCaption + " (" + lbxList.Items.Count + ")";
        }
    }
}
