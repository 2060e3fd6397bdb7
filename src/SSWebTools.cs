/*
 * Wraps each service operation in the same way. Ref arguments are copied into locals, the call
 * runs through Call on a fresh proxy, and the locals are copied back to the caller. When anything
 * throws, the proxy is aborted, the exception message goes into strError, and the wrapper returns
 * its failure value: W_FAILED, false or an empty string. The class also works on the local
 * WebToolsDeletion table through OleDb. InsertWebToolsDeletionRecord adds rows with no
 * SentDateTime. SendPendingRecordDeletions later sends those rows as XML and stamps SentDateTime
 * once the service accepts them.
 */
using System;
using System.Data.OleDb;
using System.ServiceModel;
using System.Xml.Linq;
using BririMex.SSWS;

namespace BririMex
{
    /// <summary>
    /// The layer over the maker's web service. Each call builds the WCF client, calls it, then
    /// closes it, or aborts it after a fault; it returns the result code and puts the server
    /// message into strError. It also records, for the web side, the records that were deleted
    /// here, so that ProcessRecordDeletions can send them later.
    /// </summary>
    public class SSWebTools : ISSWebTools
    {
        /// <summary>ID type of a deleted person in the WebToolsDeletion table.</summary>
        public const string gucWTIDTypePerson = "P";

        #region Result and action codes
        /// <summary>
        /// Codes 0 to 8 are results. The customer action codes below form a separate set that
        /// reuses 0 to 3, so W_FAILED and W_CUSTOMER_ACTION_UNDEFINED share the value 0 and can't
        /// be told apart by value alone.
        /// </summary>
        public const short W_FAILED = 0;
        public const short W_SUCCESS = 1;
        public const short W_CUSTOMER_ACCOUNT_NOT_FOUND = 2;
        public const short W_DATABASE_ALREADY_REGISTERED = 3;
        public const short W_DATABASE_FOUND_UNDER_DIFFERENT_ACCOUNT = 4;
        public const short W_TOO_MANY_ACTIVE_DATABASES = 5;
        public const short W_SUPPORT_ACTIVE = 6;
        public const short W_SUPPORT_EXPIRED = 7;
        public const short W_SUPPORT_CONTRACT_NOT_FOUND = 8;
        /// <summary>
        /// These are shorts, the same type as the siActionID parameter of InsertCustomerActivity.
        /// </summary>
        public const short W_CUSTOMER_ACTION_UNDEFINED = 0;
        public const short W_CUSTOMER_ACTION_REQUEST_UPGRADE = 1;
        public const short W_CUSTOMER_ACTION_REQUEST_FEATURE_PACK = 2;
        public const short W_CUSTOMER_ACTION_REQUEST_TRIAL = 3;

        /// <summary>
        /// Instance mirrors of the constants, so code holding an instance can read the codes. Each
        /// property returns its constant unchanged.
        /// </summary>
        public short W_Failed { get { return W_FAILED; } }
        public short W_Success { get { return W_SUCCESS; } }
        public short W_CustomerAccountNotFound { get { return W_CUSTOMER_ACCOUNT_NOT_FOUND; } }
        public short W_DatabaseAlreadyRegistered { get { return W_DATABASE_ALREADY_REGISTERED; } }
        public short W_DatabaseFoundUnderDifferentAccount { get { return W_DATABASE_FOUND_UNDER_DIFFERENT_ACCOUNT; } }
        public short W_TooManyActiveDatabases { get { return W_TOO_MANY_ACTIVE_DATABASES; } }
        public short W_SupportActive { get { return W_SUPPORT_ACTIVE; } }
        public short W_SupportExpired { get { return W_SUPPORT_EXPIRED; } }
        public short W_SupportContractNotFound { get { return W_SUPPORT_CONTRACT_NOT_FOUND; } }
        public short W_CustomerAction_Undefined { get { return W_CUSTOMER_ACTION_UNDEFINED; } }
        public short W_CustomerAction_RequestUpgrade { get { return W_CUSTOMER_ACTION_REQUEST_UPGRADE; } }
        public short W_CustomerAction_RequestFeaturePack { get { return W_CUSTOMER_ACTION_REQUEST_FEATURE_PACK; } }
        public short W_CustomerAction_RequestTrial { get { return W_CUSTOMER_ACTION_REQUEST_TRIAL; } }
        #endregion

        /// <summary>The service's address; BRIRIMEX_WEBSERVICE_URL points runs and tests elsewhere.</summary>
        public static string WebServiceURL { get { return SS_System.Setting("BRIRIMEX_WEBSERVICE_URL", "https://webservice.example/SSWebService.svc"); } }

        /// <summary>
        /// Builds a new binding and client on every call, and nothing is cached between calls.
        /// </summary>
        public SSWS.SSWebServiceClient CreateSSWSProxy()
        {
            // The XML payloads travel as single strings. Without these 64 MB limits, WCF's
            // defaults (65536 bytes per message, 8192 characters per string) would reject larger
            // batches.
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024, SendTimeout = TimeSpan.FromSeconds(60) };
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            // Transport security is switched on only for an https address, because
            // BasicHttpBinding in Transport mode refuses an http address. A plain http URL keeps
            // the binding's default mode.
            if (WebServiceURL.StartsWith("https:", StringComparison.OrdinalIgnoreCase)) binding.Security.Mode = BasicHttpSecurityMode.Transport;
            return new SSWS.SSWebServiceClient(binding, new EndpointAddress(WebServiceURL));
        }

        /// <summary>
        /// A custom delegate is needed because Func cannot declare ref parameters.
        /// </summary>
        private delegate int XmlCall(SSWS.SSWebServiceClient client, ref string strXML, ref string strError);

        /// <summary>Call for a method that hands XML and the error text back through its two ref strings.</summary>
        private int CallXml(ref string strXML, ref string strError, XmlCall call)
        {
            // Lambdas cannot capture ref parameters, so both values go through locals. On failure,
            // strXML comes back as the caller passed it, and strError holds the exception message
            // that onError wrote.
            string _strXML = strXML;
            string _strError = strError;
            int result = Call(p => call(p, ref _strXML, ref _strError), W_Failed, m => _strError = m);
            strXML = _strXML;
            strError = _strError;
            return result;
        }

        /// <summary>Calls the client and closes it; after a fault it aborts it and reports the failure.</summary>
        private T Call<T>(Func<SSWS.SSWebServiceClient, T> call, T failed, Action<string> onError)
        {
            // The whole sequence of creating, calling and closing runs inside
            // SS_System.WithoutSynchronizationContext, and its result is passed straight through.
            return SS_System.WithoutSynchronizationContext(() =>
            {
                SSWS.SSWebServiceClient client = null;
                try
                {
                    // The proxy is created inside the try, so a bad URL or binding also ends in
                    // the failure value. In that case client stays null and Abort is skipped.
                    client = CreateSSWSProxy();
                    T result = call(client);
                    // Close is inside the try as well. If closing throws, the server's result is
                    // discarded and the failure value is returned, even though the call itself
                    // went through.
                    client.Close();
                    return result;
                }
                catch (Exception ex)
                {
                    // Abort rather than Close, because calling Close on a faulted WCF channel
                    // throws again.
                    if (client != null) client.Abort();
                    // Only ex.Message reaches the caller, and the exception type and stack are
                    // dropped.
                    onError(ex.Message);
                    return failed;
                }
            });
        }

        /// <summary>
        /// The ref-to-local copy pattern starts here and repeats in every wrapper below that has
        /// ref parameters.
        /// </summary>
        public int ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError)
        {
            string _strError = strError;
            int result = Call(p => p.ActivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref _strError), W_Failed, m => _strError = m);
            strError = _strError;
            return result;
        }

        public int CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError)
        {
            string _strError = strError;
            int result = Call(p => p.CanCustomerDownloadThisProductVersion(strRaldeNor, strCustomerWebToken, intProductType, strVersionNumber, ref _strError), W_Failed, m => _strError = m);
            strError = _strError;
            return result;
        }

        /// <summary>
        /// When the call fails, bIsInactive comes back exactly as the caller passed it, because the
        /// local copy is written back either way.
        /// </summary>
        public int CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError)
        {
            bool _bIsInactive = bIsInactive;
            string _strError = strError;
            int result = Call(p => p.CheckDatabaseStatus(strCustomerWebToken, strDatabaseWebToken, ref _bIsInactive, ref _strError), W_Failed, m => _strError = m);
            bIsInactive = _bIsInactive;
            strError = _strError;
            return result;
        }

        /// <summary>
        /// When the call fails, dteContractEndDate keeps the caller's value.
        /// </summary>
        public int CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError)
        {
            DateTime _dteContractEndDate = dteContractEndDate;
            string _strError = strError;
            int result = Call(p => p.CheckSupportContractStatus(strTORRILIOAccount, strCustomerWebToken, ref _dteContractEndDate, ref _strError), W_Failed, m => _strError = m);
            dteContractEndDate = _dteContractEndDate;
            strError = _strError;
            return result;
        }

        public int DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError)
        {
            string _strError = strError;
            int result = Call(p => p.DeactivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref _strError), W_Failed, m => _strError = m);
            strError = _strError;
            return result;
        }

        /// <summary>
        /// These batch methods differ only in the operation they call and in passing
        /// intWhichBatches or intWebBatchID. CallXml handles the copying of refs.
        /// </summary>
        public int GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.GetAttendanceBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref x, ref e));
        }

        public int GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.GetAttendanceBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref x, ref e));
        }

        public int GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.GetOfferingBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref x, ref e));
        }

        public int GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.GetOfferingBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref x, ref e));
        }

        /// <summary>
        /// The only caller shown here is SendPendingRecordDeletions, which ignores the reply placed
        /// in strXML.
        /// </summary>
        public int ProcessRecordDeletions(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.ProcessRecordDeletions(ref x, ref e));
        }

        /// <summary>
        /// The failure value here is false, not W_Failed. A thrown exception and a server answer of
        /// false can only be told apart through strError.
        /// </summary>
        public bool RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError)
        {
            bool _bSupportIsActive = bSupportIsActive;
            bool _bNoSupportContractFound = bNoSupportContractFound;
            DateTime _dteContractEndDate = dteContractEndDate;
            string _strCustomerWebToken = strCustomerWebToken;
            string _strError = strError;
            // All four result refs keep the caller's values if the call fails.
            bool result = Call(p => p.RegisterCustomerAccount(strTORRILIOAccount, strOrderOrInvoiceNumber, ref _bSupportIsActive, ref _bNoSupportContractFound, ref _dteContractEndDate, ref _strCustomerWebToken, ref _strError), false, m => _strError = m);
            bSupportIsActive = _bSupportIsActive;
            bNoSupportContractFound = _bNoSupportContractFound;
            dteContractEndDate = _dteContractEndDate;
            strCustomerWebToken = _strCustomerWebToken;
            strError = _strError;
            return result;
        }

        public int RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError)
        {
            string _strDatabaseToken = strDatabaseToken;
            string _strError = strError;
            int result = Call(p => p.RegisterDatabase(strCustomerWebToken, strChurchDatabaseID, strChurchName, strChurchCity, strChurchState, strAttType1Name, strAttType2Name, strAttType3Name, strAttType4Name, strAttType5Name, ref _strDatabaseToken, ref _strError), W_Failed, m => _strError = m);
            strDatabaseToken = _strDatabaseToken;
            strError = _strError;
            return result;
        }

        /// <summary>
        /// The sync time is sent as given, so local and UTC values are not converted.
        /// </summary>
        public int SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError)
        {
            string _strError = strError;
            int result = Call(p => p.SetAttendanceBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref _strError), W_Failed, m => _strError = m);
            strError = _strError;
            return result;
        }

        public int SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError)
        {
            string _strError = strError;
            int result = Call(p => p.SetOfferingBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref _strError), W_Failed, m => _strError = m);
            strError = _strError;
            return result;
        }

        public int UpdateAttendanceEvents(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateAttendanceEvents(ref x, ref e));
        }

        public int UpdateChurchInformation(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateChurchInformation(ref x, ref e));
        }

        public int UpdateContributionFunds(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateContributionFunds(ref x, ref e));
        }

        public int UpdateContributors(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateContributors(ref x, ref e));
        }

        public int UpdateEventEnrollees(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateEventEnrollees(ref x, ref e));
        }

        public int UpdatePeople(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdatePeople(ref x, ref e));
        }

        public int UpdateUserSecurity(ref string strXML, ref string strError)
        {
            return CallXml(ref strXML, ref strError, (SSWS.SSWebServiceClient p, ref string x, ref string e) => p.UpdateUserSecurity(ref x, ref e));
        }

        /// <summary>
        /// The error callback discards the message, so an empty string is the only sign that the
        /// call failed.
        /// </summary>
        public string GetWebServiceVersion()
        {
            return Call(p => p.GetWebServiceVersion(), string.Empty, m => { });
        }

        /// <summary>
        /// The bool wrappers from here on return false on failure. When that happens, both version
        /// strings keep the values the caller passed in.
        /// </summary>
        public bool GetCurrentProductVersionAndServicePack(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError)
        {
            string _strLatestProductVersion = strLatestProductVersion;
            string _strLatestServicePackVersion = strLatestServicePackVersion;
            string _strError = strError;
            bool result = Call(p => p.GetCurrentProductVersionAndServicePack(strProductType, ref _strLatestProductVersion, ref _strLatestServicePackVersion, ref _strError), false, m => _strError = m);
            strLatestProductVersion = _strLatestProductVersion;
            strLatestServicePackVersion = _strLatestServicePackVersion;
            strError = _strError;
            return result;
        }

        public bool GetCurrentProductVersionAndFeaturePack(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError)
        {
            string _strLatestProductVersion = strLatestProductVersion;
            string _strLatestFeaturePackVersion = strLatestFeaturePackVersion;
            string _strError = strError;
            bool result = Call(p => p.GetCurrentProductVersionAndFeaturePack(strProductType, strCustomerProductVersion, ref _strLatestProductVersion, ref _strLatestFeaturePackVersion, ref _strError), false, m => _strError = m);
            strLatestProductVersion = _strLatestProductVersion;
            strLatestFeaturePackVersion = _strLatestFeaturePackVersion;
            strError = _strError;
            return result;
        }

        public bool InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError)
        {
            string _strError = strError;
            bool result = Call(p => p.InsertErrorReport(strCustomerWebToken, strChurchDatabaseToken, strServicePackVersion, dteErrorDate, strErrorNumber, strErrorText, intErrorLine, strRoutineName, strErrorModule, strModuleVersion, intProductEdition, strUserID, strMachineName, strExtraData, ref _strError), false, m => _strError = m);
            strError = _strError;
            return result;
        }

        /// <summary>
        /// strVersionWithFix is the server's answer and is unchanged when the call fails.
        /// </summary>
        public bool InsertSSError(string strChurchDatabaseGuid, string strUserID, string strProductVersion, int intProductEdition, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strCodeBase, string strCodeBaseVersion, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, string strMachineName, string strWindowsVersion, bool bIs64Bit, ref string strVersionWithFix, ref string strError)
        {
            string _strVersionWithFix = strVersionWithFix;
            string _strError = strError;
            bool result = Call(p => p.InsertSSError(strChurchDatabaseGuid, strUserID, strProductVersion, intProductEdition, dteErrorDateTime, strErrorNumber, strErrorText, strCodeBase, strCodeBaseVersion, strRoutineLocation, strRoutineName, intTraceNumber, strExtraData, strMachineName, strWindowsVersion, bIs64Bit, ref _strVersionWithFix, ref _strError), false, m => _strError = m);
            strVersionWithFix = _strVersionWithFix;
            strError = _strError;
            return result;
        }

        /// <summary>
        /// siActionID is a short, the same type as the W_CUSTOMER_ACTION_ constants.
        /// </summary>
        public bool InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError)
        {
            string _strError = strError;
            bool result = Call(p => p.InsertCustomerActivity(strCustomerWebToken, siActionID, dteActionDate, strActionDescription, strUserID, strMachineName, ref _strError), false, m => _strError = m);
            strError = _strError;
            return result;
        }

        /// <summary>
        /// InsertSSError with the application details unpacked from the host's app-info XML:
        /// &lt;AppInfo&gt; with ChurchDatabaseGuid, UserID, ProductVersion, ProductEdition, CodeBase,
        /// CodeBaseVersion, MachineName, WindowsVersion and Is64Bit elements.
        /// </summary>
        public bool InsertSSErrorFromAppInfo(string xmlAppInfo, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, ref string strVersionWithFix, ref string strError)
        {
            // Malformed XML returns false with the parser's message, and the service is never
            // called.
            XElement app;
            try { app = XElement.Parse(xmlAppInfo); }
            catch (Exception ex) { strError = ex.Message; return false; }
            // A missing element gives an empty string, and every value is trimmed. A looks the
            // element up again on each call.
            string A(string name) { return ((string)app.Element(name) ?? string.Empty).Trim(); }
            int intEdition;
            // TryParse sets intEdition to 0 when ProductEdition is missing or not a number, and
            // that 0 is sent.
            int.TryParse(A("ProductEdition"), out intEdition);
            // An empty MachineName falls back to this computer's name. Is64Bit is true only for
            // the text "true" in any case, so "1" or "yes" sends false.
            return InsertSSError(A("ChurchDatabaseGuid"), A("UserID"), A("ProductVersion"), intEdition, dteErrorDateTime, strErrorNumber, strErrorText,
                A("CodeBase"), A("CodeBaseVersion"), strRoutineLocation, strRoutineName, intTraceNumber, strExtraData,
                A("MachineName").Length > 0 ? A("MachineName") : Environment.MachineName, A("WindowsVersion"), A("Is64Bit").Equals("true", StringComparison.OrdinalIgnoreCase),
                ref strVersionWithFix, ref strError);
        }

        /// <summary>W_SUCCESS when the host of the URL answers at all, else W_FAILED with the reason.</summary>
        public int IsWebsiteHostAvailable(string strURL, ref string strError)
        {
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strURL);
                // The 10-second timeout covers waiting for the response. A timeout throws a
                // WebException with no response and so counts as unavailable.
                request.Timeout = 10000;
                // Any successful response counts, and the using block only disposes it.
                using (request.GetResponse()) return W_SUCCESS;
            }
            catch (System.Net.WebException ex) when (ex.Response != null)
            {
                ex.Response.Close();
                return W_SUCCESS;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return W_FAILED;
            }
        }

        /// <summary>
        /// Sends the deletion records not yet sent, as
        /// &lt;RecordDeletions DatabaseToken="..."&gt;&lt;Deletion RecordID IDType DeletionDateTime/&gt;...,
        /// and marks them sent when the service takes them.
        /// </summary>
        public int SendPendingRecordDeletions(string strConnectionString, string strDatabaseToken, ref string strError)
        {
            try
            {
                // Uses the connection string the caller passes, unlike
                // InsertWebToolsDeletionRecord, which reads the application's own.
                using (OleDbConnection cnn = new OleDbConnection(strConnectionString))
                {
                    cnn.Open();
                    XElement xml = new XElement("RecordDeletions", new XAttribute("DatabaseToken", strDatabaseToken));
                    // DeletionID is read so that each row can be marked later. A null
                    // DeletionDateTime makes the DateTime cast throw, and the whole send then
                    // returns W_FAILED with nothing marked. The "s" format writes the time without
                    // a time zone.
                    using (OleDbCommand cmd = new OleDbCommand("SELECT DeletionID, RecordID, IDType, DeletionDateTime FROM WebToolsDeletion WHERE SentDateTime IS NULL ORDER BY DeletionID;", cnn))
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                        while (rdr.Read())
                            xml.Add(new XElement("Deletion", new XAttribute("DeletionID", rdr["DeletionID"]), new XAttribute("RecordID", rdr["RecordID"]),
                                new XAttribute("IDType", rdr["IDType"]), new XAttribute("DeletionDateTime", ((DateTime)rdr["DeletionDateTime"]).ToString("s"))));
                    // The reader is closed by now, so the same connection can run the updates
                    // below. With no pending rows, an empty RecordDeletions element carrying only
                    // the token is still sent.
                    string strXML = xml.ToString();
                    int intResult = ProcessRecordDeletions(ref strXML, ref strError);
                    // On any result other than success nothing is marked, so the same rows go out
                    // again on the next call.
                    if (intResult != W_SUCCESS) return intResult;
                    // Marks rows from the XML that was sent, not from the server's reply. Each
                    // UPDATE runs on its own. If one throws, rows already stamped stay stamped and
                    // the others are sent again next time.
                    foreach (XElement d in xml.Elements("Deletion"))
                        using (OleDbCommand cmd = new OleDbCommand("UPDATE WebToolsDeletion SET SentDateTime = ? WHERE DeletionID = ?;", cnn))
                        {
                            // OleDb matches "?" placeholders by position, and the names are
                            // ignored, so these must be added in the order the SQL uses them.
                            cmd.Parameters.AddWithValue("@SentDateTime", DateTime.Now);
                            // Casting the XAttribute to int parses the DeletionID text that was
                            // written while the XML was built.
                            cmd.Parameters.AddWithValue("@DeletionID", (int)d.Attribute("DeletionID"));
                            cmd.ExecuteNonQuery();
                        }
                    // Only W_SUCCESS can reach this point.
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return W_FAILED;
            }
        }

        /// <summary>
        /// Static, so it can be called without an instance. Any exception goes to
        /// SS_UI.ProcessError and is not rethrown, so the caller gets no sign that the row was not
        /// written.
        /// </summary>
        public static void InsertWebToolsDeletionRecord(int intID, string strIDType)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(SS_System.GetSSDatabaseConnectionString()))
                {
                    cnn.Open();
                    // SentDateTime is not set here. SendPendingRecordDeletions picks up rows whose
                    // SentDateTime is null.
                    using (OleDbCommand cmd = new OleDbCommand("INSERT INTO WebToolsDeletion (RecordID, IDType, DeletionDateTime) VALUES (?, ?, ?);", cnn))
                    {
                        // The parameters are positional, so their order must match the three "?"
                        // placeholders.
                        cmd.Parameters.AddWithValue("@RecordID", intID);
                        cmd.Parameters.AddWithValue("@IDType", strIDType);
                        // DateTime.Now is local time. SendPendingRecordDeletions later formats it
                        // without a time zone.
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
