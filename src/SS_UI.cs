/*
 * Shared helpers for the forms: message boxes, error display, keystroke filters and list and combo
 * filling. Every message box goes through the single ShowMessage delegate, so the questions, the
 * errors and the web error report in ProcessErrorDotNet all reach the screen the same way. The
 * keystroke filters return true for a key to reject and false for a key to let through; the caller
 * decides what to do with that answer. The list helpers wrap bulk changes in BeginUpdate and
 * EndUpdate so each list repaints once, and they call UpdateListCaption only after the items are
 * final.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// Messages, error reporting, keystroke filters and list and combo helpers shared by the forms.
    /// </summary>
    internal static class SS_UI
    {
        public static string Msg_Problem = "Problem";
        public static string Msg_RequiredInfoMissing = "Required Information Missing";
        public static string Msg_NoRowSelected = "No Row Selected";
        public static string Msg_AreYouSure = "Are You Sure?";

        /// <summary>
        /// LoadComboWithItems puts these entries ahead of the database values, so index 0 is
        /// "(All)" when it is asked for, otherwise "(None)" when that is asked for.
        /// </summary>
        public static string Combo_AllItems = "(All)";
        public static string Combo_NoItems = "(None)";

        public static string Caption_ASTList = "List";
        public static string Caption_Subgroup = "Subgroup";

        public static Color SSColor_DataUtilityForm = Color.FromArgb(236, 233, 216);

        /// <summary>
        /// Every message box of this class goes through here. Tests replace it so that no
        /// message waits for a click.
        /// </summary>
        internal static Func<string, string, MessageBoxButtons, MessageBoxIcon, MessageBoxDefaultButton, DialogResult> ShowMessage =
            (strText, strCaption, buttons, icon, defaultButton) => MessageBox.Show(strText, strCaption, buttons, icon, defaultButton);

        #region Messages
        /// <summary>
        /// Uses the Exclamation icon with one OK button, so the call returns no answer.
        /// </summary>
        public static void DisplayMsg(string strMessage, string strCaption)
        {
            ShowMessage(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static void DisplayInfoMsg(string strMessage, string strCaption)
        {
            ShowMessage(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>True when the user agrees to discard the unsaved changes.</summary>
        public static bool DisplayDiscardChangesMsg()
        {
            // Button2 (No) is the default, so pressing Enter by accident keeps the unsaved changes
            // instead of throwing them away.
            return ShowMessage("You have unsaved changes. Do you want to discard them?", "Discard Changes?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        public static bool DisplaySanityCheckMsg(string strQuestion)
        {
            // The caption is always Msg_AreYouSure, and No is the default for the same reason as
            // the discard question.
            return ShowMessage(strQuestion, Msg_AreYouSure, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        public static bool DisplayYesNoMessage(string strMessage, string strCaption, MessageBoxDefaultButton defaultButton)
        {
            return ShowMessage(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes;
        }
        #endregion

        #region Errors
        /// <summary>
        /// Shows an error caught in a form's handler; the handler then goes on. When the host's
        /// app info names the church database, the error is also reported to the web service.
        /// </summary>
        public static void ProcessErrorDotNet(ref string xmlAppInfo, Form frm, Exception ex, string strExtra, string strClassName, string strMethodName, int intTraceNumber = 0, string strExtraData = "")
        {
            // The error is shown before the web report is tried, so the user sees it whatever the
            // report call does. xmlAppInfo is only read here.
            ShowError(ex, strClassName, strMethodName, intTraceNumber);
            if ((xmlAppInfo ?? string.Empty).Contains("<ChurchDatabaseGuid>"))
            {
                // The report call's outputs are not passed back, so the caller's handler goes on
                // the same way whether or not the report went through.
                string strVersionWithFix = string.Empty, strError = string.Empty;
                new SSWebTools().InsertSSErrorFromAppInfo(xmlAppInfo, DateTime.Now, ex.GetType().Name, ex.Message, strClassName, strMethodName, intTraceNumber, strExtraData, ref strVersionWithFix, ref strError);
            }
        }

        /// <summary>Shows an error of code that is not a form; the caller returns its failure value.</summary>
        public static void ProcessError(Exception ex, int intErrorNumber, string strClassName, string strMethodName, int intTraceNumber = 0)
        {
            // Shows the error exactly as the form version does but never reports it to the web
            // service, whatever app info exists.
            ShowError(ex, strClassName, strMethodName, intTraceNumber);
        }

        private static void ShowError(Exception ex, string strClassName, string strMethodName, int intTraceNumber)
        {
            // Example: ex.Message "Disk full", class "SS_System", method "InsertAuditLogEntry",
            // trace 3 gives "Disk full", a blank line, then "SS_System.InsertAuditLogEntry (3)". A
            // trace number of 0 leaves out the parenthesised part.
            ShowMessage(ex.Message + "\n\n" + strClassName + "." + strMethodName + (intTraceNumber != 0 ? " (" + intTraceNumber + ")" : ""),
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #region Keystrokes and controls
        public static string GetWindowsShortDatePattern()
        {
            // Follows the current thread culture, so the pattern changes with the user's regional
            // settings, for example "M/d/yyyy" under en-US.
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        public static void DimControl(Control ctl, bool bDimIt)
        {
            // Dimming means disabling: bDimIt true sets Enabled to false.
            ctl.Enabled = !bDimIt;
        }

        /// <summary>Swallows the Enter key, so that it does not beep in single-line boxes.</summary>
        public static bool IgnoreKeystroke(KeyPressEventArgs e)
        {
            // True only for the Return character (13), meaning the key should be swallowed. Every
            // other key returns false.
            return e.KeyChar == (char)Keys.Return;
        }

        public static bool AllowNumbersOnly(ref KeyPressEventArgs e)
        {
            // True means reject. Digits, control characters such as Backspace, and '-' pass at any
            // position and any number of times. Example: '5' gives false, 'a' gives true.
            return !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == '-');
        }

        /// <summary>Digits, one decimal separator and a leading minus.</summary>
        public static bool AllowMoneyOnly(ref TextBox txt, ref KeyPressEventArgs e)
        {
            // The separator comes from the current culture, so under a culture that uses "," a
            // typed '.' falls through to the final true and is rejected.
            string strSeparator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)) return false;
            // A second separator is rejected: with text "12.5", typing '.' returns true.
            if (e.KeyChar.ToString() == strSeparator) return txt.Text.Contains(strSeparator);
            // A minus is allowed only with the caret at position 0 and no minus already in the
            // text. Example: with text "-12", typing '-' is rejected.
            if (e.KeyChar == '-') return txt.SelectionStart != 0 || txt.Text.Contains("-");
            return true;
        }

        /// <summary>Capitalises a letter typed at the start of a word.</summary>
        public static void CapFirstLetterOfWord(ref TextBox txt, ref KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar)) return;
            // SelectionStart is where the typed character will go. At 0 or right after whitespace
            // the letter is uppercased. Example: "john " followed by 's' becomes "john S". After
            // punctuation, as in "o'n", nothing changes.
            int intPos = txt.SelectionStart;
            if (intPos == 0 || char.IsWhiteSpace(txt.Text[intPos - 1]))
                e.KeyChar = char.ToUpper(e.KeyChar);
        }
        #endregion

        #region Lists and combos
        public static void MoveItemsFromOneListBoxToAnother(ref ctlSSListBox lboFrom, ref ctlSSListBox lboTo)
        {
            // The selected items are copied into an array first, because removing them from the
            // list changes SelectedItems while it is being walked.
            object[] items = lboFrom.ListBoxControl.SelectedItems.Cast<object>().ToArray();
            lboFrom.ListBoxControl.BeginUpdate();
            lboTo.ListBoxControl.BeginUpdate();
            foreach (object item in items)
            {
                lboFrom.ListBoxControl.Items.Remove(item);
                lboTo.ListBoxControl.Items.Add(item);
            }
            lboFrom.ListBoxControl.EndUpdate();
            lboTo.ListBoxControl.EndUpdate();
            // The captions are refreshed only after EndUpdate, once both lists hold their final
            // items.
            lboFrom.UpdateListCaption();
            lboTo.UpdateListCaption();
        }

        /// <summary>Takes out of the first list every item whose key the second list holds.</summary>
        public static void DeduplicateSSListBoxControl(ref ctlSSListBox lboToClean, ref ctlSSListBox lboReference)
        {
            // The reference keys go into a HashSet for fast lookups. Items in either list that are
            // not SS_KeyValuePair are ignored.
            var keys = new System.Collections.Generic.HashSet<int>(lboReference.ListBoxControl.Items.OfType<SS_Data.SS_KeyValuePair>().Select(kv => kv.Key));
            ListBox lbo = lboToClean.ListBoxControl;
            lbo.BeginUpdate();
            // Walking backwards keeps RemoveAt from shifting items that have not been checked yet.
            // Removing index 2 of 5 leaves indexes 0 and 1 in place.
            for (int i = lbo.Items.Count - 1; i >= 0; i--)
            {
                SS_Data.SS_KeyValuePair kv = lbo.Items[i] as SS_Data.SS_KeyValuePair;
                if (kv != null && keys.Contains(kv.Key)) lbo.Items.RemoveAt(i);
            }
            lbo.EndUpdate();
            lboToClean.UpdateListCaption();
        }

        /// <summary>Fills the list from SQL that returns KeyID and ValueText columns.</summary>
        public static bool LoadListBoxWithKeyValueItems(ref ctlSSListBox lbo, ref string strConnString, ref string strSQL)
        {
            try
            {
                ListBox lbx = lbo.ListBoxControl;
                lbx.BeginUpdate();
                // The list is cleared before the query runs, so a failed read leaves it empty or
                // partly filled, not holding the old items.
                lbx.Items.Clear();
                using (OleDbConnection cnn = new OleDbConnection(strConnString))
                {
                    cnn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(strSQL, cnn))
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                            lbx.Items.Add(new SS_Data.SS_KeyValuePair(Convert.ToInt32(rdr["KeyID"]), rdr.ConvertNullToString("ValueText")));
                    }
                }
                lbx.EndUpdate();
                lbo.UpdateListCaption();
                return true;
            }
            catch (Exception ex)
            {
                // When the read throws, the EndUpdate in the try block is skipped, so this call
                // keeps the list from staying frozen.
                lbo.ListBoxControl.EndUpdate();
                ProcessError(ex, 0, "SS_UI", "LoadListBoxWithKeyValueItems");
                return false;
            }
        }

        public static bool FindTextInListBox(ref ListBox lbo, string strText, bool bSelectIt)
        {
            for (int i = 0; i < lbo.Items.Count; i++)
            {
                // Compares the displayed text, through GetItemText, ignoring case. The first match
                // wins. With bSelectIt false the call only tests whether the text is there.
                if (string.Equals(lbo.GetItemText(lbo.Items[i]), strText, StringComparison.OrdinalIgnoreCase))
                {
                    if (bSelectIt) lbo.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the first item whose key matches. With no match the current selection stays as
        /// it was.
        /// </summary>
        public static void FindKeyInKeyValuePairListBox(ref ListBox lbo, int intKey)
        {
            for (int i = 0; i < lbo.Items.Count; i++)
            {
                SS_Data.SS_KeyValuePair kv = lbo.Items[i] as SS_Data.SS_KeyValuePair;
                if (kv != null && kv.Key == intKey) { lbo.SelectedIndex = i; return; }
            }
        }

        /// <summary>
        /// Works like the list box version: the first matching key is selected, and with no match
        /// the selection is left alone.
        /// </summary>
        public static void FindKeyInKeyValuePairComboBox(ref ComboBox cbo, int intKey)
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                SS_Data.SS_KeyValuePair kv = cbo.Items[i] as SS_Data.SS_KeyValuePair;
                if (kv != null && kv.Key == intKey) { cbo.SelectedIndex = i; return; }
            }
        }

        /// <summary>Fills a combo with the months as key/value pairs, 1 for January.</summary>
        public static void LoadMonthCombo(ref ComboBox cbo, bool bIncludeBlank, bool bFullMonthNames)
        {
            cbo.Items.Clear();
            // With these member names set, the combo displays the month name, and its value is the
            // key.
            cbo.DisplayMember = SS_Data.SS_KeyValue_ValueName;
            cbo.ValueMember = SS_Data.SS_KeyValue_KeyName;
            if (bIncludeBlank) cbo.Items.Add(new SS_Data.SS_KeyValuePair(0, string.Empty));
            DateTimeFormatInfo dtfi = CultureInfo.CurrentCulture.DateTimeFormat;
            // The names come from the current culture. The keys 1 to 12 match DateTime.Month, and
            // the optional blank entry has key 0.
            for (int intMonth = 1; intMonth <= 12; intMonth++)
                cbo.Items.Add(new SS_Data.SS_KeyValuePair(intMonth, bFullMonthNames ? dtfi.GetMonthName(intMonth) : dtfi.GetAbbreviatedMonthName(intMonth)));
        }

        /// <summary>Fills a combo with the distinct non-blank values of table.field.</summary>
        public static void LoadComboWithItems(ref ComboBox cbo, ref string strConnString, string strTable, string strField, bool bIncludeOptionForAll, bool bIncludeOptionForNone)
        {
            try
            {
                cbo.Items.Clear();
                // Turning sorting off keeps "(All)" and "(None)" on top and keeps the query's
                // ORDER BY.
                cbo.Sorted = false;
                if (bIncludeOptionForAll) cbo.Items.Add(Combo_AllItems);
                if (bIncludeOptionForNone) cbo.Items.Add(Combo_NoItems);
                using (OleDbConnection cnn = new OleDbConnection(strConnString))
                {
                    cnn.Open();
                    // In Access SQL, '' & field turns NULL into an empty string, so TRIM then
                    // drops both NULL and blank values. Example: the values "Red", NULL, " " and
                    // "Red" yield one "Red".
                    using (OleDbCommand cmd = new OleDbCommand("SELECT DISTINCT " + strField + " AS ComboItem FROM " + strTable + " WHERE TRIM('' & " + strField + ") <> '' ORDER BY " + strField + ";", cnn))
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read()) cbo.Items.Add(rdr.ConvertNullToString("ComboItem"));
                    }
                }
                // Selects "(All)" if it was added, else "(None)", else the first database value.
                if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ProcessError(ex, 0, "SS_UI", "LoadComboWithItems");
            }
        }

        /// <summary>Selects the first entry, or clears the text of an empty combo.</summary>
        public static void SelectComboText(ref ComboBox cbo)
        {
            // Clearing the text keeps old typed text from staying in a combo that has no items.
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
            else cbo.Text = string.Empty;
        }
        #endregion
    }
}
