/*
 * Fills a combo box from the database rows whose option ID equals ComboID and pairs it with an
 * edit button. The edit button raises ComboBox_EditButtonClicked, shows frmU_ComboItemMaintenance
 * modally with the current items, then opens its own connection and calls PopulateComboBoxItems to
 * reload the list while keeping the shown text. Callers set ComboID before populating, and text
 * changes in the inner combo are raised again with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// A combo box filled from the ComboOption rows of its ComboID, with an edit button that
    /// opens frmU_ComboItemMaintenance for that list.
    /// </summary>
    public class ctlSSComboBox : UserControl
    {
        private ComboBox cboList;
        private Button btnEdit;
        private int mintComboID;

        public event EventHandler ComboBox_TextChanged;
        /// <summary>Raised when an edit of the list starts and again when it ends.</summary>
        public event EventHandler ComboBox_EditButtonClicked;

        public ctlSSComboBox()
        {
            cboList = new ComboBox { Dock = DockStyle.Fill };
            btnEdit = new Button { Dock = DockStyle.Right, Width = 24, Text = "...", Name = "btnEdit" };
            cboList.TextChanged += (sender, e) => ComboBox_TextChanged?.Invoke(this, e);
            btnEdit.Click += btnEdit_Click;
            // The fill-docked combo is added before the right-docked button, so docking gives the
            // button its 24 pixels first and the combo takes the rest of the width.
            Controls.Add(cboList);
            Controls.Add(btnEdit);
            Height = cboList.PreferredHeight;
        }

        public ComboBox ComboBoxControl
        {
            get { return cboList; }
        }

        public string ComboBoxText
        {
            get { return cboList.Text; }
            set { cboList.Text = value; }
        }

        public int ComboID
        {
            get { return mintComboID; }
            set { mintComboID = value; }
        }

        /// <summary>
        /// Fills the list with the DisplayText of the ComboOption rows of ComboID. With
        /// bKeepCurrentText the text shown before stays.
        /// </summary>
        public void PopulateComboBoxItems(ref OleDbConnection cnn, bool bKeepCurrentText)
        {
            // Captured before Items.Clear so it can be put back when bKeepCurrentText is set;
            // otherwise the combo keeps whatever text it has after the clear.
            string strText = cboList.Text;
            cboList.BeginUpdate();
            cboList.Items.Clear();
            using (OleDbCommand cmd = new OleDbCommand("SELECT DisplayText FROM " + SS_DB.T_ComboOption + " WHERE " + SS_DB.F_ComboOption_OptionID + " = ? ORDER BY DisplayText;", cnn))
            {
                // OleDb binds parameters by position to the ? marker, so this name does not decide
                // which marker gets the value.
                cmd.Parameters.AddWithValue("@OptionID", mintComboID);
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read()) cboList.Items.Add(rdr.ConvertNullToString("DisplayText"));
                }
            }
            cboList.EndUpdate();
            if (bKeepCurrentText) cboList.Text = strText;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ComboBox_EditButtonClicked?.Invoke(this, e);
            try
            {
                List<string> items = cboList.Items.Cast<object>().Select(o => o.ToString()).ToList();
                using (frmU_ComboItemMaintenance frm = new frmU_ComboItemMaintenance(mintComboID, items))
                {
                    frm.ShowDialog(FindForm());
                }
                OleDbConnection cnn = new OleDbConnection(SS_System.GetSSDatabaseConnectionString());
                cnn.Open();
                PopulateComboBoxItems(ref cnn, true);
                cnn.Close();
                cnn.Dispose();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, "ctlSSComboBox", "btnEdit_Click");
            }
            // Raised a second time after the dialog and the reload, and also after a caught error,
            // so a listener sees both the start and the end of every edit.
            ComboBox_EditButtonClicked?.Invoke(this, e);
        }
    }
}
