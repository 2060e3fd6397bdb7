/*
 * Plain data holders with public fields and no methods: note text and household issues, phone
 * details, exception-report rows, and a verification stage with success and failure counters, a
 * SQL string and a flag.
 */
namespace BririMex
{
    public class OtherContactInfoClass
    {
        /// <summary>
        /// These two strings start empty rather than null, unlike the fields of the other classes
        /// here.
        /// </summary>
        public string sText2InsertIntoNotes = "";
        public string sIssuesForThisHousehold = "";
    }

    public class PhoneClassInfo
    {
        public string sPhoneIDs;
        public string sType;
        public int iNoteID;
        public string sDescription;
        public PhoneClassInfo() : base()
        {
        }
    }

    public class ExceptionReportingClass
    {
        public string sPrimaryKey;
        public string sIssue;
        public string sStatus;
        public string sNotes;
    }

    public class VerificationClass
    {
        public byte bytStage;
        public int iSuccessIncrementor;
        public int iFailureIncrementor;
        public string sSQL;
        public bool bolSuccessFlag;
    }
}
