/*
 * Contract for a broad utility facade. It covers call lists and contacts, the web-service calls
 * (Web_ methods that match ISSWebTools and SSWS.SSWebServiceClient names), Vanco sessions and fund
 * history, and Unite people get and put. It also covers folder, machine and version lookups,
 * hashing, encryption, phone formatting, backup and zipping, and modal form display. Data passes
 * between calls only as arguments and results. Examples are the tokens returned by
 * Web_RegisterCustomerAccount and Web_RegisterDatabase, and the session ID from VancoGetSessionID
 * that VancoGetFundHistory takes. Contact collections filled through AddContactToCollection are
 * passed to SendCallLists or BuildCallListNamesXML.
 */
using System;

namespace BririMex
{
    public interface IVelroLor
    {
        /// <summary>
        /// Same status-code names as ISSWebTools, but without its W_CustomerAction_ group.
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
        /// Both arguments are passed by ref, so callers must pass assignable variables, and an
        /// implementation may replace either object instead of only adding to the collection.
        /// </summary>
        void AddContactToCollection(ref VelroLor.MemberCallerContact obj1, ref VelroLor.MemberCallerContactCollection obj2);
        /// <summary>
        /// Takes the list ID, name, description and contact collection, the same inputs
        /// SendCallLists takes after strUA, and returns XML text.
        /// </summary>
        string BuildCallListNamesXML(string strListID, string strListName, string strListDesc, ref VelroLor.MemberCallerContactCollection objContacts);
        string BuildMSAccessConnectionString(string strPath, string strDBName);
        /// <summary>
        /// Combines strInnerXml with strAgentKey, strUA and strMethod and returns the result as one
        /// string.
        /// </summary>
        string BuildTellBlastRequestWrapper(string strAgentKey, string strUA, string strMethod, string strInnerXml);
        /// <summary>
        /// Same parameters as ITransmitClass.CallTransmitTheDataProcedureForm, but returns a string
        /// instead of an int.
        /// </summary>
        string Web_CallTransmitTheDataProcedureForm(string sGuid, string sTables2Process, string sAccessDB, string strDLL, int intStrt, int intEnd, string strVisitorTypes, string xmlLocation, byte bDebuggingFlag);
        /// <summary>
        /// The three trailing bool flags default to false, so a call that omits them does not ask
        /// for hiding, encryption or admin handling.
        /// </summary>
        string BackUpRoutineForSS(string strUser, string strDBPath, string strCommonDocumentsFolder, int intDebugLevel, byte bytWorkWithDatabaseAndNotPhotos, bool bolHideFinance = false, bool bolEncryptFile = false, bool bolIsAdmin = false);
        string Web_CallReceiveTheDataProcedureForm(string sGuid, string sProcessToRun, int iBatchesToRetrieve, byte bDebuggingFlag, string sAccessDB, string sWorkDBLocation);
        void ClearCollection(ref VelroLor.MemberCallerContactCollection objColl);
        string CreateNewGuid();
        bool DeleteCallList(string strUA, string strMCListID);
        string EncodeZipToIMB_USPS4CB(string strTracking, string strRouting);
        /// <summary>
        /// Problems are reported through ref strError alongside the returned string, so callers
        /// must check both.
        /// </summary>
        string EncDecProcedure(string strPara1, byte bytOperation, string strParam3, ref string strError);
        string FormatPhoneNumber(string strText);
        void GetCallLists(string strUA, ref VelroLor.MemberCallerCallListCollection objCallLists);
        string GetDLLVersion();
        string GetFolderAllUsers();
        string GetFolderAppData();
        string GetFolderPublic();
        string GetMachineName();
        string GetMemberCallerWebSiteURL();
        string GetProductVersion();
        /// <summary>
        /// By default strFileName is taken as a file, since bolIsFileFlag is true, and the
        /// algorithm named is "MD5"; a call can override either.
        /// </summary>
        string GetHashValueForFile(string strFileName, bool bolIsFileFlag = true, string strHashAlgorithm = "MD5");
        string GetShepherdsStaffAppDataFolder();
        string GetShepherdsStaffINIPathAndName();
        string GetShepherdsStaffKeyName_DatabaseName();
        string GetShepherdsStaffKeyName_DatabasePath();
        void GetUserAccountInfo(string strUA, ref VelroLor.MemberCallerAccountInfo objAcct);
        /// <summary>
        /// Purchased, used and balance come back by ref as strings, not numbers, so callers must
        /// parse them before doing arithmetic.
        /// </summary>
        void GetUserAccountStatus(string strUA, ref string strPurchased, ref string strUsed, ref string strBalance);
        string GetUserName();
        /// <summary>
        /// Returns codes and texts as two arrays through ref, which lets the implementation
        /// allocate them; any arrays passed in may be replaced.
        /// </summary>
        bool ParseErrorCodes(string strXml, ref string[] strErrorCode, ref string[] strErrorText);
        string SendCallLists(string strUA, string strListID, string strListName, string strListDesc, ref VelroLor.MemberCallerContactCollection objContacts);
        string StripIllegalMemberCallerChars(string strInput);
        /// <summary>
        /// Returns a string and reports a separate code through ref strReturnCode; UnitePutPeople
        /// follows the same pattern.
        /// </summary>
        string UniteGetPeople(string strUniteURL, string strUniteToken, int intPersonID, ref string strReturnCode);
        string UnitePutPeople(string strUniteURL, string strUniteToken, string strData, ref string strReturnCode);
        /// <summary>
        /// The error message uses out rather than ref, so callers need not initialize it;
        /// strSessionID is the kind of value VancoGetSessionID returns.
        /// </summary>
        string VancoGetFundHistory(string strClientID, string strSessionID, string strFromDate, string strToDate, out string strErrorMsg, bool bIsTest);
        string VancoGetSessionID(string strUserID, string strPassword, out string strErrorMsg, bool bIsTest);
        /// <summary>
        /// Builds a VelroLor.VancoOfferingCollection from XML, and reports any problem through out
        /// strErrorMsg.
        /// </summary>
        VelroLor.VancoOfferingCollection VancoLoadOfferingsFromXML(string strXML, out string strErrorMsg);
        /// <summary>
        /// The Web_ methods below use the ISSWebTools names with a prefix. Version lookups, site
        /// availability and the error and activity inserts have no ISSWebTools counterpart.
        /// </summary>
        int Web_ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);
        int Web_CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError);
        int Web_CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError);
        int Web_CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError);
        int Web_DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError);
        int Web_GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);
        int Web_GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);
        int Web_GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError);
        int Web_GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError);
        /// <summary>
        /// The SP and FP variants line up with SSWebServiceClient's ...AndServicePack and
        /// ...AndFeaturePack; only the FP variant also takes the customer's current version.
        /// </summary>
        bool Web_GetCurrentProductVersionAndSP(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError);
        bool Web_GetCurrentProductVersionAndFP(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError);
        int Web_IsWebsiteHostAvailable(string strURL, ref string strError);
        string Web_GetWebServiceVersion();
        bool Web_InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError);
        bool Web_InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError);
        /// <summary>
        /// Takes a single xmlAppInfo string where SSWebServiceClient.InsertSSError takes separate
        /// database, user, version and machine fields, and returns strVersionWithFix by ref.
        /// </summary>
        bool Web_InsertSSErrorFromVB6(string xmlAppInfo, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, ref string strVersionWithFix, ref string strError);
        bool Web_RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError);
        int Web_RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError);
        int Web_SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);
        int Web_SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError);
        /// <summary>
        /// Of the ISSWebTools Update methods, only UpdatePeople has a Web_ counterpart here.
        /// </summary>
        int Web_UpdatePeople(ref string strXML, ref string strError);
        /// <summary>
        /// The path and zip file name are optional, and encryption stays off unless bolEncryptFlag
        /// is passed as true.
        /// </summary>
        bool ZipUpDatabase_ReplacingCompPlusProgram(string strComments, string strDatabaseNameAndPath = null, string strZipFileName = "", bool bolEncryptFlag = false);
        /// <summary>
        /// Every parameter after strError is optional, defaulting to zero, an empty string or
        /// false, so a call may pass only the first four arguments.
        /// </summary>
        int ShowDotNETModalForm(string xmlAppInfo, int intWhichForm, string strUserID, ref string strError, int intFormCommand = 0, int intValue = 0, string strValue = "", bool bValue1 = false, bool bValue2 = false, bool bValue3 = false, bool bValue4 = false);
        byte TransferData2NewTableStructure(string strDatabaseNameAndPath);
        bool StartClosingFormDown();
    }
}
