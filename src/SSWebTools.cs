using System;
using System.Data.OleDb;

namespace BririMex
{
    /// <summary>
    /// The layer over the maker's web service. It also records, for the web side, the records
    /// that were deleted here, so that ProcessRecordDeletions can send them later.
    /// </summary>
    public partial class SSWebTools
    {
        /// <summary>ID type of a deleted person in the WebToolsDeletion table.</summary>
        public const string gucWTIDTypePerson = "P";

        public static void InsertWebToolsDeletionRecord(int intID, string strIDType)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(SS_System.GetSSDatabaseConnectionString()))
                {
                    cnn.Open();
                    using (OleDbCommand cmd = new OleDbCommand("INSERT INTO WebToolsDeletion (RecordID, IDType, DeletionDateTime) VALUES (?, ?, ?);", cnn))
                    {
                        cmd.Parameters.AddWithValue("@RecordID", intID);
                        cmd.Parameters.AddWithValue("@IDType", strIDType);
                        cmd.Parameters.AddWithValue("@DeletionDateTime", DateTime.Now);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, "SSWebTools", "InsertWebToolsDeletionRecord");
            }
        }
    }
}
