/*
 * Drives the three subgroup editors and the selection form the way the host opens them, then
 * checks the saved rows with SS_Subgroups counts and plain queries. Church seeds five people into
 * static fields, and Show wraps FormDriver.Run around ShowDotNETModalForm. The Pick, Move and
 * AddLine helpers work the form controls by their display text. Subgroups that a test does not
 * build through a form are saved first with SaveDynamic or DB_Insert, so the form finds them when
 * it opens.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Xunit;

/// <summary>The subgroup forms, started through ShowDotNETModalForm as the host starts them.</summary>
public class SubgroupTests
{
    /// <summary>
    /// These dates are relative to today, so Ann, born a month ago, and Cy, born two months ago,
    /// stay within a three-month rule whenever the tests run.
    /// </summary>
    internal static readonly DateTime OneMonthAgo = DateTime.Today.AddMonths(-1), TwoMonthsAgo = DateTime.Today.AddMonths(-2);
    /// <summary>
    /// Ids set by each Church call and read by the checks that follow it.
    /// </summary>
    internal static int Ann, Bob, Cy, Di, Ed;

    /// <summary>
    /// Month first and culture-invariant, so AddPerson gets the dates in the same form under any
    /// current culture.
    /// </summary>
    private static string Us(DateTime d) { return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }

    /// <summary>Members and not, men and women, birth dates and activities.</summary>
    internal static TestDb Church()
    {
        // The table the checks below rely on: Ann is a woman and a member, Bob a man and a member,
        // Cy a man and not a member, Di a woman and not a member, and Ed a man and a member.
        TestDb db = new TestDb();
        Ann = db.AddPerson("Ann", "Smith", "F", true, Us(OneMonthAgo));
        // Bob joins Ann's household through HouseOf, and Ed joins Cy's the same way.
        Bob = db.AddPerson("Bob", "Smith", "M", true, Us(DateTime.Today.AddYears(-20)), db.HouseOf(Ann), 2);
        Cy = db.AddPerson("Cy", "Jones", "M", false, Us(TwoMonthsAgo));
        Di = db.AddPerson("Di", "Lee", "F", false, Us(DateTime.Today.AddYears(-40)));
        // Ed is the only person saved with no birth date.
        Ed = db.AddPerson("Ed", "Jones", "M", true, null, db.HouseOf(Cy), 2);
        db.Exec("INSERT INTO Activity (PersonID, Activity, Participation) VALUES (" + Ann + ", 'Choir', 'Present'), (" + Bob + ", 'Ushers', 'Present')");
        return db;
    }

    internal static int Show(int form, int command = 0, int value = 0, string text = "", params Action<Form>[] steps)
    {
        string error = "";
        // In these tests, command 0 adds a subgroup, 1 reopens the subgroup whose id is value, and
        // 2 copies it; the editors then return the saved id. Error must stay empty, so a failed
        // start fails the test here.
        int result = FormDriver.Run(() => new VelroLor().ShowDotNETModalForm("<AppInfo/>", form, "ADMIN", ref error, command, value, text, true, true, true, true), steps);
        Assert.Equal("", error);
        return result;
    }

    internal static void Pick(ListBox lbo, string text)
    {
        // Needs an exact text match; First throws when nothing matches, and FormDriver reports
        // that as the step's failure.
        int i = Enumerable.Range(0, lbo.Items.Count).First(n => lbo.GetItemText(lbo.Items[n]) == text);
        lbo.SelectedIndex = i;
    }

    internal static void Pick(ComboBox cbo, string text)
    {
        cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == text);
    }

    internal static int Count(TestDb db, int id, string type)
    {
        var cnn = db.Open();
        // Opens its own connection for each count and closes it before returning the number.
        int n = SS_Subgroups.GetSubgroupPersonCount(ref cnn, id, type, false);
        cnn.Close();
        return n;
    }

    /// <summary>Adds one criteria line on the dynamic form: category, field, operator, then the value.</summary>
    private static void AddLine(Form f, string category, string field, string op, Action<Form> value)
    {
        // The lists are picked in the order the detail panel reads them. Value then sets whatever
        // the chosen operator needs before Continue adds the line to grdCriteria.
        FormDriver.Click(f, "btnAdd");
        Pick(FormDriver.Find<ListBox>(f, "lboFieldCategory"), category);
        Pick(FormDriver.Find<ListBox>(f, "lboSubgroupFields"), field);
        Pick(FormDriver.Find<ListBox>(f, "lboOperator"), op);
        value(f);
        FormDriver.Click(f, "btnDetailContinue");
    }

    private static void Check(Form f, params string[] values)
    {
        CheckedListBox lbo = FormDriver.Find<CheckedListBox>(f, "lboText1");
        // IndexOf gives -1 for a text not in the list, and SetItemChecked then throws, which fails
        // the step.
        foreach (string v in values) lbo.SetItemChecked(lbo.Items.IndexOf(v), true);
    }

    private static int Rows(Form f) { return FormDriver.Find<DataGridView>(f, "grdCriteria").Rows.Count; }

    [Fact]
    public void DynamicSubgroupIsAddedReopenedChangedAndCopied()
    {
        using (TestDb db = Church())
        {
            int id = Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 0, 0, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "New babies";
                AddLine(f, "Person", "Last name", "Equal to", x => Check(x, "Smith", "Jones"));
                AddLine(f, "Person", "Birth date", "Greater than", x => FormDriver.Click(x, "btnSpecialDate3MthsAgo"));
                AddLine(f, "Person", "Age", "Between", x => { FormDriver.Find<TextBox>(x, "txtNumber1").Text = "0"; FormDriver.Find<TextBox>(x, "txtNumber2").Text = "1"; });
                AddLine(f, "Person", "Member", "Equal to", x => FormDriver.Find<RadioButton>(x, "rdoBoolYes").Checked = true);
                // Traced on Church, a Smith or Jones born after three months ago, aged 0 to 1, a
                // member and born in last month's month leaves only Ann, which the count of 1
                // checks.
                AddLine(f, "Person", "Birth month", "Equal to", x => Pick(FormDriver.Find<ComboBox>(x, "cboMonth1"), CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(OneMonthAgo.Month)));
                Assert.Equal(5, Rows(f));
                FormDriver.Click(f, "btnSave");
            });
            Assert.True(id > 0, string.Join("\n", db.Messages));
            Assert.Equal(1, Count(db, id, "Dynamic"));

            int lines = 0;
            Assert.Equal(id, Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 1, id, "", f =>
            {
                lines = Rows(f);
                DataGridView grd = FormDriver.Find<DataGridView>(f, "grdCriteria");
                // Each pass selects the last row before deleting, so the member and birth-month
                // lines go and the first three lines remain.
                for (int i = 0; i < 2; i++)
                {
                    grd.CurrentCell = grd.Rows[grd.Rows.Count - 1].Cells[0];
                    FormDriver.Click(f, "btnDelete");
                }
                FormDriver.Click(f, "btnSave");
            }));
            Assert.Equal(5, lines);
            // Without the member and month lines Cy also fits, so the count rises from 1 to 2.
            Assert.Equal(2, Count(db, id, "Dynamic"));

            int copy = Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 2, id, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "New babies 2";
                FormDriver.Click(f, "btnSave");
            });
            Assert.NotEqual(id, copy);
            Assert.Equal(2, Count(db, copy, "Dynamic"));
            // Adding, changing and copying each leave one audit entry naming a dynamic subgroup,
            // three in all.
            Assert.Equal(3, (int)db.Scalar("SELECT COUNT(*) FROM AuditLog WHERE EntryText LIKE '%Dynamic subgroup%'"));
        }
    }

    [Fact]
    public void AnUnsavedLineEditedWithoutChangeKeepsItsOwnValue()
    {
        using (TestDb db = new TestDb())
        {
            int id = Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 0, 0, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Born after 1965";
                AddLine(f, "Person", "Birth date", "Greater than", x => FormDriver.Find<ctlSSDateBox>(x, "txtDate1").DateBoxText = "01/01/1965");
                AddLine(f, "Person", "Date removed", "Greater than", x => FormDriver.Find<ctlSSDateBox>(x, "txtDate1").DateBoxText = "02/02/2000");
                DataGridView grd = FormDriver.Find<DataGridView>(f, "grdCriteria");
                // Row 0 is the birth-date line. Editing it and pressing Continue with no change
                // must keep its own date, not the date entered for the later line.
                grd.CurrentCell = grd.Rows[0].Cells[0];
                // btnEdit is looked up under pnlCommands because Find returns the first match
                // below the root it is given.
                FormDriver.Click(FormDriver.Find(f, "pnlCommands"), "btnEdit");
                FormDriver.Click(f, "btnDetailContinue");
                FormDriver.Click(f, "btnSave");
            });
            Assert.Equal("01/01/1965", db.Scalar("SELECT SearchValue1 FROM SubgroupDynamicDetail WHERE SubgroupID = " + id + " AND FieldID = 1216"));
        }
    }

    [Fact]
    public void AGenderLineReopenedForEditHasItsStoredValueChecked()
    {
        using (TestDb db = Church())
        {
            // The line is saved straight to the database with the stored value M, and the form
            // must show it ticked as Male.
            int men = SaveDynamic(db, "Men", 1207, 10, "M");
            string[] ticked = null;
            Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 1, men, "", f =>
            {
                DataGridView grd = FormDriver.Find<DataGridView>(f, "grdCriteria");
                grd.CurrentCell = grd.Rows[0].Cells[0];
                FormDriver.Click(FormDriver.Find(f, "pnlCommands"), "btnEdit");
                ticked = FormDriver.Find<CheckedListBox>(f, "lboText1").CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            Assert.Equal(new[] { "Male" }, ticked);
        }
    }

    private static ctlSSListBox List(Form f, string name) { return FormDriver.Find<ctlSSListBox>(f, name); }

    private static string[] Names(ctlSSListBox lst)
    {
        // Items hold SS_KeyValuePair values shown as Last, First; the first names are taken and
        // sorted so the checks ignore list order.
        return lst.ListBoxControl.Items.Cast<SS_Data.SS_KeyValuePair>().Select(kv => kv.Value.Split(',')[1].Trim()).OrderBy(x => x).ToArray();
    }

    internal static void Move(Form f, string list, string button, string first)
    {
        ListBox lbo = List(f, list).ListBoxControl;
        // Clears the selection first so the button moves only the one person whose entry contains
        // a comma, a space and the first name.
        lbo.ClearSelected();
        lbo.SetSelected(Enumerable.Range(0, lbo.Items.Count).First(i => lbo.GetItemText(lbo.Items[i]).Contains(", " + first)), true);
        FormDriver.Click(f, button);
    }

    internal static int SaveDynamic(TestDb db, string name, int field, byte op, string value)
    {
        // Builds the subgroup with no form, as a single detail line inserted through DB_Insert,
        // which sets the SubgroupID returned.
        var sg = new SS_Subgroups.Cls_Subgroup { SubgroupName = name, SubgroupType = SS_Subgroups.SubgroupType_Dynamic };
        var line = new SS_Subgroups.Cls_SubgroupDynamicDetail { LineNumber = 1, FieldID = field, OperatorID = op, SearchValue1 = value, SearchValue2 = "" };
        sg.AddDynamicSubgroupDetailLine(ref line);
        var cnn = db.Open();
        Assert.True(sg.DB_Insert(ref cnn));
        cnn.Close();
        return sg.SubgroupID;
    }

    [Fact]
    public void StaticSubgroupTakesPeopleUnderEachFilterAndIsReopenedAndCopied()
    {
        using (TestDb db = Church())
        {
            var seen = new System.Collections.Generic.Dictionary<string, string[]>();
            int id = Show(VelroLor.FORM_SUBGROUP_STATIC, 0, 0, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Helpers";
                ComboBox filter = FormDriver.Find<ComboBox>(f, "cboFilter");
                // Each filter is applied in turn and the possible list is recorded; the expected
                // sets below follow from the Church table.
                foreach (string name in new[] { "Everyone", "Current members", "Non-members", "Males", "Females" })
                {
                    Pick(filter, name);
                    seen[name] = Names(List(f, "ctlSSPossible"));
                }
                Move(f, "ctlSSPossible", "btnAddOne", "Ann");
                Pick(filter, "Non-members");
                Move(f, "ctlSSPossible", "btnAddOne", "Cy");
                // Cy left the possible list when added, so under Non-members only Di remains.
                Assert.Equal(new[] { "Di" }, Names(List(f, "ctlSSPossible")));
                FormDriver.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "Ann", "Bob", "Cy", "Di", "Ed" }, seen["Everyone"]);
            Assert.Equal(new[] { "Ann", "Bob", "Ed" }, seen["Current members"]);
            Assert.Equal(new[] { "Cy", "Di" }, seen["Non-members"]);
            Assert.Equal(new[] { "Bob", "Cy", "Ed" }, seen["Males"]);
            Assert.Equal(new[] { "Ann", "Di" }, seen["Females"]);
            Assert.Equal(2, Count(db, id, "Static"));

            string[] reopened = null;
            Show(VelroLor.FORM_SUBGROUP_STATIC, 1, id, "", f =>
            {
                reopened = Names(List(f, "ctlSSSelected"));
                Move(f, "ctlSSSelected", "btnRemoveOne", "Ann");
                FormDriver.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "Ann", "Cy" }, reopened);
            // A static subgroup keeps its people in a table named StaticList_ followed by its id.
            Assert.Equal(new object[] { Cy }, db.Rows("SELECT PersonID FROM StaticList_" + id).Select(r => r[0]).ToArray());

            int copy = Show(VelroLor.FORM_SUBGROUP_STATIC, 2, id, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Helpers 2";
                FormDriver.Click(f, "btnSave");
            });
            Assert.NotEqual(id, copy);
            Assert.Equal(1, Count(db, copy, "Static"));
        }
    }

    [Fact]
    public void StaticSubgroupSnapshotsADynamicOrCombinedOne()
    {
        using (TestDb db = Church())
        {
            int men = SaveDynamic(db, "Men", 1207, 10, "M");
            // Value and text name an existing dynamic subgroup, and saving with no change makes a
            // static copy of its current members, the three men.
            int fromDynamic = Show(VelroLor.FORM_SUBGROUP_STATIC, 0, men, "Dynamic", f => FormDriver.Click(f, "btnSave"));
            Assert.True(fromDynamic > men, string.Join("\n", db.Messages));
            Assert.Equal(new[] { Bob, Cy, Ed }, db.Rows("SELECT PersonID FROM StaticList_" + fromDynamic + " ORDER BY PersonID").Select(r => (int)r[0]).ToArray());
            Assert.StartsWith("Men-", (string)db.Scalar("SELECT SubgroupName FROM Subgroup WHERE SubgroupID = " + fromDynamic));

            int members = SaveDynamic(db, "Members", 1219, 10, "Yes");
            var combined = new SS_Subgroups.Cls_Subgroup { SubgroupName = "Men who are members", SubgroupType = SS_Subgroups.SubgroupType_Combined };
            // The check compares counts only, so it holds for whatever set the combined subgroup
            // yields.
            combined.mlstCombinedSubgroupDetail.Add(new SS_Subgroups.Cls_SubgroupCombinedDetail { StartWithSubgroupID = men, Subgroup1ID = members, Subgroup1Action = 0 });
            var cnn = db.Open();
            Assert.True(combined.DB_Insert(ref cnn));
            cnn.Close();
            int fromCombined = Show(VelroLor.FORM_SUBGROUP_STATIC, 0, combined.SubgroupID, "Combined", f => FormDriver.Click(f, "btnSave"));
            Assert.Equal(Count(db, combined.SubgroupID, "Combined"), Count(db, fromCombined, "Static"));
        }
    }

    internal static void PickContaining(ComboBox cbo, string text)
    {
        cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]).Contains(text));
    }

    [Fact]
    public void CombinedSubgroupAddsAndSubtractsSubgroups()
    {
        using (TestDb db = Church())
        {
            SaveDynamic(db, "Men", 1207, 10, "M");
            SaveDynamic(db, "Members", 1219, 10, "Yes");
            // Men are Bob, Cy and Ed, Members are Ann, Bob and Ed, and Smiths are Ann and Bob.
            SaveDynamic(db, "Smiths", 1201, 10, "Smith");
            int id = Show(VelroLor.FORM_SUBGROUP_COMBINED, 0, 0, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Men and members, no Smiths";
                PickContaining(FormDriver.Find<ComboBox>(f, "cboStartWithSubgroup"), "Men");
                FormDriver.Click(f, "btnSubgroup1");
                PickContaining(FormDriver.Find<ComboBox>(f, "cboSubgroup1"), "Members");
                FormDriver.Click(f, "btnSubgroup2");
                // After the two clicks the Smiths line subtracts, as the result shows: Men plus
                // Members, less Smiths, leaves Cy and Ed.
                FormDriver.Click(f, "btnSubgroup2");
                PickContaining(FormDriver.Find<ComboBox>(f, "cboSubgroup2"), "Smiths");
                FormDriver.Click(f, "btnSave");
            });
            Assert.True(id > 0, string.Join("\n", db.Messages));
            Assert.Equal(2, Count(db, id, "Combined"));
            var cnn = db.Open();
            string tempTable = "";
            // The temp table's name comes back through ref, so its rows can still be read after
            // the connection closes.
            Assert.True(SS_Subgroups.CreateAndFillSubgroupTempTable(ref cnn, id, "Combined", ref tempTable, false));
            cnn.Close();
            Assert.Equal(new[] { Cy, Ed }, db.Rows("SELECT PersonID FROM " + tempTable + " ORDER BY PersonID").Select(r => (int)r[0]).ToArray());
        }
    }

    internal static string[] Items(ComboBox cbo) { return cbo.Items.Cast<object>().Select(o => cbo.GetItemText(o)).ToArray(); }

    [Fact]
    public void SelectSubgroupFiltersShowsDetailsAndCountsAndHandsBackTheChoice()
    {
        using (TestDb db = Church())
        {
            int men = SaveDynamic(db, "Men", 1207, 10, "M");
            // Only Men gets a category, so the General filter lists Men alone.
            db.Exec("UPDATE Subgroup SET SubgroupCategory = 'General' WHERE SubgroupID = " + men);
            int helpers = DatabaseTests.SaveStatic(db, "Helpers", Ann, Cy);
            var combined = new SS_Subgroups.Cls_Subgroup { SubgroupName = "Men or helpers", SubgroupType = SS_Subgroups.SubgroupType_Combined };
            // Here Subgroup1Action 1 joins Bob, Cy and Ed with Ann and Cy, four people in all, as
            // the details check shows.
            combined.mlstCombinedSubgroupDetail.Add(new SS_Subgroups.Cls_SubgroupCombinedDetail { StartWithSubgroupID = men, Subgroup1ID = helpers, Subgroup1Action = 1 });
            var cnn = db.Open();
            Assert.True(combined.DB_Insert(ref cnn));
            cnn.Close();

            string[] staticOnly = null, general = null;
            var details = new System.Collections.Generic.Dictionary<string, string>();
            int chosen = Show(VelroLor.FORM_SELECT_SUBGROUP, 0, 0, "", f =>
            {
                ComboBox type = FormDriver.Find<ComboBox>(f, "cboSubgroupType"), category = FormDriver.Find<ComboBox>(f, "cboSubgroupCategory"), list = FormDriver.Find<ComboBox>(f, "cboSubgroups");
                Pick(type, "Static");
                staticOnly = Items(list);
                // Each filter is set back to all items before the next pick, so the later picks
                // see every subgroup.
                Pick(type, SS_UI.Combo_AllItems);
                Pick(category, "General");
                general = Items(list);
                Pick(category, SS_UI.Combo_AllItems);
                FormDriver.Click(f, "btnDetails");
                DataGridView grd = FormDriver.Find<DataGridView>(f, "grdSubgroupDetails");
                foreach (string name in new[] { "Helpers", "Men or helpers", "Men" })
                {
                    PickContaining(list, name);
                    // For each subgroup this records the number of detail rows, the person count,
                    // and the first detail row's cells joined with bars.
                    details[name] = grd.Rows.Count + " rows, " + FormDriver.Find<TextBox>(f, "txtPersonCount").Text + " people, " + string.Join("|", grd.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
                }
                FormDriver.Click(f, "btnOK");
            });
            Assert.Contains("Helpers", Assert.Single(staticOnly));
            Assert.Contains("Men", Assert.Single(general));
            Assert.Equal("2 rows, 2 people, Jones, Cy|Jones household", details["Helpers"]);
            Assert.Equal("2 rows, 4 people, Add|Helpers", details["Men or helpers"]);
            // A dynamic subgroup shows its criteria lines, a combined one its actions and a static
            // one its people, as the three expected texts show.
            Assert.Equal("1 rows, 3 people, Sex|Equal to|M|", details["Men"]);
            // OK hands back the last subgroup picked, Men.
            Assert.Equal(men, chosen);
        }
    }


    [Fact]
    public void ARestrictedSubgroupIsListedOnlyForTheUsersItNames()
    {
        using (TestDb db = Church())
        {
            int men = SaveDynamic(db, "Men", 1207, 10, "M"), women = SaveDynamic(db, "Women", 1207, 10, "F");
            // The user list matches whole ids ending in +, so AJO+ does not admit user JO while
            // BOB+JO+ does, and only Women is listed.
            db.Exec("UPDATE Subgroup SET IsRestrictedByUserID = True, UserIDs = 'AJO+' WHERE SubgroupID = " + men);
            db.Exec("UPDATE Subgroup SET IsRestrictedByUserID = True, UserIDs = 'BOB+JO+' WHERE SubgroupID = " + women);
            string[] seen = null;
            string error = "";
            // This call uses the user JO instead of ADMIN, so it goes to FormDriver.Run directly
            // and not through Show.
            FormDriver.Run(() => new VelroLor().ShowDotNETModalForm("<AppInfo/>", VelroLor.FORM_SELECT_SUBGROUP, "JO", ref error),
                f => seen = Items(FormDriver.Find<ComboBox>(f, "cboSubgroups")));
            Assert.Contains("Women", Assert.Single(seen));
        }
    }

    [Fact]
    public void HarmlessMistakesGetTheFormsOwnMessages()
    {
        using (TestDb db = Church())
        {
            Show(VelroLor.FORM_SUBGROUP_DYNAMIC, 0, 0, "", f =>
            {
                // Saving with no lines, continuing with no search value, and then saving a valid
                // line with no name each raise one message, kept in order by db.Messages.
                FormDriver.Click(f, "btnSave");
                FormDriver.Click(f, "btnAdd");
                Pick(FormDriver.Find<ListBox>(f, "lboFieldCategory"), "Person");
                Pick(FormDriver.Find<ListBox>(f, "lboSubgroupFields"), "Last name");
                Pick(FormDriver.Find<ListBox>(f, "lboOperator"), "Starting with");
                FormDriver.Click(f, "btnDetailContinue");
                FormDriver.Find<ComboBox>(f, "cboText1").Text = "Sm";
                FormDriver.Click(f, "btnDetailContinue");
                FormDriver.Click(f, "btnSave");
            });
            // The static and combined forms refuse to save without a name in the same words.
            Show(VelroLor.FORM_SUBGROUP_STATIC, 0, 0, "", f => FormDriver.Click(f, "btnSave"));
            Show(VelroLor.FORM_SUBGROUP_COMBINED, 0, 0, "", f => FormDriver.Click(f, "btnSave"));
            Assert.Equal(new[] {
                "A dynamic subgroup must have at least one line of detail.",
                "Please enter a search value.",
                "Please enter a name for this subgroup.",
                "Please enter a name for this subgroup.",
                "Please enter a name for this subgroup." }, db.Messages);
            // None of the refused saves wrote a Subgroup row.
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Subgroup")));
        }
    }

    [Theory]
    [InlineData(VelroLor.FORM_SUBGROUP_DYNAMIC)]
    [InlineData(VelroLor.FORM_SUBGROUP_COMBINED)]
    [InlineData(VelroLor.FORM_SUBGROUP_STATIC)]
    public void CancelKeepsTheFormOpenWhenTheUserWillNotDiscard(int form)
    {
        using (TestDb db = Church())
        {
            DialogResult afterNo = DialogResult.Abort;
            int result = Show(form, 0, 0, "", f =>
            {
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Unsaved";
                // Db.Answer sets the reply to the question Cancel raises: No leaves DialogResult
                // at None so the form stays open, and Yes lets it close.
                db.Answer = DialogResult.No;
                FormDriver.Click(f, "btnCancel");
                afterNo = f.DialogResult;
                db.Answer = DialogResult.Yes;
                FormDriver.Click(f, "btnCancel");
            });
            Assert.Equal(DialogResult.None, afterNo);
            // The closed editor, with nothing saved, returns 0.
            Assert.Equal(0, result);
        }
    }
}
