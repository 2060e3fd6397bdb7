using System;
using System.Collections;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// The class the host program creates. It opens the library's forms and hands the host's
    /// calls on to the classes that do the work.
    /// </summary>
    public class VelroLor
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
        public const int FORM_MERGE_PERSON = 6;
        #endregion

        private TransferDataFor_HH_Person_Address_Class mclsTransfer;

        public VelroLor() { }

        /// <summary>
        /// Opens a form as a modal dialog and returns what it hands back: the saved SubgroupID,
        /// the chosen subgroup's ID (0 when none), or the dialog result. Errors come back in
        /// strError, with -1.
        /// </summary>
        public int ShowDotNETModalForm(string xmlAppInfo, int intWhichForm, string strUserID, ref string strError, int intFormCommand = 0, int intValue = 0, string strValue = "", bool bValue1 = false, bool bValue2 = false, bool bValue3 = false, bool bValue4 = false)
        {
            try
            {
                string strConnectionString = SS_System.GetSSDatabaseConnectionString();
                switch (intWhichForm)
                {
                    case FORM_SUBGROUP_DYNAMIC:
                        using (frmSubgroupDynamicAddEdit frm = new frmSubgroupDynamicAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, intValue, bValue1, bValue2, bValue3))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SUBGROUP_STATIC:
                        bool bFromSource = !string.IsNullOrEmpty(strValue);
                        using (frmSubgroupStaticAddEdit frm = new frmSubgroupStaticAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, bFromSource ? 0 : intValue, bFromSource ? intValue : 0, strValue))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SUBGROUP_COMBINED:
                        using (frmSubgroupCombinedAddEdit frm = new frmSubgroupCombinedAddEdit(xmlAppInfo, strConnectionString, strUserID, (short)intFormCommand, intValue, bValue1, bValue2, bValue3, bValue4))
                            return frm.ShowDialog() == DialogResult.OK ? frm.SubgroupID : 0;
                    case FORM_SELECT_SUBGROUP:
                        using (frmSelectSubgroup frm = new frmSelectSubgroup(xmlAppInfo, strConnectionString, intValue, strUserID, bValue1, bValue2, bValue3, bValue4))
                        {
                            int intSubgroupID = 0;
                            string strType = string.Empty, strName = string.Empty;
                            if (frm.ShowDialog() == DialogResult.OK) frm.GetSelectedSubgroup(ref intSubgroupID, ref strType, ref strName);
                            return intSubgroupID;
                        }
                    case FORM_AST_MASS_UPDATE:
                        using (frmM_ASTMassUpdate frm = new frmM_ASTMassUpdate(xmlAppInfo, strUserID, strConnectionString, intFormCommand, intValue, strValue))
                            return (int)frm.ShowDialog();
                    case FORM_MERGE_PERSON:
                        using (frmM_MergePerson frm = new frmM_MergePerson(xmlAppInfo, strUserID))
                            return (int)frm.ShowDialog();
                    default:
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
            mclsTransfer = new TransferDataFor_HH_Person_Address_Class();
            return mclsTransfer.TransferData2NewTableStructure(strDatabaseNameAndPath);
        }

        /// <summary>Closes the status window of the data conversion.</summary>
        public bool StartClosingFormDown()
        {
            return mclsTransfer == null || mclsTransfer.StartClosingFormDown();
        }
        #endregion

        #region Settings, connection string, encryption
        public string GetShepherdsStaffAppDataFolder() { return SS_System.AppDataFolder; }
        public string GetShepherdsStaffINIPathAndName() { return SS_System.INIPathAndName; }
        public string GetShepherdsStaffKeyName_DatabaseName() { return SS_System.KeyName_DatabaseName; }
        public string GetShepherdsStaffKeyName_DatabasePath() { return SS_System.KeyName_DatabasePath; }

        public string BuildMSAccessConnectionString(string strPath, string strDBName)
        {
            return Temp_Class.BuildAccessMDBConnectionString(System.IO.Path.Combine(strPath, strDBName));
        }

        public string EncDecProcedure(string strPara1, byte bytOperation, string strParam3, ref string strError)
        {
            return Temp_Class.EncryptDecryptText(strPara1, bytOperation, strParam3, ref strError);
        }

        public string CreateNewGuid() { return Guid.NewGuid().ToString(); }
        public string GetMachineName() { return Environment.MachineName; }
        public string GetUserName() { return Environment.UserName; }
        #endregion

        #region Nested classes
        /// <summary>
        /// A list that is its own cursor: Reset, then MoveNext and Current walk it. Item takes a
        /// 0-based position.
        /// </summary>
        public class CursorCollection<T>
        {
            private readonly ArrayList mlstItems = new ArrayList();
            private int mintPosition = -1;

            public void Add(T obj) { mlstItems.Add(obj); }
            public void Clear() { mlstItems.Clear(); mintPosition = -1; }
            public int Count() { return mlstItems.Count; }
            public object Current { get { return mintPosition >= 0 && mintPosition < mlstItems.Count ? mlstItems[mintPosition] : null; } }
            public ArrayList GetEnumerator() { return mlstItems; }
            public T Item(int intPos) { return (T)mlstItems[intPos]; }
            public bool MoveNext() { return ++mintPosition < mlstItems.Count; }
            public void Reset() { mintPosition = -1; }
        }

        public class MemberCallerContact : IMemberCallerContact
        {
            public string Description { get; set; } = string.Empty;
            public string PhoneNumber { get; set; } = string.Empty;
        }

        public class MemberCallerContactCollection : CursorCollection<MemberCallerContact>, IMemberCallerContactCollection { }

        public class MemberCallerCallList : IMemberCallerCallList
        {
            public string ListDescription { get; set; } = string.Empty;
            public string ListID { get; set; } = string.Empty;
            public string ListName { get; set; } = string.Empty;
            public string ListSize { get; set; } = string.Empty;
        }

        public class MemberCallerCallListCollection : CursorCollection<MemberCallerCallList>, IMemberCallerCallListCollection { }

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

        internal class VancoError : IVancoError
        {
            public string ErrorCode { get; set; } = string.Empty;
            public string ErrorMessage { get; set; } = string.Empty;
        }

        internal class VancoErrorCollection : CursorCollection<VancoError>, IVancoErrorCollection { }

        /// <summary>One gift of the online-giving fund history.</summary>
        public class VancoOffering
        {
            public string TransactionRef { get; set; } = string.Empty;
            public string CustomerRef { get; set; } = string.Empty;
            public string CustomerName { get; set; } = string.Empty;
            public string FundID { get; set; } = string.Empty;
            public string FundName { get; set; } = string.Empty;
            public decimal Amount { get; set; }
            public DateTime? ProcessDate { get; set; }
        }

        public class VancoOfferingCollection : CursorCollection<VancoOffering> { }
        #endregion
    }
}
