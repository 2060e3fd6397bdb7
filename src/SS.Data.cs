/*
 * Provides shared data types and two connection-level helpers used across the OleDb code.
 * SS_KeyValuePair and Cls_UserInfo are in-memory holders with no database access, while
 * GetNewIdentityValue reads the current maximum of a column and TestAndOpenDatabaseConnection is
 * the gate other classes call before running commands. Errors in both helpers go to
 * SS_UI.ProcessError and come back as 0 or false rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Reflection;

namespace BririMex
{
    internal static class SS_Data
    {
        //general
        public enum geDataAddEditMode
        {
            Add = 0,
            Edit = 1,
            Copy = 2
        }

        //key value pair interface
        public static string SS_KeyValue_KeyName = "Key";
        /// <summary>
        /// These equal the property names of SS_KeyValuePair, so code that names members by string
        /// can use them instead of literals.
        /// </summary>
        public static string SS_KeyValue_ValueName = "Value";

        /// <summary>
        /// Equality and hashing use Key only, so two pairs with the same Key and different Value
        /// compare equal and a hashed collection keeps just one of them.
        /// </summary>
        public class SS_KeyValuePair : IDisposable
        {
            public SS_KeyValuePair() { }
            public SS_KeyValuePair(int intKey, string strValue) { mintKey = intKey; mstrValue = strValue; }

            public int Key { get { return mintKey; } set { mintKey = value; } }
            public string Value { get { return mstrValue; } set { mstrValue = value; } }
            private int mintKey = default(int);
            private string mstrValue = "";

            public override int GetHashCode() { return Key.GetHashCode(); }

            public override bool Equals(object obj)
            {
                // Comparing with a non-null object of another type throws ArgumentException
                // instead of returning false; null gives false.
                if (obj != null && !(obj is SS_Data.SS_KeyValuePair))
                    throw new ArgumentException("unknown type: " + obj.GetType().ToString());

                SS_Data.SS_KeyValuePair dict = obj as SS_Data.SS_KeyValuePair;
                if (dict == null)
                    return false;
                return Key.Equals(dict.Key);
            }
            #region  IDisposable Support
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

        /// <summary>
        /// A property bag for a user's identity, preferences and supervisor flags; nothing here
        /// checks or enforces those flags.
        /// </summary>
        public class Cls_UserInfo : IDisposable
        {
            private string mstrUserID = String.Empty;
            private string mstrPassword = String.Empty;
            private string mstrFirstName = String.Empty;
            private string mstrLastName = String.Empty;
            private bool mbDoNotShowTipOfTheDay = false;
            
            private Int16 msiPreferredMapProvider;
            
            private bool mbHasEmailRights = false;
            private string mstrEmailFrom = String.Empty;
            private string mstrEmailUserName = String.Empty;
            private string mstrEmailPassword = String.Empty;

            private bool mbIsSystemAdmininistrator = false;
            private bool mbIsMACSupervisor = false;
            private bool mbIsMembershipSupervisor = false;
            private bool mbIsAttendanceSupervisor = false;
            private bool mbIsContributionsSupervisor = false;
            private bool mbIsFinanceSupervisor = false;
            private bool mbIsSchedulerSuperisor = false;

            public string UserID { get { return mstrUserID; } set { mstrUserID = value; } }
            public string Password { get { return mstrPassword; } set { mstrPassword = value; } }
            public string FirstName { get { return mstrFirstName; } set { mstrFirstName = value; } }
            public string LastName { get { return mstrLastName; } set { mstrLastName = value; } }
            
            public bool DoNotShowTipOfTheDay { get { return mbDoNotShowTipOfTheDay; } set { mbDoNotShowTipOfTheDay = value; } }
            
            public Int16 PreferredMapProvider { get { return msiPreferredMapProvider; } set { msiPreferredMapProvider = value; } }

            public bool HasEmailRights { get { return mbHasEmailRights; } set { mbHasEmailRights = value; } }
            public string EmailFrom { get { return mstrEmailFrom; } set { mstrEmailFrom = value; } }
            public string EmailPassword { get { return mstrEmailPassword; } set { mstrEmailPassword = value; } }

            public bool IsSystemAdmininistrator { get { return mbIsSystemAdmininistrator; } set { mbIsSystemAdmininistrator = value; } }
            public bool IsMACSupervisor { get { return mbIsMACSupervisor; } set { mbIsMACSupervisor = value; } }
            public bool IsMembershipSupervisor { get { return mbIsMembershipSupervisor; } set { mbIsMembershipSupervisor = value; } }
            public bool IsAttendanceSupervisor { get { return mbIsAttendanceSupervisor; } set { mbIsAttendanceSupervisor = value; } }
            public bool IsContributionsSupervisor { get { return mbIsContributionsSupervisor; } set { mbIsContributionsSupervisor = value; } }
            public bool IsFinanceSupervisor { get { return mbIsFinanceSupervisor; } set { mbIsFinanceSupervisor = value; } }
            public bool IsSchedulerSuperisor { get { return mbIsSchedulerSuperisor; } set { mbIsSchedulerSuperisor = value; } }

            #region  IDisposable Support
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

        /// <summary>
        /// Returns the largest value in strIdentityFieldName, optionally within rows where one or
        /// two columns match given values; it doesn't add one. For example, strCheckField1 "A" with
        /// value "x" gives SELECT MAX(field) AS NewIdentity FROM table WHERE A = ?; with "x" bound.
        /// An empty table, no matching rows or any error all return 0, so 0 can't tell them apart.
        /// The connection is used as is and must already be open.
        /// </summary>
        public static int GetNewIdentityValue(ref OleDbConnection cnn, string strTableName, string strIdentityFieldName, string strCheckField1 = "", string strCheckValue1 = "", string strCheckField2 = "", string strCheckValue2 = "")
        {
            try
            {
                int xNextID = 0;

                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT MAX(" + strIdentityFieldName + ") AS NewIdentity FROM " + strTableName);
                if (strCheckField1.Length > 0)
                {
                    sb.Append(" WHERE " + strCheckField1 + " = ?");
                    // The second check is only added inside the first, so strCheckField2 is
                    // ignored when strCheckField1 is empty; the parameter block below follows the
                    // same nesting so markers and values stay aligned by position.
                    if (strCheckField2.Length > 0)
                        sb.Append(" AND " + strCheckField2 + " = ?");
                }
                sb.Append(";");

                using (OleDbCommand cmd = new OleDbCommand(sb.ToString(), cnn))
                {
                    if (strCheckField1.Length > 0)
                    {
                        // Check values are always bound as strings, and a null value becomes an
                        // empty string.
                        cmd.Parameters.AddWithValue("@Check1", strCheckValue1 ?? string.Empty);
                        if (strCheckField2.Length > 0)
                            cmd.Parameters.AddWithValue("@Check2", strCheckValue2 ?? string.Empty);
                    }
                    using (OleDbDataReader oRdr = cmd.ExecuteReader(CommandBehavior.SingleRow))
                    {
                        if (oRdr.HasRows == true)
                        {
                            // The cast below needs the column to come back as a 32-bit integer;
                            // any other type throws, which the catch turns into 0.
                            oRdr.Read();
                            // MAX over no rows still returns one row holding NULL, which gives 0.
                            if (oRdr["NewIdentity"] != DBNull.Value) xNextID = (int)oRdr["NewIdentity"];
                        }
                    }
                }
                sb.Clear();
                return xNextID;
            }
            catch (Exception oErr)
            {
                SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Returns false for a null connection or a failed open, opening a closed one on the way.
        /// Any state other than Closed, including Connecting or Broken, is returned as true without
        /// further action, so true means only that the connection isn't closed.
        /// </summary>
        public static bool TestAndOpenDatabaseConnection(ref OleDbConnection cnn)
        {
            try
            {
                if (cnn == null)
                    return false;
                else
                {
                    if (cnn.State == ConnectionState.Closed)
                    {
                        cnn.Open();
                        return true;
                    }
                    else
                        return true;
                }
            }
            catch (Exception oErr)
            {
                SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
