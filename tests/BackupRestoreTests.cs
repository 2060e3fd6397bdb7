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

    private static string Backups(TestDb db)
    {
        string dir = Path.Combine(db.Folder, "backups");
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Types the file (a name alone keeps the dialog's own name) in a file dialog and presses its button.</summary>
    private static void Choose(Form dialog, string folder, string button, string file = null)
    {
        ComboBox name = FormDriver.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
        name.Text = folder + "\\" + (file ?? Path.GetFileName(name.Text.Replace('\\', '/')));
        FormDriver.Answer(dialog, button);
    }

    [Fact]
    public void DatabaseAndPhotosAreBackedUpAndRestoredAsTheyWere()
    {
        using (TestDb db = new TestDb())
        {
            int ann = db.AddPerson("Ann", "Smith", "F", true);
            db.Exec("UPDATE Person SET PhotoFilename = 'P" + ann + "-PHOTO.JPG' WHERE PersonID = " + ann);
            string photos = Path.Combine(db.Folder, "Photos", "People"), photo = Path.Combine(photos, "P" + ann + "-PHOTO.JPG");
            Directory.CreateDirectory(photos);
            byte[] picture = new byte[] { 1, 2, 3, 4, 5 };
            File.WriteAllBytes(photo, picture);
            string backups = Backups(db);
            string guid = (string)db.Scalar("SELECT DatabaseID FROM [Version]");

            string dbZip = FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoChooseDBLocationDuringBackup").Checked = true;
                FormDriver.Click(f, "btnBackupDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, dialog => Choose(dialog, Win(backups), "Save"));
            Assert.StartsWith(Win(backups), dbZip);
            Assert.Contains(guid, dbZip);
            using (ZipFile zip = ZipFile.Read(dbZip.Replace('\\', '/')))
            {
                Assert.Equal(guid, zip.Comment.Split('\t')[4]);
                Assert.Equal(new[] { "Church.mdb" }, zip.EntryFileNames.ToArray());
            }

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
            using (ZipFile zip = ZipFile.Read(photoZip.Replace('\\', '/')))
                Assert.Equal(new[] { "Photos/People/P" + ann + "-PHOTO.JPG" }, zip.EntryFileNames.ToArray());

            db.AddPerson("Bob", "Added", "M", true);
            File.Delete(photo);
            string[] calendar = null;
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                calendar = FormDriver.Find<MonthCalendar>(f, "monthCalendar4DB").BoldedDates.Select(d => d.ToString("yyyy-MM-dd")).ToArray();
                FormDriver.Find<RadioButton>(f, "rdoRestoreMostRecentBackup").PerformClick();
                FormDriver.Click(f, "btnRestoreDB");
            });
            Assert.Equal(new[] { DateTime.Today.ToString("yyyy-MM-dd") }, calendar);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Person")));

            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 2), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoListBoxShownByAllPhoto").Checked = true;
                FormDriver.Find<ListBox>(f, "lbxPreviousPhotosBackupsChosenFromCalendar").SelectedIndex = 0;
                FormDriver.Click(f, "btnRestorePhotos");
                FormDriver.Click(f, "btnCloseBackup");
            });
            Assert.Equal(picture, File.ReadAllBytes(photo));
            Assert.Contains("Restored from", File.ReadAllText(Path.Combine(db.Folder, "RestorationHistory.txt")));
        }
    }

    [Fact]
    public void ABackupOfAnotherDatabaseIsRefusedUnlessTheUserAgrees()
    {
        using (TestDb db = new TestDb())
        using (TestDb other = new TestDb())
        {
            other.AddPerson("Zed", "Other", "M", true);
            string otherZip = Path.Combine(other.Folder, "other.zip");
            Assert.True(new VelroLor().ZipUpDatabase_ReplacingCompPlusProgram("Database\tnow\tADMIN\tPC\t" + other.Scalar("SELECT DatabaseID FROM [Version]") + "\tChurch.mdb", Win(other.Path), Win(otherZip)));
            using (ZipFile zip = ZipFile.Read(otherZip)) Assert.Equal("Church.mdb", zip.EntryFileNames.Single());
            string asked = null;
            FormDriver.Run(() => new VelroLor().BackUpRoutineForSS("ADMIN", Win(db.Path), "", 0, 1), f =>
            {
                FormDriver.Find<RadioButton>(f, "rdoSelectFileDuringRestoreDB").Checked = true;
                FormDriver.Click(f, "btnRestoreDB");
                FormDriver.Click(f, "btnCloseBackup");
            }, open => Choose(open, Win(other.Folder), "Open", "other.zip"), question => { asked = question.Text; FormDriver.Answer(question, "No"); });
            Assert.Equal("Different zip file", asked);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Person")));
        }
    }
}
