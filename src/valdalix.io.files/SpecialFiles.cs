using System;
using System.IO;

namespace Valdalix.IO.Files
{
    public class SpecialFiles
    {
        /// <summary>
        /// Create shortcut
        /// </summary>
        /// <param name="location">Location for file</param>
        /// <param name="filename">name of file (and path)</param>
        /// <param name="path">path to shortcut</param>
        public void CreateShortcut(string location,string filename,string path) {
            // WshShell only creates shortcuts for names ending in .lnk or .url.
            if (!filename.EndsWith(".lnk")) filename += ".lnk";
            var shell = new IWshRuntimeLibrary.WshShell();
            location = Path.Combine(location, filename);
            var link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(location);
            link.Description = filename;
            link.TargetPath = path;
            // Nothing is written to disk until Save is called.
            link.Save();
        }
    }
}
