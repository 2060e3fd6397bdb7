using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririMex
{
    partial class frmU_BackupRestore
    {
        private System.ComponentModel.IContainer components = null;

        private TabControl tabControl1;
        private TabPage tabDatabase, tabPhotos, tabForDriveInfo, tabImages;
        // Database tab
        private RadioButton rdoLastDBLocationUsed, rdoPreviousDBLocations, rdoLookAtDifferentDrivesToPickDBBackUpLocation, rdoChooseDBLocationDuringBackup;
        private TextBox txtLastDBBackedUpLocation;
        private ComboBox cbxDBPreviousLocation;
        private Label lblZipFileName4DB, lblSpaceRequired, lblDiskSpaceFree, lblDiskSpaceFree_MB;
        private Button btnBackupDB, btnRestoreDB;
        private RadioButton rdoRestoreMostRecentBackup, rdoSelectFileDuringRestoreDB, rdoListBoxShownByAllDB, rdoListBoxShownByDateDB;
        private Label lblMostRecentDBBackupFilename, lblLastDBBackupDestination, lblFinanceCheckedOutLabelFYI;
        private MonthCalendar monthCalendar4DB;
        private ListBox lbxPreviousDBBackupsChosenFromCalendar;
        private CheckBox chkCheckOutFinance;
        // Photos tab
        private RadioButton rdoLastPhotosLocationUsed, rdoPreviousPhotosLocations, rdoChoosePhotosLocationDuringBackup;
        private TextBox txtLastPhotosBackedUpLocation;
        private ComboBox cbxPhotosPreviousLocation;
        private Label lblZipFileName4Photos, lblSpaceRequiredForPhotosBackup, lblDiskSpaceFree4Photos, lblDiskSpaceFree4Photos_MB;
        private Button btnBackupPhotos, btnRestorePhotos;
        private RadioButton rdoRestoreMostRecentPhotoBackup, rdoSelectFileDuringRestorePhoto, rdoRestoreMissingAndDifferentImages, rdoListBoxShownByAllPhoto, rdoListBoxShownByDatePhoto;
        private Label lblMostRecentPhotoBackupFilename, lblLastPhotosBackupDestination;
        private MonthCalendar monthCalendar4Photos;
        private ListBox lbxPreviousPhotosBackupsChosenFromCalendar;
        // Drive tab
        private ListBox lbxPath, lbxBackupFileListing;
        private Label lblPathChosen, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable, lblBackupFileNameFromDriveSelectionTab;
        private TextBox txtEnterURI4BackingUp;
        private CheckBox chkShowURI, chkLookForBackupFiles;
        private RichTextBox rtxtInfoFromDriveTab;
        private Button btnBackupFromDriveInfoTab;
        // Images tab
        private ComboBox cbxImageTable;
        private ListView lvRecordsInSelectedTable;
        private Label lblImagesInSelectedTable, lblImagesOnlyInBackup;
        private RadioButton rdoViewImage, rdoRestoreSelectedFiles, rdoFixBrokenPointers;
        private RichTextBox rtxtImageZipFileInfo;
        private PictureBox picImage;
        private Button btnRestoreImages;

        private Button btnCloseBackup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private static T Add<T>(Control parent, T ctl, string name, int x, int y, int w, int h, string text = "") where T : Control
        {
            ctl.Name = name;
            ctl.Location = new Point(x, y);
            ctl.Size = new Size(w, h);
            if (text.Length > 0) ctl.Text = text;
            parent.Controls.Add(ctl);
            return ctl;
        }

        /// <summary>Puts radio buttons that belong together into a panel of their own, so that each set is one choice.</summary>
        private static void Group(Control parent, string name, params Control[] ctls)
        {
            Rectangle box = ctls.Select(c => c.Bounds).Aggregate(Rectangle.Union);
            Panel pnl = Add(parent, new Panel(), name, box.X, box.Y, box.Width, box.Height);
            foreach (Control c in ctls)
            {
                parent.Controls.Remove(c);
                c.Location = new Point(c.Left - box.X, c.Top - box.Y);
                pnl.Controls.Add(c);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.Text = "Back up and restore";
            this.ClientSize = new Size(820, 660);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.BackColor = SS_UI.SSColor_DataUtilityForm;

            tabControl1 = Add(this, new TabControl(), "tabControl1", 8, 8, 804, 600);
            tabDatabase = new TabPage("Database") { Name = "tabDatabase" };
            tabPhotos = new TabPage("Photos") { Name = "tabPhotos" };
            tabForDriveInfo = new TabPage("Drives and folders") { Name = "tabForDriveInfo" };
            tabImages = new TabPage("Images") { Name = "tabImages" };
            tabControl1.TabPages.AddRange(new[] { tabDatabase, tabPhotos, tabForDriveInfo, tabImages });

            // Database: where to back up, then what to restore.
            Add(tabDatabase, new Label(), "lblBackupDBCaption", 10, 10, 300, 18, "Back up the database to:");
            rdoLastDBLocationUsed = Add(tabDatabase, new RadioButton(), "rdoLastDBLocationUsed", 10, 30, 180, 20, "The last location used");
            txtLastDBBackedUpLocation = Add(tabDatabase, new TextBox { ReadOnly = true }, "txtLastDBBackedUpLocation", 195, 30, 380, 20);
            rdoPreviousDBLocations = Add(tabDatabase, new RadioButton(), "rdoPreviousDBLocations", 10, 55, 180, 20, "A previous location");
            cbxDBPreviousLocation = Add(tabDatabase, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbxDBPreviousLocation", 195, 55, 380, 21);
            rdoLookAtDifferentDrivesToPickDBBackUpLocation = Add(tabDatabase, new RadioButton(), "rdoLookAtDifferentDrivesToPickDBBackUpLocation", 10, 80, 300, 20, "A folder picked on the Drives and folders tab");
            rdoChooseDBLocationDuringBackup = Add(tabDatabase, new RadioButton(), "rdoChooseDBLocationDuringBackup", 10, 105, 300, 20, "Choose the location when backing up");
            Add(tabDatabase, new Label(), "lblZipCaption", 10, 132, 90, 18, "Backup file:");
            lblZipFileName4DB = Add(tabDatabase, new Label(), "lblZipFileName4DB", 100, 132, 600, 18);
            Add(tabDatabase, new Label(), "lblRequiredCaption", 10, 152, 90, 18, "Space needed:");
            lblSpaceRequired = Add(tabDatabase, new Label(), "lblSpaceRequired", 100, 152, 120, 18, "0");
            Add(tabDatabase, new Label(), "lblFreeCaption", 230, 152, 80, 18, "Space free:");
            lblDiskSpaceFree = Add(tabDatabase, new Label(), "lblDiskSpaceFree", 310, 152, 130, 18, "Unknown");
            lblDiskSpaceFree_MB = Add(tabDatabase, new Label(), "lblDiskSpaceFree_MB", 445, 152, 120, 18, "Unknown");
            btnBackupDB = Add(tabDatabase, new Button(), "btnBackupDB", 640, 25, 140, 30, "Back up now");
            Add(tabDatabase, new Label(), "lblRestoreDBCaption", 10, 185, 300, 18, "Restore the database from:");
            rdoRestoreMostRecentBackup = Add(tabDatabase, new RadioButton(), "rdoRestoreMostRecentBackup", 10, 205, 180, 20, "The most recent backup");
            lblMostRecentDBBackupFilename = Add(tabDatabase, new Label(), "lblMostRecentDBBackupFilename", 195, 207, 580, 18);
            rdoSelectFileDuringRestoreDB = Add(tabDatabase, new RadioButton(), "rdoSelectFileDuringRestoreDB", 10, 228, 300, 20, "A file picked when restoring");
            rdoListBoxShownByDateDB = Add(tabDatabase, new RadioButton { Checked = true }, "rdoListBoxShownByDateDB", 10, 252, 180, 20, "Backups of the date picked");
            rdoListBoxShownByAllDB = Add(tabDatabase, new RadioButton(), "rdoListBoxShownByAllDB", 195, 252, 200, 20, "All recent backups");
            monthCalendar4DB = Add(tabDatabase, new MonthCalendar { MaxSelectionCount = 1 }, "monthCalendar4DB", 10, 278, 250, 210);
            lbxPreviousDBBackupsChosenFromCalendar = Add(tabDatabase, new ListBox(), "lbxPreviousDBBackupsChosenFromCalendar", 270, 278, 510, 190);
            Add(tabDatabase, new Label(), "lblRestoreFileCaption", 270, 475, 90, 18, "Restore file:");
            lblLastDBBackupDestination = Add(tabDatabase, new Label(), "lblLastDBBackupDestination", 360, 475, 420, 18);
            chkCheckOutFinance = Add(tabDatabase, new CheckBox(), "chkCheckOutFinance", 270, 500, 180, 20, "Finance is checked out");
            lblFinanceCheckedOutLabelFYI = Add(tabDatabase, new Label { Visible = false }, "lblFinanceCheckedOutLabelFYI", 270, 535, 300, 18, "Only the Finance part will be restored.");
            btnRestoreDB = Add(tabDatabase, new Button(), "btnRestoreDB", 640, 530, 140, 30, "Restore");

            // Photos: the same choices for the image files.
            Add(tabPhotos, new Label(), "lblBackupPhotosCaption", 10, 10, 300, 18, "Back up the photos to:");
            rdoLastPhotosLocationUsed = Add(tabPhotos, new RadioButton(), "rdoLastPhotosLocationUsed", 10, 30, 180, 20, "The last location used");
            txtLastPhotosBackedUpLocation = Add(tabPhotos, new TextBox { ReadOnly = true }, "txtLastPhotosBackedUpLocation", 195, 30, 380, 20);
            rdoPreviousPhotosLocations = Add(tabPhotos, new RadioButton(), "rdoPreviousPhotosLocations", 10, 55, 180, 20, "A previous location");
            cbxPhotosPreviousLocation = Add(tabPhotos, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbxPhotosPreviousLocation", 195, 55, 380, 21);
            rdoChoosePhotosLocationDuringBackup = Add(tabPhotos, new RadioButton(), "rdoChoosePhotosLocationDuringBackup", 10, 80, 300, 20, "Choose the location when backing up");
            Add(tabPhotos, new Label(), "lblZipPhotosCaption", 10, 107, 90, 18, "Backup file:");
            lblZipFileName4Photos = Add(tabPhotos, new Label(), "lblZipFileName4Photos", 100, 107, 600, 18);
            Add(tabPhotos, new Label(), "lblRequiredPhotosCaption", 10, 127, 90, 18, "Space needed:");
            lblSpaceRequiredForPhotosBackup = Add(tabPhotos, new Label(), "lblSpaceRequiredForPhotosBackup", 100, 127, 120, 18, "0");
            Add(tabPhotos, new Label(), "lblFreePhotosCaption", 230, 127, 80, 18, "Space free:");
            lblDiskSpaceFree4Photos = Add(tabPhotos, new Label(), "lblDiskSpaceFree4Photos", 310, 127, 130, 18, "Unknown");
            lblDiskSpaceFree4Photos_MB = Add(tabPhotos, new Label(), "lblDiskSpaceFree4Photos_MB", 445, 127, 120, 18, "Unknown");
            btnBackupPhotos = Add(tabPhotos, new Button(), "btnBackupPhotos", 640, 25, 140, 30, "Back up now");
            Add(tabPhotos, new Label(), "lblRestorePhotosCaption", 10, 160, 300, 18, "Restore the photos from:");
            rdoRestoreMostRecentPhotoBackup = Add(tabPhotos, new RadioButton(), "rdoRestoreMostRecentPhotoBackup", 10, 180, 180, 20, "The most recent backup");
            lblMostRecentPhotoBackupFilename = Add(tabPhotos, new Label(), "lblMostRecentPhotoBackupFilename", 195, 182, 580, 18);
            rdoSelectFileDuringRestorePhoto = Add(tabPhotos, new RadioButton(), "rdoSelectFileDuringRestorePhoto", 10, 203, 250, 20, "A file picked when restoring");
            rdoRestoreMissingAndDifferentImages = Add(tabPhotos, new RadioButton(), "rdoRestoreMissingAndDifferentImages", 270, 203, 300, 20, "Only missing and different images");
            rdoListBoxShownByDatePhoto = Add(tabPhotos, new RadioButton { Checked = true }, "rdoListBoxShownByDatePhoto", 10, 227, 180, 20, "Backups of the date picked");
            rdoListBoxShownByAllPhoto = Add(tabPhotos, new RadioButton(), "rdoListBoxShownByAllPhoto", 195, 227, 200, 20, "All recent backups");
            monthCalendar4Photos = Add(tabPhotos, new MonthCalendar { MaxSelectionCount = 1 }, "monthCalendar4Photos", 10, 253, 250, 210);
            lbxPreviousPhotosBackupsChosenFromCalendar = Add(tabPhotos, new ListBox(), "lbxPreviousPhotosBackupsChosenFromCalendar", 270, 253, 510, 190);
            Add(tabPhotos, new Label(), "lblRestorePhotosFileCaption", 270, 450, 90, 18, "Restore file:");
            lblLastPhotosBackupDestination = Add(tabPhotos, new Label(), "lblLastPhotosBackupDestination", 360, 450, 420, 18);
            btnRestorePhotos = Add(tabPhotos, new Button(), "btnRestorePhotos", 640, 530, 140, 30, "Restore");

            // Drives and folders.
            Add(tabForDriveInfo, new Label(), "lblPathCaption", 10, 10, 60, 18, "Folder:");
            lblPathChosen = Add(tabForDriveInfo, new Label(), "lblPathChosen", 70, 10, 700, 18);
            Add(tabForDriveInfo, new Label(), "lblURICaption", 10, 33, 160, 18, "Type a folder or share:");
            txtEnterURI4BackingUp = Add(tabForDriveInfo, new TextBox(), "txtEnterURI4BackingUp", 170, 30, 450, 20);
            chkShowURI = Add(tabForDriveInfo, new CheckBox(), "chkShowURI", 630, 30, 150, 20, "Show share names");
            lbxPath = Add(tabForDriveInfo, new ListBox(), "lbxPath", 10, 58, 380, 300);
            chkLookForBackupFiles = Add(tabForDriveInfo, new CheckBox { Checked = true }, "chkLookForBackupFiles", 400, 58, 250, 20, "List the backup files in the folder");
            lbxBackupFileListing = Add(tabForDriveInfo, new ListBox(), "lbxBackupFileListing", 400, 82, 380, 150);
            rtxtInfoFromDriveTab = Add(tabForDriveInfo, new RichTextBox { ReadOnly = true }, "rtxtInfoFromDriveTab", 400, 240, 380, 118);
            Add(tabForDriveInfo, new Label(), "lblRequiredDriveCaption", 10, 370, 100, 18, "Space needed:");
            lblSpaceRequiredLabelOnDriveInfoTab = Add(tabForDriveInfo, new Label(), "lblSpaceRequiredLabelOnDriveInfoTab", 110, 370, 150, 18, "0");
            Add(tabForDriveInfo, new Label(), "lblAvailableDriveCaption", 270, 370, 100, 18, "Space free:");
            lblSpaceAvailable = Add(tabForDriveInfo, new Label(), "lblSpaceAvailable", 370, 370, 150, 18, "None Selected");
            Add(tabForDriveInfo, new Label(), "lblChosenCaption", 10, 395, 100, 18, "Back up to:");
            lblBackupFileNameFromDriveSelectionTab = Add(tabForDriveInfo, new Label(), "lblBackupFileNameFromDriveSelectionTab", 110, 395, 670, 18);
            btnBackupFromDriveInfoTab = Add(tabForDriveInfo, new Button { Visible = false }, "btnBackupFromDriveInfoTab", 640, 430, 140, 30, "Back up here");

            // Images of the image tables.
            Add(tabImages, new Label(), "lblImageTableCaption", 10, 12, 60, 18, "Table:");
            cbxImageTable = Add(tabImages, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbxImageTable", 70, 10, 200, 21);
            rdoViewImage = Add(tabImages, new RadioButton { Checked = true }, "rdoViewImage", 290, 10, 110, 20, "View an image");
            rdoRestoreSelectedFiles = Add(tabImages, new RadioButton(), "rdoRestoreSelectedFiles", 400, 10, 180, 20, "Restore selected images");
            rdoFixBrokenPointers = Add(tabImages, new RadioButton(), "rdoFixBrokenPointers", 580, 10, 200, 20, "Fix broken image pointers");
            lblImagesInSelectedTable = Add(tabImages, new Label(), "lblImagesInSelectedTable", 10, 38, 380, 18, "Images of the table");
            lblImagesOnlyInBackup = Add(tabImages, new Label(), "lblImagesOnlyInBackup", 400, 38, 380, 18, "Images only in the backup");
            lvRecordsInSelectedTable = Add(tabImages, new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false }, "lvRecordsInSelectedTable", 10, 58, 380, 300);
            lvRecordsInSelectedTable.Columns.Add("ID", 60);
            lvRecordsInSelectedTable.Columns.Add("Image", 200);
            lvRecordsInSelectedTable.Columns.Add("On disk", 100);
            picImage = Add(tabImages, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle }, "picImage", 400, 58, 380, 300);
            rtxtImageZipFileInfo = Add(tabImages, new RichTextBox { ReadOnly = true }, "rtxtImageZipFileInfo", 10, 365, 640, 130);
            btnRestoreImages = Add(tabImages, new Button(), "btnRestoreImages", 660, 465, 120, 30, "Restore images");

            btnCloseBackup = Add(this, new Button(), "btnCloseBackup", 692, 618, 120, 30, "Close");

            Group(tabDatabase, "pnlDBLocation", rdoLastDBLocationUsed, txtLastDBBackedUpLocation, rdoPreviousDBLocations, cbxDBPreviousLocation, rdoLookAtDifferentDrivesToPickDBBackUpLocation, rdoChooseDBLocationDuringBackup);
            Group(tabDatabase, "pnlDBRestoreFrom", rdoRestoreMostRecentBackup, lblMostRecentDBBackupFilename, rdoSelectFileDuringRestoreDB);
            Group(tabDatabase, "pnlDBListShown", rdoListBoxShownByDateDB, rdoListBoxShownByAllDB);
            Group(tabPhotos, "pnlPhotosLocation", rdoLastPhotosLocationUsed, txtLastPhotosBackedUpLocation, rdoPreviousPhotosLocations, cbxPhotosPreviousLocation, rdoChoosePhotosLocationDuringBackup);
            Group(tabPhotos, "pnlPhotosRestoreFrom", rdoRestoreMostRecentPhotoBackup, lblMostRecentPhotoBackupFilename, rdoSelectFileDuringRestorePhoto, rdoRestoreMissingAndDifferentImages);
            Group(tabPhotos, "pnlPhotosListShown", rdoListBoxShownByDatePhoto, rdoListBoxShownByAllPhoto);

            // Handlers of the form's first part.
            lbxPath.Click += lbxPath_Click;
            lbxPath.DoubleClick += lbxPath_DoubleClick;
            monthCalendar4DB.DateSelected += monthCalendar1_DateSelected;
            monthCalendar4Photos.DateSelected += monthCalendar1_DateSelected;
            rdoChooseDBLocationDuringBackup.CheckedChanged += rdoResetSpaceAvailableOnDriveToUNK;
            rdoChoosePhotosLocationDuringBackup.CheckedChanged += rdoResetSpaceAvailableOnDriveToUNK;
            rdoRestoreMostRecentBackup.Click += rdoRestoreMostRecentBackup_Click;
            rdoRestoreMostRecentPhotoBackup.Click += rdoRestoreMostRecentBackup_Click;
            rdoViewImage.Click += RadioButtonChosenForListBoxOnEntries;
            rdoRestoreSelectedFiles.Click += RadioButtonChosenForListBoxOnEntries;
            rdoFixBrokenPointers.Click += RadioButtonChosenForListBoxOnEntries;
            rdoLookAtDifferentDrivesToPickDBBackUpLocation.Click += rdoLookAtDifferentDrivesToPickBackUpLocation_Click;
            txtEnterURI4BackingUp.Enter += txtEnterURI4BackingUp_Enter;
            txtEnterURI4BackingUp.TextChanged += txtEnterURI4BackingUp_TextChanged;
            rdoLastDBLocationUsed.CheckedChanged += rdoLastLocationUsed_CheckedChanged;
            rdoLastPhotosLocationUsed.CheckedChanged += rdoLastLocationUsed_CheckedChanged;
            rdoPreviousDBLocations.CheckedChanged += rdoPreviousLocation_CheckedChanged;
            rdoPreviousPhotosLocations.CheckedChanged += rdoPreviousLocation_CheckedChanged;
            cbxDBPreviousLocation.SelectedIndexChanged += rdoPreviousLocation_CheckedChanged;
            cbxPhotosPreviousLocation.SelectedIndexChanged += rdoPreviousLocation_CheckedChanged;
            rdoListBoxShownByAllDB.CheckedChanged += rdoListBoxShownByDateOrAll;
            rdoListBoxShownByDateDB.CheckedChanged += rdoListBoxShownByDateOrAll;
            rdoListBoxShownByAllPhoto.CheckedChanged += rdoListBoxShownByDateOrAll;
            rdoListBoxShownByDatePhoto.CheckedChanged += rdoListBoxShownByDateOrAll;
            // Handlers of this part.
            btnBackupDB.Click += btnBackup_Click;
            btnBackupPhotos.Click += btnBackup_Click;
            btnBackupFromDriveInfoTab.Click += btnBackup_Click;
            btnRestoreDB.Click += btnRestore_Click;
            btnRestorePhotos.Click += btnRestore_Click;
            btnRestoreImages.Click += btnRestoreImages_Click;
            btnCloseBackup.Click += btnCloseBackup_Click;
            lbxPreviousDBBackupsChosenFromCalendar.SelectedIndexChanged += lbxPreviousBackups_SelectedIndexChanged;
            lbxPreviousPhotosBackupsChosenFromCalendar.SelectedIndexChanged += lbxPreviousBackups_SelectedIndexChanged;
            cbxImageTable.SelectedIndexChanged += cbxImageTable_SelectedIndexChanged;
            lvRecordsInSelectedTable.SelectedIndexChanged += lvRecordsInSelectedTable_SelectedIndexChanged;
            chkCheckOutFinance.CheckedChanged += (s, e) => lblFinanceCheckedOutLabelFYI.Visible = chkCheckOutFinance.Checked;

            this.ResumeLayout(false);
        }
    }
}
