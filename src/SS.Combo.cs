/*
 * Holds shared numeric identifiers and Cls_ComboOption, an in-memory row of the ComboOption table
 * that can insert, delete and read itself over a connection the caller supplies. Each database
 * method first passes the connection through SS_Data.TestAndOpenDatabaseConnection, builds SQL
 * from the table and column names in SS_DB, and reports exceptions through SS_UI.ProcessError
 * instead of throwing. A row is addressed by the pair of OptionID and DisplayText, not by OptionID
 * alone, so DB_Delete and DB_Read both need the display text set or passed. The connection is
 * never closed here; the caller owns it and its lifetime.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace BririMex
{
    /// <summary>
    /// The static identifiers below are public and not readonly, so any code can change them for
    /// the whole process; only their starting values are set here.
    /// </summary>
    internal class SS_Combo
    {
        public static int AST_Activity = 214999;
        public static int AST_ActivityOffice = 242003;

        public static int AST_Skill = 213999;
        public static int AST_SkillCategory = 213998;

        public static int AST_Training = 215999;
        public static int AST_TrainingCategory = 215998;

        public static int Subgroups_Category = 9000;

        public static int MembershipCode = 2040193;

        /// <summary>
        /// Fields start at zero, empty strings and null dates; InitializeClassMembers restores
        /// exactly these values, and DB_Read calls it before querying.
        /// </summary>
        public class Cls_ComboOption : IDisposable
        {
            int mintOptionID = 0;
            string mstrDisplayText = string.Empty;
            string mstrCodeText = string.Empty;
            int mintCodeNumber = 0;
            DateTime? mdteCreationDateTime = null;
            DateTime? mdteRevisionDateTime = null;

            public void InitializeClassMembers()
            {
                mintOptionID = 0;
                mstrDisplayText = string.Empty;
                mstrCodeText = string.Empty;
                mintCodeNumber = 0;
                mdteCreationDateTime = null;
                mdteRevisionDateTime = null;
            }

            public int OptionID
            {
                get { return mintOptionID; }
                set { mintOptionID = value; }
            }

            public string Displaytext
            {
                get { return mstrDisplayText; }
                set { mstrDisplayText = value; }
            }

            public string CodeText
            {
                get { return mstrCodeText; }
                set { mstrCodeText = value; }
            }

            public int CodeNumber
            {
                get { return mintCodeNumber; }
                set { mintCodeNumber = value; }
            }

            public DateTime? CreationDateTime
            {
                get { return mdteCreationDateTime; }
                set { mdteCreationDateTime = value; }
            }

            public DateTime? RevisionDateTime
            {
                get { return mdteRevisionDateTime; }
                set { mdteRevisionDateTime = value; }
            }

            /// <summary>
            /// Writes the current field values as a new row and returns true, or false when the
            /// connection can't be opened or the command throws. OptionID is written as given, not
            /// generated, so the caller must choose it.
            /// </summary>
            public bool DB_Insert(ref OleDbConnection cnn)
            {
                try
                {
                    if (SS_Data.TestAndOpenDatabaseConnection(ref cnn) == true)
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            cmd.Connection = cnn;

                            StringBuilder sb = new StringBuilder();
                            sb.Append("INSERT INTO " + SS_DB.T_ComboOption + " (" + SS_DB.F_ComboOption_OptionID + ","
                                                                                        + SS_DB.F_ComboOption_DisplayText + ","
                                                                                        + SS_DB.F_ComboOption_CodeText + ","
                                                                                        + SS_DB.F_ComboOption_CodeNumber + ",CreationDateTime,RevisionDateTime) ");
                            sb.Append("VALUES (@A,@B,@C,@D,@E,@F);");
                            cmd.CommandText = sb.ToString();

                            cmd.Parameters.AddWithValue("@A", mintOptionID);
                            cmd.Parameters.AddWithValue("@B", mstrDisplayText);
                            cmd.Parameters.AddWithValue("@C", mstrCodeText);
                            // CodeNumber goes in as a double; DB_Read relies on this when it
                            // unboxes the column as double.
                            cmd.Parameters.AddWithValue("@D", (double)mintCodeNumber);
                            // Both timestamps come from the clock at insert time as
                            // culture-formatted text, so CreationDateTime and RevisionDateTime set
                            // on the object are not written.
                            cmd.Parameters.AddWithValue("@E", DateTime.Now.ToString());
                            cmd.Parameters.AddWithValue("@F", DateTime.Now.ToString());

                            cmd.ExecuteNonQuery();
                        }
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception oErr)
                {
                    SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    return false;
                }
            }

            /// <summary>
            /// Deletes rows matching both OptionID and DisplayText. An OptionID of 0 counts as
            /// never saved and returns true without touching the database; a connection that can't
            /// be opened also returns true, so false means only that an exception was caught.
            /// </summary>
            public bool DB_Delete(ref OleDbConnection cnn)
            {
                try
                {
                    if (OptionID == 0)
                        return true;

                    if (SS_Data.TestAndOpenDatabaseConnection(ref cnn) == true)
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            cmd.Connection = cnn;

                            // OptionID is an int and is spliced into the text, while DisplayText
                            // goes through the single positional ? marker; OleDb binds parameters
                            // by position, so the name @DisplayText is only a label. A null
                            // DisplayText is sent as an empty string.
                            cmd.CommandText = "DELETE FROM " + SS_DB.T_ComboOption + " WHERE " + SS_DB.F_ComboOption_OptionID + " = " + OptionID.ToString()
                                                                                                + " AND " + SS_DB.F_ComboOption_DisplayText + " = ?;";
                            cmd.Parameters.AddWithValue("@DisplayText", Displaytext ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    return true;
                }
                catch (Exception oErr)
                {
                    SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    return false;
                }
            }

            /// <summary>
            /// Loads the row keyed by intOptionID and strDisplayText into this object, and a blank
            /// display text returns false before any database work. The fields are cleared first,
            /// so when no row matches the method still returns true with the object left in its
            /// initial state; a miss shows as OptionID being 0 afterwards when a nonzero ID was
            /// requested.
            /// </summary>
            public bool DB_Read(ref OleDbConnection cnn, int intOptionID, string strDisplayText)
            {
                if(strDisplayText.IsBlankEmptyOrWhiteSpace())
                    return false; //do not call with an undefined displaytext.

                if (SS_Data.TestAndOpenDatabaseConnection(ref cnn) == true)
                {
                    try
                    {
                        InitializeClassMembers();

                        if (cnn.State == ConnectionState.Closed)
                            cnn.Open();

                        string strSQL = "SELECT * FROM " + SS_DB.T_ComboOption + " WHERE " + SS_DB.F_ComboOption_OptionID + " = " + intOptionID.ToString()
                                                                                        + " AND " + SS_DB.F_ComboOption_DisplayText + " = ?;";

                        using (OleDbCommand cmd = new OleDbCommand(strSQL, cnn))
                        {
                            cmd.Parameters.AddWithValue("@DisplayText", strDisplayText);
                            using (OleDbDataReader oRdr = cmd.ExecuteReader(CommandBehavior.Default))
                            {
                                if (oRdr.HasRows == true)
                                {
                                    // Only the first matching row is read; any further rows with
                                    // the same key are ignored.
                                    oRdr.Read();
                                    mintOptionID = intOptionID;
                                    mstrDisplayText = strDisplayText;
                                    mstrCodeText = oRdr.ConvertNullToString(SS_DB.F_ComboOption_CodeText);
                                    // CodeNumber is a double column (DB_Insert writes a double), so
                                    // it is unboxed as double and then narrowed; NULL throws, which
                                    // the catch below turns into a false return.
                                    mintCodeNumber = (int)(double)oRdr[SS_DB.F_ComboOption_CodeNumber];
                                    // Casting the boxed value to DateTime? throws when the column
                                    // holds NULL, so a row with a missing date makes the method
                                    // return false after the earlier fields are already set.
                                    mdteCreationDateTime = (DateTime?)oRdr["CreationDateTime"];
                                    mdteRevisionDateTime = (DateTime?)oRdr["RevisionDateTime"];
                                }
                            }
                        }
                        return true;
                    }
                    catch (Exception oErr)
                    {
                        SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                        return false;
                    }
                }
                else
                    return false;
            }

            #region  IDisposable Support
            /// <summary>
            /// No field holds a disposable resource, so Dispose does nothing beyond suppressing
            /// finalization, and wrapping an instance in using has no further effect.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }
    }
}
