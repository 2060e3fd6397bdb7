// STAND-IN: not the maker's web service. A small program that hosts the ISSWebService contract
// over WCF (BasicHttpBinding) on loopback and does the real work of the calls BririMex makes:
// it stores error reports, customer activity, uploaded XML per database token and record
// deletions; it serves the attendance and offering batches it holds and records their sync
// dates; it answers versions from its own settings. Customer account registration, support
// contract status, download rights and database registration and activation are licence
// checks: it always refuses them. A test's own call (RegisterDatabaseToken) may put a database
// token straight into its store, so that uploads and downloads can be tried behind that check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using BririMex;
using BririMex.SSWS;

namespace Stubs
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, Namespace = "http://tempuri.org/")]
    public class WebServiceStandIn : ISSWebService, IDisposable
    {
        private const string REFUSED = "Licence checks are not available from the stand-in.";

        public class Batch
        {
            public int ID;
            public DateTime BatchDate;
            public XElement Detail;
            public DateTime? SyncDate;
        }

        public string Version = "2.1.0";
        public Dictionary<string, string[]> ProductVersions = new Dictionary<string, string[]> { { "1", new[] { "8.2", "SP3", "FP1" } } };
        public readonly List<string> ErrorReports = new List<string>();
        public readonly List<string> CustomerActivity = new List<string>();
        public readonly HashSet<string> DatabaseTokens = new HashSet<string>();
        /// <summary>Uploaded XML per database token and kind (People, Contributors ...).</summary>
        public readonly Dictionary<string, Dictionary<string, XElement>> Uploads = new Dictionary<string, Dictionary<string, XElement>>();
        public readonly List<XElement> Deletions = new List<XElement>();
        public readonly Dictionary<string, List<Batch>> AttendanceBatches = new Dictionary<string, List<Batch>>();
        public readonly Dictionary<string, List<Batch>> OfferingBatches = new Dictionary<string, List<Batch>>();

        private ServiceHost mHost;
        public string Address { get; private set; }

        public WebServiceStandIn Start(int intPort = 0)
        {
            Address = "http://127.0.0.1:" + (intPort == 0 ? LoopbackServer.FreePort() : intPort) + "/SSWebService.svc";
            mHost = new ServiceHost(this);
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024 };
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            mHost.AddServiceEndpoint(typeof(ISSWebService), binding, new Uri(Address));
            mHost.Open();
            return this;
        }

        public void Dispose() { try { mHost?.Close(); } catch (Exception) { mHost?.Abort(); } }

        /// <summary>The test's own call: a database token that registration would have given.</summary>
        public void RegisterDatabaseToken(string strToken) { DatabaseTokens.Add(strToken); }

        public string GetWebServiceVersion() { return Version; }

        public bool GetCurrentProductVersionAndServicePack(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError)
        {
            string[] v;
            if (!ProductVersions.TryGetValue(strProductType, out v)) { strError = "Unknown product type " + strProductType; return false; }
            strLatestProductVersion = v[0];
            strLatestServicePackVersion = v[1];
            return true;
        }

        public bool GetCurrentProductVersionAndFeaturePack(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError)
        {
            string[] v;
            if (!ProductVersions.TryGetValue(strProductType, out v)) { strError = "Unknown product type " + strProductType; return false; }
            strLatestProductVersion = v[0];
            strLatestFeaturePackVersion = strCustomerProductVersion == v[0] ? v[2] : "";
            return true;
        }

        public bool InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError)
        {
            ErrorReports.Add(strErrorNumber + "|" + strErrorText + "|" + strRoutineName + "|" + strUserID);
            return true;
        }

        public bool InsertSSError(string strChurchDatabaseGuid, string strUserID, string strProductVersion, int intProductEdition, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strCodeBase, string strCodeBaseVersion, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, string strMachineName, string strWindowsVersion, bool bIs64Bit, ref string strVersionWithFix, ref string strError)
        {
            ErrorReports.Add(strErrorNumber + "|" + strErrorText + "|" + strRoutineLocation + "." + strRoutineName + "|" + strUserID + "|" + strChurchDatabaseGuid + "|" + strProductVersion);
            strVersionWithFix = "";
            return true;
        }

        public int CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError) { strError = REFUSED; return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; }

        public bool InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError)
        {
            CustomerActivity.Add(siActionID + "|" + strActionDescription + "|" + strUserID);
            return true;
        }

        public bool RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError)
        {
            bSupportIsActive = false;
            bNoSupportContractFound = true;
            strCustomerWebToken = "";
            strError = REFUSED;
            return false;
        }

        public int RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError) { strError = REFUSED; return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; }

        public int CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError) { bIsInactive = true; strError = REFUSED; return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; }

        public int ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError) { strError = REFUSED; return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; }

        public int DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError) { strError = REFUSED; return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; }

        public int CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError) { strError = REFUSED; return SSWebTools.W_SUPPORT_CONTRACT_NOT_FOUND; }

        /// <summary>Stores an upload under the token its root element names (DatabaseToken attribute).</summary>
        private int Store(string strKind, string strXML, ref string strError)
        {
            XElement xml;
            try { xml = XElement.Parse(strXML); } catch (Exception ex) { strError = ex.Message; return SSWebTools.W_FAILED; }
            string strToken = (string)xml.Attribute("DatabaseToken") ?? "";
            if (!DatabaseTokens.Contains(strToken)) { strError = "Unknown database token"; return SSWebTools.W_FAILED; }
            if (!Uploads.ContainsKey(strToken)) Uploads[strToken] = new Dictionary<string, XElement>();
            Uploads[strToken][strKind] = xml;
            strError = "";
            return SSWebTools.W_SUCCESS;
        }

        public int UpdateChurchInformation(ref string strXML, ref string strError) { return Store("ChurchInformation", strXML, ref strError); }
        public int UpdateAttendanceEvents(ref string strXML, ref string strError) { return Store("AttendanceEvents", strXML, ref strError); }
        public int UpdateContributionFunds(ref string strXML, ref string strError) { return Store("ContributionFunds", strXML, ref strError); }
        public int UpdateEventEnrollees(ref string strXML, ref string strError) { return Store("EventEnrollees", strXML, ref strError); }
        public int UpdateContributors(ref string strXML, ref string strError) { return Store("Contributors", strXML, ref strError); }
        public int UpdatePeople(ref string strXML, ref string strError) { return Store("People", strXML, ref strError); }
        public int UpdateUserSecurity(ref string strXML, ref string strError) { return Store("UserSecurity", strXML, ref strError); }

        public int DeleteContributorsForDatabase(string strDatabaseWebToken, ref string strError)
        {
            if (!DatabaseTokens.Contains(strDatabaseWebToken)) { strError = "Unknown database token"; return SSWebTools.W_FAILED; }
            if (Uploads.ContainsKey(strDatabaseWebToken)) Uploads[strDatabaseWebToken].Remove("Contributors");
            return SSWebTools.W_SUCCESS;
        }

        public int ProcessRecordDeletions(ref string strXML, ref string strError)
        {
            int intResult = Store("RecordDeletions", strXML, ref strError);
            if (intResult == SSWebTools.W_SUCCESS) Deletions.AddRange(XElement.Parse(strXML).Elements("Deletion"));
            return intResult;
        }

        private int SetSyncDate(Dictionary<string, List<Batch>> batches, string strToken, int intBatchID, DateTime dteSync, ref string strError)
        {
            Batch b = batches.ContainsKey(strToken) ? batches[strToken].FirstOrDefault(x => x.ID == intBatchID) : null;
            if (b == null) { strError = "Unknown batch " + intBatchID; return SSWebTools.W_FAILED; }
            b.SyncDate = dteSync;
            return SSWebTools.W_SUCCESS;
        }

        public int SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError) { return SetSyncDate(AttendanceBatches, strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError); }
        public int SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError) { return SetSyncDate(OfferingBatches, strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError); }

        /// <summary>intWhichBatches 0 lists the batches not yet synced, any other value all of them.</summary>
        private int List(Dictionary<string, List<Batch>> batches, string strToken, int intWhichBatches, ref string strXML, ref string strError)
        {
            if (!DatabaseTokens.Contains(strToken)) { strError = "Unknown database token"; return SSWebTools.W_FAILED; }
            var list = batches.ContainsKey(strToken) ? batches[strToken] : new List<Batch>();
            strXML = new XElement("Batches", list.Where(b => intWhichBatches != 0 || b.SyncDate == null).Select(b => new XElement("Batch",
                new XAttribute("ID", b.ID), new XAttribute("BatchDate", b.BatchDate.ToString("s")), new XAttribute("Synced", b.SyncDate.HasValue)))).ToString();
            return SSWebTools.W_SUCCESS;
        }

        private int Detail(Dictionary<string, List<Batch>> batches, string strToken, int intBatchID, ref string strXML, ref string strError)
        {
            Batch b = DatabaseTokens.Contains(strToken) && batches.ContainsKey(strToken) ? batches[strToken].FirstOrDefault(x => x.ID == intBatchID) : null;
            if (b == null) { strError = "Unknown batch " + intBatchID; return SSWebTools.W_FAILED; }
            strXML = b.Detail.ToString();
            return SSWebTools.W_SUCCESS;
        }

        public int GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError) { return List(AttendanceBatches, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError); }
        public int GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError) { return Detail(AttendanceBatches, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError); }
        public int GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError) { return List(OfferingBatches, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError); }
        public int GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError) { return Detail(OfferingBatches, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError); }
    }
}
