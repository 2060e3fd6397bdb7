// STAND-IN: off Windows there is no Jet engine to make an empty Access file, so this creates a
// new SQLite database file for the OleDb stand-in from the schema that ships with the library
// (src/Schema.sql, embedded as BririMex.Schema.sql).
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public static class JetDatabase
    {
        /// <summary>Creates the database file with every table, view and seed row of the schema.</summary>
        public static void Create(string strDBPathAndName)
        {
            if (File.Exists(strDBPathAndName)) throw new IOException("The database already exists: " + strDBPathAndName);
            string strSchema;
            using (Stream s = typeof(JetDatabase).Assembly.GetManifestResourceStream("BririMex.Schema.sql"))
            using (StreamReader rdr = new StreamReader(s))
                strSchema = rdr.ReadToEnd();
            using (SqliteConnection cnn = new SqliteConnection("Data Source=" + strDBPathAndName + ";Version=3;Journal Mode=Wal"))
            {
                cnn.Open();
                using (SqliteCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = strSchema;
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
