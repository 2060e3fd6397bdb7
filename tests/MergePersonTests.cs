/*
 * Opens the merge form through SubgroupTests.Show and works it with FormDriver steps, each taken
 * by the next window that appears. The caution box comes first, then the form, then the message
 * boxes raised while the form's step is still clicking. TwoRecords seeds one pair of records for
 * the same person, with rows in many tables. The tests then check which values and rows end up on
 * Kept, or that nothing moved when the user stops or is refused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Xunit;

/// <summary>Combining two records of one person, started as the host starts it.</summary>
public class MergePersonTests
{
    /// <summary>
    /// These hold the person ids from the latest TwoRecords call. They are static so that the step
    /// lambdas and the checks after Show read the same pair.
    /// </summary>
    private static int Kept, Source;

    /// <summary>Two records of one person with conflicting values, each with its own rows elsewhere.</summary>
    private static TestDb TwoRecords()
    {
        TestDb db = new TestDb();
        Kept = db.AddPerson("Ann", "Smith", "F", true, "01/01/1980");
        Source = db.AddPerson("Anne", "Smith", "F", true, "02/02/1980");
        db.Exec("UPDATE Person SET MiddleName = 'B' WHERE PersonID = " + Kept);
        db.Exec("INSERT INTO Note ([Note]) VALUES ('Prefers email')");
        // Only Source carries the note, the two children and the middle name C, so the merge has
        // to carry them over for them to appear on Kept.
        db.Exec("UPDATE Person SET MiddleName = 'C', NumberOfChildren = 2, NoteID = " + db.Scalar("SELECT MAX(NoteID) FROM Note") + " WHERE PersonID = " + Source);
        db.Exec("INSERT INTO Activity (PersonID, Activity, Participation) VALUES (" + Source + ", 'Choir', 'Present'), (" + Kept + ", 'Ushers', 'Present')");
        db.Exec("INSERT INTO Skill (PersonID, Skill, Category) VALUES (" + Source + ", 'Music', 'Talent')");
        db.Exec("INSERT INTO Training (PersonID, TrainingClass, Category) VALUES (" + Source + ", 'First aid', 'Required')");
        db.Exec("INSERT INTO Visit (ID, IDType, Type, VisitedBy, [Date]) VALUES (" + Source + ", 'P', 'Home', 'Pastor', #03/04/2024#)");
        db.Exec("INSERT INTO Event ([Event], EnrolleeCount) VALUES ('Retreat', 1)");
        db.Exec("INSERT INTO EventEnrollee (EventID, EnrolleeID) VALUES (1, " + Source + ")");
        db.Exec("INSERT INTO AttendanceDetail (PersonID, EventID) VALUES (" + Source + ", 1)");
        db.Exec("INSERT INTO Attendance (BatchID, PersonID) VALUES (7, " + Source + ")");
        db.Exec("INSERT INTO AttendanceSummary (PersonID, [Year], Total, TotalType1, Type1Detail) VALUES (" + Source + ", 2023, 3, 3, '" + new string('0', 52) + "')");
        // Each person has an envelope row with no second person, and only Kept's envelope 100 has
        // an offering.
        db.Exec("INSERT INTO Contributor (Person1ID, Person2ID, Envelope) VALUES (" + Kept + ", 0, 100), (" + Source + ", 0, 101)");
        db.Exec("INSERT INTO Offering (Envelope, Amount) VALUES (100, 25)");
        return db;
    }

    private static void PickName(ListBox lbo, string text)
    {
        // Matches by prefix because entries can carry more text after the name; First throws when
        // nothing matches, which fails the step.
        lbo.SelectedIndex = Enumerable.Range(0, lbo.Items.Count).First(i => lbo.GetItemText(lbo.Items[i]).StartsWith(text));
    }

    private static void ChoosePeople(Form f)
    {
        PickName(FormDriver.Find<ListBox>(f, "lboPersonSourceName"), "Smith, Anne");
        // The receiving pick includes the middle initial because the prefix Smith, Ann alone would
        // also match Smith, Anne.
        PickName(FormDriver.Find<ListBox>(f, "lboPersonReceivingName"), "Smith, Ann B");
        FormDriver.Click(f, "btnContinuetoResolveDifferences");
    }

    private static string Value(TestDb db, string sql) { return Convert.ToString(db.Scalar(sql)); }

    [Fact]
    public void TwoRecordsAreCombinedIntoTheKeptPerson()
    {
        using (TestDb db = TwoRecords())
        {
            db.Exec("INSERT INTO Note ([Note]) VALUES ('Sang a solo')");
            string solo = Value(db, "SELECT MAX(NoteID) FROM Note");
            db.Exec("UPDATE AttendanceSummary SET NoteID = " + solo + " WHERE PersonID = " + Source);
            // Kept gets a row for the year Source already has, with a NULL total, and a row for a
            // year Source lacks. This checks both the combining case and the untouched case.
            db.Exec("INSERT INTO AttendanceSummary (PersonID, [Year], Total, TotalType1, Type1Detail) VALUES (" + Kept + ", 2023, NULL, 2, '" + new string('0', 52) + "'), (" + Kept + ", 2024, 1, 1, '" + new string('0', 52) + "')");
            string[] conflicts = null;
            int result = SubgroupTests.Show(VelroLor.FORM_MERGE_PERSON, 0, 0, "",
                caution => FormDriver.Answer(caution, "Yes"),
                f =>
                {
                    ChoosePeople(f);
                    CheckedListBox source = FormDriver.Find<CheckedListBox>(f, "lboPersonSourceDifferences"), kept = FormDriver.Find<CheckedListBox>(f, "lboPersonReceivingDifferences");
                    // Only the field name before the colon is kept, so the check does not depend
                    // on the two values shown.
                    conflicts = kept.Items.Cast<object>().Select(o => o.ToString().Split(':')[0]).ToArray();
                    for (int i = 0; i < kept.Items.Count; i++)
                    {
                        // Row i is the same field in both lists, so each field gets exactly one
                        // tick: Middle Name from Source and every other field from Kept.
                        bool fromSource = kept.Items[i].ToString().StartsWith("Middle");
                        source.SetItemChecked(i, fromSource);
                        kept.SetItemChecked(i, !fromSource);
                    }
                    // Finish raises the remaining boxes while this step is still running, and
                    // FormDriver's nested timer hands them the next steps in order.
                    FormDriver.Click(f, "btnFinishMerge");
                },
                conflict => FormDriver.Answer(conflict, "OK"),
                sure => FormDriver.Answer(sure, "Yes"),
                done => FormDriver.Answer(done, "OK"));
            Assert.Equal((int)DialogResult.OK, result);
            Assert.Equal(new[] { "Birth Date", "First Name", "Middle Name" }, conflicts.OrderBy(x => x).ToArray());
            // Traced from the ticks, the first name and birth date stay Kept's and the middle name
            // becomes Source's C. The number of children, never offered as a conflict, ends as
            // Source's 2.
            Assert.Equal("Ann|C|1980-01-01|2", string.Join("|", db.Rows("SELECT FirstName, MiddleName, BirthDate, NumberOfChildren FROM Person WHERE PersonID = " + Kept)[0].Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd") : Convert.ToString(v))));
            // Source's row is kept, because a missing row would read as an empty text; its
            // Sequence drops to 0.
            Assert.Equal("0", Value(db, "SELECT Sequence FROM Person WHERE PersonID = " + Source));
            // Kept now points at the note that only Source had.
            Assert.Equal("Prefers email", Value(db, "SELECT [Note] FROM Note WHERE NoteID = (SELECT NoteID FROM Person WHERE PersonID = " + Kept + ")"));
            foreach (string table in new[] { "Activity", "Skill", "Training", "AttendanceDetail", "Attendance", "AttendanceSummary" })
                Assert.Equal("0", Value(db, "SELECT COUNT(*) FROM " + table + " WHERE PersonID = " + Source));
            Assert.Equal("Choir,Ushers", string.Join(",", db.Rows("SELECT Activity FROM Activity WHERE PersonID = " + Kept + " ORDER BY Activity").Select(r => r[0])));
            // For the shared year, Kept's NULL total takes Source's 3, the type counts add up to 2
            // + 3 = 5, and Source's note id moves over. The other year keeps 1, 1 and note id 0.
            Assert.Equal("2023,3,5," + solo + "; 2024,1,1,0", string.Join("; ", db.Rows("SELECT [Year], Total, TotalType1, NoteID FROM AttendanceSummary WHERE PersonID = " + Kept + " ORDER BY [Year]").Select(r => string.Join(",", r))));
            // Visit and EventEnrollee rows are re-pointed from Source to Kept, not removed.
            Assert.Equal(Kept.ToString(), Value(db, "SELECT ID FROM Visit"));
            Assert.Equal(Kept.ToString(), Value(db, "SELECT EnrolleeID FROM EventEnrollee"));
            Assert.Equal("1", Value(db, "SELECT COUNT(*) FROM AuditLog WHERE EntryText LIKE 'Merged%'"));
            Assert.Equal(Source + "|P", string.Join("|", db.Rows("SELECT RecordID, IDType FROM WebToolsDeletion")[0]));
        }
    }

    [Fact]
    public void NoSourceEnvelopeIsDeletedWhenTheUserStopsAtTheLastQuestion()
    {
        using (TestDb db = TwoRecords())
        {
            // The form step clicks Finish without ticking anything, then closes the form, and the
            // last question is answered No.
            SubgroupTests.Show(VelroLor.FORM_MERGE_PERSON, 0, 0, "",
                caution => FormDriver.Answer(caution, "Yes"),
                f => { ChoosePeople(f); FormDriver.Click(f, "btnFinishMerge"); f.Close(); },
                conflict => FormDriver.Answer(conflict, "OK"),
                sure => FormDriver.Answer(sure, "No"));
            // Stopping at the last question leaves Source's envelope row and its Sequence of 1 as
            // they were.
            Assert.Equal("1", Value(db, "SELECT COUNT(*) FROM Contributor WHERE Person1ID = " + Source));
            Assert.Equal("1", Value(db, "SELECT Sequence FROM Person WHERE PersonID = " + Source));
        }
    }

    [Fact]
    public void TwoTickedBoxesAndASharedEnvelopeGetTheFormsMessages()
    {
        using (TestDb db = TwoRecords())
        {
            string twoTicked = null, shared = null, unreadable = null;
            SubgroupTests.Show(VelroLor.FORM_MERGE_PERSON, 0, 0, "",
                caution => FormDriver.Answer(caution, "Yes"),
                f =>
                {
                    ChoosePeople(f);
                    // Ticking row 0 on both sides chooses two values for one field, which Finish
                    // refuses with the first message.
                    FormDriver.Find<CheckedListBox>(f, "lboPersonSourceDifferences").SetItemChecked(0, true);
                    FormDriver.Find<CheckedListBox>(f, "lboPersonReceivingDifferences").SetItemChecked(0, true);
                    FormDriver.Click(f, "btnFinishMerge");
                    FormDriver.Click(f, "btnGoBack");
                    // With Kept named as second person on Source's envelope, Continue stops with
                    // the second message. The row is then set to NULL, and Continue stops again
                    // under the same title.
                    db.Exec("UPDATE Contributor SET Person2ID = " + Kept + " WHERE Person1ID = " + Source);
                    FormDriver.Click(f, "btnContinuetoResolveDifferences");
                    db.Exec("UPDATE Contributor SET Person2ID = NULL WHERE Person1ID = " + Source);
                    FormDriver.Click(f, "btnContinuetoResolveDifferences");
                    f.Close();
                },
                conflict => FormDriver.Answer(conflict, "OK"),
                box => { twoTicked = box.Text; FormDriver.Answer(box, "OK"); },
                box => { shared = box.Text; FormDriver.Answer(box, "OK"); },
                box => { unreadable = box.Text; FormDriver.Answer(box, "OK"); });
            Assert.Equal("Utility failed to complete!", twoTicked);
            Assert.Equal("The utility cannot continue!", shared);
            Assert.Equal("The utility cannot continue!", unreadable);
            // None of the refused attempts changed Source's Sequence.
            Assert.Equal("1", Value(db, "SELECT Sequence FROM Person WHERE PersonID = " + Source));
        }
    }
}
