/*
 * Checks the move of an old-layout database into the Households, People, Addresses and Touchpoints
 * tables, run through VelroLor.TransferData2NewTableStructure inside FormDriver.Run. OldLayout
 * builds the source data: a two-person household, a third person with a household of his own,
 * cross-reference rows that tie addresses and phones to households or people, visits, and a
 * scheduled visit. Row flattens the first row of a query into a "|"-separated string, so one
 * assertion can check several columns. One test runs the whole conversion and checks values, the
 * issues file and exception rows; the other stops the first phase and checks the dialogs and the
 * result code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Xunit;

/// <summary>The conversion to the new household, person and address tables, as the host calls it.</summary>
public class ConversionTests
{
    /// <summary>An old-layout database: households with two addresses and phones, people with phones, e-mail, notes and other contact information, visits and scheduled visits.</summary>
    private static TestDb OldLayout()
    {
        TestDb db = new TestDb();
        int ann = db.AddPerson("Ann", "Brien", "F", true, "01/02/1970");
        // bob joins ann's household; cy is added without one, and his household is found with
        // HouseOf below.
        int house = db.HouseOf(ann);
        int bob = db.AddPerson("Bob", "Brien", "M", true, "03/04/1968", house, 2);
        int cy = db.AddPerson("Cy", "Jones", "M", false, null);
        db.Exec("UPDATE Household SET Salutation = 'Dear friends', HouseType = 'Family', Addressee1 = 'Mr. and Mrs. O''Brien', Newsletter = True WHERE HouseID = " + house);
        db.Exec("UPDATE Person SET EmailPersonal = 'ann@church.example', CellPhArea = '217', CellPhNumber = '5550101', MedicalAllergy = 'Peanuts', EmployerLine1 = 'Acme', EmployerLine2 = 'Springfield', IsConfirmed = True, ConfirmationDate = #05/06/1985# WHERE PersonID = " + ann);
        db.Exec("INSERT INTO Note ([Note]) VALUES ('Likes to sing')");
        db.Exec("UPDATE Person SET NoteID = (SELECT MAX(NoteID) FROM Note) WHERE PersonID = " + bob);
        // The XRef rows get IDs 1 to 4 in order: 1 and 2 for the shared household, 3 for ann
        // herself, and 4 for cy's household. The Address and Phone rows below point at these
        // numbers.
        db.Exec("INSERT INTO AddressPhoneXRef (IDType, ID) VALUES ('H', " + house + "), ('H', " + house + "), ('P', " + ann + "), ('H', " + db.HouseOf(cy) + ")");
        // The first ZIP code has three space-separated parts, which the conversion splits into
        // PostalCode and DeliveryPoint.
        db.Exec("INSERT INTO Address (XRefID, IsPrimary, Address1, City, State, ZipCode, Description) VALUES (1, True, '1 Main St', 'Springfield', 'IL', '62701 1234 56', 'Home'), (2, False, 'PO Box 9', 'Springfield', 'IL', '62702', 'Mailing'), (4, True, '9 Elm St', 'Decatur', 'IL', '62521', 'Home')");
        db.Exec("INSERT INTO Phone (XRefID, Type, Description, AreaCode, Number, IsListed) VALUES (1, 'PRIMARY', 'Home', '217', '5550100', True), (1, 'WORK', 'Office', '217', '5550199', True), (3, 'PRIMARY', 'Cell', '217', '5550102', False), (4, 'PRIMARY', 'Home', '217', '5550300', True)");
        // A person visit with a time and a household visit with no time, to check both kinds of
        // owner and the missing-time case.
        db.Exec("INSERT INTO Visit (ID, IDType, Type, VisitedBy, [Date], [Time], Summary) VALUES (" + ann + ", 'P', 'Hospital', 'Pastor', #02/03/2024#, #10:30:00#, 'Surgery'), (" + house + ", 'H', 'Home', 'Elder', #03/04/2024#, NULL, 'New baby')");
        db.Exec("INSERT INTO VisitSchedule (ID, IDType, VisitDate, VisitTime, VisitType, VisitedBy, VisitSummary) VALUES (" + cy + ", 'P', #12/24/2024#, #14:00:00#, 'Home', 'Pastor', 'Christmas')");
        return db;
    }

    private static string Row(TestDb db, string sql)
    {
        // Dates are formatted with a fixed pattern so the expected strings do not depend on the
        // machine's culture; other values go through Convert.ToString.
        return string.Join("|", db.Rows(sql)[0].Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : System.Convert.ToString(v)));
    }

    [Fact]
    public void OldLayoutIsConvertedToTheNewTables()
    {
        using (TestDb db = OldLayout())
        {
            // The MinistryGroup set on the household is expected on both of its people after
            // conversion.
            db.Exec("UPDATE Household SET MinistryGroup = 'North' WHERE HouseID = 1");
            // Repeats the household's primary number, which the issues file and ExceptionReporting
            // each record once as a duplicate.
            db.Exec("INSERT INTO Phone (XRefID, Type, Description, AreaCode, Number, IsListed) VALUES (1, 'PRIMARY', 'Old line', '217', '5550100', True)");
            // A second, non-primary address for cy's household.
            db.Exec("INSERT INTO Address (XRefID, IsPrimary, Address1, City, State, ZipCode, Description) VALUES (4, False, '8 Oak St', 'Decatur', 'IL', '62522', 'Summer')");
            string status = null;
            var boxes = new List<string>();
            byte result = FormDriver.Run(() =>
            {
                VelroLor ext = new VelroLor();
                byte r = ext.TransferData2NewTableStructure(db.Path.Replace('/', '\\'));
                // The status label is read before StartClosingFormDown, while the progress form is
                // still open.
                status = Application.OpenForms.OfType<frmStatusAndProgressBar>().Single().lblForDisplayingTransferOfData.Text;
                ext.StartClosingFormDown();
                return r;
            });
            Assert.Equal(1, result);
            Assert.Equal("Finished verifying...", status);
            // The conversion leaves exactly one *.ZIP in the database folder.
            Assert.Single(Directory.GetFiles(db.Folder, "*.ZIP"));

            // CellPhone joins area code and number with a hyphen, and IsConfirmed with its date
            // lands in ChurchDefined1.
            Assert.Equal("Ann|Brien|1|ann@church.example|217-5550101|True|05/06/1985|North", Row(db, "SELECT FirstName, LastName, HouseholdPosition, PersonalEmailAddress, CellPhone, IsChurchDefined1, ChurchDefined1Date, MinistryGroup FROM People WHERE PersonID = 1"));
            // The two employer lines are joined by a newline.
            Assert.Equal("Acme" + Environment.NewLine + "Springfield", Row(db, "SELECT EmployerInformation FROM People WHERE PersonID = 1"));
            Assert.Equal("North", Row(db, "SELECT MinistryGroup FROM People WHERE PersonID = 2"));
            // The household name is built from the last name, and the addressee keeps its
            // apostrophe with the SQL escaping removed. The primary and mailing addresses become
            // addresses 1 and 2.
            Assert.Equal("Brien household|Family|Mr. and Mrs. O'Brien|True|1|2", Row(db, "SELECT HouseholdName, HouseholdType, LabelLine1, SendNewsletter, PrimaryAddressID, AlternateAddress1ID FROM Households WHERE HouseID = 1"));
            // "62701 1234 56" is split into "62701 1234" and "56"; Phone1 and Phone2 take the
            // household's primary and work numbers.
            Assert.Equal("1 Main St|62701 1234|56|217-5550100|217-5550199|1", Row(db, "SELECT Line1, PostalCode, DeliveryPoint, Phone1, Phone2, SourceHouseID FROM Addresses WHERE AddressID = 1"));
            // A person visit keeps PersonID 1 with HouseID 0, a household visit the reverse, and a
            // visit with no time gets midnight.
            Assert.Equal("1|0|2024-02-03 10:30|Hospital; 0|1|2024-03-04 00:00|Home", string.Join("; ", db.Rows("SELECT PersonID, HouseID, CompletedDateTime, TouchpointCategory FROM Touchpoints WHERE CompletedDateTime IS NOT NULL ORDER BY CompletedDateTime").Select(r => string.Join("|", r.Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : System.Convert.ToString(v))))));
            Assert.Equal("3|2024-12-24 14:00", Row(db, "SELECT PersonID, PlannedDateTime FROM Touchpoints WHERE PlannedDateTime IS NOT NULL"));

            string key = (string)db.Scalar("SELECT DatabaseID FROM [Version]"), error = "";
            // The allergy moves into a Note: a six-character prefix, then text that
            // EncryptDecryptText, with the DatabaseID as key and 'D', turns back into the allergy.
            string note = (string)db.Scalar("SELECT [Note] FROM Note WHERE NoteID = (SELECT MedicalAllergyNoteID FROM People WHERE PersonID = 1)");
            Assert.StartsWith("*1869*", note);
            Assert.Equal("Peanuts", Temp_Class.EncryptDecryptText(key, (byte)'D', note.Substring(6), ref error));

            string issues = File.ReadAllText(Path.Combine(db.Folder, "UnresolvableIssues.TXT"));
            // Counts occurrences by splitting on the phrase and taking the parts minus one, so
            // exactly one mention is required.
            Assert.Equal(1, issues.Split(new[] { "duplicate phone number of 217-5550100" }, StringSplitOptions.None).Length - 1);
            Assert.Equal("1", Row(db, "SELECT COUNT(*) FROM ExceptionReporting WHERE Issues = 'Duplicate Phone Number'"));
            // ann's own phone, 217-5550102, is expected in an OtherContactInfo row.
            Assert.Equal("1", Row(db, "SELECT COUNT(*) FROM ExceptionReporting WHERE Issues = 'OtherContactInfo' AND Notes LIKE '%217-5550102%'"));
        }
    }

    [Fact]
    public void AUserWhoStopsDuringTheFirstPhaseGetsTheCancelledStatus()
    {
        // Dropping the four new tables makes the conversion raise its messages: three with no
        // title answered OK, then "Abort Program?" answered Yes, then "Process cancelled!".
        using (TestDb db = OldLayout())
        {
            foreach (string t in new[] { "Households", "People", "Addresses", "Touchpoints" }) db.Exec("DROP TABLE " + t);
            var boxes = new List<string>();
            Action<Form> ok = box => { boxes.Add(box.Text); FormDriver.Answer(box, "OK"); };
            byte result = FormDriver.Run(() => { VelroLor ext = new VelroLor(); byte r = ext.TransferData2NewTableStructure(db.Path.Replace('/', '\\')); ext.StartClosingFormDown(); return r; },
                ok, ok, ok, stop => { boxes.Add(stop.Text); FormDriver.Answer(stop, "Yes"); }, ok);
            // The stopped run ends with result 23, not the 1 of a full conversion.
            Assert.Equal(23, result);
            Assert.Equal(new[] { "", "", "", "Abort Program?", "Process cancelled!" }, boxes.ToArray());
        }
    }
}
