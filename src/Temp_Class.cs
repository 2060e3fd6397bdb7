/*
 * Opens a Jet (Access) database, reads a database ID from its Version table, and offers static
 * helpers that encrypt and decrypt text, hash bytes or files, and read note text. GetNoteText
 * takes a database GUID as its key and decrypts a note whose stored text starts with a fixed
 * marker. Encryption and decryption share one key path: GetSecureKey mixes the key string with its
 * MD5 hex and a static character table, and the result feeds Rijndael in CBC mode with a fixed IV.
 * Failures in the cipher helpers come back through a ref error string, not as exceptions.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Security;

namespace BririMex
{
    public class Temp_Class
    {
        /// <summary>
        /// Character table mixed into every derived key. GetSecureKey indexes it both forward and
        /// from its end, so changing it changes every key and leaves existing ciphertext
        /// unreadable.
        /// </summary>
        private static char[] mchrSecure = "REPLACE_WITH_SECURE_CHARACTER_TABLE_00000".ToCharArray();
        /// <summary>
        /// IV for both directions. Rijndael's default 128-bit block needs it to be exactly 16
        /// bytes, and text encrypted with one IV decrypts only with that same IV.
        /// </summary>
        private static readonly byte[] mbytVectorBytes = Encoding.ASCII.GetBytes("REPLACE_WITH_IV_");
        /// <summary>
        /// Key size in bits. Divided by 8, it asks the derive step for 32 key bytes.
        /// </summary>
        private const int mintKeysize = 256;

        /// <summary>
        /// Left closed once the constructor finishes, so callers must open it before use.
        /// </summary>
        public OleDbConnection cnnTemp = new OleDbConnection();
        public string DatabaseGuid;
        #region "Constructors"
        /// <summary>
        /// Opens the connection only long enough to read the first row of [Version]. The finally
        /// block closes it even when the query or read throws, but a failed Open throws before the
        /// try is entered.
        /// </summary>
        public Temp_Class(string strDatabaseAndPath)
        {
            OleDbCommand cmd = new OleDbCommand();

            cnnTemp.ConnectionString = BuildAccessMDBConnectionString(strDatabaseAndPath);
            cmd.Connection = cnnTemp;
            cnnTemp.Open();
            cmd.CommandText = "SELECT * FROM [Version];";

            try
            {
                using (OleDbDataReader dbRead = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                {
                    dbRead.Read();
                    DatabaseGuid = TypeExtensions.ConvertNullToString(dbRead, "DatabaseID");
                }
            }
            finally
            {
                cnnTemp.Close();
            }
        }
        #endregion

        /// <summary>
        /// Builds a Jet 4.0 OLE DB connection string for the given file with no database password.
        /// Share Deny None lets other processes open the same file at the same time.
        /// </summary>
        public static string BuildAccessMDBConnectionString(string strDBPathAndName)
        {
            return "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Jet OLEDB:Engine Type=5;" +
                    "Mode=Share Deny None;" +
                    "Jet OLEDB:Database Locking Mode=1;" +
                    "Jet OLEDB:System database=;" +
                    "Jet OLEDB:Global Partial Bulk Ops=2;" +
                    "Jet OLEDB:Registry Path=;" +
                    "Jet OLEDB:Database Password=;" +
                    "Data Source=" + strDBPathAndName + ";" +		// PATH AND FILENAME
                    "User ID = Admin;" +
                    "Password =;" +
                    "Jet OLEDB:Global Bulk Transactions=1;" +
                    "Jet OLEDB:SFP=False;" +
                    "Extended Properties=;" +
                    "Jet OLEDB:New Database Password=;" +
                    "Jet OLEDB:Create System Database=False;" +
                    "Jet OLEDB:Don't Copy Locale on Compact=False;" +
                    "Jet OLEDB:Compact Without Replica Repair=False;" +
                    "Jet OLEDB:Encrypt Database=False";
        }

        /// <summary>
        /// Dispatches on the operation code: 'D' decrypts Base64 text, 'E' encrypts to Base64, and
        /// any other value returns an empty string with strError untouched. Both directions derive
        /// the key from strKey the same way, so a round trip needs the same strKey.
        /// </summary>
        public static string EncryptDecryptText(string strKey, byte bytOperation, string strText, ref string strError)
        {
            string strResult = "";
            SecureString sstrSecureKey = GetSecureKey(strKey);

            if (bytOperation == 'D')
            {
                strResult = Decrypt(strText, sstrSecureKey, ref strError);
            }
            else if (bytOperation == 'E')
            {
                strResult = Encrypt(strText, sstrSecureKey, ref strError);
            }

            return strResult;
        }

        /// <summary>
        /// Builds the passphrase by walking the key string. At each index i, i%3==0 adds the key's
        /// own character and, while i is below the table length, a table character counted from the
        /// end. i%3==1 adds a character of the key's MD5 hex, and i%3==2 adds table character i.
        /// For a 9-character key and a table longer than 6, indexes 0, 3 and 6 each add two
        /// characters, so the result has 12.
        /// </summary>
        private static SecureString GetSecureKey(string strStartWith)
        {
            SecureString sstr = new SecureString();
            // Keys shorter than 7 characters are replaced by one fixed default, so all such keys
            // yield the same passphrase.
            if (strStartWith.Length < 7)
            {
                strStartWith = "DEFAULT_KEY_PLACEHOLDER";
            }
            byte[] key = Encoding.ASCII.GetBytes(strStartWith);
            string strMD5 = RetrieveMD5HashValue(null, false, key);

            for (int i = 0; i < strStartWith.Length; i++)
            {
                if ((i % 3) == 0)
                {
                    sstr.AppendChar(Convert.ToChar(strStartWith.Substring(i, 1)));
                }
                else if ((i % 3) == 1)
                {
                    // A key longer than the hash or the table wraps around them.
                    sstr.AppendChar(Convert.ToChar(strMD5.Substring(i % strMD5.Length, 1)));
                }
                else
                {
                    sstr.AppendChar(mchrSecure[i % mchrSecure.Length]);
                }
                // Only indexes below the table length get this mirrored second character. For a
                // table of length n, index 0 takes table[n-1] and index 3 takes table[n-4].
                if ((i % 3) == 0 && mchrSecure.Length > i)
                {
                    sstr.AppendChar(mchrSecure[(mchrSecure.Length - 1) - i]);
                }

            }
            return sstr;
        }

        /// <summary>
        /// Reverses Encrypt: it Base64-decodes the text, derives the same 32-byte key from the
        /// passphrase and decrypts with the shared IV. Any failure, such as bad Base64 or padding
        /// that does not match, becomes error code 001 and an empty result.
        /// </summary>
        private static string Decrypt(string cipherText, SecureString passPhrase, ref string strError)
        {
            try
            {
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
                using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase.ToString(), null))
                {
                    byte[] keyBytes = password.GetBytes(mintKeysize / 8);
                    using (RijndaelManaged symmetricKey = new RijndaelManaged())
                    {
                        symmetricKey.Mode = CipherMode.CBC;
                        using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, mbytVectorBytes))
                        {
                            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                            {
                                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                                {
                                    // With CBC padding the plaintext is never longer than the
                                    // ciphertext, so a buffer of the ciphertext's length is large
                                    // enough. decryptedByteCount trims off the unused tail.
                                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                    int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                    return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strError = "***ERROR!*** (001) " + ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8, encrypts it and returns Base64. Any failure sets error code
        /// 002 and returns an empty string.
        /// </summary>
        private static string Encrypt(string plainText, SecureString passPhrase, ref string strError)
        {
            try
            {
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase.ToString(), null))
                {
                    byte[] keyBytes = password.GetBytes(mintKeysize / 8);
                    using (RijndaelManaged symmetricKey = new RijndaelManaged())
                    {
                        symmetricKey.Mode = CipherMode.CBC;
                        using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, mbytVectorBytes))
                        {
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                                {
                                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                    // Writes the padded last block. Without it the stream would
                                    // hold back the final block, and ToArray would return
                                    // truncated ciphertext.
                                    cryptoStream.FlushFinalBlock();
                                    return Convert.ToBase64String(memoryStream.ToArray());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strError = "***ERROR!*** (002) " + ex.Message;
                return "";
            }
        }

        /// <summary>
        /// GetSecureKey calls this with a null file name and a false flag, so only the byte array
        /// is hashed.
        /// </summary>
        private static string RetrieveMD5HashValue(string strFileName, bool bolIsFileFlag, byte[] keyBytes)
        {
            return RetrieveHashValue(strFileName, bolIsFileFlag, keyBytes, "MD5");
        }

        /// <summary>Lower-case hex hash of a file or of the bytes given, with the named algorithm (MD5, SHA1, SHA256 ...).</summary>
        internal static string RetrieveHashValue(string strFileName, bool bolIsFileFlag, byte[] keyBytes, string strHashAlgorithm)
        {
            String strReturn;
            using (HashAlgorithm hashAlgorithm = HashAlgorithm.Create(strHashAlgorithm))
            {
                // The flag selects the source: true hashes the file opened from strFileName, and
                // false hashes the byte array. The unused argument is ignored.
                if (bolIsFileFlag)
                {
                    using (FileStream fs = File.OpenRead(strFileName))
                    {
                        strReturn = BitConverter.ToString(hashAlgorithm.ComputeHash(fs)).Replace("-", "").ToLower();
                    }
                }
                else
                {
                    strReturn = BitConverter.ToString(hashAlgorithm.ComputeHash(keyBytes)).Replace("-", "").ToLower();
                }
                return strReturn;
            }
        }

        /// <summary>
        /// Reads one note by ID and returns its text. It decrypts the text when it carries the
        /// marker and cuts it to intTruncate characters when that value is positive. IDs of 0 or
        /// below return an empty string without a query, and a missing row also yields an empty
        /// string.
        /// </summary>
        public static string GetNoteText(OleDbConnection cnn, int intNoteID, string strDatabaseGUID, int intTruncate = 0)
        {
            string strSQL = "";

            try
            {
                string strReturn = string.Empty;
                if (intNoteID > 0)
                {
                    strSQL = "SELECT [" + SS_DB.F_Note_Note + "] FROM [" + SS_DB.T_Note + "] WHERE NoteID = " + intNoteID + ";";
                    using (OleDbCommand oCmd = new OleDbCommand(strSQL, cnn))
                    using (OleDbDataReader oRs = oCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult))
                    {
                        if (oRs.HasRows)
                        {
                            oRs.Read();
                            strReturn = SS_DB.NullToString(oRs[0].ToString());
                            // The six-character marker flags encrypted text. It is stripped before
                            // the Base64 body is decrypted with the database GUID as the key.
                            if (strReturn.StartsWith("*1869*"))
                            {
                                string strError = string.Empty;
                                strReturn = EncryptDecryptText(strDatabaseGUID, (byte)'D', strReturn.Substring(6), ref strError);
                                // A note that cannot be decrypted is reported like any other error.
                                if (strError.Length > 0) throw new CryptographicException(strError);
                            }
                        }
                    }
                    // Truncation applies to the decrypted text. A 100-character note with
                    // intTruncate 40 returns its first 40 characters, while 0 keeps the whole
                    // note.
                    if (intTruncate > 0)
                    {
                        if (strReturn.Length > intTruncate)
                        {
                            return strReturn.Substring(0, intTruncate);
                        }
                    }
                    return strReturn;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the CryptographicException for a note that will not
                // decrypt, shows the message with the SQL text and returns the literal ERROR
                // instead of throwing.
                MessageBox.Show(ex.Message + " (903)" + "\n" + " SQL: " + strSQL);
                return ("ERROR");
            }
        }
    }
}
