/*
 * Holds one person's record as a flat bag of values. Every public property reads or writes its own
 * private field directly, with no validation, conversion or change tracking, so a read returns
 * exactly what was last stored, null included. Many facts exist twice under different types, such
 * as a DateTime? property beside a string one whose name ends in 2, or an int beside a byte.
 * Nothing here copies one form into the other, so a writer must fill the form its reader uses.
 * Most strings start as string.Empty, dates as null, numbers at 0 and flags at false.
 */
using System;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// No constructor is declared, so new clsSS_Person() runs only the field initializers below.
    /// The object is then filled property by property, in any order, because no property reads or
    /// changes any field but its own.
    /// </summary>
    internal class clsSS_Person
    {
        /// <summary>
        /// Int sequence, 0 until set. It is kept apart from the byte mbytHHSequence, so the two may
        /// hold different values for the same person.
        /// </summary>
        private int mintSequence;
        /// <summary>
        /// Starts as string.Empty, so Nickname on a fresh object reads as an empty string rather
        /// than null. A caller can still store null through the setter, and later reads then return
        /// null.
        /// </summary>
        private string mstrNickName = string.Empty;
        /// <summary>
        /// Null means no birth date is stored. mstrBirthDate holds a separate text form, and
        /// setting one leaves the other untouched: assigning BirthDate leaves BirthDate2 at
        /// string.Empty.
        /// </summary>
        private DateTime? mdtBirthDate = null;
        /// <summary>
        /// Byte code, 0 to 255, default 0. It is independent of mbytMembershipCode, which is stored
        /// separately and read through MembershipCode.
        /// </summary>
        private byte mbytMemberCode;
        /// <summary>
        /// Has no initializer, so it is null on a new object, unlike mstrChurchParticipation, which
        /// starts empty. Calling a string method on MemberParticipation before it is set throws
        /// NullReferenceException.
        /// </summary>
        private string mstrMemberParticipation;
        /// <summary>
        /// The received and removed dates live here as nullable DateTime and again as text in
        /// mstrReceivedDate and mstrRemovedDate. The two pairs are not linked.
        /// </summary>
        private DateTime? mdtReceivedDate = null;
        private DateTime? mdtRemovedDate = null;
        /// <summary>
        /// Separate from mstrRegisterNumber. Each has its own property, and neither is derived from
        /// the other.
        /// </summary>
        private string mstrRegister = string.Empty;
        private DateTime? mdtBaptismDate = null;
        /// <summary>
        /// This flag and mdtConfirmationDate are set independently. True with a null date, or false
        /// with a date, are both accepted and stored as given.
        /// </summary>
        private bool mbIsConfirmed;
        private DateTime? mdtConfirmationDate = null;
        private bool mbIsFirstCommunion;
        private DateTime? mdtFirstCommunionDate = null;
        /// <summary>
        /// This flag and mdtChurchUserDate3 are kept apart from mbIsUserDefined3 and
        /// mstrUserDefined3Date, which store a similar flag-and-date pair with the date as text.
        /// </summary>
        private bool mbIsChurchUserDef3;
        private DateTime? mdtChurchUserDate3 = null;
        /// <summary>
        /// Two employer text lines. mstrEmployerAddress1 and mstrEmployerAddress2 hold another pair
        /// that nothing here keeps in step with these.
        /// </summary>
        private string mstrEmployerLine1 = string.Empty;
        private string mstrEmployerLine2 = string.Empty;
        /// <summary>
        /// Work e-mail with an unlisted flag. mstrWorkEmail with mbWorkEmailIsPrivate is a second,
        /// unlinked pair, so code reading WorkEmail sees nothing written through EmailWork.
        /// </summary>
        private string mstrEmailWork = string.Empty;
        private bool mbEmailWorkIsUnlisted;
        /// <summary>
        /// Int grade. The byte mbytGradeNumber is separate. Copying an int of 300 into the byte
        /// with an unchecked cast gives 300 − 256 = 44, and in a checked context the same cast
        /// throws OverflowException.
        /// </summary>
        private int mintGradeNumber;
        /// <summary>
        /// Same int-versus-byte split as the grade number, paired with mbytSundaySchoolGradeNumber.
        /// </summary>
        private int mintSundaySchoolGradeNumber;
        /// <summary>
        /// Wedding and widowed dates are kept as nullable DateTime here and as text in
        /// mstrWeddingDate and mstrWidowedDate. No code here requires a widowed date to follow the
        /// wedding date.
        /// </summary>
        private DateTime? mdtWeddingDate = null;
        private DateTime? mdtDateWidowed = null;
        /// <summary>
        /// Int counts with no range check. Nothing requires mintChildrenLiving to stay at or below
        /// mintNumberofChildren, so a total of 2 with 3 living is stored as given. Byte copies live
        /// in mbytNumberOfChildren and mbytChildrenLiving.
        /// </summary>
        private int mintNumberofChildren;
        private int mintChildrenLiving;
        /// <summary>
        /// Not linked to mstrPreferredContactMethod; both start empty.
        /// </summary>
        private string mstrContactMethod = string.Empty;
        /// <summary>
        /// Personal e-mail and its unlisted flag. mstrPersonalEmail with mbPersonalEmailIsPrivate
        /// is a second pair that is not kept in step with this one.
        /// </summary>
        private string mstrEmailPersonal = string.Empty;
        private bool mbEmailPersonalIsUnlisted;
        /// <summary>
        /// The cell phone is kept here as separate area and number strings, while mstrCellPhone
        /// holds it as one string. Nothing joins or splits between the two forms.
        /// </summary>
        private string mstrCellPhArea = string.Empty;
        private string mstrCellPhNumber = string.Empty;
        /// <summary>
        /// Defaults to false on a new object. It is independent of mbCellPhoneIsPrivate.
        /// </summary>
        private bool mbCellPhIsListed;
        /// <summary>
        /// Photo text and an int image size. mstrPhotoDescription and the byte mbytDefaultImageSize
        /// are the other copies, and nothing links them to these.
        /// </summary>
        private string mstrPhotoDesc = string.Empty;
        private int mintDefaultImageSize;
        /// <summary>
        /// No initializer, so it is null until set, whereas mstrCellPhoneCarrier starts as
        /// string.Empty. Code reading CellPhCarrier has to allow for null.
        /// </summary>
        private string mstrCellPhCarrier;
        /// <summary>
        /// Int year, 0 when unset, with no range check.
        /// </summary>
        private int mintGraduationYear;
        /// <summary>
        /// Plain flag. Nothing in the class raises it when other properties change, so callers that
        /// edit fields must set it themselves if they want a sync.
        /// </summary>
        private bool mbIsWebSyncRequired;
        /// <summary>
        /// Int identifiers default to 0 on a new object. The class neither assigns nor checks them,
        /// so a record carries 0 until a caller sets a value.
        /// </summary>
        private int mintPersonID;
        private int mintHouseID;
        /// <summary>
        /// Byte position, 0 to 255, separate from the int mintSequence.
        /// </summary>
        private byte mbytHHSequence;
        private string mstrFirstName = string.Empty;
        private string mstrMiddleName = string.Empty;
        private string mstrLastName = string.Empty;
        private string mstrNameSuffix = string.Empty;
        private string mstrPreferredName = string.Empty;
        private string mstrMaidenName = string.Empty;
        private string mstrTitle = string.Empty;
        private string mstrSalutation = string.Empty;
        private string mstrSex = string.Empty;
        /// <summary>
        /// Text birth date, read through BirthDate2. No parsing ties it to mdtBirthDate.
        /// </summary>
        private string mstrBirthDate = string.Empty;
        private string mstrBirthPlace = string.Empty;
        private string mstrEthnicOrigin = string.Empty;
        private bool mbIsMember;
        /// <summary>
        /// Byte code read through MembershipCode, independent of mbytMemberCode.
        /// </summary>
        private byte mbytMembershipCode;
        private string mstrChurchParticipation = string.Empty;
        private string mstrReceivedBy = string.Empty;
        /// <summary>
        /// Text forms of the received and removed dates, exposed as ReceivedDate2 and RemovedDate2.
        /// </summary>
        private string mstrReceivedDate = string.Empty;
        private string mstrRemovedBy = string.Empty;
        private string mstrRemovedDate = string.Empty;
        private string mstrRegisterNumber = string.Empty;
        /// <summary>
        /// Flag whose text date is in mstrBaptismDate. mdtBaptismDate holds a DateTime? form
        /// exposed as BaptismDate, and neither date sets this flag.
        /// </summary>
        private bool mbIsBaptized;
        private string mstrBaptismDate = string.Empty;
        /// <summary>
        /// Three flag-and-text-date pairs. Because the dates are strings, any format a caller
        /// stores is kept exactly as typed.
        /// </summary>
        private bool mbIsUserDefined1;
        private string mstrUserDefined1Date = string.Empty;
        private bool mbIsUserDefined2;
        private string mstrUserDefined2Date = string.Empty;
        private bool mbIsUserDefined3;
        private string mstrUserDefined3Date = string.Empty;
        private string mstrChurchBackground = string.Empty;
        private string mstrOccupationTitle = string.Empty;
        private string mstrWorkShift = string.Empty;
        private string mstrEmployerName = string.Empty;
        private string mstrEmployerAddress1 = string.Empty;
        private string mstrEmployerAddress2 = string.Empty;
        private string mstrWorkPhone = string.Empty;
        /// <summary>
        /// The privacy flags default to false, so a new record has its work phone and work e-mail
        /// not marked private until a caller sets them.
        /// </summary>
        private bool mbWorkPhoneIsPrivate;
        private string mstrWorkEmail = string.Empty;
        private bool mbWorkEmailIsPrivate;
        private string mstrMilitaryStatus = string.Empty;
        private string mstrEducationLevel = string.Empty;
        private string mstrCurrentSchool = string.Empty;
        private string mstrCurrentGrade = string.Empty;
        /// <summary>
        /// Byte grade, 0 to 255, read through GradeNumber2 and separate from the int
        /// mintGradeNumber.
        /// </summary>
        private byte mbytGradeNumber;
        private string mstrSundaySchoolGrade = string.Empty;
        private string mstrSundaySchoolSection = string.Empty;
        private byte mbytSundaySchoolGradeNumber;
        private string mstrFamilyRelationship = string.Empty;
        private string mstrMaritalStatus = string.Empty;
        private string mstrWeddingDate = string.Empty;
        private string mstrSpouseName = string.Empty;
        private string mstrWidowedDate = string.Empty;
        /// <summary>
        /// Byte counts read through NumberOfChildren2 and ChildrenLiving2, kept apart from the int
        /// counts above.
        /// </summary>
        private byte mbytNumberOfChildren;
        private byte mbytChildrenLiving;
        private string mstrFathersName = string.Empty;
        private string mstrMothersName = string.Empty;
        private string mstrPreferredContactMethod = string.Empty;
        private string mstrPersonalEmail = string.Empty;
        private bool mbPersonalEmailIsPrivate;
        private string mstrCellPhone = string.Empty;
        private bool mbCellPhoneIsPrivate;
        private string mstrCellPhoneCarrier = string.Empty;
        /// <summary>
        /// First alternate address block: address lines, city, state, postal code, country, carrier
        /// route, county, description, phone, a privacy flag, a date range, a recurring flag and a
        /// note id. The second block below has the same shape.
        /// </summary>
        private string mstrAlt1AddressLine1 = string.Empty;
        private string mstrAlt1AddressLine2 = string.Empty;
        private string mstrAlt1City = string.Empty;
        private string mstrAlt1State = string.Empty;
        private string mstrAlt1PostalCode = string.Empty;
        private string mstrAlt1CountryName = string.Empty;
        private string mstrAlt1CarrierRoute = string.Empty;
        private string mstrAlt1County = string.Empty;
        private string mstrAlt1AddressDescription = string.Empty;
        private string mstrAlt1PhoneNumber = string.Empty;
        private string mstrAlt1PhoneDescription = string.Empty;
        /// <summary>
        /// A bool, false by default, read and written through Alt1PhoneIsPrivate.
        /// </summary>
        private bool mstrAlt1PhoneIsPrivate;
        /// <summary>
        /// Null means the range has no bound on that side. Nothing checks that the begin date
        /// precedes the end date, so an end earlier than the begin is stored as given.
        /// </summary>
        private DateTime? mdtpAlt1BeginDate = null;
        private DateTime? mdtpAlt1EndDate = null;
        private bool mbAlt1IsRecurring;
        /// <summary>
        /// Int note reference, 0 until set, kept apart from mintNoteID and mintAlt2NoteID.
        /// </summary>
        private int mintAlt1NoteID;
        /// <summary>
        /// Second alternate block, mirroring the first field for field. The two blocks share no
        /// storage, so editing one never changes the other.
        /// </summary>
        private string mstrAlt2AddressLine1 = string.Empty;
        private string mstrAlt2AddressLine2 = string.Empty;
        private string mstrAlt2City = string.Empty;
        private string mstrAlt2State = string.Empty;
        private string mstrAlt2PostalCode = string.Empty;
        private string mstrAlt2CountryName = string.Empty;
        private string mstrAlt2CarrierRoute = string.Empty;
        private string mstrAlt2County = string.Empty;
        private string mstrAlt2AddressDescription = string.Empty;
        private string mstrAlt2PhoneNumber = string.Empty;
        private string mstrAlt2PhoneDescription = string.Empty;
        /// <summary>
        /// A bool, false by default, read and written through Alt2PhoneIsPrivate.
        /// </summary>
        private bool mstrAlt2PhoneIsPrivate;
        private DateTime? mdtpAlt2BeginDate = null;
        private DateTime? mdtpAlt2EndDate = null;
        private bool mbAlt2IsRecurring;
        private int mintAlt2NoteID;
        /// <summary>
        /// The photo file name and description are strings and the photo date is DateTime?. The
        /// file name is only stored; nothing here opens or checks the file.
        /// </summary>
        private string mstrPhotoFilename = string.Empty;
        private string mstrPhotoDescription = string.Empty;
        private DateTime? mdtpPhotoDate = null;
        /// <summary>
        /// Byte size read through DefaultImageSize2, separate from the int mintDefaultImageSize.
        /// </summary>
        private byte mbytDefaultImageSize;
        /// <summary>
        /// Flag only; the class keeps no attachment data of its own.
        /// </summary>
        private bool mbHasAttachment;
        /// <summary>
        /// Three sets of generic user fields, numbered 1 to 3: option text, free text, a nullable
        /// date and a yes/no flag. The number in each name is the only thing that groups the four
        /// fields of a set.
        /// </summary>
        private string mstrUserOption1 = string.Empty;
        private string mstrUserOption2 = string.Empty;
        private string mstrUserOption3 = string.Empty;
        private string mstrUserText1 = string.Empty;
        private string mstrUserText2 = string.Empty;
        private string mstrUserText3 = string.Empty;
        private DateTime? mdtpUserDate1 = null;
        private DateTime? mdtpUserDate2 = null;
        private DateTime? mdtpUserDate3 = null;
        private bool mbUserYesNo1;
        private bool mbUserYesNo2;
        private bool mbUserYesNo3;
        /// <summary>
        /// The ShowInUnite flag, two push-required flags and their last-push times. Nothing here
        /// stamps a time or clears a flag, so the code that performs a push must update both.
        /// </summary>
        private bool mbShowInUnite;
        private bool mbSSUnitePushRequired;
        private DateTime? mdtpLastSSUnitePush = null;
        private bool mbWebToolsPushRequired;
        private DateTime? mdtpLastWebToolsPush = null;
        /// <summary>
        /// Int note reference for the person as a whole, separate from the two alternate-address
        /// note ids.
        /// </summary>
        private int mintNoteID;
        /// <summary>
        /// Free text. It starts empty and stores any string, including null, as given.
        /// </summary>
        private string mstrMedicalAllergy = string.Empty;
        /// <summary>
        /// Null on a new object, and neither value is stamped automatically. A caller must set
        /// CreationDateTime and RevisionDateTime itself, for example when it saves a change.
        /// </summary>
        private DateTime? mdtpCreationDateTime = null;
        private DateTime? mdtpRevisionDateTime = null;

        /// <summary>
        /// Getter and setter pass straight through to mintSequence with no bounds, so negative
        /// values are kept.
        /// </summary>
        public int Sequence
        {
            get
            {
                return mintSequence;
            }
            set
            {
                mintSequence = value;
            }
        }

        public string Nickname
        {
            get
            {
                return mstrNickName;
            }
            set
            {
                mstrNickName = value;
            }
        }

        /// <summary>
        /// Returns null until set. Check HasValue before reading Value, since Value on null throws
        /// InvalidOperationException and GetValueOrDefault() returns DateTime.MinValue.
        /// </summary>
        public DateTime? BirthDate
        {
            get
            {
                return mdtBirthDate;
            }
            // Accepts null, which clears the date.
            set
            {
                mdtBirthDate = value;
            }
        }

        public byte MemberCode
        {
            get
            {
                return mbytMemberCode;
            }
            set
            {
                mbytMemberCode = value;
            }
        }

        /// <summary>
        /// Returns null on a fresh object, unlike most string properties here, because its field
        /// has no initializer.
        /// </summary>
        public string MemberParticipation
        {
            get
            {
                return mstrMemberParticipation;
            }
            // Stores value as given. Assigning string.Empty here makes later reads safe to call
            // string methods on.
            set
            {
                mstrMemberParticipation = value;
            }
        }

        public DateTime? ReceivedDate
        {
            get
            {
                return mdtReceivedDate;
            }
            set
            {
                mdtReceivedDate = value;
            }
        }

        public DateTime? RemovedDate
        {
            get
            {
                return mdtRemovedDate;
            }
            set
            {
                mdtRemovedDate = value;
            }
        }

        /// <summary>
        /// Independent of RegisterNumber; writing one leaves the other unchanged.
        /// </summary>
        public string Register
        {
            get
            {
                return mstrRegister;
            }
            set
            {
                mstrRegister = value;
            }
        }

        public DateTime? BaptismDate
        {
            get
            {
                return mdtBaptismDate;
            }
            set
            {
                mdtBaptismDate = value;
            }
        }

        /// <summary>
        /// Flag only; reading it does not consult ConfirmationDate.
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                return mbIsConfirmed;
            }
            set
            {
                mbIsConfirmed = value;
            }
        }

        public DateTime? ConfirmationDate
        {
            get
            {
                return mdtConfirmationDate;
            }
            set
            {
                mdtConfirmationDate = value;
            }
        }

        /// <summary>
        /// Same flag-only pattern as IsConfirmed, paired by name with FirstCommunionDate.
        /// </summary>
        public bool IsFirstCommunion
        {
            get
            {
                return mbIsFirstCommunion;
            }
            set
            {
                mbIsFirstCommunion = value;
            }
        }

        public DateTime? FirstCommunionDate
        {
            get
            {
                return mdtFirstCommunionDate;
            }
            set
            {
                mdtFirstCommunionDate = value;
            }
        }

        /// <summary>
        /// Pairs by name with ChurchUserDate3 but not with IsUserDefined3; all three flags keep
        /// their own fields.
        /// </summary>
        public bool IsChurchUserDef3
        {
            get
            {
                return mbIsChurchUserDef3;
            }
            set
            {
                mbIsChurchUserDef3 = value;
            }
        }

        public DateTime? ChurchUserDate3
        {
            get
            {
                return mdtChurchUserDate3;
            }
            set
            {
                mdtChurchUserDate3 = value;
            }
        }

        public string EmployerLine1
        {
            get
            {
                return mstrEmployerLine1;
            }
            set
            {
                mstrEmployerLine1 = value;
            }
        }

        public string EmployerLine2
        {
            get
            {
                return mstrEmployerLine2;
            }
            set
            {
                mstrEmployerLine2 = value;
            }
        }

        /// <summary>
        /// Reads mstrEmailWork only. WorkEmail and PersonalEmail each return other fields.
        /// </summary>
        public string EmailWork
        {
            get
            {
                return mstrEmailWork;
            }
            set
            {
                mstrEmailWork = value;
            }
        }

        public bool EmailWorkIsUnlisted
        {
            get
            {
                return mbEmailWorkIsUnlisted;
            }
            set
            {
                mbEmailWorkIsUnlisted = value;
            }
        }

        /// <summary>
        /// Int form of the grade. On a new object, setting GradeNumber = 12 leaves GradeNumber2 at
        /// 0.
        /// </summary>
        public int GradeNumber
        {
            get
            {
                return mintGradeNumber;
            }
            set
            {
                mintGradeNumber = value;
            }
        }

        public int SundaySchoolGradeNumber
        {
            get
            {
                return mintSundaySchoolGradeNumber;
            }
            set
            {
                mintSundaySchoolGradeNumber = value;
            }
        }

        public DateTime? WeddingDate
        {
            get
            {
                return mdtWeddingDate;
            }
            set
            {
                mdtWeddingDate = value;
            }
        }

        public DateTime? DateWidowed
        {
            get
            {
                return mdtDateWidowed;
            }
            set
            {
                mdtDateWidowed = value;
            }
        }

        /// <summary>
        /// The setter takes any int, including negatives such as -1, and stores it unchanged.
        /// </summary>
        public int NumberOfChildren
        {
            get
            {
                return mintNumberofChildren;
            }
            set
            {
                mintNumberofChildren = value;
            }
        }

        public int ChildrenLiving
        {
            get
            {
                return mintChildrenLiving;
            }
            set
            {
                mintChildrenLiving = value;
            }
        }

        public string ContactMethod
        {
            get
            {
                return mstrContactMethod;
            }
            set
            {
                mstrContactMethod = value;
            }
        }

        public string EmailPersonal
        {
            get
            {
                return mstrEmailPersonal;
            }
            set
            {
                mstrEmailPersonal = value;
            }
        }

        public bool EmailPersonalIsUnlisted
        {
            get
            {
                return mbEmailPersonalIsUnlisted;
            }
            set
            {
                mbEmailPersonalIsUnlisted = value;
            }
        }

        /// <summary>
        /// Area code and number are separate strings, and nothing here joins them, so a caller
        /// needing the full number concatenates CellPhArea and CellPhNumber.
        /// </summary>
        public string CellPhArea
        {
            get
            {
                return mstrCellPhArea;
            }
            set
            {
                mstrCellPhArea = value;
            }
        }

        public string CellPhNumber
        {
            get
            {
                return mstrCellPhNumber;
            }
            set
            {
                mstrCellPhNumber = value;
            }
        }

        /// <summary>
        /// Listed flag, false on a new object.
        /// </summary>
        public bool CellPhIsListed
        {
            get
            {
                return mbCellPhIsListed;
            }
            set
            {
                mbCellPhIsListed = value;
            }
        }

        public string PhotoDesc
        {
            get
            {
                return mstrPhotoDesc;
            }
            set
            {
                mstrPhotoDesc = value;
            }
        }

        /// <summary>
        /// Int image size; DefaultImageSize2 holds the byte form.
        /// </summary>
        public int DefaultImageSize
        {
            get
            {
                return mintDefaultImageSize;
            }
            set
            {
                mintDefaultImageSize = value;
            }
        }

        /// <summary>
        /// Returns null until set, because its field has no initializer.
        /// </summary>
        public string CellPhCarrier
        {
            get
            {
                return mstrCellPhCarrier;
            }
            set
            {
                mstrCellPhCarrier = value;
            }
        }

        public int GraduationYear
        {
            get
            {
                return mintGraduationYear;
            }
            set
            {
                mintGraduationYear = value;
            }
        }

        /// <summary>
        /// Setting this flag has no effect inside the class; it is only stored for whoever reads
        /// it.
        /// </summary>
        public bool IsWebSyncRequired
        {
            get
            {
                return mbIsWebSyncRequired;
            }
            set
            {
                mbIsWebSyncRequired = value;
            }
        }

        /// <summary>
        /// 0 until set. Nothing here checks that the id is unique or positive.
        /// </summary>
        public int PersonID
        {
            get
            {
                return mintPersonID;
            }
            set
            {
                mintPersonID = value;
            }
        }

        public int HouseID
        {
            get
            {
                return mintHouseID;
            }
            set
            {
                mintHouseID = value;
            }
        }

        /// <summary>
        /// Byte, so 255 is the largest value. Assigning the constant 256 does not compile, and an
        /// unchecked cast of an int 256 yields 0.
        /// </summary>
        public byte HHSequence
        {
            get
            {
                return mbytHHSequence;
            }
            set
            {
                mbytHHSequence = value;
            }
        }

        /// <summary>
        /// The name parts are separate strings and nothing here builds a full name, so callers join
        /// FirstName, MiddleName, LastName and NameSuffix themselves.
        /// </summary>
        public string FirstName
        {
            get
            {
                return mstrFirstName;
            }
            set
            {
                mstrFirstName = value;
            }
        }

        public string MiddleName
        {
            get
            {
                return mstrMiddleName;
            }
            set
            {
                mstrMiddleName = value;
            }
        }

        public string LastName
        {
            get
            {
                return mstrLastName;
            }
            set
            {
                mstrLastName = value;
            }
        }

        public string NameSuffix
        {
            get
            {
                return mstrNameSuffix;
            }
            set
            {
                mstrNameSuffix = value;
            }
        }

        public string PreferredName
        {
            get
            {
                return mstrPreferredName;
            }
            set
            {
                mstrPreferredName = value;
            }
        }

        public string MaidenName
        {
            get
            {
                return mstrMaidenName;
            }
            set
            {
                mstrMaidenName = value;
            }
        }

        public string Title
        {
            get
            {
                return mstrTitle;
            }
            set
            {
                mstrTitle = value;
            }
        }

        public string Salutation
        {
            get
            {
                return mstrSalutation;
            }
            set
            {
                mstrSalutation = value;
            }
        }

        public string Sex
        {
            get
            {
                return mstrSex;
            }
            set
            {
                mstrSex = value;
            }
        }

        /// <summary>
        /// Text birth date, the string counterpart of BirthDate. The two are not kept in step.
        /// </summary>
        public string BirthDate2
        {
            get
            {
                return mstrBirthDate;
            }
            set
            {
                mstrBirthDate = value;
            }
        }

        public string BirthPlace
        {
            get
            {
                return mstrBirthPlace;
            }
            set
            {
                mstrBirthPlace = value;
            }
        }

        public string EthnicOrigin
        {
            get
            {
                return mstrEthnicOrigin;
            }
            set
            {
                mstrEthnicOrigin = value;
            }
        }

        /// <summary>
        /// Flag stored apart from MembershipCode and MemberCode; a code value does not change it.
        /// </summary>
        public bool IsMember
        {
            get
            {
                return mbIsMember;
            }
            set
            {
                mbIsMember = value;
            }
        }

        public byte MembershipCode
        {
            get
            {
                return mbytMembershipCode;
            }
            set
            {
                mbytMembershipCode = value;
            }
        }

        public string ChurchParticipation
        {
            get
            {
                return mstrChurchParticipation;
            }
            set
            {
                mstrChurchParticipation = value;
            }
        }

        public string ReceivedBy
        {
            get
            {
                return mstrReceivedBy;
            }
            set
            {
                mstrReceivedBy = value;
            }
        }

        /// <summary>
        /// Text counterpart of ReceivedDate, stored in its own field.
        /// </summary>
        public string ReceivedDate2
        {
            get
            {
                return mstrReceivedDate;
            }
            set
            {
                mstrReceivedDate = value;
            }
        }

        public string RemovedBy
        {
            get
            {
                return mstrRemovedBy;
            }
            set
            {
                mstrRemovedBy = value;
            }
        }

        /// <summary>
        /// Text counterpart of RemovedDate, stored in its own field.
        /// </summary>
        public string RemovedDate2
        {
            get
            {
                return mstrRemovedDate;
            }
            set
            {
                mstrRemovedDate = value;
            }
        }

        public string RegisterNumber
        {
            get
            {
                return mstrRegisterNumber;
            }
            set
            {
                mstrRegisterNumber = value;
            }
        }

        public bool IsBaptized
        {
            get
            {
                return mbIsBaptized;
            }
            set
            {
                mbIsBaptized = value;
            }
        }

        /// <summary>
        /// Text counterpart of BaptismDate. IsBaptized is not derived from either date.
        /// </summary>
        public string BaptismDate2
        {
            get
            {
                return mstrBaptismDate;
            }
            set
            {
                mstrBaptismDate = value;
            }
        }

        public bool IsUserDefined1
        {
            get
            {
                return mbIsUserDefined1;
            }
            set
            {
                mbIsUserDefined1 = value;
            }
        }

        public string UserDefined1Date
        {
            get
            {
                return mstrUserDefined1Date;
            }
            set
            {
                mstrUserDefined1Date = value;
            }
        }

        public bool IsUserDefined2
        {
            get
            {
                return mbIsUserDefined2;
            }
            set
            {
                mbIsUserDefined2 = value;
            }
        }

        public string UserDefined2Date
        {
            get
            {
                return mstrUserDefined2Date;
            }
            set
            {
                mstrUserDefined2Date = value;
            }
        }

        public bool IsUserDefined3
        {
            get
            {
                return mbIsUserDefined3;
            }
            set
            {
                mbIsUserDefined3 = value;
            }
        }

        public string UserDefined3Date
        {
            get
            {
                return mstrUserDefined3Date;
            }
            set
            {
                mstrUserDefined3Date = value;
            }
        }

        public string ChurchBackground
        {
            get
            {
                return mstrChurchBackground;
            }
            set
            {
                mstrChurchBackground = value;
            }
        }

        public string OccupationTitle
        {
            get
            {
                return mstrOccupationTitle;
            }
            set
            {
                mstrOccupationTitle = value;
            }
        }

        public string WorkShift
        {
            get
            {
                return mstrWorkShift;
            }
            set
            {
                mstrWorkShift = value;
            }
        }

        public string EmployerName
        {
            get
            {
                return mstrEmployerName;
            }
            set
            {
                mstrEmployerName = value;
            }
        }

        public string EmployerAddress1
        {
            get
            {
                return mstrEmployerAddress1;
            }
            set
            {
                mstrEmployerAddress1 = value;
            }
        }

        public string EmployerAddress2
        {
            get
            {
                return mstrEmployerAddress2;
            }
            set
            {
                mstrEmployerAddress2 = value;
            }
        }

        public string WorkPhone
        {
            get
            {
                return mstrWorkPhone;
            }
            set
            {
                mstrWorkPhone = value;
            }
        }

        public bool WorkPhoneIsPrivate
        {
            get
            {
                return mbWorkPhoneIsPrivate;
            }
            set
            {
                mbWorkPhoneIsPrivate = value;
            }
        }

        public string WorkEmail
        {
            get
            {
                return mstrWorkEmail;
            }
            set
            {
                mstrWorkEmail = value;
            }
        }

        public bool WorkEmailIsPrivate
        {
            get
            {
                return mbWorkEmailIsPrivate;
            }
            set
            {
                mbWorkEmailIsPrivate = value;
            }
        }

        public string MilitaryStatus
        {
            get
            {
                return mstrMilitaryStatus;
            }
            set
            {
                mstrMilitaryStatus = value;
            }
        }

        public string EducationLevel
        {
            get
            {
                return mstrEducationLevel;
            }
            set
            {
                mstrEducationLevel = value;
            }
        }

        public string CurrentSchool
        {
            get
            {
                return mstrCurrentSchool;
            }
            set
            {
                mstrCurrentSchool = value;
            }
        }

        public string CurrentGrade
        {
            get
            {
                return mstrCurrentGrade;
            }
            set
            {
                mstrCurrentGrade = value;
            }
        }

        /// <summary>
        /// Byte counterpart of GradeNumber. A value above 255 cannot be held, as the wrap example
        /// on its field shows.
        /// </summary>
        public byte GradeNumber2
        {
            get
            {
                return mbytGradeNumber;
            }
            set
            {
                mbytGradeNumber = value;
            }
        }

        public string SundaySchoolGrade
        {
            get
            {
                return mstrSundaySchoolGrade;
            }
            set
            {
                mstrSundaySchoolGrade = value;
            }
        }

        public string SundaySchoolSection
        {
            get
            {
                return mstrSundaySchoolSection;
            }
            set
            {
                mstrSundaySchoolSection = value;
            }
        }

        /// <summary>
        /// Byte counterpart of SundaySchoolGradeNumber, 0 to 255.
        /// </summary>
        public byte SundaySchoolGradeNumber2
        {
            get
            {
                return mbytSundaySchoolGradeNumber;
            }
            set
            {
                mbytSundaySchoolGradeNumber = value;
            }
        }

        public string FamilyRelationship
        {
            get
            {
                return mstrFamilyRelationship;
            }
            set
            {
                mstrFamilyRelationship = value;
            }
        }

        public string MaritalStatus
        {
            get
            {
                return mstrMaritalStatus;
            }
            set
            {
                mstrMaritalStatus = value;
            }
        }

        /// <summary>
        /// Text counterpart of WeddingDate.
        /// </summary>
        public string WeddingDate2
        {
            get
            {
                return mstrWeddingDate;
            }
            set
            {
                mstrWeddingDate = value;
            }
        }

        public string SpouseName
        {
            get
            {
                return mstrSpouseName;
            }
            set
            {
                mstrSpouseName = value;
            }
        }

        /// <summary>
        /// Text counterpart of DateWidowed. The two property names put their words in a different
        /// order.
        /// </summary>
        public string WidowedDate
        {
            get
            {
                return mstrWidowedDate;
            }
            set
            {
                mstrWidowedDate = value;
            }
        }

        /// <summary>
        /// Byte count, 0 to 255, stored apart from NumberOfChildren. A copy from the int side needs
        /// a cast that wraps above 255.
        /// </summary>
        public byte NumberOfChildren2
        {
            get
            {
                return mbytNumberOfChildren;
            }
            set
            {
                mbytNumberOfChildren = value;
            }
        }

        /// <summary>
        /// Byte counterpart of ChildrenLiving. Assigning the int property needs an explicit cast,
        /// and a constant such as 300 is rejected at compile time.
        /// </summary>
        public byte ChildrenLiving2
        {
            get
            {
                return mbytChildrenLiving;
            }
            set
            {
                mbytChildrenLiving = value;
            }
        }

        public string FathersName
        {
            get
            {
                return mstrFathersName;
            }
            set
            {
                mstrFathersName = value;
            }
        }

        public string MothersName
        {
            get
            {
                return mstrMothersName;
            }
            set
            {
                mstrMothersName = value;
            }
        }

        public string PreferredContactMethod
        {
            get
            {
                return mstrPreferredContactMethod;
            }
            set
            {
                mstrPreferredContactMethod = value;
            }
        }

        public string PersonalEmail
        {
            get
            {
                return mstrPersonalEmail;
            }
            set
            {
                mstrPersonalEmail = value;
            }
        }

        public bool PersonalEmailIsPrivate
        {
            get
            {
                return mbPersonalEmailIsPrivate;
            }
            set
            {
                mbPersonalEmailIsPrivate = value;
            }
        }

        /// <summary>
        /// The whole cell number as one string, apart from CellPhArea and CellPhNumber.
        /// </summary>
        public string CellPhone
        {
            get
            {
                return mstrCellPhone;
            }
            set
            {
                mstrCellPhone = value;
            }
        }

        public bool CellPhoneIsPrivate
        {
            get
            {
                return mbCellPhoneIsPrivate;
            }
            set
            {
                mbCellPhoneIsPrivate = value;
            }
        }

        /// <summary>
        /// Starts as string.Empty, unlike CellPhCarrier, which starts as null.
        /// </summary>
        public string CellPhoneCarrier
        {
            get
            {
                return mstrCellPhoneCarrier;
            }
            set
            {
                mstrCellPhoneCarrier = value;
            }
        }

        public string Alt1AddressLine1
        {
            get
            {
                return mstrAlt1AddressLine1;
            }
            set
            {
                mstrAlt1AddressLine1 = value;
            }
        }

        public string Alt1AddressLine2
        {
            get
            {
                return mstrAlt1AddressLine2;
            }
            set
            {
                mstrAlt1AddressLine2 = value;
            }
        }

        public string Alt1City
        {
            get
            {
                return mstrAlt1City;
            }
            set
            {
                mstrAlt1City = value;
            }
        }

        public string Alt1State
        {
            get
            {
                return mstrAlt1State;
            }
            set
            {
                mstrAlt1State = value;
            }
        }

        public string Alt1PostalCode
        {
            get
            {
                return mstrAlt1PostalCode;
            }
            set
            {
                mstrAlt1PostalCode = value;
            }
        }

        public string Alt1CountryName
        {
            get
            {
                return mstrAlt1CountryName;
            }
            set
            {
                mstrAlt1CountryName = value;
            }
        }

        public string Alt1CarrierRoute
        {
            get
            {
                return mstrAlt1CarrierRoute;
            }
            set
            {
                mstrAlt1CarrierRoute = value;
            }
        }

        public string Alt1County
        {
            get
            {
                return mstrAlt1County;
            }
            set
            {
                mstrAlt1County = value;
            }
        }

        public string Alt1AddressDescription
        {
            get
            {
                return mstrAlt1AddressDescription;
            }
            set
            {
                mstrAlt1AddressDescription = value;
            }
        }

        public string Alt1PhoneNumber
        {
            get
            {
                return mstrAlt1PhoneNumber;
            }
            set
            {
                mstrAlt1PhoneNumber = value;
            }
        }

        public string Alt1PhoneDescription
        {
            get
            {
                return mstrAlt1PhoneDescription;
            }
            set
            {
                mstrAlt1PhoneDescription = value;
            }
        }

        /// <summary>
        /// Reads and writes mstrAlt1PhoneIsPrivate, a bool field.
        /// </summary>
        public bool Alt1PhoneIsPrivate
        {
            get
            {
                return mstrAlt1PhoneIsPrivate;
            }
            set
            {
                mstrAlt1PhoneIsPrivate = value;
            }
        }

        /// <summary>
        /// Null means no start bound. The setter does not compare the value with Alt1EndDate.
        /// </summary>
        public DateTime? Alt1BeginDate
        {
            get
            {
                return mdtpAlt1BeginDate;
            }
            set
            {
                mdtpAlt1BeginDate = value;
            }
        }

        public DateTime? Alt1EndDate
        {
            get
            {
                return mdtpAlt1EndDate;
            }
            set
            {
                mdtpAlt1EndDate = value;
            }
        }

        /// <summary>
        /// Flag only; no recurrence or date arithmetic happens here.
        /// </summary>
        public bool Alt1IsRecurring
        {
            get
            {
                return mbAlt1IsRecurring;
            }
            set
            {
                mbAlt1IsRecurring = value;
            }
        }

        /// <summary>
        /// 0 until set, and never checked against NoteID or Alt2NoteID.
        /// </summary>
        public int Alt1NoteID
        {
            get
            {
                return mintAlt1NoteID;
            }
            set
            {
                mintAlt1NoteID = value;
            }
        }

        public string Alt2AddressLine1
        {
            get
            {
                return mstrAlt2AddressLine1;
            }
            set
            {
                mstrAlt2AddressLine1 = value;
            }
        }

        public string Alt2AddressLine2
        {
            get
            {
                return mstrAlt2AddressLine2;
            }
            set
            {
                mstrAlt2AddressLine2 = value;
            }
        }

        public string Alt2City
        {
            get
            {
                return mstrAlt2City;
            }
            set
            {
                mstrAlt2City = value;
            }
        }

        public string Alt2State
        {
            get
            {
                return mstrAlt2State;
            }
            set
            {
                mstrAlt2State = value;
            }
        }

        public string Alt2PostalCode
        {
            get
            {
                return mstrAlt2PostalCode;
            }
            set
            {
                mstrAlt2PostalCode = value;
            }
        }

        public string Alt2CountryName
        {
            get
            {
                return mstrAlt2CountryName;
            }
            set
            {
                mstrAlt2CountryName = value;
            }
        }

        public string Alt2CarrierRoute
        {
            get
            {
                return mstrAlt2CarrierRoute;
            }
            set
            {
                mstrAlt2CarrierRoute = value;
            }
        }

        public string Alt2County
        {
            get
            {
                return mstrAlt2County;
            }
            set
            {
                mstrAlt2County = value;
            }
        }

        public string Alt2AddressDescription
        {
            get
            {
                return mstrAlt2AddressDescription;
            }
            set
            {
                mstrAlt2AddressDescription = value;
            }
        }

        public string Alt2PhoneNumber
        {
            get
            {
                return mstrAlt2PhoneNumber;
            }
            set
            {
                mstrAlt2PhoneNumber = value;
            }
        }

        public string Alt2PhoneDescription
        {
            get
            {
                return mstrAlt2PhoneDescription;
            }
            set
            {
                mstrAlt2PhoneDescription = value;
            }
        }

        /// <summary>
        /// Reads and writes mstrAlt2PhoneIsPrivate, a bool field.
        /// </summary>
        public bool Alt2PhoneIsPrivate
        {
            get
            {
                return mstrAlt2PhoneIsPrivate;
            }
            set
            {
                mstrAlt2PhoneIsPrivate = value;
            }
        }

        /// <summary>
        /// Same rules as Alt1BeginDate, kept in separate storage.
        /// </summary>
        public DateTime? Alt2BeginDate
        {
            get
            {
                return mdtpAlt2BeginDate;
            }
            set
            {
                mdtpAlt2BeginDate = value;
            }
        }

        public DateTime? Alt2EndDate
        {
            get
            {
                return mdtpAlt2EndDate;
            }
            set
            {
                mdtpAlt2EndDate = value;
            }
        }

        public bool Alt2IsRecurring
        {
            get
            {
                return mbAlt2IsRecurring;
            }
            set
            {
                mbAlt2IsRecurring = value;
            }
        }

        public int Alt2NoteID
        {
            get
            {
                return mintAlt2NoteID;
            }
            set
            {
                mintAlt2NoteID = value;
            }
        }

        /// <summary>
        /// Stored as given. Nothing checks that the file exists or that the name is a valid path.
        /// </summary>
        public string PhotoFilename
        {
            get
            {
                return mstrPhotoFilename;
            }
            set
            {
                mstrPhotoFilename = value;
            }
        }

        public string PhotoDescription
        {
            get
            {
                return mstrPhotoDescription;
            }
            set
            {
                mstrPhotoDescription = value;
            }
        }

        /// <summary>
        /// Null until set; no value is filled in from the file.
        /// </summary>
        public DateTime? PhotoDate
        {
            get
            {
                return mdtpPhotoDate;
            }
            set
            {
                mdtpPhotoDate = value;
            }
        }

        /// <summary>
        /// Byte form of the image size, 0 to 255, separate from DefaultImageSize.
        /// </summary>
        public byte DefaultImageSize2
        {
            get
            {
                return mbytDefaultImageSize;
            }
            set
            {
                mbytDefaultImageSize = value;
            }
        }

        /// <summary>
        /// Only a stored flag; setting it attaches nothing.
        /// </summary>
        public bool HasAttachment
        {
            get
            {
                return mbHasAttachment;
            }
            set
            {
                mbHasAttachment = value;
            }
        }

        /// <summary>
        /// Option strings start empty. Any text, including values outside a caller's list of
        /// choices, is stored unchanged.
        /// </summary>
        public string UserOption1
        {
            get
            {
                return mstrUserOption1;
            }
            set
            {
                mstrUserOption1 = value;
            }
        }

        public string UserOption2
        {
            get
            {
                return mstrUserOption2;
            }
            set
            {
                mstrUserOption2 = value;
            }
        }

        public string UserOption3
        {
            get
            {
                return mstrUserOption3;
            }
            set
            {
                mstrUserOption3 = value;
            }
        }

        public string UserText1
        {
            get
            {
                return mstrUserText1;
            }
            set
            {
                mstrUserText1 = value;
            }
        }

        public string UserText2
        {
            get
            {
                return mstrUserText2;
            }
            set
            {
                mstrUserText2 = value;
            }
        }

        public string UserText3
        {
            get
            {
                return mstrUserText3;
            }
            set
            {
                mstrUserText3 = value;
            }
        }

        /// <summary>
        /// Null means the user date is unset; each of the three is independent.
        /// </summary>
        public DateTime? UserDate1
        {
            get
            {
                return mdtpUserDate1;
            }
            set
            {
                mdtpUserDate1 = value;
            }
        }

        public DateTime? UserDate2
        {
            get
            {
                return mdtpUserDate2;
            }
            set
            {
                mdtpUserDate2 = value;
            }
        }

        public DateTime? UserDate3
        {
            get
            {
                return mdtpUserDate3;
            }
            set
            {
                mdtpUserDate3 = value;
            }
        }

        /// <summary>
        /// Yes/no flags default to false, so an unset answer and a deliberate "no" read the same.
        /// </summary>
        public bool UserYesNo1
        {
            get
            {
                return mbUserYesNo1;
            }
            set
            {
                mbUserYesNo1 = value;
            }
        }

        public bool UserYesNo2
        {
            get
            {
                return mbUserYesNo2;
            }
            set
            {
                mbUserYesNo2 = value;
            }
        }

        public bool UserYesNo3
        {
            get
            {
                return mbUserYesNo3;
            }
            set
            {
                mbUserYesNo3 = value;
            }
        }

        /// <summary>
        /// Stored flag only; nothing here filters records by it.
        /// </summary>
        public bool ShowInUnite
        {
            get
            {
                return mbShowInUnite;
            }
            set
            {
                mbShowInUnite = value;
            }
        }

        /// <summary>
        /// Not raised automatically by any setter, so code changing a person must set it when a
        /// push is wanted.
        /// </summary>
        public bool SSUnitePushRequired
        {
            get
            {
                return mbSSUnitePushRequired;
            }
            set
            {
                mbSSUnitePushRequired = value;
            }
        }

        /// <summary>
        /// Null until the pushing code records a time, so null also reads as never pushed.
        /// </summary>
        public DateTime? LastSSUnitePush
        {
            get
            {
                return mdtpLastSSUnitePush;
            }
            set
            {
                mdtpLastSSUnitePush = value;
            }
        }

        public bool WebToolsPushRequired
        {
            get
            {
                return mbWebToolsPushRequired;
            }
            set
            {
                mbWebToolsPushRequired = value;
            }
        }

        public DateTime? LastWebToolsPush
        {
            get
            {
                return mdtpLastWebToolsPush;
            }
            set
            {
                mdtpLastWebToolsPush = value;
            }
        }

        /// <summary>
        /// Int note reference for the person, 0 until set.
        /// </summary>
        public int NoteID
        {
            get
            {
                return mintNoteID;
            }
            set
            {
                mintNoteID = value;
            }
        }

        /// <summary>
        /// Free text, stored and returned unchanged.
        /// </summary>
        public string MedicalAllergy
        {
            get
            {
                return mstrMedicalAllergy;
            }
            set
            {
                mstrMedicalAllergy = value;
            }
        }

        /// <summary>
        /// Null on a new object until a caller sets it.
        /// </summary>
        public DateTime? CreationDateTime
        {
            get
            {
                return mdtpCreationDateTime;
            }
            set
            {
                mdtpCreationDateTime = value;
            }
        }

        /// <summary>
        /// Null on a new object; no setter here updates it when other properties change.
        /// </summary>
        public DateTime? RevisionDateTime
        {
            get
            {
                return mdtpRevisionDateTime;
            }
            set
            {
                mdtpRevisionDateTime = value;
            }
        }

        /// <summary>
        /// Public entry of the dispose pattern. It runs the overridable hook first, then stops
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            // Passing true tells the hook the call came from code, not from a finalizer, so an
            // override may touch other managed objects.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object. It comes after the hook,
            // so if the hook throws, the suppression is skipped.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable hook that a derived class can replace to release its own resources. The body
        /// is empty here, so on this class a Dispose call leaves every field as it was and the
        /// properties stay readable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
