using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BririMex
{
    /// <summary>
    /// The program's settings file (database path and name), connection strings, the audit log
    /// and the module names.
    /// </summary>
    internal static class SS_System
    {
        public static string Module_Membership = "Membership";

        public const string KeyName_DatabasePath = "DatabasePath";
        public const string KeyName_DatabaseName = "DatabaseName";

        /// <summary>
        /// Folder of the settings file. The environment variable BRIRIMEX_APPDATA points it
        /// elsewhere, which runs and tests use.
        /// </summary>
        public static string AppDataFolder
        {
            get
            {
                string strFolder = Environment.GetEnvironmentVariable("BRIRIMEX_APPDATA");
                if (string.IsNullOrEmpty(strFolder))
                    strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BririMex");
                return strFolder;
            }
        }

        /// <summary>An outside address or similar setting: the environment variable when set, else the default.</summary>
        public static string Setting(string strVariable, string strDefault)
        {
            string strValue = Environment.GetEnvironmentVariable(strVariable);
            return string.IsNullOrEmpty(strValue) ? strDefault : strValue;
        }

        /// <summary>
        /// Runs a blocking network call with no synchronization context: on a window's thread
        /// Mono's clients would post their completion to it and wait forever.
        /// </summary>
        public static T WithoutSynchronizationContext<T>(Func<T> call)
        {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try { return call(); }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }
        }

        public static string INIPathAndName
        {
            get { return Path.Combine(AppDataFolder, "BririMex.ini"); }
        }

        /// <summary>
        /// Value of a key of the settings file (key=value lines, any section); empty when the
        /// file or the key is missing.
        /// </summary>
        public static string ReadINIValue(string strKeyName)
        {
            if (!File.Exists(INIPathAndName)) return string.Empty;
            foreach (string strLine in File.ReadAllLines(INIPathAndName))
            {
                int intPos = strLine.IndexOf('=');
                if (intPos > 0 && strLine.Substring(0, intPos).Trim().Equals(strKeyName, StringComparison.OrdinalIgnoreCase))
                    return strLine.Substring(intPos + 1).Trim();
            }
            return string.Empty;
        }

        public static string GetDatabasePathAndName(ref string strDBName)
        {
            strDBName = ReadINIValue(KeyName_DatabaseName);
            string strPath = ReadINIValue(KeyName_DatabasePath);
            if (strPath.Length == 0 && strDBName.Length == 0) return string.Empty;
            // Joined with "\" as the host writes its paths, so the path code can split it again.
            return new GeneralProceduresClass().CombineOrSplitApartPaths(strPath, strDBName);
        }

        public static string BuildAccessMDBConnectionString(string strDBNameAndPath)
        {
            return Temp_Class.BuildAccessMDBConnectionString(strDBNameAndPath);
        }

        public static string GetSSDatabaseConnectionString()
        {
            return SS_DB.GetConnectionString();
        }

        /// <summary>Action word of an audit entry for an add (0), change (1) or copy (2).</summary>
        public static string GetAuditLogAction(short siAddEditMode)
        {
            switch (siAddEditMode)
            {
                case 1: return "Changed";
                case 2: return "Copied";
                default: return "Added";
            }
        }

        public static void InsertAuditLogEntry(string strUserID, string strModule, string strText)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(GetSSDatabaseConnectionString()))
                {
                    cnn.Open();
                    using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AuditLog (EntryDateTime, UserID, ModuleName, EntryText, MachineName) VALUES (?, ?, ?, ?, ?);", cnn))
                    {
                        cmd.Parameters.AddWithValue("@EntryDateTime", DateTime.Now);
                        cmd.Parameters.AddWithValue("@UserID", strUserID ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ModuleName", strModule ?? string.Empty);
                        cmd.Parameters.AddWithValue("@EntryText", strText ?? string.Empty);
                        cmd.Parameters.AddWithValue("@MachineName", Environment.MachineName);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, "SS_System", "InsertAuditLogEntry");
            }
        }

        /// <summary>
        /// Sends the grid as displayed (visible columns in display order, their header texts)
        /// to a CSV file that the user names, which any spreadsheet program opens.
        /// </summary>
        public static void ExportDataGridViewToSpreadsheet(ref DataGridView grd)
        {
            try
            {
                string strFileName;
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = "Spreadsheet (*.csv)|*.csv";
                    dlg.FileName = "Export.csv";
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    strFileName = dlg.FileName;
                }
                var columns = grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Join(",", columns.Select(c => CsvField(c.HeaderText))));
                foreach (DataGridViewRow row in grd.Rows)
                {
                    if (row.IsNewRow || !row.Visible) continue;
                    sb.AppendLine(string.Join(",", columns.Select(c => CsvField(Convert.ToString(row.Cells[c.Index].FormattedValue)))));
                }
                File.WriteAllText(strFileName, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                SS_UI.ProcessError(ex, 0, "SS_System", "ExportDataGridViewToSpreadsheet");
            }
        }

        private static string CsvField(string strValue)
        {
            strValue = strValue ?? string.Empty;
            return strValue.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + strValue.Replace("\"", "\"\"") + "\"" : strValue;
        }
    }
}
