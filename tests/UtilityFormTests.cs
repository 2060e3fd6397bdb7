/*
 * Drives library forms through FormDriver, whose callbacks answer each modal window in the order
 * it opens. The tests cover the category maintenance dialog reached from the subgroup form, a
 * database refusal inside that dialog, CSV export from frmU_Details, loading users into a checked
 * list, and grid column settings and grid set-up by ID. The database tests start from
 * SubgroupTests.Church, whose category list holds General and Mailings. DataTable is taken through
 * the sysdata alias.
 */
extern alias sysdata;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Xunit;
using DataTable = sysdata::System.Data.DataTable;

/// <summary>Drop-down list maintenance, the details grid and the user and grid helpers.</summary>
public class UtilityFormTests
{
    /// <summary>
    /// Sorted so assertions do not depend on the order in which items were added.
    /// </summary>
    private static string[] Categories(TestDb db)
    {
        return db.Rows("SELECT DisplayText FROM ComboOption WHERE HelpContextID = 9000 ORDER BY DisplayText").Select(r => (string)r[0]).ToArray();
    }

    [Fact]
    public void CategoryListIsMaintainedFromTheComboAndTheComboShowsIt()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            string[] shown = null;
            // The callbacks, in order, handle the subgroup form, the maintenance dialog opened by
            // btnEdit, and the confirmation raised by deleting an item; the subgroup's ID is
            // returned.
            int id = SubgroupTests.Show(VelroLor.FORM_SUBGROUP_STATIC, 0, 0, "", f =>
            {
                ctlSSComboBox category = FormDriver.Find<ctlSSComboBox>(f, "cboSubgroupCategory");
                FormDriver.Click(category, "btnEdit");
                // The btnEdit click runs the maintenance callback modally, so the combo already
                // shows the additions and the deletion when it is read here.
                shown = SubgroupTests.Items(category.ComboBoxControl);
                FormDriver.Find<TextBox>(f, "txtSubgroupName").Text = "Youth helpers";
                // Set after the list refresh so that the saved subgroup stores "Youth" as its
                // category.
                category.ComboBoxText = "Youth";
                SubgroupTests.Move(f, "ctlSSPossible", "btnAddOne", "Cy");
                FormDriver.Click(f, "btnSave");
            }, maintenance =>
            {
                TextBox text = FormDriver.Find<TextBox>(maintenance, "txtAddItem");
                // Three inputs: a new item, "general", which differs from General only in case and
                // is refused as a duplicate, and blank text, which is refused as empty; these
                // produce the two recorded messages in that order.
                foreach (string item in new[] { "Youth", "general", "  " })
                {
                    text.Text = item;
                    FormDriver.Click(maintenance, "btnAddItem");
                }
                // The deletion raises a real dialog, answered by the third callback, so it adds
                // nothing to db.Messages.
                SubgroupTests.Pick(FormDriver.Find<ListBox>(maintenance, "lstItems"), "Mailings");
                FormDriver.Click(maintenance, "btnDeleteItem");
                FormDriver.Click(maintenance, "btnClose");
            }, confirm => FormDriver.Answer(confirm, "Yes"));
            Assert.Equal(new[] { "General", "Youth" }, shown);
            Assert.Equal(new[] { "General", "Youth" }, Categories(db));
            Assert.Equal(new[] { "This item is already in the list.", "Please enter some text to add." }, db.Messages);
            Assert.Equal("Youth", db.Scalar("SELECT SubgroupCategory FROM Subgroup WHERE SubgroupID = " + id));
        }
    }

    [Fact]
    public void AnItemTheDatabaseRefusesStaysOutOfTheList()
    {
        using (TestDb db = SubgroupTests.Church())
        {
            // The trigger makes inserting the item "Broken" fail.
            db.Exec("CREATE TRIGGER Refuse BEFORE INSERT ON ComboOption WHEN NEW.DisplayText = 'Broken' BEGIN SELECT RAISE(ABORT, 'refused'); END");
            string[] listed = null;
            SubgroupTests.Show(VelroLor.FORM_SUBGROUP_STATIC, 0, 0, "", f =>
                FormDriver.Click(FormDriver.Find<ctlSSComboBox>(f, "cboSubgroupCategory"), "btnEdit"),
            maintenance =>
            {
                FormDriver.Find<TextBox>(maintenance, "txtAddItem").Text = "Broken";
                FormDriver.Click(maintenance, "btnAddItem");
                // Read before closing; the list must still be General and Mailings.
                listed = FormDriver.Find<ListBox>(maintenance, "lstItems").Items.Cast<string>().ToArray();
                FormDriver.Click(maintenance, "btnClose");
                // Closing after a failed add leaves the dialog result at Cancel.
                Assert.Equal(DialogResult.Cancel, maintenance.DialogResult);
            });
            Assert.Equal(new[] { "General", "Mailings" }, listed);
            // The recorded message carries the database's own error text.
            Assert.Contains(db.Messages, m => m.Contains("refused"));
        }
    }

    [Fact]
    public void DetailsGridIsExportedAsDisplayedToASpreadsheetFile()
    {
        using (TestDb db = new TestDb())
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Value");
            dt.Rows.Add("Envelope", "101");
            dt.Rows.Add("Note", "Moved, in May");
            string file = Path.Combine(db.Folder, "details.csv");
            // The table is passed by ref, along with a caption and the text shown in lblCaption2.
            using (frmU_Details frm = new frmU_Details(ref dt, "Contributor", "Smith, Ann"))
            {
                FormDriver.Run(() => frm.ShowDialog(), f =>
                {
                    Assert.Equal("Smith, Ann", FormDriver.Find<Label>(f, "lblCaption2").Text);
                    DataGridView grd = FormDriver.Find<DataGridView>(f, "grdDetails");
                    grd.CurrentCell = grd.Rows[0].Cells[1];
                    // BeginEdit returns false because the grid cannot be edited.
                    Assert.False(grd.BeginEdit(true));
                    // The export button opens the save dialog, which is handled by the second
                    // callback.
                    FormDriver.Click(f, "btnExportToSpreadsheet");
                    FormDriver.Click(f, "btnClose");
                }, save =>
                {
                    // The save dialog: the file name box, then Save.
                    FormDriver.Descendants(save).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    FormDriver.Answer(save, "Save");
                });
            }
            // The file holds the header and then the rows as shown; a value containing a comma is
            // wrapped in double quotes.
            Assert.Equal(new[] { "Name,Value", "Envelope,101", "Note,\"Moved, in May\"" }, File.ReadAllLines(file));
        }
    }

    [Fact]
    public void UserChecklistShowsUsersThroughTheHostInterfaceAndChecksTheGivenOnes()
    {
        using (TestDb db = new TestDb())
        {
            // Two active users and one inactive user, OLD, which must not be listed.
            db.Exec("INSERT INTO UserSecurity (UserID, FirstName, LastName, IsActive) VALUES ('JDOE', 'John', 'Doe', True), ('DOE', 'Zoe', 'Doe', True), ('OLD', 'Olga', 'Old', False)");
            CheckedListBox lbx = new CheckedListBox();
            // Only JDOE ends up checked; DOE stays unchecked even though its ID is contained in
            // JDOE.
            string cs = db.ConnectionString, selected = "JDOE+";
            Assert.True(SS_UserInfo.LoadCheckedListBoxWithUserNames(ref lbx, ref cs, ref selected, true, true));
            ISSToDotNetUserInfo[] users = lbx.Items.Cast<ISSToDotNetUserInfo>().ToArray();
            // Users are ordered by last name and then first name; the Administrator row is already
            // in a fresh database.
            Assert.Equal(new[] { "Administrator, System", "Doe, John", "Doe, Zoe" }, users.Select(u => u.UserNameLastFirst).ToArray());
            Assert.Equal(new[] { "JDOE" }, lbx.CheckedItems.Cast<ISSToDotNetUserInfo>().Select(u => u.UserID).ToArray());
        }
    }

    [Fact]
    public void ColumnLayoutRoundTripsThroughItsXmlAndGridsAreSetUpByID()
    {
        // The saved layout includes an entry for Gone, which is hidden in the definitions below.
        var saved = new List<SS_UI_DataGrid.Cls_DataGridColumnUserSettings> {
            new SS_UI_DataGrid.Cls_DataGridColumnUserSettings { ColumnName = "Name", DisplayIndex = 1, ColumnWidth = 150, ColumnIsVisible = true },
            new SS_UI_DataGrid.Cls_DataGridColumnUserSettings { ColumnName = "Gone", DisplayIndex = 0, ColumnWidth = 90, ColumnIsVisible = true } };
        string xml = SS_UI_DataGrid.SerializeDataGridColumnList(ref saved);
        var columns = new List<SS_UI_DataGrid.Cls_DataGridColumnDefinition> {
            new SS_UI_DataGrid.Cls_DataGridColumnDefinition { ColumnName = "Name", ColumnDisplayIndex = 0, ColumnWidth = 80, ColumnIsVisible = true },
            new SS_UI_DataGrid.Cls_DataGridColumnDefinition { ColumnName = "Gone", ColumnDisplayIndex = 1, ColumnWidth = 80, ColumnIsVisible = false } };
        Assert.True(SS_UI_DataGrid.ApplyUserColumnSettings(ref xml, ref columns));
        // Name takes its saved index and width, giving 1/150; Gone keeps its defined index 1 and
        // width 80, so its saved entry is not applied.
        Assert.Equal("1/150 1/80", string.Join(" ", columns.Select(c => c.ColumnDisplayIndex + "/" + c.ColumnWidth)));

        var results = new Dictionary<int, string>();
        foreach (int id in new[] { -1, 500, 504, 7 })
        {
            // The ref outputs start at false, empty or -1, so any output the call leaves unset
            // shows up as that starting value.
            bool filter = false, commands = false, aecd = false, c1 = false, c2 = false, c3 = false, c4 = false;
            string t1 = "", t2 = "", t3 = "", t4 = "", tip1 = "", tip2 = "", tip3 = "", tip4 = "";
            int i1 = -1, i2 = -1, i3 = -1, i4 = -1;
            SS_UI_DataGrid.SetupDataGridUI(id, ref filter, ref commands, ref aecd, ref c1, ref t1, ref i1, ref tip1, ref c2, ref t2, ref i2, ref tip2, ref c3, ref t3, ref i3, ref tip3, ref c4, ref t4, ref i4, ref tip4);
            // Tooltips and the captions and images of the third and fourth buttons are left out of
            // the compared string.
            results[id] = string.Join(",", filter, commands, aecd, c1, t1, i1, c2, t2, i2, c3, c4);
        }
        Assert.Equal("False,False,False,False,,-1,False,,-1,False,False", results[-1]);
        Assert.Equal("True,True,True,True,Static,8,True,Count,10,False,False", results[500]);
        Assert.Equal("True,True,False,False,,-1,False,,-1,False,False", results[504]);
        // For ID 7 all four custom buttons are on, with captions and no images, while 504 turns on
        // only the filter and commands.
        Assert.Equal("True,True,True,True,Custom 1,-1,True,Custom 2,-1,True,True", results[7]);
    }
}
