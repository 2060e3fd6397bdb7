/*
 * Moves data between a local Access database and the web service in both directions. Sending
 * checks every requested table name against the fixed SELECT dictionary before opening anything.
 * It then reads each table over one shared connection into XML, adds the token and sender, and
 * passes it to the matching SSWebTools call. Record deletions are sent only after every table has
 * succeeded. The first failure stops the run, with the reason in LastError. Receiving fetches the
 * batch list, then handles each batch in turn: it fetches the detail, inserts it into WebBatch,
 * then marks the batch synced. It stops at the first failure and reports how many batches were
 * received.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BririMex
{
    /// <summary>
    /// Sends the chosen tables from the Access database to the web service, returning an int
    /// result (SSWebTools.W_SUCCESS, or W_FAILED with the reason in LastError). It also receives
    /// the web attendance and offering batches into the work database.
    /// </summary>
    public class TransmitClass : ITransmitClass
    {
        /// <summary>Each table that can be sent, with its service call and the SELECT that reads it.</summary>
        private static readonly Dictionary<string, string> mdctTableSQL = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Person", "SELECT PersonID, HouseID, FirstName, MiddleName, LastName, NameSuffix, Nickname, Sex, BirthDate, IsMember, MemberCode, Sequence FROM Person WHERE Sequence <> 0" },
            { "Contributor", "SELECT ContributorID, Person1ID, Person2ID, Envelope FROM Contributor" },
            { "ContributionFund", "SELECT FundID, FundName, IsActive FROM ContributionFund" },
            { "Event", "SELECT EventID, [Event], EnrolleeCount FROM Event" },
            { "EventEnrollee", "SELECT EventID, EnrolleeID FROM EventEnrollee" },
            { "ChurchInformation", "SELECT ChurchName, City, State FROM ChurchInformation" },
            { "UserSecurity", "SELECT UserID, FirstName, LastName, IsActive FROM UserSecurity" }
        };

        /// <summary>
        /// Cleared on success and set on every failure path of the send. The receive path does not
        /// touch it.
        /// </summary>
        public string LastError { get; private set; } = string.Empty;

        private static int Send(SSWebTools tools, string strTable, ref string strXML, ref string strError)
        {
            // The names were already checked against the dictionary, so only "USERSECURITY" can
            // reach the default branch.
            switch (strTable.ToUpperInvariant())
            {
                case "PERSON": return tools.UpdatePeople(ref strXML, ref strError);
                case "CONTRIBUTOR": return tools.UpdateContributors(ref strXML, ref strError);
                case "CONTRIBUTIONFUND": return tools.UpdateContributionFunds(ref strXML, ref strError);
                case "EVENT": return tools.UpdateAttendanceEvents(ref strXML, ref strError);
                case "EVENTENROLLEE": return tools.UpdateEventEnrollees(ref strXML, ref strError);
                case "CHURCHINFORMATION": return tools.UpdateChurchInformation(ref strXML, ref strError);
                default: return tools.UpdateUserSecurity(ref strXML, ref strError);
            }
        }

        /// <summary>
        /// Sends each table named in sTables2Process (separated by commas, semicolons or bars),
        /// then the record deletions. People are limited to PersonIDs intStrt..intEnd (0 leaves a
        /// bound open) and, when strVisitorTypes lists membership codes, to those codes. With
        /// bDebuggingFlag set, each XML sent is also written to xmlLocation as TABLE.xml.
        /// </summary>
        public int CallTransmitTheDataProcedureForm(string sGuid, string sTables2Process, string sAccessDB, string strDLL, int intStrt, int intEnd, string strVisitorTypes, string xmlLocation, byte bDebuggingFlag)
        {
            // Example: "Person; Event|" gives ["Person", "Event"]. A blank entry such as the
            // middle one in "a, ,b" trims to "" and then fails as unknown. A null or empty list
            // sends only the deletions.
            string[] tables = (sTables2Process ?? "").Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();
            string[] unknown = tables.Where(t => !mdctTableSQL.ContainsKey(t)).ToArray();
            // The check runs before the status form opens and before any data goes out, so one
            // misspelt name stops everything from being sent.
            if (unknown.Length > 0) { LastError = "Unknown table: " + string.Join(", ", unknown); return SSWebTools.W_FAILED; }
            // The finally block closes this form on every path after this line.
            frmStatusAndProgressBar frmStatus = new frmStatusAndProgressBar();
            frmStatus.Show();
            try
            {
                SSWebTools tools = new SSWebTools();
                string strConnection = Temp_Class.BuildAccessMDBConnectionString(sAccessDB);
                using (OleDbConnection cnn = new OleDbConnection(strConnection))
                {
                    cnn.Open();
                    for (int i = 0; i < tables.Length; i++)
                    {
                        frmStatus.lblForDisplayingTransferOfData.Text = "Sending " + tables[i] + "...";
                        // Progress uses tables.Length + 1 steps, and the last step is the
                        // deletions. Example: 3 tables show 0, 25 and 50, then 100 once the
                        // deletions succeed.
                        frmStatus.pbForDisplayingTransferOfData.Value = 100 * i / (tables.Length + 1);
                        frmStatus.Refresh();
                        XElement xml = ReadTable(cnn, tables[i], intStrt, intEnd, strVisitorTypes);
                        xml.Add(new XAttribute("DatabaseToken", sGuid), new XAttribute("Sender", strDLL ?? string.Empty));
                        // The file name uses the table name as the caller typed it, so "person"
                        // writes person.xml. Each run overwrites the file.
                        if (bDebuggingFlag != 0) xml.Save(Path.Combine(xmlLocation, tables[i] + ".xml"));
                        string strXML = xml.ToString(), strError = string.Empty;
                        // The run stops at the first failing table. Tables already sent stay sent,
                        // and no deletions are sent.
                        if (Send(tools, tables[i], ref strXML, ref strError) != SSWebTools.W_SUCCESS) { LastError = tables[i] + ": " + strError; return SSWebTools.W_FAILED; }
                    }
                }
                frmStatus.lblForDisplayingTransferOfData.Text = "Sending record deletions...";
                frmStatus.Refresh();
                string strDeletionError = string.Empty;
                // Runs after the table connection is closed, and only once every table has
                // succeeded. It is given the connection string, not the open connection.
                if (tools.SendPendingRecordDeletions(strConnection, sGuid, ref strDeletionError) != SSWebTools.W_SUCCESS) { LastError = "Record deletions: " + strDeletionError; return SSWebTools.W_FAILED; }
                frmStatus.pbForDisplayingTransferOfData.Value = 100;
                LastError = string.Empty;
                return SSWebTools.W_SUCCESS;
            }
            catch (Exception ex)
            {
                // Exceptions here, such as a database that cannot be opened, a bad visitor code or
                // a debug file that cannot be saved, become W_FAILED with the exception message.
                LastError = ex.Message;
                return SSWebTools.W_FAILED;
            }
            finally
            {
                frmStatus.Close();
            }
        }

        /// <summary>The table's rows as &lt;TABLE&gt;&lt;Row Column="value" .../&gt;...; NULL columns are left out.</summary>
        private static XElement ReadTable(OleDbConnection cnn, string strTable, int intStrt, int intEnd, string strVisitorTypes)
        {
            // The Person SELECT already ends in a WHERE clause, so its filters are appended with
            // AND. Every other table is read without filters.
            string strSQL = mdctTableSQL[strTable];
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = cnn;
                if (strTable.Equals("Person", StringComparison.OrdinalIgnoreCase))
                {
                    // OleDb binds each ? by position, so the parameters are added in the same
                    // order as their placeholders. Example: intStrt 100 and intEnd 0 add only
                    // "PersonID >= ?".
                    if (intStrt > 0) { strSQL += " AND PersonID >= ?"; cmd.Parameters.AddWithValue("@Start", intStrt); }
                    if (intEnd > 0) { strSQL += " AND PersonID <= ?"; cmd.Parameters.AddWithValue("@End", intEnd); }
                    // The codes are parsed to int before being joined into the SQL, so only
                    // numbers reach the text. Example: "1, 3" becomes "MemberCode IN (1, 3)". A
                    // code that is not a number throws, and the caller turns that into W_FAILED.
                    int[] codes = (strVisitorTypes ?? "").Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(c => int.Parse(c.Trim())).ToArray();
                    if (codes.Length > 0) strSQL += " AND MemberCode IN (" + string.Join(", ", codes) + ")";
                }
                cmd.CommandText = strSQL + ";";
                XElement xml = new XElement(strTable);
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                    while (rdr.Read())
                    {
                        XElement row = new XElement("Row");
                        for (int i = 0; i < rdr.FieldCount; i++)
                            if (!rdr.IsDBNull(i)) row.Add(new XAttribute(rdr.GetName(i).Trim('[', ']'), rdr[i] is DateTime ? ((DateTime)rdr[i]).ToString("s") : rdr[i]));
                        xml.Add(row);
                    }
                return xml;
            }
        }

        /// <summary>
        /// Pulls the web batches of sProcessToRun (Attendance or Offering) into the WebBatch table
        /// of the work database (sWorkDBLocation, or sAccessDB when empty): the list first, then
        /// each batch's detail, which is marked synced only after it is stored. Returns how many
        /// were received, or the reason it stopped.
        /// </summary>
        public string CallReceiveTheDataProcedureForm(string sGuid, string sProcessToRun, int iBatchesToRetrieve, byte bDebuggingFlag, string sAccessDB, string sWorkDBLocation)
        {
            // The process name is matched ignoring case. Any other name returns before any web
            // call is made.
            bool bAttendance = string.Equals(sProcessToRun, "Attendance", StringComparison.OrdinalIgnoreCase);
            if (!bAttendance && !string.Equals(sProcessToRun, "Offering", StringComparison.OrdinalIgnoreCase)) return "Unknown process: " + sProcessToRun;
            SSWebTools tools = new SSWebTools();
            string strXML = string.Empty, strError = string.Empty;
            int intResult = bAttendance ? tools.GetAttendanceBatchListXML(1, sGuid, iBatchesToRetrieve, ref strXML, ref strError)
                                        : tools.GetOfferingBatchListXML(1, sGuid, iBatchesToRetrieve, ref strXML, ref strError);
            // A failed list call returns before the work database is opened.
            if (intResult != SSWebTools.W_SUCCESS) return "Failed: " + strError;
            int intReceived = 0;
            try
            {
                // The work database is used when one is given, otherwise the main Access database.
                using (OleDbConnection cnn = new OleDbConnection(Temp_Class.BuildAccessMDBConnectionString(string.IsNullOrEmpty(sWorkDBLocation) ? sAccessDB : sWorkDBLocation)))
                {
                    cnn.Open();
                    foreach (XElement batch in XElement.Parse(strXML).Elements("Batch"))
                    {
                        // A Batch element without an ID attribute makes this conversion throw. The
                        // catch below reports that together with the count so far.
                        int intBatchID = (int)batch.Attribute("ID");
                        string strDetail = string.Empty;
                        intResult = bAttendance ? tools.GetAttendanceBatchDetailXML(1, sGuid, intBatchID, ref strDetail, ref strError)
                                                : tools.GetOfferingBatchDetailXML(1, sGuid, intBatchID, ref strDetail, ref strError);
                        if (intResult != SSWebTools.W_SUCCESS) return "Failed on batch " + intBatchID + ": " + strError + " (" + intReceived + " received)";
                        // The batch is stored before it is marked synced, so no batch is marked
                        // synced without first being saved locally.
                        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO WebBatch (WebBatchID, BatchType, BatchDate, BatchXML, ReceivedDateTime) VALUES (?, ?, ?, ?, ?);", cnn))
                        {
                            cmd.Parameters.AddWithValue("@WebBatchID", intBatchID);
                            cmd.Parameters.AddWithValue("@BatchType", bAttendance ? "Attendance" : "Offering");
                            // The BatchDate attribute is read with XML date parsing, so it must be
                            // in an XML date format.
                            cmd.Parameters.AddWithValue("@BatchDate", (DateTime)batch.Attribute("BatchDate"));
                            cmd.Parameters.AddWithValue("@BatchXML", strDetail);
                            cmd.Parameters.AddWithValue("@ReceivedDateTime", DateTime.Now);
                            cmd.ExecuteNonQuery();
                        }
                        intResult = bAttendance ? tools.SetAttendanceBatchSyncDate(sGuid, intBatchID, DateTime.Now, ref strError)
                                                : tools.SetOfferingBatchSyncDate(sGuid, intBatchID, DateTime.Now, ref strError);
                        if (intResult != SSWebTools.W_SUCCESS) return "Failed to mark batch " + intBatchID + " synced: " + strError;
                        intReceived++;
                    }
                }
            }
            catch (Exception ex)
            {
                // intReceived counts only the batches that were both stored and marked synced
                // before the failure.
                return "Failed: " + ex.Message + " (" + intReceived + " received)";
            }
            // Example: "3 batches received", or "0 batches received" when the list holds no Batch
            // elements.
            return intReceived + " batches received";
        }
    }
}
