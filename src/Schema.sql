-- Database schema of the program's Access database, in its plainest form for the SQLite
-- stand-in of the Jet provider (stubs/OleDb). Text compares without case, as in Jet; yes/no
-- columns hold -1 and 0; dates are ISO text. The views stand for the Access saved queries.

-- One row; DatabaseID is the database GUID as 32 hex digits, also the note-encryption key.
CREATE TABLE [Version] (
  DatabaseID TEXT(50) COLLATE NOCASE,
  VersionNumber TEXT(20) COLLATE NOCASE
);
CREATE TABLE AuditLog (
  AuditLogID INTEGER PRIMARY KEY AUTOINCREMENT,
  EntryDateTime DATETIME,
  UserID TEXT(50) COLLATE NOCASE,
  ModuleName TEXT(50) COLLATE NOCASE,
  EntryText MEMO COLLATE NOCASE,
  MachineName TEXT(100) COLLATE NOCASE
);
CREATE TABLE WebToolsDeletion (
  DeletionID INTEGER PRIMARY KEY AUTOINCREMENT,
  RecordID INTEGER,
  IDType TEXT(1) COLLATE NOCASE,
  DeletionDateTime DATETIME,
  SentDateTime DATETIME
);
CREATE TABLE ContributionFund (
  FundID INTEGER PRIMARY KEY AUTOINCREMENT,
  FundName TEXT(255) COLLATE NOCASE,
  IsActive BIT NOT NULL DEFAULT 0
);
CREATE TABLE ChurchInformation (
  ChurchName TEXT(255) COLLATE NOCASE,
  City TEXT(255) COLLATE NOCASE,
  State TEXT(255) COLLATE NOCASE
);
-- Web attendance and offering batches received into the work database.
CREATE TABLE WebBatch (
  WebBatchID INTEGER,
  BatchType TEXT(20) COLLATE NOCASE,
  BatchDate DATETIME,
  BatchXML MEMO COLLATE NOCASE,
  ReceivedDateTime DATETIME
);
CREATE TABLE UserSecurity (
  UserID TEXT(50) COLLATE NOCASE PRIMARY KEY,
  FirstName TEXT(50) COLLATE NOCASE,
  LastName TEXT(50) COLLATE NOCASE,
  IsActive BIT NOT NULL DEFAULT 0
);
CREATE TABLE ComboOption (
  HelpContextID INTEGER,
  DisplayText TEXT(255) COLLATE NOCASE,
  CodeText TEXT(255) COLLATE NOCASE,
  CodeNumber DOUBLE,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Subgroup (
  SubgroupID INTEGER PRIMARY KEY AUTOINCREMENT,
  SubgroupType TEXT(10) COLLATE NOCASE,
  SubgroupName TEXT(40) COLLATE NOCASE,
  SubgroupDescription MEMO COLLATE NOCASE,
  SubgroupCategory TEXT(255) COLLATE NOCASE,
  IsMembership BIT NOT NULL DEFAULT 0,
  IsAttendance BIT NOT NULL DEFAULT 0,
  IsContributions BIT NOT NULL DEFAULT 0,
  IsRestrictedByUserID BIT NOT NULL DEFAULT 0,
  UserIDs MEMO COLLATE NOCASE,
  DateLastUsed DATETIME,
  LastUsedBy TEXT(50) COLLATE NOCASE,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE SubgroupDynamicDetail (
  SubgroupID INTEGER,
  LineNumber TINYINT,
  FieldID INTEGER,
  OperatorID TINYINT,
  SearchValue1 TEXT(255) COLLATE NOCASE,
  SearchValue2 TEXT(255) COLLATE NOCASE
);
CREATE TABLE SubgroupCombinedDetail (
  SubgroupID INTEGER,
  StartWithSubgroupID INTEGER,
  Subgroup1ID INTEGER DEFAULT 0,
  Subgroup2ID INTEGER DEFAULT 0,
  Subgroup3ID INTEGER DEFAULT 0,
  Subgroup4ID INTEGER DEFAULT 0,
  Subgroup1Action TINYINT DEFAULT 0,
  Subgroup2Action TINYINT DEFAULT 0,
  Subgroup3Action TINYINT DEFAULT 0,
  Subgroup4Action TINYINT DEFAULT 0
);
CREATE TABLE SubgroupField (
  FieldID INTEGER PRIMARY KEY,
  DisplayText TEXT(255) COLLATE NOCASE,
  DataTypeID TINYINT,
  FieldSQL MEMO COLLATE NOCASE,
  IsAggregate BIT NOT NULL DEFAULT 0,
  SpecialInstructionsCode TINYINT DEFAULT 0,
  Category1ID SMALLINT,
  Category1DisplayOrder SMALLINT
);
CREATE TABLE SubgroupFieldCategory (
  CategoryID SMALLINT PRIMARY KEY,
  CategoryName TEXT(255) COLLATE NOCASE
);
CREATE TABLE SubgroupOperator (
  OperatorID TINYINT PRIMARY KEY,
  OperatorName TEXT(255) COLLATE NOCASE
);
CREATE TABLE SubgroupTempTableID (
  TempTableID INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE Person (
  PersonID INTEGER PRIMARY KEY AUTOINCREMENT,
  HouseID INTEGER,
  Sequence INTEGER DEFAULT 1,
  MemberCode TINYINT DEFAULT 4,
  NoteID INTEGER DEFAULT 0,
  Nickname TEXT(255) COLLATE NOCASE,
  FirstName TEXT(255) COLLATE NOCASE,
  MiddleName TEXT(255) COLLATE NOCASE,
  LastName TEXT(255) COLLATE NOCASE,
  NameSuffix TEXT(255) COLLATE NOCASE,
  MaidenName TEXT(255) COLLATE NOCASE,
  Title TEXT(255) COLLATE NOCASE,
  Salutation TEXT(255) COLLATE NOCASE,
  Sex TEXT(255) COLLATE NOCASE,
  MemberParticipation TEXT(255) COLLATE NOCASE,
  Register TEXT(255) COLLATE NOCASE,
  EmployerLine1 TEXT(255) COLLATE NOCASE,
  EmployerLine2 TEXT(255) COLLATE NOCASE,
  EmailWork TEXT(255) COLLATE NOCASE,
  ContactMethod TEXT(255) COLLATE NOCASE,
  EmailPersonal TEXT(255) COLLATE NOCASE,
  CellPhArea TEXT(255) COLLATE NOCASE,
  CellPhNumber TEXT(255) COLLATE NOCASE,
  CellPhCarrier TEXT(255) COLLATE NOCASE,
  PhotoDesc TEXT(255) COLLATE NOCASE,
  PhotoFilename TEXT(255) COLLATE NOCASE,
  BirthPlace TEXT(255) COLLATE NOCASE,
  EthnicOrigin TEXT(255) COLLATE NOCASE,
  ReceivedBy TEXT(255) COLLATE NOCASE,
  RemovedBy TEXT(255) COLLATE NOCASE,
  ChurchBackground TEXT(255) COLLATE NOCASE,
  OccupationTitle TEXT(255) COLLATE NOCASE,
  WorkShift TEXT(255) COLLATE NOCASE,
  MilitaryStatus TEXT(255) COLLATE NOCASE,
  EducationLevel TEXT(255) COLLATE NOCASE,
  CurrentSchool TEXT(255) COLLATE NOCASE,
  CurrentGrade TEXT(255) COLLATE NOCASE,
  SundaySchoolGrade TEXT(255) COLLATE NOCASE,
  SundaySchoolSection TEXT(255) COLLATE NOCASE,
  FamilyRelationship TEXT(255) COLLATE NOCASE,
  MaritalStatus TEXT(255) COLLATE NOCASE,
  SpouseName TEXT(255) COLLATE NOCASE,
  FathersName TEXT(255) COLLATE NOCASE,
  MothersName TEXT(255) COLLATE NOCASE,
  UserOption1 TEXT(255) COLLATE NOCASE,
  UserOption2 TEXT(255) COLLATE NOCASE,
  UserOption3 TEXT(255) COLLATE NOCASE,
  UserText1 TEXT(255) COLLATE NOCASE,
  UserText2 TEXT(255) COLLATE NOCASE,
  UserText3 TEXT(255) COLLATE NOCASE,
  IDType TEXT(255) COLLATE NOCASE,
  MedicalAllergy MEMO COLLATE NOCASE,
  BirthDate DATETIME,
  ReceivedDate DATETIME,
  RemovedDate DATETIME,
  BaptismDate DATETIME,
  ConfirmationDate DATETIME,
  FirstCommunionDate DATETIME,
  ChurchUserDate3 DATETIME,
  WeddingDate DATETIME,
  DateWidowed DATETIME,
  PhotoDate DATETIME,
  UserDate1 DATETIME,
  UserDate2 DATETIME,
  UserDate3 DATETIME,
  LastSSUnitePush DATETIME,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  IsMember BIT NOT NULL DEFAULT 0,
  IsBaptized BIT NOT NULL DEFAULT 0,
  IsConfirmed BIT NOT NULL DEFAULT 0,
  IsFirstCommunion BIT NOT NULL DEFAULT 0,
  IsChurchUserDef3 BIT NOT NULL DEFAULT 0,
  EmailWorkIsUnlisted BIT NOT NULL DEFAULT 0,
  EmailPersonalIsUnlisted BIT NOT NULL DEFAULT 0,
  CellPhIsListed BIT NOT NULL DEFAULT 0,
  IsWebSyncRequired BIT NOT NULL DEFAULT 0,
  HasAttachment BIT NOT NULL DEFAULT 0,
  ShowInUnite BIT NOT NULL DEFAULT 0,
  SSUnitePushRequired BIT NOT NULL DEFAULT 0,
  GradeNumber INTEGER,
  SundaySchoolGradeNumber INTEGER,
  NumberOfChildren INTEGER,
  ChildrenLiving INTEGER,
  GraduationYear INTEGER,
  DefaultImageSize INTEGER
);
CREATE TABLE Household (
  HouseID INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] TEXT(255) COLLATE NOCASE,
  MinistryGroup TEXT(255) COLLATE NOCASE,
  PersonAssigned TEXT(255) COLLATE NOCASE,
  Salutation TEXT(255) COLLATE NOCASE,
  NewsletterMethod TEXT(255) COLLATE NOCASE,
  EmailAddress TEXT(255) COLLATE NOCASE,
  UserOption1 TEXT(255) COLLATE NOCASE,
  UserOption2 TEXT(255) COLLATE NOCASE,
  UserOption3 TEXT(255) COLLATE NOCASE,
  UserText1 TEXT(255) COLLATE NOCASE,
  UserText2 TEXT(255) COLLATE NOCASE,
  UserText3 TEXT(255) COLLATE NOCASE,
  HouseType TEXT(255) COLLATE NOCASE,
  Addressee1 TEXT(255) COLLATE NOCASE,
  Addressee2 TEXT(255) COLLATE NOCASE,
  PhotoDesc TEXT(255) COLLATE NOCASE,
  PhotoFilename TEXT(255) COLLATE NOCASE,
  UserDate1 DATETIME,
  UserDate2 DATETIME,
  UserDate3 DATETIME,
  PhotoDate DATETIME,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  NoteID INTEGER DEFAULT 0,
  DefaultImageSize INTEGER,
  HasAttachment BIT NOT NULL DEFAULT 0,
  Newsletter BIT NOT NULL DEFAULT 0,
  EmailAddressIsUnlisted BIT NOT NULL DEFAULT 0
);
CREATE TABLE Note (
  NoteID INTEGER PRIMARY KEY AUTOINCREMENT,
  [Note] MEMO COLLATE NOCASE,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Visit (
  VisitID INTEGER PRIMARY KEY AUTOINCREMENT,
  ID INTEGER,
  IDType TEXT(1) COLLATE NOCASE,
  Type TEXT(255) COLLATE NOCASE,
  VisitedBy TEXT(255) COLLATE NOCASE,
  [Date] DATETIME,
  [Time] DATETIME,
  Summary MEMO COLLATE NOCASE,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE VisitSchedule (
  VisitID INTEGER PRIMARY KEY AUTOINCREMENT,
  ID INTEGER,
  IDType TEXT(1) COLLATE NOCASE,
  VisitDate DATETIME,
  VisitTime DATETIME,
  VisitType TEXT(255) COLLATE NOCASE,
  VisitedBy TEXT(255) COLLATE NOCASE,
  VisitSummary MEMO COLLATE NOCASE,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Death (
  ID INTEGER,
  IDType TEXT(1) COLLATE NOCASE,
  DateOfDeath DATETIME,
  NameOfDeceased TEXT(255) COLLATE NOCASE
);
CREATE TABLE Activity (
  ActivityID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  Activity TEXT(255) COLLATE NOCASE,
  Participation TEXT(255) COLLATE NOCASE,
  BeginDate DATETIME,
  EndDate DATETIME,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Skill (
  SkillID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  Skill TEXT(255) COLLATE NOCASE,
  Category TEXT(255) COLLATE NOCASE,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Training (
  TrainingID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  TrainingClass TEXT(255) COLLATE NOCASE,
  Category TEXT(255) COLLATE NOCASE,
  DateCompleted DATETIME,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Attendance (
  AttendanceID INTEGER PRIMARY KEY AUTOINCREMENT,
  BatchID INTEGER,
  PersonID INTEGER,
  AttendanceDate DATETIME,
  AttendanceType TINYINT
);
CREATE TABLE AttendanceDetail (
  AttendanceDetailID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  EventID INTEGER,
  AttendanceDate DATETIME
);
CREATE TABLE AttendanceSummary (
  AttendanceSummaryID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  [Year] INTEGER,
  Total INTEGER DEFAULT 0,
  TotalType1 INTEGER DEFAULT 0,
  TotalType2 INTEGER DEFAULT 0,
  TotalType3 INTEGER DEFAULT 0,
  TotalType4 INTEGER DEFAULT 0,
  TotalType5 INTEGER DEFAULT 0,
  Type1Detail TEXT(255) COLLATE NOCASE,
  Type2Detail TEXT(255) COLLATE NOCASE,
  Type3Detail TEXT(255) COLLATE NOCASE,
  Type4Detail TEXT(255) COLLATE NOCASE,
  Type5Detail TEXT(255) COLLATE NOCASE,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Event (
  EventID INTEGER PRIMARY KEY AUTOINCREMENT,
  [Event] TEXT(255) COLLATE NOCASE,
  EnrolleeCount INTEGER DEFAULT 0
);
CREATE TABLE EventEnrollee (
  EventID INTEGER,
  EnrolleeID INTEGER
);
CREATE TABLE Contributor (
  ContributorID INTEGER PRIMARY KEY AUTOINCREMENT,
  Person1ID INTEGER DEFAULT 0,
  Person2ID INTEGER DEFAULT 0,
  Envelope INTEGER,
  PreferredStatementMethod TINYINT DEFAULT 0
);
CREATE TABLE Contribution (
  ContributionID INTEGER PRIMARY KEY AUTOINCREMENT,
  Person1ID INTEGER,
  Envelope INTEGER,
  OfferingDate DATETIME,
  OfferingFund TEXT(255) COLLATE NOCASE,
  Amount DOUBLE
);
CREATE TABLE ContributorSummary (
  Person1ID INTEGER,
  [Year] INTEGER,
  Total DOUBLE
);
CREATE TABLE recurrent_offering (
  RecurrentOfferingID INTEGER PRIMARY KEY AUTOINCREMENT,
  Person1ID INTEGER,
  Amount DOUBLE
);
CREATE TABLE Pledge (
  PledgeID INTEGER PRIMARY KEY AUTOINCREMENT,
  Person1ID INTEGER,
  PledgeFund TEXT(255) COLLATE NOCASE,
  Amount DOUBLE
);
CREATE TABLE Offering (
  OfferingID INTEGER PRIMARY KEY AUTOINCREMENT,
  Envelope INTEGER,
  OfferingDate DATETIME,
  OfferingFund TEXT(255) COLLATE NOCASE,
  Amount DOUBLE
);
CREATE TABLE Vendor (
  VendorID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER,
  VendorName TEXT(255) COLLATE NOCASE
);
CREATE TABLE SchedulerContact (
  SchedulerContactID INTEGER PRIMARY KEY AUTOINCREMENT,
  PersonID INTEGER
);
CREATE TABLE ARAccount (
  ARAccountID INTEGER PRIMARY KEY AUTOINCREMENT,
  SS_ID INTEGER,
  AccountType TINYINT
);
CREATE TABLE Address (
  AddressID INTEGER PRIMARY KEY AUTOINCREMENT,
  XRefID INTEGER,
  IsPrimary BIT NOT NULL DEFAULT 0,
  Address1 TEXT(255) COLLATE NOCASE,
  Address2 TEXT(255) COLLATE NOCASE,
  ZipCode TEXT(255) COLLATE NOCASE,
  DeliveryPoint TEXT(255) COLLATE NOCASE,
  City TEXT(255) COLLATE NOCASE,
  State TEXT(255) COLLATE NOCASE,
  CountryID TEXT(255) COLLATE NOCASE,
  CountyCode TEXT(255) COLLATE NOCASE,
  Description TEXT(255) COLLATE NOCASE,
  MapCol TEXT(255) COLLATE NOCASE,
  MapRow TEXT(255) COLLATE NOCASE,
  MapPage TEXT(255) COLLATE NOCASE,
  CarrierRoute TEXT(255) COLLATE NOCASE,
  BeginDate DATETIME,
  EndDate DATETIME,
  IsRecurring BIT NOT NULL DEFAULT 0,
  NoteID INTEGER DEFAULT 0,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME
);
CREATE TABLE Phone (
  PhoneID INTEGER PRIMARY KEY AUTOINCREMENT,
  XRefID INTEGER,
  Type TEXT(20) COLLATE NOCASE,
  Description TEXT(255) COLLATE NOCASE,
  NoteID INTEGER DEFAULT 0,
  Extension TEXT(10) COLLATE NOCASE,
  AreaCode TEXT(5) COLLATE NOCASE,
  Number TEXT(20) COLLATE NOCASE,
  IsListed BIT NOT NULL DEFAULT 0
);
CREATE TABLE AddressPhoneXRef (
  XRefID INTEGER PRIMARY KEY AUTOINCREMENT,
  IDType TEXT(1) COLLATE NOCASE,
  ID INTEGER
);
-- New layout, filled by the data transfer; the first columns in the order the transfer inserts them.
CREATE TABLE People (
  PersonID INTEGER PRIMARY KEY,
  HouseID INTEGER,
  FirstName TEXT(255) COLLATE NOCASE,
  MiddleName TEXT(255) COLLATE NOCASE,
  LastName TEXT(255) COLLATE NOCASE,
  NameSuffix TEXT(255) COLLATE NOCASE,
  Salutation TEXT(255) COLLATE NOCASE,
  Title TEXT(255) COLLATE NOCASE,
  Sex TEXT(255) COLLATE NOCASE,
  BirthDate DATETIME,
  BirthPlace TEXT(255) COLLATE NOCASE,
  EthnicOrigin TEXT(255) COLLATE NOCASE,
  FathersName TEXT(255) COLLATE NOCASE,
  MothersName TEXT(255) COLLATE NOCASE,
  ContactMethod TEXT(255) COLLATE NOCASE,
  IsMember BIT NOT NULL DEFAULT 0,
  ReceivedBy TEXT(255) COLLATE NOCASE,
  ReceivedDate DATETIME,
  RemovedBy TEXT(255) COLLATE NOCASE,
  RemovedDate DATETIME,
  IsBaptized BIT NOT NULL DEFAULT 0,
  BaptismDate DATETIME,
  ChurchBackground TEXT(255) COLLATE NOCASE,
  GradeNumber INTEGER,
  EducationLevel TEXT(255) COLLATE NOCASE,
  GraduationYear INTEGER,
  MilitaryStatus TEXT(255) COLLATE NOCASE,
  OccupationTitle TEXT(255) COLLATE NOCASE,
  WorkShift TEXT(255) COLLATE NOCASE,
  FamilyRelationship TEXT(255) COLLATE NOCASE,
  MaritalStatus TEXT(255) COLLATE NOCASE,
  WeddingDate DATETIME,
  SpouseName TEXT(255) COLLATE NOCASE,
  NumberOfChildren INTEGER,
  ChildrenLiving INTEGER,
  UserOption1 TEXT(255) COLLATE NOCASE,
  UserOption2 TEXT(255) COLLATE NOCASE,
  UserOption3 TEXT(255) COLLATE NOCASE,
  UserText1 TEXT(255) COLLATE NOCASE,
  UserText2 TEXT(255) COLLATE NOCASE,
  UserText3 TEXT(255) COLLATE NOCASE,
  UserDate1 DATETIME,
  UserDate2 DATETIME,
  UserDate3 DATETIME,
  ShowInUnite BIT NOT NULL DEFAULT 0,
  SSUnitePushRequired BIT NOT NULL DEFAULT 0,
  LastSSUnitePush DATETIME,
  NoteID INTEGER,
  HasAttachment BIT NOT NULL DEFAULT 0,
  PhotoFilename TEXT(255) COLLATE NOCASE,
  PhotoDate DATETIME,
  IsWebSyncRequired BIT NOT NULL DEFAULT 0,
  DefaultImageSize INTEGER,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  HouseholdPosition INTEGER,
  PreferredName TEXT(255) COLLATE NOCASE,
  PriorSurname TEXT(255) COLLATE NOCASE,
  PersonalEmailAddress TEXT(255) COLLATE NOCASE,
  PersonalEmailIsPrivate BIT NOT NULL DEFAULT 0,
  MedicalAllergyNoteID INTEGER DEFAULT 0,
  CellPhone TEXT(20) COLLATE NOCASE,
  EmployerInformation TEXT(255) COLLATE NOCASE,
  CellPhoneCarrier TEXT(255) COLLATE NOCASE,
  MembershipCode TINYINT,
  ChurchParticipation TEXT(255) COLLATE NOCASE,
  IsChurchDefined1 BIT NOT NULL DEFAULT 0,
  IsChurchDefined2 BIT NOT NULL DEFAULT 0,
  IsChurchDefined3 BIT NOT NULL DEFAULT 0,
  ChurchDefined1Date TEXT(255) COLLATE NOCASE,
  ChurchDefined2Date TEXT(255) COLLATE NOCASE,
  ChurchDefined3Date TEXT(255) COLLATE NOCASE,
  RegisterNumber TEXT(255) COLLATE NOCASE,
  ChurchSchoolGrade TEXT(255) COLLATE NOCASE,
  ChurchSchoolSection TEXT(255) COLLATE NOCASE,
  ChurchSchoolGradeNumber INTEGER,
  PhotoDescription TEXT(255) COLLATE NOCASE,
  WorkEmailAddress TEXT(255) COLLATE NOCASE,
  WorkEmailIsPrivate BIT NOT NULL DEFAULT 0,
  WidowedDate DATETIME,
  CellPhoneIsPrivate BIT NOT NULL DEFAULT 0,
  SchoolName TEXT(255) COLLATE NOCASE,
  SchoolGrade TEXT(255) COLLATE NOCASE,
  UserYesNo1 BIT NOT NULL DEFAULT 0,
  UserYesNo2 BIT NOT NULL DEFAULT 0,
  UserYesNo3 BIT NOT NULL DEFAULT 0,
  WorkPhone TEXT(20) COLLATE NOCASE,
  WorkPhoneIsPrivate BIT NOT NULL DEFAULT 0,
  WorkPhoneDescription TEXT(255) COLLATE NOCASE,
  AlternateAddress1ID INTEGER DEFAULT 0,
  AlternateAddress2ID INTEGER DEFAULT 0,
  MinistryGroup TEXT(255) COLLATE NOCASE,
  PersonAssigned TEXT(255) COLLATE NOCASE
);
CREATE TABLE Households (
  HouseID INTEGER PRIMARY KEY,
  MinistryGroup TEXT(255) COLLATE NOCASE,
  PersonAssigned TEXT(255) COLLATE NOCASE,
  Salutation TEXT(255) COLLATE NOCASE,
  NewsletterMethod TEXT(255) COLLATE NOCASE,
  EmailAddress TEXT(255) COLLATE NOCASE,
  UserOption1 TEXT(255) COLLATE NOCASE,
  UserOption2 TEXT(255) COLLATE NOCASE,
  UserOption3 TEXT(255) COLLATE NOCASE,
  UserText1 TEXT(255) COLLATE NOCASE,
  UserText2 TEXT(255) COLLATE NOCASE,
  UserText3 TEXT(255) COLLATE NOCASE,
  UserDate1 DATETIME,
  UserDate2 DATETIME,
  UserDate3 DATETIME,
  NoteID INTEGER,
  HasAttachment BIT NOT NULL DEFAULT 0,
  PhotoFilename TEXT(255) COLLATE NOCASE,
  PhotoDate DATETIME,
  DefaultImageSize INTEGER,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  HouseholdName TEXT(255) COLLATE NOCASE,
  HouseholdType TEXT(255) COLLATE NOCASE,
  IDType TEXT(255) COLLATE NOCASE,
  LabelLine1 TEXT(255) COLLATE NOCASE,
  LabelLine2 TEXT(255) COLLATE NOCASE,
  SendNewsletter BIT NOT NULL DEFAULT 0,
  EmailAddressIsPrivate BIT NOT NULL DEFAULT 0,
  PhotoDescription TEXT(255) COLLATE NOCASE,
  UserYesNo1 BIT NOT NULL DEFAULT 0,
  UserYesNo2 BIT NOT NULL DEFAULT 0,
  UserYesNo3 BIT NOT NULL DEFAULT 0,
  OtherContactInfo INTEGER DEFAULT 0,
  PrimaryAddressID INTEGER DEFAULT 0,
  MailingAddressID INTEGER DEFAULT 0,
  AlternateAddress1ID INTEGER DEFAULT 0,
  AlternateAddress2ID INTEGER DEFAULT 0
);
CREATE TABLE Addresses (
  AddressID INTEGER PRIMARY KEY,
  IsPrimary BIT NOT NULL DEFAULT 0,
  DeliveryPoint TEXT(255) COLLATE NOCASE,
  City TEXT(255) COLLATE NOCASE,
  State TEXT(255) COLLATE NOCASE,
  CarrierRoute TEXT(255) COLLATE NOCASE,
  BeginDate DATETIME,
  EndDate DATETIME,
  IsRecurring BIT NOT NULL DEFAULT 0,
  NoteID INTEGER,
  MapPage TEXT(255) COLLATE NOCASE,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  Line1 TEXT(255) COLLATE NOCASE,
  Line2 TEXT(255) COLLATE NOCASE,
  PostalCode TEXT(255) COLLATE NOCASE,
  Country TEXT(255) COLLATE NOCASE,
  NameOfCounty TEXT(255) COLLATE NOCASE,
  AddressDescription TEXT(255) COLLATE NOCASE,
  MapColumn TEXT(255) COLLATE NOCASE,
  SourceHouseID INTEGER DEFAULT 0,
  SourcePersonID INTEGER DEFAULT 0,
  Phone1 TEXT(20) COLLATE NOCASE,
  Phone2 TEXT(20) COLLATE NOCASE,
  Phone3 TEXT(20) COLLATE NOCASE,
  Phone1IsPrivate BIT NOT NULL DEFAULT 0,
  Phone2IsPrivate BIT NOT NULL DEFAULT 0,
  Phone3IsPrivate BIT NOT NULL DEFAULT 0,
  Phone1Description TEXT(255) COLLATE NOCASE,
  Phone2Description TEXT(255) COLLATE NOCASE,
  Phone3Description TEXT(255) COLLATE NOCASE
);
CREATE TABLE Touchpoints (
  PersonID INTEGER,
  HouseID INTEGER,
  CreationDateTime DATETIME,
  RevisionDateTime DATETIME,
  NoteID INTEGER,
  CompletedDateTime DATETIME,
  PlannedDateTime DATETIME,
  TouchpointCategory TEXT(255) COLLATE NOCASE,
  TouchPointBy TEXT(255) COLLATE NOCASE,
  TouchpointSummary MEMO COLLATE NOCASE
);
CREATE TABLE ExceptionReporting (
  ExceptionReportingID INTEGER PRIMARY KEY AUTOINCREMENT,
  Status TEXT(255) COLLATE NOCASE,
  Issues MEMO COLLATE NOCASE,
  Notes MEMO COLLATE NOCASE,
  MainKey INTEGER,
  NonPrimaryKey INTEGER
);

-- Saved queries of the Access database.
CREATE VIEW PersonQuery AS
  SELECT Person.*, Household.[Name] AS HouseholdName,
    CASE WHEN Person.BirthDate IS NULL THEN NULL ELSE
      CAST(strftime('%Y','now','localtime') AS INTEGER) - CAST(strftime('%Y', Person.BirthDate) AS INTEGER)
      - (strftime('%m-%d','now','localtime') < strftime('%m-%d', Person.BirthDate)) END AS Age,
    TRIM(IFNULL(Person.FirstName,'') || ' ' || IFNULL(Person.LastName,'')) AS FullName
  FROM Person LEFT JOIN Household ON Person.HouseID = Household.HouseID;
CREATE VIEW PersonWholeNames AS
  SELECT PersonID, HouseID,
    IFNULL(LastName,'') || CASE WHEN IFNULL(NameSuffix,'') = '' THEN '' ELSE ' ' || NameSuffix END || ', ' || IFNULL(FirstName,'')
    || CASE WHEN IFNULL(MiddleName,'') = '' THEN '' ELSE ' ' || substr(MiddleName,1,1) || '.' END
    || CASE WHEN IFNULL(Nickname,'') = '' THEN '' ELSE ' (' || Nickname || ')' END AS WholeNameMI
  FROM Person;
CREATE VIEW TimesAttendedTY1 AS SELECT PersonID, TotalType1 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER);
CREATE VIEW TimesAttendedTY2 AS SELECT PersonID, TotalType2 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER);
CREATE VIEW TimesAttendedTY3 AS SELECT PersonID, TotalType3 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER);
CREATE VIEW TimesAttendedTY4 AS SELECT PersonID, TotalType4 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER);
CREATE VIEW TimesAttendedTY5 AS SELECT PersonID, TotalType5 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER);
CREATE VIEW TimesAttendedLY1 AS SELECT PersonID, TotalType1 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER) - 1;
CREATE VIEW TimesAttendedLY2 AS SELECT PersonID, TotalType2 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER) - 1;
CREATE VIEW TimesAttendedLY3 AS SELECT PersonID, TotalType3 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER) - 1;
CREATE VIEW TimesAttendedLY4 AS SELECT PersonID, TotalType4 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER) - 1;
CREATE VIEW TimesAttendedLY5 AS SELECT PersonID, TotalType5 AS TimesAttended FROM AttendanceSummary WHERE [Year] = CAST(strftime('%Y','now','localtime') AS INTEGER) - 1;
CREATE VIEW ContributionListQ AS
  SELECT Contributor.Person1ID, Contributor.Person2ID, Offering.OfferingDate, Offering.OfferingFund, Offering.Amount
  FROM Contributor INNER JOIN Offering ON Offering.Envelope = Contributor.Envelope;
CREATE VIEW PledgeListQ AS
  SELECT Contributor.Person1ID, Contributor.Person2ID, Pledge.PledgeFund, Pledge.Amount
  FROM Contributor INNER JOIN Pledge ON Pledge.Person1ID = Contributor.Person1ID;

-- Rows without which the jobs cannot run.
INSERT INTO [Version] (DatabaseID, VersionNumber) VALUES (lower(hex(randomblob(16))), '1.0');
INSERT INTO UserSecurity (UserID, FirstName, LastName, IsActive) VALUES ('ADMIN', 'System', 'Administrator', -1);
INSERT INTO SubgroupFieldCategory (CategoryID, CategoryName) VALUES (100, 'Person'), (110, 'Household'), (150, 'Activities, skills and training'), (160, 'Visitation'), (200, 'Attendance'), (300, 'Contributions');
INSERT INTO SubgroupOperator (OperatorID, OperatorName) VALUES (10, 'Equal to'), (11, 'Starting with'), (12, 'Ending with'), (13, 'Containing'), (15, 'Greater than'), (20, 'Less than'), (25, 'Between'), (30, 'Not equal to'), (31, 'Not starting with'), (32, 'Not ending with'), (33, 'Not containing'), (35, 'Not between'), (40, 'Is blank'), (45, 'Is not blank');
INSERT INTO SubgroupField (FieldID, DisplayText, DataTypeID, FieldSQL, IsAggregate, SpecialInstructionsCode, Category1ID, Category1DisplayOrder) VALUES
  (1201, 'Last name', 0, 'Person.LastName', 0, 0, 100, 1),
  (1202, 'First name', 0, 'Person.FirstName', 0, 0, 100, 2),
  (1207, 'Sex', 0, 'Person.Sex', 0, 0, 100, 3),
  (1209, 'Position in household', 1, 'PersonQuery.Sequence', 0, 0, 100, 4),
  (1216, 'Birth date', 2, 'Person.BirthDate', 0, 0, 100, 5),
  (1217, 'Birth month', 1, 'MONTH(Person.BirthDate)', 0, 0, 100, 6),
  (1218, 'Age', 1, 'PersonQuery.Age', 0, 0, 100, 7),
  (1219, 'Member', 3, 'Person.IsMember', 0, 0, 100, 8),
  (1911, 'Membership code', 1, 'Person.MemberCode', 0, 0, 100, 9),
  (1912, 'Church participation', 0, 'Person.MemberParticipation', 0, 0, 100, 10),
  (1920, 'Removed by', 0, 'Person.RemovedBy', 0, 0, 100, 11),
  (1921, 'Date removed', 2, 'Person.RemovedDate', 0, 0, 100, 12),
  (1902, 'Sunday school grade', 0, 'Person.SundaySchoolGrade', 0, 0, 100, 13),
  (1101, 'Household name', 0, 'Household.[Name]', 0, 0, 110, 1),
  (1102, 'Household salutation', 0, 'Household.Salutation', 0, 0, 110, 2),
  (2001, 'Activity (present)', 0, 'Activity.Activity', 0, 10, 150, 1),
  (2002, 'Activity (experience)', 0, 'Activity.Activity', 0, 10, 150, 2),
  (2003, 'Activity (interest)', 0, 'Activity.Activity', 0, 10, 150, 3),
  (2010, 'Skill', 0, 'Skill.Skill', 0, 0, 150, 4),
  (2020, 'Training class', 0, 'Training.TrainingClass', 0, 0, 150, 5),
  (1601, 'Visit date', 2, 'Visit.[Date]', 0, 0, 160, 1),
  (1602, 'Visit type', 0, 'Visit.Type', 0, 0, 160, 2),
  (2101, 'Times attended this year (type 1)', 1, 'TimesAttendedTY1.TimesAttended', 0, 0, 200, 1),
  (2102, 'Times attended last year (type 1)', 1, 'TimesAttendedLY1.TimesAttended', 0, 0, 200, 2),
  (3504, 'Preferred statement method', 1, 'Contributor.PreferredStatementMethod', 0, 0, 300, 1),
  (3512, 'Offering date', 2, 'ContributionListQ.OfferingDate', 0, 0, 300, 2),
  (3513, 'Offering fund', 0, 'ContributionListQ.OfferingFund', 0, 0, 300, 3),
  (3515, 'Total given', 4, 'SUM(ContributionListQ.Amount)', -1, 0, 300, 4);
INSERT INTO ComboOption (HelpContextID, DisplayText, CodeText, CodeNumber) VALUES
  (9000, 'General', '', 0), (9000, 'Mailings', '', 0),
  (214999, 'Choir', '', 0), (214999, 'Ushers', '', 0), (214999, 'Youth group', '', 0),
  (213999, 'Teaching', '', 0), (213999, 'Music', '', 0), (213998, 'Gift', '', 0), (213998, 'Talent', '', 0),
  (215999, 'First aid', '', 0), (215999, 'Safe sanctuary', '', 0), (215998, 'Required', '', 0), (215998, 'Optional', '', 0),
  (2040193, 'Full Member', '', 0), (2040193, 'Associate', '', 1), (2040193, 'Affiliate', '', 2), (2040193, 'Preparatory', '', 3), (2040193, 'Non-Member/Unknown', '', 4);
