/*
 * Drives the backup and restore form from start to finish. Each test builds a database with TestDb
 * and starts the form through VelroLor.BackUpRoutineForSS inside FormDriver.Run. It works the
 * form's controls in the first action, then answers the dialogs the form raises with the handlers
 * that follow, in the order given. FormDriver.Run returns the routine's result, which the tests
 * read as the Windows path of the zip written. The last argument is 1 in the tests that work the
 * database side and 2 in those that work photos.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BririMex;
using Ionic.Zip;
using Xunit;

/// <summary>Backing up and restoring the database and photos, through the host's calls.</summary>
public class BackupRestoreTests
{
    /// <summary>The Windows form of a path, as the host passes it (MONO_IOMAP maps it back).</summary>
    private static string Win(string path) { return path.Replace('/', '\\'); }

    /// <summary>
    /// Gives each test a backups folder inside the database's own folder, so it goes with the
    /// TestDb; CreateDirectory does nothing when the folder already exists.
    /// </summary>
    private static string Backups(TestDb db)
    {
        string dir = Path.Combine(db.Folder, "backups");
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Types the file (a name alone keeps the dialog's own name) in a file dialog and presses its button.</summary>
    private static void Choose(Form dialog, string folder, string button, string file = null)
    {
        // The file-name box is the one editable combo box (DropDown style) among the dialog's
        // descendants; First throws if the dialog has none.
        ComboBox name = FormDriver.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
        // With no file given, the dialog's proposed name is kept. It may be a Windows path, so
        // backslashes become slashes before GetFileName: a proposed "X:\old\DB1.zip" yields
        // "DB1.zip", and the text becomes folder + "\DB1.zip".
        name.Text = folder + "\\" + (file ?? Path.GetFileName(name.Text.Replace('\\', '/')));
        FormDriver.Answer(dialog, button);
    }

    /// <summary>
    /// One full cycle: back up the database and the photos, change both, then restore each and
    /// check that the earlier state comes back.
    /// </summary>
    [Fact]
    public void DatabaseAndPhotosAreBackedUpAndRestoredAsTheyWere()
    {
        using (TestDb db = new TestDb())
        {
            int ann = db.AddPerson("Ann", "Smith", "F", true);
            // The pointer names the file written below, so the record and the photo folder agree
            // before the backup.
            db.Exec("UPDATE Person SET PhotoFilename = 'P" + ann + "-PHOTO.JPG' WHERE PersonID = " + ann);
            string photos = Path.Combine(db.Folder, "Photos", "People"), photo = Path.Combine(photos, "P" + ann + "-PHOTO.JPG");
            Directory.CreateDirectory(photos);
            byte[] picture = new byte[] { 1, 2, 3, 4, 5 };
            File.WriteAllBytes(photo, picture);
            // No record points to this photo, yet the photo zip is expected to hold it, so the
            // photo backup takes the folder's files and not only those the records name.
            File.WriteAllBytes(Path.Combine(photos, "P999-PHOTO.JPG"), new byte[] { 9 });
            string backups = Backups(db);
            // The database's ID shows up twice in the backup: in the zip's file name and as the
            // fifth tab-separated field (index 4) of the zip comment.
            string guid = (string)db.Scalar("SELECT DatabaseID FROM [Version]");

            string dbZip = FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoChooseDBLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save"));
            // The returned path is in Windows form and lies in the folder typed into the save
            // dialog.
            Assert.StartsWith(Win(backups), dbZip);
            Assert.Contains(guid, dbZip);
            // Turned back into forward slashes because ZipFile.Read opens the file here, not the
            // form.
            using (ZipFile zip = ZipFile.Read(dbZip.Replace('\\', '/')))
            {
                Assert.Equal(guid, zip.Comment.Split('\t')[4]);
                // A database backup holds exactly one entry, the database file under the name
                // Church.mdb.
                Assert.Equal(new[] { "Church.mdb" }, zip.EntryFileNames.ToArray());
            }

            // Read while the photos side is open: the folder of the database backup just made is
            // expected as the last location, with two entries in the previous-locations list.
            string[] lastLocation = null;
            string photoZip = FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 2), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoPreviousPhotosLocations").Checked = true;
                ComboBox previous = FormDriver.Find<ComboBox>(f, "cbxDBPreviousLocation");
                lastLocation = new[] { FormDriver.Find<TextBox>(f, "txtLastDBBackedUpLocation").Text, previous.Items.Count.ToString() };
                FormDriver.Find<RadioButton>(f, "rdoChoosePhotosLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupPhotos");
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save"));
            Assert.Equal(new[] { Win(backups), "2" }, lastLocation);
            // Entries keep the relative folder Photos/People; they are sorted because the zip's
            // own order is not asserted.
            using (ZipFile zip = ZipFile.Read(photoZip.Replace('\\', '/')))
                Assert.Equal(new[] { "Photos/People/P" + ann + "-PHOTO.JPG", "Photos/People/P999-PHOTO.JPG" }, zip.EntryFileNames.OrderBy(n => n).ToArray());

            // Both changes come after the backups, so the restores below can be seen undoing them:
            // one more person, and ann's photo gone.
            db.AddPerson("Bob", "Added", "M", true);
            File.Delete(photo);
            string[] calendar = null;
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                // The calendar's bolded dates are read before restoring; only today is expected,
                // the day the backup was just made.
                calendar = FormDriver.Find<MonthCalendar>(f, "monthCalendar4DB").BoldedDates.Select(d => d.ToString("yyyy-MM-dd")).ToArray();
                FormDriver.Find<RadioButton>(f, "rdoRestoreMostRecentBackup").PerformClick();
                FormDriver.Click(f, "btnRestoreDB");
            });
            Assert.Equal(new[] { DateTime.Today.ToString("yyyy-MM-dd") }, calendar);
            // A count back to 1 means the person added after the backup is gone, so the database
            // was replaced by the most recent backup.
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Person")));

            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 2), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoRestoreMissingAndDifferentImages").Checked = true;
                FormDriver.Find<RadioButton>(f, "rdoListBoxShownByAllPhoto").Checked = true;
                // Picks the first photo backup listed, the one made above.
                FormDriver.Find<ListBox>(f, "lbxPreviousPhotosBackupsChosenFromCalendar").SelectedIndex = 0;
                FormDriver.Click(f, "btnRestorePhotos");
                FormDriver.Click(f, "btnCloseBackup");
            });
            // The deleted photo returns with its original five bytes; the other photo was
            // unchanged, so one item is reported restored.
            Assert.Equal(picture, File.ReadAllBytes(photo));
            Assert.Contains(db.Messages, m => m.StartsWith("1 item(s) restored"));
            // A restore also leaves a "Restored from" line in RestorationHistory.txt in the
            // database's folder.
            Assert.Contains("Restored from", File.ReadAllText(Path.Combine(db.Folder, "RestorationHistory.txt")));
        }
    }

    /// <summary>
    /// Restoring a zip made from a different database asks first; answering No must leave the
    /// current database as it was.
    /// </summary>
    [Fact]
    public void ABackupOfAnotherDatabaseIsRefusedUnlessTheUserAgrees()
    {
        using (TestDb db = new TestDb())
        using (TestDb other = new TestDb())
        {
            other.AddPerson("Zed", "Other", "M", true);
            string otherZip = Path.Combine(other.Folder, "other.zip");
            // Zips the other database straight into other.zip. The comment's fields are
            // tab-separated, and the fifth carries the other database's ID, where the first test
            // finds the ID of a backup.
            Assert.True(new VelroLor().ZipUpDatabase_ReplacingCompPlusProgram("Database\tnow\tADMIN\tPC\t" + other.Scalar("SELECT DatabaseID FROM [Version]") + "\tChurch.mdb", Win(other.Path), Win(otherZip)));
            using (ZipFile zip = ZipFile.Read(otherZip)) Assert.Equal("Church.mdb", zip.EntryFileNames.Single());
            // With only a label passed, a DB*.zip holding Church.mdb is expected in other's
            // folder, the database the call before zipped.
            Assert.True(new VelroLor().ZipUpDatabase_ReplacingCompPlusProgram("Weekly"));
            using (ZipFile zip = ZipFile.Read(Directory.GetFiles(other.Folder, "DB*.zip").Single())) Assert.Equal("Church.mdb", zip.EntryFileNames.Single());
            string asked = null;
            // The open dialog is pointed at other.zip, and the question that follows is answered
            // No.
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoSelectFileDuringRestoreDB").Checked = true;
                FormDriver.Click(f, "btnRestoreDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, open => Choose(open, Win(other.Folder), "Open", "other.zip"), question => { asked = question.Text; FormDriver.Answer(question, "No"); });
            // The question is titled "Different zip file", and after No the current database still
            // has no people.
            Assert.Equal("Different zip file", asked);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Person")));
        }
    }

    /// <summary>
    /// The folder browser: typing a path lists its contents, "&lt;Up one level&gt;" moves to the
    /// parent, and "&lt;Make a new folder here&gt;" asks for a path and creates it.
    /// </summary>
    [Fact]
    public void DrivesAndFoldersAreBrowsedAFolderIsMadeAndItsBackupFilesListed()
    {
        using (TestDb db = new TestDb())
        {
            string backups = Backups(db);
            // An empty zip in the database folder, which the file listing should show once the
            // browser moves up there.
            File.WriteAllText(Path.Combine(db.Folder, "old.zip"), "");
            // A subfolder, so the path list is expected to show it after its two fixed entries.
            Directory.CreateDirectory(Path.Combine(backups, "sub"));
            string[] listed = null, files = null, afterUp = null;
            string made = null;
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                ListBox path = FormDriver.Find<ListBox>(f, "lbxPath");
                // Setting the text alone fills lbxPath; no button is pressed.
                FormDriver.Find<TextBox>(f, "txtEnterURI4BackingUp").Text = Win(backups);
                listed = path.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                path.SelectedIndex = path.Items.IndexOf("<Up one level>");
                // lbxPath_DoubleClick is a private instance handler, so it is found and called by
                // reflection with the list box as sender.
                f.GetType().GetMethod("lbxPath_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { path, EventArgs.Empty });
                afterUp = new[] { FormDriver.Find<Label>(f, "lblPathChosen").Text };
                // Only old.zip is expected here, not the backups folder that sits beside it.
                files = FormDriver.Find<ListBox>(f, "lbxBackupFileListing").Items.Cast<string>().ToArray();
                path.SelectedIndex = path.Items.IndexOf("<Make a new folder here>");
                f.GetType().GetMethod("lbxPath_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { path, EventArgs.Empty });
                made = FormDriver.Find<Label>(f, "lblPathChosen").Text;
                FormDriver.Click(f, "btnCloseBackup");
            }, ask =>
            {
                // The prompt's text box holds a path, and the handler appends "\new" to it. The
                // assertions expect the new folder under the database folder, where the browser
                // stood after moving up.
                TextBox text = FormDriver.Find<TextBox>(ask, "txtText");
                text.Text = text.Text + "\\new";
                FormDriver.Click(ask, "btnOK");
            });
            Assert.Equal(new[] { "<Up one level>", "<Make a new folder here>" }, listed.Take(2).ToArray());
            Assert.Contains(listed, i => i.EndsWith("sub"));
            Assert.Equal(Win(db.Folder), afterUp[0]);
            Assert.Equal(new[] { "old.zip" }, files);
            Assert.Equal(Win(db.Folder) + "\\new", made);
            Assert.True(Directory.Exists(Path.Combine(db.Folder, "new")));
        }
    }

    /// <summary>
    /// Writes a real 4x4 JPEG so the form can load it as an image when it is viewed.
    /// </summary>
    private static void Picture(string file)
    {
        using (var bmp = new System.Drawing.Bitmap(4, 4)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    /// <summary>
    /// On the images tab, one record's photo is restored from a backup, an image is viewed, and
    /// missing or wrong photo pointers are set to the files that exist.
    /// </summary>
    [Fact]
    public void ImagesAreListedViewedRestoredAndTheirPointersFixed()
    {
        using (TestDb db = new TestDb())
        {
            // Three cases for the pointer fix: ann points at her file, bob has no pointer, and cy
            // points at a name with no file.
            int ann = db.AddPerson("Ann", "Smith", "F", true), bob = db.AddPerson("Bob", "Smith", "M", true), cy = db.AddPerson("Cy", "Lee", "M", true);
            db.Exec("UPDATE Person SET PhotoFilename = 'P" + ann + "-PHOTO.JPG' WHERE PersonID = " + ann);
            db.Exec("UPDATE Person SET PhotoFilename = 'wrong.jpg' WHERE PersonID = " + cy);
            string photos = Path.Combine(db.Folder, "Photos", "People");
            Directory.CreateDirectory(photos);
            foreach (int id in new[] { ann, bob, cy }) Picture(Path.Combine(photos, "P" + id + "-PHOTO.JPG"));
            // Kept for comparison with the restored file, since the JPEG bytes come from the
            // encoder rather than from known values.
            byte[] annPicture = File.ReadAllBytes(Path.Combine(photos, "P" + ann + "-PHOTO.JPG"));
            string backups = Backups(db);
            string[] rows = null, summary = new string[1];
            bool viewed = false;
            // Besides the save dialog, a confirmation is answered Yes. The closing message's
            // private string fields are then searched by reflection for the summary that starts
            // "There were".
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 2), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoChoosePhotosLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupPhotos");
                // Deleted after the photo backup, so the restore of the selected record has
                // something to bring back.
                File.Delete(Path.Combine(photos, "P" + ann + "-PHOTO.JPG"));
                // Index 3 is the tab holding the image controls.
                FormDriver.Find<TabControl>(f, "tabControl1").SelectedIndex = 3;
                SubgroupTests.Pick(FormDriver.Find<ComboBox>(f, "cbxImageTable"), "Person");
                ListView lv = FormDriver.Find<ListView>(f, "lvRecordsInSelectedTable");
                FormDriver.Find<RadioButton>(f, "rdoRestoreSelectedFiles").PerformClick();
                // Rows are in PersonID order, as the rows asserted below show, so item 0 is ann's
                // record.
                lv.Items[0].Selected = true;
                FormDriver.Click(f, "btnRestoreImages");
                FormDriver.Find<RadioButton>(f, "rdoViewImage").PerformClick();
                // The selection is cleared and set again so that the change of selection loads the
                // image for viewing.
                lv.SelectedItems.Clear();
                lv.Items[0].Selected = true;
                viewed = FormDriver.Find<PictureBox>(f, "picImage").Image != null;
                // After the fix, each row reads PersonID, the file name it points at, and Yes.
                FormDriver.Find<RadioButton>(f, "rdoFixBrokenPointers").PerformClick();
                rows = lv.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[1].Text + ":" + i.SubItems[2].Text).ToArray();
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save"),
               sure => FormDriver.Answer(sure, "Yes"),
               done => { summary[0] = done.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(done)).FirstOrDefault(t => t != null && t.StartsWith("There were")); FormDriver.Answer(done, "OK"); });
            Assert.Equal(annPicture, File.ReadAllBytes(Path.Combine(photos, "P" + ann + "-PHOTO.JPG")));
            Assert.True(viewed);
            Assert.Equal(new[] { ann + ":P" + ann + "-PHOTO.JPG:Yes", bob + ":P" + bob + "-PHOTO.JPG:Yes", cy + ":P" + cy + "-PHOTO.JPG:Yes" }, rows);
            // bob counts as the record with no pointer and cy as the one with a broken pointer;
            // both now name P<id>-PHOTO.JPG.
            Assert.Equal("There were 1 record with no image pointers and 1 record with broken image pointers that were fixed!", summary[0]);
            Assert.Equal("P" + bob + "-PHOTO.JPG|P" + cy + "-PHOTO.JPG", string.Join("|", db.Rows("SELECT PhotoFilename FROM Person WHERE PersonID IN (" + bob + ", " + cy + ") ORDER BY PersonID").Select(r => r[0])));
        }
    }

    /// <summary>
    /// An unavailable path entry and a save under a changed name each give a message, and the
    /// backup is still written under its own DB name.
    /// </summary>
    [Fact]
    public void ADriveNotAvailableAndARenamedBackupFileGetTheFormsMessages()
    {
        using (TestDb db = new TestDb())
        {
            string backups = Backups(db);
            string zip = FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                ListBox path = FormDriver.Find<ListBox>(f, "lbxPath");
                // An entry ending in " Drive not available" is added by hand and then
                // double-clicked.
                path.Items.Add("Z:\\ Drive not available");
                path.SelectedIndex = path.Items.Count - 1;
                f.GetType().GetMethod("lbxPath_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { path, EventArgs.Empty });
                FormDriver.Find<RadioButton>(f, "rdoChooseDBLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save", "mine.zip"));
            // The two messages come in this order: the unavailable drive first, then the refused
            // renaming.
            Assert.Equal(new[] { "This drive is not available!", "The file name cannot be changed because the program relies on this filename!" }, db.Messages.Take(2).ToArray());
            // "mine.zip" is not written. The backups folder holds a single file, the one whose
            // path the routine returned, and its name starts with "DB".
            Assert.False(File.Exists(Path.Combine(backups, "mine.zip")));
            Assert.Equal(Path.GetFileName(zip.Replace('\\', '/')), Path.GetFileName(Directory.GetFiles(backups).Single()));
            Assert.StartsWith("DB", Path.GetFileName(zip.Replace('\\', '/')));
        }
    }

    /// <summary>
    /// With finance checked out, a restore from the latest backup brings back only the finance
    /// tables and leaves the rest of the database as it is now.
    /// </summary>
    [Fact]
    public void WithFinanceCheckedOutOnlyTheFinanceTablesAreRestored()
    {
        using (TestDb db = new TestDb())
        {
            db.AddPerson("Ann", "Smith", "F", true);
            db.Exec("INSERT INTO Offering (Envelope, Amount) VALUES (100, 25)");
            string backups = Backups(db);
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoChooseDBLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save"));
            db.AddPerson("Bob", "Added", "M", true);
            // Changes made after the backup: one more person and a new amount.
            db.Exec("UPDATE Offering SET Amount = 99");
            string asked = null;
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<CheckBox>(f, "chkCheckOutFinance").Checked = true;
                FormDriver.Find<RadioButton>(f, "rdoRestoreMostRecentBackup").PerformClick();
                FormDriver.Click(f, "btnRestoreDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, finance => { asked = finance.Text; FormDriver.Answer(finance, "Yes"); });
            // The restore first asks in a box titled "Finance Checked Out", which is answered Yes.
            Assert.Equal("Finance Checked Out", asked);
            // The amount is back to 25, so the finance table was restored, while two people
            // remain, so the Person table kept the change made after the backup.
            Assert.Equal(25.0, (double)db.Scalar("SELECT Amount FROM Offering"));
            Assert.Equal(2L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Person")));
        }
    }
}
