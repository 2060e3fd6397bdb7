/*
 * Declares the operations that the WCF client proxy sends to the service, and SSWebTools wraps
 * each one. Every ref parameter travels both ways: the caller's value is sent, and whatever the
 * server sets comes back in the same variable. The XML operations use this to send a payload and
 * receive the reply in the same strXML. Calls answer with a string (the service version), a bool
 * (version lookups, error reports, customer activity and account registration) or an int code for
 * the rest.
 */
using System;
using System.ServiceModel;

namespace BririMex.SSWS
{
    /// <summary>
    /// Contract of the maker's web service, as the generated client SSWebServiceClient calls it.
    /// Most calls return an int result code (SSWebTools.W_ values) and put the server message into
    /// strError.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface ISSWebService
    {
        /// <summary>
        /// Takes no arguments and has no strError. SSWebTools.GetWebServiceVersion drops any
        /// failure message and returns an empty string instead.
        /// </summary>
        [OperationContract]
        string GetWebServiceVersion();

        [OperationContract]
        bool GetCurrentProductVersionAndServicePack(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError);

        [OperationContract]
        bool GetCurrentProductVersionAndFeaturePack(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError);

        /// <summary>
        /// The two error-report operations send different sets of fields. Only InsertSSError hands
        /// a value back, strVersionWithFix.
        /// </summary>
        [OperationContract]
        bool InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError);

        [OperationContract]
        bool InsertSSError(string strChurchDatabaseGuid, string strUserID, string strProductVersion, int intProductEdition, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strCodeBase, string strCodeBaseVersion, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, string strMachineName, string strWindowsVersion, bool bIs64Bit, ref string strVersionWithFix, ref string strError);

        /// <summary>
        /// Unlike the other customer-account operations above it, this answers with an int code
        /// rather than a bool. strRaldeNor is sent as given.
        /// </summary>
        [OperationContract]
        int CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError);

        [OperationContract]
        bool InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError);

        /// <summary>
        /// The account's results all come back by ref: the two support flags, the contract end date
        /// and strCustomerWebToken.
        /// </summary>
        [OperationContract]
        bool RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError);

        /// <summary>
        /// strDatabaseToken comes back by ref. The five attendance type names are sent alongside
        /// the church's name, city and state.
        /// </summary>
        [OperationContract]
        int RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError);

        [OperationContract]
        int CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError);

        [OperationContract]
        int ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);

        [OperationContract]
        int DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);

        [OperationContract]
        int CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError);

        /// <summary>
        /// Each Update operation carries its whole payload in strXML, and the server's reply
        /// replaces it in the caller's variable.
        /// </summary>
        [OperationContract]
        int UpdateChurchInformation(ref string strXML, ref string strError);

        [OperationContract]
        int UpdateAttendanceEvents(ref string strXML, ref string strError);

        [OperationContract]
        int UpdateContributionFunds(ref string strXML, ref string strError);

        [OperationContract]
        int UpdateEventEnrollees(ref string strXML, ref string strError);

        /// <summary>
        /// Takes only the database token and no XML.
        /// </summary>
        [OperationContract]
        int DeleteContributorsForDatabase(string strDatabaseWebToken, ref string strError);

        [OperationContract]
        int UpdateContributors(ref string strXML, ref string strError);

        [OperationContract]
        int UpdatePeople(ref string strXML, ref string strError);

        [OperationContract]
        int UpdateUserSecurity(ref string strXML, ref string strError);

        /// <summary>
        /// SSWebTools.SendPendingRecordDeletions builds this payload from WebToolsDeletion rows
        /// that have no SentDateTime.
        /// </summary>
        [OperationContract]
        int ProcessRecordDeletions(ref string strXML, ref string strError);

        /// <summary>
        /// The sync time is sent as a DateTime, with no conversion. intWebBatchID is the same kind
        /// of id that the batch detail operations take.
        /// </summary>
        [OperationContract]
        int SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);

        [OperationContract]
        int SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);

        /// <summary>
        /// bytVersion and intWhichBatches are sent as given. The list comes back in strXML, and
        /// whatever the caller's strXML held going in is sent too.
        /// </summary>
        [OperationContract]
        int GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);

        /// <summary>
        /// Takes a single intWebBatchID where the list operation takes intWhichBatches.
        /// </summary>
        [OperationContract]
        int GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);

        [OperationContract]
        int GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);

        [OperationContract]
        int GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);
    }
}
