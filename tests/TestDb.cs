/*
 * Each instance builds a new Jet database in its own temporary folder and points the library's
 * settings at it, through the BRIRIMEX_APPDATA variable and a BririMex.ini naming that folder and
 * file. It also replaces SS_UI.ShowMessage so that message boxes return at once and their text is
 * recorded in order. Exec, Scalar and Rows each open and close their own connection, so no
 * connection stays open between calls. AddPerson is built on those helpers, and Dispose removes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using BririMex;

/// <summary>
/// A fresh database made from the schema, with the settings file pointed at it, and the
/// library's message boxes answered without a click (each message is recorded).
/// </summary>
internal sealed class TestDb : IDisposable
{
    /// <summary>
    /// A GUID in "N" format (32 hex digits, no hyphens) makes the folder unique, so tests never
    /// share database or settings files.
    /// </summary>
    public readonly string Folder;
    public readonly string Path;
    public readonly string ConnectionString;
    public readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Returned for any message box whose buttons are not OK alone, which lets a test choose how
    /// confirmations are answered.
    /// </summary>
    public DialogResult Answer = DialogResult.Yes;

    public TestDb()
    {
        Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brt-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Path = System.IO.Path.Combine(Folder, "Church.mdb");
        // The database must exist before the environment variable and ini file send the library to
        // this folder.
        JetDatabase.Create(Path);
        Environment.SetEnvironmentVariable("BRIRIMEX_APPDATA", Folder);
        File.WriteAllText(System.IO.Path.Combine(Folder, "BririMex.ini"), "[Database]\nDatabasePath=" + Folder + "\nDatabaseName=Church.mdb\n");
        ConnectionString = Temp_Class.BuildAccessMDBConnectionString(Path);
        // OK-only boxes always get OK and others get Answer; Messages keeps the text in call
        // order, which tests compare exactly.
        SS_UI.ShowMessage = (text, caption, buttons, icon, def) => { Messages.Add(text); return buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer; };
    }

    /// <summary>
    /// The caller owns the returned open connection and must dispose it.
    /// </summary>
    public OleDbConnection Open()
    {
        OleDbConnection cnn = new OleDbConnection(ConnectionString);
        cnn.Open();
        return cnn;
    }

    public int Exec(string sql)
    {
        using (OleDbConnection cnn = Open())
        using (OleDbCommand cmd = new OleDbCommand(sql, cnn))
            return cmd.ExecuteNonQuery();
    }

    public object Scalar(string sql)
    {
        using (OleDbConnection cnn = Open())
        using (OleDbCommand cmd = new OleDbCommand(sql, cnn))
            return cmd.ExecuteScalar();
    }

    /// <summary>
    /// All rows are copied into arrays before the reader and connection close; each array has
    /// FieldCount entries, with DBNull values kept as they are.
    /// </summary>
    public List<object[]> Rows(string sql)
    {
        List<object[]> rows = new List<object[]>();
        using (OleDbConnection cnn = Open())
        using (OleDbCommand cmd = new OleDbCommand(sql, cnn))
        using (OleDbDataReader rdr = cmd.ExecuteReader())
            while (rdr.Read()) { object[] row = new object[rdr.FieldCount]; rdr.GetValues(row); rows.Add(row); }
        return rows;
    }

    /// <summary>Adds a person (and a household when houseId is 0) and returns the PersonID.</summary>
    public int AddPerson(string first, string last, string sex, bool member, string birth = null, int houseId = 0, int sequence = 1)
    {
        // A houseId of 0 first creates a household named "<last> household" and takes the highest
        // HouseID as the new one.
        if (houseId == 0)
        {
            Exec("INSERT INTO Household ([Name]) VALUES ('" + last + " household')");
            houseId = (int)Scalar("SELECT MAX(HouseID) FROM Household");
        }
        // A birth date is written as a Jet date literal between # signs, and a null one becomes
        // NULL.
        Exec("INSERT INTO Person (HouseID, FirstName, LastName, Sex, IsMember, Sequence, BirthDate) VALUES (" + houseId + ", '" + first + "', '" + last + "', '" + sex + "', " + (member ? "True" : "False") + ", " + sequence + ", " + (birth == null ? "NULL" : "#" + birth + "#") + ")");
        // The highest PersonID is taken as the row just inserted.
        return (int)Scalar("SELECT MAX(PersonID) FROM Person");
    }

    public int HouseOf(int personId) { return (int)Scalar("SELECT HouseID FROM Person WHERE PersonID = " + personId); }

    public void Dispose()
    {
        // An IOException is swallowed, so a file still held open leaves the folder behind rather
        // than failing the test.
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
