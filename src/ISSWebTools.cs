/*
 * Contract for calls to the product's web service, covering customer and database registration,
 * activation and status checks, support-contract checks, XML uploads and batch downloads. Most
 * methods return an int status and pass error text back through ref strError. The signatures match
 * the same-named methods of SSWS.SSWebServiceClient, which CreateSSWSProxy returns and whose
 * methods forward to the WCF channel. Tokens flow between calls: RegisterCustomerAccount yields a
 * customer token and RegisterDatabase a database token, which the later methods take as arguments.
 */
using System;

namespace BririMex
{
    public interface ISSWebTools
    {
        /// <summary>
        /// Read-only short codes. The interface fixes their names but not their values, so compare
        /// results with these properties rather than with literals.
        /// </summary>
        short W_CustomerAccountNotFound { get; }
        short W_DatabaseAlreadyRegistered { get; }
        short W_DatabaseFoundUnderDifferentAccount { get; }
        short W_Failed { get; }
        short W_Success { get; }
        short W_SupportActive { get; }
        short W_SupportContractNotFound { get; }
        short W_SupportExpired { get; }
        short W_TooManyActiveDatabases { get; }
        /// <summary>
        /// A separate group of customer-action codes; IVelroLor has no matching properties for this
        /// group.
        /// </summary>
        short W_CustomerAction_Undefined { get; }
        short W_CustomerAction_RequestUpgrade { get; }
        short W_CustomerAction_RequestFeaturePack { get; }
        short W_CustomerAction_RequestTrial { get; }
        /// <summary>
        /// Because strError is passed by ref, the caller must supply an assigned string variable,
        /// and the method may overwrite it.
        /// </summary>
        int ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);
        int CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError);
        int CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError);
        int CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError);
        /// <summary>
        /// Returns a WCF ClientBase-derived client whose channel is a communication object, so each
        /// proxy has to be closed or aborted once the caller is done with it.
        /// </summary>
        SSWS.SSWebServiceClient CreateSSWSProxy();
        int DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);
        /// <summary>
        /// The XML result comes back through ref strXML, matching the SSWebServiceClient method
        /// that passes the same arguments to its channel.
        /// </summary>
        int GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);
        int GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);
        int GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);
        int GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);
        /// <summary>
        /// With ref strXML, the same variable carries the request XML in and can carry replaced XML
        /// back out.
        /// </summary>
        int ProcessRecordDeletions(ref string strXML, ref string strError);
        /// <summary>
        /// Returns bool rather than an int status, and yields by ref the strCustomerWebToken that
        /// the database and support methods take.
        /// </summary>
        bool RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError);
        /// <summary>
        /// Yields strDatabaseToken by ref, after taking the customer token, the church details and
        /// five attendance type names.
        /// </summary>
        int RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError);
        int SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);
        int SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);
        int UpdateAttendanceEvents(ref string strXML, ref string strError);
        int UpdateChurchInformation(ref string strXML, ref string strError);
        int UpdateContributionFunds(ref string strXML, ref string strError);
        int UpdateContributors(ref string strXML, ref string strError);
        int UpdateEventEnrollees(ref string strXML, ref string strError);
        int UpdatePeople(ref string strXML, ref string strError);
        int UpdateUserSecurity(ref string strXML, ref string strError);
    }
}
