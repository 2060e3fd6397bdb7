/*
 * Exercises the data classes against a TestDb built from the schema: new identity values, combo
 * options, static subgroup members and dynamic subgroup counts. Each test opens its own
 * OleDbConnection with db.Open, passes it by ref and closes it. Each then checks that nothing
 * reached db.Messages, so an error the library reports as a message fails the test. SaveStatic
 * saves a static subgroup with the given people, and Line builds one line of a dynamic subgroup.
 */
using System;
using System.Data.OleDb;
using BririMex;
using Xunit;

/// <summary>First-commit data code against a database made from the schema, through the Jet stand-in.</summary>
public class DatabaseTests
{
    [Fact]
    public void NewIdentityIsTheMaximumForTheFilterAndZeroWhenNothingMatches()
    {
        using (TestDb db = new TestDb())
        {
            db.Exec("INSERT INTO Subgroup (SubgroupType, SubgroupName) VALUES ('Static', 'Choir'), ('Static', 'Ushers'), ('Dynamic', 'Choir')");
            OleDbConnection cnn = db.Open();
            // The three rows get IDs 1 to 3. With no filter the maximum is 3; "choir" matches rows
            // 1 and 3 regardless of case and gives 3; adding SubgroupType Static leaves only row
            // 1; no match gives 0.
            Assert.Equal(3, SS_Data.GetNewIdentityValue(ref cnn, "Subgroup", "SubgroupID"));
            Assert.Equal(3, SS_Data.GetNewIdentityValue(ref cnn, "Subgroup", "SubgroupID", "SubgroupName", "choir"));
            Assert.Equal(1, SS_Data.GetNewIdentityValue(ref cnn, "Subgroup", "SubgroupID", "SubgroupName", "Choir", "SubgroupType", "Static"));
            Assert.Equal(0, SS_Data.GetNewIdentityValue(ref cnn, "Subgroup", "SubgroupID", "SubgroupName", "Nobody"));
            cnn.Close();
            Assert.Empty(db.Messages);
        }
    }

    [Fact]
    public void ComboOptionIsInsertedReadAndDeleted()
    {
        using (TestDb db = new TestDb())
        {
            OleDbConnection cnn = db.Open();
            var opt = new SS_Combo.Cls_ComboOption { OptionID = SS_Combo.Subgroups_Category, Displaytext = "Youth", CodeNumber = 3 };
            Assert.True(opt.DB_Insert(ref cnn));
            var read = new SS_Combo.Cls_ComboOption();
            // The read matches the display text regardless of case, and the insert stamps
            // CreationDateTime with today's date.
            Assert.True(read.DB_Read(ref cnn, SS_Combo.Subgroups_Category, "youth"));
            Assert.Equal(SS_Combo.Subgroups_Category, read.OptionID);
            Assert.Equal(3, read.CodeNumber);
            Assert.Equal(DateTime.Today, read.CreationDateTime.Value.Date);
            Assert.True(opt.DB_Delete(ref cnn));
            // After the delete, a read still returns true but leaves OptionID at 0, while a blank
            // text returns false.
            Assert.True(read.DB_Read(ref cnn, SS_Combo.Subgroups_Category, "Youth"));
            Assert.Equal(0, read.OptionID);
            Assert.False(read.DB_Read(ref cnn, SS_Combo.Subgroups_Category, " "));
            cnn.Close();
            Assert.Empty(db.Messages);
        }
    }

    /// <summary>
    /// Members are added by key with empty display text. The SubgroupID assigned by the insert is
    /// returned, and the connection is opened and closed here.
    /// </summary>
    internal static int SaveStatic(TestDb db, string name, params int[] people)
    {
        var sg = new SS_Subgroups.Cls_Subgroup { SubgroupName = name, SubgroupType = SS_Subgroups.SubgroupType_Static };
        foreach (int id in people) sg.mlstStaticSubgroupPeople.Add(new SS_Data.SS_KeyValuePair(id, ""));
        OleDbConnection cnn = db.Open();
        Assert.True(sg.DB_Insert(ref cnn));
        cnn.Close();
        return sg.SubgroupID;
    }

    [Fact]
    public void StaticSubgroupsKeepTheirOwnMembers()
    {
        using (TestDb db = new TestDb())
        {
            int a = db.AddPerson("Ann", "Smith", "F", true), b = db.AddPerson("Bob", "Jones", "M", false), c = db.AddPerson("Cy", "Lee", "M", true);
            int first = SaveStatic(db, "Helpers", a, b);
            // a and b belong to both subgroups, so each count must come from its own subgroup: 2
            // and 3.
            int second = SaveStatic(db, "Greeters", a, b, c);
            OleDbConnection cnn = db.Open();
            Assert.Equal(2, SS_Subgroups.GetSubgroupPersonCount(ref cnn, first, SS_Subgroups.SubgroupType_Static, false));
            Assert.Equal(3, SS_Subgroups.GetSubgroupPersonCount(ref cnn, second, SS_Subgroups.SubgroupType_Static, false));
            cnn.Close();
            Assert.Empty(db.Messages);
        }
    }

    /// <summary>
    /// n is the line number; the two search values fill SearchValue1 and SearchValue2.
    /// </summary>
    private static SS_Subgroups.Cls_SubgroupDynamicDetail Line(byte n, int field, byte op, string v1, string v2 = "")
    {
        return new SS_Subgroups.Cls_SubgroupDynamicDetail { LineNumber = n, FieldID = field, OperatorID = op, SearchValue1 = v1, SearchValue2 = v2 };
    }

    [Fact]
    public void DynamicSubgroupWithRelativeDateAndSeveralTextValuesFindsExactlyThePeople()
    {
        using (TestDb db = new TestDb())
        {
            string recent = DateTime.Today.AddMonths(-1).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string older = DateTime.Today.AddMonths(-5).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Three people get a date one month back and one a date five months back, tested
            // against the three-months-ago constant in the first line.
            db.AddPerson("Ann", "Smith", "F", true, recent);
            db.AddPerson("Bob", "Jones", "M", true, recent);
            db.AddPerson("Cy", "Lee", "M", true, recent);
            db.AddPerson("Di", "Smith", "F", true, older);
            var sg = new SS_Subgroups.Cls_Subgroup { SubgroupName = "New babies", SubgroupType = SS_Subgroups.SubgroupType_Dynamic };
            var birth = Line(1, 1216, 15, SS_Subgroups.gucDateCalc3MthsAgo);
            // The second line's value joins two last names with "+". Of the three recent people,
            // two have one of them, hence the expected count of 2.
            var names = Line(2, 1201, 10, "Smith+Jones");
            sg.AddDynamicSubgroupDetailLine(ref birth);
            sg.AddDynamicSubgroupDetailLine(ref names);
            OleDbConnection cnn = db.Open();
            Assert.True(sg.DB_Insert(ref cnn));
            Assert.Equal(2, SS_Subgroups.GetSubgroupPersonCount(ref cnn, sg.SubgroupID, SS_Subgroups.SubgroupType_Dynamic, false));
            cnn.Close();
            Assert.Empty(db.Messages);
        }
    }

    [Fact]
    public void NotEqualToADateAndBlankTotalFindTheirPeople()
    {
        using (TestDb db = new TestDb())
        {
            int ann = db.AddPerson("Ann", "Smith", "F", true, "01/02/1970"), bob = db.AddPerson("Bob", "Smith", "M", true, "03/04/1968");
            db.AddPerson("Cy", "Lee", "M", true);
            db.Exec("INSERT INTO Contributor (Person1ID, Person2ID, Envelope) VALUES (" + ann + ", 0, 100), (" + bob + ", 0, 101)");
            db.Exec("INSERT INTO Offering (Envelope, Amount) VALUES (100, NULL), (101, 25)");
            var notThen = new SS_Subgroups.Cls_Subgroup { SubgroupName = "Not born 1/2/1970", SubgroupType = SS_Subgroups.SubgroupType_Dynamic };
            var neverGave = new SS_Subgroups.Cls_Subgroup { SubgroupName = "No amount", SubgroupType = SS_Subgroups.SubgroupType_Dynamic };
            // ann has exactly the date in the line, bob another date and cy none; of bob and cy,
            // exactly one is expected to be counted.
            var date = Line(1, 1216, 30, "01/02/1970");
            // The total line has an empty value. ann's offering amount is NULL, bob's is 25, and
            // cy has no envelope; one person is expected.
            var total = Line(1, 3515, 40, "");
            notThen.AddDynamicSubgroupDetailLine(ref date);
            neverGave.AddDynamicSubgroupDetailLine(ref total);
            OleDbConnection cnn = db.Open();
            Assert.True(notThen.DB_Insert(ref cnn));
            Assert.True(neverGave.DB_Insert(ref cnn));
            Assert.Equal(1, SS_Subgroups.GetSubgroupPersonCount(ref cnn, notThen.SubgroupID, SS_Subgroups.SubgroupType_Dynamic, false));
            Assert.Equal(1, SS_Subgroups.GetSubgroupPersonCount(ref cnn, neverGave.SubgroupID, SS_Subgroups.SubgroupType_Dynamic, false));
            cnn.Close();
            Assert.Empty(db.Messages);
        }
    }
}
