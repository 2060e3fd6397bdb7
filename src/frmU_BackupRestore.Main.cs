/*
 * A Windows Forms dialog that saves the Access database file, or the image files found in the
 * photo folders beside it, into one zip named from the local date, time and database GUID, and
 * restores from such zips. The constructor builds the connection string, reads the tab-separated
 * backup history, totals the image sizes and scans the image folders. Those caches
 * (mdctPreviousBackupInfo, mdctImageDictionary, mdctImagesOnDrive) then feed the backup, restore
 * and image-list handlers. Each backup appends a history line and reloads it, so the calendars,
 * combos and most-recent labels always follow the file. Every restore goes through
 * UnzipFileAndExtractEntities, which writes the database, the Finance tables or images and appends
 * to a separate restore log.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;

namespace BririMex
{
    /// <summary>The database folder and GUID of the database the backup form works on.</summary>
    internal class EnvironmentVariableValues
    {
        /// <summary>
        /// Set in the constructor from the database path; the history file, the restore log and the
        /// image folders are all combined onto this folder.
        /// </summary>
        public string SSDatabasePath { get; set; } = string.Empty;
        /// <summary>
        /// Used in backup file names, in the zip comment, as the zip password when encryption is
        /// on, and as the password set on every zip a restore reads.
        /// </summary>
        public string SSDataBaseGuidID { get; set; } = string.Empty;
    }

    /// <summary>A drive of the drive list, with its share name when it has one.</summary>
    internal class DriveSpaceInfo
    {
        public string sUNC = string.Empty;
    }

    /// <summary>One backup of the history that the calendar and the lists show.</summary>
    internal class PreviousBackupInfo
    {
        /// <summary>
        /// Filled from a history line: field 0 is the name, 1 the full zip path, 3 the category and
        /// 4 the user.
        /// </summary>
        public string BackupName, BackupFullName, BackupCategory, UserID;
        /// <summary>
        /// Parsed from field 2 with the "s" sortable pattern in invariant culture, the same pattern
        /// RecordBackup writes.
        /// </summary>
        public DateTime BackupDateAndTime;
    }

    /// <summary>An image file found in an image folder.</summary>
    internal class ImagesOnDriveInfoClass
    {
        public string SFullPathToImage { get; set; }
        /// <summary>
        /// True when mdctImageDictionary held the upper-case file name at the moment of the folder
        /// scan; it is not updated later.
        /// </summary>
        public bool BImageInDatabase { get; set; }
    }

    /// <summary>
    /// Backs up the database or the photos into a date-named zip in a chosen location, and
    /// restores them: the database (1), the images only (2) or the Finance part only (7).
    /// mbytViewingOption 1 works on the database, 2 on the photos.
    /// </summary>
    public partial class frmU_BackupRestore : Form
    {
        private const string MAKE_DIRECTORY = "<Make a new folder here>";
        private const string GO_UP_ONE_DIRECTORY = "<Up one level>";
        private const string DRIVE_NOT_AVAILABLE_MESSAGE = "Drive not available";
        /// <summary>
        /// Appended to in the database folder after each restore, in ASCII, one header line and one
        /// tab-indented line per restored item.
        /// </summary>
        private const string RESTORATION_HISTORY_FILE = "RestorationHistory.txt";
        private const string MESSAGE_FOR_COMBO_BOX_PROMPT = "<Choose a previous location>";
        private const string CATEGORY_DATABASE = "Database";
        private const string CATEGORY_PHOTOS = "Photos";
        /// <summary>Tables restored by a Finance-only restore (option 7).</summary>
        private static readonly string[] FINANCE_TABLES = { "Contributor", "Contribution", "ContributorSummary", "recurrent_offering", "Pledge", "Offering", "ContributionFund" };

        private readonly GeneralProceduresClass gpcCls = new GeneralProceduresClass();
        private readonly EnvironmentVariableValues clsEnvironmentVariableValues = new EnvironmentVariableValues();
        /// <summary>
        /// Keyed by DriveInfo.Name, the drive root such as "C:\", with one empty entry per drive.
        /// </summary>
        private Dictionary<string, DriveSpaceInfo> mdctDriveInfo = new Dictionary<string, DriveSpaceInfo>();
        private readonly Dictionary<string, FileInfo> mdctLookingForBackupFiles = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Keyed by the 1-based line number in the history file; lines that lack exactly five
        /// fields get no entry, which leaves gaps in the keys.
        /// </summary>
        private readonly Dictionary<int, PreviousBackupInfo> mdctPreviousBackupInfo = new Dictionary<int, PreviousBackupInfo>();
        /// <summary>
        /// Keyed by the upper-case file name alone, so when both image folders hold the same name,
        /// the folder scanned later (Household) replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, ImagesOnDriveInfoClass> mdctImagesOnDrive = new Dictionary<string, ImagesOnDriveInfoClass>();
        /// <summary>Image pointers found in the database, upper case, with the size of their file.</summary>
        private readonly Dictionary<string, long> mdctImageDictionary = new Dictionary<string, long>();
        private string mstrStartingLocation = string.Empty;
        private readonly string mstrBackUpExtension = ".zip";
        private string mstrServerShareEntryValue = string.Empty;
        /// <summary>
        /// Null until CreateNameFromDate stores a name; btnBackup_Click clears it after a
        /// successful backup so the next one gets a fresh time stamp.
        /// </summary>
        private string mstrStoredBackupName;
        /// <summary>
        /// Only 1 (database) or 2 (photos) after the constructor.
        /// </summary>
        private byte mbytViewingOption;
        private byte mbytComparisonBetweenBackupAndCurrentDatabase;
        /// <summary>Columns: 0 the table, 1 the pointer field, 2 the image folder and 3 the ID field.</summary>
        private readonly string[,] mstrTablesWithImagesToZipUp = { { "Person", "PhotoFilename", "Photos\\People", "PersonID" }, { "Household", "PhotoFilename", "Photos\\Households", "HouseID" } };
        /// <summary>
        /// Each query returns the ID first and the pointer second, in the same row order as
        /// mstrTablesWithImagesToZipUp.
        /// </summary>
        private readonly string[] mstrTableSQLCommandsForExaimingMissingOrBrknPtrs = { "SELECT PersonID, PhotoFilename FROM Person", "SELECT HouseID, PhotoFilename FROM Household" };
        private readonly string[] mstrInitialFileNameCharacters = { "P", "H" };
        private OleDbConnection mcnn;
        /// <summary>
        /// Set after a full database restore has overwritten the open database file.
        /// </summary>
        private bool mbExitProgram;
        private readonly string mstrUserID, mstrDBPathAndName, mstrConnectionString;
        /// <summary>
        /// When true, backups are zipped with the database GUID as password.
        /// </summary>
        private readonly bool mbolEncryptFile;

        /// <summary>The last backup file this form made, or "".</summary>
        public string LastBackupFile { get; private set; } = string.Empty;

        public frmU_BackupRestore(string strUser, string strDBPathAndName, byte bytViewingOption, bool bolHideFinance = false, bool bolEncryptFile = false)
        {
            InitializeComponent();
            mstrUserID = strUser;
            mstrDBPathAndName = strDBPathAndName;
            // Any value other than 2 becomes 1; for example, 7 opens the form in database mode.
            mbytViewingOption = bytViewingOption == 2 ? (byte)2 : (byte)1;
            mbolEncryptFile = bolEncryptFile;
            // The connection string is built before anything that reads the database runs.
            mstrConnectionString = Temp_Class.BuildAccessMDBConnectionString(strDBPathAndName);
            mcnn = new OleDbConnection(mstrConnectionString);
            clsEnvironmentVariableValues.SSDatabasePath = gpcCls.CombineOrSplitApartPaths(strDBPathAndName);
            clsEnvironmentVariableValues.SSDataBaseGuidID = new Temp_Class(strDBPathAndName).DatabaseGuid;
            chkCheckOutFinance.Visible = !bolHideFinance;
            tabControl1.SelectedTab = mbytViewingOption == 1 ? tabDatabase : tabPhotos;
            // The table names are added in array order, so the combo's SelectedIndex is a row
            // index of mstrTablesWithImagesToZipUp.
            for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++) cbxImageTable.Items.Add(mstrTablesWithImagesToZipUp[i, 0]);
            mdctDriveInfo = GetDriveFreeSpaceAndURIinfo();
            LoadBackupHistory();
            // The database size in bytes with group separators, for example 1234567 becomes
            // "1,234,567"; DetermineLocationsForBackUpOperation removes the commas before it
            // compares sizes.
            lblSpaceRequired.Text = new FileInfo(strDBPathAndName).Length.ToString("#,##0");
            lblSpaceRequiredForPhotosBackup.Text = RetrieveImageNamesFromDatabase(0, 0).ToString("#,##0");
            lblSpaceRequiredLabelOnDriveInfoTab.Text = mbytViewingOption == 1 ? lblSpaceRequired.Text : lblSpaceRequiredForPhotosBackup.Text;
            // Runs after the image sizes are totalled, so BImageInDatabase is read from
            // mdctImageDictionary as it stands at this point.
            FillDictionaryWithAllImagesOnDrive();
            // An empty string asks for the starting listing of the location list box.
            SetUpListBoxForLocation(string.Empty);
        }

        #region Backup history
        /// <summary>Reads the history, fills the last and previous locations, the most recent files and the calendars.</summary>
        private void LoadBackupHistory()
        {
            // rdoPreviousLocation_CheckedChanged reads both combos' selections, so it is kept
            // off while they are refilled.
            cbxDBPreviousLocation.SelectedIndexChanged -= rdoPreviousLocation_CheckedChanged;
            // rdoPreviousLocation_CheckedChanged reads both combos' selections, so both are
            // detached while they are refilled and reattached at the end.
            cbxPhotosPreviousLocation.SelectedIndexChanged -= rdoPreviousLocation_CheckedChanged;
            // Cleared so that a reload after RecordBackup does not keep stale entries.
            mdctPreviousBackupInfo.Clear();
            string strHistory = HistoryFile();
            // A missing history file gives no lines, which empties the labels, combos and calendar
            // bolding below.
            string[] lines = File.Exists(strHistory) ? File.ReadAllLines(strHistory) : new string[0];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                // Lines with another field count are skipped; a five-field line whose date does
                // not match "s" throws FormatException out of this method.
                if (f.Length == 5)
                    mdctPreviousBackupInfo[i + 1] = new PreviousBackupInfo { BackupName = f[0], BackupFullName = f[1], BackupDateAndTime = DateTime.ParseExact(f[2], "s", System.Globalization.CultureInfo.InvariantCulture), BackupCategory = f[3], UserID = f[4] };
            }
            // Two passes: database backups first, then photo backups, each filling its own tab's
            // controls.
            foreach (bool bDatabase in new[] { true, false })
            {
                var backups = mdctPreviousBackupInfo.Values.Where(b => b.BackupCategory == (bDatabase ? CATEGORY_DATABASE : CATEGORY_PHOTOS)).ToList();
                // Entries are only ever added in file order, so the last one enumerated is taken
                // as the most recent line of that category.
                PreviousBackupInfo last = backups.LastOrDefault();
                (bDatabase ? txtLastDBBackedUpLocation : txtLastPhotosBackedUpLocation).Text = last == null ? string.Empty : gpcCls.CombineOrSplitApartPaths(last.BackupFullName);
                (bDatabase ? lblMostRecentDBBackupFilename : lblMostRecentPhotoBackupFilename).Text = last == null ? string.Empty : last.BackupFullName;
                ComboBox cbx = bDatabase ? cbxDBPreviousLocation : cbxPhotosPreviousLocation;
                cbx.Items.Clear();
                // The prompt sits at index 0, ahead of the distinct folders of that category's
                // backups.
                cbx.Items.Add(MESSAGE_FOR_COMBO_BOX_PROMPT);
                foreach (string strFolder in backups.Select(b => gpcCls.CombineOrSplitApartPaths(b.BackupFullName)).Distinct()) cbx.Items.Add(strFolder);
                // Selecting index 0 fires nothing here because the handler is still detached.
                cbx.SelectedIndex = 0;
                (bDatabase ? monthCalendar4DB : monthCalendar4Photos).BoldedDates = backups.Select(b => b.BackupDateAndTime.Date).ToArray();
            }
            cbxDBPreviousLocation.SelectedIndexChanged += rdoPreviousLocation_CheckedChanged;
            cbxPhotosPreviousLocation.SelectedIndexChanged += rdoPreviousLocation_CheckedChanged;
        }

        /// <summary>
        /// The backup history: a text file beside the database (name, file, time, category and
        /// user, tab-separated), so that restoring an older database keeps the record of backups.
        /// </summary>
        private string HistoryFile()
        {
            return gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, "BackupHistory.txt");
        }

        private void RecordBackup(string strZipFile, string strCategory)
        {
            // The appended line holds the zip's file name, the full path, the current local time
            // in "s" format, the category and the user ("" when null), separated by tabs.
            File.AppendAllText(HistoryFile(), string.Join("\t", gpcCls.CombineOrSplitApartPaths(strZipFile, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART),
                strZipFile, DateTime.Now.ToString("s"), strCategory, mstrUserID ?? string.Empty) + Environment.NewLine);
            // Reloaded so the new backup appears at once as the most recent entry and in the
            // calendar.
            LoadBackupHistory();
        }

        private void FillInListBoxOfBackUpFiles(DateRangeEventArgs backupInfoDaterange, ListBox lbxFileToPopulateWithBackupListing)
        {
            lbxFileToPopulateWithBackupListing.Items.Clear();
            // The category comes from the current viewing option, not from which list box is being
            // filled.
            string strCategory = mbytViewingOption == 1 ? CATEGORY_DATABASE : CATEGORY_PHOTOS;
            foreach (PreviousBackupInfo b in mdctPreviousBackupInfo.Values)
                if (b.BackupCategory == strCategory && b.BackupDateAndTime.Date >= backupInfoDaterange.Start.Date && b.BackupDateAndTime.Date <= backupInfoDaterange.End.Date)
                    lbxFileToPopulateWithBackupListing.Items.Add(b.BackupFullName);
        }

        private void lbxPreviousBackups_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lbx = (ListBox)sender;
            // A cleared selection leaves the restore source label unchanged.
            if (lbx.SelectedItem == null) return;
            (lbx == lbxPreviousDBBackupsChosenFromCalendar ? lblLastDBBackupDestination : lblLastPhotosBackupDestination).Text = lbx.SelectedItem.ToString();
        }
        #endregion

        #region Names and locations
        /// <summary>
        /// The date-based backup name, which holds the database GUID: DB or PH, the date and time,
        /// then the GUID. With bolStorePermenantly the first name made is kept for the form's life.
        /// </summary>
        private string CreateNameFromDate(string strExtension, bool bolStorePermenantly = false)
        {
            // With the stored name kept, repeated drive-tab backups that have not yet succeeded
            // reuse the same time stamp.
            if (bolStorePermenantly && mstrStoredBackupName != null) return mstrStoredBackupName;
            // The prefix is "DB" in database mode and "PH" in photos mode.
            string strName = BackupFileName(mbytViewingOption == 1 ? "DB" : "PH", clsEnvironmentVariableValues.SSDataBaseGuidID, strExtension);
            if (bolStorePermenantly) mstrStoredBackupName = strName;
            return strName;
        }

        internal static string BackupFileName(string strPrefix, string strGuid, string strExtension)
        {
            // The result is prefix + local yyyyMMdd-HHmmss + "-" + GUID + extension; two calls
            // within the same second give the same name.
            return strPrefix + DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + strGuid + strExtension;
        }

        private Dictionary<string, DriveSpaceInfo> GetDriveFreeSpaceAndURIinfo()
        {
            Dictionary<string, DriveSpaceInfo> dct = new Dictionary<string, DriveSpaceInfo>();
            foreach (DriveInfo di in DriveInfo.GetDrives()) dct[di.Name] = new DriveSpaceInfo();
            return dct;
        }

        /// <summary>Free bytes of the drive that holds the path; -1 when none does.</summary>
        private long GetAvailableSpaceOnSharedDrive(string strPath)
        {
            try
            {
                // Backslashes become the platform separator, and GetFullPath resolves a relative
                // path against the current directory.
                string strFull = Path.GetFullPath(strPath.Replace('\\', Path.DirectorySeparatorChar));
                // Among the ready drives whose root prefixes the path, the longest root wins, so a
                // drive mounted in a folder beats the drive that contains that folder.
                DriveInfo drive = DriveInfo.GetDrives().Where(d => d.IsReady && strFull.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(d => d.RootDirectory.FullName.Length).FirstOrDefault();
                return drive == null ? -1 : drive.AvailableFreeSpace;
            }
            catch (Exception)
            {
                // Any failure while resolving the path or reading the drives gives -1, the same
                // value as "no drive found".
                return -1;
            }
        }

        private void GetDriveInfo(string strDriveRoot)
        {
            // The -1 from an unresolved path is passed on to the colour and size display
            // unchanged.
            SetSpaceAvailableColorAndSizeAvailable(GetAvailableSpaceOnSharedDrive(strDriveRoot), lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);
        }

        /// <summary>
        /// Checks the folder of the backup file chosen for the current mode: it must exist and have
        /// more free space than spaceRequiredText. The free space is shown in green, or yellow when
        /// it is too little.
        /// </summary>
        private bool DetermineLocationsForBackUpOperation(int intNotUsed1, int intNotUsed2, string spaceRequiredText)
        {
            // The zip path label of the current mode decides the folder; the intNotUsed parameters
            // play no part.
            string strZip = (mbytViewingOption == 1 ? lblZipFileName4DB : lblZipFileName4Photos).Text;
            Label lblFree = mbytViewingOption == 1 ? lblDiskSpaceFree : lblDiskSpaceFree4Photos;
            Label lblFreeMB = mbytViewingOption == 1 ? lblDiskSpaceFree_MB : lblDiskSpaceFree4Photos_MB;
            string strFolder = strZip.Length == 0 ? string.Empty : gpcCls.CombineOrSplitApartPaths(strZip);
            // An empty path or a missing folder shows "Unknown" in both labels and refuses the
            // backup.
            if (strFolder.Length == 0 || !Directory.Exists(strFolder))
            {
                lblFree.Text = "Unknown";
                lblFreeMB.Text = "Unknown";
                return false;
            }
            long lngFree = GetAvailableSpaceOnSharedDrive(strFolder);
            SetSpaceAvailableColorAndSizeAvailable(lngFree, mbytViewingOption == 1 ? lblSpaceRequired : lblSpaceRequiredForPhotosBackup, lblFree);
            // For example, 3221225472 free bytes divided by 1048576 gives "3,072 MB"; the division
            // drops the remainder.
            lblFreeMB.Text = (lngFree / 1048576).ToString("#,##0") + " MB";
            // The check is strictly greater: with "5,000,000" required and exactly 5000000 bytes
            // free, the backup is refused.
            return lngFree > Convert.ToInt64(spaceRequiredText.Replace(",", ""));
        }

        private string FindFileToOpen(string strFilter)
        {
            // Cancelling the dialog returns "", so callers must treat an empty string as no file
            // chosen.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = strFilter, Title = "Select the backup file to restore" })
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : string.Empty;
        }
        #endregion

        #region Backing up
        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
                Label lblZip = mbytViewingOption == 1 ? lblZipFileName4DB : lblZipFileName4Photos;
                Label lblRequired = mbytViewingOption == 1 ? lblSpaceRequired : lblSpaceRequiredForPhotosBackup;
                // Only the drive-tab button builds the path, from the chosen starting location and
                // the stored date name; other buttons use the label as it stands.
                if (sender == btnBackupFromDriveInfoTab)
                    lblZip.Text = gpcCls.CombineOrSplitApartPaths(mstrStartingLocation, CreateNameFromDate(mstrBackUpExtension, bolStorePermenantly: true));
                bool bChooseNow = mbytViewingOption == 1 ? rdoChooseDBLocationDuringBackup.Checked : rdoChoosePhotosLocationDuringBackup.Checked;
                // When the location is chosen during the backup, the save dialog alone decides
                // readiness and the free-space check is not run.
                bool bReady = bChooseNow ? PickFileFromTheSaveFileDialogWindow() : DetermineLocationsForBackUpOperation(0, 0, lblRequired.Text);
                if (!bReady)
                {
                    if (!bChooseNow) SS_UI.DisplayMsg("Please choose a backup location that exists and has enough free space.", SS_UI.Msg_Problem);
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The zip comment fields are the category, the local time, the user, the machine,
                // the database GUID and the database file name, separated by tabs.
                string strComment = string.Join("\t", mbytViewingOption == 1 ? CATEGORY_DATABASE : CATEGORY_PHOTOS, DateTime.Now.ToString("s"), mstrUserID, Environment.MachineName,
                    clsEnvironmentVariableValues.SSDataBaseGuidID, gpcCls.CombineOrSplitApartPaths(mstrDBPathAndName, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART));
                List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
                // In database mode the zip holds one entry, named by the file name alone.
                if (mbytViewingOption == 1)
                    files.Add(new KeyValuePair<string, string>(mstrDBPathAndName, gpcCls.CombineOrSplitApartPaths(mstrDBPathAndName, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART)));
                else
                    foreach (ImagesOnDriveInfoClass img in mdctImagesOnDrive.Values)
                        files.Add(new KeyValuePair<string, string>(img.SFullPathToImage, ImageEntryName(img.SFullPathToImage)));
                // The password is the database GUID only when encryption was asked for; otherwise
                // null leaves the entries unencrypted.
                ZipFiles(lblZip.Text, strComment, files, mbolEncryptFile ? clsEnvironmentVariableValues.SSDataBaseGuidID : null);
                LastBackupFile = lblZip.Text;
                RecordBackup(lblZip.Text, mbytViewingOption == 1 ? CATEGORY_DATABASE : CATEGORY_PHOTOS);
                // Cleared only after success, so a failed attempt keeps the same stored name for a
                // retry.
                mstrStoredBackupName = null;
                SS_UI.DisplayInfoMsg("The backup was saved in " + LastBackupFile + ".", "Backup finished");
            }
            catch (Exception ex)
            {
                string strAppInfo = string.Empty;
                // Any failure, including a failure writing the zip, is handed to the shared error
                // handler and no history line is written.
                SS_UI.ProcessErrorDotNet(ref strAppInfo, this, ex, string.Empty, "frmU_BackupRestore", "btnBackup_Click");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>An image's entry in the photos zip: its folder under the database folder, then its name.</summary>
        private string ImageEntryName(string strFullPath)
        {
            string strFolder = gpcCls.CombineOrSplitApartPaths(strFullPath);
            // The folder is matched case-insensitively against the end of each table's image
            // folder; for example, a file in ...\Photos\People becomes
            // "Photos/People/P42-PHOTO.JPG".
            for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++)
                if (strFolder.ToUpper().EndsWith(mstrTablesWithImagesToZipUp[i, 2].ToUpper()))
                    return mstrTablesWithImagesToZipUp[i, 2].Replace('\\', '/') + "/" + gpcCls.CombineOrSplitApartPaths(strFullPath, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART);
            // Files in other folders get their bare name, so a restore writes them straight into
            // the database folder.
            return gpcCls.CombineOrSplitApartPaths(strFullPath, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART);
        }

        /// <summary>Writes the zip: each file under its entry name, the comment, and a password when given.</summary>
        internal static void ZipFiles(string strZipFile, string strComment, IEnumerable<KeyValuePair<string, string>> files, string strPassword)
        {
            using (ZipFile zip = new ZipFile())
            {
                // A null or empty password leaves the zip unencrypted.
                if (!string.IsNullOrEmpty(strPassword)) zip.Password = strPassword;
                foreach (KeyValuePair<string, string> f in files)
                {
                    // Each file is read whole into memory and added under its entry name from the
                    // pair's Value.
                    ZipEntry entry = zip.AddEntry(f.Value, File.ReadAllBytes(f.Key));
                    // The entry keeps the file's last write time rather than the time of the
                    // backup.
                    entry.LastModified = File.GetLastWriteTime(f.Key);
                }
                zip.Comment = strComment;
                zip.Save(strZipFile);
            }
        }
        #endregion

        #region Restoring
        private void btnRestore_Click(object sender, EventArgs e)
        {
            Label lbl = sender == btnRestoreDB ? lblLastDBBackupDestination : lblLastPhotosBackupDestination;
            // The filter offers "*.zip" first and all files second; option 1 comes from the
            // database tab's button and 2 from the other.
            StartRestoreProcess(lbl, sender == btnRestoreDB ? (byte)1 : (byte)2, "Backup Files(" + mstrBackUpExtension + ")|*" + mstrBackUpExtension + "|All Files(*.*)|*.*");
        }

        private string RetrieveCommentsFromZipFile(RichTextBox rtbx, string strZipFile)
        {
            using (ZipFile zip = ZipFile.Read(strZipFile))
            {
                // A zip without a comment shows "" in the box, and that text is also returned.
                rtbx.Text = zip.Comment ?? string.Empty;
                return rtbx.Text;
            }
        }

        /// <summary>
        /// Restores from the zip: 1 the database file, 2 the images (all, those missing or
        /// different, or strSingleImage), 7 only the Finance tables of the database. A database
        /// restore ends the form, as the program must open the restored database again.
        /// </summary>
        private void UnzipFileAndExtractEntities(byte bytCode, string strSingleImage, string strZipFile, string strNotUsed)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<string> lstRestored = new List<string>();
                using (ZipFile zip = ZipFile.Read(strZipFile))
                {
                    // The GUID is set as the password whether or not the zip was encrypted.
                    zip.Password = clsEnvironmentVariableValues.SSDataBaseGuidID;
                    if (bytCode == 2)
                    {
                        // Directory entries are skipped, and only file entries are restored.
                        foreach (ZipEntry entry in zip.Entries.Where(en => !en.IsDirectory))
                        {
                            string strName = Path.GetFileName(entry.FileName);
                            // With a single image asked for, every entry whose bare file name
                            // differs, compared case-insensitively, is skipped.
                            if (strSingleImage != null && !strName.Equals(strSingleImage, StringComparison.OrdinalIgnoreCase)) continue;
                            // The target is the database folder joined with the entry path, with
                            // slashes turned back into backslashes, which mirrors ImageEntryName.
                            string strTarget = gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, entry.FileName.Replace('/', '\\'));
                            ImagesOnDriveInfoClass onDisk;
                            // With "missing and different" chosen, an image already on disk is
                            // hashed against the entry's bytes; the entry is skipped when the two
                            // hash strings match.
                            if (strSingleImage == null && rdoRestoreMissingAndDifferentImages.Checked && mdctImagesOnDrive.TryGetValue(strName.ToUpper(), out onDisk))
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    entry.Extract(ms);
                                    if (Temp_Class.RetrieveHashValue(null, false, ms.ToArray(), "MD5") == new VelroLor().GetHashValueForFile(onDisk.SFullPathToImage)) continue;
                                }
                            }
                            // The target folder is created first so an image folder deleted since
                            // the backup is rebuilt.
                            Directory.CreateDirectory(gpcCls.CombineOrSplitApartPaths(strTarget));
                            // File.Create replaces an existing file of the same name.
                            using (FileStream fs = File.Create(strTarget)) entry.Extract(fs);
                            lstRestored.Add(strTarget);
                        }
                        // The folder cache is rebuilt so later lookups and the Yes/No column see
                        // the restored files.
                        FillDictionaryWithAllImagesOnDrive();
                    }
                    else
                    {
                        // First throws when the zip has no .mdb entry; the catch below reports it
                        // and nothing is changed.
                        ZipEntry entry = zip.Entries.First(en => en.FileName.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase));
                        // A GUID-based name in the temp folder keeps the extracted copy from
                        // colliding with other files.
                        string strTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
                        using (FileStream fs = File.Create(strTemp)) entry.Extract(fs);
                        if (bytCode == 7) RestoreFinanceTables(strTemp);
                        else
                        {
                            // File.Delete does not throw when a side file is absent; the database
                            // is then overwritten in place.
                            foreach (string strSide in new[] { "-wal", "-shm" }) File.Delete(mstrDBPathAndName + strSide);
                            File.Copy(strTemp, mstrDBPathAndName, true);
                            mbExitProgram = true;
                        }
                        // The temporary copy is deleted for both options, after the Finance copy
                        // or the file copy has used it.
                        File.Delete(strTemp);
                        lstRestored.Add(bytCode == 7 ? "Finance tables of " + mstrDBPathAndName : mstrDBPathAndName);
                    }
                }
                // The log line is appended beside the database, and it is written only when the
                // restore got this far without an exception.
                using (StreamWriter fsFile = new StreamWriter(gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, RESTORATION_HISTORY_FILE), true, System.Text.Encoding.ASCII))
                {
                    fsFile.WriteLine("Restored from " + strZipFile + " (option " + bytCode + ") at " + DateTime.Now.ToString() + " by " + mstrUserID);
                    foreach (string s in lstRestored) fsFile.WriteLine("\t" + s);
                }
                // For option 2 the count is the number of image files written; for the other
                // options it is one.
                SS_UI.DisplayInfoMsg(lstRestored.Count + " item(s) restored from " + strZipFile + ".", "Restore finished");
            }
            catch (Exception ex)
            {
                string strAppInfo = string.Empty;
                SS_UI.ProcessErrorDotNet(ref strAppInfo, this, ex, string.Empty, "frmU_BackupRestore", "UnzipFileAndExtractEntities");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Replaces the rows of the Finance tables with those of the backup's database.</summary>
        private void RestoreFinanceTables(string strBackupDatabase)
        {
            using (OleDbConnection cnnFrom = new OleDbConnection(Temp_Class.BuildAccessMDBConnectionString(strBackupDatabase)))
            using (OleDbConnection cnnTo = new OleDbConnection(mstrConnectionString))
            {
                cnnFrom.Open();
                cnnTo.Open();
                // Each table is emptied in the current database, then refilled from the backup, in
                // FINANCE_TABLES order.
                foreach (string strTable in FINANCE_TABLES)
                {
                    new OleDbCommand("DELETE FROM " + strTable + ";", cnnTo).ExecuteNonQuery();
                    using (OleDbDataReader rdr = new OleDbCommand("SELECT * FROM " + strTable + ";", cnnFrom).ExecuteReader())
                    {
                        // The column names come from the backup's table, so the current table must
                        // have the same columns.
                        string[] columns = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).ToArray();
                        // For a table with columns A and B this gives "INSERT INTO T ([A], [B])
                        // VALUES (?, ?);".
                        string strInsert = "INSERT INTO " + strTable + " (" + string.Join(", ", columns.Select(c => "[" + c + "]")) + ") VALUES (" + string.Join(", ", columns.Select(c => "?")) + ");";
                        while (rdr.Read())
                            using (OleDbCommand cmd = new OleDbCommand(strInsert, cnnTo))
                            {
                                // OleDb binds "?" markers by position, so the order of the
                                // parameters, not their names, decides which column gets each
                                // value.
                                for (int i = 0; i < columns.Length; i++) cmd.Parameters.AddWithValue("@" + columns[i], rdr[i]);
                                cmd.ExecuteNonQuery();
                            }
                    }
                }
            }
        }

        private void btnCloseBackup_Click(object sender, EventArgs e)
        {
            // The form closes with OK, so the caller receives OK after both backups and restores.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Images
        /// <summary>The part of an image name that every table's images end with.</summary>
        private string GetKeyFromFileName(int intTableIndex)
        {
            return "PHOTO.JPG";
        }

        /// <summary>With intWhat 1, the record ID that an image's file name carries after its prefix, as in P42-PHOTO.JPG.</summary>
        private string FileNamePointerResourceForImagesAndAttachments(int intWhat, int intNotUsed, string strFileName)
        {
            // Leading letters are skipped and the digits that follow are kept, for example
            // "P42-PHOTO.JPG" gives "42"; a name with no digits after its letters gives "".
            string strDigits = new string(strFileName.SkipWhile(char.IsLetter).TakeWhile(char.IsDigit).ToArray());
            return intWhat == 1 ? strDigits : strFileName;
        }

        private OleDbDataReader GetData(string strSQL, OleDbConnection cnn, ref bool bGoodSQLCommand)
        {
            try
            {
                // The reader stays open on the caller's connection, and the caller must dispose
                // it.
                OleDbDataReader rdr = new OleDbCommand(strSQL, cnn).ExecuteReader();
                // A query with no rows also gives false, so the callers' read loops stop before
                // the first Read.
                bGoodSQLCommand = rdr.HasRows;
                return rdr;
            }
            catch (Exception)
            {
                // On any error the reader is null and the flag false; the callers' using accepts
                // null and their loops end before they touch it.
                bGoodSQLCommand = false;
                return null;
            }
        }

        private bool RunNonReturnQueryButExecuteOnly(string strSQL)
        {
            try
            {
                // Each call opens its own connection, returns true on success and false on any
                // exception.
                using (OleDbConnection cnn = new OleDbConnection(mstrConnectionString))
                {
                    cnn.Open();
                    new OleDbCommand(strSQL, cnn).ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Adds the image that a pointer names, when its file exists, and returns the running size.</summary>
        private long FillDictionaryWithOneImage(long lngFileSize, string strFolder, VelroLor ext, string strImagePointer)
        {
            // The pointer is taken as a file name relative to the image folder; pointers without a
            // file are ignored.
            string strFile = gpcCls.CombineOrSplitApartPaths(strFolder, strImagePointer);
            if (File.Exists(strFile))
            {
                long lngLength = new FileInfo(strFile).Length;
                // The key is upper case; a pointer shared by two records is stored once but its
                // size is added to the total twice.
                mdctImageDictionary[strImagePointer.ToUpper()] = lngLength;
                lngFileSize += lngLength;
            }
            return lngFileSize;
        }

        private long FillDictionaryWithListingOfImages(long lngFileSize, string strSQL, string strPath, string strTable, long lngFileCount)
        {
            VelroLor ext = new VelroLor();
            using (OleDbConnection cnn = new OleDbConnection(mstrConnectionString))
            {
                cnn.Open();
                bool bGood = false;
                using (OleDbDataReader rdr = GetData(strSQL, cnn, ref bGood))
                    while (bGood && rdr.Read())
                        lngFileSize = FillDictionaryWithOneImage(lngFileSize, strPath, ext, rdr[0].ToString().Trim());
            }
            return lngFileSize;
        }

        private void FillDictionaryWithAllImagesOnDrive()
        {
            // Rebuilt from scratch on each call, so files deleted since the last scan drop out.
            mdctImagesOnDrive.Clear();
            for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++)
            {
                string strFolder = gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, mstrTablesWithImagesToZipUp[i, 2]);
                // A missing image folder is skipped rather than treated as an error.
                if (!Directory.Exists(strFolder)) continue;
                foreach (string strFile in Directory.GetFiles(strFolder))
                {
                    // Keys are upper case to match the upper-case lookups made on pointers
                    // elsewhere.
                    string strName = Path.GetFileName(strFile).ToUpper();
                    mdctImagesOnDrive[strName] = new ImagesOnDriveInfoClass
                    {
                        SFullPathToImage = gpcCls.CombineOrSplitApartPaths(strFolder, Path.GetFileName(strFile)),
                        BImageInDatabase = mdctImageDictionary.ContainsKey(strName)
                    };
                }
            }
        }

        /// <summary>Lists the records of the chosen image table with their pointer and whether the image is on disk.</summary>
        private void cbxImageTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's index selects both the table row and its query.
            int i = cbxImageTable.SelectedIndex;
            lvRecordsInSelectedTable.Items.Clear();
            lblImagesInSelectedTable.Text = "Images of " + mstrTablesWithImagesToZipUp[i, 0];
            using (OleDbConnection cnn = new OleDbConnection(mstrConnectionString))
            {
                cnn.Open();
                bool bGood = false;
                // ORDER BY 1 sorts by the ID column.
                using (OleDbDataReader rdr = GetData(mstrTableSQLCommandsForExaimingMissingOrBrknPtrs[i] + " ORDER BY 1;", cnn, ref bGood))
                    while (bGood && rdr.Read())
                    {
                        string strPointer = rdr[1].ToString().Trim();
                        // "Yes" means the pointer is non-empty and a file of that name, in any
                        // case, exists in any scanned image folder.
                        lvRecordsInSelectedTable.Items.Add(new ListViewItem(new[] { rdr[0].ToString(), strPointer, strPointer.Length > 0 && mdctImagesOnDrive.ContainsKey(strPointer.ToUpper()) ? "Yes" : "No" }));
                    }
            }
        }

        private void UpdateListViewWithCorrectedImage(long lngID, string strImagePointer, int intColumn, int intTableIndex)
        {
            // The update is skipped when a different table is displayed, because the IDs would not
            // match.
            if (cbxImageTable.SelectedIndex != intTableIndex) return;
            foreach (ListViewItem item in lvRecordsInSelectedTable.Items)
                if (item.Text == lngID.ToString())
                {
                    item.SubItems[intColumn].Text = strImagePointer;
                    item.SubItems[2].Text = "Yes";
                }
        }

        /// <summary>Shows the chosen record's image while View an image is chosen.</summary>
        private void lvRecordsInSelectedTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is shown unless View an image is chosen and a row is selected.
            if (!rdoViewImage.Checked || lvRecordsInSelectedTable.SelectedItems.Count == 0) return;
            ImagesOnDriveInfoClass img;
            picImage.Image = mdctImagesOnDrive.TryGetValue(lvRecordsInSelectedTable.SelectedItems[0].SubItems[1].Text.ToUpper(), out img)
                ? Image.FromStream(new MemoryStream(File.ReadAllBytes(img.SFullPathToImage.Replace('\\', Path.DirectorySeparatorChar)))) : null;
        }

        /// <summary>
        /// Restores from the most recent photos backup the images of the records selected (Restore
        /// selected images), or every image missing on disk.
        /// </summary>
        private void btnRestoreImages_Click(object sender, EventArgs e)
        {
            // The source is always the most recent photos backup from the history, not a zip the
            // user picks.
            string strZip = lblMostRecentPhotoBackupFilename.Text;
            if (!File.Exists(strZip)) { SS_UI.DisplayInfoMsg("There is no photos backup to restore from.", SS_UI.Msg_Problem); return; }
            IEnumerable<ListViewItem> items = lvRecordsInSelectedTable.Items.Cast<ListViewItem>();
            // The items are either the selected rows or every row whose image is marked "No".
            items = rdoRestoreSelectedFiles.Checked ? lvRecordsInSelectedTable.SelectedItems.Cast<ListViewItem>() : items.Where(it => it.SubItems[2].Text == "No");
            // ToList takes a snapshot before any restore; rows with an empty pointer are skipped,
            // and each remaining row opens the zip again.
            foreach (ListViewItem item in items.Where(it => it.SubItems[1].Text.Length > 0).ToList())
                UnzipFileAndExtractEntities(2, item.SubItems[1].Text, strZip, string.Empty);
            // The table is reloaded so the Yes/No column shows the images just restored.
            if (cbxImageTable.SelectedIndex >= 0) cbxImageTable_SelectedIndexChanged(cbxImageTable, EventArgs.Empty);
        }
        #endregion
    }
}
