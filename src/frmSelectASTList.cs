/*
 * Dialog for choosing a list type, list name and category, with the three combos chained: picking
 * a type clears the names and categories and loads the names of that type, and picking a name
 * loads its categories. The constructor replays the caller's earlier choice through that chain,
 * and after the dialog closes GetSelectedList reads the result back.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// Asks for an activity, skill or training list (type, name and optional category), with the
    /// current choice offered as the default.
    /// </summary>
    public class frmSelectASTList : Form
    {
        /// <summary>
        /// Kept as fields because the loader and error calls take them by ref.
        /// </summary>
        private string mxmlAppInfo;
        private string mstrConnectionString;
        private ComboBox cboListType;
        private ComboBox cboListName;
        private ComboBox cboListCategory;
        private Button btnOK;
        private Button btnCancel;

        public frmSelectASTList(string xmlAppInfo, string strConnectionString, short siListType, string strListName, string strListCategory)
        {
            mxmlAppInfo = xmlAppInfo;
            mstrConnectionString = strConnectionString;
            // The SelectedIndexChanged handlers are wired inside this call, so each selection the
            // constructor makes below fires them and fills the next combo.
            InitializeComponent();

            SS_Subgroups.LoadCombo_ASTListType(ref cboListType, false);
            SS_UI.FindKeyInKeyValuePairComboBox(ref cboListType, siListType);
            // Falls back to the first type when no type ended up selected, which in turn loads
            // that type's names.
            if (cboListType.SelectedIndex < 0) cboListType.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(strListName))
            {
                // An unknown name gives -1, leaving no name selected.
                cboListName.SelectedIndex = cboListName.FindStringExact(strListName);
                if (!string.IsNullOrEmpty(strListCategory))
                    cboListCategory.SelectedIndex = Math.Max(0, cboListCategory.FindStringExact(strListCategory));
            }
        }

        private void InitializeComponent()
        {
            Text = "Select a list";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 170);
            BackColor = SS_UI.SSColor_DataUtilityForm;

            cboListType = NewCombo("cboListType", 15, "List type");
            cboListType.DisplayMember = SS_Data.SS_KeyValue_ValueName;
            cboListName = NewCombo("cboListName", 50, "List");
            cboListCategory = NewCombo("cboListCategory", 85, "Category");
            cboListType.SelectedIndexChanged += cboListType_SelectedIndexChanged;
            cboListName.SelectedIndexChanged += cboListName_SelectedIndexChanged;

            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(160, 130), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(248, 130), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private ComboBox NewCombo(string strName, int intTop, string strCaption)
        {
            Controls.Add(new Label { Text = strCaption, Location = new Point(12, intTop + 3), Size = new Size(80, 18) });
            // DropDownList lets the user pick only listed entries, so Text is either the text of
            // an item of the list or empty.
            ComboBox cbo = new ComboBox { Name = strName, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, intTop), Size = new Size(233, 21) };
            Controls.Add(cbo);
            return cbo;
        }

        private void cboListType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cboListName.Items.Clear();
                cboListCategory.Items.Clear();
                SS_Subgroups.LoadCombo_ASTListNames(ref cboListName, ref mstrConnectionString, SelectedListType(), true);
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, exc, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void cboListName_SelectedIndexChanged(object sender, EventArgs e)
        {
            SS_Subgroups.LoadCombo_ASTListCategories(ref cboListCategory, ref mstrConnectionString, SelectedListType(), cboListName.Text, true, false, true);
        }

        private short SelectedListType()
        {
            SS_Data.SS_KeyValuePair kv = cboListType.SelectedItem as SS_Data.SS_KeyValuePair;
            // Gives 0 when nothing is selected or the selected item is not an SS_KeyValuePair.
            return kv == null ? (short)0 : (short)kv.Key;
        }

        /// <summary>
        /// The chosen list; false when no list name is chosen. The "all" category gives an empty
        /// category.
        /// </summary>
        public bool GetSelectedList(ref short siListType, ref string strListName, ref string strListCategory)
        {
            // The ref arguments keep the caller's values when false is returned.
            if (cboListName.SelectedIndex < 0) return false;
            siListType = SelectedListType();
            strListName = cboListName.Text;
            strListCategory = cboListCategory.Text == SS_UI.Combo_AllItems ? string.Empty : cboListCategory.Text;
            return true;
        }
    }
}
