/*
 * Merges one person (the source) into another (the receiving person) through a two-panel dialog.
 * The first panel lists every visible person as a source and, once one is picked, people with the
 * same last name as receivers; OK loads both rows into clsSS_Person objects by reflection, checks
 * the source's envelopes and lists differing fields in paired checklists. UpdateMain then writes
 * the chosen values to the receiving row, moves or combines the source's child rows, and hides the
 * source by setting its Sequence to 0. marrPersonArray carries the two people between these steps,
 * and lboChangedFields collects a log of changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using static BririMex.SS_DB;

namespace BririMex
{
    public partial class frmM_MergePerson : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed by reference to SS_UI.ProcessErrorDotNet in every catch block of this form, so
        /// the error handler can read and update it.
        /// </summary>
        private string mxmlAppInfo = string.Empty;
        /// <summary>
        /// Recorded as the acting user in the audit log entry that UpdatePerson writes after a
        /// merge.
        /// </summary>
        private string mstrUserID = string.Empty;
        /// <summary>
        /// Read once when the form is built. Most methods open their own connection with it, while
        /// UpdateMain opens one connection and hands it to every merge step.
        /// </summary>
        public string mstrConnectionString = SS_DB.GetConnectionString();
        /// <summary>
        /// Holds the two people being merged. Both objects are created anew on each click of OK, so
        /// slot mbytSourceRecord is the person to combine and slot mbytReceivingRecord the person
        /// to keep.
        /// </summary>
        private clsSS_Person[] marrPersonArray = new clsSS_Person[2];
        /// <summary>
        /// Several loops run i from 0 to 1 over marrPersonArray and treat i == 0 as the source and
        /// i == 1 as the receiving person, as UpdateActivitySkillTraining and
        /// ConvertMemberCodeIntoTextForUI do, so these two values must stay 0 and 1.
        /// </summary>
        public byte mbytSourceRecord = 0;
        /// <summary>
        /// Every UPDATE that writes merged data targets the row whose PersonID sits in this slot,
        /// and every move of child rows points them at that PersonID.
        /// </summary>
        public byte mbytReceivingRecord = 1;
        /// <summary>Deletes the source's single-person envelope once the merge is confirmed.</summary>
        private string mstrDeleteSourceEnvelopeSQL = string.Empty;

        /// <summary>
        /// Builds the controls, then fills the source list with every person whose Sequence is not
        /// 0. UpdatePerson sets the merged person's Sequence to 0, so a person already merged away
        /// never shows up again.
        /// </summary>
        public frmM_MergePerson(string xmlAppInfo, string strUserID)
        {
            this.mxmlAppInfo = xmlAppInfo;
            this.mstrUserID = strUserID;
            this.InitializeComponent();
            // The wait cursor covers the database read in the call below and is reset right after
            // it.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.SetupUI();
            // This query text must equal, character for character, the one
            // LoadDataIntoListBoxesForNameSelection compares against; any other text sends the
            // names to the receiving list instead of the source list.
            this.LoadDataIntoListBoxesForNameSelection("SELECT * FROM " + SS_DB.T_Person + " WHERE Sequence <> 0", false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #region Load Data into List boxes

        /// <summary>
        /// Fills the name list boxes from the given query.
        /// </summary>
        /// <param name="strSQLCommand"></param>
        /// <param name="bCannotFindDuplicate"></param>
        public void LoadDataIntoListBoxesForNameSelection(string strSQLCommand, bool bCannotFindDuplicate)
        {
            // Each row of the query becomes an SS_KeyValuePair whose Key is PersonID and whose
            // Value is the display name. Which list gets the rows is decided here, not by the
            // caller: only the exact all-people query with bCannotFindDuplicate false fills the
            // source list; every other query, and the all-people query with the flag set, fills
            // the receiving list. Neither list is cleared here, so callers clear first.
            try
            {
                StringBuilder strbSQLCommand = new StringBuilder();
                strbSQLCommand.Append(strSQLCommand);

                // The connection and reader are closed by the using blocks even when a row fails
                // part way.
                using (OleDbConnection cnn = new OleDbConnection(this.mstrConnectionString))
                {
                    cnn.Open();
                    OleDbCommand cmd = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            SS_Data.SS_KeyValuePair SSKVP = new SS_Data.SS_KeyValuePair();
                            // A PersonID that is null or not an int makes this cast throw; the
                            // catch below reports it, and the rows added before it stay in the
                            // list.
                            SSKVP.Key = (int)rdr["PersonID"];

                            StringBuilder strbName = new StringBuilder();

                            // The display name is built as LastName, NameSuffix, a comma,
                            // FirstName, MiddleName and the nickname in brackets, skipping empty
                            // parts. For LastName Doe, NameSuffix Jr, FirstName Jane, no middle
                            // name and nickname JJ it gives "Doe Jr, Jane (JJ)". Other code later
                            // reads the text before the first comma back as the last name.
                            if (this.CheckIfReaderStringIsNull("LastName", rdr) != String.Empty)
                                strbName.Append((rdr["LastName"].ToString()));

                            if (this.CheckIfReaderStringIsNull("NameSuffix", rdr) != String.Empty)
                                strbName.Append(" " + rdr["NameSuffix"].ToString());

                            if (this.CheckIfReaderStringIsNull("FirstName", rdr) != String.Empty)
                                strbName.Append(", " + rdr["FirstName"].ToString());

                            if (this.CheckIfReaderStringIsNull("MiddleName", rdr) != String.Empty)
                                strbName.Append(" " + rdr["MiddleName"].ToString());

                            // CheckIfReaderStringIsNull returns an empty string for DBNull, so
                            // Length > 0 is the same test as the comparisons with String.Empty
                            // above.
                            if (this.CheckIfReaderStringIsNull(SS_DB.F_Person_NickName, rdr).Length > 0)
                                strbName.Append(" (" + rdr[SS_DB.F_Person_NickName].ToString() + ")");

                            SSKVP.Value = strbName.ToString();

                            // add first string
                            if ((strSQLCommand.ToString() == ("SELECT * FROM " + SS_DB.T_Person + " WHERE Sequence <> 0")) && !bCannotFindDuplicate)
                            {
                                // Populate lboPersonSourceName
                                this.lboPersonSourceName.Items.Add(SSKVP);
                            }
                            else
                            {
                                // Populate lboPersonReceivingName
                                this.lboPersonReceivingName.Items.Add(SSKVP);
                            }
                            strbName.Clear();
                        }
                    }
                }

                // Tell both listboxes which fields to be displayed in, and which inside the items to use as the comparator.
                this.lboPersonSourceName.ValueMember = SS_Data.SS_KeyValue_KeyName;
                // The items are SS_KeyValuePair objects, so these member names tell the list which
                // property to show and which to treat as the item's value.
                this.lboPersonSourceName.DisplayMember = SS_Data.SS_KeyValue_ValueName;

                // Tell both listboxes which fields to be displayed in, and which inside the items to use as the comparator.
                this.lboPersonReceivingName.ValueMember = SS_Data.SS_KeyValue_KeyName;
                this.lboPersonReceivingName.DisplayMember = SS_Data.SS_KeyValue_ValueName;

                // Sort both of the listboxes alphabetically.
                this.lboPersonSourceName.Sorted = true;
                // Sorting is switched on after the items are in; once Sorted is true, items added
                // by later calls are placed in order as they arrive, so both lists read
                // alphabetically by display name, last name first.
                this.lboPersonReceivingName.Sorted = true;
            }
            catch (Exception ex)
            {
                // Errors are reported and not rethrown, so the caller carries on with whatever
                // rows were loaded before the failure.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
            }
        }// end of LoadDataIntoListBoxesForNameSelection()

        /// <summary>
        /// When the source person box has a name selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lboPersonSourceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a source resets the receiving side: it is refilled with people sharing the
            // source's last name, and OK is disabled until
            // lboPersonReceivingName_SelectedIndexChanged sees a new receiving choice.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // When the box was checked, unchecking it here runs chkMissingPerson_CheckedChanged,
            // which refills the receiving list for the new source; the Clear below comes
            // afterwards so those rows are not doubled.
            this.chkMissingPerson.Checked = false;
            this.chkMissingPerson.Enabled = true;
            // The box is enabled only once a source exists, because its handler needs the selected
            // source to rebuild the receiving list.
            this.chkMissingPerson.Text = " List all people";
            this.btnContinuetoResolveDifferences.Enabled = false;

            this.lboPersonReceivingName.Items.Clear();

            // The designer starts this list disabled; it becomes usable only after a source is
            // chosen.
            this.lboPersonReceivingName.Enabled = true;
            using (SS_Data.SS_KeyValuePair kvp = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
            {
                string strSQLCommandPerson2 = "";

                string strName = kvp.Value.ToString();
                string[] arrstrName = new string[2];
                arrstrName = strName.Split(',');
                string[] arrstrFullName = arrstrName[0].Split(' ');
                try
                {
                    using (OleDbConnection cnn = new OleDbConnection(this.mstrConnectionString))
                    {
                        cnn.Open();
                        // The last name is read from the table by PersonID rather than parsed from
                        // the display text, so a name suffix shown in the list does not get into
                        // the search.
                        OleDbCommand cmd = new OleDbCommand("SELECT LastName FROM Person WHERE PersonID = " + kvp.Key, cnn);
                        using (OleDbDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Double quotes in the name are doubled and QuoteIt wraps the
                                // result, so Doe becomes "Doe" in the SQL text. If the lookup
                                // returns no row, strSQLCommandPerson2 stays empty.
                                strSQLCommandPerson2 = ("SELECT * FROM " + SS_DB.T_Person + " WHERE LastName = " + QuoteIt(rdr["LastName"].ToString().Replace("\"", "\"\"")) + " AND Sequence <> 0");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is reported and the code after the finally block still runs with
                    // whatever query text was built.
                    SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                finally
                {
                    // The cursor is reset here even though LoadDataIntoListBoxesForNameSelection
                    // below does more reading.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

                // The receiving list starts grey in the designer; it turns white when it gets its
                // candidates.
                this.lboPersonReceivingName.BackColor = System.Drawing.Color.White;
                this.LoadDataIntoListBoxesForNameSelection(strSQLCommandPerson2, false);
                // The source shares its own last name, so the query returns it as well; this
                // Remove takes it out of the receiving list by the item's equality.
                this.lboPersonReceivingName.Items.Remove(kvp);
            }
        }// end of lboPersonSourceName_SelectedIndexChanged()


        /// <summary>
        /// Only ever enables OK; lboPersonSourceName_SelectedIndexChanged and the checked branch of
        /// chkMissingPerson_CheckedChanged turn it off again when the receiving list is rebuilt.
        /// </summary>
        private void lboPersonReceivingName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lboPersonReceivingName.SelectedItem != null)
            {
                this.btnContinuetoResolveDifferences.Enabled = true;
            }
        }// end of lboPersonReceivingName_SelectedIndexChanged()
        /// <summary>
        /// Makes each row pair act like two radio buttons: row i of the source list and row i of
        /// the receiving list describe the same field, and one of them should end up checked.
        /// ItemCheck fires before the new state is stored, so GetItemChecked still returns the old
        /// state. The row comes from SelectedIndex, which CheckOnClick puts on the clicked row, not
        /// from e.Index.
        /// </summary>
        private void lboPersonSourceDifferences_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int intIndex = -1;
            // Clearing the other list's selection makes its handler skip its own logic when
            // SetItemChecked below raises ItemCheck there, so the two handlers do not keep
            // toggling each other.
            this.lboPersonReceivingDifferences.SelectedIndex = intIndex;
            if (this.lboPersonSourceDifferences.SelectedIndex > intIndex)
            {
                intIndex = this.lboPersonSourceDifferences.SelectedIndex;
                // Traced with old states: receiving checked and source not means the user is
                // checking the source row, so the receiving row is unchecked; source checked and
                // receiving not means the user is unchecking the source row, so the receiving row
                // is checked. If both or neither were checked, the other list is left alone.
                if (this.lboPersonReceivingDifferences.GetItemChecked(intIndex) && !this.lboPersonSourceDifferences.GetItemChecked(intIndex))
                {
                    this.lboPersonReceivingDifferences.SetItemChecked(intIndex, false);
                }
                else if (this.lboPersonSourceDifferences.GetItemChecked(intIndex) && !this.lboPersonReceivingDifferences.GetItemChecked(intIndex))
                {
                    this.lboPersonReceivingDifferences.SetItemChecked(intIndex, true);
                }
            }
            // The nested ItemCheck call on the other list clears this list's selection at its
            // start, so the row is selected again here.
            this.lboPersonSourceDifferences.SelectedIndex = intIndex;

        }

        /// <summary>
        /// Mirror of lboPersonSourceDifferences_ItemCheck with the two lists swapped; the same
        /// traced cases apply with source and receiving exchanged.
        /// </summary>
        private void lboPersonReceivingDifferences_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int intIndex = -1;
            this.lboPersonSourceDifferences.SelectedIndex = intIndex;
            if (this.lboPersonReceivingDifferences.SelectedIndex > intIndex)
            {
                intIndex = this.lboPersonReceivingDifferences.SelectedIndex;
                if (this.lboPersonSourceDifferences.GetItemChecked(intIndex) && !this.lboPersonReceivingDifferences.GetItemChecked(intIndex))
                {
                    this.lboPersonSourceDifferences.SetItemChecked(intIndex, false);
                }
                else if (this.lboPersonReceivingDifferences.GetItemChecked(intIndex) && !this.lboPersonSourceDifferences.GetItemChecked(intIndex))
                {
                    this.lboPersonSourceDifferences.SetItemChecked(intIndex, true);
                }
            }
            this.lboPersonReceivingDifferences.SelectedIndex = intIndex;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // OK is enabled only after a receiving name is selected, and the receiving list is
            // filled only after a source is chosen, so both lists normally have a selection here.
            if ((this.lboPersonSourceName.SelectedItem.ToString() != "") || (this.lboPersonReceivingName.SelectedItem.ToString() != ""))
            {
                // this one is for the first panel
                this.lboPersonSourceName.TabStop = false;
                this.lboPersonReceivingName.TabStop = false;
                this.btnContinuetoResolveDifferences.TabStop = false;
                this.btnExitApplicationPanelSelectName.TabStop = false;
                this.chkMissingPerson.TabStop = false;
                // this one is for the second panel
                this.lboPersonSourceDifferences.TabStop = true;
                this.lboPersonReceivingDifferences.TabStop = true;
                this.btnGoBack.TabStop = true;
                this.btnCloseApplicationPanel2.TabStop = true;
                this.btnFinishMerge.TabStop = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // New objects on every OK, so values from an earlier Back and OK do not linger;
                // AssignDataFieldsToObjects only sets properties whose columns hold data, and
                // unset ones keep their defaults.
                clsSS_Person objSource = new clsSS_Person();
                clsSS_Person objReceiving = new clsSS_Person();
                marrPersonArray[mbytSourceRecord] = objSource;
                marrPersonArray[mbytReceivingRecord] = objReceiving;
                // GetPersonID must run first: AssignDataFieldsToObjects and the envelope check
                // both look rows up by the PersonIDs it stores.
                this.GetPersonID();
                bool bCanBeMerged = false;
                using (OleDbConnection cnn = new OleDbConnection(this.mstrConnectionString))
                {
                    cnn.Open();
                    // Loading the rows before the envelope check is also what gives the
                    // blocked-merge message below the source's Sex value.
                    this.AssignDataFieldsToObjects(cnn);
                    // This check marks the source's single-person envelope for deletion when
                    // the merge runs.
                    bCanBeMerged = this.CheckIfSourcePersonHasAnEnvelopeInContributions(cnn);

                }
                // When the merge is blocked nothing is written, the message explains why, and the
                // user stays on the first panel.
                if (bCanBeMerged)
                {
                    // With no conflicting fields the second panel is never shown: the confirmation
                    // box appears and the merge runs at once. Otherwise the first panel is sent
                    // back so the second shows, Apply is enabled, and btnApply_Click finishes the
                    // merge.
                    this.FillChecklistsToResolveDifferences();

                    //Check to see if any conflicting information is present between the two people.
                    //if none, proceed with merge.
                    if (this.lboPersonReceivingDifferences.Items.Count == 0)
                    {
                        if (this.SanityCheckBeforeMergeOccurs() == true)
                        {
                            List<String> lstDatabaseColumnNames = new List<String>();
                            lstDatabaseColumnNames = this.GetDatabaseFields();
                            // Properties are read from the source object's type; both slots hold
                            // clsSS_Person, so the same array serves both people in UpdateMain.
                            PropertyInfo[] arrPropertyArray = marrPersonArray[mbytSourceRecord].GetType().GetProperties();
                            this.UpdateMain(lstDatabaseColumnNames, arrPropertyArray);
                        }
                    }// if no conflicting information was found, proceed with merging.
                    else // else conflicting information was found..
                    {
                        // OK is disabled while the resolve panel is in front; btnGoBack_Click
                        // enables it again.
                        this.btnContinuetoResolveDifferences.Enabled = false;
                        this.btnFinishMerge.Enabled = true;
                        // Both panels fill the form at the same place; sending the selection panel
                        // back reveals the resolve panel.
                        this.pnlSelectDuplicate.SendToBack();
                        System.Windows.Forms.MessageBox.Show("Conflicting information was found! Please select the checkboxes with the most correct information.", "Conflicting information found...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }// if they can NOT be merged, i.e. person has an envelope in contributions..
                else
                {
                    using (SS_Data.SS_KeyValuePair kvp = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
                    {
                        // The two messages differ only in he or she, chosen by whether Sex is
                        // exactly "M"; any other value gets the she wording.
                        if (this.marrPersonArray[mbytSourceRecord].Sex.ToString() == "M")
                        {
                            System.Windows.Forms.MessageBox.Show(QuoteIt(kvp.Value.ToString()) + " cannot be combined until you run \"Combine Contributions for 2 Envelopes\" in the Contributions module!" + "\n\n(If " + QuoteIt(kvp.Value.ToString()) + " has a joint envelope with another person, he must be removed from that envelope.)", "The utility cannot continue!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(QuoteIt(kvp.Value.ToString()) + " cannot be combined until you run \"Combine Contributions for 2 Envelopes\" in the Contributions module!" + "\n\n(If " + QuoteIt(kvp.Value.ToString()) + " has a joint envelope with another person, she must be removed from that envelope.)", "The utility cannot continue!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        } // end of btnContinue_Click

        private void btnApply_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            bool bAllChecked = true;
            // Every row pair must have exactly one box checked. Traced: source unchecked with
            // receiving checked passes; both unchecked or both checked fails. With the defaults
            // set by FillChecklistsToResolveDifferences, where every receiving row is checked, the
            // test passes unless the user made some pair both or neither.
            for (int i = 0; i < this.lboPersonSourceDifferences.Items.Count; i++)
            {
                if ((!this.lboPersonSourceDifferences.GetItemChecked(i) && !this.lboPersonReceivingDifferences.GetItemChecked(i)) || (this.lboPersonSourceDifferences.GetItemChecked(i) && this.lboPersonReceivingDifferences.GetItemChecked(i)))
                {
                    bAllChecked = false;
                }
            }
            if (bAllChecked)
            {
                // Declining the confirmation leaves the resolve panel as it was, so the user can
                // change the choices or go back.
                if (this.SanityCheckBeforeMergeOccurs())
                {
                    List<String> lstDatabaseColumnNames = new List<String>();
                    lstDatabaseColumnNames = this.GetDatabaseFields();
                    PropertyInfo[] arrPropertyArray = marrPersonArray[mbytSourceRecord].GetType().GetProperties();
                    // UpdatePerson later reads the checklists again to learn which side was chosen
                    // for each field.
                    this.UpdateMain(lstDatabaseColumnNames, arrPropertyArray);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("One and ONLY one checkbox for each category must be checked!", "Utility failed to complete!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }// end of btnApply_Click()

        private void btnExitApplication_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. The value is OK, the same value a
            // finished merge sets, so the result alone does not tell a cancel from a merge.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Back keeps the loaded person objects and the resolve lists; pressing OK again rebuilds
        /// both from the database.
        /// </summary>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            this.btnFinishMerge.Enabled = false;
            this.btnContinuetoResolveDifferences.Enabled = true;
            // This one is for the first panel
            this.lboPersonSourceName.TabStop = true;
            this.lboPersonReceivingName.TabStop = true;
            this.btnContinuetoResolveDifferences.TabStop = true;
            this.btnExitApplicationPanelSelectName.TabStop = true;
            this.chkMissingPerson.TabStop = true;
            // This one is for the second panel
            this.lboPersonSourceDifferences.TabStop = false;
            this.lboPersonReceivingDifferences.TabStop = false;
            this.btnGoBack.TabStop = false;
            this.btnCloseApplicationPanel2.TabStop = false;
            this.btnFinishMerge.TabStop = false;
            // Sending the resolve panel back brings the selection panel to the front again, with
            // the earlier choices still selected.
            this.pnlResolveDifferences.SendToBack();
        }

        private void btnCloseApplicationPanel2_Click(object sender, EventArgs e)
        {
            // Also closes the dialog with OK. As the form's CancelButton, this button is also what
            // Escape triggers.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void sanityCheckBeforeUtilityExecutionEvent(object sender, EventArgs e)
        {
            // Runs on Shown, so the backup warning appears once the dialog is on screen; answering
            // No closes the dialog before anything is chosen.
            this.SanityCheckBeforeUtilityBegins();
        }

        // This is necessary if the user wishes to combine one Person with someone the utility did not find in its search.
        private void chkMissingPerson_CheckedChanged(object sender, EventArgs e)
        {
            // Checked lists every visible person as a possible receiver, for a duplicate whose
            // last name differs; unchecked goes back to the same-last-name list for the selected
            // source.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (this.chkMissingPerson.Checked)
            {
                this.btnContinuetoResolveDifferences.Enabled = false;
                this.lboPersonReceivingName.Items.Clear();
                string strSQLCommand = "SELECT * FROM " + SS_DB.T_Person + " WHERE Sequence <> 0";
                // The true flag sends the all-people query to the receiving list instead of the
                // source list.
                this.LoadDataIntoListBoxesForNameSelection(strSQLCommand, true);
                this.lboPersonReceivingName.Enabled = true;
            }
            else if (!this.chkMissingPerson.Checked)
            {
                this.lboPersonReceivingName.Items.Clear();
                using (SS_Data.SS_KeyValuePair kvp = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
                {
                    string[] arrstrName = new string[2];
                    string strName = kvp.Value.ToString();
                    arrstrName = strName.Split(',');
                    // Here the last name is taken from the display text: the part before the first
                    // comma, so "Van Dyke, John" gives Van Dyke.
                    string strSQLCommand = "SELECT * FROM " + SS_DB.T_Person + " WHERE LastName = " + QuoteIt(((arrstrName[0].ToString()).Replace(",", "")).Replace("\"", "\"\"")) + " AND Sequence <> 0";
                    this.lboPersonReceivingName.BackColor = System.Drawing.Color.White;
                    // As in lboPersonSourceName_SelectedIndexChanged, the receiving list is
                    // refilled and the source entry is taken out of it by equality.
                    this.LoadDataIntoListBoxesForNameSelection(strSQLCommand, false);
                    this.lboPersonReceivingName.Items.Remove(kvp);
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }// end of chkMissingPerson_CheckedChanged()
        #endregion

        #region Utility Specific Methods

        /// <summary>
        /// sets values in the objects for the columns in personID
        /// </summary>
        public bool GetPersonID()
        {
            try
            {
                // Copies the Key of each selected list item into the PersonID of its slot. With no
                // selection the cast yields null and the property access throws; the catch reports
                // it and the method returns false.
                using (SS_Data.SS_KeyValuePair RB = (SS_Data.SS_KeyValuePair)this.lboPersonReceivingName.SelectedItem)
                {
                    this.marrPersonArray[this.mbytReceivingRecord].PersonID = RB.Key;
                }
                using (SS_Data.SS_KeyValuePair SB = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
                {
                    this.marrPersonArray[this.mbytSourceRecord].PersonID = SB.Key;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        }// end of GetPersonID()

        /// <summary>
        /// Asks the OLE DB provider for the Columns schema of the person table. The returned names
        /// decide which clsSS_Person properties are read from and written to the database. On
        /// failure it returns null, not an empty list.
        /// </summary>
        public List<String> GetDatabaseFields()
        {
            // Constructs a list of strings containing the database fields.
            List<String> lstDatabaseColumnNames = new List<String>();
            try
            {
                String[] restrictions = new String[4];
                // The Columns restrictions are catalog, schema, table name and column name in that
                // order; null leaves an entry unfiltered, so only the table is fixed.
                restrictions = new String[] { null, null, SS_DB.T_Person, null };
                StringBuilder strbSQLCommand = new StringBuilder();
                using (OleDbConnection cnn = new OleDbConnection(this.mstrConnectionString))
                {
                    cnn.Open();
                    DataTable dtColumns = cnn.GetSchema("Columns", restrictions);
                    for (int i = 0; i < dtColumns.Rows.Count; i++)
                    {
                        // Column 3 of each schema row is COLUMN_NAME.
                        String nes = dtColumns.Rows[i][3].ToString();
                        lstDatabaseColumnNames.Add(nes);
                    }

                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return null;
            }
            return lstDatabaseColumnNames;
        } // End of GetDatabaseFields()

        /// <summary>
        /// This decides, as far as envelopes go, whether the source may be merged, and it may
        /// mark a Contributor row for deletion. The first Contributor row that mentions the source
        /// decides the result. If the source is Person2 on any envelope, the result is false. If
        /// the source is Person1 with a partner, the result is false. If the source is Person1
        /// alone, the result is true only when no contribution, summary, recurring offering, pledge
        /// or offering uses that envelope, and then the envelope row is deleted when the merge runs. If no row
        /// mentions the source, the result is true.
        /// </summary>
        public bool CheckIfSourcePersonHasAnEnvelopeInContributions(OleDbConnection cnn)
        {
            bool bAllowCombination = true;
            // Cleared first so a blocked check, or a second pass after Back, never leaves an
            // earlier DELETE for UpdateMain to run.
            this.mstrDeleteSourceEnvelopeSQL = string.Empty;
            try
            {
                StringBuilder strbPerson = new StringBuilder();
                strbPerson.Clear();
                // Reads the whole Contributor table and compares IDs as text, so the first row
                // naming the source decides the result; rows arrive in whatever order the provider
                // returns them.
                strbPerson.Append("SELECT * FROM " + T_Contributor);
                OleDbCommand cmdSource = new OleDbCommand(strbPerson.ToString(), cnn);
                using (OleDbDataReader rdr1 = cmdSource.ExecuteReader())
                {
                    while (rdr1.Read())
                    {
                        if (rdr1["Person2ID"].ToString() == this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString())
                        {
                            return false; // No action need to fix this situation.
                            // The user needs to run Contributions->Combine Contributions with Envelopes.
                        }

                        //If a person has a valid envelope number (not for Young People/Person 1,2 is 0), allow combination.
                        //First check to see if envelope number is being used elsewhere.
                        if (rdr1["Person1ID"].ToString() == this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() && int.Parse(rdr1["Person2ID"].ToString()) == 0)
                        {
                            // The envelope number is needed only for the Offering check, which
                            // matches by envelope rather than by person.
                            int intEnvelope = int.Parse(rdr1[SS_DB.F_Contributions_Envelope].ToString());
                            bool bContributionMatch = true;
                            List<String> lstTables = new List<string>();
                            lstTables.Add(SS_DB.T_Contribution);
                            lstTables.Add(SS_DB.T_ContributorSummary);
                            lstTables.Add(SS_DB.T_recurrent_offering);
                            lstTables.Add(SS_DB.T_Pledge);
                            foreach (string item in lstTables)
                            {
                                // Any row in the contribution, summary, recurring offering or
                                // pledge tables with the source as Person1 blocks the merge, no
                                // matter which envelope it belongs to.
                                OleDbCommand cmdCheckForOtherContributions = new OleDbCommand("SELECT Person1ID FROM " + item + " WHERE Person1ID = " + rdr1["Person1ID"].ToString(), cnn);
                                using (OleDbDataReader rdr2 = cmdCheckForOtherContributions.ExecuteReader())
                                {
                                    while (rdr2.Read())
                                    {
                                        return false; // the MergePersonUtility cannot delete this Person 1's envelope from the Contributor table because
                                        // contributions are recorded under it.
                                    }
                                }
                            }

                            // Offering rows are matched by envelope number, and the whole table is
                            // scanned in code row by row.
                            OleDbCommand cmdCheckForOtherOfferings = new OleDbCommand("SELECT Envelope FROM " + SS_DB.T_Offering, cnn);
                            using (OleDbDataReader rdr3 = cmdCheckForOtherOfferings.ExecuteReader())
                            {
                                while (rdr3.Read())
                                {
                                    if (intEnvelope == int.Parse(rdr3["Envelope"].ToString()))
                                    {
                                        return false; // if this envelopeID is being used in Offering, then deny combination.
                                    }
                                }
                            }
                            // The envelope is deleted by UpdateMain, once the user has confirmed
                            // the merge.
                            this.mstrDeleteSourceEnvelopeSQL = "DELETE * FROM Contributor WHERE Person1ID = " + rdr1["Person1ID"].ToString();
                            // bContributionMatch is set to true above and never changed, so
                            // reaching here allows the merge.
                            return bContributionMatch;
                        }
                        else if ((rdr1["Person1ID"].ToString() == this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() && int.Parse(rdr1["Person2ID"].ToString()) > 0)) // person has a joint envelope, deny combination
                        {
                            return false;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                // Envelopes that could not be checked block the merge.
                bAllowCombination = false;
            }
            return bAllowCombination;
        }// end of CheckIfSourcePersonHasAnEnvelopeInContributions()

        /// <summary>
        /// Fills both person objects from their rows by reflection: each clsSS_Person property
        /// whose name is also a column is set from that column, unless the value is DBNull or
        /// blank. A value is copied only when its runtime type matches the type in the property's
        /// text, so a property keeps its default when the types differ. i runs over slot 0 then
        /// slot 1.
        /// </summary>
        public bool AssignDataFieldsToObjects(OleDbConnection cnn)
        {
            try
            {
                PropertyInfo[] arrPropertyArray = marrPersonArray[mbytSourceRecord].GetType().GetProperties();
                List<String> lstDatabaseColumnNames = new List<String>();
                lstDatabaseColumnNames = this.GetDatabaseFields();
                for (int i = 0; i < 2; i++)
                {
                    StringBuilder strbPerson = new StringBuilder();
                    strbPerson.Clear();
                    // PersonID was set by GetPersonID; the query returns at most the row for that
                    // ID.
                    strbPerson.Append("SELECT * FROM " + T_Person + " WHERE PersonID = " + marrPersonArray[i].PersonID.ToString());
                    OleDbCommand cmdPerson = new OleDbCommand(strbPerson.ToString(), cnn);
                    using (OleDbDataReader rdrPerson = cmdPerson.ExecuteReader())
                    {
                        while (rdrPerson.Read())
                        {
                            foreach (PropertyInfo prp in arrPropertyArray)
                            {
                                if (lstDatabaseColumnNames.Contains(prp.Name))
                                {
                                    // Blank strings count as no value, so a field holding only
                                    // spaces stays unset and is later treated as empty by
                                    // FillChecklistsToResolveDifferences and UpdatePerson.
                                    if (!rdrPerson.IsDBNull(rdrPerson.GetOrdinal(prp.Name)) && rdrPerson[prp.Name].ToString().Trim() != "") // verify that the database column isn't equal to Null or empty
                                    {
                                        // prp.ToString() gives the property's type and its name
                                        // separated by a space; the branches below compare that
                                        // type with the column value's type name.
                                        string fieldName = prp.ToString();
                                        string columnName = rdrPerson[prp.Name].GetType().ToString();
                                        // Eliminates that precursor "System." from the returned type of the fields in the reader
                                        string strSystemColumnName = columnName.Replace("System.", string.Empty);
                                        // If the property text contains Int and so does the
                                        // value's type name, both reduce to "Int" and the
                                        // comparison matches, so this comparison does not tell
                                        // Int16, Int32 and similar apart.
                                        if (fieldName.Contains("Int"))
                                        {
                                            fieldName = "Int";
                                            if (columnName.Contains("Int")) columnName = "Int";
                                            if (fieldName == columnName || fieldName == strSystemColumnName)
                                            {
                                                prp.SetValue(((clsSS_Person)marrPersonArray[i]), rdrPerson[prp.Name], null);
                                            }
                                        }
                                        else if (fieldName.Contains("DateTime"))
                                        {
                                            // A DateTime property needs the value's type name to
                                            // be DateTime, with or without the System. prefix.
                                            fieldName = "DateTime";
                                            if (fieldName == columnName || fieldName == strSystemColumnName)
                                            {
                                                prp.SetValue(((clsSS_Person)marrPersonArray[i]), rdrPerson[prp.Name], null);
                                            }
                                        }
                                        else
                                        {
                                            // Other types: either token of the property text is
                                            // compared with the value's type name, full or short.
                                            // Whichever form the type token takes, System.String
                                            // or String, it matches a System.String value because
                                            // both names are tried.
                                            string[] arrstrFieldName = fieldName.Split(' ');
                                            if (arrstrFieldName[0].ToString() == columnName || arrstrFieldName[1].ToString() == columnName || arrstrFieldName[0] == strSystemColumnName.ToString() || arrstrFieldName[1] == strSystemColumnName.ToString())
                                            {
                                                prp.SetValue(((clsSS_Person)marrPersonArray[i]), rdrPerson[prp.Name], null);
                                            }
                                        }
                                    }
                                }// end of verification

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of AssignDataFieldsToObjects()

        /// <summary>
        /// adds the differing fields to the list boxes and checks the items of the receiving person.
        /// </summary>
        public bool FillChecklistsToResolveDifferences()
        {
            try
            {
                // Both lists are rebuilt on every OK, and rows are only ever added in pairs, so
                // row i in one list always describes the same field as row i in the other.
                this.lboPersonSourceDifferences.Items.Clear();
                this.lboPersonReceivingDifferences.Items.Clear();
                List<String> lstDatabaseColumnNames = new List<String>();
                lstDatabaseColumnNames = this.GetDatabaseFields();

                PropertyInfo[] propertyArray = marrPersonArray[mbytSourceRecord].GetType().GetProperties();
                // These label texts also go into the audit log entry written by UpdatePerson.
                this.lblSourcePersonRecords.Text = this.marrPersonArray[this.mbytSourceRecord].FirstName + " " + this.marrPersonArray[this.mbytSourceRecord].LastName;
                this.lblReceivingPersonRecords.Text = this.marrPersonArray[this.mbytReceivingRecord].FirstName + " " + this.marrPersonArray[this.mbytReceivingRecord].LastName;
                foreach (PropertyInfo info in propertyArray)
                {
                    // A field is compared only when both people hold a non-blank value; if either
                    // lacks it, no row is shown, and UpdatePerson later fills the gap from the
                    // source without asking.
                    if (info.GetValue(marrPersonArray[mbytReceivingRecord], null) != null && info.GetValue(marrPersonArray[mbytSourceRecord], null) != null)
                    {
                        string strFObjectValueString = info.GetValue(marrPersonArray[mbytSourceRecord], null).GetType().ToString(); // GetType() returns type of Object being stored
                        if (info.GetValue(marrPersonArray[mbytReceivingRecord], null).ToString().Trim() != "" && info.GetValue(marrPersonArray[mbytSourceRecord], null).ToString().Trim() != "")
                        {
                            string strPropertyName = info.Name;
                            // IDs, Sequence, photo data, revision times, sync flags, the note link
                            // and the grade numbers are never offered; grade numbers follow their
                            // grade text in ModifyGradeAndGradeNumberSimultaneously instead.
                            if (!(strPropertyName == "PersonID") && !(strPropertyName == SS_DB.F_Person_Sequence) && !(strPropertyName == SS_DB.F_Person_CreationDateTime) && !(strPropertyName == SS_DB.F_Person_LastSSUnitePush) && !(strPropertyName == SS_DB.F_Person_PhotoFileName) && !(strPropertyName == "HouseID") && !(strPropertyName == SS_DB.F_Person_IDType) && !(strPropertyName == SS_DB.F_Person_SSUnitePushRequired) && !(strPropertyName == SS_DB.F_Person_IsWebSyncRequired) && !(strPropertyName == SS_DB.F_Person_NoteID) && !(strPropertyName == SS_DB.F_Person_PhotoDesc) && !(strPropertyName == SS_DB.F_Person_PhotoDate) && !(strPropertyName == SS_DB.F_Person_HasAttachment) && !(strPropertyName == SS_DB.F_Person_DefaultImageSize) && !(strPropertyName == SS_DB.F_Person_GradeNumber) && !(strPropertyName == SS_DB.F_Person_SundaySchoolGradeNumber) && !(strPropertyName == SS_DB.F_Person_RevisionDateTime))
                            {
                                // MemberCode is tested before the zero filter below, so a code of
                                // 0 still produces a row pair.
                                if (strPropertyName == SS_DB.F_Person_MemberCode)
                                {
                                    // member codes are shown as text
                                    this.ConvertMemberCodeIntoTextForUI(info.GetValue(this.marrPersonArray[this.mbytReceivingRecord], null).ToString(), info.GetValue(this.marrPersonArray[this.mbytSourceRecord], null).ToString());
                                }
                                else if (strFObjectValueString != "System.Boolean" && info.GetValue(marrPersonArray[mbytReceivingRecord], null).ToString() != "0" && info.GetValue(marrPersonArray[mbytSourceRecord], null).ToString() != "0" && lstDatabaseColumnNames.Contains(strPropertyName) && info.GetValue(marrPersonArray[mbytReceivingRecord], null).ToString() != info.GetValue(marrPersonArray[mbytSourceRecord], null).ToString())
                                {
                                    // Other fields give a row pair only when the value is not
                                    // Boolean, neither value is "0", the property is a real column
                                    // and the texts differ. Example: a City property with source
                                    // "Springfield" and receiving "Shelbyville" gives rows "City:
                                    // Springfield" and "City: Shelbyville". Booleans never appear
                                    // because UpdatePerson combines them on its own.
                                    this.lboPersonSourceDifferences.Items.Add(this.AddSpacesBeforeEveryCapitalLetter(strPropertyName) + ": " + info.GetValue(marrPersonArray[mbytSourceRecord], null));
                                    this.lboPersonReceivingDifferences.Items.Add(this.AddSpacesBeforeEveryCapitalLetter(strPropertyName) + ": " + info.GetValue(marrPersonArray[mbytReceivingRecord], null));
                                }
                            }// end of if statement
                        }
                    }
                }// end of foreach loop
                // Every receiving row starts checked, so applying without changes keeps the
                // receiving person's values and passes the one-per-row test in btnApply_Click.
                for (int j = 0; j < this.lboPersonSourceDifferences.Items.Count; j++)
                {
                    this.lboPersonReceivingDifferences.SetItemChecked(j, true);
                }
            }// end of try statement
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        }// end of FillChecklistsToResolveDifferences()
        public bool UpdateMain(List<String> lstColumnNames, PropertyInfo[] arrProperties)
        {
            try
            {
                // All steps share one connection and run without a transaction. Each step catches
                // and reports its own errors and returns false; the first failure stops the merge,
                // with no success message and the dialog left open.
                using (OleDbConnection cnn = new OleDbConnection(this.mstrConnectionString))
                {
                    cnn.Open();
                    // The envelope DELETE prepared by
                    // CheckIfSourcePersonHasAnEnvelopeInContributions runs first, before any
                    // person data changes; an exception from it goes to the catch below and no
                    // later step runs.
                    if (this.mstrDeleteSourceEnvelopeSQL.Length > 0)
                        new OleDbCommand(this.mstrDeleteSourceEnvelopeSQL, cnn).ExecuteNonQuery();
                    if (!this.UpdatePerson(lstColumnNames, arrProperties, cnn)) return false;
                    // Activities, skills and trainings share one routine, given the table and the
                    // column that names each item.
                    if (!this.UpdateActivitySkillTraining(SS_DB.T_Activity, SS_DB.F_Activity_Name, cnn)) return false;
                    if (!this.UpdateActivitySkillTraining(SS_DB.T_Skill, SS_DB.F_Skill_Name, cnn)) return false;
                    if (!this.UpdateActivitySkillTraining(SS_DB.T_Training, SS_DB.F_Training_Name, cnn)) return false;
                    // Visits and deaths are linked by ID together with IDType "P" rather than by
                    // PersonID.
                    if (!this.UpdateVisitsDeaths(SS_DB.T_Visit, cnn)) return false;
                    if (!this.UpdateVisitsDeaths(SS_DB.T_Death, cnn)) return false;
                    if (!this.UpdateAttendance(cnn)) return false;
                    // Links from vendors, scheduler contacts and AR accounts to the source are set
                    // to 0, not moved to the receiving person.
                    if (!this.RemoveLinksFromVendorsSchedulerARAccount(cnn, SS_DB.T_Vendor, "PersonID")) return false;
                    if (!this.RemoveLinksFromVendorsSchedulerARAccount(cnn, SS_DB.T_SchedulerContact, "PersonID")) return false;
                    if (!this.RemoveLinksFromVendorsSchedulerARAccount(cnn, SS_DB.T_ARAccount, SS_DB.F_SS_ID)) return false;
                }
            }
            catch (Exception ex)
            {
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            // Reached only when every step returned true; the success box comes first, then
            // setting DialogResult closes the dialog.
            this.ShowSuccessString();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            return true;
        } // end of UpdateMain()

        public bool UpdatePerson(List<String> lstColumnNames, PropertyInfo[] arrProperties, OleDbConnection cnn)
        {
            try
            {
                // Writes merged values into the receiving row one column at a time, then merges
                // the person notes, stamps the revision time, hides the source and logs the merge.
                // A blank source value leaves the receiving value alone; a Boolean becomes true if
                // either person has true; for other fields the user's checked row decides, and
                // with no row the source value is written. Each change is logged to
                // lboChangedFields as old --> new.
                foreach (PropertyInfo prop in arrProperties)
                {
                    if (lstColumnNames.Contains(prop.Name))
                    {
                        Object objValueSource = prop.GetValue(this.marrPersonArray[this.mbytSourceRecord], null);
                        Object objValueReceiving = prop.GetValue(this.marrPersonArray[this.mbytReceivingRecord], null);
                        Object objFinalValue = null;
                        // A null or blank source value means nothing is written for this column,
                        // so the receiving value stays.
                        if (!this.CheckIfObjectIsNullOrEmpty(objValueSource))
                        {
                            String fieldName = prop.Name.ToString();
                            String strObjectValueString = objValueSource.GetType().ToString(); // GetType() returns type of Object being stored
                            String strObjValueSource = objValueSource.ToString();
                            // bytChosenPerson stays the source slot unless the receiving row is
                            // checked below.
                            byte bytChosenPerson = this.mbytSourceRecord;
                            if (strObjectValueString == "System.Boolean")
                            {
                                // Booleans are ORed: source False with receiving True writes true;
                                // both False write False again.
                                if (strObjValueSource == "True" || objValueReceiving.ToString() == "True")
                                {
                                    objValueSource = true;
                                }
                            } // End of converting byte to bool
                            else
                            {
                                // NoteID is never written by the generic UPDATE below; the two
                                // notes are merged once by CombineNoteFields after the loop.
                                if (fieldName == SS_DB.F_Person_NoteID)
                                {
                                    continue;
                                }
                                // These columns are never copied from the source; neither is any
                                // field whose source value is "0", except MemberCode, where 0 is a
                                // real code.
                                if (fieldName == "PersonID" || fieldName == "HouseID" || fieldName == SS_DB.F_Person_PhotoFileName || fieldName == SS_DB.F_Person_CreationDateTime || fieldName == SS_DB.F_Person_IDType || fieldName == SS_DB.F_Person_Sequence || fieldName == SS_DB.F_Person_PhotoDesc || fieldName == SS_DB.F_Person_PhotoDate || fieldName == SS_DB.F_Person_HasAttachment || fieldName == SS_DB.F_Person_DefaultImageSize || fieldName == SS_DB.F_Person_SundaySchoolGradeNumber || fieldName == SS_DB.F_Person_GradeNumber || fieldName == SS_DB.F_Person_RevisionDateTime || (objValueSource.ToString() == "0" && fieldName != SS_DB.F_Person_MemberCode))
                                {
                                    continue;
                                }
                                // Checks to see which option was chosen by the user in the UI.
                                for (Int32 i = 0; i < this.lboPersonReceivingDifferences.Items.Count; i++)
                                {
                                    // The user's choice is found by removing spaces from each
                                    // row's text and matching the field name before its colon.
                                    // This undoes AddSpacesBeforeEveryCapitalLetter: "Photo File
                                    // Name: x" becomes "PhotoFileName:x".
                                    if (this.lboPersonReceivingDifferences.Items[i].ToString().Replace(" ", "").StartsWith(fieldName + ":"))
                                    {
                                        // The checked side wins; btnApply_Click has already made
                                        // sure exactly one side of each pair is checked.
                                        if (this.lboPersonReceivingDifferences.GetItemChecked(i))
                                        {
                                            objFinalValue = prop.GetValue(this.marrPersonArray[this.mbytReceivingRecord], null);
                                            // bytChosenPerson indexes marrPersonArray directly. It
                                            // stays the source record when no row matched, and the
                                            // grade-number copy uses it.
                                            bytChosenPerson = this.mbytReceivingRecord;
                                        }
                                        else if (this.lboPersonSourceDifferences.GetItemChecked(i))
                                        {
                                            objFinalValue = prop.GetValue(this.marrPersonArray[this.mbytSourceRecord], null);
                                            bytChosenPerson = this.mbytSourceRecord;
                                        }
                                    }
                                }
                            }// End of Else
                            // objFinalValue stays null when the field had no row, which happens
                            // when the values were equal or either was empty; then the source
                            // value goes through. Example: receiving City empty and source
                            // "Springfield" writes Springfield and logs City: *Nothing* -->
                            // Springfield.
                            if (objFinalValue != null)
                            {
                                // When the chosen value equals the receiving value, nothing is
                                // written and nothing logged.
                                if (objValueReceiving.ToString() == objFinalValue.ToString()) continue;
                                objValueSource = objFinalValue;
                            }
                            // Grade text and its number are written together by
                            // ModifyGradeAndGradeNumberSimultaneously, which uses bytChosenPerson
                            // to pick whose number goes with the chosen grade.
                            if (fieldName == SS_DB.F_Person_CurrentGrade || fieldName == SS_DB.F_Person_SundaySchoolGrade)
                            {
                                this.ModifyGradeAndGradeNumberSimultaneously(objValueSource.ToString(), bytChosenPerson, fieldName, cnn);
                            }
                            else
                            {
                                StringBuilder strbSQLCommand = new StringBuilder();

                                strbSQLCommand.Clear();
                                // The column name comes from the property name, which
                                // GetDatabaseFields confirmed is a column; the value goes as a
                                // parameter. OLE DB binds parameters by position, so the @ name
                                // only labels it. Equal values are written again too; the log line
                                // below skips them because source and receiving match.
                                strbSQLCommand.Append("UPDATE " + SS_DB.T_Person + " SET " + fieldName + " = @objValueSource" + " WHERE PersonID = " + marrPersonArray[mbytReceivingRecord].PersonID.ToString());

                                OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                                cmdUpdateData.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "objValueSource", objValueSource) });
                                // Execute the record set
                                cmdUpdateData.ExecuteNonQuery();

                                // Assigns values to the object.
                                prop.SetValue(this.marrPersonArray[this.mbytReceivingRecord], objValueSource, null);
                                // The receiving object now holds the written value, so comparing
                                // it with objValueSource confirms the property took the value
                                // before the change is logged.
                                Object objChangedValue = prop.GetValue(this.marrPersonArray[this.mbytReceivingRecord], null);
                                // Checks the values that had to be changed into the list box.
                                if (objChangedValue != null)
                                {
                                    // An empty old value is shown as *Nothing* in the log.
                                    if (objValueReceiving == null || objValueReceiving.ToString() == "")
                                    {
                                        if (objValueSource.ToString() == objChangedValue.ToString())
                                        {
                                            this.lboChangedFields.Items.Add(prop.Name.ToString() + ":  *Nothing*  --> " + objValueSource.ToString());
                                        }
                                    }
                                    else
                                    {
                                        if (objValueSource.ToString() == objChangedValue.ToString() && objValueSource.ToString() != objValueReceiving.ToString())
                                        {
                                            this.lboChangedFields.Items.Add(prop.Name.ToString() + ": " + objValueReceiving.ToString() + " --> " + objValueSource.ToString());
                                        }
                                    }
                                }

                            }
                        }// End of if(!CheckIfObjectIsNullOrEmpty(objValueSource))
                    }// End of if statement
                }// End of foreach loop

                // Both NoteID queries are only built here; CombineNoteFields runs them itself,
                // source first.
                StringBuilder strbSQLCommandPersonReceivingNoteID = new StringBuilder();
                strbSQLCommandPersonReceivingNoteID.Append("SELECT NoteID FROM " + SS_DB.T_Person + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                StringBuilder strbSQLCommandPersonSourceNoteID = new StringBuilder();
                strbSQLCommandPersonSourceNoteID.Append("SELECT NoteID FROM " + SS_DB.T_Person + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                // The person-row note merge runs here, once, after the loop.
                this.CombineNoteFields(cnn, strbSQLCommandPersonReceivingNoteID.ToString(), strbSQLCommandPersonSourceNoteID.ToString(), SS_DB.T_Person);


                // Updates the date that the tool performed the merge to the kept person's record.
                if (this.lboChangedFields.Items.Count != 0)
                {
                    // Any line in the log, including the note lines that CombineNoteFields just
                    // added, triggers the revision stamp; with no logged change the revision time
                    // is left alone.
                    DateTime dtmNow = System.DateTime.Now;
                    // Fractions of a second are dropped before the value is written.
                    DateTime? dateNow = MakeDateCompatiableWithDatabase(dtmNow);
                    StringBuilder strbSQLCommandPersonRevisionDateTime = new StringBuilder();
                    strbSQLCommandPersonRevisionDateTime.Clear();
                    strbSQLCommandPersonRevisionDateTime.Append("UPDATE " + SS_DB.T_Person + " SET " + SS_DB.F_Person_RevisionDateTime + " = @dtNow" + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                    OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommandPersonRevisionDateTime.ToString(), cnn);
                    cmdUpdateData.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "dtNow", dateNow) });
                    // Execute the record set
                    cmdUpdateData.ExecuteNonQuery();
                    this.lboChangedFields.Items.Add("Person RevisionDateTime Updated: " + dateNow);
                }


                // Hides the person that was merged by setting its Sequence to zero
                StringBuilder strbSQLCommandRemoveInactive = new StringBuilder();
                strbSQLCommandRemoveInactive.Clear();
                // Sequence 0 is the hidden state: every name list filters on Sequence <> 0, so the
                // source no longer appears, while its row stays in the table.
                strbSQLCommandRemoveInactive.Append("UPDATE " + SS_DB.T_Person + " SET Sequence = 0" + " WHERE PersonID = " + marrPersonArray[mbytSourceRecord].PersonID.ToString());
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSQLCommandRemoveInactive, cnn);

                // The audit text uses the first and last names set on the labels by
                // FillChecklistsToResolveDifferences.
                SS_System.InsertAuditLogEntry(this.mstrUserID, SS_System.Module_Membership, "Merged " + SS_DB.QuoteIt(this.lblSourcePersonRecords.Text) + " with " + SS_DB.QuoteIt(this.lblReceivingPersonRecords.Text));
                SSWebTools.InsertWebToolsDeletionRecord(marrPersonArray[mbytSourceRecord].PersonID, SSWebTools.gucWTIDTypePerson);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of UpdatePerson()

        public bool UpdateActivitySkillTraining(string strTableName, string strOptionFieldName, OleDbConnection cnn)
        {
            try
            {
                // Moves one kind of named item, activity, skill or training, from the source to
                // the receiving person without doubles. Example: source has Choir and Ushers,
                // receiving has Choir; Ushers is logged and moved, the two Choir notes are merged,
                // and the source's Choir row is deleted.
                List<string> lstSourceActivity = new List<string>();
                List<string> lstReceivingActivity = new List<string>();

                StringBuilder strbSQLCommand = new StringBuilder();
                // i 0 reads the source and i 1 the receiving person, matching the slot values.
                for (int i = 0; i < 2; i++)
                {
                    strbSQLCommand.Clear();
                    strbSQLCommand.Append("SELECT " + strOptionFieldName + " FROM " + strTableName + " WHERE PersonID = " + marrPersonArray[i].PersonID.ToString());
                    OleDbCommand cmdData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    using (OleDbDataReader rdr = cmdData.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            if (i == 0)
                            {
                                lstSourceActivity.Add(rdr[strOptionFieldName].ToString());
                            }
                            else if (i == 1)
                            {
                                lstReceivingActivity.Add(rdr[strOptionFieldName].ToString());
                            }
                        }
                    }
                }

                // Names the receiving person lacks are logged before any row moves.
                for (int i = 0; i < lstSourceActivity.Count; i++)
                {
                    if (!lstReceivingActivity.Contains(lstSourceActivity[i]))
                    {
                        this.lboChangedFields.Items.Add(strTableName + ": " + lstSourceActivity[i].ToString() + " Added!");
                    }
                }

                StringBuilder strbSQLCommandPersonReceivingNoteID = new StringBuilder();
                strbSQLCommandPersonReceivingNoteID.Append("SELECT * FROM " + strTableName + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " ORDER BY " + strOptionFieldName);
                StringBuilder strbSQLCommandPersonSourceNoteID = new StringBuilder();
                strbSQLCommandPersonSourceNoteID.Append("SELECT * FROM " + strTableName + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " ORDER BY " + strOptionFieldName);
                // Notes must be merged before the UPDATE and DELETE below, because the merge reads
                // the source's rows, which those statements move or remove.
                this.CombineNoteFieldsActivitySkillTraining(cnn, strbSQLCommandPersonReceivingNoteID.ToString(), strbSQLCommandPersonSourceNoteID.ToString(), strOptionFieldName, strTableName);

                strbSQLCommand.Clear();
                // The NOT IN subquery keeps a name from ending up twice on the receiving person.
                strbSQLCommand.Append("UPDATE " + strTableName + " SET PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND " + strOptionFieldName + " NOT IN (SELECT " + strOptionFieldName + " FROM " + strTableName + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + ")");
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSQLCommand, cnn);

                // The UPDATE above has moved the unique rows, so this DELETE removes only the
                // source rows whose names the receiving person already had.
                strbSQLCommand.Append("DELETE FROM " + strTableName + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSQLCommand, cnn);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of UpdateActivitySkillTraining

        public bool UpdateVisitsDeaths(string strTableName, OleDbConnection cnn)
        {
            try
            {
                // Each source row is logged before the UPDATE below reassigns it, since afterwards
                // it can no longer be told apart from the receiving person's rows.
                List<string> lstActivity = new List<string>();
                StringBuilder strbSQLCommand = new StringBuilder();
                strbSQLCommand.Clear();
                strbSQLCommand.Append("SELECT * FROM " + strTableName + " WHERE ID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND IDType = \"P\"");
                OleDbCommand cmdPerson = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                using (OleDbDataReader rdr = cmdPerson.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // The same routine serves both tables; only the log text differs. A visit
                        // reads "Visit: type By visitor (date) Added!", leaving out the By part
                        // when no visitor is recorded.
                        if (strTableName == SS_DB.T_Visit)
                        {
                            StringBuilder strbString = new StringBuilder();
                            strbString.Append("Visit: " + rdr[SS_DB.F_Visit_Type].ToString());
                            if (rdr[SS_DB.F_Visit_VisitedBy].ToString() != "")
                            { strbString.Append(" By " + rdr[SS_DB.F_Visit_VisitedBy] + " (" + rdr[SS_DB.F_Visit_Date] + ") Added!"); }
                            else
                            { strbString.Append(" (" + rdr[SS_DB.F_Visit_Date] + ") Added!"); }

                            this.lboChangedFields.Items.Add(strbString.ToString());
                        }
                        else if (strTableName == SS_DB.T_Death)
                        {
                            this.lboChangedFields.Items.Add("Death: " + rdr[SS_DB.F_Death_NameOfDeceased].ToString() + " (" + rdr[SS_DB.F_Death_DateOfDeath].ToString() + ") Added!");
                        }
                    }
                }

                strbSQLCommand.Clear();
                // Every source row moves to the receiving person; no duplicate check is made for
                // these tables.
                strbSQLCommand.Append("UPDATE " + strTableName + " SET ID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " WHERE ID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND IDType = \"P\"");
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSQLCommand, cnn);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of UpdateVisitsDeaths()

        /// <summary>
        /// This articulates the list items when the attendance of one person
        /// is altered.
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="strbSQL"></param>
        /// <param name="strWhichTable"></param>
        public bool PutAttendanceAlteredFieldsIntoListBox(OleDbConnection cnn, StringBuilder strbSQL, string strWhichTable)
        {
            try
            {
                // Logs the table name once if the query returns any row at all; the row contents
                // are not read.
                bool bAltered = false;
                OleDbCommand cmdEventEnrolleeSource = new OleDbCommand(strbSQL.ToString(), cnn);
                using (OleDbDataReader rdrEventEnrolleeSource = cmdEventEnrolleeSource.ExecuteReader())
                {
                    while (rdrEventEnrolleeSource.Read())
                    {
                        bAltered = true;
                    }
                }
                if (bAltered)
                {
                    this.lboChangedFields.Items.Add(strWhichTable + " was altered!");

                }
            }
            catch (Exception ex)
            {
                strbSQL.Clear();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            // The builder is cleared on both paths, which UpdateAttendance relies on when it
            // appends the next query.
            strbSQL.Clear();
            return true;
        } //end of PutAttendanceAlteredFieldsIntoListBox();

        /// <summary>
        /// This communicates correctly to the UI
        /// </summary>
        /// <param name="strCodeReceiving"></param>
        /// <param name="strCodeSource"></param>
        public bool ConvertMemberCodeIntoTextForUI(string strCodeReceiving, string strCodeSource)
        {
            try
            {
                // The codes are stored by slot index, and the lists are then filled from index 0
                // for the source and index 1 for the receiving person.
                int[] arrintCode = new int[2];
                // A code that is not an integer makes int.Parse throw; the catch reports it and no
                // row pair is added.
                Int32 intCodeReceiving = int.Parse(strCodeReceiving);
                arrintCode[this.mbytReceivingRecord] = intCodeReceiving;
                Int32 intCodeSource = int.Parse(strCodeSource);
                arrintCode[this.mbytSourceRecord] = intCodeSource;
                String[] arrstrMemeberDifferences = new String[2];
                arrstrMemeberDifferences[0] = String.Empty;
                arrstrMemeberDifferences[1] = String.Empty;
                // Equal codes add nothing, so only a real difference needs the user's choice.
                if (arrintCode[0] != arrintCode[1])
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (arrintCode[i] == 0)
                        {
                            arrstrMemeberDifferences[i] = "Full Member";
                        }
                        else if (arrintCode[i] == 1)
                        {
                            arrstrMemeberDifferences[i] = "Associate";
                        }
                        else if (arrintCode[i] == 2)
                        {
                            arrstrMemeberDifferences[i] = "Affiliate";
                        }
                        else if (arrintCode[i] == 3)
                        {
                            arrstrMemeberDifferences[i] = "Preparatory";
                        }
                        else if (arrintCode[i] == 4)
                        {
                            arrstrMemeberDifferences[i] = "Non-Member/Unknown";
                        }
                        else
                        {
                            // Negative codes and codes above 4 show the same text as code 4.
                            arrstrMemeberDifferences[i] = "Non-Member/Unknown";
                        }
                    } // end of for loop

                    // Example: source code 2 and receiving code 0 give the text Affiliate on the
                    // source row and Full Member on the receiving row.
                    this.lboPersonSourceDifferences.Items.Add(this.AddSpacesBeforeEveryCapitalLetter(SS_DB.F_Person_MemberCode) + ": " + arrstrMemeberDifferences[0].ToString());
                    this.lboPersonReceivingDifferences.Items.Add(this.AddSpacesBeforeEveryCapitalLetter(SS_DB.F_Person_MemberCode) + ": " + arrstrMemeberDifferences[1].ToString());
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        }// end of ConvertMemberCodeIntoTextForUI()

        /// <summary>
        /// The fields are in sync for both grade fields
        /// When one updates, the other must do the same
        /// This takes care of that.
        /// </summary>
        /// <param name="strCheckedOption"></param>
        /// <param name="bytChosenPerson"></param>
        /// <param name="strFieldName"></param>
        /// <param name="cnn"></param>
        public bool ModifyGradeAndGradeNumberSimultaneously(string strCheckedOption, byte bytChosenPerson, string strFieldName, OleDbConnection cnn)
        {
            try
            {
                StringBuilder strbSQLCommand = new StringBuilder();
                strbSQLCommand.Clear();
                // Grade text and grade number are separate columns that must agree; the number is
                // never offered in the checklists, so this is where it changes along with the
                // text.
                if (strFieldName == SS_DB.F_Person_CurrentGrade)
                {
                    // The grade is written only when it differs from the receiving person's
                    // current grade.
                    if (strCheckedOption != this.marrPersonArray[this.mbytReceivingRecord].CurrentGrade)
                    {
                        strbSQLCommand.Append("UPDATE " + SS_DB.T_Person + " SET " + SS_DB.F_Person_CurrentGrade + " = @strCheckedOption" + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                        OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                        cmdUpdateData.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strCheckedOption", strCheckedOption) });
                        cmdUpdateData.ExecuteNonQuery();

                        // The receiving object is not updated here, so the log shows its old grade
                        // on the left. Example: receiving grade 3 and chosen grade 4 log
                        // CurrentGrade: 3 --> 4.
                        if (this.marrPersonArray[this.mbytReceivingRecord].CurrentGrade.ToString() != string.Empty)
                        {
                            this.lboChangedFields.Items.Add("CurrentGrade: " + this.marrPersonArray[this.mbytReceivingRecord].CurrentGrade.ToString() + " --> " + strCheckedOption.ToString());
                        }
                        else
                        {
                            this.lboChangedFields.Items.Add("CurrentGrade: *Nothing*" + " --> " + strCheckedOption.ToString());
                        }
                    }
                    strbSQLCommand.Clear();

                    // The number is copied from the person whose grade was chosen; when no row
                    // existed, that is the source.
                    if (this.marrPersonArray[bytChosenPerson].GradeNumber != this.marrPersonArray[this.mbytReceivingRecord].GradeNumber)
                    {
                        strbSQLCommand.Append("UPDATE " + SS_DB.T_Person + " SET GradeNumber = " + this.marrPersonArray[bytChosenPerson].GradeNumber + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                        OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                        cmdUpdateData.ExecuteNonQuery();

                        // An empty or zero grade number is logged as *Nothing*.
                        if (this.marrPersonArray[this.mbytReceivingRecord].GradeNumber.ToString() != string.Empty && int.Parse(this.marrPersonArray[this.mbytReceivingRecord].GradeNumber.ToString()) != 0)
                        {
                            this.lboChangedFields.Items.Add("GradeNumber: " + this.marrPersonArray[this.mbytReceivingRecord].GradeNumber.ToString() + " --> " + this.marrPersonArray[bytChosenPerson].GradeNumber.ToString());
                        }
                        else
                        {
                            this.lboChangedFields.Items.Add("GradeNumber: *Nothing*" + " --> " + this.marrPersonArray[bytChosenPerson].GradeNumber.ToString());
                        }
                    }
                }
                else if (strFieldName == SS_DB.F_Person_SundaySchoolGrade)
                {
                    if (strCheckedOption != this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGrade)
                    {
                        strbSQLCommand.Append("UPDATE " + SS_DB.T_Person + " SET " + SS_DB.F_Person_SundaySchoolGrade + " = @strCheckedOption" + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                        OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                        cmdUpdateData.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strCheckedOption", strCheckedOption) });
                        cmdUpdateData.ExecuteNonQuery();

                        if (this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGrade.ToString() != string.Empty)
                        {
                            this.lboChangedFields.Items.Add("SundaySchoolGrade: " + this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGrade.ToString() + " --> " + strCheckedOption.ToString());
                        }
                        else
                        {
                            this.lboChangedFields.Items.Add("SundaySchoolGrade: *Nothing*" + " --> " + strCheckedOption.ToString());
                        }
                    }
                    strbSQLCommand.Clear();

                    // Same pairing for the Sunday school grade and its number; here only an empty
                    // old number is logged as *Nothing*.
                    if (this.marrPersonArray[bytChosenPerson].SundaySchoolGradeNumber != this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGradeNumber)
                    {
                        strbSQLCommand.Append("UPDATE " + SS_DB.T_Person + " SET SundaySchoolGradeNumber = " + this.marrPersonArray[bytChosenPerson].SundaySchoolGradeNumber + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString());
                        OleDbCommand cmdUpdateData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                        cmdUpdateData.ExecuteNonQuery();

                        if (this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGradeNumber.ToString() != string.Empty)
                        {
                            this.lboChangedFields.Items.Add("SundaySchoolGradeNumber: " + this.marrPersonArray[this.mbytReceivingRecord].SundaySchoolGradeNumber.ToString() + " --> " + this.marrPersonArray[bytChosenPerson].SundaySchoolGradeNumber.ToString());
                        }
                        else
                        {
                            this.lboChangedFields.Items.Add("SundaySchoolGradeNumber: *Nothing*" + " --> " + this.marrPersonArray[bytChosenPerson].SundaySchoolGradeNumber.ToString());
                        }
                    }
                }
                strbSQLCommand.Clear();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        }// end of ModifyGradeAndGradeNumberSimultaneously()

        /// <summary>
        /// This combines the Notes if there was different Notes for the same reason
        /// It does not add in field names, so it is a generic method to combine
        /// notes together.
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="strSQLCommandReceiving"></param>
        /// <param name="strSQLCommandSource"></param>
        /// <param name="strCurrentTable"></param>
        public bool CombineNoteFields(OleDbConnection cnn, string strSQLCommandReceiving, string strSQLCommandSource, string strCurrentTable)
        {
            // Both IDs start at "0" so the note lookups below still form valid queries when a
            // person row has no note.
            string strNoteIDReceiving = "0";
            string strNoteIDSource = "0";
            string strNoteReceiving = string.Empty;
            string strNoteSource = string.Empty;

            try
            {
                StringBuilder strbSQLCommand = new StringBuilder();
                strbSQLCommand.Clear();
                // 0 = Source, 1 = Receiving
                for (int i = 0; i < 2; i++)
                {
                    strbSQLCommand.Clear();
                    // Pass 0 reads the source's note and pass 1 the receiving one's: first the
                    // NoteID from the caller's query, then the note text. If a query returns
                    // several rows, the last one wins.
                    if (i == 0)
                    {
                        strbSQLCommand.Append(strSQLCommandSource);
                    }
                    else if (i == 1)
                    {
                        strbSQLCommand.Append(strSQLCommandReceiving);
                    }
                    OleDbCommand cmdData = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    using (OleDbDataReader rdr = cmdData.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            if (i == 0)
                            { strNoteIDSource = rdr["NoteID"].ToString(); }
                            else if (i == 1)
                            { strNoteIDReceiving = rdr["NoteID"].ToString(); }
                        }
                    }

                    strbSQLCommand.Clear();
                    if (i == 0)
                    {
                        // An empty NoteID becomes 0, so the note lookup for that side finds
                        // nothing and its text stays empty.
                        if (strNoteIDSource == string.Empty) { strNoteIDSource = "0"; }
                        strbSQLCommand.Append("SELECT * FROM [" + SS_DB.T_Note + "]" + " WHERE NoteID = " + strNoteIDSource);
                    }
                    else if (i == 1)
                    {
                        if (strNoteIDReceiving == string.Empty) { strNoteIDReceiving = "0"; }
                        strbSQLCommand.Append("SELECT * FROM [" + SS_DB.T_Note + "]" + " WHERE NoteID = " + strNoteIDReceiving);
                    }
                    OleDbCommand cmdData2 = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    using (OleDbDataReader rdr2 = cmdData2.ExecuteReader())
                    {
                        while (rdr2.Read())
                        {
                            if (i == 0)
                            { strNoteSource = rdr2["Note"].ToString(); }
                            else if (i == 1)
                            { strNoteReceiving = rdr2["Note"].ToString(); }
                        }
                    }
                    strbSQLCommand.Clear();
                }// end of i for statement

                bool bSomethingChanged = true;
                // Any source note is logged as an update, whether it is attached or appended
                // below.
                if (strNoteSource != string.Empty)
                {
                    this.lboChangedFields.Items.Add(strCurrentTable + ": Notes Updated!");
                }
                // Receiving has no note but the source does: the receiving row is pointed at the
                // source's note row.
                if (strNoteReceiving == string.Empty && strNoteSource != string.Empty)
                {
                    strbSQLCommand.Clear();
                    // Only the kept row that the receiving query names is pointed at the note, such
                    // as one year's attendance summary.
                    strbSQLCommand.Append("UPDATE " + strCurrentTable + " SET NoteID = " + QuoteIt(strNoteIDSource) + strSQLCommandReceiving.Substring(strSQLCommandReceiving.IndexOf(" WHERE ")));
                    OleDbCommand cmdNoteIDModify = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    cmdNoteIDModify.ExecuteNonQuery();
                }
                else if (strNoteSource == string.Empty)
                {
                    bSomethingChanged = false;
                }
                else
                {
                    // Both have notes: the text is joined receiving first with five spaces
                    // between, so "Likes choir" and "Moved in spring" give "Likes choir     Moved
                    // in spring". The source's note row is then deleted.
                    strNoteReceiving = strNoteReceiving + "     " + strNoteSource;
                    strbSQLCommand.Clear();
                    strbSQLCommand.Append("UPDATE [" + SS_DB.T_Note + "]" + " SET [" + SS_DB.F_Note_Note + "] = @strNoteReceiving" + " WHERE NoteID = " + strNoteIDReceiving);
                    OleDbCommand cmdUpdateNote = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    cmdUpdateNote.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strNoteReceiving", strNoteReceiving) });
                    cmdUpdateNote.ExecuteNonQuery();

                    strbSQLCommand.Clear();
                    strbSQLCommand.Append("DELETE * FROM [" + SS_DB.T_Note + "]" + " WHERE NoteID = " + strNoteIDSource);
                    OleDbCommand cmdDeleteSourceNote = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    cmdDeleteSourceNote.ExecuteNonQuery();
                }
                // Runs after attaching or appending; when the source had no note nothing is
                // stamped.
                if (bSomethingChanged)
                {
                    DateTime dtmNow = System.DateTime.Now;
                    DateTime? dateNow = MakeDateCompatiableWithDatabase(dtmNow);
                    strbSQLCommand.Clear();
                    // The date is written as quoted text rather than as a parameter.
                    strbSQLCommand.Append("UPDATE [" + SS_DB.T_Note + "]" + " SET " + SS_DB.F_Note_RevisionDateTime + " = " + "\"" + dateNow + "\"" + " WHERE NoteID = " + strNoteIDReceiving);
                    OleDbCommand cmdUpdateNoteDate = new OleDbCommand(strbSQLCommand.ToString(), cnn);
                    cmdUpdateNoteDate.ExecuteNonQuery();
                    this.lboChangedFields.Items.Add(strCurrentTable + " NoteRevisionDateTime: " + dateNow.ToString());
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of CombineNoteFields()

        /// <summary>
        /// This also combines Notes, and then creates the fields in the "key field" in the middle
        /// of the string. Ex. Combining "02-28-1962" Activity into one person, both 
        /// the note that already existed and the <possibly> empty note was rewritten
        /// with that key field value in the middle of the string.
        /// 
        /// This is an activity specific for combining notes together.
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="strSQLCommandReceiving"></param>
        /// <param name="strSQLCommandSource"></param>
        /// <param name="strFieldNameToSortBy"></param>
        /// <param name="strTableName"></param>
        public bool CombineNoteFieldsActivitySkillTraining(OleDbConnection cnn, string strSQLCommandReceiving, string strSQLCommandSource, string strFieldNameToSortBy, string strTableName)
        {
            // Walks the source and receiving rows together, both sorted by item name, like a merge
            // of two sorted lists. Equal names get their notes joined; otherwise only the reader
            // with the smaller name moves on. The walk ends as soon as either reader runs out.
            // There is no catch here, so exceptions reach the catch in
            // UpdateActivitySkillTraining.
            OleDbCommand cmdData = new OleDbCommand(strSQLCommandSource.ToString(), cnn);
            using (OleDbDataReader rdrSource = cmdData.ExecuteReader())
            {
                OleDbCommand cmdData2 = new OleDbCommand(strSQLCommandReceiving.ToString(), cnn);
                using (OleDbDataReader rdrReceiving = cmdData2.ExecuteReader())
                {
                    bool bCanAlterReceiving = true;
                    bool bCanAlterSource = true;
                    bool bRowExistsReceiving = true;
                    bool bRowExistsSource = true;

                    do
                    {
                        // A reader is advanced only when its flag allows; both flags start true,
                        // so the first pass reads a row from each side.
                        if (bCanAlterReceiving) { bRowExistsReceiving = rdrReceiving.Read(); }
                        if (bCanAlterSource) { bRowExistsSource = rdrSource.Read(); }

                        if (bRowExistsReceiving && bRowExistsSource)
                        {
                            // Names are compared as text, exactly as stored.
                            if (rdrReceiving[strFieldNameToSortBy].ToString() == rdrSource[strFieldNameToSortBy].ToString())
                            {
                                string strNoteIDSource = rdrSource["NoteID"].ToString();
                                string strNoteIDReceiving = rdrReceiving["NoteID"].ToString();
                                if (string.IsNullOrEmpty(strNoteIDReceiving)) { strNoteIDReceiving = "0"; }

                                // Only a source note matters; if the source row has no note the
                                // receiving row is left as it is.
                                if (!string.IsNullOrEmpty(strNoteIDSource) && int.Parse(strNoteIDSource) > 0)
                                {
                                    // Person Source has a note, Person Receiving doesn't
                                    if (strNoteIDReceiving == "0")
                                    {
                                        // Assigns the NoteID of YP Source to the YP Receiving, since YP Rec has zero NoteID
                                        OleDbCommand cmd3 = new OleDbCommand("UPDATE " + strTableName + " SET NoteID = " + strNoteIDSource + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + strFieldNameToSortBy + " = @strSortValue", cnn);
                                        // The receiving row for this name takes over the source's
                                        // note row; the source row itself is deleted afterwards by
                                        // UpdateActivitySkillTraining, since the receiving person
                                        // already has that name.
                                        cmd3.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strSortValue", rdrSource[strFieldNameToSortBy].ToString()) });
                                        cmd3.ExecuteNonQuery();

                                        // updates the RevisionDateTime Field
                                        OleDbCommand cmd4 = new OleDbCommand("UPDATE [" + SS_DB.T_Note + "]" + " SET [" + SS_DB.F_Note_RevisionDateTime + "] = " + QuoteIt(System.DateTime.Now.ToString()) + " WHERE NoteID = " + strNoteIDSource, cnn);
                                        cmd4.ExecuteNonQuery();

                                        this.lboChangedFields.Items.Add(strTableName + ": Note Added!");
                                        this.lboChangedFields.Items.Add(strTableName + ": NoteRevisionTime Updated!");
                                    }
                                    else // Both people have a note..
                                    { // Combine notes:
                                        OleDbCommand cmd5 = new OleDbCommand("SELECT [" + SS_DB.T_Note + "] FROM [" + SS_DB.F_Note_Note + "] WHERE NoteID = " + strNoteIDReceiving, cnn);
                                        using (OleDbDataReader rdr3 = cmd5.ExecuteReader())
                                        {
                                            OleDbCommand cmd6 = new OleDbCommand("SELECT [" + SS_DB.T_Note + "] FROM [" + SS_DB.F_Note_Note + "] WHERE NoteID = " + strNoteIDSource, cnn);
                                            using (OleDbDataReader rdr4 = cmd6.ExecuteReader())
                                            {
                                                if (rdr3.Read() && rdr4.Read())
                                                {
                                                    // Receiving text comes first, then five spaces, then
                                                    // the source text, as in CombineNoteFields.
                                                    string strCombinedNote = rdr3["Note"].ToString() + "     " + rdr4["Note"].ToString();
                                                    OleDbCommand cmd7 = new OleDbCommand("UPDATE [" + SS_DB.T_Note + "]" + " SET [" + SS_DB.F_Note_Note + "] = @strCombinedNote" + " WHERE NoteID = " + strNoteIDReceiving, cnn);
                                                    cmd7.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strCombinedNote", strCombinedNote) });
                                                    cmd7.ExecuteNonQuery();

                                                    OleDbCommand cmd8 = new OleDbCommand("UPDATE [" + SS_DB.T_Note + "]" + " SET [" + SS_DB.F_Note_RevisionDateTime + "] = " + QuoteIt(System.DateTime.Now.ToString()) + " WHERE NoteID = " + strNoteIDReceiving, cnn);
                                                    cmd8.ExecuteNonQuery();

                                                    this.lboChangedFields.Items.Add(strTableName + ": Note Updated!");
                                                    this.lboChangedFields.Items.Add(strTableName + ": NoteRevisionTime Updated!");
                                                }
                                            }
                                        }
                                    }// end of Note combining section
                                }// end of if statement, Source has note
                            } // end of content section
                            else if (string.Compare(rdrSource[strFieldNameToSortBy].ToString(), rdrReceiving[strFieldNameToSortBy].ToString()) < 0)
                            {
                                // Source name sorts first, so that source item has no match and
                                // only the source reader moves on. For source Choir, Ushers and
                                // receiving Greeters: Choir before Greeters advances the source to
                                // Ushers; Ushers after Greeters advances the receiving reader,
                                // which runs out and ends the walk.
                                bCanAlterReceiving = false;
                                bCanAlterSource = true;
                            }
                            else if (string.Compare(rdrReceiving[strFieldNameToSortBy].ToString(), rdrSource[strFieldNameToSortBy].ToString()) < 0)
                            {
                                // Receiving name sorts first, so only the receiving reader moves
                                // on.
                                bCanAlterReceiving = true;
                                bCanAlterSource = false;
                            }
                        }
                    } while ((bCanAlterReceiving || bCanAlterSource) && bRowExistsReceiving && bRowExistsSource);
                }
            }
            return true;
        } //end of CombineNoteFieldsActivitySkillTraining();

        /// <summary>
        /// This does the same process for the actual Attendance table
        /// </summary>
        /// <param name="cnn"></param>
        public bool UpdateAttendance(OleDbConnection cnn)
        {
            try
            {
                StringBuilder strbSql = new StringBuilder();
                strbSql.Clear();
                // Moves the source's attendance to the receiving person across four tables. The
                // log lines are written first, while the source's rows can still be found. Detail
                // rows move as they are; enrollee and attendance rows move unless the receiving
                // person already has the same event or batch, the rest are deleted, and enrollee
                // counts are recounted; yearly summary rows are walked year by year and either
                // moved or added into the receiving row.
                strbSql.Append("SELECT * FROM " + SS_DB.T_AttendanceDetail + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                // PutAttendanceAlteredFieldsIntoListBox clears strbSql when done, which is why
                // each next query is appended without clearing.
                PutAttendanceAlteredFieldsIntoListBox(cnn, strbSql, SS_DB.T_AttendanceDetail);
                strbSql.Append("SELECT * FROM " + SS_DB.T_EventEnrollee + " WHERE EnrolleeID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                PutAttendanceAlteredFieldsIntoListBox(cnn, strbSql, SS_DB.T_EventEnrollee);
                strbSql.Append("SELECT * FROM " + SS_DB.T_Attendance + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                PutAttendanceAlteredFieldsIntoListBox(cnn, strbSql, SS_DB.T_Attendance);
                strbSql.Append("SELECT * FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                PutAttendanceAlteredFieldsIntoListBox(cnn, strbSql, SS_DB.T_AttendanceSummary);

                // AttendanceDetail
                strbSql.Clear();
                // Every detail row moves; no duplicate check is made for this table.
                strbSql.Append("UPDATE " + SS_DB.T_AttendanceDetail + " SET PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                // EventEnrollee Table
                strbSql.Append("UPDATE " + SS_DB.T_EventEnrollee + " SET EnrolleeID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " WHERE EnrolleeID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND EventID NOT IN (SELECT EventID FROM " + SS_DB.T_EventEnrollee + " WHERE EnrolleeID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + ")");
                // An enrollment moves only if the receiving person is not already enrolled in that
                // event; the DELETE after it removes the source's leftover doubles.
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                strbSql.Append("DELETE * FROM " + SS_DB.T_EventEnrollee + " WHERE EnrolleeID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                // This recounts the EnrolleeCount in the event table from the EventEnrollees table.
                Dictionary<int, int> eventIDAndPersonIDRow = new Dictionary<int, int>();

                int intEventID = 0;
                int intCounter = 0;
                // Counts enrollees per event from the sorted table. EventIDs 3, 3, 5 give {3: 2,
                // 5: 1}: a change of ID stores the finished count, and the last event is stored
                // after the loop. The intEventID != 0 test skips storing before the first row, and
                // the sort means each ID arrives in one run, so Add never meets a key twice.
                strbSql.Append("SELECT * FROM " + SS_DB.T_EventEnrollee + " ORDER BY EventID ASC");
                OleDbCommand cmdEvent = new OleDbCommand(strbSql.ToString(), cnn);
                using (OleDbDataReader rdrEvent = cmdEvent.ExecuteReader())
                {
                    while (rdrEvent.Read())
                    {
                        if (int.Parse(rdrEvent["EventID"].ToString()) != intEventID && intEventID != 0)
                        {
                            eventIDAndPersonIDRow.Add(intEventID, intCounter);
                            intCounter = 0;
                        }
                        intEventID = int.Parse(rdrEvent["EventID"].ToString());
                        intCounter++;
                    }
                    //After no more rows exist, add last values to table.
                    eventIDAndPersonIDRow.Add(intEventID, intCounter);
                }
                foreach (KeyValuePair<int, int> kvp in eventIDAndPersonIDRow)
                {
                    strbSql.Clear();
                    // The recount covers the whole table, so every event with enrollees is
                    // rewritten, not only those touched by this merge.
                    strbSql.Append("UPDATE [" + T_Event + "] SET " + SS_DB.F_Event_EnrolleeCount + " = " + kvp.Value.ToString() + " WHERE EventID = " + kvp.Key.ToString());
                    this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);
                }

                // Attendance
                strbSql.Append("UPDATE " + SS_DB.T_Attendance + " SET PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() +
                " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND BatchID NOT IN (SELECT BatchID FROM "
               + SS_DB.T_Attendance + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + ")");
                // An attendance row moves only if the receiving person has no row in that batch;
                // the DELETE after it removes the rest of the source's rows.
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                strbSql.Append("DELETE * FROM " + SS_DB.T_Attendance + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                // AttendanceSummary
                strbSql.Clear();
                int intYear1 = 0;
                int intYear2 = 0;
                // Both summary readers are sorted by year ascending so the loop can walk them like
                // a merge of two sorted lists; this one reads the source.
                strbSql.Append("SELECT * FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " ORDER BY [" + SS_DB.F_AttendanceSummary_Year + "] ASC");
                OleDbCommand cmdAttendance2 = new OleDbCommand(strbSql.ToString(), cnn);
                using (OleDbDataReader rdrAttendance2 = cmdAttendance2.ExecuteReader()) // source
                {
                    strbSql.Clear();
                    strbSql.Append("SELECT * FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " ORDER BY [" + SS_DB.F_AttendanceSummary_Year + "] ASC");
                    OleDbCommand cmdAttendance3 = new OleDbCommand(strbSql.ToString(), cnn);
                    using (OleDbDataReader rdrAttendance3 = cmdAttendance3.ExecuteReader()) // receiving
                    {
                        // bPeekPerson1 advances the receiving reader and bPeekPerson2 the source
                        // reader; intYear1 is the source's current year and intYear2 the receiving
                        // one's, 0 once that reader has run out.
                        bool bPeekPerson1 = true;
                        bool bPeekPerson2 = true;
                        bool bStillReading1 = true;
                        bool bStillReading2 = true;
                        // The walk continues while either side still needs to advance.
                        do
                        {
                            if (bPeekPerson1)
                                bStillReading1 = rdrAttendance3.Read();
                            if (bPeekPerson2)
                                bStillReading2 = rdrAttendance2.Read();

                            if (bStillReading2)
                            { intYear1 = int.Parse(rdrAttendance2[SS_DB.F_AttendanceSummary_Year].ToString()); }
                            else
                            { intYear1 = 0; }

                            if (bStillReading1)
                            { intYear2 = int.Parse(rdrAttendance3[SS_DB.F_AttendanceSummary_Year].ToString()); }
                            else
                            { intYear2 = 0; }

                            // Same year on both sides: combine and advance both. Source year
                            // smaller, or receiving exhausted: move the source row and advance
                            // only the source. Receiving year smaller, or source exhausted:
                            // advance only the receiving side with no change. Both exhausted:
                            // stop. Trace for source 2019, 2021 and receiving 2020, 2021: 2019
                            // moves, 2020 is passed, 2021 combines, then both end.
                            if (intYear2 == intYear1 && intYear1 > 0 && intYear2 > 0)
                            {
                                bPeekPerson1 = true;
                                bPeekPerson2 = true;
                            }
                            else if (intYear2 > intYear1 && intYear1 != 0) // if year1 isn't maxed out.
                            {
                                bPeekPerson2 = true;
                                bPeekPerson1 = false;
                            }
                            else if (intYear1 > intYear2 && intYear2 != 0)
                            {
                                bPeekPerson2 = false;
                                bPeekPerson1 = true;
                            }
                            else if ((intYear2 != 0 && intYear1 == 0)) // this means that intYear2 has a value but intYear1 doesn't.
                            {
                                bPeekPerson2 = false;
                                bPeekPerson1 = true;
                            }
                            else if (intYear1 != 0 && intYear2 == 0)
                            {
                                bPeekPerson2 = true;
                                bPeekPerson1 = false;
                            }
                            else
                            {
                                bPeekPerson2 = false;
                                bPeekPerson1 = false;
                            }

                            // only the source person has a row for this year, move it
                            if (!bPeekPerson1 && bPeekPerson2)
                            {
                                strbSql.Clear();
                                // Moving keeps the row's year; only its PersonID changes, and its
                                // revision time is then set on the receiving side.
                                strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);
                                strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET " + SS_DB.F_AttendanceSummary_RevisionDateTime + " = " + QuoteIt(System.DateTime.Now.ToString()) + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                            } // this means they both have a same row for that year in common. Combine fields.
                            else if (bPeekPerson1 && bPeekPerson2)
                            {
                                // Combining adds notes, Total and the five type totals and detail
                                // strings into the receiving row for that year, then deletes the
                                // source row for the year.
                                StringBuilder strbSQLCommand = new StringBuilder();
                                //Combine notes
                                strbSQLCommand.Append("SELECT NoteID FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                StringBuilder strbSQLCommand2 = new StringBuilder();
                                strbSQLCommand2.Append("SELECT NoteID FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                // CombineNoteFields reuses the receiving query's WHERE clause, so
                                // a source-only note is attached to this one year's receiving row.
                                this.CombineNoteFields(cnn, strbSQLCommand.ToString(), strbSQLCommand2.ToString(), SS_DB.T_AttendanceSummary);

                                // combine Total
                                int[] intTotal = new int[2];
                                strbSql.Clear();
                                for (int i = 0; i < 2; i++)
                                {
                                    strbSql.Clear();
                                    strbSql.Append("SELECT " + SS_DB.F_AttendanceSummary_Total + " FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[i].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                    OleDbCommand cmdAttendance4 = new OleDbCommand(strbSql.ToString(), cnn);
                                    using (OleDbDataReader rdrAttendance4 = cmdAttendance4.ExecuteReader())
                                    {
                                        while (rdrAttendance4.Read())
                                        {
                                            if (rdrAttendance4[SS_DB.F_AttendanceSummary_Total] != DBNull.Value)
                                            { intTotal[i] = int.Parse(rdrAttendance4[SS_DB.F_AttendanceSummary_Total].ToString()); }
                                            else
                                            { intTotal[i] = 0; }
                                        }
                                    }
                                }
                                // Example: totals 12 and 30 give 42; a null Total counts as 0.
                                int intCombinedTotal = intTotal[0] + intTotal[1]; // the result
                                strbSql.Clear();
                                strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET " + SS_DB.F_AttendanceSummary_Total + " = " + intCombinedTotal.ToString() + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                                // Combine Types
                                intTotal[0] = 0;
                                intTotal[1] = 0;
                                StringBuilder[] strbTypeString = new StringBuilder[2];
                                strbTypeString[this.mbytSourceRecord] = new StringBuilder();
                                strbTypeString[this.mbytReceivingRecord] = new StringBuilder();
                                // Types 1 to 5 each have a total column and a detail string; both
                                // people's rows are read again for every type.
                                for (int intType = 1; intType < 6; intType++)
                                {
                                    for (int i2 = 0; i2 < 2; i2++)
                                    {
                                        strbSql.Clear();
                                        strbSql.Append("SELECT * FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[i2].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                        OleDbCommand cmdAttendance4 = new OleDbCommand(strbSql.ToString(), cnn);
                                        using (OleDbDataReader rdrAttendance4 = cmdAttendance4.ExecuteReader())
                                        {
                                            while (rdrAttendance4.Read())
                                            {
                                                if (rdrAttendance4[SS_DB.F_AttendanceSummary_TotalType + intType.ToString()] != DBNull.Value)
                                                { intTotal[i2] += int.Parse(rdrAttendance4[SS_DB.F_AttendanceSummary_TotalType + intType.ToString()].ToString()); }
                                                else
                                                { intTotal[i2] = 0; }

                                                // DBNull is not null, so a null detail passes this
                                                // test, gives empty text and is padded to 53 zeros;
                                                // any shorter string is padded the same way.
                                                if (rdrAttendance4["Type" + intType.ToString() + "Detail"] != null)
                                                {
                                                    strbTypeString[i2].Append(rdrAttendance4["Type" + intType.ToString() + "Detail"].ToString());
                                                    if ((strbTypeString[i2].Length < 53))
                                                    {
                                                        strbTypeString[i2].Append(new string('0', (53 - strbTypeString[i2].Length)));
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The type total is the plain sum of both people's values for
                                    // this type.
                                    intCombinedTotal = 0;
                                    intCombinedTotal = intTotal[0] + intTotal[1]; // the result
                                    strbSql.Clear();
                                    strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET " + SS_DB.F_AttendanceSummary_TotalType + intType.ToString() + " = " + intCombinedTotal.ToString() + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                    this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                                    // gets the Type Strings
                                    for (int iCounter = 0; iCounter < 52; iCounter++)
                                    {
                                        // The first 52 characters are added position by position,
                                        // each taken as a digit, and a sum above 9 is capped at 9.
                                        // Example: source "12" and receiving "09" at the start
                                        // give "19". Characters after position 52 stay as the
                                        // receiving string had them.
                                        string cVal1 = strbTypeString[this.mbytSourceRecord].ToString().Substring(iCounter, 1);
                                        string cVal2 = strbTypeString[this.mbytReceivingRecord].ToString().Substring(iCounter, 1);
                                        cVal2 = (int.Parse(cVal2) + int.Parse(cVal1)).ToString();
                                        if (int.Parse(cVal2) > 9)
                                            cVal2 = "9";
                                        strbTypeString[this.mbytReceivingRecord][iCounter] = char.Parse(cVal2);
                                    }

                                    string strTypeDetailString = strbTypeString[this.mbytReceivingRecord].ToString();

                                    // Writes the string back to the table
                                    strbSql.Clear();
                                    // The combined string goes in as a parameter; the column name
                                    // is built from the type number.
                                    strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET " + "Type" + intType.ToString() + "Detail = @strTypeDetailString" + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                    OleDbCommand cmdUpdateData = new OleDbCommand(strbSql.ToString(), cnn);
                                    cmdUpdateData.Parameters.AddRange(new OleDbParameter[] { new OleDbParameter("@" + "strTypeDetailString", strTypeDetailString) });
                                    cmdUpdateData.ExecuteNonQuery();
                                    strbSql.Clear();
                                    // Builders and totals are reset so the next type starts from
                                    // the database values again.
                                    strbTypeString[this.mbytReceivingRecord].Clear();
                                    strbTypeString[this.mbytSourceRecord].Clear();
                                    intTotal[0] = 0;
                                    intTotal[1] = 0;
                                }

                                // The revision time is written without fractions of a second, then
                                // the source's row for this year is removed.
                                strbSql.Append("UPDATE " + SS_DB.T_AttendanceSummary + " SET " + SS_DB.F_AttendanceSummary_RevisionDateTime + " = " + QuoteIt(MakeDateCompatiableWithDatabase(System.DateTime.Now).ToString()) + " WHERE PersonID = " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);

                                strbSql.Append("DELETE * FROM " + SS_DB.T_AttendanceSummary + " WHERE PersonID = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + " AND " + SS_DB.F_AttendanceSummary_Year + " = " + intYear1.ToString());
                                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbSql, cnn);
                            } // end of if statement
                        }//end of "pump"
                        while (bPeekPerson2 | bPeekPerson1);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        }// end of UpdateAttendance()

        /// <summary>
        /// This does all three.
        /// 1. if the person has a link to vendors
        /// 2. if the person has a link to scheduler
        /// 3. if the person has an ARaccount
        /// It is the same process for these three tables.
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="strTableName"></param>
        /// <param name="strWhichField"></param>
        public bool RemoveLinksFromVendorsSchedulerARAccount(OleDbConnection cnn, string strTableName, string strWhichField)
        {
            try
            {
                StringBuilder strbCommand = new StringBuilder();
                strbCommand.Clear();
                // Sets the link column to 0 on every row that points at the source; nothing is
                // pointed at the receiving person instead.
                strbCommand.Append("UPDATE " + strTableName + " SET " + strWhichField + " = 0 WHERE " + strWhichField + " = " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString());
                if (strTableName == SS_DB.T_ARAccount)
                {
                    // For AR accounts only rows with account type 1 are cleared.
                    strbCommand.Append(" AND " + SS_DB.F_ARAccount_AccountType + " = 1");
                }
                this.InsertUpdateOrDeleteSqlExecutionNoParameters(strbCommand, cnn);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of RemoveLinksFromVendorsSchedulerARAccount()
        #endregion

        #region Miscellaneous Methods

        /// <summary>
        /// This method is only to place a warning to the user
        /// to backup the database before a merge.
        /// </summary>
        public bool SanityCheckBeforeUtilityBegins()
        {
            StringBuilder strbSQLCommand = new StringBuilder();
            strbSQLCommand.Append("This tool combines one person's information with another person's information. Because this" +
            " cannot be undone, please backup your database before continuing." +
           "\n\n" + "Do you wish to continue?");
            // No is the default button, so pressing Enter does not start the utility. No closes
            // the dialog through DialogResult OK, Yes leaves it open; the method returns true
            // either way.
            if (MessageBox.Show(strbSQLCommand.ToString(), "Caution!",
               MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,
               MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            return true;
        }// end of SanityCheckBeforeUtilityBegins()

        /// <summary>
        /// One more warning to the user right before the merge
        /// is actually executed. This is to cautious the user
        /// that the action is irreversible and that they have
        /// confirmed this to be what they desire.
        /// </summary>
        public bool SanityCheckBeforeMergeOccurs()
        {
            StringBuilder strbSQLCommand = new StringBuilder();
            using (SS_Data.SS_KeyValuePair RKey = (SS_Data.SS_KeyValuePair)this.lboPersonReceivingName.SelectedItem)
            {
                using (SS_Data.SS_KeyValuePair SKey = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
                {
                    // The source is named first and the receiving person twice, because the
                    // receiving person's name is the one kept.
                    strbSQLCommand.Append("Combine " + "\"" + SKey.Value + "\"" + "\n\n" + "with " + "\"" + RKey.Value + "\"" + "\n\n" + "under the name " + "\"" + RKey.Value + "\"" + "?");
                }
            }
            // No is the default; only Yes returns true and lets the caller run UpdateMain.
            if (MessageBox.Show(strbSQLCommand.ToString(), "Are you sure...?",
             MessageBoxButtons.YesNo, MessageBoxIcon.Question,
             MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return false;
            }
            return true;
        }// end of SanityCheckBeforeMergeOccurs()

        /// <summary>
        /// This is the method used mostly to update and insert records
        /// into the different tables to take care of of combining people
        /// together.
        /// </summary>
        /// <param name="strSQLCommand"></param>
        /// <param name="cnn"></param>
        public bool InsertUpdateOrDeleteSqlExecutionNoParameters(StringBuilder strSQLCommand, OleDbConnection cnn)
        {
            try
            {
                // Errors are reported through SS_UI.ProcessErrorDotNet and returned as false
                // instead of being thrown, so a caller that does not test the result moves on to
                // its next statement.
                OleDbCommand cmdSqlUpdateData = new OleDbCommand(strSQLCommand.ToString(), cnn);
                cmdSqlUpdateData.ExecuteNonQuery();
                // The caller's builder is cleared after each run, failed or not. Callers rely on
                // this and Append the next statement without clearing first.
                strSQLCommand.Clear();
            }
            catch (Exception ex)
            {
                // The builder is cleared on failure too, so the caller's next Append still starts
                // a fresh statement.
                strSQLCommand.Clear();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of InsertUpdateOrDeleteSqlExecutionNoParameters()

        /// <summary>
        /// When the merge is successfully completed,
        /// it messages the user that it is completed.
        /// </summary>
        public bool ShowSuccessString()
        {
            using (SS_Data.SS_KeyValuePair Skvp = (SS_Data.SS_KeyValuePair)this.lboPersonSourceName.SelectedItem)
            {
                using (SS_Data.SS_KeyValuePair Rkvp = (SS_Data.SS_KeyValuePair)this.lboPersonReceivingName.SelectedItem)
                {
                    StringBuilder strbString = new StringBuilder();
                    // The names come from the selected list items, so they use the list's display
                    // form, last name first.
                    strbString.Append(Skvp.Value + " was successfully combined with " + Rkvp.Value + "!");
                    MessageBox.Show(strbString.ToString(), "Utility Performed Successfully!",
                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return true;
        } // end of ShowSuccessString()

        /// <summary>
        /// Writes the details of the merge to a dump file.
        /// </summary>
        public bool PutDebugInformationIntoTextFile()
        {
            string strPath = "C:\\Users\\Public\\Documents\\RENVATRA Shepherds Staff 8\\SSData\\SS_Merge.dmp";
            try
            {
                // Writes only when the fixed data folder exists. File.Create makes or empties the
                // file and is closed at once; the writer then appends, so the file holds only the
                // latest merge: the time, both PersonIDs and every line of lboChangedFields.
                if (Directory.Exists("C:\\Users\\Public\\Documents\\RENVATRA Shepherds Staff 8\\SSData"))
                {
                    using (FileStream fs = File.Create(strPath))
                    {
                    }
                    using (StreamWriter outFile = new StreamWriter(strPath, true))
                    {
                        outFile.Write("Time of merge: " + System.DateTime.Now.ToString() + "\n");
                        outFile.Write("Combined Person: " + this.marrPersonArray[this.mbytSourceRecord].PersonID.ToString() + "\n");
                        outFile.Write("Updated Person: " + this.marrPersonArray[this.mbytReceivingRecord].PersonID.ToString() + "\n");
                        outFile.Write("Fields updated:" + "\n");
                        foreach (var item in this.lboChangedFields.Items)
                        {
                            outFile.Write(item + "\n");
                        }
                        outFile.Write("----------\n");
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                String strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                String strClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, String.Empty, strClassName, strMethodName);
                return false;
            }
            return true;
        } // end of PutDebugInformationIntoTextFile()

        /// <summary>
        /// This sets up the UI.
        /// </summary>
        public bool SetupUI()
        {
            // Both panels stay visible and cover the same area; sending the resolve panel back
            // puts the selection panel on top. Later steps switch panels with SendToBack alone.
            this.pnlSelectDuplicate.Visible = true;
            this.pnlResolveDifferences.Visible = true;
            this.pnlResolveDifferences.SendToBack();

            this.pnlResolveDifferences.BackColor = System.Drawing.Color.MintCream;
            this.pnlSelectDuplicate.BackColor = System.Drawing.Color.MintCream;
            return true;
        } // end of SetupUI()

        #endregion

        #region Utility Methods
        // Wraps a string in double quotes.
        public static String QuoteIt(String strText)
        {
            // Adds double quotes around the text without escaping anything inside; callers double
            // embedded quotes first. Null or empty gives a pair of quotes, and Doe gives "Doe".
            if (!String.IsNullOrEmpty(strText))
                return ("\"" + strText + "\"");
            else
                return ("\"\"");
        }

        /// <summary>
        /// This checks if an object is empty or not
        /// </summary>
        /// <param name="objValueSource"></param>
        public bool CheckIfObjectIsNullOrEmpty(object objValueSource)
        {
            if (objValueSource == null)
            {
                return true;
            }
            // Text made only of whitespace counts as empty, so UpdatePerson treats a source value
            // of spaces like no value.
            if (objValueSource.ToString().Trim() == "")
            {
                return true;
            }
            return false;
        } // end of CheckIfObjectIsNullOrEmpty()

        /// <summary>
        /// This checks if the Reader is a null character, if it is
        /// then it returns String.Empty. Otherwise it returns
        /// what is to be returned.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="rdr"></param>
        public string CheckIfReaderStringIsNull(string strName, OleDbDataReader rdr)
        {
            try
            {
                // GetOrdinal throws for an unknown column name; the catch turns that into the text
                // ERROR, which callers see as a non-empty value.
                if (!rdr.IsDBNull(rdr.GetOrdinal(strName)))
                {
                    return rdr[strName].ToString();
                }
                return String.Empty;
            }
            catch (Exception)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return "ERROR";
            }
        }// end of CheckIfReaderStringIsNull()

        /// <summary>
        /// This makes the database date display compatible.
        /// </summary>
        /// <param name="dteDateTimeNow"></param>
        public DateTime? MakeDateCompatiableWithDatabase(DateTime dteDateTimeNow)
        {
            // Rebuilds the date from year down to second, dropping milliseconds and ticks, so
            // 10:15:30.789 becomes 10:15:30. The new value's Kind is Unspecified.
            DateTime? dteConvertedDateTimeNow = new DateTime(dteDateTimeNow.Year, dteDateTimeNow.Month, dteDateTimeNow.Day, dteDateTimeNow.Hour, dteDateTimeNow.Minute, dteDateTimeNow.Second);
            return dteConvertedDateTimeNow;
        }// end of MakeDateCompatiableWithDatabase()

        /// <summary>
        /// This moves a statement that is "PhotoFileName" to "Photo File Name".
        /// </summary>
        /// <param name="strFieldName"></param>
        public String AddSpacesBeforeEveryCapitalLetter(String strFieldName)
        {
            if (String.IsNullOrWhiteSpace(strFieldName))
            {
                return String.Empty;
            }
            System.Text.StringBuilder strbOutputConvertedString = new System.Text.StringBuilder();
            int inti = 0;
            // A space goes before every upper-case letter except the first character. Example:
            // PhotoFileName gives Photo File Name; runs of capitals are split letter by letter, so
            // SSID gives S S I D. UpdatePerson removes all spaces to match the field name again.
            foreach (char intChar in strFieldName)
            {
                if (char.IsUpper(intChar) && (inti != 0))
                {
                    strbOutputConvertedString.Append(" ");
                    strbOutputConvertedString.Append(intChar);
                }
                else
                {
                    strbOutputConvertedString.Append(intChar);
                }
                inti += 1;
            }
            return strbOutputConvertedString.ToString();
        } // End of AddSpacesBeforeEveryCapitalLetter

        // Opens the help topic for this utility.
        private void btnHelp_Click(object sender, EventArgs e)
        {
            SS_Help.LaunchHelp(null, 0, SS_Help.WebHelpID_M_MergeTwoPeople, false);
        } // End of btnHelp_Click()
        #endregion
    }
}
