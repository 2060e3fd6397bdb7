/*
 * Gives the host program one object whose methods open the library's modal forms, run the data
 * conversion, backups and zips, and pass web-service, transmit and receive calls on to SSWebTools
 * and TransmitClass. The same object also exchanges XML over HTTP with three outside services: a
 * call-list service, an online giving service and a people sync service. Every one of those
 * requests goes through HttpCall, which returns the answer text and its HTTP status. Call-list
 * answers are read by MemberCallerAnswer, which gives null when ParseErrorCodes finds errors, and
 * VancoRequest builds and checks its own envelope. The only instance state is mclsTransfer, so
 * StartClosingFormDown only reaches a conversion started on the same object.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BririMex
{
    /// <summary>
    /// The class the host program creates. It opens the library's forms and hands the host's
    /// calls on to the classes that do the work.
    /// </summary>
    public class VelroLor : IVelroLor
    {
        #region Form numbers for ShowDotNETModalForm
        /// <summary>
        /// intFormCommand is the add/edit/copy mode (0, 1, 2) and intValue the subgroup ID.
        /// bValue1..3 are the attendance, contribution and member-visit subgroup rights.
        /// </summary>
        public const int FORM_SUBGROUP_DYNAMIC = 1;
        /// <summary>
        /// intFormCommand is the mode and intValue the subgroup ID. With strValue set to the type
        /// of a dynamic or combined subgroup, intValue is that source subgroup instead and the
        /// new static subgroup snapshots its members.
        /// </summary>
        public const int FORM_SUBGROUP_STATIC = 2;
        /// <summary>
        /// intFormCommand is the mode and intValue the subgroup ID. bValue1..4 say whether the
        /// user is system administrator, membership, attendance and contributions supervisor.
        /// </summary>
        public const int FORM_SUBGROUP_COMBINED = 3;
        /// <summary>intValue is the subgroup to preselect; bValue1..4 are the rights as above.</summary>
        public const int FORM_SELECT_SUBGROUP = 4;
        /// <summary>
        /// intFormCommand 1 preselects the list whose type (the combo option ID of Activity,
        /// Skill or Training) is intValue and whose name is strValue, and goes on by itself.
        /// </summary>
        public const int FORM_AST_MASS_UPDATE = 5;
        /// <summary>
        /// The merge form gets only the app info and the user; intFormCommand, intValue, strValue
        /// and the flags are not passed to it, and the caller gets the dialog result as a number.
        /// </summary>
        public const int FORM_MERGE_PERSON = 6;
        #endregion

        /// <summary>
        /// Kept between calls so that StartClosingFormDown can reach the conversion that
        /// TransferData2NewTableStructure started; each new conversion replaces it.
        /// </summary>
        private TransferDataFor_HH_Person_Address_Class mclsTransfer;

        public VelroLor() { }

        /// <summary>
        /// Opens a form as a modal dialog and returns what it hands back: the saved SubgroupID,
        /// the chosen subgroup's ID (0 when none), or the dialog result. Errors come back in
        /// strError, with -1.
        /// </summary>
        public int ShowDotNETModalForm(string xmlAppInfo, int intWhichForm, string strUserID, ref string strError, int intFormCommand = 0, int intValue = 0, string strValue = "", bool bValue1 = false, bool bValue2 = false, bool bValue3 = false, bool bValue4 = false)
        {
            // Any exception while building or showing a form, including one from the connection
            // string lookup, is caught below and comes back as -1 with its message.
            try
            {
                // Looked up once for every form number, so a failing lookup gives -1 even for the
                // merge form, which does not use it.
                string strConnectionString = SS_System.GetSSDatabaseConnectionString();
                switch (intWhichForm)
                {
                    case FORM_SUBGROUP_DYNAMIC:
                        // The mode is cast to short for the form; a cancelled dialog returns 0,
                        // and the using block disposes the form once ShowDialog returns.
                        using (frmSubgroupDynamicAddEdit frm = new frmSubgroupDynamicAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, intValue, bValue1, bValue2, bValue3))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SUBGROUP_STATIC:
                        // For example, intValue 42 with a non-empty strValue goes in as subgroup 0
                        // and source 42; with strValue empty it goes in as subgroup 42 and source
                        // 0.
                        bool bFromSource = !string.IsNullOrEmpty(strValue);
                        using (frmSubgroupStaticAddEdit frm = new frmSubgroupStaticAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, bFromSource ? 0 : intValue, bFromSource ? intValue : 0, strValue))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SUBGROUP_COMBINED:
                        using (frmSubgroupCombinedAddEdit frm = new frmSubgroupCombinedAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, intValue, bValue1, bValue2, bValue3, bValue4))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SELECT_SUBGROUP:
                        // This constructor takes intValue before strUserID, unlike the other
                        // subgroup forms.
                        using (frmSelectSubgroup frm = new frmSelectSubgroup(xmlAppInfo, strConnectionString, intValue, strUserID, bValue1, bValue2, bValue3, bValue4))
                        {
                            int intSubgroupID = 0;
                            string strType = string.Empty, strName = string.Empty;
                            // The ref values are only filled on OK, so a cancel leaves
                            // intSubgroupID at 0; the type and name are read but not returned.
                            if (frm.ShowDialog() == DialogResult.OK) frm.GetSelectedSubgroup(ref intSubgroupID, ref strType, ref strName);
                            return intSubgroupID;
                        }
                    case FORM_AST_MASS_UPDATE:
                        // The int cast of DialogResult gives 1 for OK and 2 for Cancel.
                        using (frmM_ASTMassUpdate frm = new frmM_ASTMassUpdate(xmlAppInfo, strUserID, strConnectionString, intFormCommand, intValue, strValue))
                            return (int)frm.ShowDialog();
                    case FORM_MERGE_PERSON:
                        using (frmM_MergePerson frm = new frmM_MergePerson(xmlAppInfo, strUserID))
                            return (int)frm.ShowDialog();
                    default:
                        // An unknown number is reported like a failure, with -1 and text in
                        // strError.
                        strError = "Unknown form number " + intWhichForm + ".";
                        return -1;
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return -1;
            }
        }

        #region Data conversion
        public byte TransferData2NewTableStructure(string strDatabaseNameAndPath)
        {
            // A new converter is made on every call, so a later StartClosingFormDown acts on the
            // latest one only.
            mclsTransfer = new TransferDataFor_HH_Person_Address_Class();
            return mclsTransfer.TransferData2NewTableStructure(strDatabaseNameAndPath);
        }

        /// <summary>Closes the status window of the data conversion.</summary>
        public bool StartClosingFormDown()
        {
            // With no conversion started on this object there is nothing to close, so the answer
            // is true.
            return mclsTransfer == null || mclsTransfer.StartClosingFormDown();
        }
        #endregion

        #region Backup and restore
        /// <summary>
        /// Opens the backup form on the database (strDBPath, its path and name) in database mode
        /// (bytWorkWithDatabaseAndNotPhotos 1) or photos mode (otherwise). Returns the last backup
        /// file made there, or "".
        /// </summary>
        public string BackUpRoutineForSS(string strUser, string strDBPath, string strCommonDocumentsFolder, int intDebugLevel, byte bytWorkWithDatabaseAndNotPhotos, bool bolHideFinance = false, bool bolEncryptFile = false, bool bolIsAdmin = false)
        {
            // Any value other than 1 becomes mode 2, so 0 and 2 both open photos mode;
            // strCommonDocumentsFolder, intDebugLevel and bolIsAdmin are not passed to the form.
            using (frmU_BackupRestore frm = new frmU_BackupRestore(strUser, strDBPath, bytWorkWithDatabaseAndNotPhotos == 1 ? (byte)1 : (byte)2, bolHideFinance, bolEncryptFile))
            {
                frm.ShowDialog();
                // Read after the dialog closes but before the using block disposes the form.
                return frm.LastBackupFile;
            }
        }

        /// <summary>
        /// Zips the database with the comment. A null path means the database of the settings file;
        /// an empty zip name means a date-named zip beside the database; a name without a folder
        /// goes beside the database too. With bolEncryptFlag the zip's password is the database GUID.
        /// </summary>
        public bool ZipUpDatabase_ReplacingCompPlusProgram(string strComments, string strDatabaseNameAndPath = null, string strZipFileName = "", bool bolEncryptFlag = false)
        {
            try
            {
                // Only filled as a by-product of the settings lookup.
                string strDBName = string.Empty;
                if (strDatabaseNameAndPath == null) strDatabaseNameAndPath = SS_System.GetDatabasePathAndName(ref strDBName);
                GeneralProceduresClass gpc = new GeneralProceduresClass();
                // The folder of the database, which a bare zip name is joined to below.
                string strFolder = gpc.CombineOrSplitApartPaths(strDatabaseNameAndPath);
                // The GUID both names a default zip and, with bolEncryptFlag, becomes its
                // password.
                string strGuid = new Temp_Class(strDatabaseNameAndPath).DatabaseGuid;
                if (string.IsNullOrEmpty(strZipFileName)) strZipFileName = frmU_BackupRestore.BackupFileName("DB", strGuid, ".zip");
                // A name with either slash kind is kept as given: "x.zip" becomes the database
                // folder joined with "x.zip", while "D:\b\x.zip" stays as it is.
                if (strZipFileName.IndexOfAny(new[] { '\\', '/' }) < 0) strZipFileName = gpc.CombineOrSplitApartPaths(strFolder, strZipFileName);
                // A single pair: the database file on disk, and the second part that
                // CombineOrSplitApartPaths splits from the same path; a null password means an
                // unencrypted zip.
                frmU_BackupRestore.ZipFiles(strZipFileName, strComments ?? string.Empty,
                    new[] { new System.Collections.Generic.KeyValuePair<string, string>(strDatabaseNameAndPath, gpc.CombineOrSplitApartPaths(strDatabaseNameAndPath, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART)) },
                    bolEncryptFlag ? strGuid : null);
                return true;
            }
            catch (Exception)
            {
                // Any failure, from the settings lookup to the zip, gives false and its reason is
                // not kept.
                return false;
            }
        }
        #endregion

        #region Settings, connection string, encryption
        /// <summary>
        /// These four hand back SS_System's settings and key names unchanged.
        /// </summary>
        public string GetShepherdsStaffAppDataFolder() { return SS_System.AppDataFolder; }
        public string GetShepherdsStaffINIPathAndName() { return SS_System.INIPathAndName; }
        public string GetShepherdsStaffKeyName_DatabaseName() { return SS_System.KeyName_DatabaseName; }
        public string GetShepherdsStaffKeyName_DatabasePath() { return SS_System.KeyName_DatabasePath; }

        public string BuildMSAccessConnectionString(string strPath, string strDBName)
        {
            // Path.Combine adds a separator only when strPath lacks one at its end.
            return Temp_Class.BuildAccessMDBConnectionString(System.IO.Path.Combine(strPath, strDBName));
        }

        public string EncDecProcedure(string strPara1, byte bytOperation, string strParam3, ref string strError)
        {
            // Passes straight on, so bytOperation and the meaning of strParam3 are those of
            // Temp_Class.EncryptDecryptText.
            return Temp_Class.EncryptDecryptText(strPara1, bytOperation, strParam3, ref strError);
        }

        /// <summary>
        /// The default Guid format: 36 characters, with hyphens and no braces.
        /// </summary>
        public string CreateNewGuid() { return Guid.NewGuid().ToString(); }

        /// <summary>
        /// Hex hash of a file, or of the text itself when bolIsFileFlag is false; "" when the file
        /// cannot be read or the algorithm is unknown.
        /// </summary>
        public string GetHashValueForFile(string strFileName, bool bolIsFileFlag = true, string strHashAlgorithm = "MD5")
        {
            try
            {
                // With bolIsFileFlag false, strFileName carries the text itself and is hashed as
                // its UTF-8 bytes; null text hashes as an empty string.
                return Temp_Class.RetrieveHashValue(strFileName, bolIsFileFlag, bolIsFileFlag ? null : Encoding.UTF8.GetBytes(strFileName ?? string.Empty), strHashAlgorithm);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>Ten digits as (217) 555-0100 and seven as 555-0100; other text comes back as it is.</summary>
        public string FormatPhoneNumber(string strText)
        {
            // Digits are pulled from anywhere in the text, so punctuation and spaces do not
            // matter.
            string strDigits = new string((strText ?? string.Empty).Where(char.IsDigit).ToArray());
            if (strDigits.Length == 10) return "(" + strDigits.Substring(0, 3) + ") " + strDigits.Substring(3, 3) + "-" + strDigits.Substring(6);
            if (strDigits.Length == 7) return strDigits.Substring(0, 3) + "-" + strDigits.Substring(3);
            // Any other count, such as the 11 digits of "+1 (217) 555-0100", returns the input
            // unchanged, and null input returns null.
            return strText;
        }

        /// <summary>The Intelligent Mail barcode's 65 bar letters (A, D, F, T), or "" for a code of the wrong form.</summary>
        public string EncodeZipToIMB_USPS4CB(string strTracking, string strRouting)
        {
            // All checks and the encoding are done by IntelligentMailBarcode.Encode.
            return IntelligentMailBarcode.Encode(strTracking, strRouting);
        }

        /// <summary>
        /// These two are the machine-wide and the current user's application data folders.
        /// </summary>
        public string GetFolderAllUsers() { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        public string GetFolderAppData() { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }

        /// <summary>The public user folder (its Documents folder's parent).</summary>
        public string GetFolderPublic()
        {
            // The trailing separator is trimmed so that GetDirectoryName gives the parent:
            // "C:\Users\Public\Documents\" becomes "C:\Users\Public".
            string strDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments).TrimEnd(Path.DirectorySeparatorChar);
            // The computed folder is only the default handed to SS_System.Setting under the key
            // PUBLIC; an unknown Documents folder makes that default "".
            return SS_System.Setting("PUBLIC", strDocuments.Length == 0 ? string.Empty : Path.GetDirectoryName(strDocuments));
        }

        /// <summary>
        /// The assembly version, which can differ from the file's product version below.
        /// </summary>
        public string GetDLLVersion() { return typeof(VelroLor).Assembly.GetName().Version.ToString(); }

        public string GetProductVersion()
        {
            // Read from the loaded library file's version resource.
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(VelroLor).Assembly.Location).ProductVersion;
        }
        public string GetMachineName() { return Environment.MachineName; }
        public string GetUserName() { return Environment.UserName; }
        #endregion

        #region The maker's web service (hand on to SSWebTools)
        /// <summary>
        /// Each returns the matching SSWebTools result code, so the host can compare the Web_
        /// methods' results without knowing SSWebTools.
        /// </summary>
        public short W_CustomerAccountNotFound { get { return SSWebTools.W_CUSTOMER_ACCOUNT_NOT_FOUND; } }
        public short W_DatabaseAlreadyRegistered { get { return SSWebTools.W_DATABASE_ALREADY_REGISTERED; } }
        public short W_DatabaseFoundUnderDifferentAccount { get { return SSWebTools.W_DATABASE_FOUND_UNDER_DIFFERENT_ACCOUNT; } }
        public short W_Failed { get { return SSWebTools.W_FAILED; } }
        public short W_Success { get { return SSWebTools.W_SUCCESS; } }
        public short W_SupportActive { get { return SSWebTools.W_SUPPORT_ACTIVE; } }
        public short W_SupportContractNotFound { get { return SSWebTools.W_SUPPORT_CONTRACT_NOT_FOUND; } }
        public short W_SupportExpired { get { return SSWebTools.W_SUPPORT_EXPIRED; } }
        public short W_TooManyActiveDatabases { get { return SSWebTools.W_TOO_MANY_ACTIVE_DATABASES; } }

        /// <summary>
        /// Each Web_ method makes a new SSWebTools, makes one call and returns its result and ref
        /// values unchanged; no state is kept between calls.
        /// </summary>
        public int Web_ActivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError) { return new SSWebTools().ActivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref strError); }
        public int Web_CanCustomerDownloadThisProductVersion(string strRaldeNor, string strCustomerWebToken, int intProductType, string strVersionNumber, ref string strError) { return new SSWebTools().CanCustomerDownloadThisProductVersion(strRaldeNor, strCustomerWebToken, intProductType, strVersionNumber, ref strError); }
        public int Web_CheckDatabaseStatus(string strCustomerWebToken, string strDatabaseWebToken, ref bool bIsInactive, ref string strError) { return new SSWebTools().CheckDatabaseStatus(strCustomerWebToken, strDatabaseWebToken, ref bIsInactive, ref strError); }
        public int Web_CheckSupportContractStatus(string strTORRILIOAccount, string strCustomerWebToken, ref DateTime dteContractEndDate, ref string strError) { return new SSWebTools().CheckSupportContractStatus(strTORRILIOAccount, strCustomerWebToken, ref dteContractEndDate, ref strError); }
        public int Web_DeactivateDatabase(string strCustomerWebToken, string strDatabaseWebToken, ref string strError) { return new SSWebTools().DeactivateDatabase(strCustomerWebToken, strDatabaseWebToken, ref strError); }
        public int Web_GetAttendanceBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError) { return new SSWebTools().GetAttendanceBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError); }
        public int Web_GetAttendanceBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError) { return new SSWebTools().GetAttendanceBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError); }
        public int Web_GetOfferingBatchListXML(byte bytVersion, string strChurchDatabaseToken, int intWhichBatches, ref string strXML, ref string strError) { return new SSWebTools().GetOfferingBatchListXML(bytVersion, strChurchDatabaseToken, intWhichBatches, ref strXML, ref strError); }
        public int Web_GetOfferingBatchDetailXML(byte bytVersion, string strChurchDatabaseToken, int intWebBatchID, ref string strXML, ref string strError) { return new SSWebTools().GetOfferingBatchDetailXML(bytVersion, strChurchDatabaseToken, intWebBatchID, ref strXML, ref strError); }
        public bool Web_GetCurrentProductVersionAndSP(string strProductType, ref string strLatestProductVersion, ref string strLatestServicePackVersion, ref string strError) { return new SSWebTools().GetCurrentProductVersionAndServicePack(strProductType, ref strLatestProductVersion, ref strLatestServicePackVersion, ref strError); }
        public bool Web_GetCurrentProductVersionAndFP(string strProductType, string strCustomerProductVersion, ref string strLatestProductVersion, ref string strLatestFeaturePackVersion, ref string strError) { return new SSWebTools().GetCurrentProductVersionAndFeaturePack(strProductType, strCustomerProductVersion, ref strLatestProductVersion, ref strLatestFeaturePackVersion, ref strError); }
        public string Web_GetWebServiceVersion() { return new SSWebTools().GetWebServiceVersion(); }
        public bool Web_InsertCustomerActivity(string strCustomerWebToken, short siActionID, DateTime dteActionDate, string strActionDescription, string strUserID, string strMachineName, ref string strError) { return new SSWebTools().InsertCustomerActivity(strCustomerWebToken, siActionID, dteActionDate, strActionDescription, strUserID, strMachineName, ref strError); }
        public bool Web_InsertErrorReport(string strCustomerWebToken, string strChurchDatabaseToken, string strServicePackVersion, DateTime dteErrorDate, string strErrorNumber, string strErrorText, int intErrorLine, string strRoutineName, string strErrorModule, string strModuleVersion, int intProductEdition, string strUserID, string strMachineName, string strExtraData, ref string strError) { return new SSWebTools().InsertErrorReport(strCustomerWebToken, strChurchDatabaseToken, strServicePackVersion, dteErrorDate, strErrorNumber, strErrorText, intErrorLine, strRoutineName, strErrorModule, strModuleVersion, intProductEdition, strUserID, strMachineName, strExtraData, ref strError); }
        public bool Web_RegisterCustomerAccount(string strTORRILIOAccount, string strOrderOrInvoiceNumber, ref bool bSupportIsActive, ref bool bNoSupportContractFound, ref DateTime dteContractEndDate, ref string strCustomerWebToken, ref string strError) { return new SSWebTools().RegisterCustomerAccount(strTORRILIOAccount, strOrderOrInvoiceNumber, ref bSupportIsActive, ref bNoSupportContractFound, ref dteContractEndDate, ref strCustomerWebToken, ref strError); }
        public int Web_RegisterDatabase(string strCustomerWebToken, string strChurchDatabaseID, string strChurchName, string strChurchCity, string strChurchState, string strAttType1Name, string strAttType2Name, string strAttType3Name, string strAttType4Name, string strAttType5Name, ref string strDatabaseToken, ref string strError) { return new SSWebTools().RegisterDatabase(strCustomerWebToken, strChurchDatabaseID, strChurchName, strChurchCity, strChurchState, strAttType1Name, strAttType2Name, strAttType3Name, strAttType4Name, strAttType5Name, ref strDatabaseToken, ref strError); }
        public int Web_SetAttendanceBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError) { return new SSWebTools().SetAttendanceBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError); }
        public int Web_SetOfferingBatchSyncDate(string strDatabaseWebToken, int intWebBatchID, DateTime dteSyncDateTime, ref string strError) { return new SSWebTools().SetOfferingBatchSyncDate(strDatabaseWebToken, intWebBatchID, dteSyncDateTime, ref strError); }
        public int Web_UpdatePeople(ref string strXML, ref string strError) { return new SSWebTools().UpdatePeople(ref strXML, ref strError); }
        /// <summary>The transmit result code as text, or the reason it failed after a colon.</summary>
        public string Web_CallTransmitTheDataProcedureForm(string sGuid, string sTables2Process, string sAccessDB, string strDLL, int intStrt, int intEnd, string strVisitorTypes, string xmlLocation, byte bDebuggingFlag)
        {
            // The TransmitClass is kept after the call so that its LastError can be read.
            TransmitClass transmit = new TransmitClass();
            int intResult = transmit.CallTransmitTheDataProcedureForm(sGuid, sTables2Process, sAccessDB, strDLL, intStrt, intEnd, strVisitorTypes, xmlLocation, bDebuggingFlag);
            // For example, result 0 with LastError "timeout" gives "0: timeout", and an empty
            // LastError gives "0".
            return intResult + (transmit.LastError.Length > 0 ? ": " + transmit.LastError : string.Empty);
        }

        public string Web_CallReceiveTheDataProcedureForm(string sGuid, string sProcessToRun, int iBatchesToRetrieve, byte bDebuggingFlag, string sAccessDB, string sWorkDBLocation)
        {
            // Returns whatever the receive procedure returns; unlike transmit, no error text is
            // added.
            return new TransmitClass().CallReceiveTheDataProcedureForm(sGuid, sProcessToRun, iBatchesToRetrieve, bDebuggingFlag, sAccessDB, sWorkDBLocation);
        }

        /// <summary>
        /// Passes on to InsertSSErrorFromAppInfo with the same arguments; the ref values come back
        /// from it.
        /// </summary>
        public bool Web_InsertSSErrorFromVB6(string xmlAppInfo, DateTime dteErrorDateTime, string strErrorNumber, string strErrorText, string strRoutineLocation, string strRoutineName, int intTraceNumber, string strExtraData, ref string strVersionWithFix, ref string strError) { return new SSWebTools().InsertSSErrorFromAppInfo(xmlAppInfo, dteErrorDateTime, strErrorNumber, strErrorText, strRoutineLocation, strRoutineName, intTraceNumber, strExtraData, ref strVersionWithFix, ref strError); }
        public int Web_IsWebsiteHostAvailable(string strURL, ref string strError) { return new SSWebTools().IsWebsiteHostAvailable(strURL, ref strError); }
        #endregion

        #region Call lists (MemberCaller)
        /// <summary>
        /// The call-list service's address, its web site and this program's agent key there; the
        /// environment variables point runs and tests elsewhere.
        /// </summary>
        internal static string MemberCallerURL { get { return SS_System.Setting("BRIRIMEX_MEMBERCALLER_URL", "https://api.callers.example/tellblast"); } }
        /// <summary>
        /// With no setting the key is an empty string, and it is still sent in each request.
        /// </summary>
        internal static string MemberCallerAgentKey { get { return SS_System.Setting("BRIRIMEX_MEMBERCALLER_AGENT_KEY", string.Empty); } }

        public string GetMemberCallerWebSiteURL()
        {
            // Returned for the host to show; nothing here calls it.
            return SS_System.Setting("BRIRIMEX_MEMBERCALLER_SITE", "https://www.callers.example/");
        }

        /// <summary>Adds the contact and hands back a new one for the next, as the ref allows.</summary>
        public void AddContactToCollection(ref MemberCallerContact obj1, ref MemberCallerContactCollection obj2)
        {
            // A null collection is created here and handed back through the ref.
            if (obj2 == null) obj2 = new MemberCallerContactCollection();
            obj2.Add(obj1);
            // The added object itself stays in the collection, so the caller gets a fresh contact
            // to fill and does not change the one just added.
            obj1 = new MemberCallerContact();
        }

        public void ClearCollection(ref MemberCallerContactCollection objColl)
        {
            // A new collection replaces the old one instead of clearing it, so other references to
            // the old one keep their items.
            objColl = new MemberCallerContactCollection();
        }

        /// <summary>Takes out the characters the service does not accept: markup characters and control characters.</summary>
        public string StripIllegalMemberCallerChars(string strInput)
        {
            // For example, "Tom & Jo's <list>" becomes "Tom  Jos list"; null gives "".
            return new string((strInput ?? string.Empty).Where(c => !char.IsControl(c) && "<>&\"'".IndexOf(c) < 0).ToArray());
        }

        public string BuildCallListNamesXML(string strListID, string strListName, string strListDesc, ref MemberCallerContactCollection objContacts)
        {
            // The list ID is not stripped; contacts are read from the inner list in order, and the
            // collection's cursor is left as it is.
            XElement list = new XElement("CallList", new XElement("ListID", strListID),
                new XElement("ListName", StripIllegalMemberCallerChars(strListName)), new XElement("ListDescription", StripIllegalMemberCallerChars(strListDesc)),
                new XElement("Contacts", objContacts.GetEnumerator().Cast<MemberCallerContact>().Select(c => new XElement("Contact",
                    new XElement("PhoneNumber", StripIllegalMemberCallerChars(c.PhoneNumber)), new XElement("Description", StripIllegalMemberCallerChars(c.Description))))));
            // One line with no indentation, as it goes inside a request.
            return list.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The request the service takes: agent key, user account, method and the inner XML as its data.</summary>
        public string BuildTellBlastRequestWrapper(string strAgentKey, string strUA, string strMethod, string strInnerXml)
        {
            XElement data = new XElement("Data");
            // The inner XML must be a single well-formed element, since XElement.Parse throws
            // otherwise; null or empty leaves Data empty.
            if (!string.IsNullOrEmpty(strInnerXml)) data.Add(XElement.Parse(strInnerXml));
            // Always in the order AgentKey, UserAccount, Method, Data.
            return new XElement("Request", new XElement("AgentKey", strAgentKey), new XElement("UserAccount", strUA), new XElement("Method", strMethod), data).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Fills two parallel arrays from the answer's errors; true when there are any.</summary>
        public bool ParseErrorCodes(string strXml, ref string[] strErrorCode, ref string[] strErrorText)
        {
            try
            {
                // Error elements are found at any depth, not only under the root.
                XElement[] errors = XElement.Parse(strXml).Descendants("Error").ToArray();
                // The two arrays are filled from the same elements, so they stay parallel; a
                // missing Code or Text becomes "".
                strErrorCode = errors.Select(e => (string)e.Element("Code") ?? string.Empty).ToArray();
                strErrorText = errors.Select(e => (string)e.Element("Text") ?? string.Empty).ToArray();
            }
            catch (Exception ex)
            {
                // Text that is not XML, such as the message of a failed call or an empty answer,
                // is reported as one error, "-1" with the parse message.
                strErrorCode = new[] { "-1" };
                strErrorText = new[] { ex.Message };
            }
            // True for the parse failure too, so callers treat non-XML answers as errors.
            return strErrorCode.Length > 0;
        }

        /// <summary>Sends one request; the answer's text, or the failure's.</summary>
        private string MemberCallerCall(string strUA, string strMethod, string strInnerXml)
        {
            string strStatus = string.Empty;
            // The HTTP status is dropped; a failed call returns its exception message, which
            // ParseErrorCodes then reports as an error.
            return HttpCall("POST", MemberCallerURL, BuildTellBlastRequestWrapper(MemberCallerAgentKey, strUA, strMethod, strInnerXml), null, ref strStatus);
        }

        /// <summary>The answer's Response element, or null when it holds errors or is not XML.</summary>
        private XElement MemberCallerAnswer(string strAnswer)
        {
            string[] codes = null, texts = null;
            // When there are no errors the answer is parsed again and its root element is
            // returned.
            return ParseErrorCodes(strAnswer, ref codes, ref texts) ? null : XElement.Parse(strAnswer);
        }

        public void GetCallLists(string strUA, ref MemberCallerCallListCollection objCallLists)
        {
            // Replaced before the call, so on any failure the caller gets an empty collection.
            objCallLists = new MemberCallerCallListCollection();
            XElement answer = MemberCallerAnswer(MemberCallerCall(strUA, "GetCallLists", null));
            if (answer == null) return;
            // Call lists are found at any depth; a missing child element sets that property to
            // null, not to "".
            foreach (XElement l in answer.Descendants("CallList"))
                objCallLists.Add(new MemberCallerCallList { ListID = (string)l.Element("ListID"), ListName = (string)l.Element("ListName"), ListDescription = (string)l.Element("ListDescription"), ListSize = (string)l.Element("ListSize") });
        }

        /// <summary>Sends the list with its contacts; returns the service's answer (the new ListID, or its errors).</summary>
        public string SendCallLists(string strUA, string strListID, string strListName, string strListDesc, ref MemberCallerContactCollection objContacts)
        {
            string strAnswer = MemberCallerCall(strUA, "SendCallList", BuildCallListNamesXML(strListID, strListName, strListDesc, ref objContacts));
            XElement answer = MemberCallerAnswer(strAnswer);
            // On failure the raw answer is returned, whether the service's error XML or an
            // exception message; on success a missing ListID gives null.
            return answer == null ? strAnswer : (string)answer.Element("ListID");
        }

        public bool DeleteCallList(string strUA, string strMCListID)
        {
            // True only when the answer is XML with no Error elements; no ListID or other content
            // is checked.
            return MemberCallerAnswer(MemberCallerCall(strUA, "DeleteCallList", new XElement("ListID", strMCListID).ToString())) != null;
        }

        public void GetUserAccountInfo(string strUA, ref MemberCallerAccountInfo objAcct)
        {
            objAcct = new MemberCallerAccountInfo();
            // Null when the call fails or the answer holds no Account element; the info object
            // then stays empty.
            XElement a = MemberCallerAnswer(MemberCallerCall(strUA, "GetUserAccountInfo", null))?.Element("Account");
            if (a == null) return;
            // Each public property reads the child element of the same name, so City reads City; a
            // missing element gives "".
            foreach (PropertyInfo prop in typeof(MemberCallerAccountInfo).GetProperties())
                prop.SetValue(objAcct, (string)a.Element(prop.Name) ?? string.Empty, null);
        }

        public void GetUserAccountStatus(string strUA, ref string strPurchased, ref string strUsed, ref string strBalance)
        {
            // The three values are read straight under the answer's root, and any failure leaves
            // all three as "".
            XElement answer = MemberCallerAnswer(MemberCallerCall(strUA, "GetUserAccountStatus", null));
            strPurchased = (string)answer?.Element("Purchased") ?? string.Empty;
            strUsed = (string)answer?.Element("Used") ?? string.Empty;
            strBalance = (string)answer?.Element("Balance") ?? string.Empty;
        }
        #endregion

        #region Online giving (Vanco)
        /// <summary>Addresses of the giving service; the environment variables point runs and tests elsewhere.</summary>
        internal static string VancoURL { get { return SS_System.Setting("BRIRIMEX_VANCO_URL", "https://giving.example/vanco/ws"); } }
        /// <summary>
        /// Chosen instead of the live address whenever bIsTest is set.
        /// </summary>
        internal static string VancoTestURL { get { return SS_System.Setting("BRIRIMEX_VANCO_TEST_URL", "https://giving-test.example/vanco/ws"); } }

        /// <summary>Logs in and returns the session ID; "" with the reason in strErrorMsg on failure.</summary>
        public string VancoGetSessionID(string strUserID, string strPassword, out string strErrorMsg, bool bIsTest)
        {
            // A login sends no session ID, so the Auth element has no SessionID.
            XElement response = VancoRequest("Login", null, bIsTest, out strErrorMsg, new XElement("UserID", strUserID), new XElement("Password", strPassword));
            // A missing SessionID element also gives "".
            return response == null ? string.Empty : (string)response.Element("SessionID") ?? string.Empty;
        }

        /// <summary>The fund history XML of a client for a date range (yyyy-MM-dd); "" on failure.</summary>
        public string VancoGetFundHistory(string strClientID, string strSessionID, string strFromDate, string strToDate, out string strErrorMsg, bool bIsTest)
        {
            // The dates are sent as given, without checking them.
            XElement response = VancoRequest("EFTFundHistory", strSessionID, bIsTest, out strErrorMsg,
                new XElement("ClientID", strClientID), new XElement("FromDate", strFromDate), new XElement("ToDate", strToDate));
            // The Response element with its own tags, which VancoLoadOfferingsFromXML can read, as
            // it also looks at the root itself.
            return response == null ? string.Empty : response.ToString();
        }

        /// <summary>One offering a fund line of each transaction in the fund history XML.</summary>
        public VancoOfferingCollection VancoLoadOfferingsFromXML(string strXML, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            VancoOfferingCollection offerings = new VancoOfferingCollection();
            try
            {
                // Only the first Transactions element is used.
                XElement transactions = XElement.Parse(strXML).DescendantsAndSelf("Transactions").FirstOrDefault();
                if (transactions == null) { strErrorMsg = "The XML holds no fund history."; return offerings; }
                // One offering is made per Fund, so a transaction with two funds gives two
                // offerings with the same TransactionRef, customer and date.
                foreach (XElement t in transactions.Elements("Transaction"))
                    foreach (XElement f in t.Descendants("Fund"))
                        offerings.Add(new VancoOffering
                        {
                            TransactionRef = (string)t.Element("TransactionRef"),
                            CustomerRef = (string)t.Element("CustomerRef"),
                            CustomerName = (string)t.Element("CustomerName"),
                            ProcessDate = DateTime.ParseExact((string)t.Element("ProcessDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            FundID = (string)f.Element("FundID"),
                            FundName = (string)f.Element("FundName"),
                            Amount = decimal.Parse((string)f.Element("FundAmount"), CultureInfo.InvariantCulture)
                        });
            }
            catch (Exception ex)
            {
                // A missing or wrongly formed date or amount stops the loop, so offerings added
                // before it stay and the rest are skipped.
                strErrorMsg = ex.Message;
            }
            return offerings;
        }

        /// <summary>
        /// Sends one request and returns its Response element, or null with the service's errors
        /// (held as VancoErrors) or the failure in strErrorMsg.
        /// </summary>
        private static XElement VancoRequest(string strType, string strSessionID, bool bIsTest, out string strErrorMsg, params XElement[] vars)
        {
            // The request time is the local clock, as "yyyy-MM-dd HH:mm:ss".
            XElement auth = new XElement("Auth", new XElement("RequestType", strType), new XElement("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            // Any non-null ID is sent, even an empty one; null leaves the element out.
            if (strSessionID != null) auth.Add(new XElement("SessionID", strSessionID));
            XElement request = new XElement("VancoWS", auth, new XElement("Request", new XElement("RequestVars", vars)));
            string strStatus = string.Empty;
            // Only the Response element of the answer is read, and only after a status of 200.
            string strAnswer = HttpCall("POST", bIsTest ? VancoTestURL : VancoURL, request.ToString(), null, ref strStatus);
            // Any other status, including "-1" when nothing answered, returns null with the answer
            // text as the message.
            if (strStatus != "200") { strErrorMsg = strAnswer; return null; }
            XElement response = XElement.Parse(strAnswer).Element("Response");
            VancoErrorCollection errors = new VancoErrorCollection();
            foreach (XElement e in response.Descendants("Error"))
                errors.Add(new VancoError { ErrorCode = (string)e.Element("ErrorCode"), ErrorMessage = (string)e.Element("ErrorDescription") });
            // Joined as "code1: text1; code2: text2"; with no errors this sets strErrorMsg to "".
            strErrorMsg = string.Join("; ", errors.GetEnumerator().Cast<VancoError>().Select(e => e.ErrorCode + ": " + e.ErrorMessage));
            // One error is enough to return null.
            return errors.Count() > 0 ? null : response;
        }
        #endregion

        #region Unite people sync
        /// <summary>
        /// One person (intPersonID above 0) or all people stored under the token, as the service's
        /// XML. strReturnCode is the HTTP status, or -1 when the service does not answer.
        /// </summary>
        public string UniteGetPeople(string strUniteURL, string strUniteToken, int intPersonID, ref string strReturnCode)
        {
            return HttpCall("GET", strUniteURL.TrimEnd('/') + "/people" + (intPersonID > 0 ? "?id=" + intPersonID : ""), null, strUniteToken, ref strReturnCode);
        }

        /// <summary>Puts the people in strData (the service's XML) under the token.</summary>
        public string UnitePutPeople(string strUniteURL, string strUniteToken, string strData, ref string strReturnCode)
        {
            // The same path as the GET, with strData as the text/xml body.
            return HttpCall("PUT", strUniteURL.TrimEnd('/') + "/people", strData, strUniteToken, ref strReturnCode);
        }

        /// <summary>
        /// Sends one request and returns the answer's text. strStatus gets the HTTP status, or -1
        /// with the error text as the answer when nothing answers.
        /// </summary>
        private static string HttpCall(string strMethod, string strURL, string strBody, string strBearerToken, ref string strStatus)
        {
            // A lambda cannot use a ref parameter, so the status is caught in this local and
            // copied out afterwards.
            string strAnswerStatus = string.Empty;
            string strAnswer = SS_System.WithoutSynchronizationContext(() => HttpCallOnce(strMethod, strURL, strBody, strBearerToken, ref strAnswerStatus));
            strStatus = strAnswerStatus;
            return strAnswer;
        }

        /// <summary>
        /// Makes the request itself; HttpCall wraps it.
        /// </summary>
        private static string HttpCallOnce(string strMethod, string strURL, string strBody, string strBearerToken, ref string strStatus)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strURL);
                request.Method = strMethod;
                // 30000 ms, so a request that takes more than 30 seconds fails as "-1".
                request.Timeout = 30000;
                // The header is added only for a non-empty token; the giving and call-list calls
                // pass null.
                if (!string.IsNullOrEmpty(strBearerToken)) request.Headers["Authorization"] = "Bearer " + strBearerToken;
                // A null body sends no content and sets no content type.
                if (strBody != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(strBody);
                    request.ContentType = "text/xml; charset=utf-8";
                    using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
                }
                HttpWebResponse response;
                // An error status such as 404 raises a WebException that still holds the answer,
                // so its status and body are read like a success.
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException wex) when (wex.Response != null) { response = (HttpWebResponse)wex.Response; }
                using (response)
                using (StreamReader rdr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    // The status as a number, such as "200" or "404".
                    strStatus = ((int)response.StatusCode).ToString();
                    return rdr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Reached when nothing answers, such as a bad address, a timeout or a failed
                // connection, and when writing the body fails.
                strStatus = "-1";
                return ex.Message;
            }
        }
        #endregion

        #region Nested classes
        /// <summary>
        /// A list that is its own cursor: Reset, then MoveNext and Current walk it. Item takes a
        /// 0-based position.
        /// </summary>
        public class CursorCollection<T>
        {
            /// <summary>
            /// An ArrayList, so items are held as object and cast to T on the way out.
            /// </summary>
            private readonly ArrayList mlstItems = new ArrayList();
            /// <summary>
            /// -1 means before the first item, so MoveNext must be called before Current gives an
            /// item.
            /// </summary>
            private int mintPosition = -1;

            /// <summary>
            /// Adding does not move the cursor.
            /// </summary>
            public void Add(T obj) { mlstItems.Add(obj); }
            public void Clear() { mlstItems.Clear(); mintPosition = -1; }
            /// <summary>
            /// A method, not a property, so callers write Count().
            /// </summary>
            public int Count() { return mlstItems.Count; }
            /// <summary>
            /// Null before the first MoveNext and after the end, not an exception.
            /// </summary>
            public object Current { get { return mintPosition >= 0 && mintPosition < mlstItems.Count ? mlstItems[mintPosition] : null; } }
            /// <summary>
            /// Returns the live inner list, not an enumerator, so changes made to it change the
            /// collection.
            /// </summary>
            public ArrayList GetEnumerator() { return mlstItems; }
            /// <summary>
            /// Throws for a position outside 0 to Count() - 1.
            /// </summary>
            public T Item(int intPos) { return (T)mlstItems[intPos]; }
            /// <summary>
            /// The position goes up on every call, even past the end, so the list must be walked
            /// again from Reset.
            /// </summary>
            public bool MoveNext() { return ++mintPosition < mlstItems.Count; }
            public void Reset() { mintPosition = -1; }
        }

        /// <summary>
        /// One phone number to call, with its description; both start as "" so the XML builder
        /// never meets null.
        /// </summary>
        public class MemberCallerContact : IMemberCallerContact
        {
            public string Description { get; set; } = string.Empty;
            public string PhoneNumber { get; set; } = string.Empty;
        }

        /// <summary>
        /// The collection that AddContactToCollection fills and BuildCallListNamesXML reads.
        /// </summary>
        public class MemberCallerContactCollection : CursorCollection<MemberCallerContact>, IMemberCallerContactCollection { }

        /// <summary>
        /// One call list as GetCallLists reads it; every value, ListSize included, is kept as the
        /// service's text.
        /// </summary>
        public class MemberCallerCallList : IMemberCallerCallList
        {
            public string ListDescription { get; set; } = string.Empty;
            public string ListID { get; set; } = string.Empty;
            public string ListName { get; set; } = string.Empty;
            public string ListSize { get; set; } = string.Empty;
        }

        /// <summary>
        /// The collection GetCallLists hands back.
        /// </summary>
        public class MemberCallerCallListCollection : CursorCollection<MemberCallerCallList>, IMemberCallerCallListCollection { }

        /// <summary>
        /// Each property name is also the element that GetUserAccountInfo reads into it, so a
        /// rename changes which element is read.
        /// </summary>
        public class MemberCallerAccountInfo : IMemberCallerAccountInfo
        {
            public string AccountID { get; set; } = string.Empty;
            public string Address1 { get; set; } = string.Empty;
            public string Address2 { get; set; } = string.Empty;
            public string City { get; set; } = string.Empty;
            public string Email { get; set; } = string.Empty;
            public string FirstName { get; set; } = string.Empty;
            public string LastName { get; set; } = string.Empty;
            public string PhoneNumber { get; set; } = string.Empty;
            public string State { get; set; } = string.Empty;
            public string Zip { get; set; } = string.Empty;
        }

        /// <summary>
        /// One error of the giving service; VancoRequest joins these into its message.
        /// </summary>
        internal class VancoError : IVancoError
        {
            public string ErrorCode { get; set; } = string.Empty;
            public string ErrorMessage { get; set; } = string.Empty;
        }

        /// <summary>
        /// Only built and read inside VancoRequest.
        /// </summary>
        internal class VancoErrorCollection : CursorCollection<VancoError>, IVancoErrorCollection { }

        /// <summary>One gift of the online-giving fund history.</summary>
        public class VancoOffering
        {
            /// <summary>
            /// The transaction fields are copied into each fund line of the same transaction.
            /// </summary>
            public string TransactionRef { get; set; } = string.Empty;
            public string CustomerRef { get; set; } = string.Empty;
            public string CustomerName { get; set; } = string.Empty;
            public string FundID { get; set; } = string.Empty;
            public string FundName { get; set; } = string.Empty;
            /// <summary>
            /// The fund's amount, parsed with a dot for decimals whatever the local culture.
            /// </summary>
            public decimal Amount { get; set; }
            /// <summary>
            /// Nullable, though VancoLoadOfferingsFromXML always sets it.
            /// </summary>
            public DateTime? ProcessDate { get; set; }
        }

        /// <summary>
        /// What VancoLoadOfferingsFromXML returns, walked with Reset, MoveNext and Current.
        /// </summary>
        public class VancoOfferingCollection : CursorCollection<VancoOffering> { }
        #endregion
    }
}
