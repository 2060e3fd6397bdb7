using System;
using System.IO;
using System.Linq;
namespace BririMex
{
    //------------------------------------------------------------------------------------
    #region GeneralProceduresClass
    public class GeneralProceduresClass
    {// class starts
        #region VARIABLES AND PROPERTIES

        public const int RETURN_PATH_OR_FIRST_PART = 1;
        public const int RETURN_FILENAME_OR_SECOND_PART = 2;
        /// <summary>
        /// With ADD_FILE_EXTENSION_TO_FILENAME no backslash is added, so "report" and ".txt" join
        /// as "report.txt".
        /// </summary>
        public const int ADD_FILE_EXTENSION_TO_FILENAME = 3;
        public const string SPLIT_FILENAME_FROM_EXTENSION = "SPLIT FILE FROM EXTENSION";
        public const string GET_DRIVE_LETTER_OR_SERVER_SHARENAME = "GET DRIVE LETTER: OR SERVER & SHARENAME:";
        public const int RETURN_DRIVE_LETTER = 4;
        private const string PRE_STRING_FOR_ERROR_MESSAGE = "Error in GeneralProcedureClass: ";
        #endregion VARIABLES AND PROPERTIES
        //------------------------------------------------------------------------------------
        #region METHODS

        #region CombineOrSplitApartPaths

        public string CombineOrSplitApartPaths(string str1, string str2 = null, int intReturn = RETURN_PATH_OR_FIRST_PART, bool bolCreateDirectory = false)
        {
            string returnString = "";
            //-------------------------------------------------------------------------------------------
            if (str2 == null)
            {   //This part assumes passing in one and only one string and it is a path so it removes the filename and only returns path part
                // Dropping one trailing backslash makes "C:\a\b\" split like "C:\a\b", giving
                // "C:\a" and "b"; a null str1 throws here.
                if (str1.EndsWith("\\")) { str1 = str1.Substring(0, str1.Length - 1); } //this changes the last character from location folder path to filename
                int i = str1.LastIndexOf("\\");
                // An index below 1 covers both no backslash and a backslash only at position 0, so
                // "file.txt" and "\file" both return the error marker instead of splitting.
                if (i < 1)
                {
                    returnString = "***ERROR***";
                }
                else
                {
                    returnString = intReturn == RETURN_PATH_OR_FIRST_PART ? str1.Substring(0, i) : str1.Substring(i + 1);
                }
            }
            //-------------------------------------------------------------------------------------------
            else if (str2.ToUpper() == SPLIT_FILENAME_FROM_EXTENSION)
            {
                str1 = str1.Trim();
                int i = str1.LastIndexOf('.');
                // Requiring an index above 0 keeps a leading-dot name such as ".cfg" whole; with
                // no dot the whole trimmed name is returned whatever intReturn asks for.
                if (i > 0)
                {
                    returnString = intReturn == RETURN_PATH_OR_FIRST_PART ?
                        str1.Substring(0, i) : str1.Substring(i + 1);
                }
                else
                {
                    returnString = str1;
                }
            }
            //-------------------------------------------------------------------------------------------
            else if (str2.ToUpper() == GET_DRIVE_LETTER_OR_SERVER_SHARENAME)
            {
                // A letter A-Z followed by a colon is a local drive; a bare "C:" gives "C:" and an
                // empty rest. A relative path such as "Data\x" is neither a drive nor a share.
                if (str1.Length >= 2 && str1[1] == ':' &&
                    Convert.ToByte(Convert.ToChar(str1.Substring(0, 1).ToUpper())) >= 65 &&
                    Convert.ToByte(Convert.ToChar(str1.Substring(0, 1).ToUpper())) <= 90)
                {   //This is a local drive name, first char uppercase ASCII table
                    // For "C:\Data\x.txt" the first part is "C:\" and the rest is "\Data\x.txt";
                    // the rest starts at index 2 so it keeps its leading backslash.
                    returnString = intReturn == RETURN_PATH_OR_FIRST_PART ? str1.Substring(0, Math.Min(3, str1.Length)) : str1.Substring(2);
                }
                else if (str1.StartsWith("\\"))
                {   //This is a server/share path
                    // Searching from index 2 skips the leading "\\", so the first hit ends the
                    // server name and the second ends the share name; "\\srv\share\a" gives
                    // "\\srv\share" and "\a".
                    int i = str1.IndexOf("\\", 2);
                    if (i > -1) { i = str1.IndexOf("\\", i + 1); }
                    if (i > -1)
                    {
                        returnString = intReturn == RETURN_PATH_OR_FIRST_PART ? str1.Substring(0, i) : str1.Substring(i);
                    }
                    else
                    {
                        // A server path without a separator after the share name, such as
                        // "\\srv\share", yields an empty string, not the share.
                        returnString = "";
                    }
                }
                else
                {
                    returnString = "";
                }
            }
            //-------------------------------------------------------------------------------------------
            else
            {
                //This is the standard combining part
                str1 = str1.Trim();
                str2 = str2.Trim();
                //
                if (!str1.EndsWith("\\") && intReturn != ADD_FILE_EXTENSION_TO_FILENAME) { str1 = str1 + "\\"; }
                //second string should have already had any ".\" striped out and replaced with full path
                if (str1.EndsWith("\\") && str2.StartsWith("\\")) { str2 = str2.Substring(1); }
                returnString = str1 + str2;
                //-------------------------------------------------------------------------------------------
                if (bolCreateDirectory)
                {   //this create the path if it does not already exist, NOT the file (duh, can't create a file)
                    // The whole joined string is created as a folder, so str2 must name a folder,
                    // not a file, when bolCreateDirectory is set.
                    if (!System.IO.Directory.Exists(returnString))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(returnString);
                        }
                        catch (Exception ex)
                        {
                            SS_UI.DisplayMsg(PRE_STRING_FOR_ERROR_MESSAGE + ex.Message + "(2109)", SS_UI.Msg_Problem);
                            // Callers test for null to detect that the folder could not be
                            // created; the message has already been shown.
                            returnString = null; //some function that calls it is looking for a getting a null
                        }
                    }
                }
                //-------------------------------------------------------------------------------------------
            }
            return returnString;
        }//CombineOrSplitApartPaths
        #endregion CombineOrSplitApartPaths

        #endregion METHODS

    }//class ends
    #endregion GeneralProceduresClass
}//namespace ends
