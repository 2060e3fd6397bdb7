/*
 * Lets a user pick one Activity, Skill or Training list and then add people to it or rewrite who
 * is on it, writing the changes to the database over OleDb. On the first panel, the radio buttons
 * and combos feed LoadASTLists, which fills lboAST. Continue (btnNext_Click) stores the list type,
 * name and category in the mstrCurrent fields and sets up the second panel. It loads ctlSSSelected
 * and ctlSSPossible, and the "who" filters reload the possible people. Save calls AddToList or
 * UpdateExistingList, writes an audit entry, then returns to the first panel or closes.
 */
namespace BririMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    /// <summary>
    /// A two-step modal dialog. Which of pnlView1 and pnlView2 is visible decides what btnNext
    /// does: Continue from the first panel, Back from the second.
    /// </summary>
    public class frmM_ASTMassUpdate : Form
    {
        /// <summary>
        /// The list type captured when the user continues from the first panel. Save and every
        /// reload of the possible people use this value, not the radio buttons, so it must be set
        /// before the second panel is shown.
        /// </summary>
        private short msiCurrentASTListType = (short)eListType.Activity;
        /// <summary>
        /// The subgroup passed to frmSelectSubgroup as its starting choice. GetSelectedSubgroup
        /// overwrites it, and it goes back to 0 when the subgroup radio button is unchecked.
        /// </summary>
        private int mintWhoSubgroupID = 0;

        /// <summary>
        /// Changed only through SetDataChangedFlag. Close and Back read it to decide whether to ask
        /// before discarding people moved between the two boxes.
        /// </summary>
        private bool mbDataHasChanged = false;
        /// <summary>
        /// Set by the constructor when the form opens on a named list. The Load handler reads it
        /// and clicks Continue, so the form opens directly on the second panel.
        /// </summary>
        private bool mbAutoClickTheContinueButton = false;

        /// <summary>
        /// With intFormCommand 1 and a positive intASTListType (compared against the SS_Combo.AST
        /// ids, not eListType), the form preselects that list type, switches to all lists and looks
        /// up strASTListName in lboAST. Any other values leave the defaults from SetUpUI.
        /// </summary>
        public frmM_ASTMassUpdate(string xmlAppInfo, string strUserID, string strDBConnectionString, int intFormCommand, int intASTListType, string strASTListName)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.mxmlAppInfo = xmlAppInfo;
            this.mstrUserID = strUserID;
            this.mstrConnectionString = strDBConnectionString;

            // The controls exist only after InitializeComponent, so the custom list box
            // double-click events can be wired only after this call.
            this.InitializeComponent();
            this.ctlSSPossible.ListBox_DoubleClick += new EventHandler(this.DoListBox_DoubleClick);
            this.ctlSSSelected.ListBox_DoubleClick += new EventHandler(this.DoListBox_DoubleClick);

            // SetUpUI runs first so that the preselection below, through the radio buttons'
            // CheckedChanged handlers, replaces its default Activity state.
            this.SetUpUI();
            if ((intFormCommand == 1) && (intASTListType > 0))
            {
                if (intASTListType == SS_Combo.AST_Activity)
                {
                    // The designer and SetUpUI have already checked this button. Unchecking and
                    // rechecking it makes CheckedChanged fire again, which reloads the
                    // participation combo and the list names.
                    this.rdoListTypeActivity.Checked = false;
                    this.rdoListTypeActivity.Checked = true;
                }
                else if (intASTListType == SS_Combo.AST_Skill)
                {
                    this.rdoListTypeSkills.Checked = true;
                }
                else if (intASTListType == SS_Combo.AST_Training)
                {
                    this.rdoListTypeTraining.Checked = true;
                }
                // All lists comes from the combo option table, so the named list can be found even
                // if nobody is on it yet.
                this.rdoShowAll.Checked = true;
                SS_UI.FindTextInListBox(ref this.lboAST, strASTListName, true);
                // The Continue click waits for the Load event. At that point ValidateDataSelection
                // needs exactly one selected item in lboAST.
                this.mbAutoClickTheContinueButton = true;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Inserts a row for each person in ctlSSSelected who has no row yet under strListName.
        /// Existing rows are left as they are. Activity rows get BeginDate and EndDate from
        /// dteDate1 and dteDate2, Training rows get DateCompleted from dteDate1, and Skill rows get
        /// no date. Returns true once every person is processed, and false after ProcessErrorDotNet
        /// reports an exception. Inserts made before a failure stay, since no transaction is used.
        /// </summary>
        private bool AddToList(short siListType, string strListName, string strListCategory, DateTime? dteDate1, DateTime? dteDate2)
        {
            try
            {

                using (OleDbConnection oConn = new OleDbConnection(this.mstrConnectionString))
                {
                    StringBuilder sbSQL = new StringBuilder();
                    String strObjName = String.Empty;
                    String fListName = String.Empty;
                    String fListCategory = String.Empty;
                    // Fills in the table name and the list-name and category column names for the
                    // list type. Every statement below is built from these three strings.
                    SS_Subgroups.SetASTListDBObjectNames(siListType, ref strObjName, ref fListName, ref fListCategory);

                    using (OleDbCommand oCmd = new OleDbCommand())
                    {
                        oConn.Open();
                        oCmd.Connection = oConn;

                        bool bExists = false;
                        int intPersonID;
                        // Items are snapshotted as SS_KeyValuePair, whose Key is the PersonID.
                        // Cast throws if any item has another type, and the catch below reports
                        // it.
                        var itemsList = this.ctlSSSelected.ListBoxControl.Items.Cast<SS_Data.SS_KeyValuePair>().ToList();
                        for (int i = 0; i < itemsList.Count; i++)
                        {
                            intPersonID = itemsList[i].Key;
                            // The check matches person and list name only, not the category. A
                            // person already on the list under any category is skipped, and their
                            // row is not changed.
                            oCmd.CommandText = "SELECT PersonID" + " FROM " + strObjName + " WHERE PersonID = " + intPersonID.ToString() +
                                               " AND " + fListName + " = " + SS_DB.QuoteIt(strListName) + ";";
                            // SingleRow is enough because only the existence of a row matters.
                            OleDbDataReader rs = oCmd.ExecuteReader(CommandBehavior.SingleRow);
                            bExists = rs.HasRows;
                            // The reader is closed before oCmd gets the INSERT text, because the
                            // same command and connection are reused.
                            rs.Close();

                            // The builder is shared across iterations. Clearing it makes each
                            // person get exactly one statement.
                            sbSQL.Clear();
                            if (!bExists)
                            {
                                // The column list and the VALUES list must stay in step. For
                                // Activity that is 7 columns (PersonID, name, category, two
                                // timestamps, BeginDate, EndDate) and 7 values. Training has 6 and
                                // Skill has 5.
                                sbSQL.Append("INSERT INTO " + strObjName + " (PersonID, " + fListName + ", " + fListCategory + ", CreationDateTime, RevisionDateTime");
                                if (siListType == (short)eListType.Activity)
                                {
                                    sbSQL.Append(", BeginDate, EndDate) ");
                                }
                                else if (siListType == (short)eListType.Training)
                                {
                                    sbSQL.Append(", DateCompleted) ");
                                }
                                else if (siListType == (short)eListType.Skill)
                                {
                                    sbSQL.Append(") ");
                                }
                                // Name and category go through QuoteItOrNullSQL. Both
                                // CreationDateTime and RevisionDateTime get the database's current
                                // date-time expression.
                                sbSQL.Append(" VALUES (" + intPersonID.ToString() + ", " + SS_DB.QuoteItOrNullSQL(strListName) +
                                             ", " + SS_DB.QuoteItOrNullSQL(strListCategory) + ", " +
                                             SS_DB.SQL_CURRENTDATETIME + ", " + SS_DB.SQL_CURRENTDATETIME);
                                if (siListType == (short)eListType.Activity)
                                {
                                    // dteDate1 and dteDate2 are null unless btnSave_Click found
                                    // chkAssignDates checked and the matching picker visible.
                                    // DateToCDateOrNullSQL turns each one into SQL text.
                                    sbSQL.Append(", " + SS_DB.DateToCDateOrNullSQL(dteDate1) + ", " + SS_DB.DateToCDateOrNullSQL(dteDate2) + ");");
                                }
                                else if (siListType == (short)eListType.Training)
                                {
                                    sbSQL.Append(", " + SS_DB.DateToCDateOrNullSQL(dteDate1) + ");");
                                }
                                else if (siListType == (short)eListType.Skill)
                                {
                                    sbSQL.Append(");");
                                }

                                oCmd.CommandText = sbSQL.ToString();
                                oCmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // Reached only after every selected person has been checked and, where needed,
                // inserted.
                return true;

            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Greys out the form while a modal picker is open. It passes each top-level control to
        /// DimControl and swaps the background colors. With false it restores the colors SetUpUI
        /// sets. SuspendLayout and ResumeLayout group the changes into one layout pass.
        /// </summary>
        private void DimTheForm(bool bDimIt)
        {
            try
            {
                this.SuspendLayout();
                // Only direct children of the form are passed. What happens to nested controls is
                // up to DimControl.
                foreach (Control oControl in this.Controls)
                {
                    SS_UI.DimControl(oControl, bDimIt);
                }
                if (bDimIt)
                {
                    this.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.pnlView1.BackColor = this.BackColor;
                    this.pnlView2.BackColor = this.BackColor;
                }
                else
                {
                    this.BackColor = SS_UI.SSColor_DataUtilityForm;
                    this.pnlView1.BackColor = System.Drawing.Color.Transparent;
                    this.pnlView2.BackColor = System.Drawing.Color.Transparent;
                }
                this.ResumeLayout();
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// One shared handler for both ctlSSListBox controls. It routes by control Name, so a
        /// double-click does the same as the Remove or Add button. The names must match the
        /// designer's Name values, or the double-click does nothing.
        /// </summary>
        public void DoListBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ctlSSListBox ctlSS = (ctlSSListBox)sender;
                if (ctlSS.Name == "ctlSSSelected")
                {
                    this.btnRemoveOne.PerformClick();
                }
                else if (ctlSS.Name == "ctlSSPossible")
                {
                    this.btnAddOne.PerformClick();
                }
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Keeps both date captions and both pickers enabled or disabled together. SetUpUI starts
        /// them disabled, and clicking chkAssignDates switches them.
        /// </summary>
        private void EnableAssignedDateControls(bool bValue)
        {
            this.lblDate1Caption.Enabled = bValue;
            this.lblDate2Caption.Enabled = bValue;
            this.dtpDate1.Enabled = bValue;
            this.dtpDate2.Enabled = bValue;
        }

        /// <summary>
        /// Turns the first panel's choices into a list type, a which-lists mode and a category,
        /// then refills lboAST. In Add mode, In use filters by cboParticipation (Activity) or
        /// cboCategoryFilter (Skill, Training), while Empty and All use no category. In Edit mode
        /// the mode is always In use, and only Activity keeps its participation. Load errors come
        /// back in strError and are shown. Exceptions are reported and then rethrown to the calling
        /// event handler.
        /// </summary>
        private void LoadASTLists()
        {
            try
            {
                short siListType = GetSelectedListType();
                // 0 is eShowLists.InUse. It is also the mode used if neither action radio button
                // is checked.
                short siWhichLists = 0;
                string strCategory = String.Empty;
                if (this.rdoActionAdd.Checked)
                {
                    if (this.rdoShowInUse.Checked)
                    {
                        siWhichLists = (short)eShowLists.InUse;
                        if (this.rdoListTypeActivity.Checked)
                        {
                            strCategory = this.cboParticipation.Text.Trim();
                        }
                        else
                        {
                            strCategory = this.cboCategoryFilter.Text.Trim();
                        }
                    }
                    else if (this.rdoShowNotInUse.Checked)
                    {
                        siWhichLists = (short)eShowLists.NotInUse;
                        strCategory = string.Empty;
                    }
                    else if (this.rdoShowAll.Checked)
                    {
                        siWhichLists = (short)eShowLists.All;
                        strCategory = String.Empty;
                    }
                }
                else if (this.rdoActionEdit.Checked)
                {
                    siWhichLists = (short)eShowLists.InUse;
                    // In Edit mode grpFilter is hidden, so for Skill and Training the category
                    // combo is ignored and every row with the list name counts.
                    strCategory = this.rdoListTypeActivity.Checked ? this.cboParticipation.Text.Trim() : String.Empty;
                }

                String strError = String.Empty;
                this.LoadASTListNames(ref this.lboAST, siListType, strCategory, siWhichLists, ref strError);
                if (strError.Length > 0)
                {
                    SS_UI.DisplayMsg(strError, "An problem occurred...");
                }
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds one SELECT for the list type and mode and fills lst with the ListItem column. It
        /// returns false and puts the method name and message into strError instead of showing a
        /// dialog, so callers decide how to report. The wait cursor is reset in finally on every
        /// path.
        /// </summary>
        private bool LoadASTListNames(ref ListBox lst, short siListType, String strCategory, short siWhichLists, ref string strError)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strPartOne = string.Empty;
                string strPartOneWhere = string.Empty;
                string strSQL = string.Empty;
                String strObjName = String.Empty;
                String fListName = String.Empty;
                String fListCategory = String.Empty;
                SS_Subgroups.SetASTListDBObjectNames(siListType, ref strObjName, ref fListName, ref fListCategory);

                // strPartOne is the combo option id of the list type. The Empty and All modes use
                // it to pick names from the option table. strPartOneWhere filters the list table
                // by category. For Activity any non-empty category filters, while for Skill and
                // Training the Combo_AllItems entry means no filter.
                switch (siListType)
                {
                    case (short)eListType.Activity:
                        strPartOne = SS_Combo.AST_Activity.ToString();
                        if (strCategory.Length > 0)
                        {
                            strPartOneWhere = "(" + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                        }
                        break;

                    case (short)eListType.Skill:
                        strPartOne = SS_Combo.AST_Skill.ToString();
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strPartOneWhere = "(" + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;

                    case (short)eListType.Training:
                        strPartOne = SS_Combo.AST_Training.ToString();
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strPartOneWhere = "(" + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;
                }

                // In use gives the distinct names found in the list table. For example, Skill with
                // category X gives SELECT DISTINCT name AS ListItem FROM table WHERE (category =
                // 'X') ORDER BY name. Empty gives the option-table names of this type with no row
                // in the list table. All gives every option-table name of this type. The category
                // applies only to In use.
                switch (siWhichLists)
                {
                    case (short)eShowLists.InUse:
                        if (strPartOneWhere.Length > 0)
                        {
                            strPartOneWhere = " WHERE " + strPartOneWhere;
                        }
                        strSQL = "SELECT DISTINCT " + fListName + " AS ListItem FROM " + strObjName + strPartOneWhere +
                                 " ORDER BY " + fListName + ";";
                        break;

                    case (short)eShowLists.NotInUse:
                        strSQL = "SELECT DISTINCT " + SS_DB.F_ComboOption_DisplayText + " AS ListItem FROM " + SS_DB.T_ComboOption + " WHERE ";
                        strSQL = strSQL + "(" + SS_DB.F_ComboOption_OptionID + " = " + strPartOne + ") AND (" + SS_DB.F_ComboOption_DisplayText + " NOT IN ";
                        strSQL = strSQL + "(SELECT " + fListName + " FROM " + strObjName + ")) ORDER BY " + SS_DB.F_ComboOption_DisplayText + ";";
                        break;

                    case (short)eShowLists.All:
                        strSQL = "SELECT DISTINCT " + SS_DB.F_ComboOption_DisplayText + " AS ListItem FROM " + SS_DB.T_ComboOption +
                                 " WHERE " + SS_DB.F_ComboOption_OptionID + " = " + strPartOne + " ORDER BY " + SS_DB.F_ComboOption_DisplayText + ";";
                        break;
                }

                // Each call opens its own connection. The using block closes it even when reading
                // fails.
                using ( OleDbConnection oConn = new OleDbConnection(this.mstrConnectionString) )
                {
                    oConn.Open();
                    OleDbCommand cmdAdd = new OleDbCommand(strSQL, oConn);

                    OleDbDataReader dr = cmdAdd.ExecuteReader(CommandBehavior.Default);

                    // Items are cleared only after ExecuteReader has succeeded, so a failed query
                    // leaves the old names in place.
                    lst.Items.Clear();
                    while (dr.Read())
                    {
                        // A DBNull ListItem makes this cast throw. The error then goes into
                        // strError, and the names read so far stay in lst.
                        lst.Items.Add((string)dr["ListItem"]);
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                strError = MethodBase.GetCurrentMethod().Name + ": " + exc.Message;
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills ctlSSSelected with PersonID and name pairs for everyone who has a row under
        /// strListName, joined to the person-names view. The category rule is the same as in
        /// LoadASTListNames. Edit mode uses it to show who is on the list now. Returns the result
        /// of LoadListBoxWithKeyValueItems, or false after reporting an exception.
        /// </summary>
        public bool LoadThePeopleOnAList(short siListType, String strListName, String strCategory)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strCategory_AND = String.Empty;
                string strSQL;

                String strObjName = String.Empty;
                String fListName = String.Empty;
                String fListCategory = String.Empty;
                SS_Subgroups.SetASTListDBObjectNames(siListType, ref strObjName, ref fListName, ref fListCategory);

                // The category clause starts with AND and uses the alias l, so it can be appended
                // directly after the list-name condition. An empty category, or Combo_AllItems for
                // Skill and Training, adds nothing.
                switch (siListType)
                {
                    case (short)eListType.Activity:
                        if (strCategory.Length > 0)
                        {
                            strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                        }
                        break;

                    case (short)eListType.Skill:
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;

                    case (short)eListType.Training:
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;
                }

                // Example: list name Choir and Activity participation P give ... WHERE l.name =
                // 'Choir' AND (l.category = 'P');. The view's LSFMIP column becomes ValueText and
                // PersonID becomes KeyID.
                strSQL = "SELECT n.PersonID AS KeyID, n." + SS_DB.F_PersonNames_LSFMIP + " AS ValueText FROM " +
                         SS_DB.V_PersonNames + " AS n INNER JOIN " + strObjName + " AS l ON n.PersonID = l.PersonID WHERE l." +
                         fListName + " = " + SS_DB.QuoteIt(strListName) + strCategory_AND + ";";

                return SS_UI.LoadListBoxWithKeyValueItems(ref this.ctlSSSelected, ref this.mstrConnectionString, ref strSQL);
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills ctlSSPossible with people who have no row for strListName under strCategory,
        /// narrowed by the who-filter. Current members must have IsMember true and no DateRemoved.
        /// Everyone has no condition. A non-empty subgroup temp table wins over an other-list
        /// filter. After loading, it passes both boxes to DeduplicateSSListBoxControl. The return
        /// value reflects only the load.
        /// </summary>
        public bool LoadThePossiblePeople(short siListType, string strListName, string strCategory, string strSubgroupTempTable)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string strCategory_AND = String.Empty;
                string strPeopleInList_AND = String.Empty;

                String strObjName = String.Empty;
                String fListName = String.Empty;
                String fListCategory = String.Empty;
                SS_Subgroups.SetASTListDBObjectNames(siListType, ref strObjName, ref fListName, ref fListCategory);

                // Same category rules as LoadThePeopleOnAList. Here the clause sits inside the NOT
                // EXISTS subquery, so it decides which existing rows keep a person out of the
                // possible list.
                switch (siListType)
                {
                    case (short)eListType.Activity:
                        if (strCategory.Length > 0)
                        {
                            strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                        }
                        break;

                    case (short)eListType.Skill:
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;

                    case (short)eListType.Training:
                        if (strCategory.Length > 0)
                        {
                            if (strCategory != SS_UI.Combo_AllItems)
                            {
                                strCategory_AND = " AND (l." + fListCategory + " = " + SS_DB.QuoteIt(strCategory) + ")";
                            }
                        }
                        break;
                }

                // When the subgroup or other-list radio button is checked, neither branch runs and
                // no membership condition is added.
                if (this.rdoWhoCurrentMembers.Checked)
                {
                    strPeopleInList_AND = "(p.IsMember = True) AND (p." + SS_DB.F_Person_DateRemoved + " IS NULL) AND ";
                }
                else if (this.rdoWhoAllPeople.Checked)
                {
                    strPeopleInList_AND = string.Empty;
                }

                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append("SELECT n.PersonID AS KeyID, n." + SS_DB.F_PersonNames_LSFMIP + " AS ValueText FROM " + SS_DB.V_PersonNames);
                sbSQL.Append(" AS n INNER JOIN Person AS p ON n.PersonID = p.PersonID ");
                // Both prefixes end where NOT EXISTS can follow: either empty or ending in "AND ",
                // so the WHERE clause is valid either way.
                sbSQL.Append(" WHERE " + strPeopleInList_AND);
                sbSQL.Append("NOT EXISTS (SELECT PersonID FROM " + strObjName + " AS l WHERE l.PersonID = n.PersonID AND l." + fListName + " = " +
                             SS_DB.QuoteIt(strListName) + strCategory_AND + ") ");

                // Only one extra filter applies. A named subgroup temp table is used if there is
                // one, otherwise the other list if msiWhoListType is set and a table name was
                // found.
                if (strSubgroupTempTable.Length > 0)
                {
                    sbSQL.Append("AND EXISTS (SELECT PersonID FROM " + strSubgroupTempTable +
                                 " AS s WHERE s.PersonID = n.PersonID)");
                }
                else if ((this.msiWhoListType != (short)SS_Constants.Membership_AST_Types.NoSelection) && (strObjName != string.Empty))
                {
                    // The other list may be of another type than the edited list.
                    SS_Subgroups.SetASTListDBObjectNames(this.msiWhoListType, ref strObjName, ref fListName, ref fListCategory);
                    // strObjName, fListName and fListCategory now describe the other list. Code
                    // after this point must not use them for the list being edited.
                    sbSQL.Append("AND EXISTS (SELECT PersonID FROM " + strObjName + " AS l WHERE (l.PersonID = n.PersonID)");
                    // The other list's name and category are optional. An empty name matches any
                    // row of that type, and Combo_AllItems means any category.
                    if (this.mstrWhoListName.Length > 0)
                    {
                        sbSQL.Append(" AND (" + fListName + " = " + SS_DB.QuoteIt(this.mstrWhoListName) + ")");
                    }
                    if ((this.mstrWhoListCategory.Length > 0) && (this.mstrWhoListCategory != SS_UI.Combo_AllItems))
                    {
                        sbSQL.Append(" AND (" + fListCategory + " = " + SS_DB.QuoteIt(this.mstrWhoListCategory) + ")");
                    }
                    sbSQL.Append(")");
                }
                sbSQL.Append(";");

                string strSQL = sbSQL.ToString();

                // The possible box is loaded before deduplication so it can be compared against
                // what ctlSSSelected already holds.
                bool bSuccess = SS_UI.LoadListBoxWithKeyValueItems(ref this.ctlSSPossible, ref this.mstrConnectionString, ref strSQL);
                SS_UI.DeduplicateSSListBoxControl(ref ctlSSPossible, ref ctlSSSelected);
                return bSuccess;
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// For Activity, both cbo and cboAssignCategory are filled by
        /// LoadCombo_ActivityParticipation. For Skill and Training, both get the category options
        /// of the type. cbo starts with Combo_AllItems and cboAssignCategory with Combo_NoItems,
        /// and both select index 0. btnNext_Click and btnSave_Click turn those first entries into
        /// an empty category.
        /// </summary>
        public bool LoadCategoriesForListType(ref ComboBox cbo, short siASTListType)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (siASTListType == (short)eListType.Activity)
                {
                    SS_Subgroups.LoadCombo_ActivityParticipation(ref cbo);
                    SS_Subgroups.LoadCombo_ActivityParticipation(ref this.cboAssignCategory);
                }
                else
                {
                    string strSQL = string.Empty;
                    string strOptionID = string.Empty;
                    // Any type other than Skill is treated as Training here.
                    if (siASTListType == (short)eListType.Skill)
                    {
                        strOptionID = SS_Combo.AST_SkillCategory.ToString();
                    }
                    else
                    {
                        strOptionID = SS_Combo.AST_TrainingCategory.ToString();
                    }

                    strSQL = "SELECT " + SS_DB.F_ComboOption_DisplayText + " AS ListItem FROM " + SS_DB.T_ComboOption + " WHERE " +
                             SS_DB.F_ComboOption_OptionID + " = " + strOptionID + " ORDER BY " + SS_DB.F_ComboOption_DisplayText + ";";

                    using ( OleDbConnection oConn = new OleDbConnection(this.mstrConnectionString) )
                    {
                        oConn.Open();
                        OleDbCommand cmdAdd = new OleDbCommand(strSQL, oConn);

                        OleDbDataReader dr = cmdAdd.ExecuteReader(CommandBehavior.Default);

                        // The combos are cleared only after the query has run, so a failed query
                        // leaves their old entries.
                        cbo.Items.Clear();
                        cbo.Items.Add(SS_UI.Combo_AllItems);
						
						this.cboAssignCategory.Items.Clear();
                        this.cboAssignCategory.Items.Add(SS_UI.Combo_NoItems);
						
                        while (dr.Read())
                        {
                            cbo.Items.Add((string)dr["ListItem"]);
                            this.cboAssignCategory.Items.Add((string)dr["ListItem"]);
                        }
                        cbo.SelectedIndex = 0;
                        this.cboAssignCategory.SelectedIndex = 0;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps the checked radio button to an eListType value. Activity is the fallback if none is
        /// checked.
        /// </summary>
        private short GetSelectedListType()
        {
            if (this.rdoListTypeActivity.Checked)
            {
                return (short)eListType.Activity;
            }
            else if (this.rdoListTypeSkills.Checked)
            {
                return (short)eListType.Skill;
            }
            else if (this.rdoListTypeTraining.Checked)
            {
                return (short)eListType.Training;
            }
            return (short)eListType.Activity;
        }

        /// <summary>
        /// The only place mbDataHasChanged changes. Index 3 of imageList1 is the save image, which
        /// marks unsaved moves on btnSave. -1 removes the image.
        /// </summary>
        private void SetDataChangedFlag(bool bValue)
        {
            if (bValue)
            {
                this.btnSave.ImageIndex = 3;
                this.mbDataHasChanged = true;
            }
            else
            {
                this.btnSave.ImageIndex = -1;
                this.mbDataHasChanged = false;
            }
        }

        /// <summary>
        /// Called once from the constructor. It first loads the Activity lists in In use mode with
        /// the present participation. If that fails, the message is shown and the radio buttons and
        /// list-box settings below are skipped. Only the changed flag is reset.
        /// </summary>
        private void SetUpUI()
        {
            this.BackColor = SS_UI.SSColor_DataUtilityForm;

            this.pnlView1.BackColor = System.Drawing.Color.Transparent;
            this.pnlView1.Visible = true;

            this.pnlView2.BackColor = System.Drawing.Color.Transparent;
            this.pnlView2.Visible = false;

            String strError = string.Empty;
            this.LoadASTListNames(ref this.lboAST, (short)eListType.Activity, SS_Constants.Membership_Activity_Present, (short)eShowLists.InUse, ref strError);
            if (strError.Length > 0)
            {
                SS_UI.DisplayMsg(strError, "An problem occurred...");
            }
            else
            {
                this.ShowCategoryAndParticipationFilters(true);
                this.EnableAssignedDateControls(false);
                this.btnSave.Visible = false;

                // Both buttons are already checked by the designer. The uncheck-then-check makes
                // their CheckedChanged handlers run, which loads the participation combo and
                // reloads lboAST.
                this.rdoListTypeActivity.Checked = false;
                this.rdoListTypeActivity.Checked = true;

                this.rdoShowInUse.Checked = false;
                this.rdoShowInUse.Checked = true;

                // Both boxes hold SS_KeyValuePair items bound by the SS_Data key and value names,
                // which AddToList and UpdateExistingList rely on. MultiSimple makes each click
                // toggle an item, so the move buttons move every selected item.
                this.ctlSSPossible.ListBoxControl.ValueMember = SS_Data.SS_KeyValue_KeyName;
                this.ctlSSPossible.ListBoxControl.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                this.ctlSSPossible.ListBoxControl.Sorted = true;
                this.ctlSSPossible.ListBoxControl.SelectionMode = SelectionMode.MultiSimple;

                this.ctlSSSelected.ListBoxControl.ValueMember = SS_Data.SS_KeyValue_KeyName;
                this.ctlSSSelected.ListBoxControl.DisplayMember = SS_Data.SS_KeyValue_ValueName;
                this.ctlSSSelected.ListBoxControl.Sorted = true;
                this.ctlSSSelected.ListBoxControl.SelectionMode = SelectionMode.MultiSimple;
            }

            // Reset even when loading failed, so the form starts with no unsaved changes.
            this.SetDataChangedFlag(false);
        }

        /// <summary>
        /// true with Skill or Training shows the category label and combo. true with Activity shows
        /// only the participation combo and leaves the category combo as it was. false hides all
        /// three.
        /// </summary>
        public void ShowCategoryAndParticipationFilters(bool bValue)
        {
            if (bValue && (!(this.rdoListTypeActivity.Checked)))
            {
                this.lblCategoryFilter.Visible = bValue;
                this.cboCategoryFilter.Visible = bValue;
            }
            else if (bValue && (this.rdoListTypeActivity.Checked))
            {
                this.cboParticipation.Visible = bValue;
            }
            else
            {
                this.cboParticipation.Visible = false;
                this.lblCategoryFilter.Visible = false;
                this.cboCategoryFilter.Visible = false;
            }
            Application.DoEvents(); // must do this to make the change show on the form
        }

        private enum eActionToTake
        {
            AddToExistingList = 0,
            EditExistingList = 1
        }

        /// <summary>
        /// The three modes LoadASTListNames understands. They are passed around as short in
        /// siWhichLists.
        /// </summary>
        private enum eShowLists
        {
            InUse = 0,
            NotInUse = 1,
            All = 2
        }

        /// <summary>
        /// Stored as short in msiCurrentASTListType and compared with siListType. These are
        /// separate from the SS_Combo.AST ids that the constructor receives.
        /// </summary>
        private enum eListType
        {
            Activity = 0,
            Skill = 1,
            Training = 2
        }

        /// <summary>
        /// Opens frmSelectSubgroup modally while the form is dimmed. If the user cancels or makes
        /// no selection, rdoWhoCurrentMembers is checked. That unchecks rdoWhoSubgroup in the same
        /// group box, whose handler clears the subgroup fields, and its own handler reloads the
        /// possible people. On a selection, the subgroup's id, type and name are stored, its temp
        /// table is built, and the possible people are reloaded. The finally block always undims
        /// the form.
        /// </summary>
        private void ShowSubgroupSelectionWindow()
        {
            try
            {
                this.DimTheForm(true);
                string strSubgroupIdentifier = string.Empty;
                frmSelectSubgroup frmFSS = new frmSelectSubgroup(this.mxmlAppInfo, this.mstrConnectionString, this.mintWhoSubgroupID, strSubgroupIdentifier, true, false, false, false);
                if (frmFSS.ShowDialog(this) == DialogResult.Cancel)
                {
                    this.rdoWhoCurrentMembers.Checked = true;
                }
                else if (frmFSS.GetSelectedSubgroup(ref this.mintWhoSubgroupID, ref this.mstrWhoSubgroupType, ref this.mstrWhoSubgroupName))
                {
                    // The WaitCursor is set again before each long step, so it shows while the
                    // caption changes, the temp table is built and the list reloads.
                    Cursor.Current = Cursors.WaitCursor;
                    this.rdoWhoSubgroup.Text = this.mstrWhoSubgroupName;

                    Cursor.Current = Cursors.WaitCursor;
                    // The temp table name comes back through the ref argument.
                    // LoadThePossiblePeople then filters with EXISTS against that table.
                    SS_Subgroups.CreateAndFillSubgroupTempTable(ref this.mstrConnectionString, this.mintWhoSubgroupID, this.mstrWhoSubgroupType, ref this.mstrSubgroupTempTableName, true);
                    Cursor.Current = Cursors.WaitCursor;
                    this.LoadThePossiblePeople(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory, this.mstrSubgroupTempTableName);
                }
                else
                {
                    this.rdoWhoCurrentMembers.Checked = true;
                }
                frmFSS.Close();
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                this.DimTheForm(false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as the subgroup picker, using frmSelectASTList. The current who-list fields
        /// are passed in as the starting choice. A selection sets the radio caption to name plus
        /// category, for example "Choir (Alto)". It then reloads with mstrSubgroupTempTableName,
        /// which is empty once the subgroup radio has been unchecked, so the other-list filter is
        /// used.
        /// </summary>
        private void ShowASTListSelectionWindow()
        {
            try
            {
                this.DimTheForm(true);
                frmSelectASTList frmFAL = new frmSelectASTList(this.mxmlAppInfo, this.mstrConnectionString, this.msiWhoListType, this.mstrWhoListName, this.mstrWhoListCategory);
                if (frmFAL.ShowDialog(this) == DialogResult.Cancel)
                {
                    this.rdoWhoCurrentMembers.Checked = true;
                }
                else if (frmFAL.GetSelectedList(ref this.msiWhoListType, ref this.mstrWhoListName, ref this.mstrWhoListCategory))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    this.rdoWhoASTList.Text = this.mstrWhoListName + (this.mstrWhoListCategory.Length > 0 ? " (" + this.mstrWhoListCategory + ")" : "");

                    this.LoadThePossiblePeople(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory, this.mstrSubgroupTempTableName);

                }
                else
                {
                    this.rdoWhoCurrentMembers.Checked = true;
                }
                frmFAL.Close();
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                this.DimTheForm(false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The category filter is shown only for Skill and Training lists in In use mode.
        /// </summary>
        private void ShowSkillTrainingCategoryCombo()
        {
            if (this.rdoShowInUse.Checked && (!rdoListTypeActivity.Checked))
            {
                this.lblCategoryFilter.Visible = true;
                this.cboCategoryFilter.Visible = true;
            }
            else
            {
                this.lblCategoryFilter.Visible = false;
                this.cboCategoryFilter.Visible = false;
            }
            Application.DoEvents(); // must do this to make the change show on the form
        }

        /// <summary>
        /// The changed flag is cleared before the Back click. Otherwise btnNext_Click would ask
        /// about discarding, and could stay on the second panel.
        /// </summary>
        private void ResetForNextListSelection()
        {
            this.ctlSSSelected.ListBoxControl.Items.Clear();
            this.SetDataChangedFlag(false);
            this.btnNext.PerformClick();
        }

        /// <summary>
        /// Makes the stored list (for an Activity list, its rows of the participation being edited)
        /// match ctlSSSelected exactly. People no longer shown are deleted
        /// and people newly shown are inserted. For an Activity list, everyone kept gets
        /// strActivityParticipation and a new RevisionDateTime. Example: before {1,2,3}, now
        /// {2,3,4}: 1 is deleted, 2 and 3 are updated (Activity only), and 4 is inserted with null
        /// dates. Returns false after reporting the error. No transaction wraps the statements, so
        /// rows already changed stay changed.
        /// </summary>
        private bool UpdateExistingList(short siListType, string strListName, string strActivityParticipation)
        {
            try
            {

                using (OleDbConnection oConn = new OleDbConnection(this.mstrConnectionString))
                {
                    StringBuilder sbSQL = new StringBuilder();
                    String strObjName = String.Empty;
                    String fListName = String.Empty;
                    String fListCategory = String.Empty;
                    SS_Subgroups.SetASTListDBObjectNames(siListType, ref strObjName, ref fListName, ref fListCategory);

                    // The PersonIDs that had rows before the save. They are compared with the box
                    // contents to find who to delete.
                    List<int> lstIDsBefore = new List<int>();
                    int intPersonID;

                    oConn.Open();

                    // Reads every PersonID stored under this list name. An Activity list is edited
                    // under one participation, so only the rows of that participation are read,
                    // and only those can be deleted below.
                    String strCategory_AND = strActivityParticipation.Length > 0 ? " AND " + fListCategory + " = ?" : "";
                    using (OleDbCommand cmdFind = new OleDbCommand("SELECT PersonID FROM " + strObjName + " WHERE " + fListName + " = " +
                                                                   SS_DB.QuoteIt(strListName) + strCategory_AND + ";", oConn))
                    {
                        // OleDb parameters bind by position to the ? marker, so the parameter name
                        // is not used.
                        if (strCategory_AND.Length > 0) cmdFind.Parameters.AddWithValue("@Participation", strActivityParticipation);
                        using (OleDbDataReader dr = cmdFind.ExecuteReader(CommandBehavior.Default))
                        {
                            while (dr.Read())
                            {
                                lstIDsBefore.Add((int)dr["PersonID"]);
                            }
                        }
                    }

                    // lstIDsNow is the set the stored list must match after the save.
                    var itemsList = this.ctlSSSelected.ListBoxControl.Items.Cast<SS_Data.SS_KeyValuePair>().ToList();
                    List<int> lstIDsNow = new List<int>();
                    for (int i = 0; i < itemsList.Count; i++)
                    {
                        lstIDsNow.Add(itemsList[i].Key);
                    }

                    List<int> lstIDsToDelete = new List<int>();
                    lstIDsToDelete = lstIDsBefore.Except(lstIDsNow).ToList(); // these people were on the list _before_,
                                                                              //  but are NOT (now) on the selected items

                    using (OleDbCommand oCmd = new OleDbCommand())
                    {
                        oCmd.Connection = oConn;
                        // The parameter is added once. Each DELETE built below has exactly one ?
                        // at its end, so the same value serves every statement.
                        if (strCategory_AND.Length > 0) oCmd.Parameters.AddWithValue("@Participation", strActivityParticipation);
                        for (int i = 0; i < lstIDsToDelete.Count; i++)
                        {
                            oCmd.CommandText = "DELETE * FROM " + strObjName + " WHERE PersonID = " + lstIDsToDelete[i].ToString() +
                                               " AND " + fListName + " = " + SS_DB.QuoteIt(strListName) + strCategory_AND + ";";
                            oCmd.ExecuteNonQuery();
                        }
                    }

                    using (OleDbCommand oCmd_AorU = new OleDbCommand())
                    {
                        oCmd_AorU.Connection = oConn;

                        bool bExists = false;
                        // The existence check matches name only, not category. For Activity, a
                        // person found under another participation is therefore updated by the
                        // UPDATE below and moved into this participation.
                        for (int i = 0; i < lstIDsNow.Count; i++)
                        {
                            intPersonID = lstIDsNow[i];
                            oCmd_AorU.CommandText = "SELECT PersonID" + " FROM " + strObjName + " WHERE PersonID = " + intPersonID.ToString() +
                                                    " AND " + fListName + " = " + SS_DB.QuoteIt(strListName) + ";";
                            OleDbDataReader rs = oCmd_AorU.ExecuteReader(CommandBehavior.SingleRow);
                            bExists = rs.HasRows;
                            rs.Close();

                            sbSQL.Clear();
                            // For Skill and Training, an existing row gets no statement. sbSQL
                            // stays empty and the check below skips execution.
                            if (bExists)
                            {
                                if (siListType == (short)eListType.Activity)
                                {
                                    sbSQL.Append("UPDATE " + strObjName + " SET " + fListCategory + " = " + SS_DB.QuoteItOrNullSQL(strActivityParticipation) +
                                                 ", RevisionDateTime = " + SS_DB.SQL_CURRENTDATETIME + " WHERE PersonID = " + intPersonID.ToString() +
                                                 " AND " + fListName + " = " + SS_DB.QuoteIt(strListName) + ";");
                                }
                            }
                            else
                            {
                                sbSQL.Append("INSERT INTO " + strObjName + " (PersonID, " + fListName + ", " + fListCategory + ", CreationDateTime, RevisionDateTime");
                                if (siListType == (short)eListType.Activity)
                                {
                                    sbSQL.Append(", BeginDate, EndDate) ");
                                }
                                else if (siListType == (short)eListType.Training)
                                {
                                    sbSQL.Append(", DateCompleted) ");
                                }
                                else if (siListType == (short)eListType.Skill)
                                {
                                    sbSQL.Append(") ");
                                }
                                // New rows get strActivityParticipation as their category.
                                // btnSave_Click passes an empty string for Skill and Training.
                                sbSQL.Append(" VALUES (" + intPersonID.ToString() + ", " + SS_DB.QuoteItOrNullSQL(strListName) +
                                             ", " + SS_DB.QuoteItOrNullSQL(strActivityParticipation) + ", " + SS_DB.SQL_CURRENTDATETIME + ", " +
                                             SS_DB.SQL_CURRENTDATETIME);
                                if (siListType == (short)eListType.Activity)
                                {
                                    // New rows added while editing get NULL dates, because no date
                                    // options are shown in Edit mode.
                                    sbSQL.Append(", NULL, NULL);");
                                }
                                else if (siListType == (short)eListType.Training)
                                {
                                    sbSQL.Append(", NULL);");
                                }
                                else if (siListType == (short)eListType.Skill)
                                {
                                    sbSQL.Append(");");
                                }
                            }
                            if (sbSQL.Length > 0)
                            {
                                oCmd_AorU.CommandText = sbSQL.ToString();
                                oCmd_AorU.ExecuteNonQuery();
                            }
                        }
                    }
                }
                return true;

            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// True only when exactly one list name is selected in lboAST.
        /// </summary>
        private bool ValidateDataSelection()
        {
            if (!(this.lboAST.SelectedItems.Count == 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// SS_UI.MoveItemsFromOneListBoxToAnother moves the selected items, all of them with
        /// MultiSimple. The flag is set even if nothing was selected.
        /// </summary>
        private void btnAddOne_Click(object sender, EventArgs e)
        {
            // Add one selected participant to the selected list.
            SS_UI.MoveItemsFromOneListBoxToAnother(ref this.ctlSSPossible, ref this.ctlSSSelected);
            this.SetDataChangedFlag(true);
            return;
        }

        /// <summary>
        /// After confirmation, selects every item and moves them together. The count is read once,
        /// before selecting.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            if (SS_UI.DisplaySanityCheckMsg("Add everyone to this list?"))
            {
                int numberOfListItemsAvailable = this.ctlSSPossible.ListBoxControl.Items.Count;
                if (numberOfListItemsAvailable > 0)
                {
                    for (int i = 0; i < numberOfListItemsAvailable; i++)
                    {
                        this.ctlSSPossible.ListBoxControl.SetSelected(i, true);
                    }
                    SS_UI.MoveItemsFromOneListBoxToAnother(ref this.ctlSSPossible, ref this.ctlSSSelected);
                    this.SetDataChangedFlag(true);
                }
            }
        }

        /// <summary>
        /// Same as Add all, in the other direction: everything in ctlSSSelected goes back to
        /// ctlSSPossible.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            if (SS_UI.DisplaySanityCheckMsg("Remove everyone from this list?"))
            {
                int numberOfListItemsSelected = this.ctlSSSelected.ListBoxControl.Items.Count;
                if (numberOfListItemsSelected > 0)
                {
                    for (int i = 0; i < numberOfListItemsSelected; i++)
                    {
                        this.ctlSSSelected.ListBoxControl.SetSelected(i, true);
                    }
                    SS_UI.MoveItemsFromOneListBoxToAnother(ref this.ctlSSSelected, ref this.ctlSSPossible);
                    this.SetDataChangedFlag(true);
                }
            }
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so Escape comes here too. Setting DialogResult
        /// closes the modal form. None keeps it open when the user refuses to discard changes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.mbDataHasChanged)
            {
                if (SS_UI.DisplayDiscardChangesMsg())
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// On the second panel (Back), unsaved changes need confirmation before the first panel is
        /// shown again. On the first panel (Continue), the chosen list is captured, the Options
        /// group is set up for the type and action, both boxes are loaded, and the panels swap.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.pnlView2.Visible)
            {
                if (this.mbDataHasChanged)
                {
                    if (SS_UI.DisplayDiscardChangesMsg())
                    {
                        this.SetDataChangedFlag(false);
                    }
                }

                // If the user refused to discard, the flag is still set and the form stays on the
                // second panel.
                if (!this.mbDataHasChanged)
                {
                    this.pnlView1.Visible = true;
                    this.pnlView2.Visible = false;
                    this.btnNext.Text = "Continue";
                    this.btnSave.Visible = false;
                }
            }
            else if (this.pnlView1.Visible)
            {
                if (this.ValidateDataSelection())
                {
                    this.SetDataChangedFlag(false);

                    // Get the details of the list and store them
                    this.msiCurrentASTListType = this.GetSelectedListType();
                    this.mstrCurrentListName = this.lboAST.Text;
                    // Activity uses the participation text. Skill and Training in Add mode use the
                    // filter, with Combo_AllItems becoming "". In Edit mode they use "".
                    if (this.rdoListTypeActivity.Checked)
                    {
                        this.mstrCurrentCategory = this.cboParticipation.Text;
                    }
                    else if (this.rdoActionAdd.Checked)
                    {
                        this.mstrCurrentCategory = this.cboCategoryFilter.Text == SS_UI.Combo_AllItems ? "" : this.cboCategoryFilter.Text; // translate "All" into "no category" for use internally
                    }
                    else
                    {
                        this.mstrCurrentCategory = String.Empty;
                    }

                    // Example: Add mode, list Choir, category Alto gives "Add to " plus the quoted
                    // name plus "  (Alto)". Edit mode starts with "Change ".
                    this.lblListName.Text = this.rdoActionAdd.Checked ? "Add to " : "Change ";
                    this.lblListName.Text = this.lblListName.Text + SS_DB.QuoteIt(this.mstrCurrentListName);
                    if (this.mstrCurrentCategory.Length > 0)
                    {
                        this.lblListName.Text = this.lblListName.Text + "  (" + this.mstrCurrentCategory + ")";
                    }

                    if (this.rdoListTypeActivity.Checked)
                    {
                        if (this.rdoActionAdd.Checked)
                        {
                            // For Activity in Add mode, the category to assign is locked to the
                            // chosen participation, and both date pickers are shown as Begin and
                            // End.
                            this.chkAssignCategory.Checked = true;
                            this.chkAssignCategory.Enabled = false;
                            this.cboAssignCategory.SelectedIndex = this.cboAssignCategory.FindStringExact(this.mstrCurrentCategory);
                            this.cboAssignCategory.Enabled = false;
                            this.chkAssignDates.Text = "Assign these dates";
                            this.chkAssignDates.Visible = true;
                            this.lblDate1Caption.Text = "Begin";
                            this.lblDate1Caption.Visible = true;
                            this.dtpDate1.Visible = true;
                            this.lblDate2Caption.Text = "End";
                            this.lblDate2Caption.Visible = true;
                            this.dtpDate2.Visible = true;
                            this.cboAssignCategory.SelectedIndex = this.cboAssignCategory.FindStringExact(this.mstrCurrentCategory);
                            this.cboAssignCategory.Enabled = false;
                            this.grpOptions.Visible = true;
                        }
                        else if (this.rdoActionEdit.Checked)
                        {
                            this.grpOptions.Visible = false;
                        }
                    }
                    else if (this.rdoListTypeSkills.Checked || this.rdoListTypeTraining.Checked)
                    {
                        // For Skill and Training in Add mode, the category can be chosen freely.
                        // Skill shows no date, and Training shows one date, "Completed on".
                        if (this.rdoActionAdd.Checked)
                        {
                            this.grpOptions.Visible = true;

                            this.chkAssignCategory.Enabled = true;
                            this.cboAssignCategory.Enabled = true;

                            this.lblDate2Caption.Visible = false;
                            this.dtpDate2.Visible = false;

                            if (this.rdoListTypeSkills.Checked)
                            {
                                this.chkAssignDates.Visible = false;
                                this.lblDate1Caption.Visible = false;
                                this.dtpDate1.Visible = false;
                            }
                            else
                            {
                                this.chkAssignDates.Text = "Assign this date";
                                this.chkAssignDates.Visible = true;
                                this.lblDate1Caption.Text = "Completed on";
                                this.lblDate1Caption.Visible = true;
                                this.dtpDate1.Visible = true;
                            }
                            // A filtered category is preselected in cboAssignCategory.
                            // FindStringExact returns -1 if it is missing, which clears the
                            // selection. With no filter, index 0 (Combo_NoItems) is selected and
                            // assigning a category is switched off.
                            if (this.mstrCurrentCategory != string.Empty)
                            {
                                this.cboAssignCategory.SelectedIndex = this.cboAssignCategory.FindStringExact(this.mstrCurrentCategory);
                                this.cboAssignCategory.Enabled = true;
                            }
                            else
                            {
                                this.cboAssignCategory.SelectedIndex = 0;
                                this.chkAssignCategory.Checked = false;
                            }
                        }
                        else
                        {
                            this.grpOptions.Visible = false;
                        }
                    }
                    this.ctlSSSelected.ListCaption = this.rdoActionAdd.Checked ? "Add to the list" : "On the list";
                    this.ctlSSPossible.ListCaption = "Not on this list";

                    // Edit mode starts from the people already on the list. Add mode starts with
                    // an empty selection.
                    if (this.rdoActionEdit.Checked)
                    {
                        this.LoadThePeopleOnAList(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory);
                    }
                    else
                    {
                        this.ctlSSSelected.ListBoxControl.Items.Clear();
                    }
                    // The possible people are loaded after ctlSSSelected so that deduplication
                    // compares against its new contents.
                    this.LoadThePossiblePeople(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory, this.mstrSubgroupTempTableName);

                    // The captions are refreshed after both loads so they match the new contents.
                    this.ctlSSPossible.UpdateListCaption();
                    this.ctlSSSelected.UpdateListCaption();

                    this.pnlView2.Visible = true;
                    this.pnlView1.Visible = false;
                    this.btnNext.Text = "Back";
                    this.btnSave.Visible = true;
                    return;
                }
                else
                {
                    SS_UI.DisplayInfoMsg("Please select a list.", "No list selected...");
                }
            }
        }

        /// <summary>
        /// In Add mode, at least one person must be selected. Dates are sent only when
        /// chkAssignDates is checked and the picker is visible: Activity sends two, Training one,
        /// Skill none. In Edit mode, an empty selection needs a Yes, and the default button is No.
        /// On success an audit entry is written and the user can go on to another list or close.
        /// Failures are already reported inside AddToList and UpdateExistingList.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this.rdoActionAdd.Checked)
                {
                    if (this.ctlSSSelected.ListBoxControl.Items.Count > 0)
                    {
                        DateTime? dteDate1 = null;
                        DateTime? dteDate2 = null;
                        if (this.chkAssignDates.Checked)
                        {
                            if (this.dtpDate1.Visible)
                            {
                                dteDate1 = this.dtpDate1.Value;
                            }
                            if (this.dtpDate2.Visible)
                            {
                                dteDate2 = this.dtpDate2.Value;
                            }
                        }

                        string strListCategory = string.Empty;
                        if (this.rdoListTypeActivity.Checked)
                        {
                            // For Activity, the locked assign combo holds the current
                            // participation. mstrCurrentCategory is the fallback.
                            if (this.chkAssignCategory.Visible && this.chkAssignCategory.Checked)
                            {
                                strListCategory = this.cboAssignCategory.Text;
                            }
                            else
                            {
                                strListCategory = this.mstrCurrentCategory;
                            }
                        }
                        else
                        {
                            // For Skill and Training, the category is sent only when the box is
                            // checked and something other than Combo_NoItems is chosen. Otherwise
                            // it stays "".
                            if (this.chkAssignCategory.Checked && this.cboAssignCategory.Text != SS_UI.Combo_NoItems)
                            {
                                strListCategory = this.cboAssignCategory.Text;
                            }
                        }

                        if (this.AddToList(this.msiCurrentASTListType, this.mstrCurrentListName, strListCategory, dteDate1, dteDate2))
                        {
                            SS_System.InsertAuditLogEntry(this.mstrUserID, SS_System.Module_Membership,
                                                          "AST Mass Update - added to the list " + SS_DB.QuoteIt(this.mstrCurrentListName));

                            if (SS_UI.DisplayYesNoMessage("Would you like to change another list?", "Done!",
                                                          MessageBoxDefaultButton.Button1))
                            {
                                this.ResetForNextListSelection();
                            }
                            else
                            {
                                // The flag is cleared first so that the Close click does not ask
                                // about discarding.
                                this.SetDataChangedFlag(false);
                                this.btnClose.PerformClick();
                            }
                        }
                    }
                    else
                    {
                        SS_UI.DisplayInfoMsg("You have not selected anyone to add to this list.", SS_UI.Msg_RequiredInfoMissing);
                    }
                }
                else if (this.rdoActionEdit.Checked)
                {
                    if (this.ctlSSSelected.ListBoxControl.Items.Count == 0)
                    {
                        if (
                            MessageBox.Show(
                                "You have not selected anyone for this list.  " +
                                "If you continue, all people will be removed (and the list will be EMPTY)." + Environment.NewLine + Environment.NewLine +
                                "Do you want to clear this list?", "Empty the list?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Only Activity passes its participation. That limits which rows
                    // UpdateExistingList reads and deletes, and sets the category it writes.
                    if (this.UpdateExistingList(this.msiCurrentASTListType, this.mstrCurrentListName, this.msiCurrentASTListType == (short)eListType.Activity ? this.mstrCurrentCategory : ""))
                    {
                        // The audit text uses the caption, which includes the "Change " prefix and
                        // any category.
                        SS_System.InsertAuditLogEntry(this.mstrUserID, SS_System.Module_Membership,
                                                      "AST Mass Update - edited the list " + SS_DB.QuoteIt(this.lblListName.Text));

                        if (SS_UI.DisplayYesNoMessage("Would you like to change another list?", "Done!",
                                                      MessageBoxDefaultButton.Button1))
                        {
                            this.ResetForNextListSelection();
                        }
                        else
                        {
                            this.SetDataChangedFlag(false);
                            this.btnClose.PerformClick();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, exc, String.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnRemoveOne_Click(object sender, EventArgs e)
        {
            // Remove one selected participant from the selected list
            SS_UI.MoveItemsFromOneListBoxToAnother(ref this.ctlSSSelected, ref this.ctlSSPossible);
            // Any move counts as a change, even if it returns people to where they were.
            this.SetDataChangedFlag(true);
        }

        private void chkAssignCategory_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void chkAssignDates_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For a CheckBox, Checked has already toggled when Click fires. Setting Checked in code
        /// does not raise Click, so the date controls are not updated that way.
        /// </summary>
        private void chkAssignDates_Click(object sender, EventArgs e)
        {
            this.EnableAssignedDateControls(this.chkAssignDates.Checked);
        }

        /// <summary>
        /// Double-clicking a list name works like Continue, but only when an item is selected.
        /// </summary>
        private void lboAST_DoubleClick(object sender, EventArgs e)
        {
            if (this.lboAST.SelectedItems.Count > 0)
            {
                this.btnNext.PerformClick();
            }
        }

        private void lboSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lboSelected_DoubleClick(object sender, EventArgs e)
        {
            if (this.ctlSSSelected.ListBoxControl.SelectedItems.Count > 0)
            {
                this.btnRemoveOne.PerformClick();
            }
        }

        private void lboPossible_DoubleClick(object sender, EventArgs e)
        {
            if (this.ctlSSPossible.ListBoxControl.SelectedItems.Count > 0)
            {
                this.btnAddOne.PerformClick();
            }
        }

        private void cboCategoryFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A click opens the drop-down at once. The lists reload when it closes, not on
        /// SelectedIndexChanged.
        /// </summary>
        private void cboCategoryFilter_Click(object sender, EventArgs e)
        {
            this.cboCategoryFilter.DroppedDown = true;
        }

        private void cboCategoryFilter_DropDownClosed(object sender, EventArgs e)
        {
            this.LoadASTLists();
        }

        private void cboActionToTake_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads on every index change, including changes made in code while the combo is being
        /// filled.
        /// </summary>
        private void cboParticipation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadASTLists();
        }

        private void cboParticipation_Click(object sender, EventArgs e)
        {
            this.cboParticipation.DroppedDown = true;
        }

        /// <summary>
        /// CheckedChanged also fires for the button being unchecked, so each Show handler acts only
        /// for the newly checked one.
        /// </summary>
        private void rdoShowInUse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoShowInUse.Checked)
            {
                this.ShowCategoryAndParticipationFilters(true);
                this.LoadASTLists();
            }
        }

        private void rdoShowNotInUse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoShowNotInUse.Checked)
            {
                this.ShowCategoryAndParticipationFilters(false);
                this.LoadASTLists();
            }
        }

        private void rdoShowAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoShowAll.Checked)
            {
                this.ShowCategoryAndParticipationFilters(false);
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Forces In use, loads the participation options, then reloads explicitly. Setting
        /// rdoShowInUse to true when it is already checked raises no event, so the explicit reload
        /// is needed.
        /// </summary>
        private void rdoListTypeActivity_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoListTypeActivity.Checked)
            {
                this.cboParticipation.Visible = true;
                Application.DoEvents();
                this.rdoShowInUse.Checked = true;
                this.ShowSkillTrainingCategoryCombo();
                this.LoadCategoriesForListType(ref this.cboParticipation, (short)eListType.Activity);
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Skills hide the participation combo, load the skill categories into cboCategoryFilter,
        /// and reload the lists in In use mode.
        /// </summary>
        private void rdoListTypeSkills_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoListTypeSkills.Checked)
            {
                this.cboParticipation.Visible = false;
                this.rdoShowInUse.Checked = true;
                this.ShowSkillTrainingCategoryCombo();
                this.LoadCategoriesForListType(ref this.cboCategoryFilter, (short)eListType.Skill);
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Same as Skills, but loads the training categories.
        /// </summary>
        private void rdoListTypeTraining_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoListTypeTraining.Checked)
            {
                this.cboParticipation.Visible = false;
                this.rdoShowInUse.Checked = true;
                this.ShowSkillTrainingCategoryCombo();
                this.LoadCategoriesForListType(ref this.cboCategoryFilter, (short)eListType.Training);
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Edit mode hides the filter group and always uses In use lists. LoadASTLists then ignores
        /// the Skill and Training category filter.
        /// </summary>
        private void rdoActionEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoActionEdit.Checked)
            {
                this.grpFilter.Visible = false;
                this.rdoShowInUse.Checked = true;
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Add mode shows the filter group again and resets it to In use.
        /// </summary>
        private void rdoActionAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoActionAdd.Checked)
            {
                this.grpFilter.Visible = true;
                this.rdoShowInUse.Checked = true;
                this.LoadASTLists();
            }
        }

        /// <summary>
        /// Unchecking restores the defaults. A msiWhoListType of NoSelection turns off the
        /// other-list filter in LoadThePossiblePeople.
        /// </summary>
        private void rdoWhoASTList_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the button opens the list picker. If the user cancels, rdoWhoCurrentMembers
            // is checked, which unchecks this button and reaches the else branch.
            if (this.rdoWhoASTList.Checked)
            {
                this.ShowASTListSelectionWindow();
            }
            else
            {
                this.msiWhoListType = (short)SS_Constants.Membership_AST_Types.NoSelection;
                this.mstrWhoListName = string.Empty;
                this.mstrWhoListCategory = string.Empty;
                this.rdoWhoASTList.Text = SS_UI.Caption_ASTList;
            }
        }

        /// <summary>
        /// Clicking a button that is already checked raises no CheckedChanged, so MouseDown reopens
        /// the picker to change the other list.
        /// </summary>
        private void rdoWhoASTList_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.rdoWhoASTList.Checked)
            {
                this.ShowASTListSelectionWindow();
            }
        }

        /// <summary>
        /// Wired to rdoWhoCurrentMembers. It reloads the possible people only when the button
        /// becomes checked.
        /// </summary>
        private void rdoWhoMembersOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoWhoCurrentMembers.Checked)
            {
                this.LoadThePossiblePeople(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory, this.mstrSubgroupTempTableName);
            }
        }

        private void rdoWhoAllPeople_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoWhoAllPeople.Checked)
            {
                this.LoadThePossiblePeople(this.msiCurrentASTListType, this.mstrCurrentListName, this.mstrCurrentCategory, this.mstrSubgroupTempTableName);
            }
        }

        private void rdoWhoSubgroup_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoWhoSubgroup.Checked)
            {
                this.ShowSubgroupSelectionWindow();
            }
            else
            {
                // Clearing the temp table name stops LoadThePossiblePeople from filtering by the
                // subgroup.
                this.mintWhoSubgroupID = 0;
                this.mstrWhoSubgroupName = String.Empty;
                this.mstrSubgroupTempTableName = String.Empty;
                this.rdoWhoSubgroup.Text = SS_UI.Caption_Subgroup;
            }
        }

        /// <summary>
        /// Like rdoWhoASTList_MouseDown: clicking the checked subgroup button reopens the subgroup
        /// picker.
        /// </summary>
        private void rdoWhoSubgroup_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.rdoWhoSubgroup.Checked)
            {
                this.ShowSubgroupSelectionWindow();
            }
        }

        private void frmM_ASTMassUpdate_Load(object sender, EventArgs e)
        {
            // Completes the constructor's preselection. The Continue click runs only once the form
            // is loading.
            if (this.mbAutoClickTheContinueButton)
            {
                this.btnNext.PerformClick();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            SS_Help.LaunchHelp(null, 0, SS_Help.WebHelpID_M_ASTMassUpdate, false);
        }

        #region "  - - -   W I N D O W S    F O R M   C O D E   - - -  "
        #region "          Member Variables (Local Globals)         "

        // Variables that are Member-specific/relevant
        private string mxmlAppInfo = String.Empty;
        private string mstrUserID = String.Empty;
        /// <summary>
        /// The list name and category captured by Continue. An empty category means no category
        /// filter and no category written. Save and every reload of possible people use both.
        /// </summary>
        private string mstrCurrentListName = string.Empty;
        private string mstrCurrentCategory = string.Empty;
        private string mstrWhoSubgroupType = String.Empty;
        private string mstrWhoSubgroupName = String.Empty;
        /// <summary>
        /// NoSelection turns off the other-list filter. ShowASTListSelectionWindow sets the type,
        /// name and category from the picker.
        /// </summary>
        private short msiWhoListType = (short)SS_Constants.Membership_AST_Types.NoSelection;
        private string mstrWhoListName = string.Empty;
        private string mstrWhoListCategory = string.Empty;
        /// <summary>
        /// When not empty, names the subgroup temp table that LoadThePossiblePeople filters
        /// against. CreateAndFillSubgroupTempTable fills it in.
        /// </summary>
        private string mstrSubgroupTempTableName = String.Empty;
        /// <summary>
        /// Each database method opens its own connection from this string.
        /// </summary>
        private string mstrConnectionString = String.Empty;

        #endregion Member Variables (Local Globals)
        #region "Windows Form Designer generated code"
        #region Components

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox grpListType;
        private System.Windows.Forms.RadioButton rdoListTypeTraining;
        private System.Windows.Forms.RadioButton rdoListTypeSkills;
        private System.Windows.Forms.RadioButton rdoListTypeActivity;
        private System.Windows.Forms.GroupBox grpFilter;
        private System.Windows.Forms.Panel pnlShow;
        private System.Windows.Forms.RadioButton rdoShowAll;
        private System.Windows.Forms.RadioButton rdoShowNotInUse;
        private System.Windows.Forms.RadioButton rdoShowInUse;
        private System.Windows.Forms.ComboBox cboCategoryFilter;
        private System.Windows.Forms.Label lblCategoryFilter;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ListBox lboAST;
        private System.Windows.Forms.Label lblASTListCaption;
        /// <summary>
        /// The first step: action, list type, filter and list choice.
        /// </summary>
        private System.Windows.Forms.Panel pnlView1;
        /// <summary>
        /// The second step: who-filter, options and the two people boxes.
        /// </summary>
        private System.Windows.Forms.Panel pnlView2;
        private System.Windows.Forms.Label lblListName;
        private System.Windows.Forms.GroupBox grpWho;
        private System.Windows.Forms.Panel pnlListboxCommands;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnRemoveOne;
        private System.Windows.Forms.Button btnAddOne;
        private System.Windows.Forms.RadioButton rdoWhoCurrentMembers;
        private System.Windows.Forms.RadioButton rdoWhoAllPeople;
        private System.Windows.Forms.RadioButton rdoWhoSubgroup;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DateTimePicker dtpDate1;
        private System.Windows.Forms.Label lblActionToTake;
        private System.Windows.Forms.DateTimePicker dtpDate2;
        private System.Windows.Forms.CheckBox chkAssignDates;
        private System.Windows.Forms.CheckBox chkAssignCategory;
        private System.Windows.Forms.RadioButton rdoWhoASTList;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.ComboBox cboAssignCategory;
        private System.Windows.Forms.Label lblDate2Caption;
        private System.Windows.Forms.Label lblDate1Caption;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.RadioButton rdoActionAdd;

        private IContainer components;
        private System.Windows.Forms.RadioButton rdoActionEdit;
        /// <summary>
        /// Index 3 holds the save image used by SetDataChangedFlag. Index 4 is the help button
        /// image.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Holds people not on the list. Save never reads it.
        /// </summary>
        private ctlSSListBox ctlSSPossible;
        /// <summary>
        /// Holds the people that AddToList inserts, or that UpdateExistingList makes the stored
        /// list match.
        /// </summary>
        private ctlSSListBox ctlSSSelected;
        private ComboBox cboParticipation;
        private Button btnHelp;
        #endregion Components
        #region Dispose

        /// <summary>
        /// Disposing the components container also disposes imageList1 and toolTip1, which were
        /// created with it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion Dispose

        /// <summary>
        /// Designer layout. It creates every control, sets the starting state (Activity, In use,
        /// Add and Current Members checked, btnSave hidden, btnClose as CancelButton) and wires the
        /// event handlers, except the two list-box double-click events wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmM_ASTMassUpdate));
            this.btnClose = new System.Windows.Forms.Button();
            this.grpListType = new System.Windows.Forms.GroupBox();
            this.cboParticipation = new System.Windows.Forms.ComboBox();
            this.rdoListTypeTraining = new System.Windows.Forms.RadioButton();
            this.rdoListTypeSkills = new System.Windows.Forms.RadioButton();
            this.rdoListTypeActivity = new System.Windows.Forms.RadioButton();
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.cboCategoryFilter = new System.Windows.Forms.ComboBox();
            this.pnlShow = new System.Windows.Forms.Panel();
            this.rdoShowAll = new System.Windows.Forms.RadioButton();
            this.rdoShowNotInUse = new System.Windows.Forms.RadioButton();
            this.rdoShowInUse = new System.Windows.Forms.RadioButton();
            this.lblCategoryFilter = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.lboAST = new System.Windows.Forms.ListBox();
            this.lblASTListCaption = new System.Windows.Forms.Label();
            this.pnlView1 = new System.Windows.Forms.Panel();
            this.rdoActionEdit = new System.Windows.Forms.RadioButton();
            this.rdoActionAdd = new System.Windows.Forms.RadioButton();
            this.lblActionToTake = new System.Windows.Forms.Label();
            this.pnlView2 = new System.Windows.Forms.Panel();
            this.ctlSSSelected = new BririMex.ctlSSListBox();
            this.ctlSSPossible = new BririMex.ctlSSListBox();
            this.pnlListboxCommands = new System.Windows.Forms.Panel();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemoveOne = new System.Windows.Forms.Button();
            this.btnAddOne = new System.Windows.Forms.Button();
            this.grpWho = new System.Windows.Forms.GroupBox();
            this.rdoWhoASTList = new System.Windows.Forms.RadioButton();
            this.rdoWhoSubgroup = new System.Windows.Forms.RadioButton();
            this.rdoWhoCurrentMembers = new System.Windows.Forms.RadioButton();
            this.rdoWhoAllPeople = new System.Windows.Forms.RadioButton();
            this.lblListName = new System.Windows.Forms.Label();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.cboAssignCategory = new System.Windows.Forms.ComboBox();
            this.chkAssignCategory = new System.Windows.Forms.CheckBox();
            this.dtpDate2 = new System.Windows.Forms.DateTimePicker();
            this.chkAssignDates = new System.Windows.Forms.CheckBox();
            this.dtpDate1 = new System.Windows.Forms.DateTimePicker();
            this.lblDate2Caption = new System.Windows.Forms.Label();
            this.lblDate1Caption = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpListType.SuspendLayout();
            this.grpFilter.SuspendLayout();
            this.pnlShow.SuspendLayout();
            this.pnlView1.SuspendLayout();
            this.pnlView2.SuspendLayout();
            this.pnlListboxCommands.SuspendLayout();
            this.grpWho.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(770, 60);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 36);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpListType
            // 
            this.grpListType.BackColor = System.Drawing.Color.Transparent;
            this.grpListType.Controls.Add(this.cboParticipation);
            this.grpListType.Controls.Add(this.rdoListTypeTraining);
            this.grpListType.Controls.Add(this.rdoListTypeSkills);
            this.grpListType.Controls.Add(this.rdoListTypeActivity);
            this.grpListType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpListType.Location = new System.Drawing.Point(32, 93);
            this.grpListType.Margin = new System.Windows.Forms.Padding(4);
            this.grpListType.Name = "grpListType";
            this.grpListType.Padding = new System.Windows.Forms.Padding(4);
            this.grpListType.Size = new System.Drawing.Size(263, 137);
            this.grpListType.TabIndex = 3;
            this.grpListType.TabStop = false;
            this.grpListType.Text = "Which type of list?";
            // 
            // cboParticipation
            // 
            this.cboParticipation.BackColor = System.Drawing.Color.White;
            this.cboParticipation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParticipation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboParticipation.ForeColor = System.Drawing.Color.Black;
            this.cboParticipation.FormattingEnabled = true;
            this.cboParticipation.Location = new System.Drawing.Point(106, 26);
            this.cboParticipation.Margin = new System.Windows.Forms.Padding(4);
            this.cboParticipation.Name = "cboParticipation";
            this.cboParticipation.Size = new System.Drawing.Size(130, 24);
            this.cboParticipation.TabIndex = 1;
            this.cboParticipation.SelectedIndexChanged += new System.EventHandler(this.cboParticipation_SelectedIndexChanged);
            this.cboParticipation.Click += new System.EventHandler(this.cboParticipation_Click);
            // 
            // rdoListTypeTraining
            // 
            this.rdoListTypeTraining.AutoSize = true;
            this.rdoListTypeTraining.BackColor = System.Drawing.Color.Transparent;
            this.rdoListTypeTraining.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoListTypeTraining.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoListTypeTraining.Location = new System.Drawing.Point(19, 88);
            this.rdoListTypeTraining.Margin = new System.Windows.Forms.Padding(4);
            this.rdoListTypeTraining.Name = "rdoListTypeTraining";
            this.rdoListTypeTraining.Size = new System.Drawing.Size(124, 20);
            this.rdoListTypeTraining.TabIndex = 3;
            this.rdoListTypeTraining.Text = "Training classes";
            this.rdoListTypeTraining.UseVisualStyleBackColor = false;
            this.rdoListTypeTraining.CheckedChanged += new System.EventHandler(this.rdoListTypeTraining_CheckedChanged);
            // 
            // rdoListTypeSkills
            // 
            this.rdoListTypeSkills.AutoSize = true;
            this.rdoListTypeSkills.BackColor = System.Drawing.Color.Transparent;
            this.rdoListTypeSkills.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoListTypeSkills.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoListTypeSkills.Location = new System.Drawing.Point(19, 58);
            this.rdoListTypeSkills.Margin = new System.Windows.Forms.Padding(4);
            this.rdoListTypeSkills.Name = "rdoListTypeSkills";
            this.rdoListTypeSkills.Size = new System.Drawing.Size(140, 20);
            this.rdoListTypeSkills.TabIndex = 2;
            this.rdoListTypeSkills.Text = "Skills / spiritual gifts";
            this.rdoListTypeSkills.UseVisualStyleBackColor = false;
            this.rdoListTypeSkills.CheckedChanged += new System.EventHandler(this.rdoListTypeSkills_CheckedChanged);
            // 
            // rdoListTypeActivity
            // 
            this.rdoListTypeActivity.AutoSize = true;
            this.rdoListTypeActivity.BackColor = System.Drawing.Color.Transparent;
            this.rdoListTypeActivity.Checked = true;
            this.rdoListTypeActivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoListTypeActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoListTypeActivity.Location = new System.Drawing.Point(19, 28);
            this.rdoListTypeActivity.Margin = new System.Windows.Forms.Padding(4);
            this.rdoListTypeActivity.Name = "rdoListTypeActivity";
            this.rdoListTypeActivity.Size = new System.Drawing.Size(78, 20);
            this.rdoListTypeActivity.TabIndex = 0;
            this.rdoListTypeActivity.TabStop = true;
            this.rdoListTypeActivity.Text = "Activities";
            this.rdoListTypeActivity.UseVisualStyleBackColor = false;
            this.rdoListTypeActivity.CheckedChanged += new System.EventHandler(this.rdoListTypeActivity_CheckedChanged);
            // 
            // grpFilter
            // 
            this.grpFilter.BackColor = System.Drawing.Color.Transparent;
            this.grpFilter.Controls.Add(this.cboCategoryFilter);
            this.grpFilter.Controls.Add(this.pnlShow);
            this.grpFilter.Controls.Add(this.lblCategoryFilter);
            this.grpFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilter.Location = new System.Drawing.Point(32, 251);
            this.grpFilter.Margin = new System.Windows.Forms.Padding(4);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Padding = new System.Windows.Forms.Padding(4);
            this.grpFilter.Size = new System.Drawing.Size(263, 186);
            this.grpFilter.TabIndex = 4;
            this.grpFilter.TabStop = false;
            this.grpFilter.Text = "Filter";
            // 
            // cboCategoryFilter
            // 
            this.cboCategoryFilter.BackColor = System.Drawing.Color.White;
            this.cboCategoryFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategoryFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCategoryFilter.FormattingEnabled = true;
            this.cboCategoryFilter.Location = new System.Drawing.Point(19, 143);
            this.cboCategoryFilter.Margin = new System.Windows.Forms.Padding(4);
            this.cboCategoryFilter.Name = "cboCategoryFilter";
            this.cboCategoryFilter.Size = new System.Drawing.Size(207, 24);
            this.cboCategoryFilter.TabIndex = 1;
            this.cboCategoryFilter.DropDownClosed += new System.EventHandler(this.cboCategoryFilter_DropDownClosed);
            this.cboCategoryFilter.Click += new System.EventHandler(this.cboCategoryFilter_Click);
            // 
            // pnlShow
            // 
            this.pnlShow.Controls.Add(this.rdoShowAll);
            this.pnlShow.Controls.Add(this.rdoShowNotInUse);
            this.pnlShow.Controls.Add(this.rdoShowInUse);
            this.pnlShow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlShow.Location = new System.Drawing.Point(19, 21);
            this.pnlShow.Margin = new System.Windows.Forms.Padding(4);
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(226, 90);
            this.pnlShow.TabIndex = 0;
            // 
            // rdoShowAll
            // 
            this.rdoShowAll.AutoSize = true;
            this.rdoShowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoShowAll.Location = new System.Drawing.Point(0, 64);
            this.rdoShowAll.Margin = new System.Windows.Forms.Padding(4);
            this.rdoShowAll.Name = "rdoShowAll";
            this.rdoShowAll.Size = new System.Drawing.Size(66, 20);
            this.rdoShowAll.TabIndex = 2;
            this.rdoShowAll.Text = "All lists";
            this.rdoShowAll.UseVisualStyleBackColor = true;
            this.rdoShowAll.CheckedChanged += new System.EventHandler(this.rdoShowAll_CheckedChanged);
            // 
            // rdoShowNotInUse
            // 
            this.rdoShowNotInUse.AutoSize = true;
            this.rdoShowNotInUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoShowNotInUse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoShowNotInUse.Location = new System.Drawing.Point(0, 34);
            this.rdoShowNotInUse.Margin = new System.Windows.Forms.Padding(4);
            this.rdoShowNotInUse.Name = "rdoShowNotInUse";
            this.rdoShowNotInUse.Size = new System.Drawing.Size(139, 20);
            this.rdoShowNotInUse.TabIndex = 1;
            this.rdoShowNotInUse.Text = "Lists that are empty";
            this.rdoShowNotInUse.UseVisualStyleBackColor = true;
            this.rdoShowNotInUse.CheckedChanged += new System.EventHandler(this.rdoShowNotInUse_CheckedChanged);
            // 
            // rdoShowInUse
            // 
            this.rdoShowInUse.AutoSize = true;
            this.rdoShowInUse.Checked = true;
            this.rdoShowInUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoShowInUse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoShowInUse.Location = new System.Drawing.Point(0, 4);
            this.rdoShowInUse.Margin = new System.Windows.Forms.Padding(4);
            this.rdoShowInUse.Name = "rdoShowInUse";
            this.rdoShowInUse.Size = new System.Drawing.Size(182, 20);
            this.rdoShowInUse.TabIndex = 0;
            this.rdoShowInUse.TabStop = true;
            this.rdoShowInUse.Text = "Lists with people assigned";
            this.rdoShowInUse.UseVisualStyleBackColor = true;
            this.rdoShowInUse.CheckedChanged += new System.EventHandler(this.rdoShowInUse_CheckedChanged);
            // 
            // lblCategoryFilter
            // 
            this.lblCategoryFilter.AutoSize = true;
            this.lblCategoryFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategoryFilter.Location = new System.Drawing.Point(16, 127);
            this.lblCategoryFilter.Name = "lblCategoryFilter";
            this.lblCategoryFilter.Size = new System.Drawing.Size(57, 14);
            this.lblCategoryFilter.TabIndex = 0;
            this.lblCategoryFilter.Text = "Category";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.Location = new System.Drawing.Point(770, 13);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(112, 36);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Continue";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lboAST
            // 
            this.lboAST.FormattingEnabled = true;
            this.lboAST.ItemHeight = 16;
            this.lboAST.Location = new System.Drawing.Point(321, 102);
            this.lboAST.Name = "lboAST";
            this.lboAST.Size = new System.Drawing.Size(360, 532);
            this.lboAST.TabIndex = 5;
            this.lboAST.DoubleClick += new System.EventHandler(this.lboAST_DoubleClick);
            // 
            // lblASTListCaption
            // 
            this.lblASTListCaption.AutoSize = true;
            this.lblASTListCaption.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblASTListCaption.Location = new System.Drawing.Point(318, 85);
            this.lblASTListCaption.Name = "lblASTListCaption";
            this.lblASTListCaption.Size = new System.Drawing.Size(67, 14);
            this.lblASTListCaption.TabIndex = 6;
            this.lblASTListCaption.Text = "Which list?";
            // 
            // pnlView1
            // 
            this.pnlView1.BackColor = System.Drawing.Color.Transparent;
            this.pnlView1.Controls.Add(this.rdoActionEdit);
            this.pnlView1.Controls.Add(this.rdoActionAdd);
            this.pnlView1.Controls.Add(this.lblActionToTake);
            this.pnlView1.Controls.Add(this.lboAST);
            this.pnlView1.Controls.Add(this.lblASTListCaption);
            this.pnlView1.Controls.Add(this.grpListType);
            this.pnlView1.Controls.Add(this.grpFilter);
            this.pnlView1.Location = new System.Drawing.Point(12, 12);
            this.pnlView1.Name = "pnlView1";
            this.pnlView1.Size = new System.Drawing.Size(709, 654);
            this.pnlView1.TabIndex = 0;
            // 
            // rdoActionEdit
            // 
            this.rdoActionEdit.AutoSize = true;
            this.rdoActionEdit.BackColor = System.Drawing.Color.Transparent;
            this.rdoActionEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoActionEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoActionEdit.Location = new System.Drawing.Point(310, 34);
            this.rdoActionEdit.Margin = new System.Windows.Forms.Padding(4);
            this.rdoActionEdit.Name = "rdoActionEdit";
            this.rdoActionEdit.Size = new System.Drawing.Size(216, 24);
            this.rdoActionEdit.TabIndex = 2;
            this.rdoActionEdit.Text = "change the people on a list";
            this.rdoActionEdit.UseVisualStyleBackColor = false;
            this.rdoActionEdit.CheckedChanged += new System.EventHandler(this.rdoActionEdit_CheckedChanged);
            // 
            // rdoActionAdd
            // 
            this.rdoActionAdd.AutoSize = true;
            this.rdoActionAdd.BackColor = System.Drawing.Color.Transparent;
            this.rdoActionAdd.Checked = true;
            this.rdoActionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoActionAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoActionAdd.Location = new System.Drawing.Point(117, 34);
            this.rdoActionAdd.Margin = new System.Windows.Forms.Padding(4);
            this.rdoActionAdd.Name = "rdoActionAdd";
            this.rdoActionAdd.Size = new System.Drawing.Size(159, 24);
            this.rdoActionAdd.TabIndex = 1;
            this.rdoActionAdd.TabStop = true;
            this.rdoActionAdd.Text = "add people to a list";
            this.rdoActionAdd.UseVisualStyleBackColor = false;
            this.rdoActionAdd.CheckedChanged += new System.EventHandler(this.rdoActionAdd_CheckedChanged);
            // 
            // lblActionToTake
            // 
            this.lblActionToTake.BackColor = System.Drawing.Color.Transparent;
            this.lblActionToTake.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActionToTake.ForeColor = System.Drawing.Color.Navy;
            this.lblActionToTake.Location = new System.Drawing.Point(0, 32);
            this.lblActionToTake.Name = "lblActionToTake";
            this.lblActionToTake.Size = new System.Drawing.Size(104, 29);
            this.lblActionToTake.TabIndex = 0;
            this.lblActionToTake.Text = "I want to";
            this.lblActionToTake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlView2
            // 
            this.pnlView2.BackColor = System.Drawing.Color.SeaShell;
            this.pnlView2.Controls.Add(this.ctlSSSelected);
            this.pnlView2.Controls.Add(this.ctlSSPossible);
            this.pnlView2.Controls.Add(this.pnlListboxCommands);
            this.pnlView2.Controls.Add(this.grpWho);
            this.pnlView2.Controls.Add(this.lblListName);
            this.pnlView2.Controls.Add(this.grpOptions);
            this.pnlView2.Location = new System.Drawing.Point(3, 2);
            this.pnlView2.Name = "pnlView2";
            this.pnlView2.Size = new System.Drawing.Size(738, 677);
            this.pnlView2.TabIndex = 2;
            // 
            // ctlSSSelected
            // 
            this.ctlSSSelected.BackColor = System.Drawing.Color.Transparent;
            this.ctlSSSelected.ListCaption = "<list caption with count>";
            this.ctlSSSelected.Location = new System.Drawing.Point(412, 215);
            this.ctlSSSelected.Margin = new System.Windows.Forms.Padding(5);
            this.ctlSSSelected.Name = "ctlSSSelected";
            this.ctlSSSelected.Size = new System.Drawing.Size(272, 442);
            this.ctlSSSelected.TabIndex = 5;
            // 
            // ctlSSPossible
            // 
            this.ctlSSPossible.BackColor = System.Drawing.Color.Transparent;
            this.ctlSSPossible.ListCaption = "<list caption with count>";
            this.ctlSSPossible.Location = new System.Drawing.Point(28, 215);
            this.ctlSSPossible.Margin = new System.Windows.Forms.Padding(4);
            this.ctlSSPossible.Name = "ctlSSPossible";
            this.ctlSSPossible.Size = new System.Drawing.Size(276, 442);
            this.ctlSSPossible.TabIndex = 3;
            // 
            // pnlListboxCommands
            // 
            this.pnlListboxCommands.BackColor = System.Drawing.Color.Transparent;
            this.pnlListboxCommands.Controls.Add(this.btnRemoveAll);
            this.pnlListboxCommands.Controls.Add(this.btnAddAll);
            this.pnlListboxCommands.Controls.Add(this.btnRemoveOne);
            this.pnlListboxCommands.Controls.Add(this.btnAddOne);
            this.pnlListboxCommands.Location = new System.Drawing.Point(319, 281);
            this.pnlListboxCommands.Name = "pnlListboxCommands";
            this.pnlListboxCommands.Size = new System.Drawing.Size(78, 376);
            this.pnlListboxCommands.TabIndex = 4;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnRemoveAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveAll.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAll.Image")));
            this.btnRemoveAll.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRemoveAll.Location = new System.Drawing.Point(3, 232);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(72, 60);
            this.btnRemoveAll.TabIndex = 3;
            this.btnRemoveAll.Text = "Remove all";
            this.btnRemoveAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAddAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddAll.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddAll.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAll.Image")));
            this.btnAddAll.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAddAll.Location = new System.Drawing.Point(3, 166);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(72, 60);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Text = "Add all";
            this.btnAddAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemoveOne
            // 
            this.btnRemoveOne.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnRemoveOne.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoveOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveOne.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveOne.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveOne.Image")));
            this.btnRemoveOne.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRemoveOne.Location = new System.Drawing.Point(3, 69);
            this.btnRemoveOne.Name = "btnRemoveOne";
            this.btnRemoveOne.Size = new System.Drawing.Size(72, 60);
            this.btnRemoveOne.TabIndex = 1;
            this.btnRemoveOne.Text = "&Remove";
            this.btnRemoveOne.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRemoveOne.UseVisualStyleBackColor = true;
            this.btnRemoveOne.Click += new System.EventHandler(this.btnRemoveOne_Click);
            // 
            // btnAddOne
            // 
            this.btnAddOne.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAddOne.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddOne.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddOne.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOne.Image")));
            this.btnAddOne.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAddOne.Location = new System.Drawing.Point(3, 3);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(72, 60);
            this.btnAddOne.TabIndex = 0;
            this.btnAddOne.Text = "&Add";
            this.btnAddOne.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAddOne.UseVisualStyleBackColor = true;
            this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
            // 
            // grpWho
            // 
            this.grpWho.Controls.Add(this.rdoWhoASTList);
            this.grpWho.Controls.Add(this.rdoWhoSubgroup);
            this.grpWho.Controls.Add(this.rdoWhoCurrentMembers);
            this.grpWho.Controls.Add(this.rdoWhoAllPeople);
            this.grpWho.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpWho.Location = new System.Drawing.Point(28, 55);
            this.grpWho.Name = "grpWho";
            this.grpWho.Size = new System.Drawing.Size(276, 139);
            this.grpWho.TabIndex = 1;
            this.grpWho.TabStop = false;
            this.grpWho.Text = "Filter";
            // 
            // rdoWhoASTList
            // 
            this.rdoWhoASTList.BackColor = System.Drawing.Color.Transparent;
            this.rdoWhoASTList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoWhoASTList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoWhoASTList.Location = new System.Drawing.Point(22, 76);
            this.rdoWhoASTList.Margin = new System.Windows.Forms.Padding(4);
            this.rdoWhoASTList.Name = "rdoWhoASTList";
            this.rdoWhoASTList.Size = new System.Drawing.Size(246, 20);
            this.rdoWhoASTList.TabIndex = 2;
            this.rdoWhoASTList.Text = "List";
            this.rdoWhoASTList.UseVisualStyleBackColor = false;
            this.rdoWhoASTList.CheckedChanged += new System.EventHandler(this.rdoWhoASTList_CheckedChanged);
            this.rdoWhoASTList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdoWhoASTList_MouseDown);
            // 
            // rdoWhoSubgroup
            // 
            this.rdoWhoSubgroup.BackColor = System.Drawing.Color.Transparent;
            this.rdoWhoSubgroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoWhoSubgroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoWhoSubgroup.Location = new System.Drawing.Point(22, 48);
            this.rdoWhoSubgroup.Margin = new System.Windows.Forms.Padding(4);
            this.rdoWhoSubgroup.Name = "rdoWhoSubgroup";
            this.rdoWhoSubgroup.Size = new System.Drawing.Size(246, 20);
            this.rdoWhoSubgroup.TabIndex = 1;
            this.rdoWhoSubgroup.Text = "Subgroup";
            this.rdoWhoSubgroup.UseVisualStyleBackColor = false;
            this.rdoWhoSubgroup.CheckedChanged += new System.EventHandler(this.rdoWhoSubgroup_CheckedChanged);
            this.rdoWhoSubgroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdoWhoSubgroup_MouseDown);
            // 
            // rdoWhoCurrentMembers
            // 
            this.rdoWhoCurrentMembers.AutoSize = true;
            this.rdoWhoCurrentMembers.BackColor = System.Drawing.Color.Transparent;
            this.rdoWhoCurrentMembers.Checked = true;
            this.rdoWhoCurrentMembers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoWhoCurrentMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoWhoCurrentMembers.Location = new System.Drawing.Point(22, 20);
            this.rdoWhoCurrentMembers.Margin = new System.Windows.Forms.Padding(4);
            this.rdoWhoCurrentMembers.Name = "rdoWhoCurrentMembers";
            this.rdoWhoCurrentMembers.Size = new System.Drawing.Size(127, 20);
            this.rdoWhoCurrentMembers.TabIndex = 0;
            this.rdoWhoCurrentMembers.TabStop = true;
            this.rdoWhoCurrentMembers.Text = "Current Members";
            this.toolTip1.SetToolTip(this.rdoWhoCurrentMembers, "A \"current\" Member is someone who is not removed, and not marked as Inactive");
            this.rdoWhoCurrentMembers.UseVisualStyleBackColor = false;
            this.rdoWhoCurrentMembers.CheckedChanged += new System.EventHandler(this.rdoWhoMembersOnly_CheckedChanged);
            // 
            // rdoWhoAllPeople
            // 
            this.rdoWhoAllPeople.AutoSize = true;
            this.rdoWhoAllPeople.BackColor = System.Drawing.Color.Transparent;
            this.rdoWhoAllPeople.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoWhoAllPeople.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoWhoAllPeople.Location = new System.Drawing.Point(22, 104);
            this.rdoWhoAllPeople.Margin = new System.Windows.Forms.Padding(4);
            this.rdoWhoAllPeople.Name = "rdoWhoAllPeople";
            this.rdoWhoAllPeople.Size = new System.Drawing.Size(83, 20);
            this.rdoWhoAllPeople.TabIndex = 3;
            this.rdoWhoAllPeople.Text = "Everyone";
            this.rdoWhoAllPeople.UseVisualStyleBackColor = false;
            this.rdoWhoAllPeople.CheckedChanged += new System.EventHandler(this.rdoWhoAllPeople_CheckedChanged);
            // 
            // lblListName
            // 
            this.lblListName.BackColor = System.Drawing.Color.Transparent;
            this.lblListName.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListName.ForeColor = System.Drawing.Color.Navy;
            this.lblListName.Location = new System.Drawing.Point(12, 10);
            this.lblListName.Name = "lblListName";
            this.lblListName.Size = new System.Drawing.Size(706, 34);
            this.lblListName.TabIndex = 0;
            this.lblListName.Text = "<list name>";
            this.lblListName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpOptions
            // 
            this.grpOptions.BackColor = System.Drawing.Color.Transparent;
            this.grpOptions.Controls.Add(this.cboAssignCategory);
            this.grpOptions.Controls.Add(this.chkAssignCategory);
            this.grpOptions.Controls.Add(this.dtpDate2);
            this.grpOptions.Controls.Add(this.chkAssignDates);
            this.grpOptions.Controls.Add(this.dtpDate1);
            this.grpOptions.Controls.Add(this.lblDate2Caption);
            this.grpOptions.Controls.Add(this.lblDate1Caption);
            this.grpOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOptions.Location = new System.Drawing.Point(320, 55);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(415, 139);
            this.grpOptions.TabIndex = 2;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // cboAssignCategory
            // 
            this.cboAssignCategory.BackColor = System.Drawing.Color.White;
            this.cboAssignCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAssignCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAssignCategory.ForeColor = System.Drawing.Color.Black;
            this.cboAssignCategory.FormattingEnabled = true;
            this.cboAssignCategory.Location = new System.Drawing.Point(167, 31);
            this.cboAssignCategory.Name = "cboAssignCategory";
            this.cboAssignCategory.Size = new System.Drawing.Size(217, 24);
            this.cboAssignCategory.TabIndex = 1;
            // 
            // chkAssignCategory
            // 
            this.chkAssignCategory.AutoSize = true;
            this.chkAssignCategory.BackColor = System.Drawing.Color.Transparent;
            this.chkAssignCategory.Checked = true;
            this.chkAssignCategory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAssignCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAssignCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAssignCategory.Location = new System.Drawing.Point(19, 32);
            this.chkAssignCategory.Name = "chkAssignCategory";
            this.chkAssignCategory.Size = new System.Drawing.Size(144, 20);
            this.chkAssignCategory.TabIndex = 0;
            this.chkAssignCategory.Text = "Assign this category";
            this.chkAssignCategory.UseVisualStyleBackColor = false;
            this.chkAssignCategory.EnabledChanged += new System.EventHandler(this.chkAssignCategory_EnabledChanged);
            // 
            // dtpDate2
            // 
            this.dtpDate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate2.Location = new System.Drawing.Point(287, 85);
            this.dtpDate2.MaxDate = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            this.dtpDate2.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtpDate2.Name = "dtpDate2";
            this.dtpDate2.Size = new System.Drawing.Size(111, 23);
            this.dtpDate2.TabIndex = 6;
            // 
            // chkAssignDates
            // 
            this.chkAssignDates.AutoSize = true;
            this.chkAssignDates.BackColor = System.Drawing.Color.Transparent;
            this.chkAssignDates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAssignDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAssignDates.Location = new System.Drawing.Point(19, 85);
            this.chkAssignDates.Name = "chkAssignDates";
            this.chkAssignDates.Size = new System.Drawing.Size(138, 20);
            this.chkAssignDates.TabIndex = 2;
            this.chkAssignDates.Text = "Assign these dates";
            this.chkAssignDates.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkAssignDates.UseVisualStyleBackColor = false;
            this.chkAssignDates.CheckedChanged += new System.EventHandler(this.chkAssignDates_CheckedChanged);
            this.chkAssignDates.Click += new System.EventHandler(this.chkAssignDates_Click);
            // 
            // dtpDate1
            // 
            this.dtpDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate1.Location = new System.Drawing.Point(167, 85);
            this.dtpDate1.MaxDate = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            this.dtpDate1.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtpDate1.Name = "dtpDate1";
            this.dtpDate1.Size = new System.Drawing.Size(111, 23);
            this.dtpDate1.TabIndex = 4;
            // 
            // lblDate2Caption
            // 
            this.lblDate2Caption.AutoSize = true;
            this.lblDate2Caption.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate2Caption.Location = new System.Drawing.Point(284, 69);
            this.lblDate2Caption.Name = "lblDate2Caption";
            this.lblDate2Caption.Size = new System.Drawing.Size(27, 14);
            this.lblDate2Caption.TabIndex = 5;
            this.lblDate2Caption.Text = "End";
            // 
            // lblDate1Caption
            // 
            this.lblDate1Caption.AutoSize = true;
            this.lblDate1Caption.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate1Caption.Location = new System.Drawing.Point(164, 69);
            this.lblDate1Caption.Name = "lblDate1Caption";
            this.lblDate1Caption.Size = new System.Drawing.Size(38, 14);
            this.lblDate1Caption.TabIndex = 3;
            this.lblDate1Caption.Text = "Begin";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Search_16x_24.bmp");
            this.imageList1.Images.SetKeyName(1, "SelectAll.bmp");
            this.imageList1.Images.SetKeyName(2, "SelectNone.bmp");
            this.imageList1.Images.SetKeyName(3, "Save_16x_24.bmp");
            this.imageList1.Images.SetKeyName(4, "StatusHelp_16x_24.bmp");
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.ImageList = this.imageList1;
            this.btnSave.Location = new System.Drawing.Point(770, 108);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 36);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnHelp.ForeColor = System.Drawing.Color.Black;
            this.btnHelp.ImageIndex = 4;
            this.btnHelp.ImageList = this.imageList1;
            this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHelp.Location = new System.Drawing.Point(810, 157);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(32, 32);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // frmM_ASTMassUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(897, 681);
            this.ControlBox = false;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlView2);
            this.Controls.Add(this.pnlView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmM_ASTMassUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activity / Skill / Spiritual Gift / Training  -  Mass Update";
            this.Load += new System.EventHandler(this.frmM_ASTMassUpdate_Load);
            this.grpListType.ResumeLayout(false);
            this.grpListType.PerformLayout();
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            this.pnlShow.ResumeLayout(false);
            this.pnlShow.PerformLayout();
            this.pnlView1.ResumeLayout(false);
            this.pnlView1.PerformLayout();
            this.pnlView2.ResumeLayout(false);
            this.pnlListboxCommands.ResumeLayout(false);
            this.grpWho.ResumeLayout(false);
            this.grpWho.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
        #endregion
    }
}
