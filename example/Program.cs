using System;
using System.IO;
using System.Linq;
using Valdalix.IO.Files;

class Program
{
    // example.exe FILE.csv VALUE...: appends the values as a row, marks the file as in use, releases it, creates FILE.csv.lnk
    static void Main(string[] args)
    {
        // Full path so GetDirectoryName below yields the folder even when a bare file name is
        // given.
        string csv = Path.GetFullPath(args[0]);
        new CSV().ExportRowToCSV(csv, args.Skip(1).ToArray());
        var lockFile = new LockFile();
        lockFile.CreateLockFile(csv);
        Console.Write("In use by: " + lockFile.CheckForLockFile(csv));
        lockFile.DeleteLockFile(csv);
        new SpecialFiles().CreateShortcut(Path.GetDirectoryName(csv), Path.GetFileName(csv), csv);
        Console.WriteLine("Shortcut: " + csv + ".lnk");
    }
}
