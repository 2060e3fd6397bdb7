/*
 * Gathers helpers that turn values into SQL literal text, builds the connection string, probes for
 * tables or views, and holds the table, view and field names other code splices into SQL. Each
 * name constant is a plain public static string, so a change here changes every statement built
 * from it, and a renamed column needs only its constant updated. None of these methods opens or
 * closes a connection; DoesTableOrViewExist uses the one it is given as it is.
 */
using System;
using System.Data.OleDb;

namespace BririMex
{
    internal static class SS_DB
    {
        //General
        public static string SQL_CURRENTDATETIME = "NOW()";

        /// <summary>
        /// Wraps text in double quotes as a literal for the SQL dialect in use; null and empty both
        /// give two double quotes, an empty literal.
        /// </summary>
        public static string QuoteIt(string strText)
        {
            if (!string.IsNullOrEmpty(strText))
                return "\"" + strText + "\"";
            else
                return "\"\"";
        }

        /// <summary>
        /// Same quoting as QuoteIt, but null or empty text becomes the keyword NULL, so an empty
        /// string is stored as a database NULL rather than as empty text.
        /// </summary>
        public static string QuoteItOrNullSQL(string strText)
        {
            if (!string.IsNullOrEmpty(strText))
                return "\"" + strText + "\"";
            else
                return "NULL";
        }

        /// <summary>
        /// Builds a CDATE call around the date in the current culture's short date pattern, so the
        /// time of day is dropped and the text depends on regional settings; a null date gives
        /// NULL.
        /// </summary>
        public static string DateToCDateOrNullSQL(DateTime? dteDate)
        {
            if (dteDate != null)
                return "CDATE('" + ((DateTime)dteDate).ToShortDateString() + "')";
            else
                return "NULL";
        }

        /// <summary>
        /// Null gives an empty string; DBNull.Value also gives one, since its ToString returns
        /// empty text, so reader values can be passed straight in.
        /// </summary>
        public static string NullToString(object objValue)
        {
            if (objValue != null)
                return objValue.ToString();
            else
                return "";
        }

        /// <summary>
        /// Asks SS_System for the database path, discarding the name it returns by ref. A path of
        /// seven characters or fewer is treated as unset and yields an empty string, which callers
        /// get instead of an exception.
        /// </summary>
        public static string GetConnectionString()
        {
            string strConnectionString = string.Empty;
            string strDBName = string.Empty;
            string strDBNameAndPath = SS_System.GetDatabasePathAndName(ref strDBName);
            if (strDBNameAndPath.Length > 7)
            {
                strConnectionString = SS_System.BuildAccessMDBConnectionString(strDBNameAndPath);
            }
            return strConnectionString;
        }

        /// <summary>
        /// Runs a one-row select against the named object and reports whether it ran. Every
        /// exception maps to false, so a closed or null connection, a syntax error or a permissions
        /// problem reads the same as a missing object. The connection must already be open, and the
        /// name is spliced unquoted, so names needing brackets must be passed with them.
        /// </summary>
        public static bool DoesTableOrViewExist(ref OleDbConnection cnn, ref string strObjectName)
        {
            //Function: Return true is the object exists in the database provided
            try
            {
                //test select from table or view.  If it doesn't exist, we error out, and return a false.
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = cnn;
                    // ExecuteNonQuery still runs the select; its result rows are discarded, and
                    // only success or failure matters.
                    cmd.CommandText = "SELECT TOP 1 'X' FROM " + strObjectName + ";";
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Tables
        public static string T_ComboOption = "ComboOption";
        /// <summary>
        /// The OptionID property of Cls_ComboOption is stored in the column named HelpContextID.
        /// </summary>
        public static string F_ComboOption_OptionID = "HelpContextID";
        public static string F_ComboOption_DisplayText = "DisplayText";
        public static string F_ComboOption_CodeText = "CodeText";
        public static string F_ComboOption_CodeNumber = "CodeNumber";

        public static string T_Household = "Household";
        /// <summary>
        /// The value already carries square brackets, so it is spliced into SQL as a delimited
        /// identifier.
        /// </summary>
        public static string F_Household_HouseholdName = "[Name]";
        

        public static string T_Person = "Person";
        public static string F_Person_DateRemoved = "RemovedDate";
        public static string F_Person_NickName = "NickName";
        public static string F_Person_Sequence = "Sequence";
        public static string F_Person_IDType = "IDType";
        public static string F_Person_CreationDateTime = "CreationDateTime";
        public static string F_Person_RevisionDateTime = "RevisionDateTime";
        public static string F_Person_LastSSUnitePush = "LastSSUnitePush";
        public static string F_Person_SSUnitePushRequired = "SSUnitePushRequired";
        public static string F_Person_IsWebSyncRequired = "IsWebSyncRequired";
        public static string F_Person_MemberCode = "MemberCode";
        public static string F_Person_NoteID = "NoteID";
        public static string F_Person_PhotoFileName = "PhotoFilename";
        public static string F_Person_PhotoDesc = "PhotoDesc";
        public static string F_Person_PhotoDate = "PhotoDate";
        public static string F_Person_HasAttachment = "HasAttachment";
        public static string F_Person_DefaultImageSize = "DefaultImageSize";

        public static string F_Person_GradeNumber = "GradeNumber";
        public static string F_Person_SundaySchoolGradeNumber = "SundaySchoolGradeNumber";
        public static string F_Person_CurrentGrade = "CurrentGrade";
        public static string F_Person_SundaySchoolGrade = "SundaySchoolGrade";

        public static string T_Note = "Note";
        public static string F_Note_Note = "Note";
        public static string F_Note_RevisionDateTime = "RevisionDateTime";
        
        public static string T_Visit = "Visit";
        public static string F_Visit_VisitID = "ID";
        public static string F_Visit_Type = "Type";
        public static string F_Visit_VisitedBy = "VisitedBy";
        public static string F_Visit_Date = "Date";

        public static string T_Death = "Death";
        public static string F_Death_DeathID = "ID";
        public static string F_Death_DateOfDeath = "DateOfDeath";
        public static string F_Death_NameOfDeceased = "NameOfDeceased";

        public static string V_PersonQuery = "PersonQuery";
        public static string F_PersonQuery_Sequence = "Sequence";
        public static string F_PersonQuery_PersonName = "FullName";
        public static string F_PersonQuery_PersonAge = "Age";

        public static string V_PersonNames = "PersonWholeNames";
        public static string F_PersonNames_LSFMIP = "WholeNameMI";

        public static string T_AttendanceDetail = "AttendanceDetail";

        public static string T_AttendanceSummary = "AttendanceSummary";
        public static string F_AttendanceSummary_Year = "Year";
        public static string F_AttendanceSummary_RevisionDateTime = "RevisionDateTime";
        public static string F_AttendanceSummary_NoteID = "NoteID";
        public static string F_AttendanceSummary_Total = "Total";
        public static string F_AttendanceSummary_TotalType = "TotalType";

        public static string T_Event = "Event";
        public static string F_Event_EnrolleeCount = "EnrolleeCount";
        public static string T_EventEnrollee = "EventEnrollee";

        public static string T_Attendance = "Attendance";
        /// <summary>
        /// The ten TimesAttended names differ only in their TY or LY part and a number from 1 to 5,
        /// and each string equals its constant's name after the prefix.
        /// </summary>
        public static string V_TimesAttendedTY1 = "TimesAttendedTY1";
        public static string V_TimesAttendedTY2 = "TimesAttendedTY2";
        public static string V_TimesAttendedTY3 = "TimesAttendedTY3";
        public static string V_TimesAttendedTY4 = "TimesAttendedTY4";
        public static string V_TimesAttendedTY5 = "TimesAttendedTY5";
        public static string V_TimesAttendedLY1 = "TimesAttendedLY1";
        public static string V_TimesAttendedLY2 = "TimesAttendedLY2";
        public static string V_TimesAttendedLY3 = "TimesAttendedLY3";
        public static string V_TimesAttendedLY4 = "TimesAttendedLY4";
        public static string V_TimesAttendedLY5 = "TimesAttendedLY5";

        public static string T_Contributor = "Contributor";
        public static string T_Contribution = "Contribution";
        public static string T_ContributorSummary = "ContributorSummary";
        public static string T_recurrent_offering = "recurrent_offering";
        public static string T_Offering = "Offering";
        public static string T_Pledge = "Pledge";
        public static string F_Contributions_Envelope = "Envelope";
        public static string V_ContributionListQuery = "ContributionListQ";
        public static string V_PledgeListQuery = "PledgeListQ";

        public static string T_Activity = "Activity";
        public static string F_Activity_PrimaryKey = "ActivityID";
        public static string F_Activity_Name = "Activity";
        public static string F_Activity_Category = "Participation";

        public static string T_Skill = "Skill";
        public static string F_Skill_PrimaryKey = "SkillID";
        public static string F_Skill_Name = "Skill";
        public static string F_Skill_Category = "Category";

        public static string T_Training = "Training";
        public static string F_Training_PrimaryKey = "TrainingID";
        public static string F_Training_Name = "TrainingClass";
        public static string F_Training_Category = "Category";

        public static string T_Vendor = "Vendor";

        public static string T_SchedulerContact = "SchedulerContact";
        public static string T_ARAccount = "ARAccount";
            public static string F_ARAccount_AccountType = "AccountType";

        public static string F_SS_ID = "SS_ID";
    }

}
