/*
 * Manages the layout of DataGridView columns. Each column is described by a
 * Cls_DataGridColumnDefinition, and a user's saved widths and display order travel as XML holding
 * a list of Cls_DataGridColumnUserSettings. SerializeDataGridColumnList writes that XML,
 * DeserializeDataGridColumnList reads it back, and ApplyUserColumnSettings merges it into a list
 * of definitions by column name. SetupDataGridUI picks the filter, command and custom-button
 * settings for a grid from its numeric ID by writing to ref parameters. The XML methods pass
 * exceptions to SS_UI.ProcessError and return false, an empty string or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;



namespace BririMex
{
    public static class SS_UI_DataGrid
    {
        public static string XML_Test = string.Empty;

        /// <summary>
        /// Holds the saved part of one column's state, keyed by ColumnName. XmlSerializer can
        /// handle it because it has an implicit public parameterless constructor and public
        /// read/write properties. ApplyUserColumnSettings reads back only DisplayIndex and
        /// ColumnWidth. ColumnIndex and ColumnIsVisible are stored in the XML but are never
        /// applied.
        /// </summary>
        [Serializable]
        public class Cls_DataGridColumnUserSettings
        {
            public string ColumnName { get; set; }

            public int ColumnIndex { get; set; }

            public int DisplayIndex { get; set; }

            public int ColumnWidth { get; set; }

            public bool ColumnIsVisible { get; set; }
        }

        #region  --Subs & Functions--

        /// <summary>
        /// Merges saved layout into the definitions in lst in place. Hidden definitions, names with
        /// no saved entry, and saved entries for columns missing from lst are all left alone.
        /// Returns true even when nothing is applied, and false only when an exception is caught.
        /// </summary>
        public static bool ApplyUserColumnSettings(ref string strXML, ref List<Cls_DataGridColumnDefinition> lst)
        {
            try
            {
                // Text of 10 characters or fewer is treated as no saved settings and returns true.
                // That includes the empty string SerializeDataGridColumnList returns on failure. A
                // null strXML throws here, ends in the catch, and the method returns false.
                if (strXML.Length > 10)
                {
                    // A failed deserialization returns null, so the Count check then throws and
                    // the method returns false through the catch.
                    List<Cls_DataGridColumnUserSettings> lstUserSettings = DeserializeDataGridColumnList(ref strXML);
                    if (lstUserSettings.Count > 0)
                    {
                        int iFindIndex;
                        foreach (Cls_DataGridColumnDefinition dgc in lst)
                        {
                            // Only visible columns receive saved values, so a hidden column keeps
                            // its defined width and display index even when settings exist for it.
                            if (dgc.ColumnIsVisible)
                            {
                                // The name match is exact and case-sensitive. FindIndex returns
                                // the first match, so when the XML has duplicate names the
                                // earliest entry wins, and -1 means there is no saved entry.
                                // Example: saved entry {Name "A", DisplayIndex 2, ColumnWidth 120}
                                // gives visible column A display index 2 and width 120.
                                iFindIndex = lstUserSettings.FindIndex(delegate (Cls_DataGridColumnUserSettings x)
                                {
                                    return x.ColumnName == dgc.ColumnName;
                                });

                                if (iFindIndex >= 0)
                                {
                                    dgc.ColumnDisplayIndex = lstUserSettings[iFindIndex].DisplayIndex;
                                    dgc.ColumnWidth = lstUserSettings[iFindIndex].ColumnWidth;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                SS_UI.ProcessError(e, 0, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Writes the whole list as XML text, the format DeserializeDataGridColumnList and
        /// ApplyUserColumnSettings read back. A null list makes GetType throw, and any exception
        /// yields an empty string, which ApplyUserColumnSettings treats as no settings.
        /// </summary>
        public static string SerializeDataGridColumnList(ref List<Cls_DataGridColumnUserSettings> lst)
        {
            try
            {
                var serializer = new XmlSerializer(lst.GetType());
                StringWriter stringWriter = new StringWriter();
                serializer.Serialize(stringWriter, lst);

                return stringWriter.ToString();
            }
            catch (Exception e)
            {
                SS_UI.ProcessError(e, 0, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return string.Empty;
            }
        }

        /// <summary>
        /// Chooses the toolbar options for the grid named by intDataGridID by writing to the ref
        /// parameters. IDs -1, 500 and 504 have their own cases, and any other ID falls through to
        /// the defaults after the switch. Only the parameters a case assigns change; the rest keep
        /// the values the caller passed in.
        /// </summary>
        public static void SetupDataGridUI(int intDataGridID,
            ref bool bShowFilter,
            ref bool bShowCommands,
            ref bool bShowAddEditCopyDelete,
            ref bool bShowC1, ref string strC1Text, ref int intC1Image, ref string strC1Tooltip,
            ref bool bShowC2, ref string strC2Text, ref int intC2Image, ref string strC2Tooltip,
            ref bool bShowC3, ref string strC3Text, ref int intC3Image, ref string strC3Tooltip,
            ref bool bShowC4, ref string strC4Text, ref int intC4Image, ref string strC4Tooltip)
        {
            switch (intDataGridID)
            {
                // Hides the filter and commands and returns at once, leaving every other flag,
                // text, image and tooltip as the caller set them.
                case -1:
                    bShowFilter = false;
                    bShowCommands = false;
                    return;

                // Shows the add, edit, copy and delete commands plus two custom commands with
                // image, text and tooltip. Custom commands 3 and 4 are hidden.
                case 500:
                    bShowFilter = true;
                    bShowCommands = true;
                    bShowAddEditCopyDelete = true;

                    bShowC1 = true;
                    intC1Image = (int)geGridImages.SendToSubgroup;
                    strC1Text = "Static";
                    strC1Tooltip = "Create a Static subgroup from the selected subgroup";

                    bShowC2 = true;
                    intC2Image = (int)geGridImages.CountRecords;
                    strC2Text = "Count";
                    strC2Tooltip = "Count the people and households in the selected subgroup";

                    bShowC3 = false;
                    bShowC4 = false;
                    return;

                // Shows the filter and commands but hides the add, edit, copy and delete set and
                // all four custom commands.
                case 504:
                    bShowFilter = true;
                    bShowCommands = true;
                    bShowAddEditCopyDelete = false;

                    bShowC1 = false;
                    bShowC2 = false;
                    bShowC3 = false;
                    bShowC4 = false;
                    return;
            }

            // Default for any other ID: everything is shown with placeholder texts. Images and
            // tooltips are not set here, so they stay as passed in.
            bShowFilter = true;
            bShowCommands = true;
            bShowAddEditCopyDelete = true;
            bShowC1 = true;
            strC1Text = "Custom 1";
            bShowC2 = true;
            strC2Text = "Custom 2";
            bShowC3 = true;
            strC3Text = "Custom 3";
            bShowC4 = true;
            strC4Text = "Custom 4";
        }

        /// <summary>
        /// Rebuilds a list from XML in the form SerializeDataGridColumnList writes. Empty or
        /// malformed text makes Deserialize throw, and the catch returns null, so callers must
        /// check for null before using the result.
        /// </summary>
        public static List<Cls_DataGridColumnUserSettings> DeserializeDataGridColumnList(ref string strXML)
        {
            try
            {
                using (StringReader reader = new StringReader(strXML))
                {
                    var serializer = new XmlSerializer(typeof(List<Cls_DataGridColumnUserSettings>));
                    return (List<Cls_DataGridColumnUserSettings>)serializer.Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                SS_UI.ProcessError(e, 0, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        #endregion // --Subs & Functions--

        #region --Enums--

        // Images for the user grid
        public enum geGridImages
        {
            /// <summary>
            /// These explicit numbers are the values SetupDataGridUI casts to int for its image
            /// parameters, so renumbering a member changes what callers receive.
            /// </summary>
            Filter = 0,
            ExportToSpreadsheet = 1,
            PrintPreview = 2,
            Add = 3,
            Edit = 4,
            Copy = 5,
            Delete = 6,
            DeleteFilter = 7,
            SendToSubgroup = 8,
            SendEmail = 9,
            CountRecords = 10
        }
        #endregion //--Enums--

        /// <summary>
        /// Describes one grid column: its name, position, size, look, and the database field and
        /// type behind it. Equals and GetHashCode below make ColumnName alone its identity.
        /// </summary>
        [Serializable]
        public class Cls_DataGridColumnDefinition : IDisposable
        {
            #region --Members--

            /// <summary>
            /// These initializers hold the same values InitializeClassMembers resets to: empty
            /// strings, zeros, false flags, a null type, AllCells sizing and MiddleLeft alignment.
            /// </summary>
            private string mstrColumnName = string.Empty;
            private string mstrColumnHeaderText = string.Empty;
            private int mintColumnIndex;
            private int mintColumnWidth;
            private DataGridViewAutoSizeColumnMode mdgvAutoSize = DataGridViewAutoSizeColumnMode.AllCells;
            private int mintColumnDisplayIndex;
            private DataGridViewContentAlignment mdgvAlignment = DataGridViewContentAlignment.MiddleLeft;
            private string mstrColumnFormatting = string.Empty;
            private bool mbColumnIsVisible;
            private string mstrDatabaseFieldName = string.Empty;
            private Type mtypDataType;
            private bool mbColumnIsFilterable;
            private bool mbColumnIsFrozen;

            #endregion  //  --Members--

            /// <summary>
            /// This function MUST BE CALLED IN EVERY NEW GRID OBJECT.
            /// </summary>
            public void InitializeClassMembers()
            {
                // Restores the field-initializer defaults. On a fresh object this changes nothing;
                // called later, it clears every setting, including ColumnName.
                mstrColumnName = string.Empty;
                mintColumnIndex = 0;
                mstrColumnHeaderText = string.Empty;
                mintColumnWidth = 0;
                mdgvAutoSize = DataGridViewAutoSizeColumnMode.AllCells;
                mintColumnDisplayIndex = 0;
                mdgvAlignment = DataGridViewContentAlignment.MiddleLeft;
                mstrColumnFormatting = string.Empty;
                mbColumnIsVisible = false;
                mstrDatabaseFieldName = string.Empty;
                mtypDataType = null;
                mbColumnIsFilterable = false;
                mbColumnIsFrozen = false;
            }

            /// <summary>
            /// Copies all thirteen column settings, through the properties, into an existing cls,
            /// which must not be null. Afterwards cls is equal to this object under Equals because
            /// the names match.
            /// </summary>
            public void CreateDeepCopy(ref Cls_DataGridColumnDefinition cls)
            {
                cls.ColumnName = this.ColumnName;
                cls.ColumnIndex = this.ColumnIndex;
                cls.ColumnHeaderText = this.ColumnHeaderText;
                cls.ColumnWidth = this.ColumnWidth;
                cls.ColumnAutoSizeMode = this.ColumnAutoSizeMode;
                cls.ColumnDisplayIndex = this.ColumnDisplayIndex;
                cls.ColumnAlignment = this.ColumnAlignment;
                cls.ColumnFormatting = this.ColumnFormatting;
                cls.ColumnIsVisible = this.ColumnIsVisible;
                cls.DatabaseFieldName = this.DatabaseFieldName;
                // The Type object is shared, not duplicated; every other copied value is a string
                // or a value type.
                cls.DataType = this.DataType;
                cls.ColumnIsFilterable = this.ColumnIsFilterable;
                cls.ColumnIsFrozen = this.ColumnIsFrozen;
            }

            #region --Properties--

            /// <summary>
            /// The unencoded name of the DataGridView column as set in the .Designer.
            /// </summary>
            public string ColumnName
            {
                get { return mstrColumnName; }
                set { mstrColumnName = value; }
            }

            /// <summary>
            /// The zero-based index to the column location (sequence).
            /// </summary>
            public int ColumnIndex
            {
                get { return mintColumnIndex; }
                set { mintColumnIndex = value; }
            }

            /// <summary>
            /// The column header/title as it is displayed on screen.
            /// </summary>
            public string ColumnHeaderText
            {
                get { return mstrColumnHeaderText; }
                set { mstrColumnHeaderText = value; }
            }

            /// <summary>
            /// The width of the column specified in pixels.
            /// </summary>
            public int ColumnWidth
            {
                get { return mintColumnWidth; }
                set { mintColumnWidth = value; }
            }

            /// <summary>
            /// Column autosizing mode - specifies how the contents of the column dictate the column width.
            /// </summary>
            public DataGridViewAutoSizeColumnMode ColumnAutoSizeMode
            {
                get { return mdgvAutoSize; }
                set { mdgvAutoSize = value; }
            }

            /// <summary>
            /// The display index (sequence) of the column.
            /// </summary>
            public int ColumnDisplayIndex
            {
                get { return mintColumnDisplayIndex; }
                set { mintColumnDisplayIndex = value; }
            }

            /// <summary>
            /// The alignment of the content of the column as it is displayed on screen.
            /// </summary>
            public DataGridViewContentAlignment ColumnAlignment
            {
                get { return mdgvAlignment; }
                set { mdgvAlignment = value; }
            }

            /// <summary>
            /// Use VB.NET formatting variables to format the column contents,
            /// ie to display as currency - {0:c}; as percent - {0:p}; as number - {0:n0}; etc.
            /// </summary>
            public string ColumnFormatting
            {
                get { return mstrColumnFormatting; }
                set { mstrColumnFormatting = value; }
            }

            /// <summary>
            /// Specifies if the column is visible on the DataGridView.
            /// </summary>
            public bool ColumnIsVisible
            {
                get { return mbColumnIsVisible; }
                set { mbColumnIsVisible = value; }
            }

            /// <summary>
            /// The name of the corresponding column in the database table, view, or recordset.
            /// </summary>
            public string DatabaseFieldName
            {
                get { return mstrDatabaseFieldName; }
                set { mstrDatabaseFieldName = value; }
            }

            /// <summary>
            /// Specifies the data type of the column in the database table, view, or recordset.
            /// </summary>
            public Type DataType
            {
                get { return mtypDataType; }
                set { mtypDataType = value; }
            }

            /// <summary>
            /// Specifies whether the column existing in the column collection has been set to be filterable.
            /// </summary>
            public bool ColumnIsFilterable
            {
                get { return mbColumnIsFilterable; }
                set { mbColumnIsFilterable = value; }
            }

            /// <summary>
            /// Specifies whether the column existing in the column collection has been set as a frozen column.
            /// </summary>
            public bool ColumnIsFrozen
            {
                get { return mbColumnIsFrozen; }
                set { mbColumnIsFrozen = value; }
            }
            #endregion //--Properties--


            #region Equals and GetHashCode implementation
            // System.Object

            public override int GetHashCode()
            {
                // Hashes only ColumnName, to match Equals. A null ColumnName makes this throw, and
                // renaming a definition while it sits in a hash-based collection changes its hash,
                // so lookups stop finding it.
                return ColumnName.GetHashCode();
            }

            /// <summary>
            /// Two definitions are equal when their ColumnName strings match exactly (ordinal,
            /// case-sensitive), whatever their width, index or other settings. This lets
            /// List.Contains and IndexOf find a column by name alone.
            /// </summary>
            public override Boolean Equals(Object obj)
            {
                // Null or any other type is not equal.
                if (!(obj is Cls_DataGridColumnDefinition)) return false;

                Cls_DataGridColumnDefinition other = obj as Cls_DataGridColumnDefinition;
                if (other == null)
                {
                    return false;
                }

                return ColumnName.Equals(other.ColumnName);
            }
            #endregion Equals and GetHashCode implementation

            #region IDisposable implementation
            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                // Dispose(bool) below does no work, so disposing only suppresses finalization; a
                // derived class can override Dispose(bool) to release its own resources.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases unmanaged and (optionally) managed resources
            /// </summary>
            /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
            protected virtual void Dispose(bool disposing)
            {

            }
            #endregion IDisposable implementation
        }
    }
}
