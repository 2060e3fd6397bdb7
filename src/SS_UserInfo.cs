using System;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// User details, access rights, and loading of users into checklists.
    /// </summary>
    public static class SS_UserInfo
    {
        // User ID Delimiter
        public static string gucUserIDDelimiter = "+";
        private static string mstrClassName = "SS_UserInfo";

        /// <summary>
        /// One user's details and rights. A rights getter returns true when its own flag is set or
        /// when a higher flag grants it.
        /// </summary>
        public class Cls_UserDetail : ISSToDotNetUserInfo
        {
            #region --Members--

            private string mstrUserID = string.Empty;
            private string mstrFirstName = string.Empty;
            private string mstrLastName = string.Empty;
            private bool mbIsActive = false;
            private Int16 msiPreferredMapProvider = 0;
            private bool mbIsSysAdmin = false;
            private bool mbIsMembershipSuper = false;
            private bool mbIsAttendanceSuper = false;
            private bool mbIsContributionsSuper = false;
            private bool mbIsFinanceSuper = false;
            private bool mbIsSchedulerSuper = false;
            private bool mbHasMembershipSubgroupsAccess = false;
            private bool mbHasAttendanceSubgroupsAccess = false;
            private bool mbHasContributionsSubgroupsAccess = false;
            private bool mbHasVisitsAccess = false;
            private bool mbWebAttendanceBatch = false;
            private bool mbWebOfferingBatch = false;
            private bool mbWebEnvelopeNames = false;
            private bool mbIsWebSyncRequired = false;
            private DateTime? mdteLastLoginDate = null;
            #endregion //--Members--


            #region --Properies--

            /// <summary>
            /// The UserID property of the class
            /// </summary>
            public string UserID
            {
                get { return mstrUserID; }
                set { mstrUserID = value; }
            }

            /// <summary>
            /// User name organized as firstname lastname
            /// Note: this is a read only property
            /// </summary>
            public string UserNameFirstLast
            {
                get { return mstrFirstName + " " + mstrLastName; }
                // Sets not allowed since this property is a read-only concat of both names firstname and lastname
            }

            /// <summary>
            /// User name organized as lastname, firstname
            /// Note: this is a read only property
            /// </summary>
            public string UserNameLastFirst
            {
                get { return mstrLastName + ", " + mstrFirstName; }
                // Sets not allowed since this property is a read-only concat of both names firstname and lastname
            }

            /// <summary>
            /// User's first name
            /// </summary>
            public string FirstName
            {
                get { return mstrFirstName; }
                set { mstrFirstName = value; }
            }

            /// <summary>
            /// User's last name
            /// </summary>
            public string LastName
            {
                get { return mstrLastName; }
                set { mstrLastName = value; }
            }

            /// <summary>
            /// User's active statue : true or false
            /// </summary>
            public bool IsActive
            {
                get { return mbIsActive; }
                set { mbIsActive = value; }
            }

            /// <summary>
            /// Property to set the mapping provider
            /// </summary>
            public Int16 PreferredMapProvider
            {
                get { return msiPreferredMapProvider; }
                set { msiPreferredMapProvider = value; }
            }

            /// <summary>
            /// Checks if the user has system admin rights
            /// </summary>
            public bool IsSysAdmin
            {
                get { return mbIsSysAdmin; }
                set { mbIsSysAdmin = value; }
            }

            /// <summary>
            /// Checks if the user has membership system admin rights
            /// </summary>
            public bool IsMembershipSuper
            {
                // System admin implies every Super right, whatever the stored flag holds.
                get { return mbIsMembershipSuper || mbIsSysAdmin == true; }
                set { mbIsMembershipSuper = value; }
            }

            /// <summary>
            /// Checks if the user has Attendance system admin rights
            /// </summary>
            public bool IsAttendanceSuper
            {
                get { return mbIsAttendanceSuper || mbIsSysAdmin == true; }
                set { mbIsAttendanceSuper = value; }
            }

            /// <summary>
            /// Checks if the user has Contribution & Lessons system admin rights
            /// </summary>
            public bool IsContributionsSuper
            {
                get { return mbIsContributionsSuper || mbIsSysAdmin == true; }
                set { mbIsContributionsSuper = value; }
            }

            /// <summary>
            /// Checks if the user has Finance system admin rights
            /// </summary>
            public bool IsFinanceSuper
            {
                get { return mbIsFinanceSuper || mbIsSysAdmin == true; }
                set { mbIsFinanceSuper = value; }
            }

            /// <summary>
            /// Checks if the user has Scheduler system admin rights
            /// </summary>
            public bool IsSchedulerSuper
            {
                get { return mbIsSchedulerSuper || mbIsSysAdmin == true; }
                set { mbIsSchedulerSuper = value; }
            }

            /// <summary>
            /// Checks if the user has membership viewing rights
            /// </summary>
            public bool HasMembershipSubgroupsAccess
            {
                // Implied by system admin or by the matching Super flag, read from the raw fields
                // rather than the properties.
                get { return mbHasMembershipSubgroupsAccess || mbIsSysAdmin == true || mbIsMembershipSuper == true; }
                set { mbHasMembershipSubgroupsAccess = value; }
            }

            /// <summary>
            /// Checks if the user has Attendance viewing rights
            /// </summary>
            public bool HasAttendanceSubgroupsAccess
            {
                get { return mbHasAttendanceSubgroupsAccess || mbIsSysAdmin == true || mbIsAttendanceSuper == true; }
                set { mbHasAttendanceSubgroupsAccess = value; }
            }

            /// <summary>
            /// Checks if the user has Contribution & Lessons viewing rights
            /// </summary>
            public bool HasContributionsSubgroupsAccess
            {
                get { return mbHasContributionsSubgroupsAccess || mbIsSysAdmin == true || mbIsContributionsSuper == true; }
                set { mbHasContributionsSubgroupsAccess = value; }
            }

            /// <summary>
            /// Checks if the user has membership viewing rights
            /// </summary>
            public bool HasVisitsAccess
            {
                // Visits access follows the membership Super flag, not a Visits-specific flag.
                get { return mbHasVisitsAccess || mbIsSysAdmin == true || mbIsMembershipSuper == true; }
                set { mbHasVisitsAccess = value; }
            }

            /// <summary>
            /// Checks if the user is allowed to update web attendance batches.
            /// </summary>
            public bool WebAttendanceBatch
            {
                get { return mbWebAttendanceBatch || mbIsSysAdmin == true || mbIsAttendanceSuper == true; }
                set { mbWebAttendanceBatch = value; }
            }

            /// <summary>
            /// Checks if the user is allowed to update web offering batches.
            /// </summary>
            public bool WebOfferingBatch
            {
                get { return mbWebOfferingBatch || mbIsSysAdmin == true || mbIsContributionsSuper == true; }
                set { mbWebOfferingBatch = value; }
            }

            /// <summary>
            /// Checks if the user is allowed to update personalized envelope names.
            /// </summary>
            public bool WebEnvelopeNames
            {
                get { return mbWebEnvelopeNames || mbIsSysAdmin == true || mbIsContributionsSuper == true; }
                set { mbWebEnvelopeNames = value; }
            }

            /// <summary>
            /// Checks if this user has never logged into the web portal with their current password.
            /// </summary>
            public bool IsWebSyncRequired
            {
                // Not implied by any admin flag. It is only the stored value.
                get { return mbIsWebSyncRequired; }
                set { mbIsWebSyncRequired = value; }
            }

            /// <summary>
            /// Last successful login date from the web portal. NULL indicates the user has never logged in.
            /// </summary>
            public DateTime? LastLoginDate
            {
                get { return mdteLastLoginDate; }
                set { mdteLastLoginDate = value; }
            }
            #endregion //--Properties--

            /// <summary>
            /// This function MUST BE CALLED IN EVERY NEW Cls_UserDetail object.
            /// </summary>
            public void InitializeClassMembers()
            {
                mstrUserID = string.Empty;
                mstrFirstName = string.Empty;
                mstrLastName = string.Empty;
                mbIsActive = false;
                msiPreferredMapProvider = 0;
                mbWebAttendanceBatch = false;
                mbIsSysAdmin = false;
                mbIsMembershipSuper = false;
                mbIsAttendanceSuper = false;
                mbIsContributionsSuper = false;
                mbIsFinanceSuper = false;
                mbIsSchedulerSuper = false;
                mbHasMembershipSubgroupsAccess = false;
                mbHasAttendanceSubgroupsAccess = false;
                mbHasContributionsSubgroupsAccess = false;
                mbHasVisitsAccess = false;
                mbWebAttendanceBatch = false;
                mbWebOfferingBatch = false;
                mbWebEnvelopeNames = false;
                mbIsWebSyncRequired = false;
                mdteLastLoginDate = null;
            }

            /// <summary>
            /// Deep copies the current instance of this class into the referenced class.
            /// </summary>
            /// <param name="cls">Referenced class into which the current instance will be copied.</param>
            public void CreateDeepCopy(ref Cls_UserDetail cls)
            {
                cls.UserID = this.UserID;
                cls.FirstName = this.FirstName;
                cls.LastName = this.LastName;
                cls.IsActive = this.IsActive;
                cls.PreferredMapProvider = this.PreferredMapProvider;
                cls.IsSysAdmin = this.IsSysAdmin;
                // The stored flags are copied, not the getters, which add the rights that admin
                // and Super flags grant.
                cls.IsMembershipSuper = this.mbIsMembershipSuper;
                cls.IsAttendanceSuper = this.mbIsAttendanceSuper;
                cls.IsContributionsSuper = this.mbIsContributionsSuper;
                cls.IsFinanceSuper = this.mbIsFinanceSuper;
                cls.IsSchedulerSuper = this.mbIsSchedulerSuper;
                cls.HasMembershipSubgroupsAccess = this.mbHasMembershipSubgroupsAccess;
                cls.HasAttendanceSubgroupsAccess = this.mbHasAttendanceSubgroupsAccess;
                cls.HasContributionsSubgroupsAccess = this.mbHasContributionsSubgroupsAccess;
                cls.HasVisitsAccess = this.mbHasVisitsAccess;
                cls.WebAttendanceBatch = this.mbWebAttendanceBatch;
                cls.WebOfferingBatch = this.mbWebOfferingBatch;
                cls.WebEnvelopeNames = this.mbWebEnvelopeNames;
                cls.IsWebSyncRequired = this.IsWebSyncRequired;
                cls.LastLoginDate = this.LastLoginDate;
            }

            #region IDisposable implementation

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            public void Dispose()
            {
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

        /// <summary>
        /// Populates a CheckedListBox with user names. Optionally displays firstname lastname or lastname, firstname.
        /// Populates with First+ LastName as the displayed text and UserID as the value member
        /// </summary>
        /// <param name="lbx">The CheckedListBox to populate.</param>
        /// <param name="strConnString">The database connection string.</param>
        /// <param name="strUserIDsToSelect">A string containing the IDs of users (delimited by the Global user ID 
        /// delimiter) that are to appear as checked in the checklistbox</param>
        /// <param name="bActiveOnly">Display only active users (Optional)</param>
        /// <param name="bDisplayLastFirst">True: display lastname, firstname, False: display firstname lastname (Optional)</param>
        /// <returns>True on success, False on error</returns>
        public static bool LoadCheckedListBoxWithUserNames(
            ref CheckedListBox lbx, 
            ref string strConnString, 
            ref string strUserIDsToSelect, 
            bool bActiveOnly = false, 
            bool bDisplayLastFirst = false
            )
        {
            try
            {
                string gucSQL = String.Empty;

                // Clear any existing items
                lbx.Items.Clear();

                gucSQL = "SELECT [UserID], [FirstName], [LastName], [IsActive] FROM [UserSecurity] ";
                if (bActiveOnly == true)
                {
                    gucSQL += "WHERE [IsActive] = True ";
                }
                gucSQL += ";";

                using (var Conn = new OleDbConnection(strConnString))
                {
                    Conn.Open();

                    //Create comand and execute the sql
                    using (OleDbCommand Command = new OleDbCommand(gucSQL, Conn))
                    using (OleDbDataReader reader = Command.ExecuteReader())
                    {
                        lbx.Items.Clear();
                        lbx.Text = string.Empty;
                        lbx.ValueMember = "UserID";

                        if (bDisplayLastFirst == true)
                        {
                            lbx.DisplayMember = "UserNameLastFirst";
                        }
                        else
                        {
                            lbx.DisplayMember = "UserNameFirstLast";
                        }

                        // Sorting happens on the display text, so item positions do not follow the
                        // database order.
                        lbx.Sorted = true;

                        // Load user names
                        while (reader.Read())
                        {
                            // DisplayMember and ValueMember name these properties. Renaming them
                            // leaves the list without its text.
                            Cls_UserDetail objPumaUser = new Cls_UserDetail();
                            objPumaUser.UserID = SS_DB.NullToString(reader["UserID"]);
                            objPumaUser.FirstName = SS_DB.NullToString(reader["FirstName"]);
                            objPumaUser.LastName = SS_DB.NullToString(reader["LastName"]);
                            // This is a direct cast. A null IsActive value in the database throws,
                            // and the whole load then returns false.
                            objPumaUser.IsActive = (bool)reader["IsActive"];

                            lbx.Items.Add(objPumaUser);   // Add the user named to UserNames
                        }
                        
                    }
                }

                // Select users in the list whose IDs are contained in the string parameter using global user ID delimiter.
                if (strUserIDsToSelect.Contains(gucUserIDDelimiter) && lbx.Items.Count > 0)
                {
                    // Whole entries of the delimited list are matched, so "2+" does not select
                    // the user "12".
                    string[] strUserIDs = strUserIDsToSelect.Split(new[] { gucUserIDDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < lbx.Items.Count; i++)
                    {
                        Cls_UserDetail p = (Cls_UserDetail)lbx.Items[i];
                        if (Array.IndexOf(strUserIDs, p.UserID) >= 0)
                        {
                            lbx.SetItemChecked(lbx.Items.IndexOf(p), true); // Check the user
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Any failure, including a failed connection or SQL error, is logged and returns
                // false. The list may already be cleared or partly filled by then.
                SS_UI.ProcessError(e, 0, mstrClassName, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
