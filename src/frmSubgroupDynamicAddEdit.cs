/*
 * Edits one dynamic subgroup: a name, a category, a description and a list of criteria lines, each
 * pairing a field with an operator and one or two search values. Two full-size panels take turns
 * on screen: the subgroup panel shows the criteria grid bound to mlstDetailLines, and Add or Edit
 * fill the scratch line mclsSelectedDetail and switch to the detail panel. On that panel, choosing
 * a category filters the cached SubgroupField rows into the field list, choosing a field loads its
 * operators, and choosing an operator shows one matching value panel. Continue validates the line
 * and copies it into the bound list. Save rebuilds mclsSubgroup's detail list from the grid rows,
 * writes it through OleDb and logs the action, while mbIsDisplayingData mutes change tracking and
 * operator reactions during programmatic loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;//BindingList.
using System.Data;//DataTable, etc.
using System.Data.OleDb;//OleDbConnection, etc.
using System.Drawing;//Color.
using System.Linq;//LINQ queries over DataTable rows.
using System.Text;//StringBuilder, etc.
using System.Windows.Forms;//Form

namespace BririMex
{
    public partial class frmSubgroupDynamicAddEdit : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes. btnSave_Click copies the saved subgroup's ID
        /// in here, so after a copy or a new subgroup this reports the ID held by mclsSubgroup
        /// after DB_Insert, not the source ID.
        /// </summary>
        public int SubgroupID { get => mintSubgroupID; }

        private int mintSubgroupID;
        /// <summary>
        /// Add, Edit or Copy for the whole subgroup. SetupUI turns Copy into Add, so
        /// SaveSubgroupData and the audit-log text only ever see Add or Edit.
        /// </summary>
        private short msiAddEditMode;
        /// <summary>
        /// Add or Edit for the one criteria line open on the detail panel; SaveDetailLineToGrid
        /// uses it to choose between appending a new list item and overwriting the current row's
        /// item.
        /// </summary>
        private short msiLineAddEditMode;

        /// <summary>
        /// Passed by ref to every SS_UI.ProcessErrorDotNet call in the catch blocks.
        /// </summary>
        private string mxmlAppInfo = string.Empty;
        /// <summary>
        /// Each database method opens its own short-lived OleDbConnection from this string rather
        /// than holding one open.
        /// </summary>
        private string mstrConnectionString = string.Empty;
        private string mstrUserID = string.Empty;

        /// <summary>
        /// Only SetDataChangedFlag writes this; btnCancel_Click reads it to decide whether to ask
        /// before discarding.
        /// </summary>
        private bool mbDataHasChanged;
        /// <summary>
        /// Flips on every edit-button click of the category combo, so the form dims on one click
        /// and returns to normal on the next.
        /// </summary>
        private bool mbDimTheForm;
        /// <summary>
        /// True only while DisplayData pushes stored values into controls; SetDataChangedFlag and
        /// lboOperator_SelectedIndexChanged check it so those programmatic changes neither mark the
        /// form dirty nor rebuild the value panels.
        /// </summary>
        private bool mbIsDisplayingData;

        private bool mbHasAttSubgroupAccess;
        private bool mbHasContribSubgroupAccess;
        private bool mbHasMemberVisitAccess;


        /// <summary>
        /// Holds the subgroup header and its persisted line list mlstDynamicSubgroupDetail; DB_Read
        /// fills it for Edit and Copy, and SaveSubgroupData overwrites its fields from the controls
        /// before DB_Insert or DB_Update.
        /// </summary>
        private SS_Subgroups.Cls_Subgroup mclsSubgroup = new SS_Subgroups.Cls_Subgroup();
        /// <summary>
        /// The grid's data source. DisplayData adds mclsSubgroup's line objects to it, and
        /// SaveDetailLineToGrid appends deep copies, so each Add on this BindingList appears as a
        /// new grid row.
        /// </summary>
        private BindingList<SS_Subgroups.Cls_SubgroupDynamicDetail> mlstDetailLines = new BindingList<SS_Subgroups.Cls_SubgroupDynamicDetail>();
        /// <summary>
        /// Scratch line for the detail panel. In Edit it receives a deep copy of the current row's
        /// object, so cancelling the detail panel leaves the grid row untouched; its values reach
        /// the grid only through SaveDetailLineToGrid.
        /// </summary>
        private SS_Subgroups.Cls_SubgroupDynamicDetail mclsSelectedDetail = new SS_Subgroups.Cls_SubgroupDynamicDetail();

        /// <summary>
        /// Cache of every SubgroupField row, reloaded on each Add or Edit;
        /// LoadSubgroupFieldsForCategory filters it in memory instead of querying once per category
        /// click.
        /// </summary>
        private DataTable mdtSubgroupFields = new DataTable();


        /// <summary>
        /// Arguments are stored before InitializeComponent and SetupUI because SetupUI reads the
        /// mode, the ID and the connection string. The custom handlers are attached after
        /// InitializeComponent, since the controls exist only then, and before SetupUI, so the
        /// values it loads do raise them; any change flag raised that way is cleared by SetupUI's
        /// SetDataChangedFlag(false).
        /// </summary>
        public frmSubgroupDynamicAddEdit(string xmlAppInfo, string strConnectionString, string strUserID, short siAddEditMode,
            int intSubgroupID, bool bHasAttSubgroupAccess, bool bHasContribSubgroupAccess, bool bHasMemberVisitAccess)
        {
            //Save references to incoming arguments.
            mxmlAppInfo = xmlAppInfo;
            mstrConnectionString = strConnectionString;
            mstrUserID = strUserID;
            mintSubgroupID = intSubgroupID;
            msiAddEditMode = siAddEditMode;

            mbHasAttSubgroupAccess = bHasAttSubgroupAccess;
            mbHasContribSubgroupAccess = bHasContribSubgroupAccess;
            mbHasMemberVisitAccess = bHasMemberVisitAccess;

            InitializeComponent();//Required by designer.

            //Set up any custom event handlers here.
            cboSubgroupCategory.ComboBox_TextChanged += new EventHandler(this.DoComboBox_TextChanged);
            // Each click on the category combo's edit button toggles the dimming through
            // DoCombo_EditButtonClicked.
            cboSubgroupCategory.ComboBox_EditButtonClicked += DoCombo_EditButtonClicked;
            // Both date boxes share one handler, which marks a change only when the sending box is
            // visible.
            txtDate1.DateBox_TextChanged += new EventHandler(this.DoDateBox_TextChanged);
            txtDate2.DateBox_TextChanged += new EventHandler(this.DoDateBox_TextChanged);

            //The rest of this function sets up the form.
            SetupUI(siAddEditMode);
        }


        /// <summary>
        /// The designer sets KeyPreview, so the form sees every keystroke before the focused
        /// control; when SS_UI.IgnoreKeystroke returns true, Handled suppresses the key for the
        /// whole form.
        /// </summary>
        private void frmSubgroupDynamic_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = SS_UI.IgnoreKeystroke(e);
        }

        /// <summary>
        /// Validation runs first and short-circuits, so nothing is written when it fails. On
        /// success the ID now held by mclsSubgroup, which DB_Insert supplies for new and copied
        /// subgroups, is copied back so both the audit text and the SubgroupID property report the
        /// saved record.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateSubgroupData() && SaveSubgroupData())
            {
                mintSubgroupID = mclsSubgroup.SubgroupID;
                // The action word comes from msiAddEditMode, which is already Add for copies; the
                // name goes through SS_DB.QuoteIt and the ID is appended in parentheses.
                string strLogAction = SS_System.GetAuditLogAction(msiAddEditMode) + " Dynamic subgroup " +
                    SS_DB.QuoteIt(txtSubgroupName.Text) + " (ID " + mintSubgroupID.ToString() + ")";
                SS_System.InsertAuditLogEntry(mstrUserID, string.Empty, strLogAction);
                // Setting DialogResult on a modal form closes it and hands OK to the caller.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// LoadAllSubgroupFields must run before LoadSubgroupFieldCategories, because selecting the
        /// first category in Add mode immediately filters mdtSubgroupFields and cascades to the
        /// first field, its operator list and the matching value panel.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            LoadAllSubgroupFields();
            msiLineAddEditMode = (short)SS_Data.geDataAddEditMode.Add;
            // Clears the scratch line so the detail panel starts blank instead of showing the last
            // line edited.
            mclsSelectedDetail.InitializeClassMembers();
            LoadSubgroupFieldCategories(msiLineAddEditMode);
            DisplaySubgroupDetailLine(ref mclsSelectedDetail);

            // Both panels are docked Fill over the same area, so the one shown must also be
            // brought to the front and the other hidden.
            pnlDisplayDetail.Visible = true;
            pnlDisplayDetail.BringToFront();
            pnlDisplaySubgroup.Visible = false;

            lboFieldCategory.Focus();

        }

        /// <summary>
        /// MultiSelect is off and selection is by full row, so exactly one selected row means the
        /// user picked a line; zero rows gets the info message.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (grdCriteria.SelectedRows.Count == 1)
            {
                LoadAllSubgroupFields();
                msiLineAddEditMode = (short)SS_Data.geDataAddEditMode.Edit;
                ((SS_Subgroups.Cls_SubgroupDynamicDetail)grdCriteria.CurrentRow.DataBoundItem).CreateDeepCopy(ref mclsSelectedDetail);
                // In Edit mode no category is preselected; DisplaySubgroupDetailLine selects the
                // stored one, which triggers the same category, field and operator cascade as Add.
                LoadSubgroupFieldCategories(msiLineAddEditMode);
                DisplaySubgroupDetailLine(ref mclsSelectedDetail);

                pnlDisplayDetail.Visible = true;
                pnlDisplayDetail.BringToFront();
                pnlDisplaySubgroup.Visible = false;

                lboFieldCategory.Focus();

            }
            else
            {
                SS_UI.DisplayInfoMsg("Please select a row in the grid.", SS_UI.Msg_NoRowSelected);
            }
        }

        /// <summary>
        /// Only swaps the panels back; the detail values stay in mclsSelectedDetail and never reach
        /// the grid.
        /// </summary>
        private void btnDetailCancel_Click(object sender, EventArgs e)
        {

            pnlDisplaySubgroup.Visible = true;
            pnlDisplaySubgroup.BringToFront();
            pnlDisplayDetail.Visible = false;

        }

        /// <summary>
        /// The panels switch back only when the line both validates and is stored, so a failed
        /// check leaves the user on the detail panel with the values intact.
        /// </summary>
        private void btnDetailContinue_Click(object sender, EventArgs e)
        {

            if (ValidateDetailLine() && SaveDetailLineToGrid())
            {
                SetDataChangedFlag(true);
                pnlDisplaySubgroup.Visible = true;
                pnlDisplaySubgroup.BringToFront();
                pnlDisplayDetail.Visible = false;
            }
        }

        /// <summary>
        /// Each of the eight special-date buttons passes itself; SetSpecialDate reads the button's
        /// Tag, 0 to 7 in the designer, to pick the date token.
        /// </summary>
        private void btnSpecialDateToday_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDateToday);
        }

        private void btnSpecialDateFOM_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDateFOM);
        }

        private void btnSpecialDateLOM_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDateLOM);
        }

        private void btnSpecialDateFOY_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDateFOY);
        }

        private void btnSpecialDateLOY_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDateLOY);
        }

        private void btnSpecialDate3MthsAgo_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDate3MthsAgo);
        }

        private void btnSpecialDate6MthsAgo_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDate6MthsAgo);
        }

        private void btnSpecialDate1YearAgo_Click(object sender, EventArgs e)
        {
            SetSpecialDate(ref btnSpecialDate1YearAgo);
        }

        /// <summary>
        /// The confirmation defaults to the second button, so pressing Enter on the prompt keeps
        /// the line.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdCriteria.SelectedRows.Count == 1 &&
                    SS_UI.DisplayYesNoMessage("Do you want to remove this line?", SS_UI.Msg_AreYouSure, MessageBoxDefaultButton.Button2))
                {
                    // With MultiSelect off this loop sees the single selected row.
                    foreach (DataGridViewRow row in grdCriteria.SelectedRows)
                    {
                        SS_Subgroups.Cls_SubgroupDynamicDetail clsSubDetail = (SS_Subgroups.Cls_SubgroupDynamicDetail)row.DataBoundItem;
                        // Detaches the line from the subgroup object as well, because DisplayData
                        // put the same objects in both mclsSubgroup's list and the grid's list.
                        mclsSubgroup.RemoveDynamicSubgroupDetailLine(clsSubDetail);
                        // The grid is bound to a BindingList, so removing the row also removes its
                        // item from mlstDetailLines.
                        grdCriteria.Rows.Remove(row);
                    }

                    SetDataChangedFlag(true);
                }
            }
            catch (Exception ex)
            {
                // Every catch in this form reports through SS_UI.ProcessErrorDotNet, passing the
                // class and method names found by reflection, and then falls back to that method's
                // failure value.
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// The designer gives btnCancel a Cancel DialogResult and makes it the form's CancelButton,
        /// so a click or Esc closes the form unless the result is reset. With no changes it closes;
        /// with changes it closes only if the discard prompt is confirmed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mbDataHasChanged && SS_UI.DisplayDiscardChangesMsg())
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else if (mbDataHasChanged)
            {
                // The designer's Cancel result would close the form although the user declined.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// The value list is refilled from the database each time the list opens, so it follows
        /// whichever field is currently selected.
        /// </summary>
        private void cboText1_DropDown(object sender, EventArgs e)
        {
            try
            {
                SS_Subgroups.Cls_SubgroupField clsFld = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;
                LoadFieldValuesIntoCombo(ref cboText1, ref clsFld);
                clsFld.Dispose();
                cboText1.Tag = cboText1.Text;//Record the original value, so that you can restore it if the user presses the Esc key.
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Same refill for the second value of a Between or Not between range; no Tag is recorded
        /// for this box.
        /// </summary>
        private void cboText2_DropDown(object sender, EventArgs e)
        {
            try
            {
                SS_Subgroups.Cls_SubgroupField clsFld = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;
                LoadFieldValuesIntoCombo(ref cboText2, ref clsFld);
                clsFld.Dispose();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the value area for the chosen operator. For text fields, keys 10 and 30, which
        /// LoadSubgroupOperators pairs with the equal-to and not-equal-to labels, also fill the
        /// checked list with the field's distinct values.
        /// </summary>
        private void lboOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //When programmatically loading detail line data, you don't want to run this event more than once.
                if (!mbIsDisplayingData)
                {
                    SS_Data.SS_KeyValuePair kvOperator = (SS_Data.SS_KeyValuePair)lboOperator.SelectedItem;
                    SS_Subgroups.Cls_SubgroupField clsField = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;

                    // The month and key-value flags come from the selected field and take
                    // precedence over the data type when ShowSearchControls picks a panel.
                    ShowSearchControls(Convert.ToByte(kvOperator.Key), clsField.DataTypeID, clsField.IsFieldAMonthNumber(), clsField.IsFieldAKeyValuePair());

                    if (clsField.DataTypeID == (byte)SS_Subgroups.geSubgroupDataType.Text)
                    {
                        if (kvOperator.Key == 10 || kvOperator.Key == 30)//Equal to, not equal to
                        {
                            LoadFieldValuesIntoCheckedListBox(ref lboText1, clsField.ParseFieldName(), clsField.ParseTableName(), clsField.FieldID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Runs each time the category changes, including when LoadSubgroupFieldCategories or
        /// DisplaySubgroupDetailLine selects one in code.
        /// </summary>
        private void lboFieldCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                SS_Data.SS_KeyValuePair kvFieldCateogory = (SS_Data.SS_KeyValuePair)lboFieldCategory.SelectedItem;
                // LoadSubgroupFieldsForCategory selects the first field, which in turn loads
                // operators and shows a value panel; the return still runs the finally block that
                // restores the cursor.
                LoadSubgroupFieldsForCategory(kvFieldCateogory.Key);
                return;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the field's caption, reloads the operator list for its data type, and for
        /// key-value fields fills both value combos.
        /// </summary>
        private void lboSubgroupFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SS_Subgroups.Cls_SubgroupField clsFld = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;
                lblSelectedField.Text = clsFld.DisplayText;
                // LoadSubgroupOperators selects the first operator, which fires
                // lboOperator_SelectedIndexChanged and shows the value panel for this field.
                LoadSubgroupOperators(clsFld.DataTypeID);

                if (clsFld.IsFieldAKeyValuePair())
                {
                    // Both combos are filled here because the key-value panel shows a dropdown
                    // list with no DropDown reload handler, unlike the free-text combos.
                    LoadFieldValuesIntoCombo(ref cboKeyValue1, ref clsFld);
                    LoadFieldValuesIntoCombo(ref cboKeyValue2, ref clsFld);
                }

                clsFld.Dispose();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// SS_UI.AllowNumbersOnly decides per keystroke; a true result sets Handled and the
        /// character is dropped.
        /// </summary>
        private void txtNumber1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = SS_UI.AllowNumbersOnly(ref e);
        }

        private void txtNumber2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = SS_UI.AllowNumbersOnly(ref e);
        }

        /// <summary>
        /// The money filter also gets the textbox itself by ref, alongside the keystroke.
        /// </summary>
        private void txtMoney1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = SS_UI.AllowMoneyOnly(ref this.txtMoney1, ref e);
        }

        private void txtMoney2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = SS_UI.AllowMoneyOnly(ref this.txtMoney2, ref e);
        }

        /// <summary>
        /// Programmatic text sets during DisplayData are ignored inside SetDataChangedFlag.
        /// </summary>
        private void txtSubgroupName_TextChanged(object sender, EventArgs e)
        {
            SetDataChangedFlag(true);
        }

        private void txtSubgroupDescription_TextChanged(object sender, EventArgs e)
        {
            SetDataChangedFlag(true);
        }

        /// <summary>
        /// Passes each keystroke to SS_UI.CapFirstLetterOfWord together with the name box.
        /// </summary>
        private void txtSubgroupName_KeyPress(object sender, KeyPressEventArgs e)
        {
            SS_UI.CapFirstLetterOfWord(ref this.txtSubgroupName, ref e);
        }

        /// <summary>
        /// Double-click goes through the Edit button, so it runs the same single-row check and
        /// detail-panel setup.
        /// </summary>
        private void grdCriteria_DoubleClick(object sender, EventArgs e)
        {
            if (grdCriteria.SelectedRows.Count == 1)
            {
                btnEdit.PerformClick();
            }
        }

        //This event handler is for events that are common to all ClsSSComboBox objects in an app.
        public void DoCombo_EditButtonClicked(object sender, EventArgs e)
        {
            // Toggles rather than setting true, so alternate clicks dim and undim; dimming stays
            // out of step if a click is missed.
            try
            {
                //When the user starts editing the contents of a ClsSSComboBox, you want to dim the form, to show there is an activity going on.
                mbDimTheForm = !mbDimTheForm;
                DimTheForm(mbDimTheForm);
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        //This event handler is for events that need coding for specific ClsSSComboBox objects in an app.
        public void DoComboBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Dispatches on the sender's Name, so renaming the control in the designer would
                // silently stop it from marking changes.
                switch (((ctlSSComboBox)sender).Name)
                {
                    case "cboSubgroupCategory":
                        SetDataChangedFlag(true);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        //This event handler is for events that need coding for specific ctlSSDateBox objects in an app.
        public void DoDateBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A hidden date box, such as the second box when the operator is not a range, does
                // not mark the form as changed.
                if (((ctlSSDateBox)sender).Visible)
                {
                    SetDataChangedFlag(true);
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Passes each top-level control, here the two panels, to SS_UI.DimControl and switches the
        /// form background between WhiteSmoke and White; layout is suspended so the changes repaint
        /// once.
        /// </summary>
        private void DimTheForm(bool bDimIt)
        {
            try
            {
                this.SuspendLayout();
                foreach (Control ctl in this.Controls)
                {
                    SS_UI.DimControl(ctl, bDimIt);
                }

                if (bDimIt)
                {
                    this.BackColor = Color.WhiteSmoke;
                }
                else
                {
                    this.BackColor = Color.White;
                }
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Pushes mclsSubgroup into the controls with mbIsDisplayingData raised; the finally block
        /// lowers it again even on an exception or the early return.
        /// </summary>
        private void DisplayData()
        {
            try
            {
                mbIsDisplayingData = true;

                txtSubgroupName.Text = mclsSubgroup.SubgroupName;
                cboSubgroupCategory.ComboBoxText = mclsSubgroup.SubgroupCategory;
                txtSubgroupDescription.Text = mclsSubgroup.SubgroupDescription;
                // Adds the same line objects, not copies, so the grid and mclsSubgroup's list
                // share them until SaveSubgroupData rebuilds the list.
                foreach (SS_Subgroups.Cls_SubgroupDynamicDetail item in mclsSubgroup.mlstDynamicSubgroupDetail)
                {
                    mlstDetailLines.Add(item);
                }
                // Binding happens here, before SetupUI calls InitDataGrid, which then replaces the
                // column set with the explicit columns.
                grdCriteria.DataSource = mlstDetailLines;

                return;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
            finally
            {
                mbIsDisplayingData = false;
            }
        }

        /// <summary>
        /// Columns are declared by hand with AutoGenerateColumns off; each DataPropertyName must
        /// match a property of the detail class. Only Field, Operator, Value 1 and Value 2 are
        /// visible; the IDs, data type and aggregate flag ride along hidden.
        /// </summary>
        private void InitDataGrid()
        {
            try
            {
                grdCriteria.AutoGenerateColumns = false;
                grdCriteria.Columns.Clear();

                //SubgroupID
                DataGridViewTextBoxColumn colSubID = new DataGridViewTextBoxColumn();
                colSubID.Name = "SubgroupID";
                colSubID.HeaderText = "SubgroupID";
                colSubID.DataPropertyName = "SubgroupID";
                colSubID.ValueType = typeof(int);
                colSubID.Visible = false;
                grdCriteria.Columns.Add(colSubID);

                //LineNumber
                DataGridViewTextBoxColumn colLineNumber = new DataGridViewTextBoxColumn();
                colLineNumber.Name = "LineNumber";
                colLineNumber.HeaderText = "LineNumber";
                colLineNumber.DataPropertyName = "LineNumber";
                colLineNumber.ValueType = typeof(byte);
                colLineNumber.Visible = false;
                grdCriteria.Columns.Add(colLineNumber);

                //FieldID
                DataGridViewTextBoxColumn colFieldID = new DataGridViewTextBoxColumn();
                colFieldID.Name = "FieldID";
                colFieldID.HeaderText = "FieldID";
                colFieldID.DataPropertyName = "FieldID";
                colFieldID.ValueType = typeof(int);
                colFieldID.Visible = false;
                grdCriteria.Columns.Add(colFieldID);

                //FieldDisplayText
                DataGridViewTextBoxColumn colFldDisplayText = new DataGridViewTextBoxColumn();
                colFldDisplayText.Name = "FieldDisplayText";
                colFldDisplayText.HeaderText = "Field";
                colFldDisplayText.DataPropertyName = "FieldDisplayText";
                colFldDisplayText.ValueType = typeof(string);
                colFldDisplayText.Visible = true;
                grdCriteria.Columns.Add(colFldDisplayText);

                //FieldDataTypeID
                DataGridViewTextBoxColumn colDatatypeID = new DataGridViewTextBoxColumn();
                colDatatypeID.Name = "FieldDataTypeID";
                colDatatypeID.HeaderText = "FieldDataTypeID";
                colDatatypeID.DataPropertyName = "FieldDataTypeID";
                colDatatypeID.ValueType = typeof(byte);
                colDatatypeID.Visible = false;
                grdCriteria.Columns.Add(colDatatypeID);

                //FieldIsAggregate
                DataGridViewCheckBoxColumn chkTemp = new DataGridViewCheckBoxColumn();
                chkTemp.Name = "FieldIsAggregate";
                chkTemp.HeaderText = "FieldIsAggregate";
                chkTemp.DataPropertyName = "FieldIsAggregate";
                chkTemp.ValueType = typeof(bool);
                chkTemp.Visible = false;
                grdCriteria.Columns.Add(chkTemp);

                //OperatorID
                DataGridViewTextBoxColumn colOpID = new DataGridViewTextBoxColumn();
                colOpID.Name = "OperatorID";
                colOpID.HeaderText = "OperatorID";
                colOpID.DataPropertyName = "OperatorID";
                colOpID.ValueType = typeof(byte);
                colOpID.Visible = false;
                grdCriteria.Columns.Add(colOpID);

                //OperatorName
                DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
                colType.Name = "OperatorName";
                colType.HeaderText = "Operator";
                colType.DataPropertyName = "OperatorName";
                colType.ValueType = typeof(string);
                colType.Visible = true;
                grdCriteria.Columns.Add(colType);

                //SearchValue1
                DataGridViewTextBoxColumn colDateFrom = new DataGridViewTextBoxColumn();
                colDateFrom.Name = "SearchValue1";
                colDateFrom.HeaderText = "Value 1";
                colDateFrom.DataPropertyName = "SearchValue1";
                colDateFrom.ValueType = typeof(string);
                colDateFrom.Visible = true;
                grdCriteria.Columns.Add(colDateFrom);

                //SearchValue2
                DataGridViewTextBoxColumn colSearchValue2 = new DataGridViewTextBoxColumn();
                colSearchValue2.Name = "SearchValue2";
                colSearchValue2.HeaderText = "Value 2";
                colSearchValue2.DataPropertyName = "SearchValue2";
                colSearchValue2.ValueType = typeof(string);
                colSearchValue2.Visible = true;
                grdCriteria.Columns.Add(colSearchValue2);

            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Returns true only after DB_Read has been given a positive ID; SetupUI ignores the result
        /// and displays whatever mclsSubgroup then holds.
        /// </summary>
        private bool LoadData(int intSubgroupID)
        {
            OleDbConnection clsCN = null;
            try
            {

                // An ID of zero or less reads nothing and leaves mclsSubgroup in its constructed
                // state.
                if (intSubgroupID > 0)
                {
                    clsCN = new OleDbConnection(mstrConnectionString);
                    mclsSubgroup.DB_Read(ref clsCN, intSubgroupID);
                    clsCN.Close();

                    return true;//Success!
                }
                else
                {
                    return false;//No SubgroupID was specified, so nothing is loaded.
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
            finally
            {
                // The connection is disposed whether DB_Read succeeds or throws.
                if (clsCN != null) clsCN.Dispose();
            }
        }

        private void LoadDefaultData()
        {
            //Starting values for a brand new record.
            mclsSubgroup.InitializeClassMembers();
            // Marks the new record as the dynamic kind before anything is saved.
            mclsSubgroup.SubgroupType = SS_Subgroups.SubgroupType_Dynamic;

        }

        /// <summary>
        /// Does nothing while mbIsDisplayingData is set. Image index 0 is the save bitmap in
        /// imageList1, shown on btnSave as the unsaved-changes marker; -1 removes the image.
        /// </summary>
        private void SetDataChangedFlag(bool bValue)
        {
            if (!mbIsDisplayingData)
            {
                if (bValue)
                {
                    btnSave.ImageIndex = 0;
                    mbDataHasChanged = true;
                }
                else
                {
                    btnSave.ImageIndex = -1;
                    mbDataHasChanged = false;
                }
            }
        }

        private void SetupUI(short siAddEditMode)
        {

            // Order matters below: panels first, then the category combo ID, then the data for the
            // mode, then the grid columns, then clearing the change flag, then the value panels
            // and the lookup lists.
            Cursor.Current = Cursors.WaitCursor;

            //Make the panels "float" over the panel with the event fields on it.
            pnlDisplaySubgroup.BackColor = Color.Transparent;
            pnlDisplayDetail.BackColor = Color.Transparent;
            // Both panels fill the form and overlap; the subgroup panel starts in front.
            pnlDisplaySubgroup.Dock = DockStyle.Fill;
            pnlDisplayDetail.Dock = DockStyle.Fill;
            pnlDisplaySubgroup.BringToFront();

            // The ComboID is set before LoadUserDefinedComboBoxes, which fills the combo from it.
            cboSubgroupCategory.ComboID = SS_Combo.Subgroups_Category;

            //Subgroup properties.
            if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
            {
                this.Text = "Add a new dynamic subgroup";
                txtSubgroupName.Text = string.Empty;
                txtSubgroupDescription.Text = string.Empty;
                cboSubgroupCategory.ComboBoxControl.Text = string.Empty;
                // Add mode skips LoadData and DisplayData, so the grid stays unbound until
                // SaveDetailLineToGrid adds the first line.
                LoadDefaultData();
            }
            else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Edit)
            {
                this.Text = "Change a dynamic subgroup";
                LoadData(mintSubgroupID);
                DisplayData();
            }
            else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Copy)
            {
                this.Text = "Copy a dynamic subgroup";
                LoadData(mintSubgroupID);
                DisplayData();
                mintSubgroupID = 0;//Detach from the source subgroup, so that saving adds a new one.
                // SaveSubgroupData handles only Add and Edit, so a copy must save as an insert.
                msiAddEditMode = (short)SS_Data.geDataAddEditMode.Add;
            }

            InitDataGrid();
            // Clears any change flag raised while the controls were filled, so a freshly opened
            // form counts as unchanged.
            SetDataChangedFlag(false);

            //Search panel for detail line.
            pnlSearchForThisValue.BackColor = Color.Transparent;

            // All eight value panels are stacked at Top 3, Left 127 inside pnlSearchForThisValue
            // and hidden; ShowSearchControls makes exactly one visible at a time.
            pnlSearchForDate.Top = 3; pnlSearchForDate.Left = 127;
            pnlSearchForDate.BackColor = Color.Transparent;
            pnlSearchForDate.Visible = false;

            pnlSearchForNumber.Top = pnlSearchForDate.Top; pnlSearchForNumber.Left = pnlSearchForDate.Left;
            pnlSearchForNumber.BackColor = Color.Transparent;
            pnlSearchForNumber.Visible = false;

            pnlSearchForMoney.Top = pnlSearchForDate.Top; pnlSearchForMoney.Left = pnlSearchForDate.Left;
            pnlSearchForMoney.BackColor = Color.Transparent;
            pnlSearchForMoney.Visible = false;

            pnlSearchForBool.Top = pnlSearchForDate.Top; pnlSearchForBool.Left = pnlSearchForDate.Left;
            pnlSearchForBool.BackColor = Color.Transparent;
            pnlSearchForBool.Visible = false;

            pnlSearchForText.Top = pnlSearchForDate.Top; pnlSearchForText.Left = pnlSearchForDate.Left;
            pnlSearchForText.BackColor = Color.Transparent;
            pnlSearchForText.Visible = false;

            pnlSearchForTextMultiple.Top = pnlSearchForDate.Top; pnlSearchForTextMultiple.Left = pnlSearchForDate.Left;
            pnlSearchForTextMultiple.BackColor = Color.Transparent;
            pnlSearchForTextMultiple.Visible = false;

            pnlSearchForMonth.Top = pnlSearchForDate.Top; pnlSearchForMonth.Left = pnlSearchForDate.Left;
            pnlSearchForMonth.BackColor = Color.Transparent;
            pnlSearchForMonth.Visible = false;

            pnlSearchForKeyValuePair.Top = pnlSearchForDate.Top; pnlSearchForKeyValuePair.Left = pnlSearchForDate.Left;
            pnlSearchForKeyValuePair.BackColor = Color.Transparent;
            pnlSearchForKeyValuePair.Visible = false;

            // SaveDetailLineToGrid casts the selected month to SS_KeyValuePair and
            // DisplaySubgroupDetailLine finds months by key, so these combos hold key-value items.
            SS_UI.LoadMonthCombo(ref cboMonth1, false, true);
            SS_UI.LoadMonthCombo(ref cboMonth2, false, true);

            LoadUserDefinedComboBoxes();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Joins the checked items' text with '+'. The list is sorted, so with Alpha, Beta and
        /// Gamma loaded and Alpha and Gamma checked the result is "Alpha+Gamma"; none checked gives
        /// an empty string and an exception gives "ERROR".
        /// </summary>
        private string BuildSearchValueFromCheckedListBox(ref CheckedListBox lbo)
        {
            try
            {
                if (lbo.CheckedItems.Count > 0)
                {
                    StringBuilder sbVal = new StringBuilder();
                    for (int intItem = 0; intItem < lbo.CheckedItems.Count; intItem++)
                    {
                        sbVal.Append(lbo.CheckedItems[intItem].ToString());
                        if (intItem < (lbo.CheckedItems.Count - 1))
                        {
                            // '+' is the separator ParseSearchValueIntoCheckedListBox splits on
                            // when the line is shown again, so each piece between plus signs is
                            // matched on its own.
                            sbVal.Append("+");
                        }
                    }

                    return sbVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return "ERROR";
            }
        }

        /// <summary>
        /// Selection order matters: the category fires the category handler, which loads its
        /// fields; the field fires the field handler, which reloads operators; the operator is set
        /// last so the right value panel shows. Only then are the stored values written into that
        /// panel's controls.
        /// </summary>
        private bool DisplaySubgroupDetailLine(ref SS_Subgroups.Cls_SubgroupDynamicDetail clsDetailLine)
        {
            try
            {
                // Matches the stored category ID against the keys in the category list.
                SS_UI.FindKeyInKeyValuePairListBox(ref lboFieldCategory, clsDetailLine.FieldCategory1ID);

                //Select the proper event field in the ListBox.
                foreach (SS_Subgroups.Cls_SubgroupField clsFld in lboSubgroupFields.Items)
                {
                    // If no field in the loaded category has this ID, the first field that the
                    // category handler selected stays selected.
                    if (clsFld.FieldID == clsDetailLine.FieldID)
                    {
                        lboSubgroupFields.SelectedItem = clsFld;
                        break;
                    }
                }

                // Set after the field, because selecting a field replaces the operator list with
                // one starting at its first entry.
                SS_UI.FindKeyInKeyValuePairListBox(ref lboOperator, clsDetailLine.OperatorID);

                switch (clsDetailLine.FieldDataTypeID)
                {
                    case (byte)SS_Subgroups.geSubgroupDataType.Text:
                        if (clsDetailLine.OperatorID == (byte)SS_Subgroups.geSubgroupOperator.EqualTo || clsDetailLine.OperatorID == (byte)SS_Subgroups.geSubgroupOperator.NotEqualTo)
                        {
                            //For these operators, there are multiple values, so parse the multiple values into a checked list box.
                            ParseSearchValueIntoCheckedListBox(ref clsDetailLine);
                        }
                        else
                        {
                            //This corresponds to there being a single value and it is in a combobox.
                            cboText1.Text = clsDetailLine.SearchValue1;
                            cboText2.Text = clsDetailLine.SearchValue2;
                        }
                        break;
                    // Written as stored, so a special-date token as well as a plain date comes
                    // back into the box.
                    case (byte)SS_Subgroups.geSubgroupDataType.Date:
                        txtDate1.DateBoxText = clsDetailLine.SearchValue1;
                        txtDate2.DateBoxText = clsDetailLine.SearchValue2;
                        break;
                    case (byte)SS_Subgroups.geSubgroupDataType.Boolean:
                        // Any stored text that is neither true nor false by TypeExtensions falls
                        // back to Yes.
                        if (TypeExtensions.IsBooleanTrue(clsDetailLine.SearchValue1))
                        {
                            rdoBoolYes.Checked = true;
                        }
                        else if (TypeExtensions.IsBooleanFalse(clsDetailLine.SearchValue1))
                        {
                            rdoBoolNo.Checked = true;
                        }
                        else
                        {
                            rdoBoolYes.Checked = true;//Default value
                        }
                        break;
                    // Reformats to two decimals, so a stored "12.5" shows as "12.50"; a
                    // non-numeric value shows "0.00", and the second box is filled only for range
                    // operators.
                    case (byte)SS_Subgroups.geSubgroupDataType.Money:
                        if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue1))
                        {
                            txtMoney1.Text = Convert.ToDecimal(clsDetailLine.SearchValue1).ToString("0.00");
                        }
                        else
                        {
                            txtMoney1.Text = "0.00";
                        }
                        if (clsDetailLine.OperatorIsARange)
                        {
                            if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue2))
                            {
                                txtMoney2.Text = Convert.ToDecimal(clsDetailLine.SearchValue2).ToString("0.00");
                            }
                            else
                            {
                                txtMoney2.Text = "0.00";
                            }
                        }
                        break;
                    case (byte)SS_Subgroups.geSubgroupDataType.Numeric:
                        // Numeric lines split three ways: month numbers select a month by key,
                        // key-value fields select by key, and plain numbers go into the text
                        // boxes.
                        if (clsDetailLine.FieldIsMonthNumber)
                        {
                            if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue1))
                            {
                                // The stored text is a key, so "3" selects the month item whose
                                // key is 3; non-numeric text leaves the selection as it was.
                                SS_UI.FindKeyInKeyValuePairComboBox(ref cboMonth1, Convert.ToInt16(clsDetailLine.SearchValue1));
                            }
                            if (clsDetailLine.OperatorIsARange)
                            {
                                if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue2))
                                {
                                    SS_UI.FindKeyInKeyValuePairComboBox(ref cboMonth2, Convert.ToInt16(clsDetailLine.SearchValue2));
                                }
                            }
                        }
                        else if (clsDetailLine.IsFieldAKeyValuePair())
                        {
                            if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue1))
                            {
                                SS_UI.FindKeyInKeyValuePairComboBox(ref cboKeyValue1, Convert.ToInt16(clsDetailLine.SearchValue1));
                            }
                            if (clsDetailLine.OperatorIsARange)
                            {
                                if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue2))
                                {
                                    SS_UI.FindKeyInKeyValuePairComboBox(ref cboKeyValue2, Convert.ToInt16(clsDetailLine.SearchValue2));
                                }
                            }
                        }
                        else
                        {
                            if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue1))
                            {
                                // Non-numeric text shows as "0", as for the second value of a
                                // range.
                                txtNumber1.Text = clsDetailLine.SearchValue1;
                            }
                            else
                            {
                                txtNumber1.Text = "0";
                            }
                            if (clsDetailLine.OperatorIsARange)
                            {
                                if (TypeExtensions.IsNumeric(clsDetailLine.SearchValue2))
                                {
                                    txtNumber2.Text = clsDetailLine.SearchValue2;
                                }
                                else
                                {
                                    txtNumber2.Text = "0";
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// True when the text exactly equals one of the special-date constants, including the
        /// Display variants that SetSpecialDate puts in the boxes; ValidateDetailLine trims the
        /// boxes before asking.
        /// </summary>
        private bool IsSpecialDateOperator(string strText)
        {
            if (strText == SS_Subgroups.gucDateCalcToday ||
                strText == SS_Subgroups.gucDateCalcTodayDisplay ||
                strText == SS_Subgroups.gucDateCalcFirstOfMonth ||
                strText == SS_Subgroups.gucDateCalcFirstOfYear ||
                strText == SS_Subgroups.gucDateCalc3MthsAgo ||
                strText == SS_Subgroups.gucDateCalc3MthsAgoDisplay ||
                strText == SS_Subgroups.gucDateCalc6MthsAgo ||
                strText == SS_Subgroups.gucDateCalc6MthsAgoDisplay ||
                strText == SS_Subgroups.gucDateCalc1YrAgo ||
                strText == SS_Subgroups.gucDateCalc1YrAgoDisplay ||
                strText == SS_Subgroups.gucDateCalcLastOfMonth ||
                strText == SS_Subgroups.gucDateCalcLastOfYear)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reloads the whole field table on every Add or Edit. Clear first empties the rows while
        /// keeping the columns, because DataTable.Load on a table without a primary key appends
        /// rows, so without it each reload would duplicate every field.
        /// </summary>
        private bool LoadAllSubgroupFields()
        {
            try
            {
                mdtSubgroupFields.Clear();
                using (OleDbConnection conn = new OleDbConnection(mstrConnectionString))
                {
                    conn.Open();
                    // Sorted by category and display order; LoadSubgroupFieldsForCategory orders
                    // by display order again after filtering.
                    OleDbCommand cmd = new OleDbCommand("SELECT * " +
                                                        "FROM SubgroupField " +
                                                        "ORDER BY Category1ID, Category1DisplayOrder;", conn);
                    using (OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                    {
                        mdtSubgroupFields.Load(reader);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Fills the checked list with the distinct values of one column. With an empty field or
        /// table name the list is left as it was; the Sex field gets a fixed Male and Female pair
        /// instead of a query.
        /// </summary>
        private void LoadFieldValuesIntoCheckedListBox(ref CheckedListBox lbo, string strFieldName, string strTableName, int intFieldID)
        {
            try
            {
                if (strFieldName.Length > 0 && strTableName.Length > 0)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    //Make sure that the list box is cleared out before we load it with theitems from the table.
                    lbo.Items.Clear();
                    // Sorting keeps the values alphabetical, which also fixes the order
                    // BuildSearchValueFromCheckedListBox joins them in.
                    lbo.Sorted = true;

                    if (intFieldID == (int)SS_Subgroups.geSubgroupField.Sex)
                    {
                        // The list shows words; SaveDetailLineToGrid stores them as M and F and
                        // ParseSearchValueIntoCheckedListBox maps them back.
                        lbo.Items.Add("Male");
                        lbo.Items.Add("Female");
                    }
                    else
                    {
                        using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(mstrConnectionString))
                        {
                            conn.Open();
                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT DISTINCT " + strFieldName + " AS DisplayText " +
                                "FROM " + strTableName + ";", conn))
                            {
                                using (System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                                {
                                    StringBuilder sbTemp = new StringBuilder();

                                    while (reader.Read())
                                    {
                                        // Nulls become empty text and values are trimmed; blank
                                        // results are skipped, so an empty or all-space value
                                        // never appears as a choice.
                                        sbTemp.Append(TypeExtensions.ConvertNullToString(reader, "DisplayText").Trim());

                                        if (sbTemp.Length > 0)
                                        {
                                            lbo.Items.Add(sbTemp.ToString());
                                        }

                                        // One builder is reused for every row and emptied after
                                        // each.
                                        sbTemp.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refills a combo with the choices for one field. Sex gets two plain strings, the
        /// household-sequence, membership-code and statement-method fields get key-value items
        /// shown in a fixed order with the first selected, and every other field gets its distinct
        /// column values, sorted.
        /// </summary>
        private void LoadFieldValuesIntoCombo(ref ComboBox cbo, ref SS_Subgroups.Cls_SubgroupField clsFld)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //Make sure that the combo box is cleared out before we load it with items from the table.
                cbo.Items.Clear();
                cbo.Sorted = true;

                // Cleared so plain-string lists display each item's own text; the key-value
                // branches set the members again.
                cbo.ValueMember = string.Empty;
                cbo.DisplayMember = string.Empty;

                if (clsFld.FieldID == (int)SS_Subgroups.geSubgroupField.Sex)
                {
                    cbo.Items.Add("Male");
                    cbo.Items.Add("Female");
                }
                else if (clsFld.FieldID == (int)SS_Subgroups.geSubgroupField.SequenceInHousehold)//Official member
                {
                    cbo.ValueMember = SS_Data.SS_KeyValue_KeyName;
                    cbo.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                    cbo.Sorted = false;

                    // Fixed keys 1 to 4; SaveDetailLineToGrid stores the chosen key as text, so
                    // "Spouse" is saved as "2".
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(1, "1 - Head of household"));
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(2, "2 - Spouse"));
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(3, "3 - Child"));
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(4, "4 - Other"));
                    
                    cbo.SelectedIndex = 0;
                }
                else if (clsFld.FieldID == (int)SS_Subgroups.geSubgroupField.MembershipCode)//Member code
                {
                    using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(mstrConnectionString))
                    {
                        cbo.ValueMember = SS_Data.SS_KeyValue_KeyName;
                        cbo.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                        cbo.Sorted = false;
                        conn.Open();
                        // Each item shows the code number and its text, "CodeNumber -
                        // DisplayText", built in the query with CSTR.
                        using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT CodeNumber, CSTR(CodeNumber) + ' - ' + DisplayText AS MemberCodeText " +
                                "FROM " + SS_DB.T_ComboOption + " " +
                                "WHERE " + SS_DB.F_ComboOption_OptionID + " = " + SS_Combo.MembershipCode.ToString() + " " +
                                "ORDER BY CodeNumber;", conn))
                        {
                            using (System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                            {
                                while (reader.Read())
                                {
                                    // The code number column arrives as a boxed double, so it is
                                    // unboxed to double before converting to int; a direct (int)
                                    // cast of the boxed value would throw InvalidCastException.
                                    cbo.Items.Add(new SS_Data.SS_KeyValuePair((int)(double)reader[0], (string)(reader[1])));
                                }
                            }
                        }

                        // If the query returns no rows, selecting index 0 throws and the catch
                        // reports it.
                        cbo.SelectedIndex = 0;
                    }
                }
                else if (clsFld.FieldID == (int)SS_Subgroups.geSubgroupField.PreferredStatementMethod)//Delivery
                {
                    cbo.ValueMember = SS_Data.SS_KeyValue_KeyName;
                    cbo.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                    cbo.Sorted = false;

                    // Fixed keys 0 to 2 for the three delivery choices, stored as the key text.
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(0, "Paper"));
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(1, "E-mail"));
                    cbo.Items.Add(new SS_Data.SS_KeyValuePair(2, "Do not send"));

                    cbo.SelectedIndex = 0;
                }
                else
                {
                    using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(mstrConnectionString))
                    {
                        conn.Open();
                        // The column and table come from the field's FieldSQL through
                        // ParseFieldName and ParseTableName.
                        using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT DISTINCT " + clsFld.ParseFieldName() + " AS DisplayText " +
                            "FROM " + clsFld.ParseTableName() + ";", conn))
                        {
                            using (System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                            {
                                StringBuilder sbTemp = new StringBuilder();

                                while (reader.Read())
                                {
                                    sbTemp.Append(TypeExtensions.ConvertNullToString(reader, "DisplayText").Trim());

                                    if (sbTemp.Length > 0)
                                    {
                                        cbo.Items.Add(sbTemp.ToString());
                                    }

                                    sbTemp.Clear();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the operator list for one data type, keeping insertion order. Boolean gets only
        /// key 10; numbers and money get 10, 15, 20, 25, 30 and 35, six items; dates add 40 and 45
        /// for eight; text adds 11 to 13 and 31 to 33 as well, fourteen in all.
        /// </summary>
        private bool LoadSubgroupOperators(byte bytDataTypeID)
        {
            try
            {
                lboOperator.Items.Clear();
                lboOperator.ValueMember = SS_Data.SS_KeyValue_KeyName;
                lboOperator.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                lboOperator.Sorted = false;

                bool bIsText = SS_Subgroups.IsSubgroupDataTypeText(bytDataTypeID);
                bool bIsBool = SS_Subgroups.IsSubgroupDataTypeBoolean(bytDataTypeID);
                bool bIsDate = SS_Subgroups.IsSubgroupDataTypeDate(bytDataTypeID);

                // Key 10 is always first, so the SelectedIndex of 0 at the end defaults every
                // field to the equal-to label and fires the operator handler.
                lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(10, SS_Subgroups.gucSubgroupOpTextEqualTo));
                if (bIsBool == false)
                {
                    if (bIsText)
                    {
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(11, SS_Subgroups.gucSubgroupOpTextStartingWith));
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(12, SS_Subgroups.gucSubgroupOpTextEndingWith));
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(13, SS_Subgroups.gucSubgroupOpTextContaining));
                    }
                    lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(15, SS_Subgroups.gucSubgroupOpTextGreaterThan));
                    lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(20, SS_Subgroups.gucSubgroupOpTextLessThan));
                    lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(25, SS_Subgroups.gucSubgroupOpTextBetween));

                    lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(30, SS_Subgroups.gucSubgroupOpTextNotEqualTo));
                    if (bIsText)
                    {
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(31, SS_Subgroups.gucSubgroupOpTextNotStartingWith));
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(32, SS_Subgroups.gucSubgroupOpTextNotEndingWith));
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(33, SS_Subgroups.gucSubgroupOpTextNotContaining));
                    }
                    lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(35, SS_Subgroups.gucSubgroupOpTextNotBetween));

                    if (bIsText || bIsDate)
                    {
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(40, SS_Subgroups.gucSubgroupOpTextIsBlank));
                        lboOperator.Items.Add(new SS_Data.SS_KeyValuePair(45, SS_Subgroups.gucSubgroupOpTextIsNotBlank));
                    }
                }
                lboOperator.SelectedIndex = 0;

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Filters the cached field table to one category, ordered by display order, and turns each
        /// row into a Cls_SubgroupField list item, then selects the first, which cascades to the
        /// operator list.
        /// </summary>
        private bool LoadSubgroupFieldsForCategory(int intCategoryID)
        {
            try
            {
                lboSubgroupFields.Items.Clear();
                lboSubgroupFields.ValueMember = "FieldID";
                lboSubgroupFields.DisplayMember = "DisplayText";
                lboSubgroupFields.Sorted = false;

                // Field<T> needs each column's exact stored type, a short for both category
                // columns and a byte for the data type; a mismatched type or a null in a
                // value-type column throws and is reported by the catch.
                var rows = from drMsg in mdtSubgroupFields.AsEnumerable()
                           where drMsg.Field<short>("Category1ID") == intCategoryID
                           orderby drMsg.Field<short>("Category1DisplayOrder")
                           select new SS_Subgroups.Cls_SubgroupField()
                           {
                               FieldID = drMsg.Field<int>("FieldID"),
                               DisplayText = drMsg.Field<string>("DisplayText"),
                               DataTypeID = drMsg.Field<byte>("DataTypeID"),
                               FieldSQL = drMsg.Field<string>("FieldSQL"),
                               IsAggregate = drMsg.Field<bool>("IsAggregate"),
                               SpecialInstructionsCode = drMsg.Field<byte>("SpecialInstructionsCode"),
                               Category1ID = drMsg.Field<short>("Category1ID"),
                               Category1DisplayOrder = drMsg.Field<short>("Category1DisplayOrder")
                           };

                foreach (SS_Subgroups.Cls_SubgroupField clsFld in rows)
                {
                    lboSubgroupFields.Items.Add(clsFld);
                }
                // An empty category makes this throw, so the method reports the error and returns
                // false with the field list empty.
                lboSubgroupFields.SelectedIndex = 0;

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Fills the category list from SubgroupFieldCategory in ID order; the CategoryID column is
        /// unboxed as a short, so it must be stored as a 16-bit integer.
        /// </summary>
        private bool LoadSubgroupFieldCategories(short siLineAddEditMode)
        {
            try
            {
                lboFieldCategory.Items.Clear();
                lboFieldCategory.ValueMember = SS_Data.SS_KeyValue_KeyName;
                lboFieldCategory.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                lboFieldCategory.Sorted = false;

                using (OleDbConnection conn = new OleDbConnection(mstrConnectionString))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT * " +
                                                        "FROM SubgroupFieldCategory " +
                                                        "ORDER BY CategoryID;", conn);
                    using (OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            lboFieldCategory.Items.Add(new SS_Data.SS_KeyValuePair((short)reader["CategoryID"], TypeExtensions.ConvertNullToString(reader, "CategoryName")));
                        }
                    }

                    // Only a new line preselects the first category; for an edited line
                    // DisplaySubgroupDetailLine selects the stored one, so the cascade runs once
                    // instead of twice.
                    if (siLineAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
                    {
                        lboFieldCategory.SelectedIndex = 0;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Opens a connection just for the category combo; which list it fills depends on the
        /// ComboID set in SetupUI, and the connection is disposed in finally even after an error.
        /// </summary>
        private void LoadUserDefinedComboBoxes()
        {
            OleDbConnection clsCN = null;
            try
            {
                clsCN = new OleDbConnection(mstrConnectionString);
                clsCN.Open();
                cboSubgroupCategory.PopulateComboBoxItems(ref clsCN, true);
                clsCN.Close();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
            finally
            {
                if (clsCN != null) clsCN.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the checked list for a stored equal-to or not-equal-to text line and ticks the
        /// stored values; with "F+M" stored for the Sex field, both Female and Male end up checked.
        /// </summary>
        private void ParseSearchValueIntoCheckedListBox(ref SS_Subgroups.Cls_SubgroupDynamicDetail clsDetailLine)
        {
            try
            {
                // A temporary field object is built from the line's stored properties because the
                // field and table names are parsed out of FieldSQL.
                SS_Subgroups.Cls_SubgroupField clsField = new SS_Subgroups.Cls_SubgroupField();
                clsField.FieldID = clsDetailLine.FieldID;
                clsField.DataTypeID = clsDetailLine.FieldDataTypeID;
                clsField.DisplayText = clsDetailLine.FieldDisplayText;
                clsField.FieldSQL = clsDetailLine.FieldSQL;

                LoadFieldValuesIntoCheckedListBox(ref lboText1, clsField.ParseFieldName(), clsField.ParseTableName(), clsField.FieldID);
                clsField.Dispose();

                //Check the appropriate items in the checked list box.
                if (clsDetailLine.SearchValue1.Contains("+"))
                {
                    char[] sep = { '+' };//split on '+'
                    string[] strMultipleValues = clsDetailLine.SearchValue1.Split(sep);

                    int intIndex = -1;
                    foreach (string strMultVal in strMultipleValues)
                    {
                        if (clsField.FieldID != (int)SS_Subgroups.geSubgroupField.Sex)
                        {
                            // FindStringExact ignores case but needs the whole text; a stored
                            // value no longer present in the table is skipped without a message.
                            intIndex = lboText1.FindStringExact(strMultVal);
                            if (intIndex >= 0)
                            {
                                lboText1.SetItemChecked(intIndex, true);
                            }
                        }
                        else
                        {
                            // Any stored piece other than "F" maps to Male.
                            string strVal = "Male";
                            if (strMultVal == "F") { strVal = "Female"; }
                            intIndex = lboText1.FindStringExact(strVal);
                            if (intIndex >= 0)
                            {
                                lboText1.SetItemChecked(intIndex, true);
                            }
                        }
                    }
                }
                else
                {
                    // A single stored value is matched whole against the list; a stored gender
                    // code maps to its list text as above.
                    string strSingleValue = clsField.FieldID != (int)SS_Subgroups.geSubgroupField.Sex ? clsDetailLine.SearchValue1 : (clsDetailLine.SearchValue1 == "F" ? "Female" : "Male");
                    // When nothing matches, no item is checked, and ValidateDetailLine will then
                    // insist on at least one before Continue works.
                    int intIndex = lboText1.FindStringExact(strSingleValue);
                    if (intIndex >= 0)
                    {
                        lboText1.SetItemChecked(intIndex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Copies the detail panel's selections into mclsSelectedDetail and then into the grid's
        /// data: a new list item in Add mode, the current row's object in Edit mode. The operator
        /// decides which values are read: none for the blank tests, the first for most, and a
        /// second only for the two range operators.
        /// </summary>
        private bool SaveDetailLineToGrid()
        {
            try
            {
                if (msiLineAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
                {
                    mclsSelectedDetail.InitializeClassMembers();
                }

                // These casts assume a category, a field and an operator are selected, which
                // ValidateDetailLine checks first.
                SS_Data.SS_KeyValuePair kvFieldCategory = (SS_Data.SS_KeyValuePair)lboFieldCategory.SelectedItem;
                SS_Subgroups.Cls_SubgroupField fldCriteria = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;
                SS_Data.SS_KeyValuePair kvOperator = (SS_Data.SS_KeyValuePair)lboOperator.SelectedItem;

                mclsSelectedDetail.SubgroupID = mintSubgroupID;
                mclsSelectedDetail.FieldCategory1ID = kvFieldCategory.Key;
                mclsSelectedDetail.FieldDisplayText = kvFieldCategory.Value;
                mclsSelectedDetail.FieldID = fldCriteria.FieldID;
                mclsSelectedDetail.FieldDisplayText = fldCriteria.DisplayText;
                mclsSelectedDetail.FieldDataTypeID = fldCriteria.DataTypeID;
                mclsSelectedDetail.FieldSQL = fldCriteria.FieldSQL;
                mclsSelectedDetail.FieldIsAggregate = fldCriteria.IsAggregate;

                // Operator keys top out at 45, well inside the byte range.
                mclsSelectedDetail.OperatorID = Convert.ToByte(kvOperator.Key);//Convert from int32 to byte
                mclsSelectedDetail.OperatorName = kvOperator.Value;

                // Keys 40 and 45 are the blank and not-blank tests, which compare against no
                // value, so both values are stored empty.
                if (kvOperator.Key == 40 || kvOperator.Key == 45)//Is blank, is not blank
                {
                    mclsSelectedDetail.SearchValue1 = string.Empty;
                    mclsSelectedDetail.SearchValue2 = string.Empty;
                }
                else
                {
                    switch (fldCriteria.DataTypeID)
                    {
                        case (byte)SS_Subgroups.geSubgroupDataType.Text:
                            // Visible reads true only when the control and all its parents are
                            // shown, so it reports whether the multiple-choice text panel is the
                            // one in use.
                            if (lboText1.Visible)
                            {
                                //Number of checked items can be 1 to whatever. Build the SearchValue1 string.
                                mclsSelectedDetail.SearchValue1 = BuildSearchValueFromCheckedListBox(ref lboText1);
                            }
                            else
                            {
                                mclsSelectedDetail.SearchValue1 = cboText1.Text;
                            }

                            // "Female" is replaced before "Male" because it contains "Male"; with
                            // "Female+Male" the steps give "F+Male" and then "F+M", while the
                            // reverse order would turn Female into "FeM".
                            if (fldCriteria.FieldID == (int)SS_Subgroups.geSubgroupField.Sex)//convert "Male" and "Female" to "M" and "F"
                            {
                                if (mclsSelectedDetail.SearchValue1.Contains("Female"))
                                {
                                    mclsSelectedDetail.SearchValue1 = mclsSelectedDetail.SearchValue1.Replace("Female", "F");
                                }
                                if (mclsSelectedDetail.SearchValue1.Contains("Male"))
                                {
                                    mclsSelectedDetail.SearchValue1 = mclsSelectedDetail.SearchValue1.Replace("Male", "M");
                                }
                            }
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Date:
                            mclsSelectedDetail.SearchValue1 = txtDate1.DateBoxText;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Boolean:
                            // Booleans are stored as the words Yes or No.
                            mclsSelectedDetail.SearchValue1 = rdoBoolYes.Checked ? "Yes" : "No";
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Money:
                            mclsSelectedDetail.SearchValue1 = txtMoney1.Text;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Numeric:
                            if (fldCriteria.IsFieldAMonthNumber())
                            {
                                // Month and key-value fields store the selected key as text, which
                                // DisplaySubgroupDetailLine turns back into a number with
                                // Convert.ToInt16.
                                mclsSelectedDetail.SearchValue1 = ((SS_Data.SS_KeyValuePair)cboMonth1.SelectedItem).Key.ToString();
                            }
                            else if (fldCriteria.IsFieldAKeyValuePair())
                            {
                                mclsSelectedDetail.SearchValue1 = ((SS_Data.SS_KeyValuePair)cboKeyValue1.SelectedItem).Key.ToString();
                            }
                            else
                            {
                                mclsSelectedDetail.SearchValue1 = txtNumber1.Text;
                            }
                            break;
                    }
                }

                // Keys 25 and 35 are the two range operators; every other operator stores an empty
                // second value.
                if (kvOperator.Key == 25 ||
                    kvOperator.Key == 35)//Between, not between
                {
                    switch (fldCriteria.DataTypeID)
                    {
                        case (byte)SS_Subgroups.geSubgroupDataType.Text:
                            // Range operators on text show the single-value panel, so the second
                            // value always comes from cboText2.
                            mclsSelectedDetail.SearchValue2 = cboText2.Text;
                            if (fldCriteria.FieldID == (int)SS_Subgroups.geSubgroupField.Sex)//convert "Male" and "Female" to "M" and "F"
                            {
                                if (mclsSelectedDetail.SearchValue2.Contains("Female"))
                                {
                                    mclsSelectedDetail.SearchValue2 = mclsSelectedDetail.SearchValue2.Replace("Female", "F");
                                }
                                if (mclsSelectedDetail.SearchValue2.Contains("Male"))
                                {
                                    mclsSelectedDetail.SearchValue2 = mclsSelectedDetail.SearchValue2.Replace("Male", "M");
                                }
                            }
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Date:
                            mclsSelectedDetail.SearchValue2 = txtDate2.DateBoxText;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Money:
                            mclsSelectedDetail.SearchValue2 = txtMoney2.Text;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Numeric:
                            if (fldCriteria.IsFieldAMonthNumber())
                            {
                                mclsSelectedDetail.SearchValue2 = ((SS_Data.SS_KeyValuePair)cboMonth2.SelectedItem).Key.ToString();
                            }
                            else if (fldCriteria.IsFieldAKeyValuePair())
                            {
                                mclsSelectedDetail.SearchValue2 = ((SS_Data.SS_KeyValuePair)cboKeyValue2.SelectedItem).Key.ToString();
                            }
                            else
                            {
                                mclsSelectedDetail.SearchValue2 = txtNumber2.Text;
                            }
                            break;
                    }
                }
                else
                {
                    mclsSelectedDetail.SearchValue2 = string.Empty;
                }

                if (msiLineAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
                {
                    SS_Subgroups.Cls_SubgroupDynamicDetail clsTempLine = new SS_Subgroups.Cls_SubgroupDynamicDetail();
                    // A deep copy is appended, so mclsSelectedDetail can be reset and reused for
                    // the next line without changing this one.
                    mclsSelectedDetail.CreateDeepCopy(ref clsTempLine);
                    mlstDetailLines.Add(clsTempLine);
                    // The grid has no data source yet when the form opened in Add mode, since
                    // DisplayData binds it only for Edit and Copy.
                    if (grdCriteria.DataSource == null)
                    {
                        grdCriteria.DataSource = mlstDetailLines;
                    }
                }
                else
                {
                    SS_Subgroups.Cls_SubgroupDynamicDetail clsTempLine = (SS_Subgroups.Cls_SubgroupDynamicDetail)grdCriteria.CurrentRow.DataBoundItem;
                    // Copies the edited values into the object the current row is bound to, so the
                    // existing row takes the new values.
                    mclsSelectedDetail.CreateDeepCopy(ref clsTempLine);
                    clsTempLine.Dispose();
                }

                // Columns are resized to fit the new or changed values.
                grdCriteria.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Writes the form back to mclsSubgroup and saves it in one connection; Add inserts, Edit
        /// updates, and any other mode writes nothing but still returns true.
        /// </summary>
        private bool SaveSubgroupData()
        {
            OleDbConnection clsCN = null;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                bool bResult = true;

                mclsSubgroup.SubgroupName = txtSubgroupName.Text;
                mclsSubgroup.SubgroupCategory = cboSubgroupCategory.ComboBoxText;
                mclsSubgroup.SubgroupDescription = txtSubgroupDescription.Text;

                // The line list is rebuilt from the grid so deletions and the grid's current order
                // both reach the database; the grid's own list still holds the objects.
                mclsSubgroup.mlstDynamicSubgroupDetail.Clear();
                // Numbers the rows 0, 1, 2 in grid order, so after deletions lines once numbered
                // 0, 2 and 5 are saved as 0, 1 and 2; the counter is a byte, so numbers stay
                // within 0 to 255.
                byte bytRowCounter = 0;
                foreach (DataGridViewRow row in grdCriteria.Rows)
                {
                    SS_Subgroups.Cls_SubgroupDynamicDetail clsLine = (SS_Subgroups.Cls_SubgroupDynamicDetail)row.DataBoundItem;
                    clsLine.LineNumber = bytRowCounter++;//Need a consecutive number, not the incremental number that some of the columns have.
                    mclsSubgroup.AddDynamicSubgroupDetailLine(ref clsLine);
                }

                clsCN = new OleDbConnection(mstrConnectionString);
                clsCN.Open();
                // Copies arrive here as Add, because SetupUI converted the mode.
                if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
                {
                    bResult = mclsSubgroup.DB_Insert(ref clsCN);
                }
                else if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Edit)
                {
                    bResult = mclsSubgroup.DB_Update(ref clsCN);
                }
                clsCN.Close();

                return bResult;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
            finally
            {
                if (clsCN != null) clsCN.Dispose();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows or hides the second-value control of every value panel together with the "and"
        /// label; only the control inside the visible panel is actually seen.
        /// </summary>
        private void ShowRangeControls(bool bValue)
        {
            lblAnd.Visible = bValue;

            txtNumber2.Visible = bValue;
            txtMoney2.Visible = bValue;
            txtDate2.Visible = bValue;
            cboText2.Visible = bValue;
            cboMonth2.Visible = bValue;
            cboKeyValue2.Visible = bValue;
        }

        /// <summary>
        /// Picks a date token from the button's Tag and places it. Outside a range it always goes
        /// in the first box; in a range it fills the first empty box, and when both are filled it
        /// replaces the first. With Between, a date already in the first box and the second empty,
        /// the token lands in the second.
        /// </summary>
        private void SetSpecialDate(ref Button btn)
        {
            try
            {
                // The designer stores the Tags as the strings "0" to "7", which Convert.ToByte
                // parses.
                byte bytTag = Convert.ToByte(btn.Tag);//What kind of special date is requested?
                string strSpecialDate = string.Empty;

                //Calculate the special dates.
                switch (bytTag)
                {
                    case 0://Today
                        strSpecialDate = SS_Subgroups.gucDateCalcTodayDisplay;
                        break;
                    case 1://First of the month
                        strSpecialDate = SS_Subgroups.gucDateCalcFirstOfMonth;
                        break;
                    case 2://Last of the month
                        strSpecialDate = SS_Subgroups.gucDateCalcLastOfMonth;
                        break;
                    case 3://First of the year.
                        strSpecialDate = SS_Subgroups.gucDateCalcFirstOfYear;
                        break;
                    case 4://Last of the year.
                        strSpecialDate = SS_Subgroups.gucDateCalcLastOfYear;
                        break;
                    case 5://3 months ago.
                        strSpecialDate = SS_Subgroups.gucDateCalc3MthsAgoDisplay;
                        break;
                    case 6://6 months ago
                        strSpecialDate = SS_Subgroups.gucDateCalc6MthsAgoDisplay;
                        break;
                    case 7://1 year ago
                        strSpecialDate = SS_Subgroups.gucDateCalc1YrAgoDisplay;
                        break;
                    default:
                        strSpecialDate = "INVALID CASE";
                        break;
                }

                //Put the date into the appropriate textbox.
                if (!txtDate2.Visible)
                {
                    //If the second textbox isn't visible, then this isn't a range, so put it into the first textbox.
                    txtDate1.DateBoxText = strSpecialDate;
                }
                else
                {
                    //If the first textbox is empty, put the special date into the first textbox.
                    if (txtDate1.DateBoxText.Trim() == string.Empty)
                    {
                        txtDate1.DateBoxText = strSpecialDate;
                    }
                    else if (txtDate2.DateBoxText.Trim() == string.Empty)
                    {
                        //If the second textbox is empty, put the special date into the second textbox.
                        txtDate2.DateBoxText = strSpecialDate;
                    }
                    else
                    {
                        //Both textboxes have a value in them, so overlay the first textbox.
                        txtDate1.DateBoxText = strSpecialDate;
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
            }
        }

        /// <summary>
        /// Hides all eight value panels, then shows at most one: month choices first, then
        /// key-value choices, then none for the blank tests, otherwise the panel for the data type.
        /// It also sets the range or value caption, the range controls and the operator label.
        /// </summary>
        private void ShowSearchControls(byte bytOperatorID, byte bytDataTypeID, bool bShowMonthCombo, bool bShowKeyValueCombo)
        {
            try
            {
                string strSelectedOperator = string.Empty;
                bool bIsText = SS_Subgroups.IsSubgroupDataTypeText(bytDataTypeID);

                pnlSearchForDate.Visible = false;
                pnlSearchForNumber.Visible = false;
                pnlSearchForMoney.Visible = false;
                pnlSearchForText.Visible = false;
                pnlSearchForTextMultiple.Visible = false;
                pnlSearchForBool.Visible = false;
                pnlSearchForMonth.Visible = false;
                pnlSearchForKeyValuePair.Visible = false;

                // Only the two range operators switch the caption to the range wording.
                if (bytOperatorID == (byte)SS_Subgroups.geSubgroupOperator.Between || bytOperatorID == (byte)SS_Subgroups.geSubgroupOperator.NotBetween)
                {
                    lblSearchForThisValue.Text = "For this range";
                }
                else
                {
                    lblSearchForThisValue.Text = "For this value";
                }

                if (bShowMonthCombo)
                {
                    pnlSearchForMonth.Visible = true;
                }
                else if (bShowKeyValueCombo)
                {
                    pnlSearchForKeyValuePair.Visible = true;
                }
                else if (bytOperatorID != (byte)SS_Subgroups.geSubgroupOperator.IsBlank && bytOperatorID != (byte)SS_Subgroups.geSubgroupOperator.IsNotBlank)
                {
                    switch (bytDataTypeID)
                    {
                        case (byte)SS_Subgroups.geSubgroupDataType.Text:
                            if (bytOperatorID == (byte)SS_Subgroups.geSubgroupOperator.EqualTo || bytOperatorID == (byte)SS_Subgroups.geSubgroupOperator.NotEqualTo)
                            {
                                pnlSearchForTextMultiple.Visible = true;
                            }
                            else
                            {
                                pnlSearchForText.Visible = true;
                            }
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Numeric:
                            pnlSearchForNumber.Visible = true;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Money:
                            pnlSearchForMoney.Visible = true;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Date:
                            pnlSearchForDate.Visible = true;
                            break;
                        case (byte)SS_Subgroups.geSubgroupDataType.Boolean:
                            pnlSearchForBool.Visible = true;
                            break;
                        default:
                            break;
                    }
                }


                // Range controls are hidden first and shown again only for the two range cases
                // below.
                ShowRangeControls(false);//Default.
                switch (bytOperatorID)
                {
                    case (byte)SS_Subgroups.geSubgroupOperator.EqualTo:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextEqualTo;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.StartingWith:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextStartingWith;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.EndingWith:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextEndingWith;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.Containing:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextContaining;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.NotStartingWith:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextNotStartingWith;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.NotEndingWith:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextNotEndingWith;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.NotContaining:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextNotContaining;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.NotEqualTo:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextNotEqualTo;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.GreaterThan:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextGreaterThan;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.LessThan:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextLessThan;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.Between:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextBetween;
                        ShowRangeControls(true);
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.NotBetween:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextNotBetween;
                        ShowRangeControls(true);
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.IsBlank:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextIsBlank;
                        break;
                    case (byte)SS_Subgroups.geSubgroupOperator.IsNotBlank:
                        strSelectedOperator = SS_Subgroups.gucSubgroupOpTextIsNotBlank;
                        break;
                    default:
                        strSelectedOperator = "INVALID OPERATOR";
                        break;
                }

                lblSelectedOperator.Text = strSelectedOperator;

            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);

                // The operator label shows "ERROR" when building the panel fails, so the failure
                // is visible on the detail panel as well.
                lblSelectedOperator.Text = "ERROR";
            }
        }

        /// <summary>
        /// Checks the detail panel before SaveDetailLineToGrid reads it, normalising some values in
        /// place. A field and an operator must be selected; the blank tests skip the value checks;
        /// each data type then has its own rule, and several messages can appear in one pass
        /// because the checks are not chained.
        /// </summary>
        private bool ValidateDetailLine()
        {
            try
            {
                bool bResult = true;
                if (lboSubgroupFields.SelectedIndex < 0)
                {
                    SS_UI.DisplayInfoMsg("Please select a field.", SS_UI.Msg_RequiredInfoMissing);
                    bResult = false;
                }
                else if (lboOperator.SelectedIndex < 0)
                {
                    SS_UI.DisplayInfoMsg("Please select an operator.", SS_UI.Msg_RequiredInfoMissing);
                    bResult = false;
                }
                else
                {
                    SS_Data.SS_KeyValuePair kvOpID = (SS_Data.SS_KeyValuePair)lboOperator.SelectedItem;
                    // Keys 40 and 45 need no value, so a blank test passes once a field and
                    // operator are chosen.
                    if (kvOpID.Key != 40 && kvOpID.Key != 45)//Is blank, is not blank
                    {
                        SS_Subgroups.Cls_SubgroupField clsFld = (SS_Subgroups.Cls_SubgroupField)lboSubgroupFields.SelectedItem;

                        switch (clsFld.DataTypeID)
                        {
                            case (byte)SS_Subgroups.geSubgroupDataType.Text:
                                if (lboText1.Visible)//Allows multiple values.
                                {
                                    if (lboText1.CheckedItems.Count == 0)
                                    {
                                        SS_UI.DisplayInfoMsg("Please mark the checkbox for at least one item in the list.", SS_UI.Msg_RequiredInfoMissing);
                                        lboText1.Focus();
                                        bResult = false;
                                    }
                                }
                                else
                                {
                                    // Trimmed text is written back, so a value of only spaces
                                    // counts as empty.
                                    cboText1.Text = cboText1.Text.Trim();
                                    cboText2.Text = cboText2.Text.Trim();

                                    //The first combo must contain text.
                                    if (cboText1.Text.Length == 0)
                                    {
                                        SS_UI.DisplayInfoMsg("Please enter a search value.", SS_UI.Msg_RequiredInfoMissing);
                                        cboText1.Focus();
                                        bResult = false;
                                    }

                                    // The second combo is visible only for range operators.
                                    if (cboText2.Visible && cboText2.Text.Length == 0)
                                    {
                                        SS_UI.DisplayInfoMsg("Please enter the second search value for the range.", SS_UI.Msg_RequiredInfoMissing);
                                        cboText2.Focus();
                                        bResult = false;
                                    }
                                }
                                break;
                            case (byte)SS_Subgroups.geSubgroupDataType.Date:
                                txtDate1.DateBoxText = txtDate1.DateBoxText.Trim();
                                txtDate2.DateBoxText = txtDate2.DateBoxText.Trim();

                                // Each box needs either a real date or an exact special-date token
                                // such as those SetSpecialDate writes.
                                if (TypeExtensions.IsDate(txtDate1.DateBoxText) == false && IsSpecialDateOperator(txtDate1.DateBoxText) == false)
                                {
                                    SS_UI.DisplayInfoMsg("Please enter a search date.", SS_UI.Msg_RequiredInfoMissing);
                                    txtDate1.Focus();
                                    bResult = false;
                                }

                                if (txtDate2.Visible && TypeExtensions.IsDate(txtDate2.DateBoxText) == false && IsSpecialDateOperator(txtDate2.DateBoxText) == false)
                                {
                                    SS_UI.DisplayInfoMsg("Please enter a second date for the range.", SS_UI.Msg_RequiredInfoMissing);
                                    txtDate2.Focus();
                                    bResult = false;
                                }
                                break;
                            case (byte)SS_Subgroups.geSubgroupDataType.Boolean:
                                if (rdoBoolYes.Checked || rdoBoolNo.Checked)
                                {
                                    //OK.
                                }
                                else
                                {
                                    // Falls back to Yes, the designer's default choice, rather
                                    // than rejecting the line.
                                    rdoBoolYes.Checked = true;
                                }
                                break;
                            case (byte)SS_Subgroups.geSubgroupDataType.Numeric: //Number, including month numbers and key value pairs.
                                if (clsFld.IsFieldAMonthNumber())
                                {
                                    if (cboMonth1.SelectedIndex < 0)
                                    {
                                        // An empty month choice silently becomes the first month
                                        // instead of raising a message.
                                        cboMonth1.SelectedIndex = 0;//Default to the first month (January)
                                    }
                                    if (cboMonth2.Visible && cboMonth2.SelectedIndex < 0)
                                    {
                                        cboMonth2.SelectedIndex = 0;//Default to the first month (January)
                                    }
                                }
                                else if (clsFld.IsFieldAKeyValuePair())
                                {
                                    // Key-value fields have no default, so an empty choice blocks
                                    // the line.
                                    if (cboKeyValue1.SelectedIndex < 0)
                                    {
                                        SS_UI.DisplayInfoMsg("Please enter a search value.", SS_UI.Msg_RequiredInfoMissing);
                                        cboKeyValue1.Focus();
                                        bResult = false;
                                    }

                                    if (cboKeyValue2.Visible == true)
                                    {
                                        if (cboKeyValue2.SelectedIndex < 0)
                                        {
                                            SS_UI.DisplayInfoMsg("Please enter the second search value for the range.", SS_UI.Msg_RequiredInfoMissing);
                                            cboKeyValue2.Focus();
                                            bResult = false;
                                        }
                                    }
                                }
                                else
                                {
                                    txtNumber1.Text = txtNumber1.Text.Trim();
                                    txtNumber2.Text = txtNumber2.Text.Trim();
                                    if (TypeExtensions.IsNumeric(txtNumber1.Text) == false)
                                    {
                                        txtNumber1.Text = "0";
                                    }
                                    else
                                    {
                                        // Numeric text is rewritten as a whole number, so " 042 "
                                        // becomes "42"; non-numeric text becomes "0" rather than
                                        // an error.
                                        txtNumber1.Text = Convert.ToInt32(txtNumber1.Text).ToString("0");
                                    }
                                    if (txtNumber2.Visible)
                                    {
                                        if (TypeExtensions.IsNumeric(txtNumber2.Text) == false)
                                        {
                                            txtNumber2.Text = "0";
                                        }
                                        else
                                        {
                                            txtNumber2.Text = Convert.ToInt32(txtNumber2.Text).ToString("0");
                                        }
                                    }
                                }
                                break;
                            case (byte)SS_Subgroups.geSubgroupDataType.Money:
                                txtMoney1.Text = txtMoney1.Text.Trim();
                                txtMoney2.Text = txtMoney2.Text.Trim();
                                if (TypeExtensions.IsNumeric(txtMoney1.Text) == false)
                                {
                                    txtMoney1.Text = "0.00";
                                }
                                else
                                {
                                    // Money is rewritten with two decimals, so "12.5" becomes
                                    // "12.50"; non-numeric text becomes "0.00".
                                    txtMoney1.Text = Convert.ToDecimal(txtMoney1.Text).ToString("0.00");
                                }
                                if (txtMoney2.Visible)
                                {
                                    if (TypeExtensions.IsNumeric(txtMoney2.Text) == false)
                                    {
                                        txtMoney2.Text = "0.00";
                                    }
                                    else
                                    {
                                        txtMoney2.Text = Convert.ToDecimal(txtMoney2.Text).ToString("0.00");
                                    }
                                }
                                break;
                            default:
                                // Reached only for a data type with no rule above, which blocks
                                // the line.
                                SS_UI.DisplayMsg("Invalid case encountered in ValidateDetailLine().", "An error occurred...");
                                bResult = false;
                                break;
                        }
                    }
                }


                return bResult;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// A subgroup needs at least one criteria line and a non-blank name; the category and
        /// description are trimmed but optional.
        /// </summary>
        private bool ValidateSubgroupData()
        {
            try
            {
                bool bResult = true;

                if (grdCriteria.Rows.Count == 0)
                {
                    bResult = false;
                    SS_UI.DisplayInfoMsg("A dynamic subgroup must have at least one line of detail.", SS_UI.Msg_RequiredInfoMissing);
                }
                else
                {
                    // Trimmed values are written back into the controls, so the saved values carry
                    // no surrounding spaces.
                    txtSubgroupName.Text = txtSubgroupName.Text.Trim();
                    cboSubgroupCategory.ComboBoxText = cboSubgroupCategory.ComboBoxText.Trim();
                    txtSubgroupDescription.Text = txtSubgroupDescription.Text.Trim();

                    if (txtSubgroupName.Text.Length == 0)
                    {
                        bResult = false;
                        SS_UI.DisplayInfoMsg("Please enter a name for this subgroup.", SS_UI.Msg_RequiredInfoMissing);
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 0, string.Empty);
                return false;
            }
        }

        private void frmSubgroupDynamic_Activated(object sender, EventArgs e)
        {
            //This section deals with issues associated with an MDI form accessing an open form that
            //was opened by another MDI form. If you move this code to the Focus event, you will end up with
            //an infinite loop.
            if (txtSubgroupName.Visible)
            {
                if (!txtSubgroupName.Focused)
                {
                    txtSubgroupName.Focus();
                    // Puts the caret at the start without selecting text, so typing does not
                    // replace the whole name.
                    txtSubgroupName.SelectionStart = 0;
                    txtSubgroupName.SelectionLength = 0;
                }
            }
        }


        /// <summary>
        /// Each of the three lists turns white while it has focus and returns to WhiteSmoke, its
        /// designer colour, when focus leaves.
        /// </summary>
        private void lboFieldCategory_Enter(object sender, EventArgs e)
        {
            lboFieldCategory.BackColor = Color.White;
        }

        private void lboFieldCategory_Leave(object sender, EventArgs e)
        {
            lboFieldCategory.BackColor = Color.WhiteSmoke;
        }

        private void lboOperator_Enter(object sender, EventArgs e)
        {
            lboOperator.BackColor = Color.White;
        }

        private void lboOperator_Leave(object sender, EventArgs e)
        {
            lboOperator.BackColor = Color.WhiteSmoke;
        }

        private void lboSubgroupFields_Enter(object sender, EventArgs e)
        {
            lboSubgroupFields.BackColor = Color.White;
        }

        private void lboSubgroupFields_Leave(object sender, EventArgs e)
        {
            lboSubgroupFields.BackColor = Color.WhiteSmoke;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {

            // Opens help for this form by its help and web-help IDs.
            SS_Help.LaunchHelp(this, SS_Help.HID_Subgroups_DynamicAddEdit, SS_Help.WebHelpID_Subgroups_DynamicAddEdit, false);
        }

    }
}
