using System;
using System.ServiceModel;
using System.CodeDom.Compiler;

namespace BririMex.SSWS
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SSWebServiceClient : System.ServiceModel.ClientBase<BririMex.SSWS.ISSWebService>, BririMex.SSWS.ISSWebService
    {

        public SSWebServiceClient()
        {
        }

        public SSWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public SSWebServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SSWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SSWebServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string GetWebServiceVersion()
        {
            return base.Channel.GetWebServiceVersion();
        }

        public bool GetCurrentProductVersionAndServicePack(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError)
        {
            return base.Channel.GetCurrentProductVersionAndServicePack(strProductType, ref strLatestProductVersion, ref strLatestServicePackVersion, ref strError);
        }

        public bool GetCurrentProductVersionAndFeaturePack(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError)
        {
            return base.Channel.GetCurrentProductVersionAndFeaturePack(strProductType, strCustomerProductVersion, ref strLatestProductVersion, ref strLatestFeaturePackVersion, ref strError);
        }

        public bool InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError)
        {
            return base.Channel.InsertErrorReport(strCustomerWebToken, strChurchDatabaseToken, strServicePackVersion, dteErrorDate, strErrorNumber, strErrorText, intErrorLine, strRoutineName, strErrorModule, strModuleVersion, intProductEdition, strUserID, strMachineName, strExtraData, ref strError);
        }

        public bool InsertSSError(string strChurchDatabaseGuid, string strUserID, string strProductVersion, int intProductEdition, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strCodeBase, string strCodeBaseVersion, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, string strMachineName, string strWindowsVersion, bool bIs64Bit, ref string strVersionWithFix, ref string strError)
        {
            return base.Channel.InsertSSError(strChurchDatabaseGuid, strUserID, strProductVersion, intProductEdition, dteErrorDateTime, strErrorNumber, strErrorText, strCodeBase, strCodeBaseVersion, strRoutineLocation, strRoutineName, intTraceNumber, strExtraData, strMachineName, strWindowsVersion, bIs64Bit, ref strVersionWithFix, ref strError);
        }

        public int CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError)
        {
            return base.Channel.CanCustomerDownloadThisProductVersion(strRaldeNor, strCustomerWebToken, intProductType, strVersionNumber, ref strError);
        }

        public bool InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError)
        {
            return base.Channel.InsertCustomerActivity(strCustomerWebToken, siActionID, dteActionDate, strActionDescription, strUserID, strMachineName, ref strError);
        }

        public bool RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError)
        {
            return base.Channel.RegisterCustomerAccount(strTORRILIOAccount, strOrderOrInvoiceNumber, ref bSupportIsActive, ref bNoSupportContractFound, ref dteContractEndDate, ref strCustomerWebToken, ref strError);
        }

        public int RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError)
        {
            return base.Channel.RegisterDatabase(strCustomerWebToken, strChurchDatabaseID, strChurchName, strChurchCity, strChurchState, strAttType1Name, strAttType2Name, strAttType3Name, strAttType4Name, strAttType5Name, ref strDatabaseToken, ref strError);
        }

        public int CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError)
        {
            return base.Channel.CheckDatabaseStatus(strCustomerWebToken, strDatabaseWebToken, ref bIsInactive, ref strError);
        }

        public int ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError)
        {
            return base.Channel.ActivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref strError);
        }

        public int DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError)
        {
            return base.Channel.DeactivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref strError);
        }

        public int CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError)
        {
            return base.Channel.CheckSupportContractStatus(strTORRILIOAccount, strCustomerWebToken, ref dteContractEndDate, ref strError);
        }

        public int UpdateChurchInformation(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateChurchInformation(ref strXML, ref strError);
        }

        public int UpdateAttendanceEvents(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateAttendanceEvents(ref strXML, ref strError);
        }

        public int UpdateContributionFunds(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateContributionFunds(ref strXML, ref strError);
        }

        public int UpdateEventEnrollees(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateEventEnrollees(ref strXML, ref strError);
        }

        public int DeleteContributorsForDatabase(string strDatabaseWebToken, ref string strError)
        {
            return base.Channel.DeleteContributorsForDatabase(strDatabaseWebToken, ref strError);
        }

        public int UpdateContributors(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateContributors(ref strXML, ref strError);
        }

        public int UpdatePeople(ref string strXML, ref string strError)
        {
            return base.Channel.UpdatePeople(ref strXML, ref strError);
        }

        public int UpdateUserSecurity(ref string strXML, ref string strError)
        {
            return base.Channel.UpdateUserSecurity(ref strXML, ref strError);
        }

        public int ProcessRecordDeletions(ref string strXML, ref string strError)
        {
            return base.Channel.ProcessRecordDeletions(ref strXML, ref strError);
        }

        public int SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError)
        {
            return base.Channel.SetAttendanceBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError);
        }

        public int SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError)
        {
            return base.Channel.SetOfferingBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError);
        }

        public int GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError)
        {
            return base.Channel.GetAttendanceBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError);
        }

        public int GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError)
        {
            return base.Channel.GetAttendanceBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError);
        }

        public int GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError)
        {
            return base.Channel.GetOfferingBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError);
        }

        public int GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError)
        {
            return base.Channel.GetOfferingBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError);
        }


    }
}
