/*
 * Handles the backup and restore form's folder browsing, its choice of backup destination, the
 * start of a restore and the repair of image pointers. A path list box shows either every drive,
 * with its share path after a tab, or the subfolders of mstrStartingLocation. Clicks on it move
 * that shared location, rebuild the list and compare the free space against the required size.
 * Radio buttons and calendars fill the zip-name labels and backup listings, with mbytViewingOption
 * 1 selecting the database controls and 2 the photo controls. StartRestoreProcess checks a chosen
 * zip against the current database GUID, loops through a file picker until it has an existing
 * file, and hands that file to RestoreFile.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Linq;
using Ionic.Zip;

namespace BririMex
{
    partial class frmU_BackupRestore
    {
        /// <summary>
        /// A single click refreshes the space figures for the clicked drive or share. The go-up and
        /// make-folder pseudo entries are ignored here, and an entry marked as not available blanks
        /// the space label instead.
        /// </summary>
        private void lbxPath_Click(Object sender, EventArgs e)
        {
            string strDriveToRetrieve;

            // With nothing selected, only the cached drive and share information is reloaded, so
            // later drive listings read fresh values.
            if ((lbxPath.SelectedItem == null))
            {
                mdctDriveInfo = GetDriveFreeSpaceAndURIinfo();
                return;
            }

            if ((lbxPath.SelectedItem.ToString() != MAKE_DIRECTORY) && (lbxPath.SelectedItem.ToString() != GO_UP_ONE_DIRECTORY) && (lbxPath.SelectedItem.ToString().IndexOf(DRIVE_NOT_AVAILABLE_MESSAGE) < 0))
            {
                strDriveToRetrieve = lbxPath.SelectedItem.ToString().Trim();
                // A full drive description holding both Volume: and Drive: ends with the root, so
                // its last three characters are taken; for example, text ending in D:\ gives D:\.
                // Any other entry starts with the drive name, so an entry of C:\, a tab and a
                // share path gives C:\.
                if ((strDriveToRetrieve.IndexOf("Volume:") > -1) & (strDriveToRetrieve.IndexOf("Drive:") > -1))
                {
                    strDriveToRetrieve = lbxPath.SelectedItem.ToString().Trim();
                    strDriveToRetrieve = strDriveToRetrieve.Substring(strDriveToRetrieve.Length - 3);
                }
                else
                {
                    strDriveToRetrieve = lbxPath.SelectedItem.ToString().Substring(0, 3);
                }

                //864-0114: Need to check for a shared drive before selecting V: as the local drive.
                if (strDriveToRetrieve.StartsWith(@"\\"))
                {
                    // A share path has no local drive letter, so its free space is read from the
                    // whole trimmed entry rather than through GetDriveInfo.
                    long lngAvailableFreeSpace = GetAvailableSpaceOnSharedDrive(lbxPath.SelectedItem.ToString().Trim());
                    SetSpaceAvailableColorAndSizeAvailable(lngAvailableFreeSpace, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);
                    return;
                }

                // A local drive root such as C:\ goes to GetDriveInfo, which fills the space
                // labels from that drive.
                GetDriveInfo((strDriveToRetrieve));
                return;
            }

            // An unavailable drive blanks the space label, showing None Selected on a white
            // background.
            if (lbxPath.SelectedItem.ToString().IndexOf(DRIVE_NOT_AVAILABLE_MESSAGE) >= 0)
            {
                //clear space values. Space available will be 'None Selected'
                SetSpaceAvailableColorAndSizeAvailable(-1, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);
            }

        }

        /// <summary>
        /// A double click navigates. It picks the target from the entry, moves
        /// mstrStartingLocation, rebuilds the list and, when asked, lists the backup files found
        /// there. Any exception along the way is shown as a problem message, and the label update
        /// after the try still runs.
        /// </summary>
        private void lbxPath_DoubleClick(Object sender, EventArgs e)
        {

            try
            {
                lblBackupFileNameFromDriveSelectionTab.Text = lbxPath.SelectedItem.ToString();
                this.btnBackupFromDriveInfoTab.Visible = true;

                if (lbxPath.SelectedItem.ToString().IndexOf(DRIVE_NOT_AVAILABLE_MESSAGE) > -1)
                {
                    SetSpaceAvailableColorAndSizeAvailable(-1, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);
                    SS_UI.DisplayMsg("This drive is not available!", SS_UI.Msg_Problem);
                }
                else
                {
                    // The previous location is kept because both going up and making a folder work
                    // from the folder that was showing.
                    string strTempLocation = mstrStartingLocation;

                    // Drive entries hold the drive and its share separated by a tab. The share is
                    // browsed only when the URI box is checked and the second part starts with two
                    // backslashes; otherwise the first part is used, and for folder entries that
                    // part is the whole path.
                    string[] ar = lbxPath.SelectedItem.ToString().Split('\t');
                    if (ar.GetLength(0) == 2)
                    {
                        if ((chkShowURI.Checked))
                        {
                            if (ar[1].StartsWith(@"\\"))
                            {
                                mstrStartingLocation = ar[1];
                            }
                            else
                            {
                                mstrStartingLocation = ar[0];
                            }
                        }
                        else
                        {
                            mstrStartingLocation = ar[0];
                        }
                    }
                    else
                    {
                        mstrStartingLocation = ar[0];
                    }

                    if ((mstrStartingLocation.IndexOf("Volume:") > -1) & (mstrStartingLocation.IndexOf("Drive:") > -1))
                    {
                        //this is just the drive with all of its information. Need to split it and take the last three characters (the drive letter and colon).
                        mstrStartingLocation = mstrStartingLocation.Trim();
                        mstrStartingLocation = mstrStartingLocation.Substring(mstrStartingLocation.Length - 3);
                    }
                    else if (mstrStartingLocation == GO_UP_ONE_DIRECTORY)
                    {
                        // A length of 3 is a drive root such as C:\, so going up from it returns
                        // to the drive list.
                        if (strTempLocation.Length == 3)
                        {
                            // This means that going up one should get back to the list of drives.
                            mstrStartingLocation = "";
                        }
                        else
                        {
                            // The last folder is cut off; for example, C:\Data\Backups becomes
                            // C:\Data, and C:\Data becomes C:.
                            int iSlash = strTempLocation.LastIndexOf("\\");
                            mstrStartingLocation = strTempLocation.Substring(0, iSlash);
                            if (!(mstrStartingLocation.IndexOf("\\") > -1))
                            {
                                //This is the case where we might have a situation where the drive letter has been used with no slash, i.e. C: + \.
                                mstrStartingLocation += "\\";
                            }
                        }
                    }
                    else if (mstrStartingLocation == MAKE_DIRECTORY)
                    {
                        // MakeADirectory sets mstrStartingLocation itself, either to the new
                        // folder or back to the folder that was showing.
                        MakeADirectory(strTempLocation);
                    }

                    // The list is rebuilt for wherever navigation ended, and an empty location
                    // brings back the drive list.
                    SetUpListBoxForLocation(mstrStartingLocation);

                    if ((chkLookForBackupFiles.Checked))
                    {
                        // Only files directly inside the folder are checked, and a file matches
                        // when its name ends with the backup extension. The text box, the listing
                        // and the lookup dictionary are all cleared first, so each navigation
                        // shows only the current folder's backups.
                        DirectoryInfo test191 = new DirectoryInfo(mstrStartingLocation);
                        FileInfo[] testFiles = test191.GetFiles();
                        rtxtInfoFromDriveTab.Text = "";
                        this.lbxBackupFileListing.Items.Clear();

                        mdctLookingForBackupFiles.Clear();

                        for (int i = 0; i < testFiles.Count(); i++)
                        {
                            if (testFiles[i].Name.EndsWith(mstrBackUpExtension))
                            {
                                FileInfo fiTemp = new FileInfo(testFiles[i].FullName);

                                rtxtInfoFromDriveTab.Text += testFiles[i].FullName.ToString() + "\n";
                                this.lbxBackupFileListing.Items.Add(testFiles[i].Name.ToString());

                                // Keys are upper case, so names differing only in case clash. A
                                // duplicate would make Add throw, and the catch below would end
                                // the listing at that point with a message.
                                mdctLookingForBackupFiles.Add(testFiles[i].Name.ToString().ToUpper(), fiTemp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.DisplayMsg(ex.Message, SS_UI.Msg_Problem);
            }

            // After a go-up or make-folder entry, the label would still hold the pseudo entry's
            // text, so it is replaced with the location reached.
            if ((lblBackupFileNameFromDriveSelectionTab.Text == MAKE_DIRECTORY) || (lblBackupFileNameFromDriveSelectionTab.Text == GO_UP_ONE_DIRECTORY))
            {
                lblBackupFileNameFromDriveSelectionTab.Text = mstrStartingLocation;
            }

            lblBackupFileNameFromDriveSelectionTab.Refresh();

        }

        private void MakeADirectory(string strLocationToMakeDirectory)
        {

            // An empty return from the dialog keeps the current folder; otherwise the folder entered
            // is made and becomes the current one.
            frmGetText frmGetText = new frmGetText(strLocationToMakeDirectory, "Create directory entered", Case_to_use: 1);

            // The dialog is modal, so str2Return is read only after the user closes it.
            frmGetText.ShowDialog();
            string str2Return = frmGetText.str2Return;
            if (str2Return != "")
            {
                // CreateDirectory also creates any missing parent folders, and it does nothing
                // when the folder already exists.
                Directory.CreateDirectory(str2Return);
                mstrStartingLocation = str2Return;
            }
            else
            {
                mstrStartingLocation = strLocationToMakeDirectory;
            }
        }

        /// <summary>
        /// The sending calendar's name picks which listing is filled with the backups in the
        /// selected date range. Any calendar other than monthCalendar4DB fills the photo listing.
        /// </summary>
        private void monthCalendar1_DateSelected(System.Object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            ListBox lbxTempholdingSpot;
            if (((System.Windows.Forms.MonthCalendar)sender).Name == "monthCalendar4DB")
            {
                lbxTempholdingSpot = lbxPreviousDBBackupsChosenFromCalendar;
            }
            else
            {
                lbxTempholdingSpot = lbxPreviousPhotosBackupsChosenFromCalendar;
            }

            FillInListBoxOfBackUpFiles(backupInfoDaterange: e, lbxFileToPopulateWithBackupListing: lbxTempholdingSpot);

        }

        /// <summary>
        /// Asks for a backup destination but keeps the generated date-based file name. Returns true
        /// only when the dialog is confirmed and DetermineLocationsForBackUpOperation accepts the
        /// location for the required size. A cancel returns false without checking the drive.
        /// </summary>
        private bool PickFileFromTheSaveFileDialogWindow()
        {
            string strTitle = "Select the location and file name for the backup";
            string strFilter = "Backup Files(" + mstrBackUpExtension + ")|*" + mstrBackUpExtension + "|All Files(*.*)|*.*";

            SaveFileDialog dlgSaveFileDialog1 = new SaveFileDialog();
            dlgSaveFileDialog1.Title = strTitle;
            dlgSaveFileDialog1.Filter = strFilter;

            string strFileName;
            // The suggestion is both the dialog's starting name and the name that must survive the
            // user's edits.
            string strZipFileNameSuggestion = CreateNameFromDate(mstrBackUpExtension, bolStorePermenantly: true);
            dlgSaveFileDialog1.FileName = strZipFileNameSuggestion;

            bool bolReturn = false;
            bool bGoodDrive = false;

            // Viewing option 1 uses the database labels, and any other value uses the photo
            // labels.
            System.Windows.Forms.Label lblTempZip = (mbytViewingOption == 1) ? lblZipFileName4DB : lblZipFileName4Photos;
            System.Windows.Forms.Label lblTempSpaceRequired = (mbytViewingOption == 1) ? lblSpaceRequired : lblSpaceRequiredForPhotosBackup;

            if ((dlgSaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                // A chosen name that ends with the suggestion, compared without case, is kept with
                // its folder. Otherwise only the folder is kept and the suggested name is put
                // back; for example, D:\Saves\other becomes D:\Saves joined with the suggested
                // name.
                if (dlgSaveFileDialog1.FileName.ToUpper().EndsWith(strZipFileNameSuggestion.ToUpper()))
                {
                    strFileName = dlgSaveFileDialog1.FileName;
                    lblTempZip.Text = strFileName;
                }
                else
                {
                    //Need to obtain path without the file name
                    string strTempWithoutFileName = gpcCls.CombineOrSplitApartPaths(dlgSaveFileDialog1.FileName, null, GeneralProceduresClass.RETURN_PATH_OR_FIRST_PART, false);

                    //Need to combine path with calculated file name
                    dlgSaveFileDialog1.FileName = gpcCls.CombineOrSplitApartPaths(strTempWithoutFileName, strZipFileNameSuggestion);

                    strFileName = dlgSaveFileDialog1.FileName;
                    lblTempZip.Text = strFileName;
                    SS_UI.DisplayInfoMsg("The file name cannot be changed because the program relies on this filename!", "Cannot the change filename...");
                }
                bolReturn = true;

                // The drive check runs only after OK, using the required-size text of the current
                // mode's label.
                bGoodDrive = DetermineLocationsForBackUpOperation(0, 0, lblTempSpaceRequired.Text);
            }
            return (bolReturn & bGoodDrive);
        }

        /// <summary>
        /// Writes five lines about a stored backup into the box: name, full name, date and time,
        /// category and user ID. When the key is absent it writes a single not-found line instead.
        /// The box is cleared first, so text from an earlier backup never mixes in.
        /// </summary>
        private void PullInfoFromDictionaryAboutBackup(int intDictionaryKey, System.Windows.Forms.RichTextBox rtbxToFillIn)
        {
            rtbxToFillIn.Text = "";
            if ((mdctPreviousBackupInfo.ContainsKey(intDictionaryKey)))
            {
                rtbxToFillIn.Text += mdctPreviousBackupInfo[intDictionaryKey].BackupName + "\n";
                rtbxToFillIn.Text += mdctPreviousBackupInfo[intDictionaryKey].BackupFullName + "\n";
                rtbxToFillIn.Text += mdctPreviousBackupInfo[intDictionaryKey].BackupDateAndTime + "\n";
                rtbxToFillIn.Text += mdctPreviousBackupInfo[intDictionaryKey].BackupCategory + "\n";
                rtbxToFillIn.Text += mdctPreviousBackupInfo[intDictionaryKey].UserID + "\n";
            }
            else
            {
                rtbxToFillIn.Text = "Not in dictionary\n";
            }
        }

        /// <summary>
        /// Any change of these radio buttons makes the shown free space stale. The labels of each
        /// choose-location option that is now checked are reset, and both sets can be reset in one
        /// call.
        /// </summary>
        private void rdoResetSpaceAvailableOnDriveToUNK(System.Object sender, System.EventArgs e)
        {
            if ((rdoChooseDBLocationDuringBackup.Checked))
            {
                lblDiskSpaceFree.Text = "Unknown";
                lblDiskSpaceFree_MB.Text = "Unknown";
            }

            if ((rdoChoosePhotosLocationDuringBackup.Checked))
            {
                lblDiskSpaceFree4Photos.Text = "Unknown";
                lblDiskSpaceFree4Photos_MB.Text = "Unknown";
            }

        }

        /// <summary>
        /// Copies the most recent backup file name into the restore label. Mode 2 uses the photo
        /// labels, and every other value uses the database labels.
        /// </summary>
        private void rdoRestoreMostRecentBackup_Click(System.Object sender, System.EventArgs e)
        {
            if ((mbytViewingOption == 2))
            {
                this.lblLastPhotosBackupDestination.Text = this.lblMostRecentPhotoBackupFilename.Text;
            }
            else
            {
                this.lblLastDBBackupDestination.Text = this.lblMostRecentDBBackupFilename.Text;
            }
        }

        /// <summary>
        /// Only one option takes effect per call, tested in the order view, restore selected, fix
        /// pointers. Viewing allows a single row of the list to be selected, and restoring allows
        /// several.
        /// </summary>
        private void RadioButtonChosenForListBoxOnEntries(System.Object sender, System.EventArgs e)
        {
            if ((rdoViewImage.Checked))
            {
                lvRecordsInSelectedTable.MultiSelect = false;
                return;
            }

            if ((rdoRestoreSelectedFiles.Checked))
            {
                lvRecordsInSelectedTable.MultiSelect = true;
                SS_UI.DisplayInfoMsg("Now select the image you wish to restore in the listing of '" + lblImagesInSelectedTable.Text + "' or '" + lblImagesOnlyInBackup.Text + "'.", "Select image...");
                return;
            }

            if ((rdoFixBrokenPointers.Checked))
            {
                // Pointer repair runs only after a yes. The first pass gives database records a
                // pointer to image files found on disk that no record names. The second pass
                // checks existing pointers against the expected file name. Both passes append to
                // the restore-history file and report their counts at the end.
                if (System.Windows.Forms.MessageBox.Show("Are you sure you wish to fix the broken pointers?", "Fix broken pointers", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string strTemp = rdoFixBrokenPointers.Text;
                    // The button caption shows progress, and the original caption is kept in
                    // strTemp so it can be put back when the work ends.
                    rdoFixBrokenPointers.Text = "Working...".PadRight(strTemp.Length + 25);
                    rdoFixBrokenPointers.Refresh();
                    rtxtImageZipFileInfo.Text = "";
                    int iCnt = 0;
                    int iCntFixed = 0;
                    VelroLor WELVANIXExt2 = new VelroLor();
                    string strFullFileNameOfFileWithRestoreHistory = gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, RESTORATION_HISTORY_FILE);
                    // The file is opened for appending in ASCII, so each run adds to the history
                    // rather than replacing it.
                    StreamWriter fsFile = new StreamWriter(strFullFileNameOfFileWithRestoreHistory, true, System.Text.Encoding.ASCII);
                    string strTempString = "Find records that do not have pointers to them at " + DateTime.Now.ToString();
                    fsFile.WriteLine(strTempString);

                    //First: find all missing pointers to an individual image.
                    //Second: check for broken pointers.
                    #region Fix Missing Pointers
                    for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++)
                    {
                        //This is done because some of the image nodes do not have their initial entries.
                        if ((mstrTableSQLCommandsForExaimingMissingOrBrknPtrs[i] == ""))
                        {
                            continue;
                        }

                        // Each row of mstrTablesWithImagesToZipUp gives the table, pointer field,
                        // image folder and ID field in columns 0 to 3. The file-name prefix for
                        // that row sits at the same index in mstrInitialFileNameCharacters.
                        string strImageFolder = mstrTablesWithImagesToZipUp[i, 2].ToUpper();
                        string strPointerField = mstrTablesWithImagesToZipUp[i, 1];
                        string strKey = mstrInitialFileNameCharacters[i].ToUpper();
                        string strOnlyTable = mstrTablesWithImagesToZipUp[i, 0];
                        string mySQLCommand = mstrTableSQLCommandsForExaimingMissingOrBrknPtrs[i];
                        
                        foreach (KeyValuePair<string, ImagesOnDriveInfoClass> item in mdctImagesOnDrive)
                        {
                            string strPathWithoutFilename = gpcCls.CombineOrSplitApartPaths(item.Value.SFullPathToImage, null, GeneralProceduresClass.RETURN_PATH_OR_FIRST_PART);
                            // A disk image is a candidate only when no record points at it, it
                            // sits in this table's folder, and its key starts with the table's
                            // prefix and is longer than that prefix.
                            if ((item.Key.Length >= strKey.Length + 1 ) && 
                                (item.Value.BImageInDatabase == false) && 
                                (strPathWithoutFilename.ToUpper().EndsWith(strImageFolder)) && 
                                (item.Key.Substring(0, strKey.Length).ToUpper() == strKey))
                            {
                                string strKeyValueSuffixOfFileName = GetKeyFromFileName(i);
                                
                                long lngIDNumber;
                                // The key must also contain the table's suffix and yield a numeric
                                // record ID through
                                // FileNamePointerResourceForImagesAndAttachments; otherwise the
                                // file is skipped.
                                if (item.Key.ToUpper().Contains(strKeyValueSuffixOfFileName) && 
                                        (long.TryParse(FileNamePointerResourceForImagesAndAttachments(1, 0, item.Key), out lngIDNumber)))
                                {
                                    string strRecordToExamine = " WHERE " + mstrTablesWithImagesToZipUp[i, 3] + "=" + lngIDNumber.ToString();
                                    string strTestSQLCommand = mySQLCommand + strRecordToExamine;
                                    bool bGoodSQLCommand = false;
                                    // The connection is opened for each candidate and closed after
                                    // the reader is disposed, so every iteration starts with it
                                    // closed.
                                    mcnn.Open();
                                    using (OleDbDataReader dr = GetData(strTestSQLCommand, mcnn, ref bGoodSQLCommand))
                                    {
                                        if ((bGoodSQLCommand))
                                        {

                                            // The first row's second column holds the current
                                            // pointer. When it is longer than one character, the
                                            // record already has a pointer and is left alone.
                                            dr.Read();
                                            //This code will test that there is not a second SQL command with the same ID number.
                                            if ((dr[1].ToString().Trim().Length > 1 && dr[1].ToString() != null))
                                            {
                                                bGoodSQLCommand = false;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // This is the uniqueness test. When a second row
                                                    // exists, dr[0] succeeds and the record is refused
                                                    // as not unique. With only one row, indexing past
                                                    // the end throws, the empty catch swallows the
                                                    // exception and the flag stays true.
                                                    dr.Read();
                                                    dr[0].ToString();
                                                    bGoodSQLCommand = false;
                                                    SS_UI.DisplayMsg("Unable to update this record because it is not unique! (2120)", SS_UI.Msg_Problem);
                                                }
                                                catch (Exception exCatchMoreThanonerecord) { }
                                            }
                                        }
                                    }

                                    if ((bGoodSQLCommand))
                                    {
                                        string strTempPathOfImage = gpcCls.CombineOrSplitApartPaths(item.Value.SFullPathToImage, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART);
                                        // Only the file name is stored as the pointer, with single
                                        // quotes doubled for the SQL literal; for example,
                                        // O'Neil.jpg is written as O''Neil.jpg.
                                        string strExecCommandUpdate = "UPDATE " + strOnlyTable + " SET " + strPointerField + "='" + (strTempPathOfImage ?? "").Replace("'", "''") + "' " + strRecordToExamine;
                                        bool bGoodSQLCommand2 = RunNonReturnQueryButExecuteOnly(strExecCommandUpdate);
                                        if ((bGoodSQLCommand2))

                                        {
                                            // After a successful update, the image is read into
                                            // the dictionary again and its disk entry is marked as
                                            // in the database, so the not-in-database test skips
                                            // it for later tables. The list view then shows the
                                            // new name, and the change is logged and counted.
                                            long lngReturnFileInfo = FillDictionaryWithOneImage(0, gpcCls.CombineOrSplitApartPaths(item.Value.SFullPathToImage, null, GeneralProceduresClass.RETURN_PATH_OR_FIRST_PART), WELVANIXExt2, strTempPathOfImage);
                                            if (mdctImagesOnDrive.ContainsKey(item.Key))
                                            {
                                                mdctImagesOnDrive[item.Key].BImageInDatabase = true;
                                            }

                                            //Update list view box with new name of file.
                                            UpdateListViewWithCorrectedImage(lngIDNumber, strTempPathOfImage, 1, i);
                                            strTempString = "\tCreated pointer for " + strTempPathOfImage;
                                            fsFile.WriteLine(strTempString);
                                            iCnt += 1;
                                        }
                                        else
                                        {
                                            // A failed update is reported and logged but not
                                            // counted.
                                            SS_UI.DisplayMsg("Unable to update the record! (2121)", SS_UI.Msg_Problem);
                                            strTempString = "\tUNABLE TO CREATE pointer for " + strTempPathOfImage;
                                            fsFile.WriteLine(strTempString);
                                        }
                                    }

                                    mcnn.Close();

                                }
                            }

                        }
                    }
                    #endregion

                    // The second stage is marked on the button and in the log.
                    rdoFixBrokenPointers.Text = "Working!!!".PadRight(strTemp.Length + 10);
                    rdoFixBrokenPointers.Refresh();

                    strTempString = "\nFix broken pointers at " + DateTime.Now.ToString();
                    fsFile.WriteLine(strTempString);

                    rtxtImageZipFileInfo.Text += "\n";
                    #region Fix Broken Pointers
                    for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++)
                    {
                        //This is done because some of the image nodes do not have their initial entries.
                        if ((mstrTableSQLCommandsForExaimingMissingOrBrknPtrs[i] == ""))
                        {
                            continue;
                        }

                        string strOnlyTable = mstrTablesWithImagesToZipUp[i, 0];
                        string strPointerField = mstrTablesWithImagesToZipUp[i, 1];

                        // Records whose trimmed pointer has three characters or fewer are not
                        // checked in this pass.
                        string mySQLCommand = mstrTableSQLCommandsForExaimingMissingOrBrknPtrs[i] + " WHERE LEN(TRIM(" + strPointerField + ")) > 3;";


                        bool bGoodSQLCommand = false;
                        mcnn.Open();
                        using (OleDbDataReader dr = GetData(mySQLCommand, mcnn, ref bGoodSQLCommand))
                        {
                            if ((bGoodSQLCommand))
                            {
                                string strKeyValueSuffixOfFileName = GetKeyFromFileName(i);
                                int iCntTemp = 0;
                                while (dr.Read())
                                {
                                    long lngIdForTable;
                                    if ((long.TryParse(dr[mstrTablesWithImagesToZipUp[i, 3]].ToString(), out lngIdForTable)))
                                    {
                                        #region Check Pointers
                                        // The expected file name starts with the prefix, the ID
                                        // and a dash; for example, prefix P and ID 42 give P42-. A
                                        // pointer is rebuilt when it lacks that start, or, for
                                        // every table except index 2, when it lacks the suffix
                                        // from GetKeyFromFileName.
                                        string strTempKey = mstrInitialFileNameCharacters[i] + lngIdForTable.ToString() + "-";
                                        string strPointerValue = dr[mstrTablesWithImagesToZipUp[i, 1]].ToString();
                                        if (((!(strPointerValue.StartsWith(strTempKey))) || (!strPointerValue.ToUpper().Contains(strKeyValueSuffixOfFileName) && (i != 2))))
                                        {
                                            #region Pointer is Not Proper
                                            // The replacement is looked up on disk by the full
                                            // expected key in upper case, that is P42- followed by
                                            // the suffix. When it is found, the record's pointer
                                            // is set to that file's name.
                                            string strKeyName = strTempKey + strKeyValueSuffixOfFileName;
                                            if (mdctImagesOnDrive.ContainsKey(strKeyName.ToUpper()))
                                            {
                                                string strTempPathOfImage = gpcCls.CombineOrSplitApartPaths(mdctImagesOnDrive[strKeyName.ToUpper()].SFullPathToImage, null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART);
                                                string strRecordToExamine = " WHERE " + mstrTablesWithImagesToZipUp[i, 3] + "=" + lngIdForTable.ToString();
                                                string strExecCommandUpdate = "UPDATE " + strOnlyTable + " SET " + strPointerField + "='" + (strTempPathOfImage ?? "").Replace("'", "''") + "' " + strRecordToExamine;
                                                bool bGoodSQLCommand2 = RunNonReturnQueryButExecuteOnly(strExecCommandUpdate);
                                                if ((bGoodSQLCommand2))

                                                {
                                                    UpdateListViewWithCorrectedImage(lngIdForTable, strTempPathOfImage, 1, i);
                                                    strTempString = "\t" + strPointerValue + " replaced with " + strTempPathOfImage + " for ID = " + lngIdForTable.ToString();
                                                    iCntFixed += 1;
                                                    fsFile.WriteLine(strTempString);
                                                }
                                            }
                                            else
                                            {
                                                // Missing files are counted per table. Only the
                                                // first two are logged and shown one by one, and a
                                                // count of three or more also brings one summary box
                                                // after the table has been read.
                                                iCntTemp += 1;
                                                if ((iCntTemp < 3))
                                                {
                                                    strTempString = "***No image for " + strKeyName;
                                                    fsFile.WriteLine(strTempString);
                                                    SS_UI.DisplayMsg(strKeyName + " does not exist! (2122)", SS_UI.Msg_Problem);
                                                }
                                            }
                                            #endregion
                                        }

                                        #endregion
                                    }

                                }
                                if ((iCntTemp >= 3))
                                {
                                    MessageBox.Show("There was " + iCntTemp.ToString() + " files not found!");
                                }
                                // After each table's records have been read, the database image
                                // dictionary and the disk image dictionary are rebuilt from
                                // scratch. This happens while the reader is still open.
                                mdctImageDictionary.Clear();
                                RetrieveImageNamesFromDatabase(0, 0);
                                FillDictionaryWithAllImagesOnDrive();

                            }

                        }
                        mcnn.Close();

                    }
                    #endregion

                    // Singular wording is used only for a count of exactly one, so zero and any
                    // larger number take the plural.
                    string strTempPlural = (iCnt != 1) ? " records with no image pointers and " : " record with no image pointers and ";
                    string strTempPlural2 = (iCntFixed != 1) ? " records with broken pointers that were fixed! " : " record with broken image pointers that were fixed!";
                    rdoFixBrokenPointers.Text = strTemp;
                    rdoFixBrokenPointers.Refresh();
                    MessageBox.Show("There were " + iCnt.ToString() + strTempPlural + iCntFixed.ToString() + strTempPlural2);


                    // The history file is closed only after both passes and the summary box, so
                    // every line written in this run is kept.
                    fsFile.Close();

                }
                // Whatever was chosen, including a no at the prompt, the selection returns to
                // viewing images.
                rdoViewImage.Checked = true;
            }
        }

        /// <summary>
        /// Checking the drive-browse option jumps to the drive information tab, where the path list
        /// is shown.
        /// </summary>
        private void rdoLookAtDifferentDrivesToPickBackUpLocation_Click(System.Object sender, System.EventArgs e)
        {
            if ((rdoLookAtDifferentDrivesToPickDBBackUpLocation.Checked))
            {
                tabControl1.SelectedTab = tabControl1.TabPages["tabForDriveInfo"];
            }
        }

        private void txtEnterURI4BackingUp_Enter(System.Object sender, System.EventArgs e)
        {
            // Remembers the share text as it was when the box received focus.
            mstrServerShareEntryValue = txtEnterURI4BackingUp.Text;
        }

        /// <summary>
        /// When the last-used-location option of the current mode is checked, the zip label gets
        /// that folder joined with a new date-based name. The space check then runs against the
        /// required size.
        /// </summary>
        private void rdoLastLocationUsed_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (((rdoLastDBLocationUsed.Checked) & (mbytViewingOption == 1)) || ((rdoLastPhotosLocationUsed.Checked) & (mbytViewingOption == 2)))
            {
                System.Windows.Forms.Label lblTempZip = (mbytViewingOption == 1) ? lblZipFileName4DB : lblZipFileName4Photos;
                System.Windows.Forms.TextBox txtTempLocation = (mbytViewingOption == 1) ? txtLastDBBackedUpLocation : txtLastPhotosBackedUpLocation;
                System.Windows.Forms.Label lblTempSpaceRequired = (mbytViewingOption == 1) ? lblSpaceRequired : lblSpaceRequiredForPhotosBackup;

                lblTempZip.Text = gpcCls.CombineOrSplitApartPaths(txtTempLocation.Text, CreateNameFromDate(mstrBackUpExtension, bolStorePermenantly: true));

                DetermineLocationsForBackUpOperation(0, 0, lblTempSpaceRequired.Text);

            } // End If rdoLastLocationUsed.Checked = True

        }

        /// <summary>
        /// Runs on every keystroke. Navigation happens only once the text names an existing folder,
        /// so a partly typed path only updates the label.
        /// </summary>
        private void txtEnterURI4BackingUp_TextChanged(System.Object sender, System.EventArgs e)
        {
            lblPathChosen.Text = txtEnterURI4BackingUp.Text;
            if ((Directory.Exists(txtEnterURI4BackingUp.Text)))
            {
                ShareDirectoryFound();
            }
        }

        /// <summary>
        /// Moves browsing to the typed share, lists its subfolders and compares its free space with
        /// the required size on the drive tab.
        /// </summary>
        private void ShareDirectoryFound()
        {
            mstrStartingLocation = txtEnterURI4BackingUp.Text;
            SetUpListBoxForLocation(mstrStartingLocation);

            long lngAvailableFreeSpace = GetAvailableSpaceOnSharedDrive(mstrStartingLocation);

            SetSpaceAvailableColorAndSizeAvailable(lngAvailableFreeSpace, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);

        }

        /// <summary>
        /// Builds the zip name from the chosen previous folder. This happens only when that option
        /// is checked for the current mode and the combo box holds a folder rather than its prompt
        /// text. Otherwise the database zip-name label is cleared, in either mode.
        /// </summary>
        private void rdoPreviousLocation_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (((rdoPreviousDBLocations.Checked) & (mbytViewingOption == 1) & (cbxDBPreviousLocation.SelectedItem.ToString() != MESSAGE_FOR_COMBO_BOX_PROMPT))
                || ((rdoPreviousPhotosLocations.Checked) & (mbytViewingOption == 2) & (cbxPhotosPreviousLocation.SelectedItem.ToString() != MESSAGE_FOR_COMBO_BOX_PROMPT)))
            {
                System.Windows.Forms.Label lblTempZip = (mbytViewingOption == 1) ? lblZipFileName4DB : lblZipFileName4Photos;
                System.Windows.Forms.ComboBox cbxTempLocation = (mbytViewingOption == 1) ? cbxDBPreviousLocation : cbxPhotosPreviousLocation;
                System.Windows.Forms.Label lblTempSpaceRequired = (mbytViewingOption == 1) ? lblSpaceRequired : lblSpaceRequiredForPhotosBackup;


                lblTempZip.Text = gpcCls.CombineOrSplitApartPaths(cbxTempLocation.SelectedItem.ToString(), CreateNameFromDate(mstrBackUpExtension, bolStorePermenantly: true));

                DetermineLocationsForBackUpOperation(0, 0, lblTempSpaceRequired.Text);
            }
            else
            {
                lblZipFileName4DB.Text = "";
            }

        }

        /// <summary>
        /// The all option lists the backups from the last 270 days up to now and shows the start
        /// date on its radio button. The by-date option clears the listing, which a date picked on
        /// the calendar then refills.
        /// </summary>
        private void rdoListBoxShownByDateOrAll(System.Object sender, System.EventArgs e)
        {
            if (rdoListBoxShownByAllDB.Checked && mbytViewingOption == 1)
            {
                ListBox lbxTemp = lbxPreviousDBBackupsChosenFromCalendar;
                DateTime dtmEnd = DateTime.Now;
                DateTime dtmStart = dtmEnd.AddDays(Convert.ToDouble(-((270))));

                System.Windows.Forms.DateRangeEventArgs e2 = new System.Windows.Forms.DateRangeEventArgs(dtmStart, dtmEnd);
                rdoListBoxShownByAllDB.Text = "Since " + e2.Start.ToShortDateString();
                FillInListBoxOfBackUpFiles(e2, lbxTemp);
            }
            else if (rdoListBoxShownByDateDB.Checked && mbytViewingOption == 1)
            {

                this.lbxPreviousDBBackupsChosenFromCalendar.Items.Clear();
            }
            else if (rdoListBoxShownByAllPhoto.Checked && mbytViewingOption == 2)
            {
                ListBox lbxTemp = this.lbxPreviousPhotosBackupsChosenFromCalendar;
                DateTime dtmEnd = DateTime.Now;
                DateTime dtmStart = dtmEnd.AddDays(Convert.ToDouble(-((270))));

                System.Windows.Forms.DateRangeEventArgs e2 = new System.Windows.Forms.DateRangeEventArgs(dtmStart, dtmEnd);
                rdoListBoxShownByAllPhoto.Text = "Since " + e2.Start.ToShortDateString();
                FillInListBoxOfBackUpFiles(e2, lbxTemp);
            }
            else if (rdoListBoxShownByDatePhoto.Checked && mbytViewingOption == 2)
            {

                this.lbxPreviousPhotosBackupsChosenFromCalendar.Items.Clear();
            }

        }

        /// <summary>
        /// Adds up, over every image table, the size returned by FillDictionaryWithListingOfImages,
        /// passing each call the running total. Each query takes the distinct non-blank pointer
        /// values, together with the table's image folder under the database path.
        /// </summary>
        private long RetrieveImageNamesFromDatabase(long lngFileSize, long lngFileCount = 0)
        {
            //This loop will grab all the image names from the variety of tables.
            for (int i = 0; i < mstrTablesWithImagesToZipUp.GetLength(0); i++)
            {
                string strTableOnly = mstrTablesWithImagesToZipUp[i, 0];
                string strFieldName = mstrTablesWithImagesToZipUp[i, 1];
                string strPath = gpcCls.CombineOrSplitApartPaths(clsEnvironmentVariableValues.SSDatabasePath, mstrTablesWithImagesToZipUp[i, 2] + "\\");
                string SQLCommand = "SELECT DISTINCT " + strFieldName + " FROM " + strTableOnly + " WHERE LEN(TRIM(" + strFieldName + ")) > 0;";

                lngFileSize = FillDictionaryWithListingOfImages(lngFileSize, SQLCommand, strPath, strTableOnly, lngFileCount);
            }
            return lngFileSize;
        }

        /// <summary>
        /// With finance checked out in database mode, asks whether only finance was meant. Yes
        /// switches to option 7, No keeps the given option, and Cancel skips unzipping. When option
        /// 7 is passed in, the question is not asked.
        /// </summary>
        private void RestoreFile(string strFileNameToRestore, byte bytCode = 1, bool bolShowStatusTab = false, string strSingleImageToRestore = null)
        {
            System.Windows.Forms.DialogResult ConfirmFinanceOnlyRestore = System.Windows.Forms.DialogResult.No;
            if ((mbytViewingOption == 1) && (chkCheckOutFinance.Checked) && (lblFinanceCheckedOutLabelFYI.Visible) && (bytCode != 7))
            {
                ConfirmFinanceOnlyRestore = MessageBox.Show("Finance has been checked out.  Did you mean to restore only Finance?", "Finance Checked Out", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (ConfirmFinanceOnlyRestore == System.Windows.Forms.DialogResult.Yes)
                {
                    bytCode = 7;
                }
            }
            if (System.Windows.Forms.DialogResult.Cancel != ConfirmFinanceOnlyRestore)
            {
                UnzipFileAndExtractEntities(bytCode, strSingleImageToRestore, strFileNameToRestore, "");
            }

            // If unzipping set mbExitProgram, the cursor is reset and the form's close handler
            // runs.
            if (mbExitProgram)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                btnCloseBackup_Click(null, null);
            }

        }

        /// <summary>
        /// Shows free space with thousands separators. The label is green only when free space is
        /// strictly more than the required size, and yellow when it is equal or less; for example,
        /// 5,000 free against 5,000 required is yellow. The required label must hold a number, with
        /// commas allowed.
        /// </summary>
        private void SetSpaceAvailableColorAndSizeAvailable(long lngAvailableFreeSpace, System.Windows.Forms.Label lblTempSpaceRequired, System.Windows.Forms.Label lblTempSpaceAvailable)
        {
            if (lngAvailableFreeSpace > -1)
            {
                lblTempSpaceAvailable.Text = lngAvailableFreeSpace.ToString("#,##0");
                if (lngAvailableFreeSpace > Convert.ToInt64(lblTempSpaceRequired.Text.Replace(",", "")))
                {
                    lblTempSpaceAvailable.BackColor = Color.ForestGreen;
                }
                else
                {
                    lblTempSpaceAvailable.BackColor = Color.Yellow;
                }
            }
            else if (lngAvailableFreeSpace == -1)
            {
                lblSpaceAvailable.Text = "None Selected";
                lblSpaceAvailable.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Bolds the backup dates on the current mode's calendar. The text is split on pipes, and a
        /// piece that does not parse leaves its slot at DateTime.MinValue; for example, three
        /// pieces with an unreadable middle one still give three slots.
        /// </summary>
        private void SetUpCalendarWithBackupDates(string strDatesOfBackup)
        {
            string[] aryDatesOfBackup = strDatesOfBackup.Split('|');
            DateTime[] dtmBoldedDates = new DateTime[aryDatesOfBackup.Length];

            for (int i = 0; i < aryDatesOfBackup.Length; i++)
            {
                DateTime dtmTemp;
                if (DateTime.TryParse(aryDatesOfBackup[i], out dtmTemp))
                {
                    dtmBoldedDates[i] = dtmTemp;
                }
            }

            // Any mode other than 1 or 2 leaves both calendars unchanged.
            if ((mbytViewingOption == 1))
            {
                monthCalendar4DB.BoldedDates = dtmBoldedDates;
            }
            else if ((mbytViewingOption == 2))
            {
                monthCalendar4Photos.BoldedDates = dtmBoldedDates;
            }
        }

        /// <summary>
        /// An empty location lists every drive as its name, a tab and the share path from
        /// mdctDriveInfo. A drive whose details or stored share path cannot be read is listed as
        /// not available. Any other location lists the go-up and make-folder entries, followed by
        /// the subfolders of mstrStartingLocation.
        /// </summary>
        private void SetUpListBoxForLocation(string strCurrentLocation)
        {
            lbxPath.Items.Clear();
            Dictionary<string, DriveInfo> dctDrivesListed = new Dictionary<string, DriveInfo>();

            if (strCurrentLocation == "")
            {
                SetSpaceAvailableColorAndSizeAvailable(-1, lblSpaceRequiredLabelOnDriveInfoTab, lblSpaceAvailable);
                foreach (DriveInfo diDrive in DriveInfo.GetDrives())
                {
                    lblPathChosen.Text = "";
                    try
                    {
                        //Reading these values fails for a drive that is not ready.
                        string strDriveDetails = diDrive.AvailableFreeSpace.ToString() + "---" + diDrive.DriveFormat.ToString() + "---" + diDrive.DriveType.ToString() + "---" + diDrive.IsReady.ToString() + "---" + diDrive.RootDirectory.ToString() + "---" + diDrive.TotalFreeSpace.ToString() + "---" + diDrive.TotalSize.ToString() + "---" + diDrive.ToString() + "-";
                        lbxPath.Items.Add(diDrive.Name.ToString() + "\t" + mdctDriveInfo[diDrive.Name.ToString()].sUNC);
                        dctDrivesListed.Add(diDrive.ToString(), diDrive);
                    }
                    catch (Exception)
                    {
                        lbxPath.Items.Add(diDrive.Name.ToString() + " Drive not available");
                    }
                }
            }
            else
            {
                lblPathChosen.Text = mstrStartingLocation;
                string[] strDirectories = Directory.GetDirectories(mstrStartingLocation);
                lbxPath.Items.Add(GO_UP_ONE_DIRECTORY);
                lbxPath.Items.Add(MAKE_DIRECTORY);
                foreach (string strDirectory in strDirectories)
                {
                    lbxPath.Items.Add(strDirectory);
                }
            }

            // Details are appended only for drives that were read without error, so nothing is
            // added for folder views.
            foreach (KeyValuePair<string, DriveInfo> item in dctDrivesListed)
            {
                rtxtInfoFromDriveTab.Text += "\n" + item.Key + " - " + item.Value.Name + "\n\t";
                rtxtInfoFromDriveTab.Text += item.Value.AvailableFreeSpace.ToString() + " - " + item.Value.VolumeLabel + " - " + item.Value.Name;
                rtxtInfoFromDriveTab.Refresh();
            }
        }

        /// <summary>
        /// Checks that the zip belongs to the current database, then restores it or asks for a
        /// file. A path containing the current GUID counts as a match. Otherwise image-only option
        /// 2 is refused, and other options read the zip comment, whose fifth tab-separated field
        /// must equal the GUID for the restore to go on without asking.
        /// </summary>
        private void StartRestoreProcess(System.Windows.Forms.Label lblTemp, byte bytRestoreOption, string strFilter, bool bolShowStatusTab = true, string strSingleImageToRestore = null, int intCallCount = 1)
        {
            System.Windows.Forms.DialogResult MsgBoxResult = System.Windows.Forms.DialogResult.Yes;

            if ((!lblTemp.Text.ToUpper().Trim().Contains(clsEnvironmentVariableValues.SSDataBaseGuidID.ToUpper().Trim())) && (File.Exists(lblTemp.Text)))
            {
                //This logic is to prevent one church's database being used on a different church's' db.
                switch (bytRestoreOption)
                {
                    case 2: //Image only 
                        MsgBoxResult = System.Windows.Forms.DialogResult.No;
                        MessageBox.Show("You CANNOT restore a different database then currently selected!(2119)");
                        break;
                    default:

                        MsgBoxResult = System.Windows.Forms.DialogResult.No;
                        string[] aryStrings = RetrieveCommentsFromZipFile(rtxtImageZipFileInfo, lblTemp.Text).Split('\t');
                        // More than five fields are needed before field 4 is read, and fewer
                        // fields are treated as a different database.
                        if ((aryStrings.GetLength(0)) > 5)
                        {
                            string strChurchGUIDtemp2 = aryStrings[4];
                            if (clsEnvironmentVariableValues.SSDataBaseGuidID.ToUpper() == strChurchGUIDtemp2.ToUpper())
                            {
                                // The comparison value 1 records a matching database and 3 a
                                // mismatch that the user was asked about.
                                mbytComparisonBetweenBackupAndCurrentDatabase = 1;
                                MsgBoxResult = System.Windows.Forms.DialogResult.Yes;
                            }
                            else
                            {
                                MsgBoxResult = MessageBox.Show("This backup is from a different church database. Do you still want to Restore from this file?", "Different zip file", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                                mbytComparisonBetweenBackupAndCurrentDatabase = 3;
                            }
                        }
                        else
                        {
                            MsgBoxResult = MessageBox.Show("This backup is from a different church database. Do you still want to Restore from this file?", "Different zip file", MessageBoxButtons.YesNoCancel);
                            mbytComparisonBetweenBackupAndCurrentDatabase = 3;
                        }
                        break;
                }
            }
            else if ((lblTemp.Text.ToUpper().Trim().Contains(clsEnvironmentVariableValues.SSDataBaseGuidID.ToUpper().Trim())) && (File.Exists(lblTemp.Text)))
            {
                mbytComparisonBetweenBackupAndCurrentDatabase = 1;
            }

            // A file that does not exist skips the checks above and keeps the result at Yes, so it
            // goes straight to the picker.
            if ((MsgBoxResult == System.Windows.Forms.DialogResult.Yes))
            {
                // In select-file mode the label is cleared to force the picker. The exceptions are
                // the picker's own recursive call, marked by intCallCount -1, and restoring
                // missing and different images from an existing photo zip.
                if (!(((mbytViewingOption == 2) && (rdoRestoreMissingAndDifferentImages.Checked) && (File.Exists(lblTemp.Text)))))
                {
                    if ((mbytViewingOption == 1) && (rdoSelectFileDuringRestoreDB.Checked) || (mbytViewingOption == 2) && (rdoSelectFileDuringRestorePhoto.Checked))
                    {
                        if ((intCallCount != -1))
                        {
                            lblTemp.Text = "";
                        }
                    }
                }
                if ((File.Exists(lblTemp.Text)))
                {
                    RestoreFile(lblTemp.Text, bytRestoreOption, bolShowStatusTab, strSingleImageToRestore);
                }
                else
                {
                    // The picked file runs through this method again, which repeats the GUID check
                    // with the single-image choice dropped. An empty result ends the process here.
                    lblTemp.Text = FindFileToOpen(strFilter);
                    if ((lblTemp.Text.Length > 0))
                    {
                        StartRestoreProcess(lblTemp, bytRestoreOption, strFilter, bolShowStatusTab: true, strSingleImageToRestore: null, intCallCount: -1);
                    }
                }
            }
        }
    }
}
