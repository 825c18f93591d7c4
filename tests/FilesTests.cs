/*
 * xUnit tests for the Valdalix.IO.Files helpers: appending CSV rows with quoting, lock files that
 * record the current Windows user, and writing .lnk shortcuts. xUnit builds a new instance for
 * each test, so every test gets its own fresh temporary directory.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using Valdalix.IO.Files;
using Xunit;

public class FilesTests
{
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    readonly string user = WindowsIdentity.GetCurrent().Name;

    [Fact]
    public void ExportRowToCSV_AppendsRowsAndQuotesValuesHoldingTheSeparatorQuotesOrLineBreaks()
    {
        // Forces a semicolon list separator, which the expected text below uses as the field
        // separator.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE") { TextInfo = { ListSeparator = ";" } };
        string csv = Path.Combine(dir, "a.csv");
        new CSV().ExportRowToCSV(csv, new[] { "1", "a;b", "c,d" });
        new CSV().ExportRowToCSV(csv, new[] { "2" });
        string[] row = { "say \"hi\"", "x\ny" };
        new CSV().ExportRowToCSV(csv, row);
        // Line endings are normalized so the comparison holds on any platform; inner quotes come
        // out doubled.
        Assert.Equal("1;\"a;b\";c,d\n2\n\"say \"\"hi\"\"\";\"x\ny\"\n", File.ReadAllText(csv).Replace(Environment.NewLine, "\n"));
        // Exporting must leave the caller's array unchanged.
        Assert.Equal(new[] { "say \"hi\"", "x\ny" }, row);
    }

    [Fact]
    public void LockFile_NamesTheCurrentUserUntilDeleted()
    {
        string file = Path.Combine(dir, "a.txt");
        var lockFile = new LockFile();
        Assert.Null(lockFile.CheckForLockFile(file));
        lockFile.CreateLockFile(file);
        // The lock content is the user name plus a newline, and null means no lock exists.
        Assert.Equal(user + Environment.NewLine, lockFile.CheckForLockFile(file));
        lockFile.DeleteLockFile(file);
        Assert.Null(lockFile.CheckForLockFile(file));
    }

    [Fact]
    public void DeleteLockFile_RemovesOnlyTheCurrentUsersLine()
    {
        string file = Path.Combine(dir, "a.txt");
        // Seeds the lock file with another user's line; the lock path is the file name plus
        // ".locked".
        File.WriteAllText(file + ".locked", "other" + Environment.NewLine);
        var lockFile = new LockFile();
        lockFile.CreateLockFile(file);
        lockFile.DeleteLockFile(file);
        Assert.Equal("other" + Environment.NewLine, lockFile.CheckForLockFile(file));
    }

    [Fact]
    public void CreateShortcut_WritesLnkHoldingItsTarget()
    {
        new SpecialFiles().CreateShortcut(dir, "notes", "/some/target.txt");
        // A name already ending in ".lnk" gets no second extension.
        new SpecialFiles().CreateShortcut(dir, "other.lnk", "/x");
        // Decoded as UTF-16 because the shortcut stores its strings as Unicode.
        string lnk = Encoding.Unicode.GetString(File.ReadAllBytes(Path.Combine(dir, "notes.lnk")));
        Assert.Contains("/some/target.txt", lnk);
        Assert.True(File.Exists(Path.Combine(dir, "other.lnk")));
        Assert.False(File.Exists(Path.Combine(dir, "other.lnk.lnk")));
    }
}
