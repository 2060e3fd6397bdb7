/*
 * Drives the activity, skill and training mass-update form through SubgroupTests.Show against a
 * fresh church database from SubgroupTests.Church, reaching every control by name through
 * FormDriver. ChooseList fills the first panel and clicks Continue, Move selects people by first
 * name and clicks a move button, and the test then saves. After the form closes, the test checks
 * the database rows with Rows, the list contents read by Names, and db.Messages, which holds the
 * messages the form showed, in order. Each test opens its own TestDb in a using block, so no rows
 * carry over between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Xunit;

/// <summary>The activity, skill and training mass update, started as the host starts it.</summary>
public class ASTMassUpdateTests
{
    /// <summary>
    /// Returns the control of type T with the given name on the form, via FormDriver.Find. Every
    /// control access in these tests goes through it.
    /// </summary>
    private static T C<T>(Form f, string name) where T : Control { return FormDriver.Find<T>(f, name); }

    /// <summary>Panel 1: list type, action, show all lists, then the list; Continue.</summary>
    private static void ChooseList(Form f, string type, bool add, string list, string participation = "Present")
    {
        // The radio button name is built from the type, so "Activity" selects rdoListTypeActivity
        // and "Skills" selects rdoListTypeSkills.
        C<RadioButton>(f, "rdoListType" + type).Checked = true;
        C<RadioButton>(f, add ? "rdoActionAdd" : "rdoActionEdit").Checked = true;
        // Only activity lists get a participation value. The default "Present" is the value that
        // the first two tests expect in the Participation column.
        if (type == "Activity") SubgroupTests.Pick(C<ComboBox>(f, "cboParticipation"), participation);
        C<RadioButton>(f, "rdoShowAll").Checked = true;
        SubgroupTests.Pick(C<ListBox>(f, "lboAST"), list);
        FormDriver.Click(f, "btnNext");
    }

    private static string[] Names(Form f, string list)
    {
        // Each item's Value is read as "Last, First", and the text after the first comma is kept
        // and trimmed, so "Smith, Ann" gives "Ann". Every item must therefore contain a comma. The
        // names are sorted so that assertions do not depend on the order of the list.
        return C<ctlSSListBox>(f, list).ListBoxControl.Items.Cast<SS_Data.SS_KeyValuePair>().Select(kv => kv.Value.Split(',')[1].Trim()).OrderBy(x => x).ToArray();
    }

    private static void Move(Form f, string list, string button, params string[] firstNames)
    {
        ListBox lbo = C<ctlSSListBox>(f, list).ListBoxControl;
        // Clears any earlier selection, so only the people named in this call are moved by the
        // button.
        lbo.ClearSelected();
        for (int i = 0; i < lbo.Items.Count; i++)
            if (firstNames.Any(n => lbo.GetItemText(lbo.Items[i]).Contains(", " + n))) lbo.SetSelected(i, true);
        FormDriver.Click(f, button);
    }

    private static string Rows(TestDb db, string sql)
    {
        // Joins the values in a row with commas and the rows with "; ". Dates become yyyy-MM-dd.
        // Everything else goes through Convert.ToString, which turns a null or DBNull into "", so
        // an empty column shows as nothing between two commas.
        return string.Join("; ", db.Rows(sql).Select(r => string.Join(",", r.Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd") : Convert.ToString(v)))));
    }

    [Fact]
    public void PeopleAreAddedToEachListTypeWithCategoryAndDates()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            db.Answer = DialogResult.No;
            // Command 0 with no list starts the form on the first panel, so ChooseList has to pick
            // the list.
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                ChooseList(f, "Activity", true, "Youth group");
                // The default who-filter lists only Ann, Bob and Ed, as
                // EachWhoFilterListsItsPeople shows. All people must be chosen here so that Cy can
                // be added. The training step at 421 needs no such change, because Bob is in the
                // default list.
                C<RadioButton>(f, "rdoWhoAllPeople").Checked = true;
                Move(f, "ctlSSPossible", "btnAddOne", "Ann", "Cy");
                C<CheckBox>(f, "chkAssignDates").Checked = true;
                C<DateTimePicker>(f, "dtpDate1").Value = new DateTime(2024, 1, 1);
                C<DateTimePicker>(f, "dtpDate2").Value = new DateTime(2024, 12, 31);
                FormDriver.Click(f, "btnSave");
            });
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                ChooseList(f, "Skills", true, "Teaching");
                C<RadioButton>(f, "rdoWhoAllPeople").Checked = true;
                Move(f, "ctlSSPossible", "btnAddOne", "Di");
                C<CheckBox>(f, "chkAssignCategory").Checked = true;
                SubgroupTests.Pick(C<ComboBox>(f, "cboAssignCategory"), "Gift");
                FormDriver.Click(f, "btnSave");
            });
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                ChooseList(f, "Training", true, "First aid");
                Move(f, "ctlSSPossible", "btnAddOne", "Bob");
                C<CheckBox>(f, "chkAssignDates").Checked = true;
                C<DateTimePicker>(f, "dtpDate1").Value = new DateTime(2024, 5, 6);
                FormDriver.Click(f, "btnSave");
            });
            // Questions beginning "Would you like" are allowed. Any other message, such as a
            // validation error, fails the test.
            Assert.DoesNotContain(db.Messages, m => !m.StartsWith("Would you like"));
            Assert.Equal(SubgroupTests.Ann + ",Present,2024-01-01,2024-12-31; " + SubgroupTests.Cy + ",Present,2024-01-01,2024-12-31",
                Rows(db, "SELECT PersonID, Participation, BeginDate, EndDate FROM Activity WHERE Activity = 'Youth group' ORDER BY PersonID"));
            Assert.Equal(SubgroupTests.Di + ",Gift", Rows(db, "SELECT PersonID, Category FROM Skill WHERE Skill = 'Teaching'"));
            // Training sets only dtpDate1, which is stored as DateCompleted. The category is not
            // assigned, so Rows gives an empty field and the row reads ",,2024-05-06".
            Assert.Equal(SubgroupTests.Bob + ",,2024-05-06", Rows(db, "SELECT PersonID, Category, DateCompleted FROM Training WHERE TrainingClass = 'First aid'"));
        }
    }

    [Fact]
    public void PeopleOnAListAreChanged()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            // Cy is put on Choir with participation Interest. The form, filtered on "Present",
            // must not list Cy, and saving must leave Cy's row untouched, as the final assertion
            // checks.
            db.Exec("INSERT INTO Activity (PersonID, Activity, Participation) VALUES (" + SubgroupTests.Cy + ", 'Choir', 'Interest')");
            db.Answer = DialogResult.No;
            string[] before = null;
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                ChooseList(f, "Activity", false, "Choir");
                // Captured before any move, so it shows who was already on Choir with
                // participation Present. Only Ann is expected there.
                before = Names(f, "ctlSSSelected");
                Move(f, "ctlSSSelected", "btnRemoveOne", "Ann");
                Move(f, "ctlSSPossible", "btnAddOne", "Bob", "Ed");
                db.Answer = DialogResult.No;
                FormDriver.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "Ann" }, before);
            Assert.DoesNotContain(db.Messages, m => !m.StartsWith("Would you like"));
            // Ann has been removed, Bob and Ed have been added as Present, and Cy's Interest row
            // is unchanged. The query's ORDER BY PersonID keeps the comparison string stable.
            Assert.Equal(SubgroupTests.Bob + ",Present; " + SubgroupTests.Cy + ",Interest; " + SubgroupTests.Ed + ",Present", Rows(db, "SELECT PersonID, Participation FROM Activity WHERE Activity = 'Choir' ORDER BY PersonID"));
        }
    }

    [Fact]
    public void EachWhoFilterListsItsPeople()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            // Creates the dynamic subgroup "Men", which the subgroup who-filter picks below.
            SubgroupTests.SaveDynamic(db, "Men", 1207, 10, "M");
            db.Exec("INSERT INTO Skill (PersonID, Skill, Category) VALUES (" + SubgroupTests.Di + ", 'Music', 'Talent')");
            var seen = new System.Collections.Generic.Dictionary<string, string>();
            // The two extra handlers drive the dialogs that the subgroup and list who-filters
            // open. They choose the subgroup Men and the skill list Music.
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                ChooseList(f, "Activity", true, "Youth group");
                seen["members"] = string.Join(" ", Names(f, "ctlSSPossible"));
                C<RadioButton>(f, "rdoWhoAllPeople").Checked = true;
                seen["everyone"] = string.Join(" ", Names(f, "ctlSSPossible"));
                C<RadioButton>(f, "rdoWhoSubgroup").Checked = true;
                seen["subgroup"] = string.Join(" ", Names(f, "ctlSSPossible"));
                C<RadioButton>(f, "rdoWhoASTList").Checked = true;
                seen["list"] = string.Join(" ", Names(f, "ctlSSPossible"));
            }, subgroup =>
            {
                SubgroupTests.PickContaining(C<ComboBox>(subgroup, "cboSubgroups"), "Men");
                FormDriver.Click(subgroup, "btnOK");
            }, list =>
            {
                SubgroupTests.Pick(C<ComboBox>(list, "cboListType"), "Skill / spiritual gift");
                SubgroupTests.Pick(C<ComboBox>(list, "cboListName"), "Music");
                FormDriver.Click(list, "btnOK");
            });
            // The default filter gives Ann, Bob and Ed, and all people adds Cy and Di. The Men
            // subgroup gives Bob, Cy and Ed. The Music skill list holds only Di, who was inserted
            // above.
            Assert.Equal("Ann Bob Ed", seen["members"]);
            Assert.Equal("Ann Bob Cy Di Ed", seen["everyone"]);
            Assert.Equal("Bob Cy Ed", seen["subgroup"]);
            Assert.Equal("Di", seen["list"]);
        }
    }

    [Fact]
    public void CommandOnePreselectsTheGivenListAndGoesOn()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            string caption = null;
            // Command 1 with a list type and a list name skips the first panel. The form opens
            // straight on pnlView2, with the caption naming the list, and no message is shown.
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 1, SS_Combo.AST_Skill, "Teaching", f =>
            {
                caption = C<Label>(f, "lblListName").Text;
                Assert.True(C<Panel>(f, "pnlView2").Visible);
            });
            Assert.Equal("Add to \"Teaching\"", caption);
            Assert.Empty(db.Messages);
        }
    }

    [Fact]
    public void ContinueWithoutAListAndSaveWithNobodyGetTheFormsMessages()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            SubgroupTests.Show(VelroLor.FORM_AST_MASS_UPDATE, 0, 0, "", f =>
            {
                C<RadioButton>(f, "rdoShowAll").Checked = true;
                C<ListBox>(f, "lboAST").ClearSelected();
                // Continuing with no list selected must give "Please select a list." and leave the
                // form on the first panel, so the list can still be picked and Continue clicked
                // again.
                FormDriver.Click(f, "btnNext");
                SubgroupTests.Pick(C<ListBox>(f, "lboAST"), "Youth group");
                FormDriver.Click(f, "btnNext");
                // Saving before anyone has been moved to the list must give the second message.
                // db.Messages must hold exactly these two messages, in this order.
                FormDriver.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "Please select a list.", "You have not selected anyone to add to this list." }, db.Messages);
        }
    }
}
