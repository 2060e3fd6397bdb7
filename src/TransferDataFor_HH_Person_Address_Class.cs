/*
 * Copies data from the old Household, Person, Address, Phone, Visit and VisitSchedule tables into
 * new Households, People, Addresses and Touchpoints tables over one OLE DB connection, after
 * zipping a backup of the database file. TransferData2NewTableStructure runs a fixed sequence:
 * bulk INSERTs, per-field UPDATEs driven by mapping arrays, linking of addresses and phones to
 * their owners, notes for what fits no column, then verification. The steps share instance
 * dictionaries keyed by ID, with household keys shifted by one million beside person IDs, and each
 * step reads maps that earlier steps fill. Every write passes through one helper that can let the
 * user abort.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;

namespace BririMex
{
    /// <summary>
    /// One instance serves one transfer: no member clears the dictionaries, lists or flags, so a
    /// second TransferData2NewTableStructure call would start from the first run's state, and the
    /// Add calls in SetUpVerificationDictionary would throw on keys already present.
    /// </summary>
    public class TransferDataFor_HH_Person_Address_Class
    {
        #region FIELDS

        /// <summary>
        /// Returned by InsertOrUpdateRecordsIntoOrUpdateNewTables when the user chooses to abort.
        /// Its negation, 23, becomes bytStatusOfTransfer through the bolAbort_Program setter, so
        /// callers see 1 for success, 0 for failure and 23 for a user abort.
        /// </summary>
        const int ABORT_PROGRAM = -23;

        /// <summary>
        /// Pipe-separated table names that Phase6ReplaceTickWithSingleQuote scans to turn the ’
        /// character, written in place of ' while SQL literals were built, back into '.
        /// </summary>
        string strTables2CheckForChar146 = "People|Households|Addresses";

        /// <summary>
        /// Created right after the backup; its DatabaseGuid is passed to
        /// Temp_Class.EncryptDecryptText and Temp_Class.GetNoteText whenever a note is written or
        /// read.
        /// </summary>
        Temp_Class tcClass;
        /// <summary>
        /// Upper-case entries wrapped in pipes, so a lookup of "|" + value + "|" matches whole
        /// entries only: a HouseType of "Church" becomes "|CHURCH|" and is found, while "Churches"
        /// becomes "|CHURCHES|" and is not.
        /// </summary>
        string strNonHouseholdEntities = "|ORGANIZATION|BUSINESS|CHURCH|SCHOOL|INSTITUTION|HOSPITAL|AGENCY|";
        /// <summary>
        /// Added to a HouseID wherever persons and households share one int key: HouseID 42 becomes
        /// 1000042 while PersonID 42 stays 42, and any key at or above this value is read back as a
        /// household by subtracting it. This only works while person IDs stay below one million.
        /// </summary>
        const int HH_TABLE_ADDITION_NUMBER = 100 * 10000;//million
        /// <summary>
        /// Sums the four Phase1 insert results: a positive row count adds just 1, while zero or a
        /// negative failure flag is added as it is. The flags -5, -50, -114 and -500 each outweigh
        /// the at most three successes of the other inserts, so any failure leaves the total
        /// negative; Households failing alone gives -5 + 3 = -2.
        /// </summary>
        int intInsertTableFlag
        {
            get { return _intInsertTableFlag; }
            set 
            {
                int i = value;
                if (i > 0)
                    _intInsertTableFlag += 1;
                else
                    _intInsertTableFlag += i;
            }
        }
        /// <summary>
        /// Setting true also records status 23; no member of this class sets it back to false.
        /// </summary>
        bool bolAbort_Program
        {
            get { return _bolAbort_Program; }
            set 
            { 
                _bolAbort_Program = value;
                if (_bolAbort_Program)
                {
                    bytStatusOfTransfer = Convert.ToByte(-ABORT_PROGRAM);
                }
            }
        }
        /// <summary>
        /// Selectors for CombineOrSplitApartPaths: the int values choose which part is returned,
        /// and the two strings, compared upper-cased against the second argument, switch the method
        /// into its extension-split or drive/share mode.
        /// </summary>
        const int RETURN_PATH_OR_FIRST_PART=1;
        const int RETURN_FILENAME_OR_SECOND_PART = 2;
        const int ADD_FILE_EXTENSION_TO_FILENAME = 3;
        const string SPLIT_FILENAME_FROM_EXTENSION = "SPLIT FILE FROM EXTENSION";
        const string GET_DRIVE_LETTER_OR_SERVER_SHARENAME = "GET DRIVE LETTER: OR SERVER & SHARENAME:";
        const int RETURN_DRIVE_LETTER = 4;

        /// <summary>
        /// Carries a value from one field conversion to the next inside
        /// CreateAppropriateSyntaxForFieldValueInSQL, so paired rows must stay adjacent and in
        /// order in the field arrays: CellPhArea before CellPhNumber, EmployerLine1 before
        /// EmployerLine2, and ZipCode before DeliveryPoint. Most other conversions reset it to an
        /// empty string.
        /// </summary>
        string strPreviousValue4CombiningValues = "";
        /// <summary>
        /// Items later written to the ExceptionReporting table, keyed "PrimaryID|PrimaryTable" such
        /// as "517|PH"; Add throws if the same key is reported twice.
        /// </summary>
        Dictionary<string, ExceptionReportingClass> dctExceptionReporting = new Dictionary<string, ExceptionReportingClass>();
        /// <summary>
        /// XRefID to owner key (PersonID, or HouseID plus the offset) for XRefIDs that join to an
        /// Address row; the first owner seen for an XRefID is kept. FillInDictionary drops
        /// addresses whose XRefID is missing here.
        /// </summary>
        Dictionary<int, int> dctXRefCrossRefDictionaryForAddresses = new Dictionary<int, int>();
        /// <summary>
        /// XRefID to owner key for XRefIDs that join to Phone rows;
        /// PopulatePhoneNumbersInHH_PeopleTables walks this map, one pass per XRefID.
        /// </summary>
        Dictionary<int, int> dctXRefCrossRefDictionaryForPhones = new Dictionary<int, int>();
        /// <summary>
        /// Owner key to the XRefIDs of its addresses; its keys decide which persons and households
        /// PopulateAddressesInHH_PeopleTable and the no-primary-address check visit.
        /// </summary>
        Dictionary<int, List<int>> dctP_HH_CrossRefDictionary = new Dictionary<int, List<int>>();
        /// <summary>
        /// XRefID to the AddressID it joined to; a second AddressID for the same XRefID is reported
        /// and not stored.
        /// </summary>
        Dictionary<int, int> dctXRefLink2AddressID = new Dictionary<int, int>();
        /// <summary>
        /// XRefID to every PhoneID sharing it, appended in reader order.
        /// </summary>
        Dictionary<int, List<int>> dctXRefLink2Phones = new Dictionary<int, List<int>>();
        /// <summary>
        /// PhoneID to AddressID through a shared XRefID; a phone missing here is treated as having
        /// no address row to hold it.
        /// </summary>
        Dictionary<int, int> dctPhoneID2AddressID = new Dictionary<int, int>();
        /// <summary>
        /// PersonID to HouseID, filled while Person rows are read; used to copy household fields
        /// onto people and to fold person notes into their household's note.
        /// </summary>
        Dictionary<int, int> dct_Person2HouseholdLinking = new Dictionary<int, int>();
        /// <summary>
        /// HouseID without the offset to the AddressID chosen as its primary; only households in
        /// this map can have phones stored on address rows rather than in notes.
        /// </summary>
        Dictionary<int, int> dct_HH_Link2AddressIDForPrimaryAddress = new Dictionary<int, int>();
        /// <summary>
        /// AddressID to household owner key with the offset; searched by value to pick a fallback
        /// primary address.
        /// </summary>
        Dictionary<int, int> dct_AddressID_Link2HH = new Dictionary<int, int>();
        /// <summary>
        /// PhoneID to owner key for persons and households alike, household keys carrying the
        /// offset.
        /// </summary>
        Dictionary<int, int> dct_PhoneID_Link2HH = new Dictionary<int, int>();
        /// <summary>
        /// Note text gathered per HouseID and per PersonID, both without the offset, for numbers
        /// and addresses that fit no column; InsertOtherContactInfoFound folds the person texts
        /// into their households and writes one note per household.
        /// </summary>
        Dictionary<int, OtherContactInfoClass> dctOtherNotes2Insert4HH = new Dictionary<int, OtherContactInfoClass>();
        Dictionary<int, OtherContactInfoClass> dctOtherNotes2Insert4Person = new Dictionary<int, OtherContactInfoClass>();
        /// <summary>
        /// Entries keyed by the character code of the letter in the first column of
        /// strVerificationArray, so 'A', 'H' and 'P' give 65, 72 and 80.
        /// </summary>
        Dictionary<byte, VerificationClass> dctVerification = new Dictionary<byte, VerificationClass>();
        /// <summary>
        /// Columns are letter, stage, failure increment, success increment and a query listing old
        /// keys absent from the new table. Stage 0 expects 0 + 2 + 4 = 6; a failing table adds 10,
        /// 20 or 40 in place of its success value, so Addresses failing alone gives 10 + 2 + 4 =
        /// 16, the code shown to the user.
        /// </summary>
        string[,] strVerificationArray = {{"A", "0", "10", "0", "SELECT AddressID FROM Address WHERE AddressID NOT IN(SELECT AddressID FROM Addresses)",""}, 
                {"H", "0", "20", "2", "SELECT HouseID FROM Household WHERE HouseID NOT IN (SELECT HouseID FROM Households)",""}, 
                {"P", "0", "40", "4", "SELECT PersonID FROM Person WHERE PersonID NOT IN (SELECT PersonID FROM People)",""}};

        /// <summary>
        /// Keys built from upper-cased Line1, Line2, City and State plus "_" and the owner key; a
        /// repeat for the same owner marks the later address for deletion.
        /// </summary>
        Dictionary<string, AddressClassInfo> dctLook4DuplicateAddresses = new Dictionary<string, AddressClassInfo>();
        /// <summary>
        /// Keys built from area code, number and extension plus "_" and a link ID; a repeat is
        /// reported instead of written again.
        /// </summary>
        Dictionary<string, PhoneClassInfo> dctLook4DuplicatePhones = new Dictionary<string, PhoneClassInfo>();
        /// <summary>
        /// ID to a one-entry dictionary whose key 0 holds a copy of the field array with column 3
        /// set to the record's old value; later steps read these copies and, for IsPrimary, edit
        /// them.
        /// </summary>
        Dictionary<int, Dictionary<int, string[,]>> dctAddressDictionary = new Dictionary<int, Dictionary<int, string[,]>>();
        Dictionary<int, Dictionary<int, string[,]>> dctPersonDictionary = new Dictionary<int, Dictionary<int, string[,]>>();
        Dictionary<int, Dictionary<int, string[,]>> dctHouseholdDictionary = new Dictionary<int, Dictionary<int, string[,]>>();

        /// <summary>
        /// Column lists copied wholesale by Phase1_InsertRecordsIntoNewTables before any per-field
        /// mapping runs. DeliveryPoint is among the address columns, which is why its own mapping
        /// leaves a non-blank value untouched.
        /// </summary>
        string strPersonFieldsToInsert = "PersonID, HouseID, FirstName, MiddleName, LastName, NameSuffix, Salutation, Title, Sex, BirthDate, BirthPlace, EthnicOrigin, FathersName, MothersName, ContactMethod, IsMember, ReceivedBy, ReceivedDate, RemovedBy, RemovedDate, IsBaptized, BaptismDate, ChurchBackground, GradeNumber, EducationLevel,GraduationYear, MilitaryStatus, OccupationTitle, WorkShift, FamilyRelationship, MaritalStatus, WeddingDate, SpouseName, NumberOfChildren, ChildrenLiving, UserOption1, UserOption2, UserOption3, UserText1, UserText2, UserText3, UserDate1, UserDate2, UserDate3, ShowInUnite, SSUnitePushRequired, LastSSUnitePush,  NoteID, HasAttachment, PhotoFilename, PhotoDate, IsWebSyncRequired, DefaultImageSize, CreationDateTime, RevisionDateTime";
        string strHouseholdFieldsToInsert = "HouseID, MinistryGroup, PersonAssigned, Salutation, NewsletterMethod, EmailAddress, UserOption1, UserOption2, UserOption3, UserText1, UserText2, UserText3, UserDate1, UserDate2, UserDate3, NoteID, HasAttachment, PhotoFilename, PhotoDate, DefaultImageSize, CreationDateTime, RevisionDateTime";
        string strAddressFieldsToInsert = "AddressID,IsPrimary,DeliveryPoint, City, State,CarrierRoute, BeginDate, EndDate, IsRecurring, NoteID, MapPage, CreationDateTime, RevisionDateTime";
        /// <summary>
        /// Row indexes inside the field arrays, found by name at the start of the transfer; if a
        /// name is missing the index stays -1 and any array lookup with it throws.
        /// </summary>
        int iXRefIDPositionInAddressArray = -1;
        int iIsPrimaryPositionInAddressArray = -1;
        int iMinistryGroupPositionInHHArray = -1;
        int iPersonAssignedPositionInHHArray = -1;
        /// <summary>
        /// Processing codes stored as text in column 2 of the field arrays. Codes up to 99 are read
        /// from the old table per record and converted by
        /// CreateAppropriateSyntaxForFieldValueInSQL; code 100 marks a new column set once for the
        /// whole table to the default in column 3.
        /// </summary>
        const byte IDTYPE_PROCESSING = 0;
        const byte ONLY_NAME_CHANGE = 1;
        const byte COMBINE_WITH_ANOTHER_FIELD = 2;
        const byte PUT_INTO_NOTE_TABLE = 3;
        const byte TRUNCATE_FIELD_DP= 4;
        const byte COMPARE_TO_DP_FROM_POSTALCODE = 5;
        const byte INTO_HOUSEHOLDS_TABLE = 20;  
        const byte INTO_ADDRESSES_TABLE = 21;
        const byte INTO_PEOPLE_TABLE = 22;
        const byte SKIP_THIS_FIELD = 50;
        const byte NEW_FIELD_SET2DEFAULT_VALUE = 100;

        /// <summary>
        /// Row indexes into per-record arrays: household row 0 is Name, and person rows 29 and 30
        /// are FirstName and LastName. They must follow the row order of strHouseholdFieldsArray
        /// and strPersonFieldsArray.
        /// </summary>
        const int HH_ID_POSITION = 0;
        const int FIRST_NAME_POSITION = 29;
        const int LAST_NAME_POSITION = 30;
        const int HH_NAME_POSITION = 0;
        /// <summary>
        /// Column indexes of the field arrays: old name, new name, processing code, value (the
        /// default for code 100, the record's own value in per-record copies) and the type or
        /// combining hint.
        /// </summary>
        const int OLD_FIELDNAME_POS = 0;
        const int NEW_FIELDNAME_POS = 1;
        const int PROCESSING_INFO_POS = 2;
        const int VALUE_POS = 3;
        const int FURTHER_INFO_POS = 4;
        /// <summary>
        /// HouseType appears twice: once renamed to HouseholdType and once with code 0, which
        /// writes IDType = 1 for listed non-household types. MinistryGroup and PersonAssigned are
        /// read but skipped, so FillInMinistryAndPersonAssigned can copy them to People. The
        /// code-100 rows sit last, which UpdateTable and FillInDictionary rely on.
        /// </summary>
        string[,] strHouseholdFieldsArray = { {"Name","HouseholdName",ONLY_NAME_CHANGE.ToString(),"","S"}, 
            {"HouseType","HouseholdType",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"HouseType","HouseholdType",IDTYPE_PROCESSING.ToString(),"","S2Y_A"},
            {"Addressee1","LabelLine1",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"Addressee2","LabelLine2",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"Newsletter","SendNewsletter",ONLY_NAME_CHANGE.ToString(),"","B"},
            { "EmailAddressIsUnlisted","EmailAddressIsPrivate",ONLY_NAME_CHANGE.ToString(),"","B"},
            { "MinistryGroup",null,SKIP_THIS_FIELD.ToString(),"",null},            
            { "PersonAssigned",null,SKIP_THIS_FIELD.ToString(),"",null},
            { "PhotoDesc","PhotoDescription",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"","UserYesNo1",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"},
            {"","UserYesNo2",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"},
            {"","UserYesNo3",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"}};

        /// <summary>
        /// ZipCode, code 4, is split at its last space and the tail carried to DeliveryPoint, code
        /// 5, which must follow it. XRefID and IsPrimary are read for linking but not written back.
        /// </summary>
        string[,] strAddressFieldsArray = { {"Address1","Line1",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"Address2","Line2",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"ZipCode","PostalCode",TRUNCATE_FIELD_DP.ToString(),"","S"},
            {"DeliveryPoint","DeliveryPoint",COMPARE_TO_DP_FROM_POSTALCODE.ToString(),"","S"},
            {"CountryID","Country",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"CountyCode","NameOfCounty",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"Description","AddressDescription",ONLY_NAME_CHANGE.ToString(),"","S"},                          
            {"MapCol","MapColumn",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"XRefID",null,SKIP_THIS_FIELD.ToString(),"",null},
            { "IsPrimary",null,SKIP_THIS_FIELD.ToString(),"",null}};

        /// <summary>
        /// Type hints in column 4: S quoted text, B boolean as read, B_FL boolean inverted (listed
        /// becomes private), Y number as read, D a #date# literal, D2S a date written as quoted
        /// short-date text. "1ST|NA" stores a part and "FINAL|sep" joins it with the separator, so
        /// CellPhArea "317" and CellPhNumber "555-1234" become '317-555-1234'. HouseID must stay
        /// row 0, where dct_Person2HouseholdLinking reads it.
        /// </summary>
        string[,] strPersonFieldsArray = { {"HouseID",null,SKIP_THIS_FIELD.ToString(),"",null},
            {"Sequence","HouseholdPosition",ONLY_NAME_CHANGE.ToString(),"","Y"},
            {"Nickname","PreferredName",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"MaidenName","PriorSurname",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"EmailPersonal","PersonalEmailAddress",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"EmailPersonalIsUnlisted","PersonalEmailIsPrivate",ONLY_NAME_CHANGE.ToString(),"","B"},            
            {"MedicalAllergy","MedicalAllergyNoteID",PUT_INTO_NOTE_TABLE.ToString(),"",""},
            {"CellPhArea","",COMBINE_WITH_ANOTHER_FIELD.ToString(),"","1ST|NA"},
            {"CellPhNumber","CellPhone",COMBINE_WITH_ANOTHER_FIELD.ToString(),"","FINAL|-"},
            {"EmployerLine1","",COMBINE_WITH_ANOTHER_FIELD.ToString(),"","1ST|NA"},
            {"EmployerLine2","EmployerInformation",COMBINE_WITH_ANOTHER_FIELD.ToString(),"","FINAL|" + System.Environment.NewLine},
            {"CellPhCarrier","CellPhoneCarrier",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"MemberCode","MembershipCode",ONLY_NAME_CHANGE.ToString(),"","Y"},
            {"MemberParticipation","ChurchParticipation",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"IsConfirmed","IsChurchDefined1",ONLY_NAME_CHANGE.ToString(),"","B"},
            {"ConfirmationDate","ChurchDefined1Date",ONLY_NAME_CHANGE.ToString(),"","D2S"},
            {"IsFirstCommunion","IsChurchDefined2",ONLY_NAME_CHANGE.ToString(),"","B"},
            {"FirstCommunionDate","ChurchDefined2Date",ONLY_NAME_CHANGE.ToString(),"","D2S"},
            {"IsChurchUserDef3","IsChurchDefined3",ONLY_NAME_CHANGE.ToString(),"","B"},
            {"ChurchUserDate3","ChurchDefined3Date",ONLY_NAME_CHANGE.ToString(),"","D2S"},
            {"Register","RegisterNumber",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"SundaySchoolGrade","ChurchSchoolGrade",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"SundaySchoolSection","ChurchSchoolSection",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"SundaySchoolGradeNumber","ChurchSchoolGradeNumber",ONLY_NAME_CHANGE.ToString(),"","Y"},
            {"PhotoDesc","PhotoDescription",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"EmailWork","WorkEmailAddress",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"EmailWorkIsUnlisted","WorkEmailIsPrivate",ONLY_NAME_CHANGE.ToString(),"","B"},
            {"DateWidowed","WidowedDate",ONLY_NAME_CHANGE.ToString(),"","D"},
            {"CellPhIsListed","CellPhoneIsPrivate",ONLY_NAME_CHANGE.ToString(),"","B_FL"},
            {"FirstName","",SKIP_THIS_FIELD.ToString(),"",null},
            {"LastName","",SKIP_THIS_FIELD.ToString(),"",null},
            {"CurrentSchool","SchoolName",ONLY_NAME_CHANGE.ToString(),"","S"},
            {"CurrentGrade","SchoolGrade",ONLY_NAME_CHANGE.ToString(),"","S"}, 
            {"","UserYesNo1",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"},
            {"","UserYesNo2",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"},
            {"","UserYesNo3",NEW_FIELD_SET2DEFAULT_VALUE.ToString(),"false","B"} 
    };
        /// <summary>
        /// IDType 'P' fills PersonID and 'H' fills HouseID, the other becoming 0. Visit rows become
        /// completed touchpoints timed at Date plus Time, or midnight when Time is blank;
        /// VisitSchedule rows become planned ones built the same way from VisitDate and VisitTime,
        /// with NoteID 0.
        /// </summary>
        string strTouchpointsInsertSQL_Command = "INSERT INTO Touchpoints SELECT * FROM " +
                "(SELECT IIF(IDType='P',ID,0) AS PersonID, IIF(IDType= 'H', ID,0) AS HouseID, CreationDateTIme, RevisionDateTime, NoteID, Date +  "+
                    "IIF(LEN(TRIM(Time))>0,Time, #00:00:00#) AS CompletedDateTime, NULL AS PlannedDateTime, Type AS TouchpointCategory, VisitedBy AS TouchPointBy, " +
                    "Summary AS TouchpointSummary FROM Visit UNION ALL " +
                "SELECT IIF(IDType= 'P', ID,0) AS PersonID, IIF(IDType = 'H', ID, 0) AS HouseID, CreationDateTIme, RevisionDateTime, 0 AS NoteID, NULL AS CompletedDateTime, " +
                    "VisitDate +  IIF(LEN(TRIM(VisitTime))>0,VisitTime, #00:00:00#) AS PlannedDateTime, VisitType AS TouchpointCategory, VisitedBy AS TouchPointBy, " +
                    "VisitSummary AS TouchpointSummary FROM VisitSchedule)";
        

        /// <summary>
        /// The transfer runs on the thread that shows this form, so between message boxes it
        /// repaints only through the explicit Refresh calls.
        /// </summary>
        frmStatusAndProgressBar mfrmDisplayStatus = new frmStatusAndProgressBar();
        ConcurrentDictionary<byte, string> cdctForProgressBarLocation = new ConcurrentDictionary<byte, string>();
        bool bolErrorInInsertUpdateQuery = false;
        /// <summary>
        /// AddressIDs removed near the end: empty, duplicate, surplus and orphan addresses.
        /// Verification excuses these IDs when missing from Addresses, and phones tied to them are
        /// routed to notes.
        /// </summary>
        List<int> lstDeleteAddresses = new List<int>();
        /// <summary>
        /// XRefIDs whose AddressPhoneXRef IDType is neither H nor P; FillInDictionary skips their
        /// addresses.
        /// </summary>
        List<int> lstDoNotUseTheseXRefIDs = new List<int>();

        int _intInsertTableFlag = 0;
        bool _bolAbort_Program = false;
        bool _bolProblemsFound = false;
        /// <summary>
        /// Text later written to UnresolvableIssues.TXT beside the database.
        /// </summary>
        StringBuilder sbUnresolvableIssues = new StringBuilder();
        string strDatabaseName;
        string strDatabasePath;
        /// <summary>
        /// Result of the transfer: 1 when verification passes, 0 on failure, 23 after a user abort.
        /// </summary>
        public byte bytStatusOfTransfer;
        /// <summary>
        /// Failure counters for SQL commands; the consecutive count resets on each success. With
        /// the limits below, the fourth consecutive failure or the eleventh overall offers the user
        /// a Yes/No choice to abort.
        /// </summary>
        int intTotalErrorCount = 0;
        int intConsectiveErrorsCount = 0;
        const int CONSECUTIVE_ERRORS_BEFORE_MESSAGE2ALLOW_STOPPING = 3;
        const int TOTAL_ERRORS_BEFORE_MESSAGE2ALLOW_STOPPING = 10;

        /// <summary>
        /// Latching flag: assigning false is ignored, so "bolProblemsFound = step()" keeps any
        /// earlier true and acts as an OR across the steps.
        /// </summary>
        public bool bolProblemsFound
        {
            get { return _bolProblemsFound; }
            set 
            {
                if (value)
                {
                    _bolProblemsFound = true;
                } 
            }
        }
        #endregion

        #region METHOD(S)
        /// <summary>
        /// Closes the status window and always returns true.
        /// </summary>
        public bool StartClosingFormDown()
        {
            CloseFormDown();

            return true;
        }
        public void CloseFormDown()
        {
            mfrmDisplayStatus.Close();
        }
        /// <summary>
        /// Runs the whole transfer on the caller's thread and returns bytStatusOfTransfer. The file
        /// is zipped before any change, then blanks in the old tables are nulled; only if that
        /// raised no SQL error are rows copied and the later steps run, in the order shown, because
        /// each reads dictionaries that earlier steps fill.
        /// </summary>
        public byte TransferData2NewTableStructure(string strDatabaseNameAndPath)
        {
            mfrmDisplayStatus.Show();
            System.Threading.Thread.Sleep(1000);
            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 0;
            
            UpdateProgressBarAndDisplayCurrentStatus("Backing up database...");
            
            // The backup zip is written into the database's folder before anything is changed.
            ZipProcedure(strDatabaseNameAndPath);

            tcClass = new Temp_Class(strDatabaseNameAndPath);

            UpdateProgressBarAndDisplayCurrentStatus("Running...");
            
            // Finds the rows of XRefID, IsPrimary, MinistryGroup and PersonAssigned by name so
            // later steps can index per-record arrays without fixed numbers.
            for (int i = strAddressFieldsArray.GetLength(0) - 1; i > -1; i--)
            {
                if (strAddressFieldsArray[i, OLD_FIELDNAME_POS] == "XRefID")
                {
                    iXRefIDPositionInAddressArray = i;
                    continue;
                }
                if (strAddressFieldsArray[i, OLD_FIELDNAME_POS] == "IsPrimary")
                {
                    iIsPrimaryPositionInAddressArray = i;
                    continue;
                }
            }
            for (int i = 0; i < strHouseholdFieldsArray.GetLength(0); i++)
            {
                if (strHouseholdFieldsArray[i, OLD_FIELDNAME_POS] == "MinistryGroup")
                {
                    iMinistryGroupPositionInHHArray = i;
                    continue;
                }
                if (strHouseholdFieldsArray[i, OLD_FIELDNAME_POS] == "PersonAssigned")
                {
                    iPersonAssignedPositionInHHArray = i;
                    continue;
                }
            }
            UpdateProgressBarAndDisplayCurrentStatus("Updating data prior to transfer...");


            // Both parts come from splitting at the last backslash: C:\Data\church.mdb gives
            // church.mdb and C:\Data; the path is where the text files are written.
            strDatabaseName = CombineOrSplitApartPaths(strDatabaseNameAndPath, null, RETURN_FILENAME_OR_SECOND_PART);
            strDatabasePath = CombineOrSplitApartPaths(strDatabaseNameAndPath, null, RETURN_PATH_OR_FIRST_PART);
            using (OleDbConnection cnn = new OleDbConnection(Temp_Class.BuildAccessMDBConnectionString(strDatabaseNameAndPath)))
            {
                try
                {
                    cnn.Open();
                    // PrepFieldsForDataTransfer returns true when any of its UPDATEs failed; that,
                    // or a failure to open, stops the transfer before any row is copied and leaves
                    // the status at 0.
                    bolProblemsFound = PrepFieldsForDataTransfer(cnn);
                }
                catch (Exception e)
                {
                    bolProblemsFound = true;
                }
                if (!bolProblemsFound)
                {
                    int i = -1;
                    // The OperationCanceledException raised after a user abort is swallowed here,
                    // so the status checks below decide what happens.
                    try { i = Phase1_InsertRecordsIntoNewTables(cnn); } catch (OperationCanceledException) { }
                    // A user who stopped the transfer leaves the status at 23, which the end reports.
                    if (bolAbort_Program) { }
                    else if (i < 0)
                    {
                        // A negative total means at least one INSERT failed; the total itself is
                        // shown in the message.
                        MessageBox.Show("Failed inserting data (904).  Aborting process! (" + i.ToString() + ")");
                        bytStatusOfTransfer = System.Convert.ToByte(0);
                    }
                    else
                    {
                        try
                        {
                            // Must come first: FillInDictionary("Address") filters on the XRefID
                            // maps and the banned XRefID list built here.
                            FillInCrossReferenceDictionaries(cnn);

                            UpdateProgressBarAndDisplayCurrentStatus("Filling in first set of dictionaries...");
                            
                            UpdateProgressBarAndDisplayCurrentStatus("Filling in second set of dictionaries...");
                            // Households are read before People and Addresses because later
                            // messages and notes look household names up in
                            // dctHouseholdDictionary.
                            dctHouseholdDictionary = FillInDictionary("Household", "HouseID", strHouseholdFieldsArray, "Households", cnn);
                            UpdateTable("HouseID", "Households", dctHouseholdDictionary, cnn);
                            UpdateProgressBarAndDisplayCurrentStatus("Updating Households table...");
                            
                            // Reading People also fills dct_Person2HouseholdLinking, which
                            // FillInMinistryAndPersonAssigned and InsertOtherContactInfoFound
                            // need.
                            dctPersonDictionary = FillInDictionary("Person", "PersonID", strPersonFieldsArray, "People", cnn);
                            UpdateTable("PersonID", "People", dctPersonDictionary, cnn);
                            UpdateProgressBarAndDisplayCurrentStatus("Updating People table...");

                            // Addresses with unknown XRefIDs are queued for deletion while being
                            // read; the PhoneID-to-AddressID map is built right after so phone
                            // routing can find each phone's address row.
                            dctAddressDictionary = FillInDictionary("Address", "AddressID", strAddressFieldsArray, "Addresses", cnn);
                            UpdateTable("AddressID", "Addresses", dctAddressDictionary, cnn);
                            FillInPhoneID_AddressID_Dictionary(cnn);
                            UpdateProgressBarAndDisplayCurrentStatus("Updating Addresses table...");

                            // Sets SourceHouseID or SourcePersonID on each kept address and
                            // chooses one primary per household; PopulateAddressesInHH_PeopleTable
                            // selects rows by those columns, so this must precede it.
                            bolProblemsFound = FillInPIDandHHIDnAddresses(cnn);
                            
                            UpdateProgressBarAndDisplayCurrentStatus("Working with setting up addresses...");

                            UpdateProgressBarAndDisplayCurrentStatus("Updating Household table with new fields...");
                            // Copies household MinistryGroup and PersonAssigned, which Households
                            // never received, onto each member's People row.
                            FillInMinistryAndPersonAssigned(cnn);
                            
                            // Must run before the phones: it adds duplicate and surplus addresses
                            // to lstDeleteAddresses, and phones on those addresses are then routed
                            // to notes.
                            bolProblemsFound = PopulateAddressesInHH_PeopleTable(cnn);
                            
                            UpdateProgressBarAndDisplayCurrentStatus("Converting addresses into Household table...");
                            
                            // Adds further text to dctOtherNotes2Insert4HH and
                            // dctOtherNotes2Insert4Person, so it must precede
                            // InsertOtherContactInfoFound.
                            bolProblemsFound = PopulatePhoneNumbersInHH_PeopleTables(cnn);    


                            UpdateProgressBarAndDisplayCurrentStatus("Converting phone numbers into Addresses table...");

                            UpdateProgressBarAndDisplayCurrentStatus("Bringing in Other Contact Info for People...");
                            InsertOtherContactInfoFound(cnn);
                            // Deletes happen after every step that looks addresses up and before
                            // verification, which excuses exactly these IDs.
                            DeleteDuplicateAddressesAndThoseOtherContactAddresses(cnn);
                            ExceptionAndErrorReporting(cnn);
                            // Runs after all writes, since each step replaced ' with ’ to keep its
                            // quoted SQL literals intact.
                            Phase6ReplaceTickWithSingleQuote(cnn); //replace ' back into tables                    
                            // Touches every household-owned row whose IsPrimary is true in the
                            // table, including fallback primaries set above.
                            EnsureAllBeginEndDates4PrimaryHH_AreCorrect(cnn);
                            UpdateProgressBarAndDisplayCurrentStatus("Finished with converting...Now verifying...");
                            // Stepping to 100, down to 99 and back to 100 makes the Windows
                            // progress bar draw the full value at once instead of animating toward
                            // it; the bar is then reset for the verification stage.
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 100;
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 99;
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 100;
                            System.Threading.Thread.Sleep(200);
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 0;
                            UpdateProgressBarAndDisplayCurrentStatus("Verifying Primary keys transferred successfully...");
                            
                            bool bolTransition = false;

                            // VerificationRoutine gives 1 or 0 and leaves bolTransition false, so
                            // problems latched by earlier steps are what can still turn a passing
                            // result into 0 below.
                            bytStatusOfTransfer = VerificationRoutine(cnn, ref bolTransition);
                            bolProblemsFound = bolTransition;

                            if (bolProblemsFound)
                            {
                                bytStatusOfTransfer = 0;
                            }
                            UpdateProgressBarAndDisplayCurrentStatus("Finished verifying...");
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 100;
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 99;
                            mfrmDisplayStatus.pbForDisplayingTransferOfData.Value = 100;
                        }
                        catch (Exception e)
                        {
                            // After a user abort, the cancellation raised by a later step lands
                            // here and no extra message is shown.
                            if (!bolAbort_Program)
                            {
                                MessageBox.Show(e.Message + "(906)");
                            }
                        }
                    }
                }
            }
            // Status 23 gets the cancellation message and 0 the failure message; 1 shows nothing.
            if (bytStatusOfTransfer != 1)
            {
                if (bolAbort_Program)
                {
                    System.Windows.Forms.MessageBox.Show("Due to errors, you have cancelled the process! Please contact WELVANIX support for further assistance.", "Process cancelled!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                } 
                else if (bytStatusOfTransfer == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Transfer failed! Please contact WELVANIX support for further assistance.", "Transfer failed!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            return bytStatusOfTransfer;
        }
        void RemoveOldTables()
        {
        }
        /// <summary>
        /// Sums the points each check adds per stage and passes only when the total equals the
        /// expected total from SetUpVerificationDictionary; on a mismatch the summed total is shown
        /// as the failure code.
        /// </summary>
        byte VerificationRoutine(OleDbConnection cnn, ref bool bolProblesFound)
        {
            int[] iTotalPossibleCountForStages = SetUpVerificationDictionary();
            int[] iTotalCountForStages = new int[iTotalPossibleCountForStages.Count()];

            //Initialize the counters...
            for(int iCount = 0; iCount < iTotalPossibleCountForStages.Count(); iCount++)
            {
                iTotalCountForStages[iCount] = 0;
            }

            int iAllPossibleTotalCount = 0;
            int iAllTotalCount = 0;
            byte bytTempReturnValue = 0;
            
            // Only stage 0 entries are checked; entries of any other stage add nothing to the
            // counters.
            foreach (var kvpTemp in dctVerification)
            {
                switch (kvpTemp.Value.bytStage)
                {
                    case 0:
                        CheckOnPrimaryKeysExistenceInTables(kvpTemp, ref iTotalCountForStages[kvpTemp.Value.bytStage], cnn);
                        break;
                    default:
                        break;
                }
            }

            for (int iCount = 0; iCount < iTotalPossibleCountForStages.Count(); iCount++)
            {
                iAllTotalCount += iTotalCountForStages[iCount];
                iAllPossibleTotalCount += iTotalPossibleCountForStages[iCount];
            }
            // Any failed table adds more than its success value, so the totals match only when
            // every check passed.
            if (iAllTotalCount == iAllPossibleTotalCount)
            {
                bytTempReturnValue = 1;
            }
            else
            {
                bytTempReturnValue = 0;
                MessageBox.Show("Failure code for verifying tables is " + iAllTotalCount.ToString());
            }
            return bytTempReturnValue;

        }
        /// <summary>
        /// Builds dctVerification from strVerificationArray and returns the expected points per
        /// stage. The returned array has one slot, so an entry with stage 1 or more would throw
        /// IndexOutOfRangeException, which the catch reports in a message.
        /// </summary>
        int[] SetUpVerificationDictionary()
        {
            int[] iTemp = new int[1];
            try
            {
                for (int i = 0; i < strVerificationArray.GetLength(0); i++)
                {
                    VerificationClass vcTemp = new VerificationClass();
                    vcTemp.bolSuccessFlag = true;
                    byte bytTempKey = Convert.ToByte(Convert.ToChar(strVerificationArray[i, OLD_FIELDNAME_POS]));
                    vcTemp.bytStage = Convert.ToByte(strVerificationArray[i, NEW_FIELDNAME_POS]);
                    vcTemp.iFailureIncrementor = Convert.ToInt16(strVerificationArray[i, PROCESSING_INFO_POS]);
                    vcTemp.iSuccessIncrementor = Convert.ToInt16(strVerificationArray[i, VALUE_POS]);
                    vcTemp.sSQL = strVerificationArray[i, FURTHER_INFO_POS];
                    dctVerification.Add(bytTempKey, vcTemp);

                    // Each entry's success increment is added to its stage's expected total,
                    // giving 6 for stage 0.
                    iTemp[vcTemp.bytStage] += vcTemp.iSuccessIncrementor;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return iTemp;
        }
        /// <summary>
        /// Runs the entry's query, which lists primary keys present in the old table but missing
        /// from the new one. Any such key fails the entry, except AddressIDs queued in
        /// lstDeleteAddresses; the entry's failure or success increment is then added to intStatus
        /// through the ref. The return tells whether the query produced rows.
        /// </summary>
        bool CheckOnPrimaryKeysExistenceInTables(KeyValuePair<byte,VerificationClass> kvpTemp, ref int intStatus, OleDbConnection cnn)
        {
            byte bytA = Convert.ToByte('A');
            bool bolReturnValue = false;
            bool bolProblemsFound = false;
            using (System.Data.OleDb.OleDbDataReader rdrTemp = GetData(kvpTemp.Value.sSQL, ref bolReturnValue, cnn))
            {
                if (bolReturnValue)
                {
                    while (rdrTemp.Read())
                    {
                        int intPrimaryKey = Convert.ToInt32(rdrTemp[0].ToString());
                        if (bytA == kvpTemp.Key && lstDeleteAddresses.Contains(intPrimaryKey))
                        {
                            //Addresses that were deleted on purpose are allowed to be missing
                        }
                        else
                        {
                            if (bytA == kvpTemp.Key)
                            {
                                MessageBox.Show("Missing AddressID " + intPrimaryKey.ToString());
                                kvpTemp.Value.bolSuccessFlag = false;
                                bolProblemsFound = true;
                            }
                            else
                            {
                                kvpTemp.Value.bolSuccessFlag = false;
                                bolProblemsFound = true;
                            }
                        }
                    }
                }
                if (bolProblemsFound)
                {
                    intStatus += kvpTemp.Value.iFailureIncrementor;
                }
                else
                {
                    intStatus += kvpTemp.Value.iSuccessIncrementor;
                }
                
            }
            return bolReturnValue;
        }
        /// <summary>
        /// FillInPIDandHHIDnAddresses set SourceHouseID on household-owned addresses and cleared
        /// IsPrimary on person-owned ones, so this reaches household primaries.
        /// </summary>
        void EnsureAllBeginEndDates4PrimaryHH_AreCorrect(OleDbConnection cnn)
        {
            string sqlTemp = "UPDATE Addresses SET BeginDate = #01/01/0100#, EndDate = #12/31/9999# WHERE SourceHouseID > 0 AND IsPrimary";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(sqlTemp, cnn);
        }
        /// <summary>
        /// Joins Phone and Address on XRefID; when an XRefID links a phone to several addresses,
        /// the first pair read wins and later ones are ignored.
        /// </summary>
        void FillInPhoneID_AddressID_Dictionary(OleDbConnection cnn)
        {
            string strTemp = "SELECT DISTINCT PhoneID, AddressID FROM Phone, Address WHERE Phone.XRefID = Address.XRefID";
            bool bolNoRecords = false;
            using (System.Data.OleDb.OleDbDataReader rdr = GetData(strTemp, ref bolNoRecords, cnn))
            {
                if (bolNoRecords)
                {
                    while (rdr.Read())
                    {
                        int intPhoneID = System.Convert.ToInt32(rdr["PhoneID"].ToString());
                        int intAddressID = System.Convert.ToInt32(rdr["AddressID"].ToString());
                        if (!dctPhoneID2AddressID.ContainsKey(intPhoneID)) dctPhoneID2AddressID.Add(intPhoneID, intAddressID);
                    }
                    rdr.Close();
                }
            }
        }
        /// <summary>
        /// Writes the collected text to UnresolvableIssues.TXT in the database folder, replacing
        /// any file of that name, then inserts one ExceptionReporting row per collected item.
        /// </summary>
        void ExceptionAndErrorReporting(OleDbConnection cnn)
        {
            #region UNRESOLVED ISSUES REPORTING - FROM STRINGBUILDER

            if (sbUnresolvableIssues.Length > 0)
            {
                StreamWriter srwreader = new StreamWriter(CombineOrSplitApartPaths(strDatabasePath, "UnresolvableIssues.TXT", RETURN_PATH_OR_FIRST_PART));
                srwreader.WriteLine(sbUnresolvableIssues.ToString());
                srwreader.Close();
            }

            #endregion

            #region EXCEPTION REPORTING FROM DICTIONARY
            if (dctExceptionReporting.Count > 0)
            {
                foreach (KeyValuePair<string, ExceptionReportingClass> kvpTemp in dctExceptionReporting)
                {
                    using (OleDbCommand commandTemp = new OleDbCommand())
                    {
                        commandTemp.Connection = cnn;
                        // OLE DB binds these placeholders by position, not by name, so the
                        // AddRange order must match the VALUES list.
                        commandTemp.CommandText = "INSERT INTO ExceptionReporting (Status, Issues, Notes, MainKey, NonPrimaryKey) "
                            + " VALUES(@sStatus, @sIssue, @mNotes, @sKey, @sNPK)";
                        commandTemp.Parameters.AddRange(new OleDbParameter[]{
                            new OleDbParameter("@sStatus",kvpTemp.Value.sStatus),
                            new OleDbParameter("@sIssue",kvpTemp.Value.sIssue),
                            new OleDbParameter("@mNotes",kvpTemp.Value.sNotes),
                            new OleDbParameter("@sKey",kvpTemp.Key),
                            new OleDbParameter("@sNPK",kvpTemp.Value.sPrimaryKey)
                        });
                        commandTemp.ExecuteNonQuery();
                    }
                }
            }
        #endregion
        }
        /// <summary>
        /// Issues one DELETE per queued AddressID; an ID queued twice is deleted on its first pass,
        /// and the second finds no row and logs nothing.
        /// </summary>
        void DeleteDuplicateAddressesAndThoseOtherContactAddresses(OleDbConnection cnn)
        {
            if (lstDeleteAddresses.Count > 0)
            {
                foreach (int iID in lstDeleteAddresses)
                {
                    string sqlTemp = "DELETE FROM Addresses WHERE AddressID = " + iID.ToString();
                    if (InsertOrUpdateRecordsIntoOrUpdateNewTables(sqlTemp, cnn) == 1)
                        sbUnresolvableIssues.Append("Deleted address id " + iID.ToString() + " from the Addresses table because it is a duplicate address or exceeds number of addresses!" + System.Environment.NewLine);
                }
            }
        }
        /// <summary>
        /// Folds each person's gathered text into its household's, then writes each household's
        /// text to a diagnostic file and to a new Note row linked through
        /// Households.OtherContactInfo.
        /// </summary>
        void InsertOtherContactInfoFound(OleDbConnection cnn)
        {
            #region COMBINE TWO DICTIONARIES
            if (dctOtherNotes2Insert4Person.Count > 0)
            {
                foreach (KeyValuePair<int, OtherContactInfoClass> kvpTemp in dctOtherNotes2Insert4Person)
                {
                    // The indexer throws if the person was not read from the Person table. Texts
                    // are appended without a separator; each gathered text already ends with a
                    // line break.
                    int iHouseholdID = dct_Person2HouseholdLinking[kvpTemp.Key];
                    if (dctOtherNotes2Insert4HH.ContainsKey(iHouseholdID))
                    {
                        dctOtherNotes2Insert4HH[iHouseholdID].sText2InsertIntoNotes += kvpTemp.Value.sText2InsertIntoNotes;
                    }
                    else
                    {
                        OtherContactInfoClass ocInfo = new OtherContactInfoClass();
                        ocInfo.sText2InsertIntoNotes = kvpTemp.Value.sText2InsertIntoNotes;
                        dctOtherNotes2Insert4HH.Add(iHouseholdID, ocInfo);
                    }
                }
            }
            #endregion
            UpdateProgressBarAndDisplayCurrentStatus("Bringing in Other Contact Info for Households...");
            if (dctOtherNotes2Insert4HH.Count > 0)
            {
                // The writer is closed even when a database call below throws.
                using (StreamWriter srwreader = new StreamWriter(CombineOrSplitApartPaths(strDatabasePath, "OtherContactInfoTest.TXT", RETURN_PATH_OR_FIRST_PART)))
                foreach (KeyValuePair<int, OtherContactInfoClass> kvpTemp in dctOtherNotes2Insert4HH)
                {
                    string sCombined;
                    string sI = "";
                    string sTemp = kvpTemp.Value.sText2InsertIntoNotes;
                    int iID = -1;
                    string sID;
                    try
                    {
                        // The primary AddressID only labels the diagnostic line; a household
                        // without one prints None.
                        iID = dct_HH_Link2AddressIDForPrimaryAddress[kvpTemp.Key];
                        sID = iID.ToString();
                    }
                    catch
                    {
                        sID = "None";
                    }

                    string sTemp2 = "Household ID: " + kvpTemp.Key.ToString() + "\tAddressID: " + sID;

                    srwreader.WriteLine(sTemp2);
                    srwreader.WriteLine(sTemp);

                    // The note text goes through Temp_Class.EncryptDecryptText with the database
                    // GUID and gets the same prefix as other notes written here; the diagnostic
                    // file above holds the text before conversion.
                    sCombined = Temp_Class.EncryptDecryptText(tcClass.DatabaseGuid, 69, sTemp, ref sI);
                    sCombined = "*1869*" + sCombined;

                    // The new NoteID becomes the household's OtherContactInfo value; exactly one
                    // Households row should match the HouseID.
                    int iNoteID = InsertNoteIntoNotesTable(sCombined, cnn);
                    string sqlTemp = "UPDATE Households SET OtherContactInfo = " + iNoteID.ToString() + " WHERE HouseID = " + kvpTemp.Key.ToString();
                    int iResult = InsertOrUpdateRecordsIntoOrUpdateNewTables(sqlTemp, cnn);
                    if(iResult != 1)
                    {
                        string strToShow = (iResult > 1) ? iResult.ToString() + " records " : "no records ";
                        MessageBox.Show("Only one record should have been updated; however, " + strToShow + "were updated! (001)");
                    }
                }
            }
        }
        /// <summary>
        /// Restores ' where earlier steps stored ’. For each listed table it reads the schema,
        /// takes text columns wider than one character, and for every value containing ’ updates
        /// all rows of that column holding that exact value.
        /// </summary>
        void Phase6ReplaceTickWithSingleQuote(OleDbConnection cnn)
        {
            //Place any single quotes back-in place where a tick mark was inserted
            string[] sTables = strTables2CheckForChar146.Split(new char[] { '|' });
            char cTick = Convert.ToChar("'");
            for (int iCount = 0; iCount < sTables.Count(); iCount++)
            {
                UpdateProgressBarAndDisplayCurrentStatus("Updating table " + sTables[iCount] + " with single quote...");

                // WHERE 1 = 0 returns no rows but a full schema for GetSchemaTable.
                string strTemp = "SELECT * FROM " + sTables[iCount] + " WHERE 1 = 0;";
                bool bolRecordsPresent = false;
                using (OleDbDataReader rdr = GetData(strTemp, ref bolRecordsPresent, cnn))
                {
                    using (DataTable dtTemp = rdr.GetSchemaTable())
                    {

                        string sList = "";

                        List<string> ltColumnNames = new List<string>();
                        //For each row of schema info for field, extract Name, Type, and Size.
                        foreach (DataRow myField in dtTemp.Rows)
                        {
                            // One-character text columns are left out of the scan.
                            if (myField.Field<Type>("DataType").ToString().ToUpper() == "SYSTEM.STRING" && myField.Field<int>("ColumnSize") > 1)
                            {
                                ltColumnNames.Add(myField.Field<string>("ColumnName"));
                                if (sList.Length == 0)
                                {
                                    sList = myField.Field<string>("ColumnName");
                                }
                                else
                                {
                                    sList = sList + ", " + myField.Field<string>("ColumnName");
                                }
                            }
                        }
                        strTemp = "SELECT " + sList + " FROM " + sTables[iCount];

                        using (OleDbDataReader rdr1 = GetData(strTemp, ref bolRecordsPresent, cnn))
                        {
                            if (bolRecordsPresent)
                            {
                                while (rdr1.Read())
                                {
                                    foreach (string sTemp in ltColumnNames)
                                    {
                                        if (rdr1[sTemp].ToString().IndexOf('’') > -1)
                                        {
                                            string sOldValue = rdr1[sTemp].ToString();
                                            string sNewValue = sOldValue.Replace('’', cTick);
                                            // The UPDATE matches by value rather than key, so one
                                            // statement fixes every row sharing that text; later
                                            // rows with the same old value then match nothing.
                                            // Both values go in as parameters, so the restored '
                                            // needs no escaping.
                                            strTemp = "UPDATE " + sTables[iCount] + " SET " + sTemp + " = @pValueWithSingleQuote WHERE " + sTemp + " = @pOldValue";
                                            using (System.Data.OleDb.OleDbCommand rdrTemp = new OleDbCommand(strTemp, cnn))
                                            {
                                                rdrTemp.Parameters.Add(new OleDbParameter("@pValueWithSingleQuote", sNewValue));
                                                rdrTemp.Parameters.Add(new OleDbParameter("@pOldValue", sOldValue));
                                                rdrTemp.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Bulk-copies the old tables into the new ones in this order, each with its own failure
        /// flag, and returns the total kept by intInsertTableFlag; a user abort ends it with
        /// OperationCanceledException instead.
        /// </summary>
        int Phase1_InsertRecordsIntoNewTables(OleDbConnection cnnTemp)
        {
            string strTemp = "INSERT INTO Households SELECT " + strHouseholdFieldsToInsert + " FROM Household";
            UpdateProgressBarAndDisplayCurrentStatus("Inserting Households...");
            intInsertTableFlag = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp, -5);
            strTemp = "INSERT INTO People SELECT " + strPersonFieldsToInsert + " FROM Person";
            UpdateProgressBarAndDisplayCurrentStatus("Inserting People...");
            intInsertTableFlag = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp, -50);
            strTemp = "INSERT INTO Addresses SELECT " + strAddressFieldsToInsert + " FROM Address";
            UpdateProgressBarAndDisplayCurrentStatus("Inserting Addresses...");
            intInsertTableFlag = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp, -114);
            strTemp = strTouchpointsInsertSQL_Command;
            UpdateProgressBarAndDisplayCurrentStatus("Inserting Visits...");
            intInsertTableFlag = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp, -500);

            return intInsertTableFlag;
        }
        /// <summary>
        /// Advances the bar five points per call; ProgressBar.Increment stops at Maximum, so after
        /// enough calls the bar stays full while the label keeps changing.
        /// </summary>
        void UpdateProgressBarAndDisplayCurrentStatus(string strMessage)
        {
            mfrmDisplayStatus.pbForDisplayingTransferOfData.Increment(5);
            mfrmDisplayStatus.Refresh();
            mfrmDisplayStatus.pbForDisplayingTransferOfData.Refresh();
            mfrmDisplayStatus.lblForDisplayingTransferOfData.Text = strMessage;
            mfrmDisplayStatus.lblForDisplayingTransferOfData.Refresh();
        }
        /// <summary>
        /// Places each phone, grouped by XRefID, into Phone1 to Phone3 of its address row, the
        /// WorkPhone columns of a person, the owner's gathered notes, or exception reports. A
        /// person's first work phone goes to People; other phones need a live address row and a
        /// free slot, and Phone1 is kept for PRIMARY-type numbers. An exception skips the rest of
        /// that XRefID's phones after a message. The returned flag stays false.
        /// </summary>
        bool PopulatePhoneNumbersInHH_PeopleTables(OleDbConnection cnn)
        {
            bool bolTemp = false;

            foreach (KeyValuePair<int, int> kvpXRef in dctXRefCrossRefDictionaryForPhones)
            {
                bool bolWorkPhoneImported = false;
                // Target columns carry over between phones of one XRefID; the slot choice below
                // reassigns them except in the unresolved branch, where the previous choice
                // remains.
                string strUpdate = "Phone1";
                string strUpdatePrivate = "Phone1IsPrivate";
                string strUpdateDescr = "Phone1Description";
                int intPhoneIDFillInLater= -1;

                // Descending Type order puts "WORK" ahead of "PRIMARY" and "PRIMARY" ahead of
                // "HOME", so a person's work phones and then primary phones are met first; ties
                // fall to descending Description and NoteID.
                string strTemp = "SELECT * FROM Phone WHERE XRefID = " + kvpXRef.Key.ToString() + " ORDER BY Type DESC, Description DESC, NoteID DESC";

                try
                {
                    int iPersonHouseID = -1;
                    iPersonHouseID = kvpXRef.Value;

                    bool bolRecordsPresent = false;
                    using (OleDbDataReader rdrPhone = GetData(strTemp, ref bolRecordsPresent, cnn))
                    {
                        if (bolRecordsPresent)
                        {
                            // Slot flags are per XRefID. They turn false one at a time as
                            // UpdatePhoneNumberInAddressRecord fills slots, or all at once when
                            // the phone's address is missing or queued for deletion, which sends
                            // this phone and later ones to notes.
                            bool bolPhone1IsEmpty = true;
                            bool bolPhone2IsEmpty = true;
                            bool bolPhone3IsEmpty = true;
                            
                            while (rdrPhone.Read())
                            {
                                intPhoneIDFillInLater = Convert.ToInt32(rdrPhone["PhoneID"].ToString());
                                int intAddressID = -1;
                                //Get the description and possible attached note that goes with the description
                                string strDescriptionLevel = rdrPhone["Type"].ToString().ToUpper().Trim();
                                // A person's WORK phone is not tied to an address; -2 marks that.
                                if (iPersonHouseID <HH_TABLE_ADDITION_NUMBER && strDescriptionLevel == "WORK")
                                {
                                    intAddressID = -2;
                                }
                                else
                                {
                                    try
                                    {
                                        // A phone absent from dctPhoneID2AddressID makes the
                                        // indexer throw, which the catch below handles.
                                        intAddressID = dctPhoneID2AddressID[intPhoneIDFillInLater];
                                        if (lstDeleteAddresses.Contains(intAddressID))
                                        {
                                            bolPhone1IsEmpty = false;
                                            bolPhone2IsEmpty = false;
                                            bolPhone3IsEmpty = false;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A phone whose XRefID joins to no address has no row to
                                        // go on, so, as for a deleted address, all three slots are
                                        // marked full and the number goes to the notes.
                                        bolPhone1IsEmpty = false;
                                        bolPhone2IsEmpty = false;
                                        bolPhone3IsEmpty = false;
                                    }
                                }
                                // Strips an x or X prefix and then one following : or -, so
                                // "x:123" and "X-45" become "123" and "45".
                                string strExtension = rdrPhone["Extension"].ToString().Trim();
                                if (strExtension.ToUpper().StartsWith("X"))
                                {
                                    strExtension = strExtension.Substring(1);
                                    if (strExtension.StartsWith(":") || strExtension.StartsWith("-")) strExtension = strExtension.Substring(1);
                                }
                                // A blank description becomes two spaces, which
                                // GetNoteAndCombineWithDescription treats as blank, so a note
                                // replaces it. Apostrophes become ’ so the text can sit inside a
                                // quoted SQL literal.
                                string strDescription = (rdrPhone["Description"].ToString().Length > 0 ? rdrPhone["Description"].ToString() : "  ");
                                strDescription = GetNoteAndCombineWithDescription(rdrPhone, strDescription, cnn);
                                char cTickTemp = Convert.ToChar("'");
                                if (strDescription.Contains(cTickTemp))
                                    strDescription = strDescription.Replace(cTickTemp, '’');
                                // The full text is kept for notes, while the column copy is cut to
                                // 255 characters.
                                string strDescriptionWillBeTruncated = strDescription;
                                if (strDescription.Trim().Length > 255) strDescription = strDescription.Substring(0, 255);
                                // PRIMARY phones take Phone1, then Phone2, Phone3, then notes;
                                // other types skip Phone1. A PRIMARY phone followed by two HOME
                                // phones fills Phone1, Phone2 and Phone3 when each write succeeds,
                                // and a third HOME phone goes to notes.
                                if (bolPhone1IsEmpty && strDescriptionLevel == "PRIMARY")
                                {
                                    strUpdate = "Phone1";
                                    strUpdatePrivate = "Phone1IsPrivate";
                                    strUpdateDescr = "Phone1Description";
                                }
                                else if (strDescriptionLevel == "PRIMARY")
                                {
                                    if (bolPhone2IsEmpty)
                                    {
                                        strUpdate = "Phone2";
                                        strUpdatePrivate = "Phone2IsPrivate";
                                        strUpdateDescr = "Phone2Description";
                                    }
                                    else if (bolPhone3IsEmpty)
                                    {
                                        strUpdate = "Phone3";
                                        strUpdatePrivate = "Phone3IsPrivate";
                                        strUpdateDescr = "Phone3Description";
                                    }
                                    else
                                    {
                                        strUpdate = "OtherContactInfo";
                                    }
                                }
                                else if (bolPhone2IsEmpty)
                                {
                                    strUpdate = "Phone2";
                                    strUpdatePrivate = "Phone2IsPrivate";
                                    strUpdateDescr = "Phone2Description";
                                }
                                else if (bolPhone3IsEmpty)
                                {
                                    strUpdate = "Phone3";
                                    strUpdatePrivate = "Phone3IsPrivate";
                                    strUpdateDescr = "Phone3Description";
                                }
                                else if (iPersonHouseID < 0)
                                {
                                    string strZ = "Unable to find XRefID = " + kvpXRef.Key.ToString()
                                    + "\n\tPhoneID = " + intPhoneIDFillInLater.ToString()
                                    + "\n\tDescription and Note = " + strDescription
                                    + "\n\tPhone Number = " + rdrPhone["AreaCode"].ToString() + "-" + rdrPhone["Number"].ToString() + "\n";
                                    sbUnresolvableIssues.Append(strZ);
                                }
                                else
                                {
                                    strUpdate = "OtherContactInfo";
                                }
                                if (iPersonHouseID > -1)
                                {
                                    //Get Number
                                    if (rdrPhone["Number"].ToString().Trim().Length == 0)
                                    {
                                        // A blank number is reported only when it carries a
                                        // description or note; with neither it is dropped.
                                        if (strDescription.Trim().Length > 0)
                                        {
                                            string strBlankNumberNotes = "";

                                            string strChurchOrFamily = "P";
                                            int iPersonOrHouseID = iPersonHouseID;
                                            if (iPersonHouseID >= HH_TABLE_ADDITION_NUMBER)
                                            {
                                                strBlankNumberNotes = "This phone number is blank, but has notes for the Family of: " + dctHouseholdDictionary[iPersonHouseID - HH_TABLE_ADDITION_NUMBER][0][HH_ID_POSITION, VALUE_POS] + "\n" + strDescription + "\n";
                                                strChurchOrFamily = "HH";
                                                iPersonOrHouseID -= HH_TABLE_ADDITION_NUMBER;
                                            }
                                            else
                                            {
                                                strBlankNumberNotes = "This phone number is blank, but has notes for: " + dctPersonDictionary[iPersonHouseID][0][FIRST_NAME_POSITION, VALUE_POS] + " " + dctPersonDictionary[iPersonHouseID][0][LAST_NAME_POSITION, VALUE_POS] + "\n" + strDescription + "\n";
                                            }
                                            // Exception items are keyed by PhoneID with table PH
                                            // and record the owner ID without the offset, tagged P
                                            // or HH.
                                            AddExceptionReportingItem("Blank Phone Number", "Unresolvable Issues", strChurchOrFamily, "PH", strBlankNumberNotes, intPhoneIDFillInLater, iPersonOrHouseID);
                                            sbUnresolvableIssues.Append(strBlankNumberNotes);
                                        }
                                    }
                                    else
                                    {
                                        // Phones without an address row fall back to the owner
                                        // key, person keys times 100, so person 57's work phone
                                        // links as 5700 and household 42's phone as 1000042. With
                                        // area code 317 and number 5551234 the duplicate key
                                        // becomes "3175551234_5700".
                                        int iLinkAddress = intAddressID;
                                        if (intAddressID < 1)
                                        {
                                            iLinkAddress = iPersonHouseID;
                                            if (iPersonHouseID < HH_TABLE_ADDITION_NUMBER) iLinkAddress *= 100;
                                        }
                                        string sPhone1Makeup = rdrPhone["AreaCode"].ToString().Trim().ToUpper() + rdrPhone["Number"].ToString().Trim().ToUpper() + strExtension.Trim().ToUpper() + "_" + iLinkAddress.ToString();

                                        // Area code and number join with a hyphen only when the
                                        // area code has at least two characters; otherwise the
                                        // number stands alone.
                                        string strFullNumber = rdrPhone["AreaCode"].ToString().Trim();
                                        if (strFullNumber.Length > 1)
                                        {
                                            strFullNumber = strFullNumber + "-" + rdrPhone["Number"].ToString().Trim();
                                        }
                                        else
                                        {
                                            strFullNumber = rdrPhone["Number"].ToString().Trim();
                                        }
                                        PhoneClassInfo pi = new PhoneClassInfo();
                                        // A repeat of the same number, extension and link is
                                        // reported as a duplicate and not stored.
                                        if (dctLook4DuplicatePhones.ContainsKey(sPhone1Makeup))
                                        {
                                            //Exception Report Duplicates
                                            string strZ = "";
                                            int iID = ((iPersonHouseID >= HH_TABLE_ADDITION_NUMBER) ? iPersonHouseID - HH_TABLE_ADDITION_NUMBER : iPersonHouseID);
                                            string strIDType = ((iPersonHouseID >= HH_TABLE_ADDITION_NUMBER) ? "HH" : "P");

                                            if (strDescription.Trim().Length > 0)
                                            {
                                                if (iPersonHouseID >= HH_TABLE_ADDITION_NUMBER)
                                                {
                                                    strZ = "This is a duplicate phone number of " + strFullNumber + ", but has notes for the Family of: " + dctHouseholdDictionary[iPersonHouseID - HH_TABLE_ADDITION_NUMBER][0][HH_ID_POSITION, VALUE_POS] + "\n NOTES ARE:\n" + strDescription + "\n";
                                                }
                                                else
                                                {
                                                    strZ = "This is a duplicate phone number of " + strFullNumber + ", but has notes for: " + dctPersonDictionary[iPersonHouseID][0][FIRST_NAME_POSITION, VALUE_POS] + " " + dctPersonDictionary[iPersonHouseID][0][LAST_NAME_POSITION, VALUE_POS] + "\n NOTES ARE:\n" + strDescription + "\n";
                                                }
                                                sbUnresolvableIssues.Append(strZ);
                                            }
                                            else
                                            {
                                                strZ = "No notes or description for this duplicate phone number!";
                                            }
                                            AddExceptionReportingItem("Duplicate Phone Number", "Unresolvable Issues", strIDType, "PH", strZ, intPhoneIDFillInLater, iID);
                                        }
                                        else
                                        {
                                            dctLook4DuplicatePhones.Add(sPhone1Makeup, pi);
                                            // Fits the extension in 20 characters: "317-555-1234"
                                            // with extension 12345 gives "317-555-1234 x:12345",
                                            // exactly 20; with 123456 the x: form would be 21, so
                                            // a space is used, "317-555-1234 123456"; if even that
                                            // exceeds 20, the extension is appended directly and
                                            // the result cut to 20.
                                            if (strExtension.Trim().Length > 0)
                                            {
                                                if (strFullNumber.Trim().Length + (" x:" + strExtension.Trim()).Length > 20 && strFullNumber.Trim().Length + (" " + strExtension.Trim()).Length < 21)
                                                {
                                                    strFullNumber = strFullNumber + " " + strExtension.Trim();
                                                }
                                                else if (strFullNumber.Trim().Length + (" x:" + strExtension.Trim()).Length > 20 && strFullNumber.Trim().Length + (" " + strExtension.Trim()).Length > 20)
                                                {
                                                    strFullNumber = strFullNumber + strExtension.Trim();
                                                }
                                                else
                                                {
                                                    strFullNumber = strFullNumber + " x:" + strExtension.Trim();
                                                }
                                            }
                                            strFullNumber = strFullNumber.Trim();
                                            if (strFullNumber.Length > 20)
                                            {
                                                strFullNumber = strFullNumber.Substring(0, 20);
                                            }
                                            string strUpdateSQL = "";
                                            // Household phones need a chosen primary address; the
                                            // phone itself goes to the address row it joined to,
                                            // which need not be that primary.
                                            if (iPersonHouseID >= HH_TABLE_ADDITION_NUMBER)
                                            {
                                                int intHH = iPersonHouseID - HH_TABLE_ADDITION_NUMBER;
                                                if (dct_HH_Link2AddressIDForPrimaryAddress.ContainsKey(intHH))
                                                {
                                                    if (strUpdate == "OtherContactInfo")
                                                    {
                                                        string strInsertIntoNotes = "";
                                                        if (dctOtherNotes2Insert4HH.ContainsKey(intHH))
                                                        {
                                                            strInsertIntoNotes = "\nPhone number " + strFullNumber + "\n" + strDescriptionWillBeTruncated + (strDescriptionWillBeTruncated.Length > 0 ? "\n" : "");
                                                            dctOtherNotes2Insert4HH[intHH].sText2InsertIntoNotes += strInsertIntoNotes;
                                                        }
                                                        else
                                                        {
                                                            strInsertIntoNotes = dctHouseholdDictionary[intHH][0][HH_ID_POSITION, VALUE_POS] + " family!  Phone number: " + strFullNumber + " " + strDescriptionWillBeTruncated + "\n";
                                                            OtherContactInfoClass ociTemp = new OtherContactInfoClass();
                                                            ociTemp.sText2InsertIntoNotes += strInsertIntoNotes;
                                                            dctOtherNotes2Insert4HH.Add(intHH, ociTemp);
                                                        }
                                                        AddExceptionReportingItem("OtherContactInfo", "OtherContactInfo", "HH", "PH", strInsertIntoNotes, intPhoneIDFillInLater, intHH);
                                                    }
                                                    else
                                                    {
                                                        UpdatePhoneNumberInAddressRecord(strUpdate, strUpdatePrivate, strUpdateDescr, rdrPhone, ref bolPhone1IsEmpty, ref bolPhone2IsEmpty, ref bolPhone3IsEmpty, intAddressID, strDescription, strFullNumber, cnn);
                                                    }
                                                }
                                                else
                                                {
                                                    // Without a primary address the number and
                                                    // description go into the household's notes, with no
                                                    // exception item.
                                                    string strA = "\nNo addresses to associate this Phone number with " + strFullNumber + "\n" + strDescriptionWillBeTruncated + (strDescriptionWillBeTruncated.Length > 0 ? "\n" : "");
                                                    if (dctOtherNotes2Insert4HH.ContainsKey(intHH))
                                                    {
                                                        dctOtherNotes2Insert4HH[intHH].sText2InsertIntoNotes += strA;
                                                    }
                                                    else
                                                    {
                                                        OtherContactInfoClass ociTemp = new OtherContactInfoClass();
                                                        ociTemp.sText2InsertIntoNotes = strA;
                                                        dctOtherNotes2Insert4HH.Add(intHH, ociTemp);
                                                    }
                                                }
                                            }
                                            else if (strDescriptionLevel == "WORK" && !bolWorkPhoneImported)
                                            {
                                                // The first WORK phone of a person fills the People
                                                // work columns; WorkPhoneIsPrivate is the inverse of
                                                // the old IsListed.
                                                strUpdateSQL = "UPDATE People SET " +
                                                    " WorkPhone ='" + strFullNumber + "', " +
                                                    " WorkPhoneIsPrivate = " + (!Convert.ToBoolean(rdrPhone["IsListed"].ToString())).ToString() + ", " +
                                                    " WorkPhoneDescription = '" + strDescription + "' " +
                                                    " WHERE PersonID = " + iPersonHouseID.ToString();
                                                int iI = InsertOrUpdateRecordsIntoOrUpdateNewTables(strUpdateSQL, cnn);
                                                if (iI == 1)
                                                    bolWorkPhoneImported = true;
                                                else
                                                {
                                                    string strToShow = (iI > 1) ? iI.ToString() + " records " : "no records ";
                                                    MessageBox.Show("Only one record should have been updated; however, " + strToShow + "were updated! (002)");
                                                }
                                            }
                                            else if (strDescriptionLevel == "WORK" || (!bolPhone1IsEmpty && !bolPhone2IsEmpty && !bolPhone3IsEmpty))
                                            {
                                                // Later WORK phones, and any phone once all three
                                                // slots are taken, go into the person's gathered
                                                // notes plus an OtherContactInfo exception item.
                                                strUpdate = "OtherContactInfo";
                                                string strInsertIntoNotes = "";
                                                if (dctOtherNotes2Insert4Person.ContainsKey(iPersonHouseID))
                                                {
                                                    string strPersonName = dctPersonDictionary[iPersonHouseID][0][FIRST_NAME_POSITION, VALUE_POS] + " " + dctPersonDictionary[iPersonHouseID][0][LAST_NAME_POSITION, VALUE_POS];
                                                    strInsertIntoNotes = "\nPhone number " + strFullNumber + " for " + strPersonName+ "\nNotes are:" + strDescriptionWillBeTruncated + (strDescriptionWillBeTruncated.Length > 0 ? "\n" : "");
                                                    dctOtherNotes2Insert4Person[iPersonHouseID].sText2InsertIntoNotes += strInsertIntoNotes;
                                                }
                                                else
                                                {
                                                    strInsertIntoNotes = dctPersonDictionary[iPersonHouseID][0][FIRST_NAME_POSITION, VALUE_POS] + " " +
                                                        dctPersonDictionary[iPersonHouseID][0][LAST_NAME_POSITION, VALUE_POS] +
                                                        "  Phone number: " + strFullNumber + " " + strDescriptionWillBeTruncated + "\n";
                                                    OtherContactInfoClass ociTemp = new OtherContactInfoClass();
                                                    ociTemp.sText2InsertIntoNotes += strInsertIntoNotes;
                                                    dctOtherNotes2Insert4Person.Add(iPersonHouseID, ociTemp);
                                                }
                                                AddExceptionReportingItem("OtherContactInfo", "OtherContactInfo", "P", "PH", strInsertIntoNotes, intPhoneIDFillInLater, iPersonHouseID);
                                            }
                                            else
                                            {
                                                // Otherwise the phone goes to the chosen slot of its
                                                // address row, which marks that slot filled on
                                                // success.
                                                UpdatePhoneNumberInAddressRecord(strUpdate, strUpdatePrivate, strUpdateDescr, rdrPhone, ref bolPhone1IsEmpty, ref bolPhone2IsEmpty, ref bolPhone3IsEmpty, intAddressID, strDescription, strFullNumber, cnn);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message names the last PhoneID read; remaining phones of this XRefID are
                    // skipped and the loop moves to the next XRefID.
                    MessageBox.Show(e.Message + " error with ID: " + (intPhoneIDFillInLater).ToString());
                }
            }

            return bolTemp;
        }
        /// <summary>
        /// Writes number, privacy flag and description into one phone slot of the address row, the
        /// privacy flag being the inverse of IsListed. The matching slot flag is cleared only when
        /// exactly one row changed, so a write that changes nothing leaves the slot open for the
        /// next phone.
        /// </summary>
        void UpdatePhoneNumberInAddressRecord(string strUpdateField1, string strUpdateField2, string strUpdateField3, OleDbDataReader rdr, ref bool bolPhone1IsEmpty, ref bool bolPhone2IsEmpty, ref bool bolPhone3IsEmpty, int intAddressID, string strDescriptionAndNoteContentsCombined, string strFullNumber, OleDbConnection cnn)
        {
            string strTemp = "UPDATE Addresses SET " +
                    " " + strUpdateField1 + " ='" + strFullNumber + "', " +
                    " " + strUpdateField2 + " = " + (!Convert.ToBoolean(rdr["IsListed"].ToString())).ToString() + ", " +
                    " " + strUpdateField3 + " = '" + strDescriptionAndNoteContentsCombined + "' " +
                    " WHERE AddressID = " + intAddressID.ToString() +
                    "";
            int iI = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnn);
            if (iI == 1 && strUpdateField1 == "Phone1")
                bolPhone1IsEmpty = false;
            else if (iI == 1 && strUpdateField1 == "Phone2")
                bolPhone2IsEmpty = false;
            else if (iI == 1 && strUpdateField1 == "Phone3")
                bolPhone3IsEmpty = false;
        }
        /// <summary>
        /// Stores one item under "iPrimaryID|sPrimaryTable" with sPrimaryKey
        /// "iAssocatedID|sAssociatedTable"; phone 517 of household 42 becomes key "517|PH" with
        /// "42|HH".
        /// </summary>
        void AddExceptionReportingItem(string sIssue, string sStatus, string sAssociatedTable
            , string sPrimaryTable, string strNotes, int iPrimaryID, int iAssocatedID)
        {
            ExceptionReportingClass eTemp = new ExceptionReportingClass();
            eTemp.sIssue = sIssue;
            eTemp.sStatus = sStatus;
            eTemp.sNotes = strNotes;
            eTemp.sPrimaryKey = iAssocatedID.ToString().Trim() + "|" + sAssociatedTable;
            string sDictionaryKey = iPrimaryID.ToString().Trim() + "|" + sPrimaryTable;
            dctExceptionReporting.Add(sDictionaryKey, eTemp);
        }
        /// <summary>
        /// Appends the linked note's text after a hyphen, or returns the note alone when the
        /// description is blank: "Cell" with note "after 5pm" gives "Cell-after 5pm". A NoteID of 0
        /// or blank, or a blank note, leaves the description unchanged.
        /// </summary>
        string GetNoteAndCombineWithDescription(OleDbDataReader rdr, string strDescriptionCombinedWithNote, OleDbConnection cnn)
        {
            if (rdr["NoteID"].ToString() != "0" && rdr["NoteID"].ToString().Trim().Length > 0)
            {
                int iNoteID = Convert.ToInt32(rdr["NoteID"].ToString());
                string sTemp2 = Temp_Class.GetNoteText(cnn, iNoteID, tcClass.DatabaseGuid);
                if (sTemp2.Trim().Length > 0)
                {
                    if (strDescriptionCombinedWithNote.Trim().Length > 0)
                    {
                        strDescriptionCombinedWithNote = strDescriptionCombinedWithNote + "-" + sTemp2;
                    }
                    else
                    {
                        strDescriptionCombinedWithNote = sTemp2;
                    }
                }
            }
            return strDescriptionCombinedWithNote;
        }
        /// <summary>
        /// Maps each XRefID in the whole Phone table to its PhoneIDs, appending to
        /// dctXRefLink2Phones, which FillInCrossReferenceDictionaries also appends to.
        /// </summary>
        void FillInCrossReferenceDictionaries4Phones(OleDbConnection cnn)
        {
            string strTemp = "SELECT * FROM Phone";

            bool bolRecordsPresent = false;
            using (System.Data.OleDb.OleDbDataReader rdr = GetData(strTemp, ref bolRecordsPresent, cnn))
            {
                if (bolRecordsPresent)
                {
                    while (rdr.Read())
                    {
                        int intXRefID = Convert.ToInt32(rdr["XRefID"].ToString());
                        int intPhoneID = Convert.ToInt32(rdr["PhoneID"].ToString());

                        if (dctXRefLink2Phones.ContainsKey(intXRefID))
                        {
                            dctXRefLink2Phones[intXRefID].Add(intPhoneID);
                        }
                        else
                        {
                            List<int> lstTemp = new List<int>();
                            lstTemp.Add(intPhoneID);
                            dctXRefLink2Phones.Add(intXRefID, lstTemp);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// For each owner in dctP_HH_CrossRefDictionary, reads its address rows, queues empty and
        /// duplicate ones for deletion, and links the rest to AlternateAddress1ID,
        /// AlternateAddress2ID, then notes. A household's chosen primary is left alone, being its
        /// PrimaryAddressID already. Failed updates latch bolProblemsFound directly; the returned
        /// value stays false.
        /// </summary>
        private bool PopulateAddressesInHH_PeopleTable(OleDbConnection cnnTemp)
        {
            bool bolTemp = false;
            string strNextUpdateFieldInHH_PersonTable = "AlternateAddress1ID";
            foreach (KeyValuePair<int, List<int>> kvpTemp in dctP_HH_CrossRefDictionary)
            {
                int intPersonOrHouseID = kvpTemp.Key;
                int intIDWithoutPerson_HH_Flag = intPersonOrHouseID;
                string sIDType = "P";
                if (intPersonOrHouseID >= HH_TABLE_ADDITION_NUMBER)
                {
                    sIDType = "H";
                    intIDWithoutPerson_HH_Flag -= HH_TABLE_ADDITION_NUMBER;
                }

                // The alternate-slot sequence restarts for each owner.
                strNextUpdateFieldInHH_PersonTable = "AlternateAddress1ID";
                // ORDER BY IsPrimary ASC puts primary rows first, since Jet stores True as -1 and
                // False as 0.
                string strTemp = "";
                if (sIDType.ToUpper() == "H")
                    strTemp = "SELECT * FROM Addresses WHERE SourceHouseID = " + intIDWithoutPerson_HH_Flag.ToString() + " ORDER BY IsPrimary ASC";
                else
                    strTemp = "SELECT * FROM Addresses WHERE SourcePersonID = " + intIDWithoutPerson_HH_Flag.ToString() + " ORDER BY IsPrimary ASC";

                bool bolRecordsPresent = false;
                using (System.Data.OleDb.OleDbDataReader rdrTemp = GetData(strTemp, ref bolRecordsPresent, cnnTemp))
                {
                    while (rdrTemp.Read())
                    {
                        AddressClassInfo acCheckAddress = new AddressClassInfo();
                        acCheckAddress.sAddress1 = rdrTemp["Line1"].ToString().Trim();
                        acCheckAddress.sAddress2 = rdrTemp["Line2"].ToString().Trim();
                        acCheckAddress.sCity = rdrTemp["City"].ToString().Trim();
                        acCheckAddress.sState = rdrTemp["State"].ToString().Trim();
                        acCheckAddress.sZipCode = rdrTemp["Postalcode"].ToString();
                        acCheckAddress.bIsPrimary = Convert.ToBoolean(rdrTemp["IsPrimary"]);
                        int iAddressIDs = Convert.ToInt32(rdrTemp["AddressID"].ToString());
                        acCheckAddress.iAddressIDs = iAddressIDs;
                        if (!acCheckAddress.bIsPrimary && acCheckAddress.sAddress1.Length == 0 && acCheckAddress.sCity.Length == 0 && acCheckAddress.sState.Length == 0 && acCheckAddress.sZipCode.Length == 0)
                        {
                            // If Line1, City, State, and Postalcode are empty, & address is not a primary, then the address can be ignored
                            lstDeleteAddresses.Add(iAddressIDs);
                            continue;
                        }
                        // Postal code is not part of the key, so two rows differing only in postal
                        // code count as duplicates; the owner suffix keeps different owners apart.
                        string sTempKey = acCheckAddress.sAddress1.ToUpper() + acCheckAddress.sAddress2.ToUpper() + acCheckAddress.sCity.ToUpper() + acCheckAddress.sState.ToUpper() + "_" + intPersonOrHouseID.ToString().Trim().ToUpper();
                        if (dctLook4DuplicateAddresses.ContainsKey(sTempKey))
                        {
                            lstDeleteAddresses.Add(iAddressIDs);

                            string strDescAndNote = "";
                            bool bolTemp1 = false;
                            strTemp = "SELECT Description FROM Address WHERE AddressID = " + iAddressIDs.ToString() + " AND LEN(TRIM(Description)) > 0";
                            using (System.Data.OleDb.OleDbDataReader rdrAddrDesc = GetData(strTemp, ref bolTemp1, cnnTemp))
                            {
                                if (bolTemp1)
                                {
                                    rdrAddrDesc.Read();
                                    strDescAndNote = rdrAddrDesc["Description"].ToString();
                                }
                            }
                            // rdrTemp is the Addresses row, so its NoteID supplies the note
                            // appended to the old Description.
                            string strNoteContent = GetNoteAndCombineWithDescription(rdrTemp, strDescAndNote, cnnTemp);
                            string strTemp2 = "";
                            if (strNoteContent.Trim().Length > 0)
                            {
                                strTemp2 = "This duplicate address has a note and/or description that could not be transferred.  This record belongs to " + strNoteContent;
                                sbUnresolvableIssues.Append(strTemp2);
                            }
                            else
                            {
                                string strFamilyName = "";
                                if (intPersonOrHouseID > HH_TABLE_ADDITION_NUMBER) strFamilyName = dctHouseholdDictionary[intIDWithoutPerson_HH_Flag][0][HH_ID_POSITION, VALUE_POS];
                                else strFamilyName = dctPersonDictionary[intPersonOrHouseID][0][FIRST_NAME_POSITION, VALUE_POS] +
                                        " " + dctPersonDictionary[intPersonOrHouseID][0][LAST_NAME_POSITION, VALUE_POS];

                                strTemp2 = "The address " + sTempKey + " is a duplicate address and will be removed from the new table structure." + System.Environment.NewLine;
                                strTemp2 = strTemp2 + "For ID " + intIDWithoutPerson_HH_Flag.ToString() + " And household name " + strFamilyName + System.Environment.NewLine;
                                sbUnresolvableIssues.Append(strTemp2);
                            }
                            continue;
                        }
                        else
                        {
                            dctLook4DuplicateAddresses.Add(sTempKey, acCheckAddress);

                            // Uses the dictionary's IsPrimary, which FillInPIDandHHIDnAddresses
                            // cleared for person addresses and for extra household primaries;
                            // those become alternates, while the household's chosen primary is
                            // skipped.
                            if (!Convert.ToBoolean(dctAddressDictionary[iAddressIDs][0][iIsPrimaryPositionInAddressArray, VALUE_POS]) || sIDType != "H")
                            {
                                string strSQL = "";
                                // Kept addresses past the two alternate slots become note text for
                                // the owner and are queued for deletion: a person with three
                                // addresses gets the first as AlternateAddress1ID, the second as
                                // AlternateAddress2ID and the third in notes.
                                if (strNextUpdateFieldInHH_PersonTable == "OtherContactInfo")
                                {
                                    string strOwner = "";
                                    if (sIDType.ToUpper() == "H")
                                    {
                                        strOwner = "Extra addresses for the Household of " + dctHouseholdDictionary[intIDWithoutPerson_HH_Flag][0][HH_ID_POSITION, VALUE_POS];
                                    }
                                    else
                                    {
                                        strOwner = "Extra addresses for the Person " + dctPersonDictionary[intIDWithoutPerson_HH_Flag][0][FIRST_NAME_POSITION, VALUE_POS] + " " + dctPersonDictionary[intIDWithoutPerson_HH_Flag][0][LAST_NAME_POSITION, VALUE_POS];
                                    }
                                    OtherContactInfoClass ociTemp = new OtherContactInfoClass();
                                    string strExtraAddress = strOwner + System.Environment.NewLine + acCheckAddress.sAddress1 + (acCheckAddress.sAddress2.Trim().Length > 0 ? "\n" + acCheckAddress.sAddress2 : "") + System.Environment.NewLine + acCheckAddress.sCity + ", " + acCheckAddress.sState + "  " + acCheckAddress.sZipCode;
                                    ociTemp.sText2InsertIntoNotes = strExtraAddress + "\n";
                                    lstDeleteAddresses.Add(iAddressIDs);
                                    if (intPersonOrHouseID >= HH_TABLE_ADDITION_NUMBER)
                                    {
                                        if (dctOtherNotes2Insert4HH.ContainsKey(intIDWithoutPerson_HH_Flag))
                                        {
                                            OtherContactInfoClass ociExisting = dctOtherNotes2Insert4HH[intIDWithoutPerson_HH_Flag];
                                            ociExisting.sText2InsertIntoNotes = ociExisting.sText2InsertIntoNotes + "\n" + ociTemp.sText2InsertIntoNotes;
                                        }
                                        else
                                        {
                                            dctOtherNotes2Insert4HH.Add(intIDWithoutPerson_HH_Flag, ociTemp);
                                        }
                                    }
                                    else if (dctOtherNotes2Insert4Person.ContainsKey(intIDWithoutPerson_HH_Flag))
                                    {
                                        OtherContactInfoClass ociExisting = dctOtherNotes2Insert4Person[intIDWithoutPerson_HH_Flag];
                                        ociExisting.sText2InsertIntoNotes = ociExisting.sText2InsertIntoNotes + "\n" + ociTemp.sText2InsertIntoNotes;
                                    }
                                    else
                                    {
                                        dctOtherNotes2Insert4Person.Add(intIDWithoutPerson_HH_Flag, ociTemp);
                                    }
                                }
                                else
                                {
                                    int iNumberOfRecordsUpdated = -1;

                                    if (intPersonOrHouseID >= HH_TABLE_ADDITION_NUMBER)
                                    {
                                        strSQL = "UPDATE Households SET  " + strNextUpdateFieldInHH_PersonTable + "=" + iAddressIDs.ToString() + " WHERE HouseID = " + (intPersonOrHouseID - HH_TABLE_ADDITION_NUMBER).ToString();
                                        iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                                    }
                                    else
                                    {
                                        strSQL = "UPDATE People SET  " + strNextUpdateFieldInHH_PersonTable + "=" + iAddressIDs.ToString() + " WHERE PersonID = " + intPersonOrHouseID.ToString();
                                        iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                                    }

                                    if (iNumberOfRecordsUpdated != 1)
                                    {
                                        bolProblemsFound = true;
                                        string strToShow = (iNumberOfRecordsUpdated > 1) ? iNumberOfRecordsUpdated.ToString() + " records " : "no records ";
                                        MessageBox.Show("Only one record should have been updated; however, " + strToShow + "were updated! (003)");
                                    }
                                    // The slot advances once an UPDATE was built, even when it did
                                    // not change exactly one row.
                                    if (strSQL.Trim().Length > 10)
                                    {
                                        if (strNextUpdateFieldInHH_PersonTable == "AlternateAddress1ID")
                                            strNextUpdateFieldInHH_PersonTable = "AlternateAddress2ID";
                                        else
                                            strNextUpdateFieldInHH_PersonTable = "OtherContactInfo";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bolTemp;
        }

        /// <summary>
        /// For each person, copies the household's MinistryGroup and PersonAssigned onto the People
        /// row when either is non-blank; people whose household was not read are logged instead.
        /// Returns true in every case.
        /// </summary>
        bool FillInMinistryAndPersonAssigned(OleDbConnection cnn)
        {
            bool bolReturnValue = true;

            foreach (KeyValuePair<int, int> kvpPerson2House in dct_Person2HouseholdLinking)
            {
                int intHouseholdID = kvpPerson2House.Value;
                if (dctHouseholdDictionary.ContainsKey(intHouseholdID))
                {
                    string strMinistryGroup = dctHouseholdDictionary[intHouseholdID][0][iMinistryGroupPositionInHHArray, 3].Trim();
                    string strPersonAssigned = dctHouseholdDictionary[intHouseholdID][0][iPersonAssignedPositionInHHArray, 3].Trim();
                    if (strMinistryGroup.Length > 0 || strPersonAssigned.Length > 0)
                    {
                        // A blank partner value is written as two spaces.
                        if (strMinistryGroup.Length == 0) strMinistryGroup = "  ";
                        if (strPersonAssigned.Length == 0) strPersonAssigned = "  ";
                        string strWhereClause = " WHERE PersonID = " + kvpPerson2House.Key.ToString();
                        string strTemp = "UPDATE People SET MinistryGroup = '" + strMinistryGroup + "', PersonAssigned = '" + strPersonAssigned + "'" + strWhereClause;
                        int iHouseholdsAffected = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnn);
                        if (iHouseholdsAffected > 1 || iHouseholdsAffected < 1)
                        {
                            MessageBox.Show("Problem!!!  This many records were updated " + iHouseholdsAffected.ToString() + "; however, only 1 should have been!");
                        }

                    }
                }
                else
                {
                    // The indexer expects the person to have been read; its name comes from rows
                    // 29 and 30.
                    string strZ = "Household ID of " + intHouseholdID.ToString() + " NOT FOUND for Person ID = " + kvpPerson2House.Key.ToString() + "\n"
                            + "\t" + dctPersonDictionary[kvpPerson2House.Key][0][FIRST_NAME_POSITION, VALUE_POS] + " " + dctPersonDictionary[kvpPerson2House.Key][0][LAST_NAME_POSITION, VALUE_POS] + "\n";
                    sbUnresolvableIssues.Append(strZ);
                }
            }
            return bolReturnValue;
        }
        /// <summary>
        /// First pass: each kept address gets SourceHouseID or SourcePersonID from its XRefID
        /// owner, person addresses lose IsPrimary, and each household's first primary met becomes
        /// its PrimaryAddressID and MailingAddressID. Second pass: households with addresses but no
        /// primary get one from dct_AddressID_Link2HH. Returns true on a count mismatch or
        /// exception; a user abort is raised again after the catch.
        /// </summary>
        bool FillInPIDandHHIDnAddresses(OleDbConnection cnnTemp)
        {
            bool bolTemp = false;
            try
            {
                foreach (KeyValuePair<int, Dictionary<int, string[,]>> kvpAddress in dctAddressDictionary)
                {
                    string strSQL = "UPDATE Addresses SET ";
                    int iAddressID = kvpAddress.Key;
                    string strWhereClause = " WHERE AddressID = " + iAddressID.ToString();

                    int iXRefID4Address = Convert.ToInt32(kvpAddress.Value[0][iXRefIDPositionInAddressArray, VALUE_POS]);
                    // Every address in the dictionary has its XRefID here, since FillInDictionary
                    // skipped the rest.
                    int iPersonHH_Code = dctXRefCrossRefDictionaryForAddresses[iXRefID4Address];
                    int iNumberOfRecordsUpdated;

                    if (iPersonHH_Code >= HH_TABLE_ADDITION_NUMBER)
                    {
                        //This is a household
                        int iTempAdjFactor4HH = iPersonHH_Code - HH_TABLE_ADDITION_NUMBER;
                        strSQL += "SourceHouseID = " + iTempAdjFactor4HH.ToString() + strWhereClause;
                    }
                    else
                    {
                        // IsPrimary is cleared for person-owned addresses in both the table and
                        // the dictionary copy that later steps read.
                        if (kvpAddress.Value[0][iIsPrimaryPositionInAddressArray, VALUE_POS].ToUpper() == "TRUE")
                        {
                            dctAddressDictionary[kvpAddress.Key][0][iIsPrimaryPositionInAddressArray, VALUE_POS] = "false";
                            strSQL += " IsPrimary = False, ";
                        }
                        strSQL = strSQL + "SourcePersonID = " + iPersonHH_Code.ToString() + strWhereClause;
                    }

                    iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                    if (iNumberOfRecordsUpdated > 1)
                    {
                        bolTemp = true;
                        string strTempX = "Problem!!!  This many records were updated " + iNumberOfRecordsUpdated.ToString() + "; however, only 1 should have been!";
                        MessageBox.Show(strTempX);
                    }
                    if (kvpAddress.Value[0][iIsPrimaryPositionInAddressArray, VALUE_POS].ToUpper() == "TRUE" && iPersonHH_Code >= HH_TABLE_ADDITION_NUMBER)
                    {
                        int intHHID = iPersonHH_Code - HH_TABLE_ADDITION_NUMBER;
                        strWhereClause = " WHERE HouseID = " + intHHID.ToString();
                        strSQL = "UPDATE Households SET PrimaryAddressID = " + kvpAddress.Key.ToString() + ", MailingAddressID = " + kvpAddress.Key.ToString() + strWhereClause;
                        // A second primary for the same household keeps IsPrimary in the table but
                        // is marked false in the dictionary, so PopulateAddressesInHH_PeopleTable
                        // treats it as an alternate.
                        if (dct_HH_Link2AddressIDForPrimaryAddress.ContainsKey(intHHID))
                        {
                            //Primary address already transferred
                            dctAddressDictionary[kvpAddress.Key][0][iIsPrimaryPositionInAddressArray, VALUE_POS] = "false";
                        }
                        else
                        {
                            dct_HH_Link2AddressIDForPrimaryAddress.Add(intHHID, kvpAddress.Key);
                            iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                            if (iNumberOfRecordsUpdated != 1)
                            {
                                string strTempX = "Problem!!!  This many records were updated " + iNumberOfRecordsUpdated.ToString() + "; however, only 1 should have been! (004)";
                                MessageBox.Show(strTempX);
                                bolTemp = true;
                            }
                        }
                    }
                }
                foreach (KeyValuePair<int, List<int>> kvpTemp in dctP_HH_CrossRefDictionary)
                {
                    if (kvpTemp.Key >= HH_TABLE_ADDITION_NUMBER)
                    {
                        int intHH = kvpTemp.Key - HH_TABLE_ADDITION_NUMBER;
                        if (!dct_HH_Link2AddressIDForPrimaryAddress.ContainsKey(intHH))
                        {
                            //Household has no primary address
                            sbUnresolvableIssues.Append("No primary address for the " + dctHouseholdDictionary[intHH][0][HH_ID_POSITION, VALUE_POS].Trim() + " Household!" + System.Environment.NewLine);

                            //Use the first address linked to the household as its primary address
                            if (dct_AddressID_Link2HH.ContainsValue(kvpTemp.Key))
                            {
                                // FirstOrDefault gives the first address in enumeration order
                                // owned by this household; the default pair (0, 0) is rejected
                                // below.
                                var iAddressIdNEW = dct_AddressID_Link2HH.FirstOrDefault(HouseIDSearchingFor => HouseIDSearchingFor.Value == kvpTemp.Key);

                                if (iAddressIdNEW.Value != 0 && iAddressIdNEW.Key != 0)
                                {
                                    dctAddressDictionary[iAddressIdNEW.Key][0][iIsPrimaryPositionInAddressArray, VALUE_POS] = "TRUE";
                                    dct_HH_Link2AddressIDForPrimaryAddress.Add(intHH, iAddressIdNEW.Key);
                                    string strSQL = "UPDATE Households SET PrimaryAddressID = " + iAddressIdNEW.Key.ToString() +
                                    ", MailingAddressID = " + iAddressIdNEW.Key.ToString() +
                                    " WHERE HouseID = " + intHH.ToString();
                                    int iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                                    if (iNumberOfRecordsUpdated != 1)
                                    {
                                        string strToShow = (iNumberOfRecordsUpdated > 1) ? iNumberOfRecordsUpdated.ToString() + " records " : "no records ";
                                        MessageBox.Show("Only one record should have been updated; however, " + strToShow + "were updated! (005)");
                                        bolTemp = true;
                                    }
                                    // The fallback is marked primary in the table as well, so
                                    // EnsureAllBeginEndDates4PrimaryHH_AreCorrect gives it the
                                    // fixed dates.
                                    strSQL = "UPDATE Addresses SET IsPrimary = True WHERE AddressID = " + iAddressIdNEW.Key.ToString();
                                    iNumberOfRecordsUpdated = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQL, cnnTemp);
                                    if (iNumberOfRecordsUpdated != 1)
                                    {
                                        string strToShow = (iNumberOfRecordsUpdated > 1) ? iNumberOfRecordsUpdated.ToString() + " records " : "no records ";
                                        MessageBox.Show("Only one record should have been updated; however, " + strToShow + "were updated! (005)");
                                        bolTemp = true;
                                    }
                                }
                                else
                                {
                                    sbUnresolvableIssues.Append("No addresses for the " + dctHouseholdDictionary[intHH][0][HH_ID_POSITION, VALUE_POS].Trim() + " Household!\n");
                                }
                            }
                            else
                            {
                                sbUnresolvableIssues.Append("No addresses for the " + dctHouseholdDictionary[intHH][0][HH_ID_POSITION, VALUE_POS].Trim() + " Household!\n");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                bolTemp = true;
                if (!bolAbort_Program)
                {
                    MessageBox.Show(e.Message + "(905)");
                }
            }
            // The catch above swallows the OperationCanceledException raised by a write, so it is
            // raised again here to stop the transfer.
            if (bolAbort_Program)
                throw new OperationCanceledException();
            return bolTemp;
        }

        /// <summary>
        /// For each record builds one UPDATE of the new table from its per-record array, converting
        /// values in array order, and runs it when at least one column was set; any row count other
        /// than 1 is reported.
        /// </summary>
        void UpdateTable(string strPrimaryKeyField, string strNewTable, Dictionary<int, Dictionary<int, string[,]>> dctTemp, OleDbConnection cnnTemp)
        {
            foreach (KeyValuePair<int, Dictionary<int, string[,]>> kvp in dctTemp)
            {
                //SQL UPDATE COMMANDS START HERE
                string strSQLEnd = "WHERE " + strPrimaryKeyField + " = " + kvp.Key.ToString();
                string strSQLUpdateCommand = "UPDATE " + strNewTable + " SET ";
                
                for (int iArrayPosition = 0; iArrayPosition < kvp.Value[0].GetLength(0); iArrayPosition++)
                {
                    // Code-100 rows stay null in per-record arrays and sit last, so this stops at
                    // the first of them; a code-100 row placed earlier would hide every read row
                    // after it.
                    if (kvp.Value[0][iArrayPosition, OLD_FIELDNAME_POS] == null) break;

                    // Array order matters here because the conversion carries a value between
                    // adjacent rows.
                    string strFunctionReturnValue = CreateAppropriateSyntaxForFieldValueInSQL(kvp.Value[0][iArrayPosition, VALUE_POS], kvp.Value[0][iArrayPosition, FURTHER_INFO_POS], kvp.Value[0][iArrayPosition, PROCESSING_INFO_POS], cnnTemp);
                    if (strFunctionReturnValue != null)
                    {
                        string strUpdateFieldName = kvp.Value[0][iArrayPosition, NEW_FIELDNAME_POS];
                        // Code-0 rows write to IDType whatever their new name.
                        if( Convert.ToByte(kvp.Value[0][iArrayPosition,PROCESSING_INFO_POS]) == IDTYPE_PROCESSING)
                        {
                            strUpdateFieldName = "IDType";
                        }
                        if (strSQLUpdateCommand.Trim().EndsWith("SET"))
                        {
                            strSQLUpdateCommand = strSQLUpdateCommand + " " + strUpdateFieldName + "=" + strFunctionReturnValue;
                        }
                        else
                        {
                            strSQLUpdateCommand = strSQLUpdateCommand + ", " + strUpdateFieldName + "=" + strFunctionReturnValue;
                        }
                    }
                }
                if (!strSQLUpdateCommand.Trim().ToUpper().EndsWith("SET"))
                {
                    strSQLUpdateCommand = strSQLUpdateCommand + " " + strSQLEnd;
                    int iI = InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQLUpdateCommand, cnnTemp);
                    if (iI != 1)
                    {
                        MessageBox.Show("More or Less than 1 record updated.  There was " + iI.ToString() + " records updated!");
                    }
                }
            }
        }
        /// <summary>
        /// Turns one old value into SQL text for an UPDATE, or null to leave the column out. '
        /// becomes ’ and NUL characters are removed first; the processing code and type hint then
        /// choose the form, using and resetting strPreviousValue4CombiningValues.
        /// </summary>
        string CreateAppropriateSyntaxForFieldValueInSQL(string strFieldValue, string strFieldType, string strConversionFactor, OleDbConnection cnn)
        {
            byte bytTempConversionFactor = Convert.ToByte(strConversionFactor);
            string strReturnValue = "";
            char cTick = Convert.ToChar("'");

            if (strFieldValue.Contains(cTick))
                strFieldValue = strFieldValue.Replace(cTick, '’');
            // Removes one NUL per pass for at most 1001 passes: 1000 NULs are cleaned silently;
            // with 1001 all go but the loop ends before confirming and shows the message; with
            // more, some NULs remain.
            if (strFieldValue.Contains('\0'))
            {
                int iCount = 0;
                bool bolAllNullsRemoved = false;
                do
                {
                    iCount++;
                    int iPos = strFieldValue.IndexOf('\0');
                    if (iPos > -1)
                        strFieldValue = strFieldValue.Remove(iPos, 1);
                    else
                    {
                        bolAllNullsRemoved = true;
                        break;
                    }
                } while (iCount <= 1000);
                if (!bolAllNullsRemoved)
                    MessageBox.Show("Problems with null characters in field! (907)");
            }
            // "1ST" stores the trimmed part and writes nothing; "2ND" appends to it, framed by
            // pipes for PIPE; anything else joins the stored and current values, with the
            // separator after the pipe only when both are non-blank. EmployerLine1 "Main Office"
            // with an empty EmployerLine2 gives 'Main Office'; both empty gives null.
            if (bytTempConversionFactor == COMBINE_WITH_ANOTHER_FIELD)
            {
                string[] sType = strFieldType.Split(new char[] { '|' });
                string strConj = "";
                if (sType[0] == "1ST")
                {
                    strPreviousValue4CombiningValues = strFieldValue.Trim();
                    strReturnValue = null;
                }
                else if (sType[0] == "2ND")
                {
                    if (sType[1] == "PIPE")
                        strPreviousValue4CombiningValues = strPreviousValue4CombiningValues + "|" + strFieldValue.Trim() + "|";
                    else
                        strPreviousValue4CombiningValues = strPreviousValue4CombiningValues + strFieldValue.Trim();
                    strReturnValue = null;
                }
                else
                {
                    if (strPreviousValue4CombiningValues.Trim().Length > 0 && strFieldValue.Trim().Length > 0)
                    {
                        strConj = sType[1];
                    }
                    strReturnValue = strPreviousValue4CombiningValues.Trim() + strConj + strFieldValue;
                    strPreviousValue4CombiningValues = "";
                    if (strReturnValue.Trim().Length < 1)
                        strReturnValue = null;
                    else
                        strReturnValue = "'" + strReturnValue + "'";
                }
            }
            else if (bytTempConversionFactor == SKIP_THIS_FIELD)
            {
                strReturnValue = null;
            }
            else if (bytTempConversionFactor == TRUNCATE_FIELD_DP)//Necessary for Addresses.ZipCode field
            {
                // Splits a postal code at its last space when that space lies past index 4:
                // "46201-1234 05" is written as '46201-1234' and "05" carried to DeliveryPoint,
                // while "46201" is written whole and nothing is carried.
                strPreviousValue4CombiningValues = "";
                if (strFieldValue.Trim().Length > 0)
                {
                    int iPlaceToCutOff = strFieldValue.Trim().LastIndexOf(' ');
                    if (iPlaceToCutOff > 4)
                    {
                        strPreviousValue4CombiningValues = strFieldValue.Substring(iPlaceToCutOff).Trim();
                        strReturnValue = "'" + strFieldValue.Substring(0, iPlaceToCutOff) + "'";
                    }
                    else
                    {
                        strReturnValue = "'" + strFieldValue + "'";
                    }
                }
                else
                {
                    strReturnValue = null;
                }
            }
            else if (bytTempConversionFactor == COMPARE_TO_DP_FROM_POSTALCODE)//Necessary for Addresses.DeliveryPoint field
            {
                // A non-blank DeliveryPoint was already copied by the bulk insert, so null leaves
                // it; a blank one takes the carried tail only when it has exactly two characters.
                if (strFieldValue.Trim().Length > 0)
                {
                    strReturnValue = null;
                }
                else if (strPreviousValue4CombiningValues.Trim().Length == 2)
                {
                    //if DP is blank, then insert using the last value found during truncation of the ZipCode field
                    strReturnValue = cTick + strPreviousValue4CombiningValues + cTick;
                }
                else
                {
                    strReturnValue = null;
                }
                strPreviousValue4CombiningValues = "";
            }
            else if (strFieldValue.Trim().Length == 0)
            {
                // Blank values write nothing; a blank boolean also raises a message box.
                if(strFieldType == "B" || strFieldType == "B_FL")
                {
                    MessageBox.Show("boolean value is considered empty");
                }

                strPreviousValue4CombiningValues = "";
                strReturnValue = null;
            }
            else
            {
                strPreviousValue4CombiningValues = "";
                // S2Y_A writes 1 for listed non-household types and nothing otherwise; S2Y_B
                // writes 0 for P and 1 for any other value.
                if (strFieldType == "S2Y_A")
                {
                    if (strNonHouseholdEntities.Contains("|" + strFieldValue.ToUpper() + "|"))
                    {
                        strReturnValue = "1";
                    }
                    else
                    {
                        strReturnValue = null;
                    }
                }
                else if (strFieldType == "S2Y_B")
                {
                    if (strFieldValue.ToUpper() == "P")
                        strReturnValue = "0";
                    else
                        strReturnValue = "1";
                }
                else if (PUT_INTO_NOTE_TABLE == bytTempConversionFactor)
                {
                    // The value becomes a new Note row, passed through
                    // Temp_Class.EncryptDecryptText with the same prefix as other notes, and the
                    // column receives the unquoted NoteID.
                    string strError = "";
                    string strCypherText = Temp_Class.EncryptDecryptText(tcClass.DatabaseGuid, 69, strFieldValue, ref strError);
                    strCypherText = "*1869*" + strCypherText;
                    strReturnValue = InsertNoteIntoNotesTable(strCypherText, cnn).ToString();
                }
                else if (strFieldType == "S")
                {
                    // Text is quoted with a space on each side; the spaces lie outside the quotes
                    // and do not reach the stored value.
                    strReturnValue = " '" + strFieldValue + "' ";
                }
                else if (strFieldType == "B_FL")
                {
                    // "True" is written as False and "False" as True; other text makes
                    // Convert.ToBoolean throw.
                    strReturnValue = (!Convert.ToBoolean(strFieldValue)).ToString();
                }
                else if (strFieldType == "B")
                {
                    strReturnValue = strFieldValue;
                }
                else if (strFieldType == "Y")
                {
                    strReturnValue = strFieldValue;
                }
                else if (strFieldType == "D2S")
                {
                    // Parsed and rewritten as the current culture's short date inside quotes; D
                    // instead wraps the raw value in # as a date literal.
                    DateTime dtTemp = Convert.ToDateTime(strFieldValue);
                    strReturnValue = "'" + dtTemp.ToShortDateString() + "'";
                }
                else if (strFieldType == "D")
                {
                    strReturnValue = "#" + strFieldValue + "#";
                }
                else
                {
                    MessageBox.Show("Uncaptured else");
                }
            }
            return strReturnValue;
        }
        /// <summary>
        /// Creates a Note row in three statements: insert a row whose CreationDateTime lies a
        /// random 100 to 999 days ahead, find its NoteID by that timestamp, then set the text and
        /// the real creation time. Returns the NoteID, or -1 when the insert did not add exactly
        /// one row or the lookup found nothing.
        /// </summary>
        int InsertNoteIntoNotesTable(string strCypherText, OleDbConnection cnn)
        {
            int iReturnValue = -1;
            DateTime dt = DateTime.Now;
            Random rdm = new Random();
            int iNumber = rdm.Next(100, 1000);
            DateTime d = dt.AddDays(iNumber);
            // Jet reads a #date# literal as month/day/year whatever the culture.
            string strTemp = "INSERT INTO [Note] (CreationDateTime) VALUES(#" + d.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#)";
            int iRtnV = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnn);
            if (iRtnV == 1)
            {
                bool bolTemp = false;
                strTemp = "SELECT NoteID FROM [Note] WHERE CreationDateTime = #" + d.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
                using (System.Data.OleDb.OleDbDataReader rdrTemp = GetData(strTemp, ref bolTemp, cnn))
                {
                    if (bolTemp)
                    {
                        rdrTemp.Read();
                        iReturnValue = Convert.ToInt32(rdrTemp[0].ToString());
                    }
                }
                strTemp = "UPDATE [Note] SET [Note] = '" + strCypherText + "', CreationDateTime = #" + dt.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#WHERE NoteID = " + iReturnValue.ToString();
                iRtnV = InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnn);
            }
            else
            {
                MessageBox.Show("There were " + iRtnV.ToString() + " were inserted; however there should have been only one inserted!");
                iRtnV = -1;
            }
            return iReturnValue;
        }

        /// <summary>
        /// Reads the old table into per-record arrays keyed by primary key and sets the code-100
        /// columns of the new table in one UPDATE. For Address it skips banned XRefIDs and queues
        /// addresses with unknown XRefIDs for deletion; for People it records each person's
        /// HouseID.
        /// </summary>
        Dictionary<int, Dictionary<int, string[,]>> FillInDictionary(string strOldTableName, string strPrimaryKey, string[,] strFieldsInSQL_Command, string strNewTableName, OleDbConnection cnnTemp)
        {

            Dictionary<int, Dictionary<int, string[,]>> dctReturnValue = new Dictionary<int, Dictionary<int, string[,]>>();
            //Reads the primary key and every field that is taken over from the old table
            string strSQLCommand1 = "SELECT " + strPrimaryKey;

            //Sets the new fields to their default values
            string strSQLCommand2 = "UPDATE " + strNewTableName + " SET ";

            int iSQLCMD_Length = strSQLCommand2.Trim().Length;
            for (int i = 0; i < strFieldsInSQL_Command.GetLength(0); i++)
            {
                // Code 100 and above go into the default UPDATE; codes up to 99, skipped fields
                // included, are selected so later steps can read them.
                if (Convert.ToByte(strFieldsInSQL_Command[i, PROCESSING_INFO_POS]) > NEW_FIELD_SET2DEFAULT_VALUE - 1)
                {

                    if (!strSQLCommand2.Trim().EndsWith("SET")) strSQLCommand2 = strSQLCommand2 + ", ";
                    strSQLCommand2 = strSQLCommand2 + strFieldsInSQL_Command[i, NEW_FIELDNAME_POS] + "=";
                    // Only B defaults get a value appended: Households receives "UPDATE Households
                    // SET UserYesNo1=false , UserYesNo2=false , UserYesNo3=false " with no WHERE,
                    // setting every row.
                    if (strFieldsInSQL_Command[i, 4] == "B")
                    {
                        strSQLCommand2 = strSQLCommand2 + strFieldsInSQL_Command[i, 3] + " ";
                    }
                }
                else
                {
                    strSQLCommand1 = strSQLCommand1 + ", " + strFieldsInSQL_Command[i, OLD_FIELDNAME_POS];
                }
            }
            strSQLCommand1 = strSQLCommand1 + " FROM " + strOldTableName;
            bool bolRecordsPresent = false;
            using (System.Data.OleDb.OleDbDataReader rdr = GetData(strSQLCommand1, ref bolRecordsPresent, cnnTemp))
            {
                if (bolRecordsPresent)
                {
                    while (rdr.Read())
                    {
                        // Column 0 is the primary key and read row i sits at column i + 1, which
                        // holds only while every code-100 row comes after the read rows.
                        int iID = System.Convert.ToInt32(rdr[0].ToString());

                        int iIndex = 0;
                        // Addresses on banned XRefIDs are skipped without being queued; addresses
                        // whose XRefID has no owner are queued for deletion.
                        if (strOldTableName.ToUpper() == "ADDRESS")
                        {
                            int iXRefID = System.Convert.ToInt32(rdr["XRefID"].ToString());
                            if (lstDoNotUseTheseXRefIDs.Contains(iXRefID))
                                continue;
                            if (!dctXRefCrossRefDictionaryForAddresses.ContainsKey(iXRefID))
                            {
                                lstDeleteAddresses.Add(iID);
                                continue;
                            }
                        }

                        string[,] strReturnValue = new string[strFieldsInSQL_Command.GetLength(0), strFieldsInSQL_Command.GetLength(1)];

                        Dictionary<int, string[,]> dctTemp = new Dictionary<int, string[,]>();
                        for (int iRowValue = 0; iRowValue < strFieldsInSQL_Command.GetLength(0); iRowValue++)
                        {
                            if (Convert.ToByte(strFieldsInSQL_Command[iRowValue, PROCESSING_INFO_POS]) <= NEW_FIELD_SET2DEFAULT_VALUE - 1)
                            {
                                iIndex = iRowValue + 1;
                                strReturnValue[iRowValue, OLD_FIELDNAME_POS] = strFieldsInSQL_Command[iRowValue, OLD_FIELDNAME_POS];
                                strReturnValue[iRowValue, NEW_FIELDNAME_POS] = strFieldsInSQL_Command[iRowValue, NEW_FIELDNAME_POS];
                                strReturnValue[iRowValue, PROCESSING_INFO_POS] = strFieldsInSQL_Command[iRowValue, PROCESSING_INFO_POS];
                                strReturnValue[iRowValue, VALUE_POS] = rdr[iIndex].ToString();
                                strReturnValue[iRowValue, FURTHER_INFO_POS] = strFieldsInSQL_Command[iRowValue, FURTHER_INFO_POS];
                            }
                        }
                        if (dctReturnValue.ContainsKey(iID))
                        {
                            MessageBox.Show("ERROR!!! (Y) Duplicate primary key with table: " + strOldTableName + " primary key = " + iID.ToString());
                        }
                        else
                        {
                            dctTemp.Add(0, strReturnValue);
                            dctReturnValue.Add(iID, dctTemp);
                        }

                        // Row 0 of the person array is HouseID, read as raw text; a blank HouseID
                        // makes Convert.ToInt32 throw.
                        if (strNewTableName.ToUpper() == "PEOPLE")
                        {
                            dct_Person2HouseholdLinking.Add(iID, Convert.ToInt32(strReturnValue[0, VALUE_POS]));
                        }
                    }
                }
            }

            // Runs only when at least one default was appended after "UPDATE x SET".
            if (strSQLCommand2.Trim().Length > iSQLCMD_Length + 1)
            {
                InsertOrUpdateRecordsIntoOrUpdateNewTables(strSQLCommand2, cnnTemp);
            }
            return dctReturnValue;
        }
        /// <summary>
        /// Sets empty or space-only text in the old tables to NULL before copying, so the new
        /// tables receive NULL instead of blanks. Returns whether any of these commands failed,
        /// which blocks the transfer.
        /// </summary>
        bool PrepFieldsForDataTransfer(OleDbConnection cnnTemp)
        {
            bolErrorInInsertUpdateQuery = false;
            // The subquery holds rows whose trimmed text is longer than zero; every other row,
            // including those already NULL, is set to NULL.
            string strTemp = "UPDATE person SET photofilename = null WHERE personid NOT IN (SELECT personid FROM person WHERE  LEN(TRIM(photofilename)) >0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Household SET photofilename = null WHERE HouseID NOT IN (SELECT HouseID FROM Household WHERE  LEN(TRIM(photofilename)) >0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Household SET NewsletterMethod = null WHERE HouseID NOT IN (SELECT HouseID FROM Household WHERE  LEN(TRIM(NewsletterMethod)) >0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET CarrierRoute = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(CarrierRoute)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Household SET EmailAddress = null WHERE HouseID NOT IN (SELECT HouseID FROM Household WHERE  LEN(TRIM(EmailAddress)) >0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET DeliveryPoint = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(DeliveryPoint)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET MapPage = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(MapPage)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET MapCol = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(MapCol)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET MapRow = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(MapRow)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET State = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(State)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Address SET City = null WHERE AddressID NOT IN (SELECT AddressID FROM Address WHERE LEN(TRIM(City)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE VisitSchedule SET VisitSummary = NULL WHERE VisitID NOT IN (SELECT VisitID FROM VisitSchedule WHERE LEN(TRIM(VisitSummary)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Visit SET Summary = NULL WHERE VisitID NOT IN (SELECT VisitID FROM Visit WHERE LEN(TRIM(Summary)) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE VisitSchedule SET VisitedBy = NULL WHERE VisitID NOT IN (SELECT VisitID FROM VisitSchedule WHERE LEN(TRIM(VisitedBy )) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            strTemp = "UPDATE Visit SET VisitedBy = NULL WHERE VisitID NOT IN (SELECT VisitID FROM Visit WHERE LEN(TRIM(VisitedBy )) > 0)";
            InsertOrUpdateRecordsIntoOrUpdateNewTables(strTemp, cnnTemp);
            return bolErrorInInsertUpdateQuery;
        }

        /// <summary>
        /// Runs one command and returns its row count. On failure it shows the error and the SQL;
        /// past the limits it asks whether to abort, returning -23 and closing the connection on
        /// Yes, otherwise returning intFlag (default -2). Once aborted, this and every later call
        /// end in OperationCanceledException.
        /// </summary>
        int InsertOrUpdateRecordsIntoOrUpdateNewTables(string SQL, OleDbConnection cnn, short intFlag = -2)
        {
            int returnValue = -1;
            try
            {
                using (OleDbCommand CMD = new OleDbCommand(SQL, cnn))
                {
                    returnValue = CMD.ExecuteNonQuery();
                    intConsectiveErrorsCount = 0;
                }
            }
            catch (Exception e)
            {
                intConsectiveErrorsCount += 1;
                intTotalErrorCount += 1;
                DialogResult dslgResult = DialogResult.No;
                if (intConsectiveErrorsCount > CONSECUTIVE_ERRORS_BEFORE_MESSAGE2ALLOW_STOPPING || intTotalErrorCount > TOTAL_ERRORS_BEFORE_MESSAGE2ALLOW_STOPPING)
                {
                    dslgResult = MessageBox.Show(e.Message + " (900)" + "\n" + "SQL Command: " + SQL, "Abort Program?", MessageBoxButtons.YesNo);
                }
                else
                {
                    MessageBox.Show(e.Message + " (900)" + "\n" + "SQL Command: " + SQL);
                }
                if (dslgResult == DialogResult.Yes)
                {
                    returnValue = ABORT_PROGRAM;
                    cnn.Close();
                    bolAbort_Program = true;
                }
                else
                {
                    // Callers compare the result with 1, so a negative flag reads as a mismatch;
                    // Phase1 passes its own negative flag per table.
                    returnValue = intFlag;
                }
                bolErrorInInsertUpdateQuery = true;
            }
            if (bolAbort_Program)
                throw new OperationCanceledException();

            return returnValue;
        }
        /// <summary>
        /// Returns an open reader, or null after showing the error. The reader stays usable after
        /// the command is disposed, and the caller must dispose it; bolRecordsPresent is true only
        /// when it has rows.
        /// </summary>
        OleDbDataReader GetData(string SQL, ref bool bolRecordsPresent, OleDbConnection cnn)
        {
            bolRecordsPresent = false;
            OleDbDataReader rdr = null;
            try
            {
                using (OleDbCommand CMD = new OleDbCommand(SQL, cnn))
                {
                    rdr = CMD.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        bolRecordsPresent = true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "(901)" + "\n" + "SQL: " + SQL);
            }
            return rdr;
        }
        /// <summary>
        /// Two joins build the cross-reference maps. AddressPhoneXRef with Address gives owner
        /// keys, each owner's XRefIDs and XRefID to AddressID; with Phone it gives PhoneID and
        /// XRefID owners and XRefID to PhoneIDs. Rows whose IDType is neither H nor P ban their
        /// XRefID and, for addresses, queue the AddressID for deletion.
        /// </summary>
        void FillInCrossReferenceDictionaries(OleDbConnection cnnTemp)
        {
            string strSQLCommand = "SELECT AddressPhoneXRef.XRefID, AddressPhoneXRef.IDType, AddressPhoneXRef.ID, Address.AddressID FROM AddressPhoneXRef, Address WHERE Address.XRefID = AddressPhoneXRef.XRefID";
            bool bolRecordsPresent = false;
            using (System.Data.OleDb.OleDbDataReader rdr = GetData(strSQLCommand, ref bolRecordsPresent, cnnTemp))
            {
                if (bolRecordsPresent)
                {
                    while (rdr.Read())
                    {
                        int intXRef = Convert.ToInt32(rdr["XRefID"].ToString());
                        int intTemp = Convert.ToInt32(rdr["ID"].ToString());
                        int intAddressID = Convert.ToInt32(rdr["AddressID"].ToString());
                        // Household IDs get the offset, so H 42 becomes 1000042, while P keeps its
                        // ID.
                        if (rdr["IDType"].ToString().ToUpper() == "H")
                        {
                            intTemp += HH_TABLE_ADDITION_NUMBER;
                            dct_AddressID_Link2HH.Add(intAddressID, intTemp);
                        }
                        else if (rdr["IDType"].ToString().ToUpper() == "P")
                        {
                        }
                        else
                        {
                            lstDeleteAddresses.Add(intAddressID);
                            lstDoNotUseTheseXRefIDs.Add(intXRef);
                            continue;
                        }
                        if (!dctP_HH_CrossRefDictionary.ContainsKey(intTemp))
                        {
                            List<int> lst = new List<int>();
                            lst.Add(intXRef);
                            dctP_HH_CrossRefDictionary.Add(intTemp, lst);
                        }
                        else
                        {
                            dctP_HH_CrossRefDictionary[intTemp].Add(intXRef);
                        }
                        // An XRefID joined to a second address keeps its first entry; the duplicate
                        // check below reports it.
                        if (!dctXRefCrossRefDictionaryForAddresses.ContainsKey(intXRef)) dctXRefCrossRefDictionaryForAddresses.Add(intXRef, intTemp);
                        if (!dctXRefLink2AddressID.ContainsKey(intXRef))
                        {
                            dctXRefLink2AddressID.Add(intXRef, intAddressID);
                        }
                        else
                        {
                            MessageBox.Show("ERROR (Z)!!!  This XRefiID has more than one AddressID!!!  XRefID = " + intXRef.ToString() + " AddressID = " + intAddressID.ToString());
                        }
                    }
                }
            }
            strSQLCommand = "SELECT AddressPhoneXRef.XRefID, AddressPhoneXRef.IDType, AddressPhoneXRef.ID, Phone.PhoneID FROM AddressPhoneXRef, Phone WHERE Phone.XRefID = AddressPhoneXRef.XRefID";
            bolRecordsPresent = false;
            using (System.Data.OleDb.OleDbDataReader rdr = GetData(strSQLCommand, ref bolRecordsPresent, cnnTemp))
            {
                if (bolRecordsPresent)
                {
                    while (rdr.Read())
                    {
                        int intPhoneID = Convert.ToInt32(rdr["PhoneID"].ToString());
                        int intXRef = Convert.ToInt32(rdr["XRefID"].ToString());
                        int intTemp = Convert.ToInt32(rdr["ID"].ToString());
                        if (rdr["IDType"].ToString().ToUpper() == "H")
                        {
                            intTemp = HH_TABLE_ADDITION_NUMBER + intTemp;
                        }
                        else if (rdr["IDType"].ToString().ToUpper() == "P")
                        {
                        }
                        else
                        {
                            if (lstDoNotUseTheseXRefIDs.Contains(intXRef))
                                continue;
                            lstDoNotUseTheseXRefIDs.Add(intXRef);
                            continue;
                        }
                        // Add throws if one PhoneID appears on two joined rows.
                        dct_PhoneID_Link2HH.Add(intPhoneID, intTemp);
                        // The first owner of an XRefID is kept; a different owner on a later row
                        // is reported.
                        if (!dctXRefCrossRefDictionaryForPhones.ContainsKey(intXRef))
                        {
                            dctXRefCrossRefDictionaryForPhones.Add(intXRef, intTemp);
                        }
                        else if (dctXRefCrossRefDictionaryForPhones[intXRef] != intTemp)
                        {
                            MessageBox.Show("XRefID is duplicated with a different PersonID or HouseID! (006)");
                        }

                        if (dctXRefLink2Phones.ContainsKey(intXRef))
                        {
                            dctXRefLink2Phones[intXRef].Add(intPhoneID);
                        }
                        else
                        {
                            List<int> lstTemp = new List<int>();
                            lstTemp.Add(intPhoneID);
                            dctXRefLink2Phones.Add(intXRef, lstTemp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Four modes chosen by str2: null splits str1 at its last backslash, the split-extension
        /// text splits at the last dot, the drive text returns the drive or UNC share root, and any
        /// other str2 is appended as a path part, optionally creating that directory.
        /// </summary>
        private static string CombineOrSplitApartPaths(string str1, string str2 = null, int intReturn = RETURN_PATH_OR_FIRST_PART, bool bolCreateDirectory = false)
        {

            string strReturnValue = "";
            string sTmp;
            if (str2 == null)
            {
                // A trailing backslash is dropped first, so C:\Data\ splits like C:\Data; with no
                // backslash past index 0 the result is "***ERROR***".
                if (str1.EndsWith("\\")) str1 = str1.Substring(0, str1.Length - 1);
                int iTemp = str1.LastIndexOf("\\");
                if (iTemp < 1)
                {
                    strReturnValue = "***ERROR***";
                }
                else
                {
                    strReturnValue = (intReturn == RETURN_PATH_OR_FIRST_PART) ? str1.Substring(0, iTemp) : str1.Substring(iTemp + 1);
                    // A part shorter than three characters gets a backslash, so C:\x.mdb gives the
                    // path C:\ rather than C:.
                    if (strReturnValue.Length < 3)
                        strReturnValue = strReturnValue + "\\";
                }
            }
            else if (str2.ToUpper() == SPLIT_FILENAME_FROM_EXTENSION)
            {
                // "report.txt" gives "report" or "txt"; a name with no dot, or only a leading one,
                // comes back whole.
                str1 = str1.Trim();
                int iTemp = str1.LastIndexOf('.');
                if (iTemp > 0)
                {
                    strReturnValue = (intReturn == RETURN_PATH_OR_FIRST_PART) ? str1.Substring(0, iTemp) : str1.Substring(iTemp + 1);
                }
                else
                {
                    strReturnValue = str1;
                }
            }
            else if (str2.ToUpper() == GET_DRIVE_LETTER_OR_SERVER_SHARENAME)
            {
                // A leading letter gives the first three characters, such as C:\, or the rest from
                // index 2. For \\server\share\dir the second backslash after the server name ends
                // the root, giving \\server\share or the rest, \dir; without it the result is
                // empty.
                sTmp = str1.Substring(0, 1).ToUpper();
                byte byT = Convert.ToByte(Convert.ToChar(sTmp));
                if (byT >= Convert.ToByte(Convert.ToChar("A")) && byT <= Convert.ToByte(Convert.ToChar("Z")))
                {
                    strReturnValue = (intReturn == RETURN_PATH_OR_FIRST_PART) ? str1.Substring(0, 3) : str1.Substring(2);
                }
                else if (str1.StartsWith("\\"))
                {
                    int iTempX = str1.IndexOf("\\", 2);
                    if (iTempX > -1)
                    {
                        iTempX = str1.IndexOf("\\", iTempX + 1);
                    }
                    if (iTempX > -1)
                    {
                        strReturnValue = (intReturn == RETURN_PATH_OR_FIRST_PART) ? str1.Substring(0, iTempX) : str1.Substring(iTempX);
                    }
                    else
                    {
                        strReturnValue = "";
                    }
                }
                else
                {
                    strReturnValue = "";
                }
            }
            else
            {
                str1 = str1.Trim();
                str2 = str2.Trim();
                // A backslash joins the parts unless mode 3 is used, where str2 is appended
                // directly as an extension; a leading backslash on str2 is dropped so it is not
                // doubled.
                if (!str1.EndsWith("\\") && intReturn != ADD_FILE_EXTENSION_TO_FILENAME) str1 = str1 + '\\';
                if (str1.EndsWith("\\") && str2.StartsWith("\\"))
                    str2 = str2.Substring(1);
                strReturnValue = str1 + str2;
                // With bolCreateDirectory the joined path is created if missing; a failure shows
                // the error and returns null.
                if (bolCreateDirectory)
                {
                    if (!Directory.Exists(strReturnValue))
                    {
                        try
                        {
                            Directory.CreateDirectory(strReturnValue);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            strReturnValue = null;
                        }
                    }
                }
            }
            return strReturnValue;
        }
        /// <summary>
        /// Zips the database file into a new archive in the same folder, the entry named
        /// PreConversionDatabase.MDB. Returns true when the zip exists afterwards; ZipFile.Open in
        /// Create mode throws if a file of that name already exists, which the catch reports.
        /// </summary>
        bool ZipProcedure(string strDB_NameAndLocation)
        {
            bool bolReturnValue = false;
            string strZip = CombineOrSplitApartPaths(strDB_NameAndLocation, null, RETURN_PATH_OR_FIRST_PART, false);
            DateTime datTemp = DateTime.Now;
            // The name is year, month, day, hour, minute and second, the last five padded to two
            // digits, plus .ZIP, so two runs within the same second would produce the same name.
            string strDateTime = datTemp.Year.ToString() + datTemp.Month.ToString().PadLeft(2, '0') + datTemp.Day.ToString().PadLeft(2, '0') + datTemp.Hour.ToString().PadLeft(2, '0') + datTemp.Minute.ToString().PadLeft(2, '0') + datTemp.Second.ToString().PadLeft(2, '0') + ".ZIP";
            strZip = CombineOrSplitApartPaths(strZip, strDateTime, RETURN_PATH_OR_FIRST_PART, false); 
            try
            {
                using (ZipArchive archive = ZipFile.Open(strZip, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(strDB_NameAndLocation, "PreConversionDatabase.MDB");
                    if (File.Exists(strZip)) bolReturnValue = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " (902)");
            }
            return bolReturnValue;
        }
        #endregion

        #region CLASS
        /// <summary>
        /// One address row's trimmed parts, stored as the value for each key in
        /// dctLook4DuplicateAddresses.
        /// </summary>
        public class AddressClassInfo
        {
            public int iAddressIDs;
            public bool bIsPrimary;
            public string sAddress1;
            public string sAddress2;
            public string sCity;
            public string sState;
            public string sZipCode;
        }
        #endregion
    }
}
