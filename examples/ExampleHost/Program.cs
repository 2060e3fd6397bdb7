// Plays the host program's part: makes the database if it is missing, points the settings file
// at it, creates VelroLor and calls ShowDotNETModalForm with the command line's arguments.
// Usage: ExampleHost.exe DATABASE FORM [COMMAND [VALUE [TEXT [B1 [B2 [B3 [B4]]]]]]]
using System;
using System.IO;
using BririMex;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("Usage: ExampleHost DATABASE FORM [COMMAND [VALUE [TEXT [B1 [B2 [B3 [B4]]]]]]]");
            return 2;
        }
        string strDatabase = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(Path.GetDirectoryName(strDatabase));
        if (!File.Exists(strDatabase)) System.Data.OleDb.JetDatabase.Create(strDatabase);

        VelroLor ext = new VelroLor();
        Directory.CreateDirectory(ext.GetShepherdsStaffAppDataFolder());
        File.WriteAllText(ext.GetShepherdsStaffINIPathAndName(), "[Database]\n" +
            ext.GetShepherdsStaffKeyName_DatabasePath() + "=" + Path.GetDirectoryName(strDatabase) + "\n" +
            ext.GetShepherdsStaffKeyName_DatabaseName() + "=" + Path.GetFileName(strDatabase) + "\n");

        string Arg(int i, string strDefault) { return args.Length > i ? args[i] : strDefault; }
        string strError = string.Empty;
        int intResult = ext.ShowDotNETModalForm("<AppInfo/>", int.Parse(args[1]), "ADMIN", ref strError,
            int.Parse(Arg(2, "0")), int.Parse(Arg(3, "0")), Arg(4, ""),
            bool.Parse(Arg(5, "false")), bool.Parse(Arg(6, "false")), bool.Parse(Arg(7, "false")), bool.Parse(Arg(8, "false")));
        Console.WriteLine("Result: " + intResult);
        Console.WriteLine("Error: " + strError);
        return 0;
    }
}
