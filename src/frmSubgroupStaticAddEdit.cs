/*
 * A dialog that adds, edits or copies a static subgroup: a name, a category, a description and a
 * list of people. The constructor stores the connection details and the mode, builds the controls
 * and wires the custom control events. SetupUI then fills the shared mclsSubgroup object, either
 * from the database, from another subgroup, or with fresh values, and DisplayData copies that
 * object into the controls. The user moves people between the "possible" and "selected" list
 * boxes, and every edit raises a changed flag. That flag is ignored while mbIsDisplayingData is
 * set. Save validates the fields, copies the controls back into mclsSubgroup, inserts or updates
 * it according to the mode, writes an audit entry and sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace BririMex
{
    public class frmSubgroupStaticAddEdit : Form
    {
        /// <summary>
        /// The numeric values are the keys stored in cboFilter's items and switched on in
        /// LoadThePossiblePeople. LoadTheFilterCombo also uses None (0) as a SelectedIndex, so the
        /// order of its Adds must match these numbers.
        /// </summary>
        private enum eFilters : int
        {
            None = 0, CurrentMembers = 1, NonMembers = 2, Male = 3, Female = 4
        }

        /// <summary>
        /// Holds the ID passed in, is reset to 0 in Copy mode, and is replaced by the saved
        /// object's ID after a successful save. SubgroupID exposes it.
        /// </summary>
        private int mintSubgroupID;
        /// <summary>
        /// SetupUI rewrites Copy to Add, so SaveSubgroupData inserts a new record instead of
        /// updating the source.
        /// </summary>
        private short msiAddEditMode;

        private string mxmlAppInfo = String.Empty;
        private string mstrConnectionString = String.Empty;
        private string mstrUserID = String.Empty;

        /// <summary>
        /// Set by SetDataChangedFlag. btnCancel reads it to decide whether to ask before
        /// discarding.
        /// </summary>
        private bool mbDataHasChanged;
        /// <summary>
        /// Flipped on each click of the category combo's edit button, so two clicks restore the
        /// normal look.
        /// </summary>
        private bool mbDimTheForm;
        /// <summary>
        /// True only while DisplayData fills the controls. SetDataChangedFlag and the filter
        /// handler do nothing during that time.
        /// </summary>
        private bool mbIsDisplayingData;

        /// <summary>
        /// The one subgroup object shared by LoadData, LoadDefaultData, DisplayData and
        /// SaveSubgroupData. It carries data from the database to the controls and back.
        /// </summary>
        private SS_Subgroups.Cls_Subgroup mclsSubgroup = new SS_Subgroups.Cls_Subgroup();

        private IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private ctlSSComboBox cboSubgroupCategory;
        private TextBox txtSubgroupName;
        private TextBox txtSubgroupDescription;
        private Label lblSubgroupDescription;
        private Label lblSubgroupName;
        private Label lblSubgroupCategory;
        private ctlSSListBox ctlSSSelected;
        private ctlSSListBox ctlSSPossible;
        private Panel pnlListboxCommands;
        private Button btnRemoveAll;
        private Button btnAddAll;
        private Button btnRemoveOne;
        private Button btnAddOne;
        private ImageList imageList1;
        private Label lblFilter;
        private ComboBox cboFilter;
        private Button btnHelp;

        /// <summary>
        /// Callers can read this after the dialog returns OK to get the ID of the saved subgroup.
        /// In Copy mode it is 0 until a save succeeds.
        /// </summary>
        public int SubgroupID { get { return mintSubgroupID; } }

        /* * * * * * * * * * Constructors * * * * * * * * * */

        public frmSubgroupStaticAddEdit(string xmlAppInfo, string strConnectionString, string strUserID, short siAddEditMode, int intSubgroupID, int intSourceSubgroupID = 0, string strSourceSubgroupType = "")
        {
            // These must be set before SetupUI runs, because the load methods read the connection
            // string and mintSubgroupID.
            mxmlAppInfo = xmlAppInfo;
            mstrConnectionString = strConnectionString;
            mstrUserID = strUserID;
            mintSubgroupID = intSubgroupID;
            msiAddEditMode = siAddEditMode;

            // The controls are null until this runs, so the handler wiring below has to come after
            // it.
            InitializeComponent();

            // Add handlers for the event handlers:
            cboSubgroupCategory.ComboBox_TextChanged += DoComboBox_TextChanged;     // <--- the user-defined event 
            cboSubgroupCategory.ComboBox_EditButtonClicked += DoCombo_EditButtonClicked;     // <--- the user-defined event
            // Both list boxes share one double-click handler, which tells them apart by control
            // Name.
            ctlSSPossible.ListBox_DoubleClick += DoListBox_DoubleClick;
            ctlSSSelected.ListBox_DoubleClick += DoListBox_DoubleClick;

            // Runs last, so the handlers above are already attached. Any change events raised
            // while DisplayData fills the form are masked by mbIsDisplayingData.
            SetupUI(siAddEditMode, intSourceSubgroupID, strSourceSubgroupType);
        }

        /* * * * * * * * * * Control Events * * * * * * * * * */

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validation also trims the fields, so the saved name and description have no
            // surrounding spaces.
            if (ValidateSubgroupData() == true)
            {
                if (SaveSubgroupData() == true)
                {
                    // Copies the object's ID back so that SubgroupID and the audit text refer to
                    // the record that was just written.
                    mintSubgroupID = mclsSubgroup.SubgroupID;

                    // Builds text such as the mode's action word, then " Static subgroup ", then
                    // the quoted name, then " (ID 12)". Because Copy was switched to Add in
                    // SetupUI, copies are logged with the Add action.
                    string strAuditLogActionPhrase = SS_System.GetAuditLogAction(msiAddEditMode) + " Static subgroup " + SS_DB.QuoteIt(this.txtSubgroupName.Text) + " (ID " + mintSubgroupID.ToString() + ")";
                    SS_System.InsertAuditLogEntry(mstrUserID, String.Empty, strAuditLogActionPhrase);

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// The designer gives btnCancel DialogResult.Cancel, so the form closes by default. Setting
        /// None here keeps it open when there are unsaved changes and the user declines to discard
        /// them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mbDataHasChanged == true)
            {
                if (SS_UI.DisplayDiscardChangesMsg() == true)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
        }

        private void btnAddOne_Click(object sender, EventArgs e)
        {
            // The helper moves whatever is selected in the possible list. The changed flag is set
            // even if nothing was selected.
            SS_UI.MoveItemsFromOneListBoxToAnother(ref ctlSSPossible, ref ctlSSSelected);
            SetDataChangedFlag(true);
        }

        private void btnRemoveOne_Click(object sender, EventArgs e)
        {
            SS_UI.MoveItemsFromOneListBoxToAnother(ref ctlSSSelected, ref ctlSSPossible);
            SetDataChangedFlag(true);
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            if (SS_UI.DisplaySanityCheckMsg("Add everyone to this subgroup?") == true)
            {
                // The move helper only moves selected items, so every row is selected first. For
                // example, with 3 items, indexes 0 to 2 are selected and then all are moved. With
                // an empty list, nothing is moved and the flag stays as it was.
                int intMax = ctlSSPossible.ListBoxControl.Items.Count;

                if (intMax > 0)
                {
                    for (int n = 0; n < intMax; n++)
                    {
                        ctlSSPossible.ListBoxControl.SetSelected(n, true);
                    }

                    SS_UI.MoveItemsFromOneListBoxToAnother(ref ctlSSPossible, ref ctlSSSelected);
                    SetDataChangedFlag(true);
                }
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            if (SS_UI.DisplaySanityCheckMsg("Remove everyone from this subgroup?") == true)
            {
                // Mirror of Add all: it selects every row in the selected list and moves them back
                // to the possible list.
                int intMax = ctlSSSelected.ListBoxControl.Items.Count;

                if (intMax > 0)
                {
                    for (int n = 0; n < intMax; n++)
                    {
                        ctlSSSelected.ListBoxControl.SetSelected(n, true);
                    }

                    SS_UI.MoveItemsFromOneListBoxToAnother(ref ctlSSSelected, ref ctlSSPossible);
                    SetDataChangedFlag(true);
                }
            }
        }

        private void txtSubgroupName_TextChanged(object sender, EventArgs e)
        {
            SetDataChangedFlag(true);
        }

        private void txtSubgroupDescription_TextChanged(object sender, EventArgs e)
        {
            SetDataChangedFlag(true);
        }

        private void txtSubgroupName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passed by ref so the helper can change the keystroke or the text box as the user
            // types the name.
            SS_UI.CapFirstLetterOfWord(ref this.txtSubgroupName, ref e);
        }

        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadTheFilterCombo sets SelectedIndex during DisplayData, which fires this handler.
            // The guard stops a second load, because DisplayData calls LoadThePossiblePeople
            // itself right afterwards.
            if (mbIsDisplayingData == false)
            {
                LoadThePossiblePeople();
            }
        }

        // * * * * * * * * * * End Control Events * * * * * * * * * * //

        /* * * * * * * User-defined Events * * * * * 
         * These are written in ctlSSComboBox.cs
         * and ctlSSListBox.cs             * * * * */

        public void DoCombo_EditButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Each click toggles the dim state, and DimTheForm applies it to every top-level
                // control.
                mbDimTheForm = !mbDimTheForm;
                DimTheForm(mbDimTheForm);
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
        }

        public void DoComboBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast assumes the sender is a ctlSSComboBox. Any other sender throws, and the
                // catch reports it. Only the category combo by name marks the form changed.
                ctlSSComboBox oCtrl = (ctlSSComboBox)sender;
                if (oCtrl.Name == "cboSubgroupCategory")
                { 
                    SetDataChangedFlag(true);
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
        }

        public void DoListBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ctlSSListBox oCtrl = (ctlSSListBox)sender;
                if (oCtrl.Name == "ctlSSSelected")
                {
                    // PerformClick reuses the button handlers, so a double-click also moves the
                    // selection and sets the changed flag.
                    btnRemoveOne.PerformClick();
                }
                else if (oCtrl.Name == "ctlSSPossible")
                {
                    btnAddOne.PerformClick();
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
        }

        // * * * * * User-defined Events End * * * * * //

        private void DisplayData()
        {
            try
            {
                // Set before any text is assigned so the TextChanged handlers do not mark the form
                // changed. The finally block clears it even if loading fails.
                mbIsDisplayingData = true;

                this.txtSubgroupName.Text = mclsSubgroup.SubgroupName;
                this.cboSubgroupCategory.ComboBoxText = mclsSubgroup.SubgroupCategory;
                this.txtSubgroupDescription.Text = mclsSubgroup.SubgroupDescription;

                // The selected list is rebuilt from mlstStaticSubgroupPeople with new key/value
                // pair objects, so the list items are not the same instances as the object's
                // entries.
                ctlSSSelected.ListBoxControl.Items.Clear();

                ctlSSSelected.ListBoxControl.ValueMember = SS_Data.SS_KeyValue_KeyName;
                ctlSSSelected.ListBoxControl.DisplayMember = SS_Data.SS_KeyValue_ValueName;

                foreach (SS_Data.SS_KeyValuePair item in mclsSubgroup.mlstStaticSubgroupPeople)
                {
                    ctlSSSelected.ListBoxControl.Items.Add(new SS_Data.SS_KeyValuePair(item.Key, item.Value));
                }
                ctlSSSelected.UpdateListCaption();

                // The filter combo must be filled before LoadThePossiblePeople, which casts
                // cboFilter.SelectedItem and would fail on a null selection.
                LoadTheFilterCombo();
                LoadThePossiblePeople();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
            finally
            {
                mbIsDisplayingData = false;
            }
        }

        private void DimTheForm(bool bDimIt)
        {
            try
            {
                this.SuspendLayout();
                // Only the form's direct child controls are passed to DimControl. The back colour
                // switches to WhiteSmoke when dimmed and back to White otherwise.
                foreach (Control item in this.Controls)
                {
                    SS_UI.DimControl(item, bDimIt);
                };

                if (bDimIt == true) { this.BackColor = Color.WhiteSmoke; } else { this.BackColor = Color.White; }
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
        }

        /// <summary>
        /// IDs of 0 or less return false without reading, which leaves mclsSubgroup in its default
        /// state. Otherwise the object is filled from the database and true is returned.
        /// </summary>
        private bool LoadData(int intSubgroupID)
        {
            try
            {
                if (intSubgroupID > 0)
                {
                    OleDbConnection oConn = new OleDbConnection(mstrConnectionString);
                    mclsSubgroup.DB_Read(ref oConn, intSubgroupID);
                    oConn.Close();
                    oConn.Dispose();

                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
                return false;
            }
        }

        private void LoadDefaultData(int intSourceSubgroupID, string strSourceSubgroupType)
        {
            try
            {
                // With a positive source ID, the new static subgroup is built from that source
                // subgroup and its type string. Otherwise the object's members are reset and its
                // type is forced to static.
                if (intSourceSubgroupID > 0)
                {
                    OleDbConnection oConn = new OleDbConnection(mstrConnectionString);
                    oConn.Open();
                    mclsSubgroup.DB_CreateStaticFromDynamicOrCombined(ref oConn, intSourceSubgroupID, strSourceSubgroupType);
                    oConn.Close();
                    oConn.Dispose();
                }
                else
                {
                    mclsSubgroup.InitializeClassMembers();

                    // Not really needed, but safer this way:
                    mclsSubgroup.SubgroupType = SS_Subgroups.SubgroupType_Static;
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
                return;
            }
        }

        /// <summary>
        /// Maps the selected filter key to a WHERE clause, queries people joined to their names,
        /// fills the possible list, then removes anyone already in the selected list. For example,
        /// Male (3) produces "... ON n.PersonID = p.PersonID WHERE (p.Sex = 'M') ;", while None
        /// adds no WHERE clause and lists everyone.
        /// </summary>
        public bool LoadThePossiblePeople()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int intFilter = ((SS_Data.SS_KeyValuePair)cboFilter.SelectedItem).Key;
                string strFilter = String.Empty;
                switch (intFilter)
                {
                    case (int)eFilters.CurrentMembers:
                        strFilter = "(p.IsMember = True) AND (p." + SS_DB.F_Person_DateRemoved + " IS NULL) ";
                        break;

                    case (int)eFilters.NonMembers:
                        strFilter = "(p.IsMember = False) ";
                        break;

                    case (int)eFilters.Male:
                        strFilter = "(p.Sex = 'M') ";
                        break;

                    case (int)eFilters.Female:
                        strFilter = "(p.Sex = 'F') ";
                        break;

                    default:
                        strFilter = String.Empty;
                        break;
                }

                StringBuilder sbSQLQuery = new StringBuilder();
                // KeyID and ValueText are the column aliases the list-loading helper reads as each
                // item's key and display text.
                sbSQLQuery.Append("SELECT n.PersonID AS KeyID, n." + SS_DB.F_PersonNames_LSFMIP + " AS ValueText FROM " + SS_DB.V_PersonNames + " AS n INNER JOIN Person AS p ON n.PersonID = p.PersonID ");
                if (strFilter.Length > 0)
                {
                    sbSQLQuery.Append("WHERE " + strFilter);
                }
                sbSQLQuery.Append(";");
                string strSQLQuery = sbSQLQuery.ToString();

                bool b = SS_UI.LoadListBoxWithKeyValueItems(ref ctlSSPossible, ref mstrConnectionString, ref strSQLQuery);
                // Without this step, people already in the subgroup would appear in both lists and
                // could be added twice. The load result in b is returned whatever the dedupe does.
                SS_UI.DeduplicateSSListBoxControl(ref ctlSSPossible, ref ctlSSSelected);    // Very important!

                return b;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
                return false;
            }
            finally
            {
                // Restores the cursor on both the success path and the error path.
                Cursor.Current = Cursors.Default;
            }
        }

        private void LoadUserDefinedComboBoxes()
        {
            OleDbConnection oConn = null;
            try
            {
                oConn = new OleDbConnection(mstrConnectionString);
                oConn.Open();

                // Runs after ComboID has been set in SetupUI, so the combo is populated for the
                // subgroup-category list.
                cboSubgroupCategory.PopulateComboBoxItems(ref oConn, true);

                oConn.Close();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
            finally
            {
                if (oConn != null) oConn.Dispose();
            }
        }

        /// <summary>
        /// Shows the save image from imageList1 (index 0) on btnSave as a cue that there are
        /// unsaved edits, and removes it with -1. Calls are ignored while mbIsDisplayingData is
        /// set.
        /// </summary>
        private void SetDataChangedFlag(bool bValue)
        {
            if (mbIsDisplayingData == false)
            {
                if (bValue == true)
                {
                    this.btnSave.ImageIndex = 0;
                    mbDataHasChanged = true;
                }
                else
                {
                    this.btnSave.ImageIndex = -1;
                    mbDataHasChanged = false;
                }
            }
        }

        /// <summary>
        /// Add blanks the fields and loads default or source data. Edit loads by ID. Copy loads by
        /// ID, then clears the ID and switches to Add so that saving inserts a new row. Any other
        /// mode loads nothing before DisplayData.
        /// </summary>
        private void SetupUI(short siAddEditMode, int intSourceSubgroupID, string strSourceSubgroupType)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Must be set before LoadUserDefinedComboBoxes populates the combo at the end of this
            // method.
            cboSubgroupCategory.ComboID = SS_Combo.Subgroups_Category;

            if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
            {
                this.Text = "Add a new static subgroup";

                this.txtSubgroupName.Text = "";
                this.txtSubgroupDescription.Text = String.Empty;
                this.cboSubgroupCategory.ComboBoxControl.Text = String.Empty;

                LoadDefaultData(intSourceSubgroupID, strSourceSubgroupType);
            }
            else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Edit)
            {
                this.Text = "Change a static subgroup";
                LoadData(mintSubgroupID);
            }
            else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Copy)
            {
                this.Text = "Copy a static subgroup";

                LoadData(mintSubgroupID);

                mintSubgroupID = 0;
                msiAddEditMode = (short)SS_Data.geDataAddEditMode.Add;
            }

            DisplayData();
            LoadUserDefinedComboBoxes();

            Cursor.Current = Cursors.Default;
        }

        private void LoadTheFilterCombo()
        {
            // Cleared first because DisplayData can call this more than once, and the items would
            // otherwise be duplicated.
            cboFilter.Items.Clear();

            // KeyMember = Item.ItemID, ValueMember = Item.ItemText:

            cboFilter.ValueMember = SS_Data.SS_KeyValue_KeyName;
            cboFilter.DisplayMember = SS_Data.SS_KeyValue_ValueName;

            cboFilter.Items.Add(new SS_Data.SS_KeyValuePair((int)eFilters.None, "Everyone"));
            cboFilter.Items.Add(new SS_Data.SS_KeyValuePair((int)eFilters.CurrentMembers, "Current members"));
            cboFilter.Items.Add(new SS_Data.SS_KeyValuePair((int)eFilters.NonMembers, "Non-members"));
            cboFilter.Items.Add(new SS_Data.SS_KeyValuePair((int)eFilters.Male, "Males"));
            cboFilter.Items.Add(new SS_Data.SS_KeyValuePair((int)eFilters.Female, "Females"));

            // Index 0 is "Everyone", which matches eFilters.None because the items were added in
            // enum order.
            cboFilter.SelectedIndex = (int)eFilters.None;
        }

        /// <summary>
        /// Copies the controls into mclsSubgroup, rebuilds its people list from the selected list
        /// in display order, then inserts or updates it according to msiAddEditMode. Errors are
        /// reported and return false. The connection is disposed in finally.
        /// </summary>
        private bool SaveSubgroupData()
        {
            OleDbConnection oConn = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                bool b = true;
                mclsSubgroup.SubgroupName = this.txtSubgroupName.Text;
                mclsSubgroup.SubgroupCategory = cboSubgroupCategory.ComboBoxText;
                mclsSubgroup.SubgroupDescription = this.txtSubgroupDescription.Text;

                // Cleared first so that people removed in the dialog are not kept in the object's
                // list.
                mclsSubgroup.mlstStaticSubgroupPeople.Clear();
                foreach (SS_Data.SS_KeyValuePair item in ctlSSSelected.ListBoxControl.Items)
                {
                    mclsSubgroup.mlstStaticSubgroupPeople.Add(new SS_Data.SS_KeyValuePair(item.Key, item.Value));
                }

                oConn = new OleDbConnection(mstrConnectionString);
                oConn.Open();
                if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Add) { b = mclsSubgroup.DB_Insert(ref oConn); }
                else if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Edit) { b = mclsSubgroup.DB_Update(ref oConn); }
                oConn.Close();

                return b;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
                return false;
            }
            finally
            {
                if (oConn != null) oConn.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only the name is required. An empty name (after trimming) shows a message and returns
        /// false, while an empty category or description is accepted.
        /// </summary>
        private bool ValidateSubgroupData()
        {
            try
            {
                bool b = true;
                // Trimming writes back into the controls. If spaces are removed, TextChanged fires
                // and sets the changed flag.
                txtSubgroupName.Text = txtSubgroupName.Text.Trim();
                cboSubgroupCategory.ComboBoxText = cboSubgroupCategory.ComboBoxText.Trim();
                txtSubgroupDescription.Text = txtSubgroupDescription.Text.Trim();

                if (txtSubgroupName.Text.Length == 0)
                {
                    b = false;
                    SS_UI.DisplayInfoMsg("Please enter a name for this subgroup.", SS_UI.Msg_RequiredInfoMissing);
                }

                return b;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
                return false;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            SS_Help.LaunchHelp(this, SS_Help.HID_Subgroups_StaticAddEdit, SS_Help.WebHelpID_Subgroups_StaticAddEdit, false);
        }

        private void frmSubgroupStaticAddEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true stops the keystroke from reaching the control when the
            // helper says to ignore it.
            e.Handled = SS_UI.IgnoreKeystroke(e);
        }

        private void frmSubgroupStaticAddEdit_Shown(object sender, EventArgs e)
        {
            try
            {
                // Gives the name box focus on open. SelectionLength 0 stops any loaded name from
                // appearing highlighted.
                this.ActiveControl = txtSubgroupName;
                txtSubgroupName.SelectionLength = 0;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0, String.Empty);
            }
        }

        // Windows Form Designer generated code follows:

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnCancel carries DialogResult.Cancel and is the form's CancelButton,
        /// so both Esc and Cancel close the dialog unless btnCancel_Click sets None. imageList1
        /// index 0 is the save image used by SetDataChangedFlag, and index 1 is the help icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSubgroupStaticAddEdit));
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.txtSubgroupName = new TextBox();
            this.txtSubgroupDescription = new TextBox();
            this.lblSubgroupDescription = new Label();
            this.lblSubgroupName = new Label();
            this.lblSubgroupCategory = new Label();
            this.pnlListboxCommands = new Panel();
            this.btnRemoveAll = new Button();
            this.btnAddAll = new Button();
            this.btnRemoveOne = new Button();
            this.btnAddOne = new Button();
            this.imageList1 = new ImageList(this.components);
            this.lblFilter = new Label();
            this.cboFilter = new ComboBox();
            this.btnHelp = new Button();
            this.ctlSSSelected = new ctlSSListBox();
            this.ctlSSPossible = new ctlSSListBox();
            this.cboSubgroupCategory = new ctlSSComboBox();
            this.pnlListboxCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.BackColor = Color.Transparent;
            this.btnSave.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.btnSave.ForeColor = Color.Black;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.ImageList = this.imageList1;
            this.btnSave.ImeMode = ImeMode.NoControl;
            this.btnSave.Location = new Point(694, 19);
            this.btnSave.Margin = new Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(112, 36);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(694, 70);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(112, 36);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtSubgroupName
            // 
            this.txtSubgroupName.BackColor = Color.White;
            this.txtSubgroupName.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.txtSubgroupName.ForeColor = Color.Black;
            this.txtSubgroupName.Location = new Point(21, 33);
            this.txtSubgroupName.MaxLength = 40;
            this.txtSubgroupName.Name = "txtSubgroupName";
            this.txtSubgroupName.Size = new Size(276, 22);
            this.txtSubgroupName.TabIndex = 1;
            this.txtSubgroupName.TextChanged += new EventHandler(this.txtSubgroupName_TextChanged);
            this.txtSubgroupName.KeyPress += new KeyPressEventHandler(this.txtSubgroupName_KeyPress);
            // 
            // txtSubgroupDescription
            // 
            this.txtSubgroupDescription.BackColor = Color.White;
            this.txtSubgroupDescription.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.txtSubgroupDescription.ForeColor = Color.Black;
            this.txtSubgroupDescription.Location = new Point(316, 32);
            this.txtSubgroupDescription.MaxLength = 255;
            this.txtSubgroupDescription.Multiline = true;
            this.txtSubgroupDescription.Name = "txtSubgroupDescription";
            this.txtSubgroupDescription.ScrollBars = ScrollBars.Vertical;
            this.txtSubgroupDescription.Size = new Size(361, 79);
            this.txtSubgroupDescription.TabIndex = 3;
            this.txtSubgroupDescription.TextChanged += new EventHandler(this.txtSubgroupDescription_TextChanged);
            // 
            // lblSubgroupDescription
            // 
            this.lblSubgroupDescription.AutoSize = true;
            this.lblSubgroupDescription.BackColor = Color.Transparent;
            this.lblSubgroupDescription.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.lblSubgroupDescription.ImeMode = ImeMode.NoControl;
            this.lblSubgroupDescription.Location = new Point(313, 15);
            this.lblSubgroupDescription.Name = "lblSubgroupDescription";
            this.lblSubgroupDescription.Size = new Size(70, 14);
            this.lblSubgroupDescription.TabIndex = 2;
            this.lblSubgroupDescription.Text = "Description";
            // 
            // lblSubgroupName
            // 
            this.lblSubgroupName.AutoSize = true;
            this.lblSubgroupName.BackColor = Color.Transparent;
            this.lblSubgroupName.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.lblSubgroupName.ForeColor = Color.Blue;
            this.lblSubgroupName.ImeMode = ImeMode.NoControl;
            this.lblSubgroupName.Location = new Point(18, 18);
            this.lblSubgroupName.Name = "lblSubgroupName";
            this.lblSubgroupName.Size = new Size(95, 14);
            this.lblSubgroupName.TabIndex = 0;
            this.lblSubgroupName.Text = "Subgroup name";
            // 
            // lblSubgroupCategory
            // 
            this.lblSubgroupCategory.AutoSize = true;
            this.lblSubgroupCategory.BackColor = Color.Transparent;
            this.lblSubgroupCategory.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.lblSubgroupCategory.ForeColor = Color.Black;
            this.lblSubgroupCategory.ImeMode = ImeMode.NoControl;
            this.lblSubgroupCategory.Location = new Point(18, 70);
            this.lblSubgroupCategory.Name = "lblSubgroupCategory";
            this.lblSubgroupCategory.Size = new Size(57, 14);
            this.lblSubgroupCategory.TabIndex = 4;
            this.lblSubgroupCategory.Text = "Category";
            // 
            // pnlListboxCommands
            // 
            this.pnlListboxCommands.BackColor = Color.Transparent;
            this.pnlListboxCommands.Controls.Add(this.btnRemoveAll);
            this.pnlListboxCommands.Controls.Add(this.btnAddAll);
            this.pnlListboxCommands.Controls.Add(this.btnRemoveOne);
            this.pnlListboxCommands.Controls.Add(this.btnAddOne);
            this.pnlListboxCommands.Location = new Point(312, 182);
            this.pnlListboxCommands.Name = "pnlListboxCommands";
            this.pnlListboxCommands.Size = new Size(78, 361);
            this.pnlListboxCommands.TabIndex = 9;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnRemoveAll.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnRemoveAll.FlatStyle = FlatStyle.Flat;
            this.btnRemoveAll.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveAll.Image = ((Image)(resources.GetObject("btnRemoveAll.Image")));
            this.btnRemoveAll.ImageAlign = ContentAlignment.TopCenter;
            this.btnRemoveAll.Location = new Point(3, 232);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new Size(72, 60);
            this.btnRemoveAll.TabIndex = 3;
            this.btnRemoveAll.Text = "Remove all";
            this.btnRemoveAll.TextAlign = ContentAlignment.BottomCenter;
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnAddAll.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnAddAll.FlatStyle = FlatStyle.Flat;
            this.btnAddAll.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddAll.Image = ((Image)(resources.GetObject("btnAddAll.Image")));
            this.btnAddAll.ImageAlign = ContentAlignment.TopCenter;
            this.btnAddAll.Location = new Point(3, 166);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new Size(72, 60);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Text = "Add all";
            this.btnAddAll.TextAlign = ContentAlignment.BottomCenter;
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new EventHandler(this.btnAddAll_Click);
            // 
            // btnRemoveOne
            // 
            this.btnRemoveOne.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnRemoveOne.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnRemoveOne.FlatStyle = FlatStyle.Flat;
            this.btnRemoveOne.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveOne.Image = ((Image)(resources.GetObject("btnRemoveOne.Image")));
            this.btnRemoveOne.ImageAlign = ContentAlignment.TopCenter;
            this.btnRemoveOne.Location = new Point(3, 69);
            this.btnRemoveOne.Name = "btnRemoveOne";
            this.btnRemoveOne.Size = new Size(72, 60);
            this.btnRemoveOne.TabIndex = 1;
            this.btnRemoveOne.Text = "&Remove";
            this.btnRemoveOne.TextAlign = ContentAlignment.BottomCenter;
            this.btnRemoveOne.UseVisualStyleBackColor = true;
            this.btnRemoveOne.Click += new EventHandler(this.btnRemoveOne_Click);
            // 
            // btnAddOne
            // 
            this.btnAddOne.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnAddOne.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnAddOne.FlatStyle = FlatStyle.Flat;
            this.btnAddOne.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddOne.Image = ((Image)(resources.GetObject("btnAddOne.Image")));
            this.btnAddOne.ImageAlign = ContentAlignment.TopCenter;
            this.btnAddOne.Location = new Point(3, 3);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new Size(72, 60);
            this.btnAddOne.TabIndex = 0;
            this.btnAddOne.Text = "&Add";
            this.btnAddOne.TextAlign = ContentAlignment.BottomCenter;
            this.btnAddOne.UseVisualStyleBackColor = true;
            this.btnAddOne.Click += new EventHandler(this.btnAddOne_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Save_16x_24.bmp");
            this.imageList1.Images.SetKeyName(1, "StatusHelp_16x_24.bmp");
            // 
            // lblFilter
            // 
            this.lblFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.Location = new Point(34, 550);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(54, 23);
            this.lblFilter.TabIndex = 7;
            this.lblFilter.Text = "&Filter";
            this.lblFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cboFilter
            // 
            this.cboFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFilter.FormattingEnabled = true;
            this.cboFilter.Location = new Point(94, 550);
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.Size = new Size(153, 21);
            this.cboFilter.TabIndex = 8;
            this.cboFilter.SelectedIndexChanged += new EventHandler(this.cboFilter_SelectedIndexChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnHelp.FlatStyle = FlatStyle.Flat;
            this.btnHelp.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.btnHelp.ForeColor = Color.Black;
            this.btnHelp.ImageIndex = 1;
            this.btnHelp.ImageList = this.imageList1;
            this.btnHelp.ImeMode = ImeMode.NoControl;
            this.btnHelp.Location = new Point(732, 124);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(32, 32);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // ctlSSSelected
            // 
            this.ctlSSSelected.BackColor = Color.Transparent;
            this.ctlSSSelected.ListCaption = "In the subgroup";
            this.ctlSSSelected.Location = new Point(405, 128);
            this.ctlSSSelected.Margin = new Padding(5);
            this.ctlSSSelected.Name = "ctlSSSelected";
            this.ctlSSSelected.Size = new Size(272, 415);
            this.ctlSSSelected.TabIndex = 1;
            // 
            // ctlSSPossible
            // 
            this.ctlSSPossible.BackColor = Color.Transparent;
            this.ctlSSPossible.ListCaption = "Not in the subgroup";
            this.ctlSSPossible.Location = new Point(21, 128);
            this.ctlSSPossible.Margin = new Padding(4);
            this.ctlSSPossible.Name = "ctlSSPossible";
            this.ctlSSPossible.Size = new Size(276, 415);
            this.ctlSSPossible.TabIndex = 6;
            // 
            // cboSubgroupCategory
            // 
            this.cboSubgroupCategory.BackColor = Color.Transparent;
            this.cboSubgroupCategory.ComboBoxText = "";
            this.cboSubgroupCategory.ComboID = 0;
            this.cboSubgroupCategory.Location = new Point(20, 87);
            this.cboSubgroupCategory.Name = "cboSubgroupCategory";
            this.cboSubgroupCategory.Size = new Size(276, 24);
            this.cboSubgroupCategory.TabIndex = 5;
            // 
            // frmSubgroupStaticAddEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(821, 595);
            this.ControlBox = false;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.cboFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.ctlSSSelected);
            this.Controls.Add(this.ctlSSPossible);
            this.Controls.Add(this.pnlListboxCommands);
            this.Controls.Add(this.cboSubgroupCategory);
            this.Controls.Add(this.txtSubgroupName);
            this.Controls.Add(this.txtSubgroupDescription);
            this.Controls.Add(this.lblSubgroupDescription);
            this.Controls.Add(this.lblSubgroupName);
            this.Controls.Add(this.lblSubgroupCategory);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSubgroupStaticAddEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Static subgroup";
            this.Shown += new EventHandler(this.frmSubgroupStaticAddEdit_Shown);
            this.KeyPress += new KeyPressEventHandler(this.frmSubgroupStaticAddEdit_KeyPress);
            this.pnlListboxCommands.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
