using System;
using System.IO;

namespace Valdalix.IO.Files
{
    public class Opening
    {
        /// <summary>
        /// Opens file to use in notepad++
        /// </summary>
        /// <remarks>
        /// Notepad++ is used when installed,
        /// otherwise Windows Notepad or the default program.
        /// </remarks>
        /// <param name="file">File to open</param>
        public void OpenTextFile(string file)
        {
            // Quoting keeps paths with spaces as one argument. The path is left as is when either
            // end already has a quote.
            if (!file.StartsWith("\"") && !file.EndsWith("\"")) file = "\"" + file + "\"";
            string file64 = @"C:\Program Files\Notepad++\notepad++.exe";
            string file32 = @"C:\Program Files (x86)\Notepad++\notepad++.exe";
            string fileOld = @"C:\Windows\notepad.exe";

            // Preference order: 64-bit Notepad++, 32-bit Notepad++, Windows Notepad, then the
            // program associated with the file.
            if (File.Exists(file64)) System.Diagnostics.Process.Start(file64, file);
            else if (File.Exists(file32)) System.Diagnostics.Process.Start(file32, file);
            else if (File.Exists(fileOld)) System.Diagnostics.Process.Start(fileOld, file);
            else System.Diagnostics.Process.Start(file);
        }
    }
}
