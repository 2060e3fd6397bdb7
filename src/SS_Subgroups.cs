/*
 * Builds, stores and evaluates subgroups, which are lists of PersonIDs: Dynamic ones compile
 * criteria rows into one SELECT, Static ones keep members in a StaticList_ table, and Combined
 * ones add or subtract up to four subgroups from a start subgroup. AddAndRemoveSubgroups passes
 * one shared List<Int32> to the dynamic and static helpers; duplicates build up there, and the
 * count and temp-table methods drop them with Distinct. CompileDynamicSubgroupSQL drives the
 * WHERE, JOIN and value builders, leaving a contributor placeholder that
 * AddOrSubtractDynamicSubgroup replaces. Cls_Subgroup reads and writes all three kinds. Database
 * methods report exceptions through SS_UI.ProcessError and return false, empty text or 0.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace BririMex
{
    /// <summary>
    /// Holds no instance data; everything is static. The public strings near the end act as shared
    /// constants that other code compares with == exactly as written, so their text must match what
    /// DB_Insert and DB_Update save in the Subgroup tables.
    /// </summary>
    class SS_Subgroups
    {
        /// <summary>
        /// Accepts a search value for a date field when it equals one of the calculated-date
        /// keywords or parses as a date through the IsDate extension. The keyword comparisons are
        /// exact and case-sensitive: "TODAY" and "Today" pass here, while any other casing falls
        /// through to IsDate. The ref parameter is only read, never changed.
        /// </summary>
        public static bool IsValidSubgroupDate(ref String strText)
        
        {
            if (strText == SS_Subgroups.gucDateCalcToday || strText == SS_Subgroups.gucDateCalcTodayDisplay
                  || strText == SS_Subgroups.gucDateCalcFirstOfMonth || strText == SS_Subgroups.gucDateCalcFirstOfYear
                  || strText == SS_Subgroups.gucDateCalcLastOfMonth || strText == SS_Subgroups.gucDateCalcLastOfYear) return true;

            // The relative-date keywords are accepted in both their upper-case and display forms,
            // while the month and year boundary keywords above have one form each.
            if (strText == SS_Subgroups.gucDateCalc3MthsAgo || strText == SS_Subgroups.gucDateCalc3MthsAgoDisplay 
                || strText == SS_Subgroups.gucDateCalc6MthsAgo || strText == SS_Subgroups.gucDateCalc6MthsAgoDisplay
                || strText == SS_Subgroups.gucDateCalc1YrAgo || strText == SS_Subgroups.gucDateCalc1YrAgoDisplay) return true;

            if (strText.IsDate()) return true;

            return false;
        }
        /// <summary>
        /// Data type IDs are the byte values of geSubgroupDataType, read from
        /// SubgroupField.DataTypeID. Text is 0, so a byte that was never set also counts as Text
        /// here.
        /// </summary>
        public static bool IsSubgroupDataTypeText(Byte bytDataTypeID)
        {
            if (bytDataTypeID == (Byte)geSubgroupDataType.Text) return true;

            return false;
        }
        /// <summary>
        /// Boolean is 3 in geSubgroupDataType; Numeric and Money have their own IDs, so a numeric
        /// field returns false.
        /// </summary>
        public static bool IsSubgroupDataTypeBoolean(Byte bytDataTypeID)
        {
            if (bytDataTypeID == (Byte)geSubgroupDataType.Boolean) return true;

            return false;
        }

        /// <summary>
        /// Date is 2, the only type for which DelimitSubgroupSearchValue turns keywords such as
        /// gucDateCalcToday into SQL date expressions.
        /// </summary>
        public static bool IsSubgroupDataTypeDate(Byte bytDataTypeID)
        {
            if (bytDataTypeID == (Byte)geSubgroupDataType.Date) return true;

            return false;
        }
        /// <summary>
        /// Fills a combo box with one Cls_SubgroupHeader per Subgroup row that passes up to three
        /// filters: subgroup type, category and, for users who are not system administrators, the
        /// permission flags and the user restriction. Items go into Items rather than a data
        /// source, and the combo shows each item's SubgroupDisplayName, sorted. Returns true after
        /// a load and false after reporting an exception.
        /// </summary>
        public static bool LoadCombo_Subgroups(ref ComboBox cbo, ref String strConnString, String strUserID, 
                                                bool bIsSysAdmin, bool bIsMembershipSuper, bool bIsAttendanceSuper, bool bIsContributionsSuper,
                                                String strSubgroupType, String strSubgroupCategory, bool bExtendedName)
        {
            try
            {
                // SELECT * is read by column name below, so extra columns in Subgroup do no harm,
                // but every column read by name must exist.
                String strSQL = "SELECT * FROM Subgroup ";
                String strWHERE = String.Empty;

                // Combo_AllItems means no type filter. The pseudo-type
                // SubgroupType_DynamicOrStatic expands to both real types, which leaves Combined
                // subgroups out; any other value must match SubgroupType exactly.
                if (strSubgroupType != SS_UI.Combo_AllItems)
                {
                    if (strSubgroupType == SubgroupType_DynamicOrStatic)
                    {
                        strWHERE = strWHERE + "(SubgroupType = " + SS_DB.QuoteIt(SubgroupType_Dynamic) + " OR SubgroupType = " + SS_DB.QuoteIt(SubgroupType_Static) + ") ";
                    }
                    else
                    {
                        strWHERE = strWHERE + "(SubgroupType = " + SS_DB.QuoteIt(strSubgroupType) + ") ";
                    }
                }

                // An empty category and Combo_AllItems both mean no category filter. Each clause
                // after the first is joined with AND, which is why the length of strWHERE is
                // checked first.
                if (strSubgroupCategory != SS_UI.Combo_AllItems && strSubgroupCategory.Length > 0)
                {
                    if (strWHERE.Length > 0) strWHERE = strWHERE + "AND ";
                    strWHERE = strWHERE + "(SubgroupCategory = " + SS_DB.QuoteIt(strSubgroupCategory) + ") ";
                }

                // For a non-administrator, a subgroup flagged for membership, attendance or
                // contributions is listed only when the user holds the matching supervisor flag.
                // bool.ToString() gives True or False, which the query reads as boolean literals;
                // with bIsMembershipSuper false the clause reads (IsMembership = False OR
                // IsMembership = False), hiding every membership subgroup. A subgroup restricted
                // by user ID also needs the user's ID in its UserIDs text, tested through the
                // single ? placeholder bound below.
                if (!bIsSysAdmin)
                {
                    if (strWHERE.Length > 0) strWHERE = strWHERE + "AND ";
                    strWHERE = strWHERE + "(IsMembership = False OR IsMembership = " + bIsMembershipSuper.ToString()
                                        + ") AND (IsAttendance = False OR IsAttendance = " + bIsAttendanceSuper.ToString()
                                        + ") AND (IsContributions = False OR IsContributions = " + bIsContributionsSuper.ToString()
                                        + ") AND (IsRestrictedByUserID = False OR ('" + gucSubgroupUserIDDelimiter + "' & UserIDs) LIKE ?) ";
                }

                // With no filter at all, as for an administrator choosing all types and all
                // categories, the whole Subgroup table is loaded.
                if (strWHERE.Length > 0) strSQL = strSQL + "WHERE " + strWHERE + " ";

                using (OleDbConnection cnn = new OleDbConnection(strConnString))
                {
                    cnn.Open();
                    OleDbCommand cmnd = new OleDbCommand(strSQL, cnn);
                    // UserIDs holds IDs each followed by '+'. With a '+' put in front, the pattern
                    // "%+id+%" matches the user's ID only as a whole entry, so "%+7+%" finds "+7+"
                    // but not "+17+".
                    if (!bIsSysAdmin) cmnd.Parameters.AddWithValue("@UserIDPattern", "%" + gucSubgroupUserIDDelimiter + strUserID + gucSubgroupUserIDDelimiter + "%");
                    // OleDb binds parameters by position rather than by name, so the one
                    // AddWithValue call above fills the one ? in the WHERE clause; for
                    // administrators there is no ? and no parameter.
                    OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default);

                    // The old items are cleared only after the query has opened, so a query that
                    // fails to run leaves the previous list in place.
                    cbo.Items.Clear();
                    cbo.Text = String.Empty;
                    cbo.ValueMember = "SubgroupID";
                    cbo.DisplayMember = "SubgroupDisplayName";
                    cbo.Sorted = true;

                    while (reader.Read())
                    {
                        Cls_SubgroupHeader cls = new Cls_SubgroupHeader();
                        // SubgroupID is cast straight to Int32, so the column must hold a 32-bit
                        // integer and cannot be NULL.
                        cls.SubgroupID = (Int32)reader["SubgroupID"];
                        cls.SubgroupName = SS_DB.NullToString(reader["SubgroupName"]);
                        // With bExtendedName the type is appended after two spaces, so a subgroup
                        // named Youth of type Dynamic shows as "Youth  (Dynamic)"; SubgroupName
                        // keeps the bare name either way.
                        cls.SubgroupDisplayName = !bExtendedName ? SS_DB.NullToString(reader["SubgroupName"]) : SS_DB.NullToString(reader["SubgroupName"]) + "  (" + SS_DB.NullToString(reader["SubgroupType"]) + ")";
                        cls.SubgroupType = SS_DB.NullToString(reader["SubgroupType"]);
                        cls.SubgroupCategory = SS_DB.NullToString(reader["SubgroupCategory"]);
                        cls.SubgroupDescription = SS_DB.NullToString(reader["SubgroupDescription"]);
                        // A NULL DateLastUsed becomes a null DateTime? instead of failing the
                        // cast.
                        cls.DateLastUsed = DBNull.Value.Equals(reader["DateLastUsed"]) ? (DateTime?)null : (DateTime?)reader["DateLastUsed"];
                        cls.LastUsedBy = SS_DB.NullToString(reader["LastUsedBy"]);

                        cbo.Items.Add(cls);
                    }

                    reader.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                // The class and method names come from reflection; false tells the caller the
                // combo may be partly filled or unchanged.
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }
        
        /// <summary>
        /// Fills a combo box with the distinct list names of one Activity, Skill or Training table.
        /// SetASTListDBObjectNames picks the table and column from siASTListType; an unknown type
        /// leaves those names empty, the SQL cannot run, and the exception is reported with false
        /// returned. A NULL name in the table fails the (String) cast and ends the same way.
        /// </summary>
        public static bool LoadCombo_ASTListNames(ref ComboBox cbo, ref String strConnString, Int16 siASTListType, Boolean bDefaultToFirstItem)
        {
            try
            {
                String strTableName = String.Empty;
                String strFieldListName = String.Empty;
                String strFieldCategory = String.Empty;

                SetASTListDBObjectNames(siASTListType, ref strTableName, ref strFieldListName, ref strFieldCategory);

                using (OleDbConnection cnn = new OleDbConnection(strConnString))
                {
                    cnn.Open();
                    // The names come back distinct and already ordered by the query itself.
                    OleDbCommand cmnd = new OleDbCommand("SELECT DISTINCT " + strFieldListName + " AS ComboItem FROM " + strTableName
                                                        + " ORDER BY " + strFieldListName + ";", cnn);
                    OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default);
                    cbo.Items.Clear();
                    while (reader.Read())
                    {
                        cbo.Items.Add((String)reader["ComboItem"]);
                    }
                    reader.Close();
                }
                if (bDefaultToFirstItem || cbo.Items.Count > 0) cbo.SelectedIndex = 0;

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }       
        
        /// <summary>
        /// Fills a combo box with the distinct categories used by one list name in the chosen
        /// Activity, Skill or Training table. The optional All and None entries are added before
        /// the categories, and bIncludeOptionForAll and bIncludeOptionForNone can be combined.
        /// </summary>
        public static bool LoadCombo_ASTListCategories(ref ComboBox cbo, ref String strConnString, Int16 siASTListType, String strASTListName,
                                                        Boolean bIncludeOptionForAll, Boolean bIncludeOptionForNone, Boolean bDefaultToFirstItem)
        {
            try
            {
                String strTableName = String.Empty;
                String strFieldListName = String.Empty;
                String strFieldCategory = String.Empty;

                SetASTListDBObjectNames(siASTListType, ref strTableName, ref strFieldListName, ref strFieldCategory);

                using (OleDbConnection cnn = new OleDbConnection(strConnString))
                {
                    cnn.Open();
                    // TRIM('' & field) <> '' turns NULL into an empty string before trimming, so
                    // both NULL and all-space categories are left out. The list name goes through
                    // SS_DB.QuoteIt, while the table and column names from SetASTListDBObjectNames
                    // are inserted as they are.
                    OleDbCommand cmnd = new OleDbCommand("SELECT DISTINCT " + strFieldCategory + " AS ComboItem FROM " + strTableName + " WHERE " + strFieldListName + " = " + SS_DB.QuoteIt(strASTListName)
                                                        + " AND TRIM('' & " + strFieldCategory + ") <> '' ORDER BY " + strFieldCategory + ";", cnn);
                    OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default);
                    cbo.Items.Clear();
                    // Sorting is switched off so the All and None entries stay at the top; the
                    // categories already arrive in order from ORDER BY.
                    cbo.Sorted = false;
                    if (bIncludeOptionForAll) cbo.Items.Add(SS_UI.Combo_AllItems);
                    if (bIncludeOptionForNone) cbo.Items.Add(SS_UI.Combo_NoItems);
                    while (reader.Read())
                    {
                        cbo.Items.Add((String)reader["ComboItem"]);
                    }
                    reader.Close();
                }
                if (bDefaultToFirstItem || cbo.Items.Count > 0) cbo.SelectedIndex = 0;

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }

        /// <summary>
        /// Maps a list type to its table, name column and category column through the SS_DB
        /// constants, writing all three through ref. Any type other than Activity, Skill or
        /// Training sets all three to empty strings, which leaves the SQL built by the two loaders
        /// above unable to run.
        /// </summary>
        public static void SetASTListDBObjectNames(Int16 siListType, ref String strTableName, ref String strFieldListName, ref String strFieldCategory)
        {
            switch (siListType)
            {
                case (short)SS_Constants.Membership_AST_Types.Activity:
                    strTableName = SS_DB.T_Activity;
                    strFieldListName = SS_DB.F_Activity_Name;
                    strFieldCategory = SS_DB.F_Activity_Category;
                    break;

                case (short)SS_Constants.Membership_AST_Types.Skill:
                    strTableName = SS_DB.T_Skill;
                    strFieldListName = SS_DB.F_Skill_Name;
                    strFieldCategory = SS_DB.F_Skill_Category;
                    break;

                case (short)SS_Constants.Membership_AST_Types.Training:
                    strTableName = SS_DB.T_Training;
                    strFieldListName = SS_DB.F_Training_Name;
                    strFieldCategory = SS_DB.F_Training_Category;
                    break;

                default:
                    strTableName = String.Empty;
                    strFieldListName = String.Empty;
                    strFieldCategory = String.Empty;
                    break;
            }
        }
        /// <summary>
        /// Loads the three fixed participation values and selects the first. BuildWHEREClause
        /// compares the Activity category column with these same three constants for the
        /// ActivityPresent, ActivityExperience and ActivityInterest fields, so stored categories
        /// must equal them exactly.
        /// </summary>
        public static void LoadCombo_ActivityParticipation(ref ComboBox cbo)
        {
            cbo.Items.Clear();
            cbo.Items.Add(SS_Constants.Membership_Activity_Present);
            cbo.Items.Add(SS_Constants.Membership_Activity_Experience);
            cbo.Items.Add(SS_Constants.Membership_Activity_Interest);
            cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the three list types as SS_KeyValuePair items with keys 0, 1 and 2. Unlike the
        /// database loaders it returns nothing; an exception is only reported.
        /// </summary>
        public static void LoadCombo_ASTListType(ref ComboBox cbo, Boolean bDefaultToFirstItem)
        {
            try
            {
                cbo.Items.Clear();
                cbo.Items.Add(new SS_Data.SS_KeyValuePair(0, "Activity"));
                cbo.Items.Add(new SS_Data.SS_KeyValuePair(1, "Skill / spiritual gift"));
                cbo.Items.Add(new SS_Data.SS_KeyValuePair(2, "Training class"));

                // The first item is selected only on request; otherwise the combo starts with no
                // selection.
                if (bDefaultToFirstItem) cbo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
            }
        }
        /// <summary>
        /// Selects the first item whose SubgroupID equals intSubgroupID; if none matches, the
        /// current selection is left unchanged. The foreach casts every item to Cls_SubgroupHeader,
        /// which suits combos filled by LoadCombo_Subgroups; an item of any other type raises an
        /// InvalidCastException, which is reported.
        /// </summary>
        public static void FindSubgroupInComboBox(ref ComboBox cbo, int intSubgroupID)
        {
            try
            {
                if (cbo.Items.Count > 0)
                {
                    foreach (Cls_SubgroupHeader cls in cbo.Items)
                    {
                        if (cls.SubgroupID == intSubgroupID)
                        {
                            cbo.SelectedItem = cls;
                            // Stopping at the first match means that if an ID appears twice, the
                            // first copy is the one selected.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
            }
        }

        #region "Subgroup Tool Methods"

        /// <summary>
        /// Update subgroup lists, whether Dynamic, Static, or Combo.
        /// </summary>
        /// <param name="strSubgroupType">The subgroup type.</param>
        /// <param name="intSubgroupID">The subgroup ID.</param>
        /// <param name="lstPersonIDs">List of People IDs to add to or subtract from the list.</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        private static bool AddAndRemoveSubgroups(ref OleDbConnection cnn, ref String strSubgroupType, Int32 intSubgroupID, ref List<Int32> lstPersonIDs, bool bIncludeSecondContributor)
        {
            // Fills lstPersonIDs with the members of one subgroup according to its type. A Dynamic
            // or Static subgroup is added whole; a Combined subgroup is evaluated slot by slot. A
            // type string that is none of the three leaves the list untouched and still returns
            // true. A false from a helper stops the work at once and is passed up. Entries are
            // appended without de-duplication, so callers run Distinct.
            try
            {
                if (strSubgroupType == SubgroupType_Dynamic)   //Dynamic subgroup; run it!
                {
                    // bIncludeSecondContributor is honoured only here, for a subgroup that is
                    // itself Dynamic; the slots of a combined subgroup below are run with false.
                    if (!AddOrSubtractDynamicSubgroup(ref cnn, intSubgroupID, true, ref lstPersonIDs, bIncludeSecondContributor)) return false;
                }
                else if (strSubgroupType == SubgroupType_Static)    //Static subgroup; run it!
                {
                    if (!AddOrSubtractStaticSubgroup(ref cnn, intSubgroupID, true, ref lstPersonIDs)) return false;
                }
                else if (strSubgroupType == SubgroupType_Combined)  //Combined subgroup: process the "start with" subgroup first, then each of the other subgroups.
                {
                    StringBuilder strSQL = new StringBuilder();
                    // Each scalar subquery looks up the type of one referenced subgroup. TRIM('' &
                    // ...) turns a missing type, as for a slot ID that matches no Subgroup row,
                    // into an empty string, so the (String) casts below do not meet DBNull.
                    strSQL.Append("SELECT d.*, TRIM('' & (SELECT SubgroupType FROM Subgroup WHERE SubgroupID = d.StartWithSubgroupID)) AS StartWithType, ");
                    strSQL.Append("TRIM('' & (SELECT SubgroupType FROM Subgroup WHERE SubgroupID = d.Subgroup1ID)) AS Subgroup1Type, ");
                    strSQL.Append("TRIM('' & (SELECT SubgroupType FROM Subgroup WHERE SubgroupID = d.Subgroup2ID)) AS Subgroup2Type, ");
                    strSQL.Append("TRIM('' & (SELECT SubgroupType FROM Subgroup WHERE SubgroupID = d.Subgroup3ID)) AS Subgroup3Type, ");
                    strSQL.Append("TRIM('' & (SELECT SubgroupType FROM Subgroup WHERE SubgroupID = d.Subgroup4ID)) AS Subgroup4Type ");
                    // The ID is an Int32 turned into text, so only digits enter the SQL here.
                    strSQL.Append("FROM SubgroupCombinedDetail AS d WHERE d.SubgroupID = " + intSubgroupID.ToString() + ";");

                    using (OleDbCommand cmnd = new OleDbCommand(strSQL.ToString(), cnn))
                    {
                        Cls_SubgroupCombinedDetail cls = new Cls_SubgroupCombinedDetail();
                        // SingleRow reads only the first detail row if there are several. When
                        // there is none, cls keeps its zero IDs, every slot is skipped below, and
                        // the result is an unchanged list with true.
                        using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.SingleRow))
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                // The IDs are cast straight from the reader, so these columns must
                                // be non-NULL Int32 values and the action columns non-NULL bytes.
                                cls.StartWithSubgroupID = (Int32)reader["StartWithSubgroupID"];
                                cls.StartWithType = (String)reader["StartWithType"];
                                cls.Subgroup1ID = (Int32)reader["Subgroup1ID"];
                                cls.Subgroup1Type = (String)reader["Subgroup1Type"];
                                cls.Subgroup1Action = (Byte)reader["Subgroup1Action"];
                                cls.Subgroup2ID = (Int32)reader["Subgroup2ID"];
                                cls.Subgroup2Type = (String)reader["Subgroup2Type"];
                                cls.Subgroup2Action = (Byte)reader["Subgroup2Action"];
                                cls.Subgroup3ID = (Int32)reader["Subgroup3ID"];
                                cls.Subgroup3Type = (String)reader["Subgroup3Type"];
                                cls.Subgroup3Action = (Byte)reader["Subgroup3Action"];
                                cls.Subgroup4ID = (Int32)reader["Subgroup4ID"];
                                cls.Subgroup4Type = (String)reader["Subgroup4Type"];
                                cls.Subgroup4Action = (Byte)reader["Subgroup4Action"];
                            }
                        }

                        strSQL.Clear();

                        // Order matters because each slot works on the list as it stands: a
                        // subtraction removes only IDs already present, and a later addition can
                        // bring them back. Example: start {1,2,3}, slot 1 subtracts {2} leaving
                        // {1,3}, slot 2 adds {2,4} giving {1,3,2,4}. IsAdd(0) is true, so the
                        // start subgroup is always added.
                        for (int i = 0; i <= 4; i++)    //i == 0 is for the "Start with" subgroup.
                        {
                            int intThisSubgroupID = cls.GetSubgroupID(i);

                            // A slot ID of 0 marks an unused slot.
                            if (intThisSubgroupID > 0)
                            {
                                if (cls.GetSubgroupType(i) == SubgroupType_Dynamic)
                                {
                                    if (!AddOrSubtractDynamicSubgroup(ref cnn, intThisSubgroupID, cls.IsAdd(i), ref lstPersonIDs, false)) return false;
                                }
                                else // == SubgroupType_Static
                                {
                                    // Every slot whose type is not Dynamic goes to the
                                    // static-table path, which reads the StaticList_ table of that
                                    // slot's ID.
                                    if (!AddOrSubtractStaticSubgroup(ref cnn, intThisSubgroupID, cls.IsAdd(i), ref lstPersonIDs)) return false;
                                }
                            }
                        }

                        // The class holds no resources; this call only suppresses finalization.
                        cls.Dispose();
                    }
                    //End of Else that IS a combined subgroup.
                }   //End of Else that ISN'T a dynamic subgroup.

                return true;
            }
            catch (Exception ex)
            {
                // mstrClassName gives the same class name that the reflection calls give
                // elsewhere.
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }
        /// <summary>
        /// Adds or removes a person from a list of people based on whether a dynamic subgroup has a matching PersonID in it.
        /// </summary>
        /// <param name="cnn">Database connection.</param>
        /// <param name="intSubgroupID">The subgroup ID.</param>
        /// <param name="bIsAdd">If true, adds a person not currently in the list.  If false, removes a person currently in the list.</param>
        /// <param name="lstPersonIDs">The list of people who have been added or removed.</param>
        /// <param name="bIncludeSecondContributor">If true adds the check secondary contributor to a subgroup as opposed to search only primary contributor.</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        private static bool AddOrSubtractDynamicSubgroup(ref OleDbConnection cnn, Int32 intSubgroupID, Boolean bIsAdd, ref List<Int32> lstPersonIDs, bool bIncludeSecondContributor)
        {
            // Runs the compiled query of one dynamic subgroup and adds each returned PersonID to
            // the list, or removes it, depending on bIsAdd. If CompileDynamicSubgroupSQL fails it
            // returns an empty string, the command then has no text, ExecuteReader throws, and
            // this method reports it and returns false.
            try
            {
                //Compile the query from the subgroup's detail rows in SubgroupDynamicDetail.
                String strSQL = SS_Subgroups.CompileDynamicSubgroupSQL(ref cnn, intSubgroupID);

                //With the SQL compiled, retrieve a list of matching records and add or remove them to/from the list.
                OleDbCommand cmnd = new OleDbCommand();
                // The caller's open connection is used as given; nothing here opens or closes it.
                cmnd.Connection = cnn;

                //If the SQL contains the PersonID field placeholder, instead of hard-coding a PersonID, compile an SQL statement with the primary contributor's PersonID field name.
                if (strSQL.Contains(mucContributorPersonIDPlaceHolder))
                    cmnd.CommandText = strSQL.Replace(mucContributorPersonIDPlaceHolder, "Person1ID");
                else
                    cmnd.CommandText = strSQL;

                // The SELECT built by CompileDynamicSubgroupSQL returns one column, read back by
                // the name PersonID.
                using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // A person may be in the list more than once (found by several
                        // slots or both contributor passes), so a subtraction removes every copy.
                        if (bIsAdd)
                            lstPersonIDs.Add((Int32)reader["PersonID"]);
                        else
                            { Int32 intID = (Int32)reader["PersonID"]; lstPersonIDs.RemoveAll(id => id == intID); }
                    }
                }

                // The second pass swaps the placeholder for Person2ID, so people who match as
                // second contributor are added or removed too. When the SQL has no placeholder,
                // Replace changes nothing and the same query runs twice; on an add each match is
                // appended a second time, which Distinct in the callers folds together.
                if (bIncludeSecondContributor)
                {
                    cmnd.CommandText = strSQL.Replace(mucContributorPersonIDPlaceHolder, "Person2ID");
                    using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            if (bIsAdd)
                                lstPersonIDs.Add((Int32)reader["PersonID"]);
                            else
                                { Int32 intID = (Int32)reader["PersonID"]; lstPersonIDs.RemoveAll(id => id == intID); }
                        }
                    }
                }
                //End of building list of dynamic subgroup members.

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }
        /// <summary>
        /// Adds or removes a person from a list of people based on whether a static subgroup has a matching PersonID in it.
        /// </summary>
        /// <param name="cnn">Database connection.</param>
        /// <param name="intSubgroupID">The subgroup ID.</param>
        /// <param name="bIsAdd">If true, adds a person not currently in the list.  If false, removes a person currently in the list.</param>
        /// <param name="lstPersonIDs">The list of people who have been added or removed.</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        private static bool AddOrSubtractStaticSubgroup(ref OleDbConnection cnn, Int32 intSubgroupID, Boolean bIsAdd, ref List<Int32> lstPersonIDs)
        {
            // Adds or removes every PersonID stored in one static subgroup table. The table name
            // is the prefix plus the ID, so subgroup 12 reads StaticList_12; if that table does
            // not exist the query throws and false is returned after the report.
            try
            {
                OleDbCommand cmnd = new OleDbCommand("SELECT PersonID FROM " + SS_Subgroups.DbTable_StaticSubgroupPrefix + intSubgroupID.ToString(), cnn);
  
                using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        if (bIsAdd)
                            lstPersonIDs.Add((Int32)reader["PersonID"]);
                        else
                            { Int32 intID = (Int32)reader["PersonID"]; lstPersonIDs.RemoveAll(id => id == intID); }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }

        /// <summary>
        /// Builds the JOIN clause of a SQL statement, based on the table to which we're joining.
        /// </summary>
        /// <param name="strSQLJoin">The existing partial JOIN clause we're building onto.</param>
        /// <param name="strMasterTable">The main JOIN table to which strTable2Name is being added.</param>
        /// <param name="bWrapInParens">If <code>bWrapInParens</code>, wraps the existing partial JOIN clause in parentheses so it is seen as a single table.</param>
        private static void BuildJOINClause(ref String strSQLJoin, String strMasterTable, String strJOIN, String strTable2Name, Boolean bWrapInParens)
        {            
          //Determines the key fields for the two tables.
          String strTable1KeyField = ".PersonID";
          // Every joined table is keyed against the master table, never against another joined
          // table. Most tables share PersonID with the master; Household uses HouseID on both
          // sides; Visit and Death match their ID column to the master's PersonID and also need
          // equal IDType; the contributor, contribution list and pledge list tables get the
          // placeholder that AddOrSubtractDynamicSubgroup later replaces with Person1ID or
          // Person2ID.
          String strTable2KeyField = ".PersonID";
          if(strTable2Name == "Household")
          {
            strTable1KeyField = ".HouseID";
            strTable2KeyField = ".HouseID";
          }
          else if(strTable2Name == "Visit" || strTable2Name == "Death")
          {
            // For Visit this yields ON Master.PersonID = Visit.ID AND Master.IDType =
            // Visit.IDType, where Master is strMasterTable; the trailing space keeps the next
            // clause apart.
            strTable2KeyField = ".ID AND " + strMasterTable + ".IDType = " + strTable2Name + ".IDType ";
          }
          else if (strTable2Name == "Contributor" || strTable2Name == "ContributionListQ" || strTable2Name == "PledgeListQ")
          {
              strTable2KeyField = "." + mucContributorPersonIDPlaceHolder;
          }

          // The first join writes "Master INNER JOIN T1 ON ..."; each later call wraps all the
          // text so far in parentheses and appends the next join, giving "(Master INNER JOIN T1 ON
          // ...) LEFT JOIN T2 ON ...". The master name is not repeated in the wrapped form because
          // it already sits inside the parentheses; this nesting is how the query chains several
          // joins in one FROM clause.
          if(bWrapInParens)
          {
            strSQLJoin = "(" + strSQLJoin.Trim() + ") ";
            strSQLJoin = strSQLJoin + strJOIN + " JOIN " + strTable2Name + " ON " + strMasterTable + strTable1KeyField + " = " + strTable2Name + strTable2KeyField + " ";
          }
          else
          {
            strSQLJoin = strSQLJoin + strMasterTable + " " + strJOIN + " JOIN " + strTable2Name + " ON " + strMasterTable + strTable1KeyField + " = " + strTable2Name + strTable2KeyField + " ";
          }
        }

        /// <summary>
        /// Builds the SQL WHERE clause for a dynamic subgroup query detail row
        /// </summary>
        /// <param name="intFieldID">The subgroup field ID</param>
        /// <param name="strFieldSQL">The SQL select statement for the subgroup field</param>
        /// <param name="strOperatorText">The ascii text of the operator</param>
        /// <param name="strValue1">First value, if any</param>
        /// <param name="strValue2">Second value, if any</param>
        /// <param name="bytDataType">The subgroup field's data type</param>
        /// <returns>A String concatenation containing the parenthesized SQL WHERE clause for the subgroup detail line</returns>
        private static String BuildWHEREClause(int intFieldID, ref String strFieldSQL, ref String strOperatorText, ref String strValue1, ref String strValue2, Byte bytDataType)
        {
            // Turns one non-aggregate criteria row into a parenthesized condition that
            // CompileDynamicSubgroupSQL joins to the others with AND. The three activity fields
            // first get a condition on the Activity category; then the operator decides the form:
            // a blank test, a plus-separated list turned into IN or NOT IN, or field, operator and
            // delimited value. On an exception it reports and returns an empty string.
            try
            {
                StringBuilder strSQL = new StringBuilder();
                Boolean bExitAFterApplyingLimitedActivityOption = false;

                #region "Determine whether this is a special order activity field; if it is then AND clause to subgroup to limit results to the applicable activity category, e.g. 'Available' or 'Interest'"
                //Determine whether this is a special order activity field; if it is then AND clause to subgroup to limit results to the applicable activity category.
                switch (intFieldID)
                {

                    // The activity prefix ends in AND and relies on the condition appended below
                    // to complete it.
                    case (int)geSubgroupField.ActivityPresent:
                        strSQL.Append("(" + SS_DB.T_Activity + "." + SS_DB.F_Activity_Category + " = '" + SS_Constants.Membership_Activity_Present + "') AND ");
                        break;

                    case (int)geSubgroupField.ActivityExperience:
                        strSQL.Append("(" + SS_DB.T_Activity + "." + SS_DB.F_Activity_Category + " = '" + SS_Constants.Membership_Activity_Experience + "') AND ");
                        break;

                    case (int)geSubgroupField.ActivityInterest:
                        strSQL.Append("(" + SS_DB.T_Activity + "." + SS_DB.F_Activity_Category + " = '" + SS_Constants.Membership_Activity_Interest + "') AND ");
                        break;

                    default:
                        //None needed for other fields.
                        break;
                }
                #endregion

                #region "Build SQL statement based on operator and data"

                // Blank tests depend on the data type. Text counts NULL and all-space values as
                // blank through TRIM('' & field) = ''; Numeric, Money and Date test ISNULL. A
                // Boolean field adds no condition in either blank branch.
                if (strOperatorText == mucIsBlank)
                {
                    if (bytDataType == (Byte)geSubgroupDataType.Text) strSQL.Append("(TRIM('' & " + strFieldSQL + ") = '') ");
                    else if (bytDataType == (Byte)geSubgroupDataType.Numeric || bytDataType == (Byte)geSubgroupDataType.Money
                        || bytDataType == (Byte)geSubgroupDataType.Date) strSQL.Append("(ISNULL(" + strFieldSQL + ") = True) ");
                }
                else if (strOperatorText == mucIsNotBlank)
                {
                    if (bytDataType == (Byte)geSubgroupDataType.Text) strSQL.Append("(TRIM('' & " + strFieldSQL + ") <> '') ");
                    else if (bytDataType == (Byte)geSubgroupDataType.Numeric || bytDataType == (Byte)geSubgroupDataType.Money
                        || bytDataType == (Byte)geSubgroupDataType.Date) strSQL.Append("(ISNULL(" + strFieldSQL + ") = False) ");
                }
                else
                {
                    // This parenthesis is closed either after an IN list or after the single
                    // comparison.
                    strSQL.Append("(");
                    if (strOperatorText == mucNOTEQUALTO)
                    {
                        // For text, NOT EQUAL compares the trimmed text with NULLs turned into
                        // empty strings, so people with an empty field count as different from the
                        // value. For dates, a missing date counts as different too.
                        if (bytDataType == (Byte)geSubgroupDataType.Text) strSQL.Append("TRIM('' & " + strFieldSQL + ") ");
                        else if (bytDataType == (Byte)geSubgroupDataType.Date) strSQL.Append(strFieldSQL + " IS NULL OR " + strFieldSQL + " ");
                        else strSQL.Append(strFieldSQL + " ");
                    }
                    else strSQL.Append(strFieldSQL + " ");

                    //If the operator is case of = or <> and Value1 contains two or more values delimited by plus signs ('+'), then use the IN keyword rather than = or <> operators to do multiple things at once.
                    if (strOperatorText == mucEQUALTO || strOperatorText == mucNOTEQUALTO)
                    {
                        // Only = and <> split on plus signs. Example: a numeric field with Value1
                        // "1+2+3" and operator = becomes (Field IN (1,2,3)); with <> it becomes
                        // NOT IN. Each piece is delimited on its own, so for text every piece is
                        // quoted separately.
                        if (strValue1.Contains("+"))
                        {                            
                            if (strOperatorText == mucEQUALTO) strSQL.Append("IN (");
                            else if (strOperatorText == mucNOTEQUALTO) strSQL.Append("NOT IN (");

                            int intPos = 1;
                            String strRemainder = strValue1;    //First time through, the whole Value1 text is our remainder.
                            String strPart = String.Empty;
                            String strFormatted = String.Empty;
                            while (intPos > 0)
                            {
                                // IndexOf gives -1 after the last plus sign, so the rest becomes
                                // the final item and the loop ends. A value that starts with +
                                // gives 0, which is not above 0 either, so the whole remaining
                                // text is taken as one item.
                                intPos = strRemainder.IndexOf("+");
                                if (intPos > 0)
                                {
                                    strPart = strRemainder.Substring(0, intPos);
                                }
                                else
                                {
                                    strPart = strRemainder;
                                }
                                strFormatted = strFormatted + DelimitSubgroupSearchValue(strPart, bytDataType, "") + ",";
                                // The remainder keeps the last Length - intPos - 1 characters, the
                                // text after the plus sign; for the last piece intPos is -1, which
                                // keeps the whole remainder, and the loop ends anyway.
                                strRemainder = strRemainder.Right(strRemainder.Length - intPos - 1);
                            }
                            //Trim off any final punctuation.
                            strFormatted = strFormatted.Trim();
                            // Every piece added a trailing comma, so exactly one is cut from the
                            // end.
                            if (strFormatted.EndsWith(",")) strFormatted = strFormatted.Left(strFormatted.Length - 1);

                            //Format the string for the SQL IN statement, e.g. (MembershipCode IN (1,2,3,4))
                            strSQL.Append(strFormatted);
                            // Two closing parentheses: one for the IN list and one for the
                            // parenthesis opened above.
                            strSQL.Append(")) ");

                            //Raise it to a broader scope to prevent the default operator statement from running also.
                            bExitAFterApplyingLimitedActivityOption = true;
                        }
                    }

                    //End of building SQL statement based on data type and operator.
                    if (!bExitAFterApplyingLimitedActivityOption)
                    {
                        // The single comparison: a Numeric field Person.Age with > and Value1 30
                        // gives (Person.Age  >  30), the doubled spaces coming from the padded
                        // operator text. LIKE operators arrive here with their % signs already
                        // added by CompileDynamicSubgroupSQL.
                        strSQL.Append(strOperatorText + " " + DelimitSubgroupSearchValue(strValue1, bytDataType, ""));
                        // Only BETWEEN and NOT BETWEEN use Value2, giving for example (Field
                        // BETWEEN 1 AND 5).
                        if (strOperatorText == mucBETWEEN || strOperatorText == mucNOTBETWEEN) strSQL.Append(" AND " + DelimitSubgroupSearchValue(strValue2, bytDataType, ""));
                        strSQL.Append(") ");
                    }
                }
                #endregion

                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                // The empty result is concatenated by the caller as it is.
                return "";
            }
        }

        /// <summary>
        /// For calculated subgroup data types, substitutes the appropriate functions for various checkbox labels on screen.
        /// </summary>
        /// <param name="strValue">The text of the value on screen</param>
        /// <param name="bytDataType">The data type (i.e., string, date, number)</param>
        /// <param name="strSourceDate">If a date subtraction is specified, the source date to subtract from and beyond which the value is incrementing or decrementing.</param>
        /// <returns>If not a calculated text value, same as original value, appropriately delimited; otherwise, the SQL function to determine the value.</returns>
        private static String DelimitSubgroupSearchValue(String strValue, Byte bytDataType, String strSourceDate)
        {
            // Turns one search value into SQL text by data type. Numeric, Money and Boolean go
            // through FormatSubgroupLiteral, Text is passed to SS_DB.QuoteIt, and Date values
            // become a CDATE literal, NULL for an empty value, or an expression for a
            // calculated-date keyword. A date value that is none of these, or a data type outside
            // these five, gives an empty string.
            try
            {
                String strSQL = String.Empty;

                if (bytDataType == (Byte)geSubgroupDataType.Numeric || bytDataType == (Byte)geSubgroupDataType.Money || bytDataType == (Byte)geSubgroupDataType.Boolean) strSQL = FormatSubgroupLiteral(strValue); //No need to quote numbers
                else if (bytDataType == (Byte)geSubgroupDataType.Text) strSQL = SS_DB.QuoteIt(strValue);
                else if (bytDataType == (Byte)geSubgroupDataType.Date)
                {
                    // A parsable date is written back with ToShortDateString in the current
                    // culture and wrapped in CDATE so the database reads a date, not text. Among
                    // the keywords, TODAY is matched ignoring case while the month and year
                    // boundary keywords must match exactly; their expressions are wrapped in
                    // FORMAT with the Windows short date pattern, so they yield formatted date
                    // text. Last-of-month is the day before the first of next month, built from
                    // month, '/1/' and year.
                    if (strValue.IsDate()) strSQL = strSQL = "CDATE('" + Convert.ToDateTime(strValue).ToShortDateString() + "')";
                    else if (strValue == String.Empty) strSQL = "NULL";
                    else if (strValue.ToUpper() == gucDateCalcToday.ToUpper()) strSQL = "FORMAT(NOW,'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    else if (strValue == gucDateCalcFirstOfMonth) strSQL = "FORMAT(DATESERIAL(YEAR(NOW), MONTH(NOW), 1), '" + SS_UI.GetWindowsShortDatePattern() + "')";
                    else if (strValue == gucDateCalcLastOfMonth) strSQL = "FORMAT(DATEADD('d',-1,MONTH(DATEADD('m',1,NOW)) & '/1/' & YEAR(DATEADD('m',1,NOW))),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    else if (strValue == gucDateCalcFirstOfYear) strSQL = "FORMAT(DATESERIAL(YEAR(NOW),1,1),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    else if (strValue == gucDateCalcLastOfYear) strSQL = "FORMAT(DATESERIAL(YEAR(NOW),12,31),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    else if (strValue.ToUpper() == gucDateCalc3MthsAgo.ToUpper())
                    {
                        //If a source date to subtract from is given, calculate the date from it; otherwise from today.
                        if (strSourceDate.IsDate()) strSQL = "FORMAT(DATEADD('m',-3,CDATE('" + strSourceDate + "')),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                        else strSQL = "FORMAT(DATEADD('m',-3,NOW),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    }
                    else if (strValue.ToUpper() == gucDateCalc6MthsAgo.ToUpper())
                    {
                        // The three relative keywords subtract 3 or 6 months or 1 year from
                        // strSourceDate when it parses as a date, otherwise from NOW.
                        // CompileDynamicSubgroupSQL passes Value1 as the source only for the
                        // second value of an aggregate BETWEEN, so "Between X and 3 MTHS. AGO"
                        // counts back from X.
                        if (strSourceDate.IsDate()) strSQL = "FORMAT(DATEADD('m',-6,CDATE('" + strSourceDate + "')),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                        else strSQL = "FORMAT(DATEADD('m',-6,NOW),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    }
                    else if (strValue.ToUpper() == gucDateCalc1YrAgo.ToUpper())
                    {
                        if (strSourceDate.IsDate()) strSQL = "FORMAT(DATEADD('yyyy',-1,CDATE('" + strSourceDate + "')),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                        else strSQL = "FORMAT(DATEADD('yyyy',-1,NOW),'" + SS_UI.GetWindowsShortDatePattern() + "')";
                    }
                }

                return strSQL;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return String.Empty;
            }
        }

        /// <summary>
        /// Formats a numeric or boolean search value as an unquoted SQL literal; any other text is passed as a quoted string.
        /// </summary>
        /// <param name="strValue">The search value</param>
        /// <returns>The SQL literal for the value</returns>
        private static String FormatSubgroupLiteral(String strValue)
        {
            // Null becomes an empty string, and surrounding spaces are dropped before parsing.
            String strTrimmed = (strValue ?? String.Empty).Trim();
            Decimal decValue;

            // An empty value comes back as an empty string rather than a quoted one.
            if (strTrimmed.Length == 0) return strTrimmed;
            // NumberStyles.Number with the invariant culture accepts a sign, a decimal point and
            // comma group separators, and the value is written back in invariant form: "1,250.50"
            // gives 1250.50 and "007" gives 7. The result does not depend on the user's culture.
            if (Decimal.TryParse(strTrimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue)) return decValue.ToString(CultureInfo.InvariantCulture);

            // These words pass through unquoted, in the case typed, for the database to read as
            // boolean or null literals; any other text is quoted from the untrimmed original.
            switch (strTrimmed.ToUpperInvariant())
            {
                case "TRUE":
                case "FALSE":
                case "YES":
                case "NO":
                case "NULL":
                    return strTrimmed;

                default:
                    return SS_DB.QuoteIt(strValue);
            }
        }

        /// <summary>
        /// Returns the text equivalent of a subgroup search operator ID
        /// </summary>
        /// <param name="bytOperator">Finds this operator's value in the data</param>
        /// <returns>Text equivalent of the subgroup search operator ID</returns>
        public static String GetOperatorText(Byte bytOperator)
        {
            // Maps a stored OperatorID to the text placed between field and value, padded with
            // spaces. The six pattern operators all come back as LIKE or NOT LIKE; which pattern
            // they mean stays in the OperatorID, from which CompileDynamicSubgroupSQL adds the %
            // signs. The two blank operators return markers matched by text, not SQL. An unknown
            // ID falls back to equality.
            switch (bytOperator)
            {
                case (Byte)geSubgroupOperator.EqualTo:
                    return mucEQUALTO;

                case (Byte)geSubgroupOperator.NotEqualTo:
                    return mucNOTEQUALTO;

                case (Byte)geSubgroupOperator.GreaterThan:
                    return mucGREATERTHAN;

                case (Byte)geSubgroupOperator.LessThan:
                    return mucLESSTHAN;

                case (Byte)geSubgroupOperator.Between:
                    return mucBETWEEN;

                case (Byte)geSubgroupOperator.NotBetween:
                    return mucNOTBETWEEN;

                case (Byte)geSubgroupOperator.Containing:
                    return " LIKE ";    //Delimit pct signs later

                case (Byte)geSubgroupOperator.NotContaining:
                    return " NOT LIKE ";    //Delimit pct signs later

                case (Byte)geSubgroupOperator.StartingWith:
                    return " LIKE ";    //Delimit pct sign later

                case (Byte)geSubgroupOperator.NotStartingWith:
                    return " NOT LIKE ";    //Delimit pct sign later

                case (Byte)geSubgroupOperator.EndingWith:
                    return " LIKE ";    //Delimit pct signs later

                case (Byte)geSubgroupOperator.NotEndingWith:
                    return " NOT LIKE ";    //Delimit pct signs later

                case (Byte)geSubgroupOperator.IsBlank:
                    return mucIsBlank;

                case (Byte)geSubgroupOperator.IsNotBlank:
                    return mucIsNotBlank;

                default:
                    return mucEQUALTO;
            }
        }

        /// <summary>
        /// Get the number of people who match a subgroup, whether Dynamic, Static, or Combined.
        /// </summary>
        /// <param name="cnn">Database connection.</param>
        /// <param name="intSubgroupID">The subgroup ID.</param>
        /// <param name="strSubgroupType">The subgroup type.</param>
        /// <param name="bIncludeSecondContributor">If true, includes secondary contributor in list.</param>
        /// <returns>The number of people in the list, if successful; otherwise, 0 if an error occurred or there are none.</returns>
        public static Int32 GetSubgroupPersonCount(ref OleDbConnection cnn, Int32 intSubgroupID, String strSubgroupType, Boolean bIncludeSecondContributor)
        {
            // Evaluates the subgroup into a fresh list and counts distinct IDs, so a person found
            // by several slots or by both contributor passes counts once: {5, 5, 8} gives 2. An
            // exception is reported and gives 0, the same as an empty subgroup.
            try
            {
                List<Int32> lstPersonIDs = new List<Int32>();
                AddAndRemoveSubgroups(ref cnn, ref strSubgroupType, intSubgroupID, ref lstPersonIDs, bIncludeSecondContributor);

                return lstPersonIDs.AsQueryable().Distinct().ToList().Count;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return 0;
            }
        }

        /// <summary>
        /// Determines whether to use the LEFT keyword to perform a records LEFT join as opposed to default INNER join which lists only those records present in both tables.
        /// </summary>
        /// <param name="strSourceTableOrView"></param>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        private static Boolean IsLeftJOINRequired(ref String strSourceTableOrView, ref String strOperator)
        {
            // A LEFT join is chosen only for the < operator on the ten attendance count views; any
            // other operator or table gets INNER. A LEFT join keeps people who have no row in that
            // view in the joined set instead of dropping them at the join. The join type is fixed
            // by the first criteria row that brings a table in, so a later row on the same view
            // with another operator does not change it.
            if(strOperator == mucLESSTHAN)
            {
                if( strSourceTableOrView == SS_DB.V_TimesAttendedTY1 || strSourceTableOrView == SS_DB.V_TimesAttendedTY2 || strSourceTableOrView == SS_DB.V_TimesAttendedTY3 || strSourceTableOrView == SS_DB.V_TimesAttendedTY4 || strSourceTableOrView == SS_DB.V_TimesAttendedTY5
                    || strSourceTableOrView == SS_DB.V_TimesAttendedLY1 || strSourceTableOrView == SS_DB.V_TimesAttendedLY2 || strSourceTableOrView == SS_DB.V_TimesAttendedLY3 || strSourceTableOrView == SS_DB.V_TimesAttendedLY4 || strSourceTableOrView == SS_DB.V_TimesAttendedLY5
                    )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }        
        
        /// <summary>
        /// Given a WHERE clause string containing subgroup detail record(s), this method returns the string name of table that is the source of the subgroup detail for the purpose of containing that subgroup detail in the query's JOIN clause.  Encapsulated for future flexibility and readability.  Assumes TableName.FieldName syntax.
        /// </summary>
        /// <param name="strFieldSQL">The contents of the Subgroup Detail.FieldID record, in which to search for the Subgroup Detail's source table name for SQL statement JOIN clause inclusion purposes.</param>
        /// <param name="bTableIsInsideParentheses">If true, parses the table name from the middle of the string between two open parentheses (e.g., MONTH(Person.BirthDate))</param>
        /// <returns>The Table or View in which to find the record.FieldName specified in the FieldSQL.</returns>
        private static String ParseTableNameFromFieldSQL(ref String strFieldSQL, Boolean bTableIsInsideParentheses)
        {
            // With bTableIsInsideParentheses the name runs from just after the first "(" to the
            // first ".", so SUM(Contributions.Amount) gives Contributions and
            // MONTH(Person.BirthDate) gives Person. Otherwise it is everything before the first
            // ".", so Person.BirthDate gives Person. A FieldSQL with no "." makes Substring throw,
            // which is reported and yields an empty string.
            try
            {
                string strTableName = String.Empty;

                //If we're searching for a table name inside parantheses, search for the first open parentheses and read until our first period
                if (bTableIsInsideParentheses)
                {
                    int intTablePos1 = (strFieldSQL.IndexOf("(") + 1);
                    int intTableLength = strFieldSQL.IndexOf(".") - intTablePos1;
                    strTableName = strFieldSQL.Substring(intTablePos1, intTableLength);
                }
                else
                {
                    //Search for the first (and should be only) Key string, that is, a "." which is a surrogate for a join to a related Table, View, or Result Set
                    int intPos = strFieldSQL.IndexOf(".");
                    strTableName = strFieldSQL.Substring(0, intPos);
                }

                return strTableName;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return String.Empty;
            }
        }

        /// <summary>
        /// Checks whether an existing Subgroup is being used by another subgroup (and therefore, can't be edited or deleted).
        /// </summary>
        /// <param name="cnn">Database connection.</param>
        /// <param name="intSubgroupID">The subgroup ID.</param>
        /// <returns>Name of the Subgroup that uses this one; string.Empty if it's not used or an error occurred.</returns>
        public static String IsSubgroupInUseCombinedSubgroup(ref OleDbConnection cnn, Int32 intSubgroupID)
        {
            // Returns the name of a combined subgroup that uses this ID in its start slot or in
            // any of the four other slots; if several do, SingleRow gives only the first the query
            // returns. An empty string means no combined subgroup uses it, and it also comes back
            // when the connection cannot be opened or an error is reported.
            String strReturn = String.Empty;

            try
            {
                if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                {
                    using (OleDbCommand cmnd = new OleDbCommand())
                    {
                        StringBuilder strSQL = new StringBuilder("SELECT s.SubgroupName FROM SubgroupCombinedDetail AS d INNER JOIN Subgroup AS s ON d.SubgroupID = s.SubgroupID WHERE d.StartWithSubgroupID = " + intSubgroupID.ToString());
                        strSQL.Append(" OR d.Subgroup1ID = " + intSubgroupID.ToString());
                        strSQL.Append(" OR d.Subgroup2ID = " + intSubgroupID.ToString());
                        strSQL.Append(" OR d.Subgroup3ID = " + intSubgroupID.ToString());
                        strSQL.Append(" OR d.Subgroup4ID = " + intSubgroupID.ToString() + ";");
                        cmnd.Connection = cnn;
                        cmnd.CommandText = strSQL.ToString();

                        using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.SingleRow))
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                strReturn = (String)reader["SubgroupName"];
                            }
                        }
                    }
                }
            
                return strReturn;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                return String.Empty;
            }
        }

        #endregion

        #region "Subgroup Tool DB Methods"

        #region "Temporary Table Methods"

        /// <summary>
        /// Creates a temporary table within the databse, populated with PersonID values for use in subsequent process.
        /// </summary>
        /// <param name="intSubgroupID">The ID of the subgroup from which to populate the list.</param>
        /// <param name="strSubgroupType">The type of subgroup (i.e., Dynamic, Static, Combined).</param>
        /// <param name="strTempTableName">Name of the temp table to create.</param>
        /// <param name="bIncludeSecondContributor">Includes a subgroup's second contributor if true.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public static Boolean CreateAndFillSubgroupTempTable(ref String strConnection, Int32 intSubgroupID, String strSubgroupType, ref String strTempTableName, bool bIncludeSecondContributor)
        {
            // Opens a connection of its own, evaluates the subgroup, removes duplicates and writes
            // the IDs one row at a time into a temp table. An empty strTempTableName asks for a
            // new table, whose name is returned through the ref parameter; a name already given is
            // reused after all its rows are deleted, so that table must have a single PersonID
            // column, since the INSERT gives one value without a column list.
            OleDbConnection cnn = null;
            try
            {
                List<Int32> lstPeopleIDs = new List<Int32>();

                cnn = new OleDbConnection(strConnection);
                cnn.Open();
                // A subgroup query that failed has already been reported; no list is written.
                if (!AddAndRemoveSubgroups(ref cnn, ref strSubgroupType, intSubgroupID, ref lstPeopleIDs, bIncludeSecondContributor)) return false;
                // Duplicates must go before inserting because tables made by
                // CreateSubgroupTemporaryTable use PersonID as primary key, so a repeated ID would
                // make its INSERT fail.
                List<Int32> lstNoDupes = lstPeopleIDs.AsQueryable().Distinct().ToList();

                //If a new temp table name has not been specified, create it; otherwise, make sure it is empty.
                if (strTempTableName.Length == 0)
                {
                    CreateSubgroupTemporaryTable(ref cnn, ref strTempTableName);
                }
                else
                {
                    OleDbCommand cmnd = new OleDbCommand("DELETE * FROM " + strTempTableName + ";",cnn);
                    cmnd.ExecuteNonQuery();
                }
                
                // If creating the table failed, the name is still empty and the inserts are
                // skipped.
                if (strTempTableName.Length > 0)
                {
                    int intListCount = lstNoDupes.Count;
                    // <x> is replaced by each Int32 ID in turn, so the values need no quoting; for
                    // ID 42 the command is INSERT INTO name VALUES (42);.
                    String strSQL = "INSERT INTO " + strTempTableName + " VALUES (<x>);";

                    using (OleDbCommand command = new OleDbCommand())
                    {
                        command.Connection = cnn;
                        for (int i = 0; i < intListCount; i++)
                        {
                            command.CommandText = strSQL.Replace("<x>", lstNoDupes[i].ToString());
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // This overload owns its connection and closes it, on the error path too. The
                // overload below leaves the caller's connection open.
                cnn.Close();

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
            finally
            {
                if (cnn != null) cnn.Dispose();
            }
        }

        /// <summary>
        /// Creates a temporary table within the databse, populated with PersonID values for use in subsequent process.  Same as CreateAndFillSubgroupTempTable above except takes existing OleDB connection.
        /// </summary>
        /// <param name="intSubgroupID">The ID of the subgroup from which to populate the list.</param>
        /// <param name="strSubgroupType">The type of subgroup (i.e., Dynamic, Static, Combined).</param>
        /// <param name="strTempTableName">Name of the temp table to create.</param>
        /// <param name="bIncludeSecondContributor">Includes a subgroup's second contributor if true.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public static Boolean CreateAndFillSubgroupTempTable(ref OleDbConnection cnn, Int32 intSubgroupID, String strSubgroupType, ref String strTempTableName, bool bIncludeSecondContributor)
        {
            // The caller's connection must already be open; this overload neither opens nor closes
            // it, and DB_CreateStaticFromDynamicOrCombined calls it right after
            // TestAndOpenDatabaseConnection. Table naming, clearing, de-duplication and inserts
            // follow the same steps as the overload above.
            try
            {
                List<Int32> lstPeopleIDs = new List<Int32>();
                if (!AddAndRemoveSubgroups(ref cnn, ref strSubgroupType, intSubgroupID, ref lstPeopleIDs, bIncludeSecondContributor)) return false;
                List<Int32> lstNoDupes = lstPeopleIDs.AsQueryable().Distinct().ToList();

                //If a new temp table name has not been specified, create it; otherwise, make sure it is empty.
                if (strTempTableName.Length == 0)
                {
                    CreateSubgroupTemporaryTable(ref cnn, ref strTempTableName);
                }
                else
                {
                    OleDbCommand cmnd = new OleDbCommand("DELETE * FROM " + strTempTableName + ";",cnn);
                    cmnd.ExecuteNonQuery();
                }
                
                if (strTempTableName.Length > 0)
                {
                    int intListCount = lstNoDupes.Count;
                    String strSQL = "INSERT INTO " + strTempTableName + " VALUES (<x>);";

                    using (OleDbCommand command = new OleDbCommand())
                    {
                        command.Connection = cnn;
                        for (int i = 0; i < intListCount; i++)
                        {
                            command.CommandText = strSQL.Replace("<x>", lstNoDupes[i].ToString());
                            command.ExecuteNonQuery();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return false;
            }
        }       

        /// <summary>
        /// Creates a static subgroup table naming the table DbTable_StaticSubgroupPrefix + SubgroupID.
        /// </summary>
        /// <param name="cnn">Current OleDB connection.</param>
        /// <param name="intStaticSubgroupID">The subgroup ID.</param>
        /// <param name="strTableName">The newly created table name is returned in this variable.</param>
        /// <returns>True if successful, or if it already exists; false if an error occurred.</returns>
        private static Boolean CreateStaticSubgroupTable(ref OleDbConnection cnn, Int32 intStaticSubgroupID, ref String strTableName)
        {
            // Names the table from the prefix and ID, for example StaticList_12, and creates it
            // only when SS_DB.DoesTableOrViewExist reports it missing. An existing table keeps its
            // rows; DB_Insert and DB_Update delete those rows themselves after this returns true.
            // On an error the name comes back empty.
            try
            {
                strTableName = SS_Subgroups.DbTable_StaticSubgroupPrefix + intStaticSubgroupID.ToString();

                if (!SS_DB.DoesTableOrViewExist(ref cnn, ref strTableName))
                {
                    using (OleDbCommand cmnd = new OleDbCommand("CREATE TABLE " + strTableName + "([PersonID] INT NOT NULL);", cnn))
                    {
                        cmnd.ExecuteNonQuery();
                        // The index on PersonID is not unique, so a static table allows repeated
                        // IDs, unlike the primary key of the temp tables.
                        cmnd.CommandText = "CREATE INDEX idxPersonID ON " + strTableName + "([PersonID]);";
                        cmnd.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                strTableName = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Creates a temporary subgroup table for use in temporary analysis.
        /// </summary>
        /// <param name="cnn">Current OleDB connection.</param>
        /// <param name="strNewTempTableName">The newly created table name is returned in this variable.</param>
        /// <returns>True if successful; false if an error occurred.</returns>
        private static Boolean CreateSubgroupTemporaryTable(ref OleDbConnection cnn, ref String strNewTempTableName)
        {
            // Gets a new number by inserting a default row into SubgroupTempTableID and reading
            // MAX(TempTableID), then creates SubgroupTemp_ plus that number, for example
            // SubgroupTemp_7. A number of 0 or less leaves the name empty but still returns true;
            // the fill methods check the name length. Each call adds a row to SubgroupTempTableID,
            // and nothing here removes rows or tables.
            try
            {
                String strSQLInsert = "INSERT INTO SubgroupTempTableID DEFAULT VALUES";
                String strSQLSelect = "SELECT MAX(TempTableID) FROM SubgroupTempTableID;";
                int intNewTempID;

                using (OleDbCommand cmnd = new OleDbCommand(strSQLInsert, cnn))
                {
                    cmnd.ExecuteNonQuery();

                    cmnd.CommandText = strSQLSelect;
                    // ExecuteScalar returns an object; the cast expects the counter column to hold
                    // a 32-bit integer.
                    intNewTempID = (Int32)cmnd.ExecuteScalar();
                }

                if (intNewTempID > 0)
                {
                    strNewTempTableName = DbTable_SubgroupTempTablePrefix + intNewTempID.ToString();

                    // The primary key forbids NULL and repeated PersonIDs, which is why the fill
                    // methods remove duplicates first.
                    using (OleDbCommand cmnd = new OleDbCommand("CREATE TABLE " + strNewTempTableName + "([PersonID] INT NOT NULL CONSTRAINT idxPrimaryKey PRIMARY KEY)",cnn))
                    {
                        cmnd.ExecuteNonQuery();
                    }
                }
                else
                {
                    strNewTempTableName = String.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                strNewTempTableName = String.Empty;
                return false;
            }
        }
        #endregion
        
        /// <summary>
        /// This method compiles an SQL query statement based on subgroup detail records in SubgroupDynamicDetail.
        /// </summary>
        /// <param name="cnn">Current open OleDB Connection object.</param>
        /// <param name="intSubgroupID">The ID of the subgroup to query.</param>
        /// <returns>A string containing the SQL query based on the subgroup detail, if any; otherwise, an empty string if an error occurred.</returns>
        private static String CompileDynamicSubgroupSQL(ref OleDbConnection cnn, int intSubgroupID)
        {
            // Reads the subgroup's criteria rows with their SubgroupField settings and assembles
            // one SELECT of PersonIDs from the person view. Non-aggregate rows become WHERE
            // conditions through BuildWHEREClause, aggregate rows become HAVING conditions, and
            // each table named in a row's FieldSQL is joined once through BuildJOINClause. A
            // subgroup with no rows yields the bare query over the view with only the sequence
            // filter of 1 to 4. On an error it reports and returns an empty string.
            try
            {
                #region "Initialize StringBuilders and variables"
                //Build the line by concatenating its component parts.
                String strSQLSelect = "SELECT " + SS_DB.V_PersonQuery + ".PersonID ";
                // The sequence filter comes first; rows about deceased people later replace its
                // text with BETWEEN 1 AND 5.
                String strSQLWhere = "WHERE (" + SS_DB.V_PersonQuery + "." + SS_DB.F_PersonQuery_Sequence + " BETWEEN 1 AND 4) ";  //Include "head" or "child" sequences in query.
                String strWHERE = String.Empty; //Initialize to empty string
                // Stays empty unless an aggregate row appears; it then becomes GROUP BY PersonID
                // HAVING followed by the aggregate conditions.
                String strGROUPBY = "";    //Initialize to empty string; if we are doing a MIN(), MAX(), COUNT(), etc. query, we will need this to prevent error.
                // Holds at most one extra condition, the age limit set by a BirthDate row,
                // appended after the WHERE conditions.
                String strSQLExtra = String.Empty; //Initialize to empty string; used in case of UX requirement relating to age

                //Build the JOIN statement
                System.Collections.Generic.List<String> lstJOINTable = new System.Collections.Generic.List<String>();
                System.Collections.Generic.List<String> lstJOINType = new System.Collections.Generic.List<String>();
                // lstJOINTable and lstJOINType are parallel: index 0 is the master view with no
                // join type, and index n holds the nth added table and its join keyword.
                lstJOINTable.Add(SS_DB.V_PersonQuery);  //This is the base, master and unique record ID (Person.PersonID)
                lstJOINType.Add("");    //Initialize to empty string; unnecessary, but helps me read the code better...
                #endregion

                // There is no ORDER BY, so rows come in whatever order the database returns. Since
                // every condition is ANDed, this changes only the order of clauses and joins and
                // which row first decides a table's join type.
                using (OleDbCommand cmnd = new OleDbCommand("SELECT d.*, f.DataTypeID, f.IsAggregate, f.FieldSQL FROM SubgroupDynamicDetail AS d INNER JOIN SubgroupField AS f ON d.FieldID = f.FieldID WHERE d.SubgroupID = " + intSubgroupID.ToString() + ";", cnn))
                {
                    using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                    {
                        //Initialize variables upon which the WHERE clause relies
                        String strValue1 = string.Empty;
                        String strValue2 = string.Empty;
                        Byte bytDataTypeID;
                        Int32 intFieldID;
                        Byte bytOperatorID;
                        String strOperator = string.Empty;
                        Boolean bIsAggregateInDetail;
                        String strFieldSQLInDetail = string.Empty;
                        String strFieldTableName = string.Empty;

                        while (reader.Read())   //Build the WHERE, GROUPBY, and JOIN clauses
                        {
                            #region "Initialize subgroup detail field values."
                            // NULL search values become empty strings so the string work below
                            // never meets DBNull.
                            strValue1 = SS_DB.NullToString(reader["SearchValue1"]);
                            strValue2 = SS_DB.NullToString(reader["SearchValue2"]);
                            bytDataTypeID = (Byte)reader["DataTypeID"];

                            // FieldID is read as Int32, DataTypeID and OperatorID as bytes and
                            // IsAggregate as a boolean; a different column type throws, and the
                            // whole compile then returns an empty string.
                            intFieldID = (int)reader["FieldID"];
                            bytOperatorID = (Byte)reader["OperatorID"];

                            bIsAggregateInDetail = (bool)reader["IsAggregate"];
                            strFieldSQLInDetail = SS_DB.NullToString(reader["FieldSQL"]);
                            #endregion

                            #region "Adjust subgroup values based on which field is compared in the subgroup detail."
                            switch (intFieldID)
                            {
                                case (int)geSubgroupField.Sex:
                                    //Convert Male to "M" and Female to "F" if this is a gender comparison... the dropdown list takes "Male" and "Female"
                                    if (strValue1 == "Male") strValue1 = "M";
                                    if (strValue2 == "Male") strValue2 = "M";
                                    if (strValue1 == "Female") strValue1 = "F";
                                    if (strValue2 == "Female") strValue2 = "F";
                                    break;

                                case (int)geSubgroupField.BirthDate:
                                    
                                    // Any BirthDate test other than blank or not blank adds the
                                    // age limit; several such rows set the same text, so it
                                    // appears once.
                                    if (bytOperatorID != (Byte)geSubgroupOperator.IsBlank && bytOperatorID != (Byte)geSubgroupOperator.IsNotBlank)
                                    {
                                        //Exclude people older than 150 years.
                                        strSQLExtra = "AND (" + SS_DB.V_PersonQuery + "." + SS_DB.F_PersonQuery_PersonAge + " < 151) ";
                                    }
                                    break;

                                default:
                                    break;
                            }
                            #endregion

                            // The operator text only says LIKE or NOT LIKE; the switch below uses
                            // the ID to place the % signs in Value1.
                            strOperator = SS_Subgroups.GetOperatorText(bytOperatorID);

                            #region "Adjust the subgroup value properly based on whether it's contains (i.e., like %value%) or starts with (value%) or ends with (%value)..."
                            switch (bytOperatorID)
                            {
                                //After the above tuneup statements, set the Value1 text for all the "Starting with," "Ending with" and "Containing" options...
                                case (Byte)geSubgroupOperator.StartingWith:
                                    // StartingWith appends %, EndingWith prepends it and
                                    // Containing wraps the value, so Containing with son gives
                                    // %son%, later quoted as '%son%'. The Not variants change
                                    // Value1 the same way and differ only in the NOT LIKE text.
                                    strValue1 += "%";
                                    break;

                                case (Byte)geSubgroupOperator.EndingWith:
                                    strValue1 = "%" + strValue1;
                                    break;

                                case (Byte)geSubgroupOperator.Containing:
                                    strValue1 = "%" + strValue1 + "%";
                                    break;

                                case (Byte)geSubgroupOperator.NotStartingWith:
                                    strValue1 += "%";
                                    break;

                                case (Byte)geSubgroupOperator.NotEndingWith:
                                    strValue1 = "%" + strValue1;
                                    break;

                                case (Byte)geSubgroupOperator.NotContaining:
                                    strValue1 = "%" + strValue1 + "%";
                                    break;
                                    
                                default:
                                    //Do nothing.
                                    break;
                            };
                            #endregion

                            #region "Add the field's table to the JOIN list"
                            //Parse the table name identifier from the field, e.g., parse table name out of SUM(Contributions.Amount) or Person.BirthDate.
                            if (bIsAggregateInDetail || strFieldSQLInDetail.Contains("MONTH(") || strFieldSQLInDetail.Contains("YEAR("))
                            {
                                strFieldTableName = SS_Subgroups.ParseTableNameFromFieldSQL(ref strFieldSQLInDetail, true);
                            }
                            else
                            {
                                strFieldTableName = SS_Subgroups.ParseTableNameFromFieldSQL(ref strFieldSQLInDetail, false);
                            }

                            //If the table from which we're pulling the field name hasn't been included in our JOIN statement yet, add it in.
                            if (!lstJOINTable.Contains(strFieldTableName))
                            {
                                lstJOINTable.Add(strFieldTableName);
                                //Check on whether LEFT or INNER join is invoked for subgroup detail.
                                if (SS_Subgroups.IsLeftJOINRequired(ref strFieldTableName, ref strOperator))
                                {
                                    lstJOINType.Add("LEFT");
                                }
                                else
                                {
                                    lstJOINType.Add("INNER");
                                }

                            }
                            #endregion

                            #region "IF Subgroup Detail | Field IS an Aggregate (aka Group By, e.g. MIN(), MAX(), SUM(), COUNT())..."
                            // Aggregate rows bypass BuildWHEREClause, so they get no plus-list
                            // splitting, no activity prefix and no text trimming. Example: one row
                            // SUM(Contributions.Amount) > 100 gives GROUP BY <view>.PersonID
                            // HAVING  (SUM(Contributions.Amount)  > 100), and a second aggregate
                            // row is joined to it with AND.
                            if (bIsAggregateInDetail)     //IF Subgroup Detail | Field IS an Aggregate (aka Group By, e.g. MIN(), MAX(), SUM(), COUNT())...
                            {
                                //Build the beginnings of a GROUP BY statement if our initialization string is still empty
                                if (strGROUPBY.Length == 0)
                                {
                                    strGROUPBY = "GROUP BY " + SS_DB.V_PersonQuery + ".PersonID HAVING ";
                                }

                                //IF our group by statement needs something appended onto the end of it, append the AND keyword.
                                if (!strGROUPBY.Trim().EndsWith("HAVING"))
                                {
                                    strGROUPBY = strGROUPBY + "AND ";
                                }
                                //Append the analytical WHERE clause to the group by (aka HAVING) statement
                                strGROUPBY = strGROUPBY + " (" + strFieldSQLInDetail + " ";
                                // A range writes both values joined by AND; a relative keyword in
                                // Value2 counts back from Value1, as DelimitSubgroupSearchValue
                                // works it out.
                                if (strOperator == mucBETWEEN || strOperator == mucNOTBETWEEN)
                                {
                                    strGROUPBY = strGROUPBY + strOperator + DelimitSubgroupSearchValue(strValue1, bytDataTypeID, "") + " AND " + DelimitSubgroupSearchValue(strValue2, bytDataTypeID, strValue1);
                                }
                                else if (strOperator == mucIsBlank)
                                {
                                    // Blank checks on aggregates test the aggregate for NULL,
                                    // whatever the field's data type.
                                    strGROUPBY = strGROUPBY + "IS NULL";
                                }
                                else if (strOperator == mucIsNotBlank)
                                {
                                    strGROUPBY = strGROUPBY + "IS NOT NULL";
                                }
                                else
                                {
                                    strGROUPBY = strGROUPBY + strOperator + DelimitSubgroupSearchValue(strValue1, bytDataTypeID, "");
                                }
                                strGROUPBY = strGROUPBY + ") ";
                            }
                            else //...ELSE Subgroup Detail | Field IS NOT an Aggregate so we'll apply the WHERE clause.
                            {
                                #region "Check subgroup details for values that require deceased members in the query"
                                // These rows need sequence 5 in the result. The Replace acts once:
                                // after the first swap the text no longer contains BETWEEN 1 AND
                                // 4, so later rows leave it as it is. ChurchParticipation and
                                // RemovedBy are compared ignoring case, SequenceInHousehold only
                                // with the exact text 5.
                                if (intFieldID == (int)geSubgroupField.ChurchParticipation && strValue1.ToUpper() == "DECEASED")
                                {
                                    strSQLWhere = strSQLWhere.Replace("BETWEEN 1 AND 4", "BETWEEN 1 AND 5");    //Include sequence 5 in the query
                                }
                                else if (intFieldID == (int)geSubgroupField.SequenceInHousehold && strValue1 == "5")
                                {
                                    strSQLWhere = strSQLWhere.Replace("BETWEEN 1 AND 4", "BETWEEN 1 AND 5");    //Include sequence 5 in the query
                                }
                                else if (intFieldID == (int)geSubgroupField.RemovedBy && strValue1.ToUpper() == "DEATH")
                                {
                                    strSQLWhere = strSQLWhere.Replace("BETWEEN 1 AND 4", "BETWEEN 1 AND 5");    //Include sequence 5 in the query
                                }
                                #endregion

                                //If this isn't the first detail line..
                                if (strWHERE.Length > 0)  //...then append the AND keyword before the next clause
                                {
                                    strWHERE = strWHERE + "AND ";
                                }

                                //Build the SQL... This code is occurrring in a "while read from db" loop, so we're building the WHERE clause of the SQL statement one piece at a time; first filtering by operator, then by datatype.
                                strWHERE = strWHERE + SS_Subgroups.BuildWHEREClause(intFieldID, ref strFieldSQLInDetail, ref strOperator, ref strValue1, ref strValue2, bytDataTypeID);
                            }   //End of Else that subgroup detail | field is an aggregate
                            //End of If that subgroup detail | field is an aggregate
                            #endregion
                        }   //End of comparing and building statements using the Subgroup Detail data
                    }   //End of loop or reading Subgroup Detail rows
                }   //End of accessing Subgroup Detail data

                //Build the remaining portions of the SQL statement
                int intTableCount = lstJOINTable.Count;
                String strJOIN = "";

                if (intTableCount > 1)
                {
                    String strMasterTable = lstJOINTable[0];
                    int intTbl = 0;
                    int intType = 1;
                    Boolean bWrapInParens = false;

                    // Each pass adds the table at intType, and from the second pass on the earlier
                    // text is wrapped. With tables [View, A, B]: pass one writes View INNER JOIN A
                    // ON ..., pass two writes (View INNER JOIN A ON ...) INNER JOIN B ON ..., then
                    // intType reaches the count and the break ends the loop, so each added table
                    // is joined exactly once.
                    while (intTbl <= intTableCount)
                    {
                        SS_Subgroups.BuildJOINClause(ref strJOIN, strMasterTable, lstJOINType[intType], lstJOINTable[intType], bWrapInParens);

                        intTbl++;
                        intType++;

                        if (intType >= intTableCount) break;

                        if (intTbl < intTableCount) bWrapInParens = true;
                        else bWrapInParens = false;
                    }   //End of the loop that builds the JOIN statement
                }
                else
                {
                    // With no other table the FROM clause is the view alone.
                    strJOIN = strJOIN + lstJOINTable[0] + " ";  //No joins were added because the view itself (V_PersonQuery) joins with everything that's needed.
                }

                strJOIN = "FROM " + strJOIN;

                //Final, post-process calls to modify the SQL statement...
                if (strWHERE.Length > 0) strWHERE = "AND " + strWHERE;  //Can't append earlier because the strWHERE variable initializes to empty to permit the above check.

                // The parts go in this order: SELECT, FROM with joins, the sequence filter, AND
                // plus the row conditions, the age limit, then GROUP BY and HAVING. The
                // contributor placeholder may still be inside the joins and is replaced by the
                // caller.
                return strSQLSelect + strJOIN + strSQLWhere + strWHERE + strSQLExtra + strGROUPBY;
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, mstrClassName, MethodBase.GetCurrentMethod().Name, 0);
                return "";
            }
        }

        #endregion

        #region "Prefix and suffix names for database subgroup tables and views and other numbered items"
        //Prefixes
        private static String mstrClassName = "SS_Subgroups";
        /// <summary>
        /// These type strings are written to Subgroup.SubgroupType and compared with == throughout,
        /// so their case and spelling must match the stored text.
        /// </summary>
        public static String SubgroupType_Dynamic = "Dynamic";
        public static String SubgroupType_Static = "Static";
        public static String SubgroupType_Combined = "Combined";
        /// <summary>
        /// Not a stored type: LoadCombo_Subgroups expands it into a filter for Dynamic or Static.
        /// </summary>
        public static String SubgroupType_DynamicOrStatic = "DynamicStatic";
        public static String gucSubgroupUserIDDelimiter = "+";
        /// <summary>
        /// The static table of subgroup n is this prefix plus n; AddOrSubtractStaticSubgroup,
        /// CreateStaticSubgroupTable, DB_Read and DB_Delete all build the name this way.
        /// </summary>
        public static String DbTable_StaticSubgroupPrefix = "StaticList_";
        /// <summary>
        /// CreateSubgroupTemporaryTable appends the number it obtains from SubgroupTempTableID to
        /// this prefix.
        /// </summary>
        public static String DbTable_SubgroupTempTablePrefix = "SubgroupTemp_";
        /// <summary>
        /// DB_Delete drops the view with this prefix and the ID, and the same name with C appended.
        /// </summary>
        public static String DbView_DynamicSubgroupQueryPrefix = "SubgroupQuery_";       
        /// <summary>
        /// BuildJOINClause writes this into contributor joins and AddOrSubtractDynamicSubgroup
        /// replaces it with Person1ID or Person2ID before the query runs, so it must not occur in
        /// any real FieldSQL text.
        /// </summary>
        private static String mucContributorPersonIDPlaceHolder = "<replace_this>";
        //Subgroup operator text values, for display etc.
        public static String gucSubgroupOpTextEqualTo = "Equal to";
        public static String gucSubgroupOpTextStartingWith = "Starting with";
        public static String gucSubgroupOpTextEndingWith = "Ending with";
        public static String gucSubgroupOpTextContaining = "Containing";
        public static String gucSubgroupOpTextGreaterThan = "Greater than";
        public static String gucSubgroupOpTextLessThan = "Less than";
        public static String gucSubgroupOpTextBetween = "Between";
        public static String gucSubgroupOpTextNotEqualTo = "Not equal to";
        public static String gucSubgroupOpTextNotStartingWith = "Not starting with";
        public static String gucSubgroupOpTextNotEndingWith = "Not ending with";
        public static String gucSubgroupOpTextNotContaining = "Not containing";
        public static String gucSubgroupOpTextNotBetween = "Not between";
        public static String gucSubgroupOpTextIsBlank = "Is blank";
        public static String gucSubgroupOpTextIsNotBlank = "Is not blank";
        //Subgroup operators used in SQL queries, internal use
        private static String mucBETWEEN = " BETWEEN ";
        private static String mucNOTBETWEEN = " NOT BETWEEN ";
        private static String mucEQUALTO = " = ";
        private static String mucNOTEQUALTO = " <> ";
        private static String mucGREATERTHAN = " > ";
        private static String mucLESSTHAN = " < ";
        /// <summary>
        /// The two blank markers are not SQL; BuildWHEREClause and the aggregate branch of
        /// CompileDynamicSubgroupSQL test for them and write TRIM, ISNULL or IS NULL text instead.
        /// </summary>
        private static String mucIsBlank = "Is Blank";
        private static String mucIsNotBlank = "Is Not Blank";
        //Calculated date field handling
        //Search Value field text contents
        public static String gucDateCalcToday = "TODAY";
        public static String gucDateCalcTodayDisplay = "Today";
        public static String gucDateCalcFirstOfMonth = "F. O. M.";
        public static String gucDateCalcFirstOfYear = "F. O. Y.";
        public static String gucDateCalcLastOfMonth = "L. O. M.";
        public static String gucDateCalcLastOfYear = "L. O. Y.";
        public static String gucDateCalc3MthsAgo = "3 MTHS. AGO";
        public static String gucDateCalc3MthsAgoDisplay = "3 Mths. Ago";
        public static String gucDateCalc6MthsAgo = "6 MTHS. AGO";
        public static String gucDateCalc6MthsAgoDisplay = "6 Mths. Ago";
        public static String gucDateCalc1YrAgo = "1 YR. AGO";
        public static String gucDateCalc1YrAgoDisplay = "1 Yr. Ago";
        /// <summary>
        /// Stored as bytes in the SubgroupNAction columns of SubgroupCombinedDetail; IsAdd returns
        /// true only for AddSubgroup.
        /// </summary>
        public enum geCombinedSubgroupAction : int
        {
            NoAction = 0
            , AddSubgroup = 1
            , SubtractSubgroup = 2
        }
        /// <summary>
        /// Byte values of SubgroupField.DataTypeID that the IsSubgroupDataType methods and the SQL
        /// builders compare against.
        /// </summary>
        public enum geSubgroupDataType : int
        {
            Text = 0
            , Numeric = 1
            , Date = 2
            , Boolean = 3
            , Money = 4
        }
        public enum geSubgroupField : int
        {
            /// <summary>
            /// FieldIDs of SubgroupField rows that the code treats specially, such as the Sex value
            /// conversion, the BirthDate age limit, the activity category filter and the sequence-5
            /// widening; all other fields take the general path.
            /// </summary>
            HHUserDate1 = 1130
            , HHUserDate2 = 1131
            , HHUserDate3 = 1132
            , HHUserOption1 = 1133
            , HHUserOption2 = 1134
            , HHUserOption3 = 1135
            , HHUserText1 = 1136
            , HHUserText2 = 1137
            , HHUserText3 = 1138
            , Sex = 1207
            , SequenceInHousehold = 1209
            , BirthDate = 1216
            , PUserDate1 = 1270
            , PUserDate2 = 1271
            , PUserDate3 = 1272
            , PUserOption1 = 1273
            , PUserOption2 = 1274
            , PUserOption3 = 1275
            , PUserText1 = 1276
            , PUserText2 = 1277
            , PUserText3 = 1278
            , SundaySchoolGrade = 1902
            , SundaySchoolSection = 1903
            , MembershipCode = 1911
            , ChurchParticipation = 1912
            , RemovedBy = 1920
            , DateRemoved = 1921
            , MonthRemoved = 1922
            , YearRemoved = 1923
            , Confirmed = 1940
            , ConfirmationDate = 1941
            , ConfirmationMonth = 1942
            , YearsConfirmed = 1943
            , FirstCommunion = 1950
            , FirstCommunionDate = 1951
            , FirstCommunionMonth = 1952
            , ChurchUserDef3 = 1960
            , ChurchUserDef3Date = 1961
            , ChurchUserDef3Month = 1962
            , ActivityPresent = 2001
            , ActivityExperience = 2002
            , ActivityInterest = 2003
            , PreferredStatementMethod = 3504
            , OfferingDate = 3512
            , OfferingFund = 3513
        }
        public enum geSubgroupFieldCategory : int
        {
            Visitation = 160
            , Attendance = 200
            , Contributions = 300
        }

        //Subgroup Operators
        public enum geSubgroupOperator : int
        {
            /// <summary>
            /// OperatorID values stored in SubgroupDynamicDetail; GetOperatorText turns each into
            /// its SQL text, and CompileDynamicSubgroupSQL uses the pattern IDs to place % signs.
            /// </summary>
            EqualTo = 10
            ,StartingWith = 11
            ,EndingWith = 12
            ,Containing = 13
            ,GreaterThan = 15
            ,LessThan = 20
            ,Between = 25
            ,NotEqualTo = 30
            ,NotStartingWith = 31
            ,NotEndingWith = 32
            ,NotContaining = 33
            ,NotBetween = 35
            ,IsBlank = 40
            ,IsNotBlank = 45
        }

        //Subgroup Special Instructions
        public enum geSubgroupSpecialInstructions : int
        {
            /// <summary>
            /// Codes carried as bytes in Cls_SubgroupField.SpecialInstructionsCode.
            /// </summary>
            ActivityParticipation = 10
            , IgnoreYear100 = 100
        }

        #endregion

        #region "Data Structures"
        /// <summary>
        /// One subgroup in memory: the Subgroup header columns plus three detail lists, of which
        /// the one matching SubgroupType is what DB_Insert and DB_Update save. DB_Read fills it
        /// from the database, DB_CreateStaticFromDynamicOrCombined builds an unsaved static copy of
        /// another subgroup, and DB_Delete removes it with its detail.
        /// </summary>
        public class Cls_Subgroup : IDisposable
        {
            private Int32 mintSubgroupID;
            private String mstrSubgroupName = String.Empty;
            private String mstrSubgroupDescription = String.Empty;
            private String mstrSubgroupType = String.Empty;
            private String mstrSubgroupCategory = String.Empty;
            private Boolean mbIsMembership;
            private Boolean mbIsAttendance;
            private Boolean mbIsContributions;
            private Boolean mbIsRestrictedByUserID;
            private String mstrUserIDs = String.Empty;
            private DateTime? mdteDateLastUsed;
            private String mstrLastUsedBy = String.Empty;
            private DateTime? mdteCreationDateTime;
            private DateTime? mdteRevisionDateTime;

            /// <summary>
            /// The lists are public fields created once; InitializeClassMembers empties them in
            /// place rather than replacing them.
            /// </summary>
            public List<Cls_SubgroupDynamicDetail> mlstDynamicSubgroupDetail = new List<Cls_SubgroupDynamicDetail>();
            public List<SS_Data.SS_KeyValuePair> mlstStaticSubgroupPeople = new System.Collections.Generic.List<SS_Data.SS_KeyValuePair>();
            public List<Cls_SubgroupCombinedDetail> mlstCombinedSubgroupDetail = new List<Cls_SubgroupCombinedDetail>();

            /// <summary>
            /// Called first by DB_Read and DB_CreateStaticFromDynamicOrCombined, so a reused object
            /// never mixes old detail lines with new ones.
            /// </summary>
            public void InitializeClassMembers()
            {
                mintSubgroupID = 0;
                mstrSubgroupName = String.Empty;
                mstrSubgroupDescription = String.Empty;
                mstrSubgroupType = String.Empty;
                mstrSubgroupCategory = String.Empty;
                mbIsMembership = false;
                mbIsAttendance = false;
                mbIsContributions = false;
                mbIsRestrictedByUserID = false;
                mstrUserIDs = String.Empty;
                mdteDateLastUsed = null;
                mstrLastUsedBy = String.Empty;
                mdteCreationDateTime = null;
                mdteRevisionDateTime = null;

                mlstDynamicSubgroupDetail.Clear();
                mlstStaticSubgroupPeople.Clear();
                mlstCombinedSubgroupDetail.Clear();
            }

            #region "Properties"

            /// <summary>
            /// 0 means not yet saved: DB_Insert sets it from the new row, and DB_Delete does
            /// nothing while it is 0.
            /// </summary>
            public Int32 SubgroupID
            {
                get
                {
                    return mintSubgroupID;
                }
                set
                {
                    mintSubgroupID = value;
                }
            }
            public String SubgroupName
            {
                get
                {
                    return mstrSubgroupName;
                }
                set
                {
                    mstrSubgroupName = value;
                }
            }
            public String SubgroupDescription
            {
                get
                {
                    return mstrSubgroupDescription;
                }
                set
                {
                    mstrSubgroupDescription = value;
                }
            }
            /// <summary>
            /// Decides which detail list and table the DB methods use; it must equal one of the
            /// SubgroupType_ strings for any detail to be saved or deleted.
            /// </summary>
            public String SubgroupType
            {
                get
                {
                    return mstrSubgroupType;
                }
                set
                {
                    mstrSubgroupType = value;
                }
            }
            public String SubgroupCategory
            {
                get
                {
                    return mstrSubgroupCategory;
                }
                set
                {
                    mstrSubgroupCategory = value;
                }
            }
            public Boolean IsMembership
            {
                get
                {
                    return mbIsMembership;
                }
                set
                {
                    mbIsMembership = value;
                }
            }
            public Boolean IsAttendance
            {
                get
                {
                    return mbIsAttendance;
                }
                set
                {
                    mbIsAttendance = value;
                }
            }
            public Boolean IsContributions
            {
                get
                {
                    return mbIsContributions;
                }
                set
                {
                    mbIsContributions = value;
                }
            }
            public Boolean IsRestrictedByUserID
            {
                get
                {
                    return mbIsRestrictedByUserID;
                }
                set
                {
                    mbIsRestrictedByUserID = value;
                }
            }
            /// <summary>
            /// Stored as the delimited text that LoadCombo_Subgroups matches with LIKE when
            /// IsRestrictedByUserID is set.
            /// </summary>
            public String UserIDs
            {
                get
                {
                    return mstrUserIDs;
                }
                set
                {
                    mstrUserIDs = value;
                }
            }
            public DateTime? DateLastUsed
            {
                get
                {
                    return mdteDateLastUsed;
                }
                set
                {
                    mdteDateLastUsed = value;
                }
            }
            public String LastUsedBy
            {
                get
                {
                    return mstrLastUsedBy;
                }
                set
                {
                    mstrLastUsedBy = value;
                }
            }
            public DateTime? CreationDateTime
            {
                get
                {
                    return mdteCreationDateTime;
                }
                set
                {
                    mdteCreationDateTime = value;
                }
            }
            public DateTime? RevisionDateTime
            {
                get
                {
                    return mdteRevisionDateTime;
                }
                set
                {
                    mdteRevisionDateTime = value;
                }
            }

            #endregion

            #region "Dynamic Subgroup Methods"
            /// <summary>
            /// Adds a detail line to a subgroup's DynamicSubgroup field list.
            /// </summary>
            /// <param name="cls">The SubgroupDynamicDetail Class containing the object with the Subgroup Detail field to add.</param>
            /// <returns>True if successful; otherwise, false.</returns>
            public Boolean AddDynamicSubgroupDetailLine(ref Cls_SubgroupDynamicDetail cls)
            {
                // Stores a copy, so later changes to the caller's object do not reach the stored
                // line, and the caller's object is not itself in the list.
                try
                {
                    //Make a deep copy of this line and add the deep copy to our list.
                    Cls_SubgroupDynamicDetail clsCopy = new Cls_SubgroupDynamicDetail();
                    cls.CreateDeepCopy(ref clsCopy);

                    mlstDynamicSubgroupDetail.Add(clsCopy);

                    return true;
                }
                catch (Exception ex)
                {
                    SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                    return false;
                }
            }    
        
            /// <summary>
            /// Removes a detail line from a subgroup's DynamicSubgroup field list.
            /// </summary>
            /// <param name="cls">The SubgroupDynamicDetail Class containing the object with the Subgroup Detail field to remove.</param>
            /// <returns>True if the line was removed; otherwise, false.</returns>
            public Boolean RemoveDynamicSubgroupDetailLine(Cls_SubgroupDynamicDetail cls)
            {
                // List.Remove compares by reference here, since the detail class does not override
                // Equals, so only an instance taken from mlstDynamicSubgroupDetail can be removed;
                // the object passed to AddDynamicSubgroupDetailLine is not in the list. A null
                // argument returns false.
                try
                {
                    Boolean bReturn = false;

                    if (cls != null)
                    {
                        bReturn = mlstDynamicSubgroupDetail.Remove(cls);
                    }

                    return bReturn;
                }
                catch (Exception ex)
                {
                    SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                    return false;
                }
            }
            #endregion

            #region "Database Methods"

            /// <summary>
            /// Populates our list of people in a Static Subgroup from a Dynamic one or a Combined one, taking a snapshot of the people who currently match the source subgroup.
            /// </summary>
            /// <param name="intSourceSubgroupID">The ID from whomever is creating this Static Subgroup.</param>
            /// <returns>True if successful, false if an error occurred.</returns>
            public Boolean DB_CreateStaticFromDynamicOrCombined(ref OleDbConnection cnn, Int32 intSourceSubgroupID, String strSourceSubgroupType)
            {
                // Reads the source subgroup's header as a new unsaved static subgroup and
                // snapshots its current members, with names, into mlstStaticSubgroupPeople;
                // nothing is written to Subgroup until DB_Insert. intCheckPoint is passed to
                // ProcessError to show which stage failed. A connection that cannot be opened
                // returns false without a report.
                int intCheckPoint = 100;

                if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                {
                    try
                    {
                        InitializeClassMembers();

                        #region "Retrieve Subgroup Record, Char13s Truncated"

                        using (OleDbCommand command = new OleDbCommand("SELECT * FROM Subgroup WHERE SubgroupID = " + intSourceSubgroupID.ToString() + ";", cnn))
                        {
                            intCheckPoint = 110;
                            using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SingleResult))
                            {
                                if (reader.HasRows)
                                {
                                    reader.Read();
                                    // ID 0 and SubgroupType_Static make DB_Insert create a new row
                                    // and a StaticList table instead of touching the source.
                                    mintSubgroupID = 0;  //This will always be 0 until INSERT is committed.
                                    mstrSubgroupName = reader.ConvertNullToString("SubgroupName");
                                    // The date suffix is added only when the result fits in 40
                                    // characters: a 29-character name plus "-" and a 10-character
                                    // date gives 40 and is extended, while a 30-character name
                                    // would give 41 and keeps its text.
                                    if (mstrSubgroupName.Length + ("-" + DateTime.Now.ToShortDateString()).Length <= 40) mstrSubgroupName = mstrSubgroupName + "-" + DateTime.Now.ToShortDateString();
                                    mstrSubgroupDescription = reader.ConvertNullToString("SubgroupDescription");
                                    mstrSubgroupType = SS_Subgroups.SubgroupType_Static;
                                    mstrSubgroupCategory = reader.ConvertNullToString("SubgroupCategory");
                                    mbIsMembership = (Boolean)reader["IsMembership"];
                                    mbIsAttendance = (Boolean)reader["IsAttendance"];
                                    mbIsContributions = (Boolean)reader["IsContributions"];
                                    mbIsRestrictedByUserID = (Boolean)reader["IsRestrictedByUserID"];
                                    mstrUserIDs = reader.ConvertNullToString("UserIDs");
                                    mdteDateLastUsed = reader.ConvertToNullableDateTime("DateLastUsed");
                                    mstrLastUsedBy = reader.ConvertNullToString("LastUsedBy");
                                    mdteCreationDateTime = reader.ConvertToNullableDateTime("CreationDateTime");
                                    mdteRevisionDateTime = reader.ConvertToNullableDateTime("RevisionDateTime");
                                }
                            }

                            #endregion

                            #region "Process Subgroup Record, Char13s Truncated to Get the SubgroupPeople list"

                            StringBuilder strSQL = new StringBuilder();
                            intCheckPoint = 150;

                            //Build a temp table that contains the PersonID list from a dynamic or a combined subgroup.
                            String strTempTableName = string.Empty;
                            // Both contributors are included. The temp table name comes back
                            // through strTempTableName and is read at once below.
                            CreateAndFillSubgroupTempTable(ref cnn, intSourceSubgroupID, strSourceSubgroupType, ref strTempTableName, true);

                            // The INNER JOIN to the names view keeps only IDs that have a row
                            // there.
                            strSQL.Append("SELECT t.PersonID, p." + SS_DB.F_PersonNames_LSFMIP + " AS PersonName FROM " +strTempTableName+ " AS t ");
                            strSQL.Append("INNER JOIN " + SS_DB.V_PersonNames + " AS p ON t.PersonID = p.PersonID;");

                            // The command is reused only after the header reader's using block has
                            // closed that reader.
                            command.CommandText = strSQL.ToString();
                            strSQL.Clear();

                            intCheckPoint = 200;
                            using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        SS_Data.SS_KeyValuePair cls = new SS_Data.SS_KeyValuePair();
                                        cls.Key = (int)reader["PersonID"];
                                        cls.Value = reader.ConvertNullToString("PersonName");
                                        mlstStaticSubgroupPeople.Add(cls);
                                    }
                                }
                            }
                            #endregion
                        }   //End of Using OleDbCommand

                        return true;
                    }
                    catch (Exception ex)
                    {
                        SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, intCheckPoint);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Creates a new Subgroup, Subgroup Detail pairs, and Static Subgroup lists (if any).
            /// </summary>
            /// <returns>True if successful, false if an error occurred.</returns>
            public Boolean DB_Insert(ref OleDbConnection cnn)
            {
                // Inserts the header, reads back the new ID and then writes the detail for the
                // subgroup's type. OleDb binds parameters by position, so the AddWithValue calls
                // must follow the order of the @ names in the SQL text.
                try
                {
                    if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                    {
                        using (OleDbCommand cmnd = new OleDbCommand())
                        {
                            StringBuilder strSQL = new StringBuilder();
                            strSQL.Append("INSERT INTO Subgroup (SubgroupType, SubgroupName, SubgroupDescription, SubgroupCategory, IsMembership, IsAttendance, IsContributions, IsRestrictedByUserID, UserIDs, ");
                            strSQL.Append("CreationDateTime, RevisionDateTime) ");
                            strSQL.Append("VALUES (@SubgroupType, @SubgroupName, @SubgroupDescription, @SubgroupCategory, @IsMembership, @IsAttendance, @IsContributions, @IsRestrictedByUserID, @UserIDs, ");
                            strSQL.Append("@CreationDateTime, @RevisionDateTime);");

                            cmnd.CommandText = strSQL.ToString();
                            cmnd.Connection = cnn;

                            cmnd.Parameters.AddWithValue("@SubgroupType", mstrSubgroupType);
                            cmnd.Parameters.AddWithValue("@SubgroupName", mstrSubgroupName);
                            cmnd.Parameters.AddWithValue("@SubgroupDescription", mstrSubgroupDescription);
                            cmnd.Parameters.AddWithValue("@SubgroupCategory", mstrSubgroupCategory);
                            cmnd.Parameters.AddWithValue("@IsMembership", mbIsMembership);
                            cmnd.Parameters.AddWithValue("@IsAttendance", mbIsAttendance);
                            cmnd.Parameters.AddWithValue("@IsContributions", mbIsContributions);
                            cmnd.Parameters.AddWithValue("@IsRestrictedByUserID", mbIsRestrictedByUserID);
                            cmnd.Parameters.AddWithValue("@UserIDs", mstrUserIDs);
                            // Creation and revision times are sent as DateTime.Now text in the
                            // current culture's format, not as DateTime values.
                            cmnd.Parameters.AddWithValue("@CreationDateTime", DateTime.Now.ToString());
                            cmnd.Parameters.AddWithValue("@RevisionDateTime", DateTime.Now.ToString());

                            cmnd.ExecuteNonQuery();

                            // The new ID is fetched through SS_Data.GetNewIdentityValue with the
                            // table, key column and the name just inserted; if it is not positive,
                            // no detail rows are written.
                            mintSubgroupID = SS_Data.GetNewIdentityValue(ref cnn, "Subgroup", "SubgroupID", "SubgroupName", mstrSubgroupName.ToString(), "", "");

                            if (mintSubgroupID > 0)
                            {
                                if (SubgroupType == SubgroupType_Dynamic)   //Dynamic subgroup; clear and repopulate SubgroupDynamicDetail
                                {
                                    // Clearing any lines for this ID first makes the lines written
                                    // below the only ones it has.
                                    cmnd.CommandText = "DELETE FROM SubgroupDynamicDetail WHERE SubgroupID = " + mintSubgroupID.ToString() + ";";
                                    cmnd.ExecuteNonQuery();

                                    strSQL.Clear();
                                    strSQL.Append("INSERT INTO SubgroupDynamicDetail (SubgroupID, LineNumber, FieldID, OperatorID, SearchValue1, SearchValue2) ");
                                    strSQL.Append("VALUES (@SubgroupID, @LineNumber, @FieldID, @OperatorID, @SearchValue1, @SearchValue2);");
                                    cmnd.CommandText = strSQL.ToString();

                                    foreach (Cls_SubgroupDynamicDetail cls in mlstDynamicSubgroupDetail)
                                    {
                                        // The header parameters are still attached to the command,
                                        // so they are cleared before each line's six values are
                                        // added.
                                        cmnd.Parameters.Clear();
                                        cmnd.Parameters.AddWithValue("@SubgroupID", mintSubgroupID);
                                        cmnd.Parameters.AddWithValue("@LineNumber", cls.LineNumber);
                                        cmnd.Parameters.AddWithValue("@FieldID", cls.FieldID);
                                        cmnd.Parameters.AddWithValue("@OperatorID", cls.OperatorID);
                                        cmnd.Parameters.AddWithValue("@SearchValue1", cls.SearchValue1);
                                        cmnd.Parameters.AddWithValue("@SearchValue2", cls.SearchValue2);

                                        cmnd.ExecuteNonQuery();
                                    }
                                }
                                else if (SubgroupType == SubgroupType_Static)   //Static subgroup; clear and repopulate PersonIDs
                                {
                                    String strTableName = String.Empty;

                                    // The static table is created if missing and emptied before
                                    // the keys go in, so it ends up holding exactly
                                    // mlstStaticSubgroupPeople.
                                    if (SS_Subgroups.CreateStaticSubgroupTable(ref cnn, mintSubgroupID, ref strTableName))
                                    {
                                        cmnd.Parameters.Clear();
                                        cmnd.CommandText = "DELETE FROM [" + strTableName + "];";
                                        cmnd.ExecuteNonQuery();

                                        foreach (SS_Data.SS_KeyValuePair cls in mlstStaticSubgroupPeople)
                                        {
                                            // Keys are Int32 values, so they are concatenated
                                            // without parameters or quotes.
                                            cmnd.CommandText = "INSERT INTO [" + strTableName + "] VALUES (" + cls.Key.ToString() + ");";
                                            cmnd.ExecuteNonQuery();
                                        }
                                    }
                                }
                                else if(SubgroupType == SubgroupType_Combined)   //Combined subgroup; populate SubgroupCombinedDetail
                                {
                                    // Each Cls_SubgroupCombinedDetail becomes one row;
                                    // AddAndRemoveSubgroups and DB_Read read only the first row
                                    // per subgroup.
                                    foreach (Cls_SubgroupCombinedDetail cls in mlstCombinedSubgroupDetail)
                                    {
                                        strSQL.Clear();
                                        strSQL.Append("INSERT INTO SubgroupCombinedDetail (SubgroupID, StartWithSubgroupID, Subgroup1ID, Subgroup1Action, Subgroup2ID, Subgroup2Action, Subgroup3ID, Subgroup3Action, Subgroup4ID, Subgroup4Action) ");
                                        strSQL.Append("VALUES (@SubgroupID, @StartWithSubgroupID, @Subgroup1ID, @Subgroup1Action, @Subgroup2ID, @Subgroup2Action, @Subgroup3ID, @Subgroup3Action, @Subgroup4ID, @Subgroup4Action);");
                                        cmnd.CommandText = strSQL.ToString();

                                        cmnd.Parameters.Clear();
                                        cmnd.Parameters.AddWithValue("@SubgroupID", mintSubgroupID);
                                        cmnd.Parameters.AddWithValue("@StartWithSubgroupID", cls.StartWithSubgroupID);
                                        cmnd.Parameters.AddWithValue("@Subgroup1ID", cls.Subgroup1ID);
                                        cmnd.Parameters.AddWithValue("@Subgroup1Action", cls.Subgroup1Action);
                                        cmnd.Parameters.AddWithValue("@Subgroup2ID", cls.Subgroup2ID);
                                        cmnd.Parameters.AddWithValue("@Subgroup2Action", cls.Subgroup2Action);
                                        cmnd.Parameters.AddWithValue("@Subgroup3ID", cls.Subgroup3ID);
                                        cmnd.Parameters.AddWithValue("@Subgroup3Action", cls.Subgroup3Action);
                                        cmnd.Parameters.AddWithValue("@Subgroup4ID", cls.Subgroup4ID);
                                        cmnd.Parameters.AddWithValue("@Subgroup4Action", cls.Subgroup4Action);

                                        cmnd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }   //End of using (OleDbCommand cmnd...)
                        //End of performing inserts
                        
                        return true;
                    }   //End of database connection permits inserts
                    //End of if database connection permits inserts

                    return false;   //Only happens if the database connection could not be opened.
                }
                catch (Exception ex)
                {
                    SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                    return false;
                }
            }

            /// <summary>
            /// Updates an existing subgroup; deletes existing detail prior to committing new detail.
            /// </summary>
            /// <param name="cnn">The current open OleDB connection object.</param>
            /// <returns>True if successful; otherwise, false.</returns>
            public Boolean DB_Update(ref OleDbConnection cnn)
            {
                // Rewrites the header of the row with mintSubgroupID, leaving CreationDateTime as
                // stored, then replaces that type's detail: dynamic lines are deleted and written
                // again, and the static table is emptied and refilled. Parameters must again be
                // added in the order of the @ names.
                try
                {
                    if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                    {
                        using (OleDbCommand cmnd = new OleDbCommand())
                        {
                            cmnd.Connection = cnn;

                            StringBuilder strSQL = new StringBuilder();
                            strSQL.Append("UPDATE Subgroup SET SubgroupType = @SubgroupType, SubgroupName = @SubgroupName, SubgroupDescription = @SubgroupDescription, SubgroupCategory = @SubgroupCategory, ");
                            strSQL.Append("IsMembership = @IsMembership, IsAttendance =  @IsAttendance, IsContributions = @IsContributions, IsRestrictedByUserID = @IsRestrictedByUserID, ");
                            strSQL.Append("UserIDs = @UserIDs, RevisionDateTime = @RevisionDateTime WHERE SubgroupID = " + mintSubgroupID.ToString() + ";");

                            cmnd.CommandText = strSQL.ToString();

                            cmnd.Parameters.AddWithValue("@SubgroupType", mstrSubgroupType);
                            cmnd.Parameters.AddWithValue("@SubgroupName", mstrSubgroupName);
                            cmnd.Parameters.AddWithValue("@SubgroupDescription", mstrSubgroupDescription);
                            cmnd.Parameters.AddWithValue("@SubgroupCategory", mstrSubgroupCategory);
                            cmnd.Parameters.AddWithValue("@IsMembership", mbIsMembership);
                            cmnd.Parameters.AddWithValue("@IsAttendance", mbIsAttendance);
                            cmnd.Parameters.AddWithValue("@IsContributions", mbIsContributions);
                            cmnd.Parameters.AddWithValue("@IsRestrictedByUserID", mbIsRestrictedByUserID);
                            cmnd.Parameters.AddWithValue("@UserIDs", mstrUserIDs);
                            cmnd.Parameters.AddWithValue("@RevisionDateTime", DateTime.Now.ToString());

                            cmnd.ExecuteNonQuery();

                            if (SubgroupType == SubgroupType_Dynamic)   //Dynamic subgroup; update SubgroupDynamicDetail
                            {
                                // Deleting before inserting means a line removed in the object
                                // disappears from the database too.
                                cmnd.CommandText = "DELETE FROM SubgroupDynamicDetail WHERE SubgroupID = " + mintSubgroupID.ToString() + ";";
                                cmnd.ExecuteNonQuery();

                                strSQL.Clear();
                                strSQL.Append("INSERT INTO SubgroupDynamicDetail (SubgroupID, LineNumber, FieldID, OperatorID, SearchValue1, SearchValue2) ");
                                strSQL.Append("VALUES (@SubgroupID, @LineNumber, @FieldID, @OperatorID, @SearchValue1, @SearchValue2);");
                                cmnd.CommandText = strSQL.ToString();

                                foreach (Cls_SubgroupDynamicDetail cls in mlstDynamicSubgroupDetail)
                                {
                                    // The header parameters are still on the command, so each line
                                    // clears them before adding its own.
                                    cmnd.Parameters.Clear();
                                    cmnd.Parameters.AddWithValue("@SubgroupID", mintSubgroupID);
                                    cmnd.Parameters.AddWithValue("@LineNumber", cls.LineNumber);
                                    cmnd.Parameters.AddWithValue("@FieldID", cls.FieldID);
                                    cmnd.Parameters.AddWithValue("@OperatorID", cls.OperatorID);
                                    cmnd.Parameters.AddWithValue("@SearchValue1", cls.SearchValue1);
                                    cmnd.Parameters.AddWithValue("@SearchValue2", cls.SearchValue2);

                                    cmnd.ExecuteNonQuery();
                                }
                            }
                            else if (SubgroupType == SubgroupType_Static)   //Static subgroup; clear and repopulate PersonIDs
                            {
                                String strTableName = String.Empty;
                                
                                // Same static handling as DB_Insert: the table is created if
                                // missing, emptied, then filled with the current keys.
                                if (SS_Subgroups.CreateStaticSubgroupTable(ref cnn, mintSubgroupID, ref strTableName))
                                {
                                    cmnd.Parameters.Clear();
                                    cmnd.CommandText = "DELETE FROM [" + strTableName + "];";
                                    cmnd.ExecuteNonQuery();

                                    foreach (SS_Data.SS_KeyValuePair cls in mlstStaticSubgroupPeople)
                                    {
                                        cmnd.CommandText = "INSERT INTO [" + strTableName + "] VALUES (" + cls.Key.ToString() + ");";
                                        cmnd.ExecuteNonQuery();
                                    }
                                }
                            }
                            else if (SubgroupType == SubgroupType_Combined)   //Combined subgroup; UPDATE SubgroupCombinedDetail
                            {
                                // Combined detail is changed with UPDATE, so it only alters an
                                // existing SubgroupCombinedDetail row such as the one DB_Insert
                                // wrote; with no such row nothing is written.
                                strSQL.Clear();
                                strSQL.Append("UPDATE SubgroupCombinedDetail SET SubgroupID = @SubgroupID, StartWithSubgroupID = @StartWithSubgroupID, ");
                                strSQL.Append("Subgroup1ID = @Subgroup1ID, Subgroup1Action = @Subgroup1Action, Subgroup2ID = @Subgroup2ID, Subgroup2Action = @Subgroup2Action, ");
                                strSQL.Append("Subgroup3ID = @Subgroup3ID, Subgroup3Action = @Subgroup3Action, Subgroup4ID = @Subgroup4ID, Subgroup4Action = @Subgroup4Action ");
                                strSQL.Append("WHERE SubgroupID = " + mintSubgroupID.ToString() + ";");
                                cmnd.CommandText = strSQL.ToString();

                                foreach (Cls_SubgroupCombinedDetail cls in mlstCombinedSubgroupDetail)
                                {
                                    cmnd.Parameters.Clear();
                                    cmnd.Parameters.AddWithValue("@SubgroupID", mintSubgroupID);
                                    cmnd.Parameters.AddWithValue("@StartWithSubgroupID", cls.StartWithSubgroupID);
                                    cmnd.Parameters.AddWithValue("@Subgroup1ID", cls.Subgroup1ID);
                                    cmnd.Parameters.AddWithValue("@Subgroup1Action", cls.Subgroup1Action);
                                    cmnd.Parameters.AddWithValue("@Subgroup2ID", cls.Subgroup2ID);
                                    cmnd.Parameters.AddWithValue("@Subgroup2Action", cls.Subgroup2Action);
                                    cmnd.Parameters.AddWithValue("@Subgroup3ID", cls.Subgroup3ID);
                                    cmnd.Parameters.AddWithValue("@Subgroup3Action", cls.Subgroup3Action);
                                    cmnd.Parameters.AddWithValue("@Subgroup4ID", cls.Subgroup4ID);
                                    cmnd.Parameters.AddWithValue("@Subgroup4Action", cls.Subgroup4Action);

                                    cmnd.ExecuteNonQuery();
                                }
                            }
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                    return false;
                }
            }

            /// <summary>
            /// Delete a subgroup; this includes permanently deleting any Dynamic or Static definition.
            /// </summary>
            /// <param name="cnn">Current open OleDB connection.</param>
            /// <returns>True if successful; otherwise, false.</returns>
            public Boolean DB_Delete(ref OleDbConnection cnn)
            {
                // Removes the detail of the subgroup's type first and the Subgroup row last.
                // SubgroupType must be set, as DB_Read sets it, for the detail rows, views or
                // static table to be removed; with any other type only the Subgroup row is
                // deleted.
                try
                {
                    if (mintSubgroupID == 0) return true;   //If we don't have a valid subgroup ID, there is nothing to delete.

                    if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                    {
                        using (OleDbCommand cmnd = new OleDbCommand())
                        {
                            cmnd.Connection = cnn;

                            //Delete associated detail records based on subgroup type (dynamic detail and views, static table, or combined detail).
                            if (SubgroupType == SubgroupType_Dynamic)   //Dynamic subgroup; delete SubgroupDynamicDetail
                            {
                                cmnd.CommandText = "DELETE FROM SubgroupDynamicDetail WHERE SubgroupID = " + mintSubgroupID.ToString() + ";";
                                cmnd.ExecuteNonQuery();

                                //Drop the view, if it exists.
                                String strViewName = DbView_DynamicSubgroupQueryPrefix + mintSubgroupID.ToString();
                                // Views are dropped only when present, so a subgroup that never
                                // had them deletes without error.
                                if (SS_DB.DoesTableOrViewExist(ref cnn, ref strViewName))
                                {
                                    cmnd.CommandText = "DROP VIEW " + strViewName + ";";
                                    cmnd.ExecuteNonQuery();
                                }
                                //Drop the companion view whose name ends in "C", if it exists.
                                strViewName = strViewName + "C";
                                if (SS_DB.DoesTableOrViewExist(ref cnn, ref strViewName))
                                {
                                    cmnd.CommandText = "DROP VIEW " + strViewName + ";";
                                    cmnd.ExecuteNonQuery();
                                }
                            }
                            else if (SubgroupType == SubgroupType_Static)   //Static subgroup; drop its PersonID table
                            {
                                String strTableName = DbTable_StaticSubgroupPrefix + mintSubgroupID.ToString();
                                // The static table is dropped only if it exists, so deleting a
                                // static subgroup that was never filled still succeeds.
                                if (SS_DB.DoesTableOrViewExist(ref cnn, ref strTableName))
                                {
                                    cmnd.CommandText = "DROP TABLE " + strTableName + ";";
                                    cmnd.ExecuteNonQuery();
                                }
                            }
                            else if (SubgroupType == SubgroupType_Combined)   //Combined subgroup; delete SubgroupCombinedDetail
                            {
                                cmnd.CommandText = "DELETE FROM SubgroupCombinedDetail WHERE SubgroupID = " + mintSubgroupID.ToString() + ";";
                                cmnd.ExecuteNonQuery();
                            }

                            //Delete Subgroup record
                            cmnd.CommandText = "DELETE FROM Subgroup WHERE SubgroupID = " + mintSubgroupID.ToString() + ";";
                            cmnd.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        return false;   //No connection, so nothing was deleted.
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                    return false;
                }
            }

            /// <summary>
            /// Retrieves a subgroup header and detail row from the database
            /// </summary>
            /// <param name="intSubgroupID">The ID of the subgroup to read from the database</param>
            /// <returns>Boolean True if successful, or false if an error occurred.</returns>
            public Boolean DB_Read(ref OleDbConnection cnn, Int32 intSubgroupID)
            {
                // Clears the object, reads the header, then loads the detail chosen by the type
                // just read. A missing header leaves the type empty and SubgroupID at 0, so no
                // detail is read and true is still returned with an empty object.
                if (SS_Data.TestAndOpenDatabaseConnection(ref cnn))
                {
                    try
                    {
                        InitializeClassMembers();

                        #region "Select Subgroup Header Record Using Char13s Truncated"
                        using (OleDbCommand cmnd = new OleDbCommand("SELECT * FROM Subgroup WHERE SubgroupID = " + intSubgroupID.ToString() + ";", cnn))
                        {
                            using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.SingleResult))
                            {
                                if (reader.HasRows)
                                {
                                    reader.Read();

                                    mintSubgroupID = intSubgroupID;
                                    mstrSubgroupName = reader.ConvertNullToString("SubgroupName");
                                    mstrSubgroupDescription = reader.ConvertNullToString("SubgroupDescription");
                                    mstrSubgroupType = reader.ConvertNullToString("SubgroupType");
                                    mstrSubgroupCategory = reader.ConvertNullToString("SubgroupCategory");
                                    mbIsMembership = (Boolean)reader["IsMembership"];
                                    mbIsAttendance = (Boolean)reader["IsAttendance"];
                                    mbIsContributions = (Boolean)reader["IsContributions"];
                                    mbIsRestrictedByUserID = (Boolean)reader["IsRestrictedByUserID"];
                                    mstrUserIDs = reader.ConvertNullToString("UserIDs");
                                    mdteDateLastUsed = reader.ConvertToNullableDateTime("DateLastUsed");
                                    mstrLastUsedBy = reader.ConvertNullToString("LastUsedBy");
                                    mdteCreationDateTime = reader.ConvertToNullableDateTime("CreationDateTime");
                                    mdteRevisionDateTime = reader.ConvertToNullableDateTime("RevisionDateTime");
                                }
                            }
                            #endregion


                        #region "Process Subgroup Detail Row Using Char13s Truncated"
                        StringBuilder strSQL = new StringBuilder();
                        if (mstrSubgroupType == SS_Subgroups.SubgroupType_Dynamic)
                        {
                            strSQL.Append("SELECT d.SubgroupID, d.LineNumber, d.FieldID, d.OperatorID, d.SearchValue1, d.SearchValue2, ");
                            strSQL.Append("f.DisplayText AS FieldDisplayText, f.DataTypeID AS FieldDataTypeID, f.IsAggregate AS FieldIsAggregate, f.Category1ID AS FieldCategory1ID, f.FieldSQL, o.OperatorName ");
                            // The comma-separated FROM with the join conditions in WHERE acts as
                            // an inner join, so a line whose FieldID or OperatorID has no
                            // SubgroupField or SubgroupOperator row is not loaded.
                            strSQL.Append("FROM SubgroupDynamicDetail AS d, SubgroupField AS f, SubgroupOperator AS o WHERE d.SubgroupID = " + intSubgroupID.ToString() + " AND d.FieldID = f.FieldID AND d.OperatorID = o.OperatorID;");

                            cmnd.CommandText = strSQL.ToString();
                            strSQL.Clear();

                            using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        Cls_SubgroupDynamicDetail cls = new Cls_SubgroupDynamicDetail();
                                        cls.SubgroupID = mintSubgroupID;
                                        // Each column is cast to the type written here, so
                                        // LineNumber, DataTypeID and OperatorID must be bytes,
                                        // FieldID an Int32, the aggregate flag a boolean and
                                        // Category1ID an Int16, which is widened into the Int32
                                        // property.
                                        cls.LineNumber = (Byte)reader["LineNumber"];
                                        cls.FieldID = (Int32)reader["FieldID"];
                                        cls.FieldDisplayText = reader.ConvertNullToString("FieldDisplayText");
                                        cls.FieldDataTypeID = (Byte)reader["FieldDataTypeID"];
                                        cls.FieldIsAggregate = (Boolean)reader["FieldIsAggregate"];
                                        cls.FieldCategory1ID = (Int16)reader["FieldCategory1ID"];
                                        cls.FieldSQL = reader.ConvertNullToString("FieldSQL");
                                        cls.OperatorID = (Byte)reader["OperatorID"];
                                        cls.OperatorName = reader.ConvertNullToString("OperatorName");
                                        cls.SearchValue1 = reader.ConvertNullToString("SearchValue1");
                                        cls.SearchValue2 = reader.ConvertNullToString("SearchValue2");

                                        mlstDynamicSubgroupDetail.Add(cls);
                                    }
                                }
                            }
                        }
                        else if (mstrSubgroupType == SS_Subgroups.SubgroupType_Static)
                        {
                            // Members whose PersonID has no row in the names view are left out of
                            // the list.
                            strSQL.Append("SELECT t.PersonID, p." + SS_DB.F_PersonNames_LSFMIP + " AS PersonName FROM " + SS_Subgroups.DbTable_StaticSubgroupPrefix + intSubgroupID.ToString() + " AS t ");
                            strSQL.Append("INNER JOIN " + SS_DB.V_PersonNames + " AS p ON t.PersonID = p.PersonID;");

                            cmnd.CommandText = strSQL.ToString();
                            strSQL.Clear();

                            using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.Default))
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        SS_Data.SS_KeyValuePair cls = new SS_Data.SS_KeyValuePair();
                                        cls.Key = (int)reader["PersonID"];
                                        cls.Value = reader.ConvertNullToString("PersonName");
                                        mlstStaticSubgroupPeople.Add(cls);
                                    }
                                }
                            }
                        }
                        else if (mstrSubgroupType == SS_Subgroups.SubgroupType_Combined)
                        {

                            cmnd.CommandText = "SELECT d.* FROM SubgroupCombinedDetail AS d WHERE d.SubgroupID = " + mintSubgroupID.ToString() + ";";

                            // SingleRow means at most one combined row is loaded, though the loop
                            // is written to read while rows remain. The slot types are not read
                            // here; only AddAndRemoveSubgroups fills them.
                            using (OleDbDataReader reader = cmnd.ExecuteReader(CommandBehavior.SingleRow))
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        Cls_SubgroupCombinedDetail cls = new Cls_SubgroupCombinedDetail();
                                        cls.SubgroupID = mintSubgroupID;
                                        cls.StartWithSubgroupID = (Int32)reader["StartWithSubgroupID"];
                                        cls.Subgroup1ID = (Int32)reader["Subgroup1ID"];
                                        cls.Subgroup1Action = (Byte)reader["Subgroup1Action"];
                                        cls.Subgroup2ID = (Int32)reader["Subgroup2ID"];
                                        cls.Subgroup2Action = (Byte)reader["Subgroup2Action"];
                                        cls.Subgroup3ID = (Int32)reader["Subgroup3ID"];
                                        cls.Subgroup3Action = (Byte)reader["Subgroup3Action"];
                                        cls.Subgroup4ID = (Int32)reader["Subgroup4ID"];
                                        cls.Subgroup4Action = (Byte)reader["Subgroup4Action"];

                                        mlstCombinedSubgroupDetail.Add(cls);
                                    }
                                }
                            }
                        }
                    #endregion

                        }   //End of Using (OleDbCommand cmd...

                        return true;
                    }
                    catch (Exception ex)
                    {
                        SS_UI.ProcessError(ex, 0, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 0);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            #endregion

            #region "IDisposable Members"
            /// <summary>
            /// There is nothing to release; Dispose(bool) is empty and virtual so a subclass can
            /// add cleanup, and GC.SuppressFinalize skips finalization.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);

                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(Boolean disposing)
            {
            }
            #endregion
        }

        /// <summary>
        /// One criteria line: the field, the operator and up to two search values, plus the
        /// SubgroupField settings DB_Read joins in. DB_Insert and DB_Update save only SubgroupID,
        /// LineNumber, FieldID, OperatorID and the two values; the other properties are read-side
        /// data.
        /// </summary>
        public class Cls_SubgroupDynamicDetail : IDisposable
        {
            private Int32 mintSubgroupID;
            private Byte mbytLineNumber;
            private Int32 mintFieldID;
            private String mstrFieldDisplayText = String.Empty;
            private Byte mbytFieldDataTypeID;
            private Boolean mbFieldIsAggregate;
            private Int32 mintFieldCategory1ID;
            private String mstrFieldSQL = String.Empty;
            private Byte mbytOperatorID;
            private String mstrOperatorName = String.Empty;
            private String mstrSearchValue1 = String.Empty;
            private String mstrSearchValue2 = String.Empty;

            public void InitializeClassMembers()
            {
                mintSubgroupID = 0;
                mbytLineNumber = 0;
                mintFieldID = 0;
                mstrFieldDisplayText = String.Empty;
                mbytFieldDataTypeID = 0;
                mbFieldIsAggregate = false;

                mbytOperatorID = 0;
                mstrOperatorName = String.Empty;
                mstrSearchValue1 = String.Empty;
                mstrSearchValue2 = String.Empty;
            }

            #region "Properties"

            public Int32 SubgroupID
            {
                get
                {
                    return mintSubgroupID;
                }
                set
                {
                    mintSubgroupID = value;
                }
            }
            /// <summary>
            /// A byte, so line numbers run from 0 to 255.
            /// </summary>
            public Byte LineNumber
            {
                get
                {
                    return mbytLineNumber;
                }
                set
                {
                    mbytLineNumber = value;
                }
            }
            public Int32 FieldID
            {
                get
                {
                    return mintFieldID;
                }
                set
                {
                    mintFieldID = value;
                }
            }
            public String FieldDisplayText
            {
                get
                {
                    return mstrFieldDisplayText;
                }
                set
                {
                    mstrFieldDisplayText = value;
                }
            }
            public Byte FieldDataTypeID
            {
                get
                {
                    return mbytFieldDataTypeID;
                }
                set
                {
                    mbytFieldDataTypeID = value;
                }
            }
            public Boolean FieldIsAggregate
            {
                get
                {
                    return mbFieldIsAggregate;
                }
                set
                {
                    mbFieldIsAggregate = value;
                }
            }
            public Int32 FieldCategory1ID
            {
                get
                {
                    return mintFieldCategory1ID;
                }
                set
                {
                    mintFieldCategory1ID = value;
                }
            }
            public String FieldSQL
            {
                get
                {
                    return mstrFieldSQL;
                }
                set
                {
                    mstrFieldSQL = value;
                }
            }
            /// <summary>
            /// True when FieldSQL starts with MONTH( in any case, as in MONTH(Person.BirthDate); a
            /// leading space or another wrapper such as YEAR( gives false.
            /// </summary>
            public Boolean FieldIsMonthNumber
            {
                get
                {
                    if (!mstrFieldSQL.ToUpper().StartsWith("MONTH(")) return false;
                    
                    return true;
                }
            }

            /// <summary>
            /// True only for SequenceInHousehold, MembershipCode and PreferredStatementMethod;
            /// Cls_SubgroupField holds the same test.
            /// </summary>
            public Boolean IsFieldAKeyValuePair()   //Returns True when the field is any of the key value pair tables...
            {
                if( mintFieldID == (Int32)geSubgroupField.SequenceInHousehold
                    || mintFieldID == (Int32)geSubgroupField.MembershipCode
                    || mintFieldID == (Int32)geSubgroupField.PreferredStatementMethod
                  )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            public Byte OperatorID
            {
                get
                {
                    return mbytOperatorID;
                }
                set
                {
                    mbytOperatorID = value;
                }
            }
            public String OperatorName
            {
                get
                {
                    return mstrOperatorName;
                }
                set
                {
                    mstrOperatorName = value;
                }
            }
            /// <summary>
            /// True for Between and NotBetween, the two operators for which BuildWHEREClause and
            /// the aggregate branch read SearchValue2.
            /// </summary>
            public Boolean OperatorIsARange
            {
                get
                {
                    if (mbytOperatorID == (Byte)geSubgroupOperator.Between || mbytOperatorID == (Byte)geSubgroupOperator.NotBetween) return true;
                    return false;
                }
            }
            /// <summary>
            /// Holds the text as entered; for = and &lt;&gt; on non-aggregate fields it may list
            /// several values joined by +, which BuildWHEREClause turns into IN or NOT IN.
            /// </summary>
            public String SearchValue1
            {
                get
                {
                    return mstrSearchValue1;
                }
                set
                {
                    mstrSearchValue1 = value;
                }
            }
            public String SearchValue2
            {
                get
                {
                    return mstrSearchValue2;
                }
                set
                {
                    mstrSearchValue2 = value;
                }
            }

            #endregion

            #region "IDisposable Members"
            public void Dispose()
            {
                Dispose(true);

                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(Boolean disposing)
            {
            }
            #endregion

            /// <summary>
            /// Copies all the contents of a class to a new instance
            /// </summary>
            /// <param name="cls">The new instance that receives the copied contents</param>
            public void CreateDeepCopy(ref Cls_SubgroupDynamicDetail cls)
            {
                // Every property is a value type or a string, so the copy shares nothing that can
                // change; the target object must already exist, since the ref parameter is written
                // into, not replaced.
                cls.SubgroupID = this.SubgroupID;
                cls.LineNumber = this.LineNumber;
                cls.FieldID = this.FieldID;
                cls.FieldDisplayText = this.FieldDisplayText;
                cls.FieldDataTypeID = this.FieldDataTypeID;
                cls.FieldIsAggregate = this.FieldIsAggregate;
                cls.FieldCategory1ID = this.FieldCategory1ID;
                cls.FieldSQL = this.FieldSQL;
                
                cls.OperatorID = this.OperatorID;
                cls.OperatorName = this.OperatorName;
                cls.SearchValue1 = this.SearchValue1;
                cls.SearchValue2 = this.SearchValue2;
            }
        }

        /// <summary>
        /// One SubgroupField row: display text, data type, the FieldSQL expression, the aggregate
        /// flag, a special instructions code, and three category IDs with display orders.
        /// </summary>
        public class Cls_SubgroupField : IDisposable
        {
            private int mintFieldID;
            private String mstrDisplayText = String.Empty;
            private Byte mbytDataTypeID;
            private String mstrFieldSQL = String.Empty;
            private Boolean mbIsAggregate;
            private Byte mbytSpecialInstructionsCode;
            private int mintCategory1ID;
            private int mintCategory1DisplayOrder;
            private int mintCategory2ID;
            private int mintCategory2DisplayOrder;
            private int mintCategory3ID;
            private int mintCategory3DisplayOrder;

            public void InitializeClassMembers()
            {
                mintFieldID = 0;
                mstrDisplayText = String.Empty;
                mbytDataTypeID = 0;
                mstrFieldSQL = String.Empty;
                mbIsAggregate = false;
                mbytSpecialInstructionsCode = 0;
                mintCategory1ID = 0;
                mintCategory1DisplayOrder = 0;
                mintCategory2ID = 0;
                mintCategory2DisplayOrder = 0;
                mintCategory3ID = 0;
                mintCategory3DisplayOrder = 0;
            }

            #region "Properties"

            public Int32 FieldID
            {
                get
                {
                    return mintFieldID;
                }
                set
                {
                    mintFieldID = value;
                }
            }
            public String DisplayText
            {
                get
                {
                    return mstrDisplayText;
                }
                set
                {
                    mstrDisplayText = value;
                }
            }
            public Byte DataTypeID
            {
                get
                {
                    return mbytDataTypeID;
                }
                set
                {
                    mbytDataTypeID = value;
                }
            }

            /// <summary>
            /// A table-qualified column or an expression around one, such as Table.Column or
            /// SUM(Table.Column); CompileDynamicSubgroupSQL reads the table name from it to build
            /// joins.
            /// </summary>
            public String FieldSQL
            {
                get
                {
                    return mstrFieldSQL;
                }
                set
                {
                    mstrFieldSQL = value;
                }
            }
            public Boolean IsAggregate
            {
                get
                {
                    return mbIsAggregate;
                }
                set
                {
                    mbIsAggregate = value;
                }
            }
            /// <summary>
            /// Holds a geSubgroupSpecialInstructions value as a byte; nothing in this class acts on
            /// it.
            /// </summary>
            public Byte SpecialInstructionsCode
            {
                get
                {
                    return mbytSpecialInstructionsCode;
                }
                set
                {
                    mbytSpecialInstructionsCode = value;
                }
            }

            #region "UI Navigation Properties"
            /// <summary>
            /// Category IDs and display orders place the field in up to three category levels;
            /// DB_Read copies only Category1ID into Cls_SubgroupDynamicDetail.
            /// </summary>
            public int Category1ID
            {
                get
                {
                    return mintCategory1ID;
                }
                set
                {
                    mintCategory1ID = value;
                }
            }
            public int Category1DisplayOrder
            {
                get
                {
                    return mintCategory1DisplayOrder;
                }
                set
                {
                    mintCategory1DisplayOrder = value;
                }
            }

            public int Category2ID
            {
                get
                {
                    return mintCategory2ID;
                }
                set
                {
                    mintCategory2ID = value;
                }
            }
            public int Category2DisplayOrder
            {
                get
                {
                    return mintCategory2DisplayOrder;
                }
                set
                {
                    mintCategory2DisplayOrder = value;
                }
            }

            public int Category3ID
            {
                get
                {
                    return mintCategory3ID;
                }
                set
                {
                    mintCategory3ID = value;
                }
            }
            public int Category3DisplayOrder
            {
                get
                {
                    return mintCategory3DisplayOrder;
                }
                set
                {
                    mintCategory3DisplayOrder = value;
                }
            }            
            #endregion

            #endregion

            #region "Methods"

            /// <summary>
            /// Returns the text before the first "." only when that "." sits at index 2 or later:
            /// Person.BirthDate gives Person, while a one-letter prefix such as p.BirthDate or a
            /// FieldSQL with no "." gives an empty string. A wrapped expression such as
            /// MONTH(Person.BirthDate) gives MONTH(Person, unlike ParseTableNameFromFieldSQL.
            /// </summary>
            public String ParseTableName()
            {
                String strTableName = String.Empty;
                int intPos = mstrFieldSQL.IndexOf(".");
                if (intPos > 1)
                {
                    strTableName = mstrFieldSQL.Substring(0, intPos);
                }
                return strTableName;
            }

            /// <summary>
            /// Returns everything after the first "." under the same index rule, so
            /// Person.BirthDate gives BirthDate and SUM(Contributions.Amount) gives Amount).
            /// </summary>
            public String ParseFieldName()
            {
                String strFieldName = String.Empty;
                int intPos = mstrFieldSQL.IndexOf(".");
                if (intPos > 1)
                {
                    strFieldName = mstrFieldSQL.Substring((intPos + 1), (mstrFieldSQL.Length - intPos - 1));
                }
                return strFieldName;
            }

            /// <summary>
            /// The same case-insensitive MONTH( prefix test as FieldIsMonthNumber in
            /// Cls_SubgroupDynamicDetail.
            /// </summary>
            public Boolean IsFieldAMonthNumber()
            {
                if (!mstrFieldSQL.ToUpper().StartsWith("MONTH(")) return false;

                return true;
            }

            public Boolean IsFieldAKeyValuePair()   //Returns True when the field is any of the key value pair tables...
            {
                if (mintFieldID == (Int32)geSubgroupField.SequenceInHousehold
                    || mintFieldID == (Int32)geSubgroupField.MembershipCode
                    || mintFieldID == (Int32)geSubgroupField.PreferredStatementMethod
                  )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion

            #region "IDisposable Members"
            public void Dispose()
            {
                Dispose(true);

                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(Boolean disposing)
            {
            }
            #endregion        
        }
        
        /// <summary>
        /// One SubgroupCombinedDetail row: a start subgroup and four more slots, each with an ID, a
        /// type and an add or subtract action. The index methods let AddAndRemoveSubgroups walk
        /// slots 0 to 4 in a loop, 0 being the start slot. The type strings are filled only by the
        /// query in AddAndRemoveSubgroups; DB_Read does not set them and DB_Insert does not save
        /// them.
        /// </summary>
        public class Cls_SubgroupCombinedDetail : IDisposable
        {
            private Int32 mintSubgroupID;
            private Int32 mintStartWithSubgroupID;
            private String mstrStartWithType = string.Empty;
            private Int32 mintSubgroup1ID;
            private String mstrSubgroup1Type = string.Empty;
            private Byte mbytSubgroup1Action;
            private Int32 mintSubgroup2ID;
            private String mstrSubgroup2Type = string.Empty;
            private Byte mbytSubgroup2Action;
            private Int32 mintSubgroup3ID;
            private String mstrSubgroup3Type = string.Empty;
            private Byte mbytSubgroup3Action;
            private Int32 mintSubgroup4ID;
            private String mstrSubgroup4Type = string.Empty;
            private Byte mbytSubgroup4Action;

            public void InitializeClassMembers()
            {
                mintSubgroupID = 0;
                mintStartWithSubgroupID = 0;
                mstrStartWithType = String.Empty;
                mintSubgroup1ID = 0;
                mstrSubgroup1Type = string.Empty;
                mbytSubgroup1Action = 0;
                mintSubgroup2ID = 0;
                mstrSubgroup2Type = string.Empty;
                mbytSubgroup2Action = 0;
                mintSubgroup3ID = 0;
                mstrSubgroup3Type = string.Empty;
                mbytSubgroup3Action = 0;
                mintSubgroup4ID = 0;
                mstrSubgroup4Type = string.Empty;
                mbytSubgroup4Action = 0;
            }

            #region "Properties"

            public Int32 SubgroupID
            {
                get
                {
                    return mintSubgroupID;
                }
                set
                {
                    mintSubgroupID = value;
                }
            }
            public Int32 StartWithSubgroupID
            {
                get
                {
                    return mintStartWithSubgroupID;
                }
                set
                {
                    mintStartWithSubgroupID = value;
                }
            }
            /// <summary>
            /// Filled by AddAndRemoveSubgroups from its subquery and compared there with
            /// SubgroupType_Dynamic to choose the path for slot 0.
            /// </summary>
            public String StartWithType
            {
                get
                {
                    return mstrStartWithType;
                }
                set
                {
                    mstrStartWithType = value;
                }
            }
            public Int32 Subgroup1ID
            {
                get
                {
                    return mintSubgroup1ID;
                }
                set
                {
                    mintSubgroup1ID = value;
                }
            }
            public String Subgroup1Type
            {
                get
                {
                    return mstrSubgroup1Type;
                }
                set
                {
                    mstrSubgroup1Type = value;
                }
            }
            /// <summary>
            /// A geCombinedSubgroupAction value stored as a byte and read through IsAdd(1); the
            /// other three action properties work the same for their slots.
            /// </summary>
            public Byte Subgroup1Action
            {
                get
                {
                    return mbytSubgroup1Action;
                }
                set
                {
                    mbytSubgroup1Action = value;
                }
            }
            public Int32 Subgroup2ID
            {
                get
                {
                    return mintSubgroup2ID;
                }
                set
                {
                    mintSubgroup2ID = value;
                }
            }
            public String Subgroup2Type
            {
                get
                {
                    return mstrSubgroup2Type;
                }
                set
                {
                    mstrSubgroup2Type = value;
                }
            }
            public Byte Subgroup2Action
            {
                get
                {
                    return mbytSubgroup2Action;
                }
                set
                {
                    mbytSubgroup2Action = value;
                }
            }
            public Int32 Subgroup3ID
            {
                get
                {
                    return mintSubgroup3ID;
                }
                set
                {
                    mintSubgroup3ID = value;
                }
            }
            public Byte Subgroup3Action
            {
                get
                {
                    return mbytSubgroup3Action;
                }
                set
                {
                    mbytSubgroup3Action = value;
                }
            }
            public String Subgroup3Type
            {
                get
                {
                    return mstrSubgroup3Type;
                }
                set
                {
                    mstrSubgroup3Type = value;
                }
            }
            public Int32 Subgroup4ID
            {
                get
                {
                    return mintSubgroup4ID;
                }
                set
                {
                    mintSubgroup4ID = value;
                }
            }
            public Byte Subgroup4Action
            {
                get
                {
                    return mbytSubgroup4Action;
                }
                set
                {
                    mbytSubgroup4Action = value;
                }
            }
            public String Subgroup4Type
            {
                get
                {
                    return mstrSubgroup4Type;
                }
                set
                {
                    mstrSubgroup4Type = value;
                }
            }
            /// <summary>
            /// Returns true if the subgroup action is an addition (as opposed to a subtraction)
            /// </summary>
            /// <param name="intWhichSubgroup">0 returns true because it's the start with option; 1, 2, 3 or 4 correspond to Subgroup1ID...Subgroup4ID</param>
            /// <returns>True or false</returns>
            public Boolean IsAdd(Int32 intWhichSubgroup)
            {
                // Slot 0 always counts as an addition. For slots 1 to 4 only an action byte equal
                // to AddSubgroup, which is 1, returns true; any other byte returns false. An index
                // outside 0 to 4 returns false.
                switch (intWhichSubgroup)
                {
                    case 0:
                        return true;

                    case 1:
                        if (mbytSubgroup1Action == (Byte)geCombinedSubgroupAction.AddSubgroup)
                            return true;
                        else
                            return false;

                    case 2:
                        if (mbytSubgroup2Action == (Byte)geCombinedSubgroupAction.AddSubgroup)
                            return true;
                        else
                            return false;

                    case 3:
                        if (mbytSubgroup3Action == (Byte)geCombinedSubgroupAction.AddSubgroup)
                            return true;
                        else
                            return false;

                    case 4:
                        if (mbytSubgroup4Action == (Byte)geCombinedSubgroupAction.AddSubgroup)
                            return true;
                        else
                            return false;

                    default:
                        return false;
                }
            }
            /// <summary>
            /// Returns the subgroup ID associated with WhichSubgroup, e.g., 0 would mean StartWithSubgroupID... mapping code to database ID value
            /// </summary>
            /// <param name="intWhichSubgroup">0 means StartWithSubgroupID, 1 means Subgroup1ID... code to ID field</param>
            /// <returns>the value from the database of StartWithSubgroupID, Subgroup1ID, etc. </returns>
            public int GetSubgroupID(int intWhichSubgroup)
            {
                // An index outside 0 to 4 returns 0, which AddAndRemoveSubgroups treats as an
                // unused slot.
                switch (intWhichSubgroup)
                {
                    case 0:
                        return mintStartWithSubgroupID;

                    case 1:
                        return mintSubgroup1ID;

                    case 2:
                        return mintSubgroup2ID;

                    case 3:
                        return mintSubgroup3ID;

                    case 4:
                        return mintSubgroup4ID;

                    default:
                        return 0;
                }
            }
            /// <summary>
            /// Returns the subgroup type of the subgroup ID associated with WhichSubgroup (0, 1, 2, 3, or 4)
            /// </summary>
            /// <param name="intWhichSubgroup">0 means StartWithSubgroupID, 1 means Subgroup1ID... code to ID field</param>
            /// <returns></returns>
            public String GetSubgroupType(int intWhichSubgroup)
            {
                // An index outside 0 to 4 returns an empty string, which equals no subgroup type.
                switch (intWhichSubgroup)
                {
                    case 0:
                        return this.mstrStartWithType;

                    case 1:
                        return this.mstrSubgroup1Type;

                    case 2:
                        return this.mstrSubgroup2Type;

                    case 3:
                        return this.mstrSubgroup3Type;

                    case 4:
                        return this.mstrSubgroup4Type;

                    default:
                        return "";
                }
            }
            #endregion

            #region "IDisposable Members"
            public void Dispose()
            {
                Dispose(true);

                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(Boolean disposing)
            {
            }
            #endregion
        }

        /// <summary>
        /// The light item LoadCombo_Subgroups puts in combo boxes: ID, names, type, category,
        /// description and last-use details, with no detail lines. The combo shows
        /// SubgroupDisplayName, and FindSubgroupInComboBox finds items by SubgroupID.
        /// </summary>
        public class Cls_SubgroupHeader : IDisposable
        {
            private Int32 mintSubgroupID;
            private String mstrSubgroupName = String.Empty;
            private String mstrSubgroupDisplayName = String.Empty;
            private String mstrSubgroupCategory = String.Empty;
            private String mstrSubgroupType = String.Empty;
            private String mstrSubgroupDescription = String.Empty;
            private DateTime? mdteDateLastUsed;
            private String mstrLastUsedBy = String.Empty;

            #region "Properties"
            public Int32 SubgroupID
            {
                get
                {
                    return mintSubgroupID;
                }
                set
                {
                    mintSubgroupID = value;
                }
            }
            public String SubgroupName
            {
                get
                {
                    return mstrSubgroupName;
                }
                set
                {
                    mstrSubgroupName = value;
                }
            }
            /// <summary>
            /// Equals SubgroupName, or the name plus the type in parentheses when
            /// LoadCombo_Subgroups is called with bExtendedName.
            /// </summary>
            public String SubgroupDisplayName
            {
                get
                {
                    return mstrSubgroupDisplayName;
                }
                set
                {
                    mstrSubgroupDisplayName = value;
                }
            }
            public String SubgroupCategory
            {
                get
                {
                    return mstrSubgroupCategory;
                }
                set
                {
                    mstrSubgroupCategory = value;
                }
            }
            public String SubgroupType
            {
                get
                {
                    return mstrSubgroupType;
                }
                set
                {
                    mstrSubgroupType = value;
                }
            }
            public String SubgroupDescription
            {
                get
                {
                    return mstrSubgroupDescription;
                }
                set
                {
                    mstrSubgroupDescription = value;
                }
            }
            /// <summary>
            /// Null when the column is NULL, since LoadCombo_Subgroups maps DBNull to null.
            /// </summary>
            public DateTime? DateLastUsed
            {
                get
                {
                    return mdteDateLastUsed;
                }
                set
                {
                    mdteDateLastUsed = value;
                }
            }
            public String LastUsedBy
            {
                get
                {
                    return mstrLastUsedBy;
                }
                set
                {
                    mstrLastUsedBy = value;
                }
            }
            #endregion

            #region "Methods"
            /// <summary>
            /// Duplicates all class fields from one class to another
            /// </summary>
            /// <param name="cls">The new blank class to assign the values to</param>
            public void CreateDeepCopy(ref Cls_SubgroupHeader cls)
            {
                // Copies all eight properties into an existing object; the nullable date is a
                // value copy and strings are immutable, so the two objects share nothing that can
                // change.
                cls.SubgroupID = this.SubgroupID;
                cls.SubgroupName = this.SubgroupName;
                cls.SubgroupDisplayName = this.SubgroupDisplayName;
                cls.SubgroupCategory = this.SubgroupCategory;
                cls.SubgroupType = this.SubgroupType;
                cls.SubgroupDescription = this.SubgroupDescription;
                cls.DateLastUsed = this.DateLastUsed;
                cls.LastUsedBy = this.LastUsedBy;
            }

            #endregion

            #region "IDisposable Members"
            public void Dispose()
            {
                Dispose(true);

                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(Boolean disposing)
            {
            }
            #endregion
        }
        #endregion
    }
}
