using System;
using System.IO;
using System.Linq;
using System.Security.Principal;

namespace Valdalix.IO.Files
{
    public class LockFile
    {
        /// <summary>
        /// Creates a lock file because a file is opened
        /// so other users know the file is in use
        /// </summary>
        /// <param name="path">File path of the file opened</param>
        public void CreateLockFile(string path)
        {
            // One line is appended per open, so the same user can be listed more than once.
            string lockPath = path + ".locked";
            string username = WindowsIdentity.GetCurrent().Name;
            File.AppendAllText(lockPath, username + Environment.NewLine);
        }
        /// <summary>
        /// Removes current user from lockfile
        /// </summary>
        /// <param name="path">File path of the file closed</param>
        public void DeleteLockFile(string path)
        {
            string lockPath = path + ".locked";
            // The lock file must exist, or reading it throws.
            string[] lines = File.ReadAllLines(lockPath);
            // A single entry means the lock file is removed entirely.
            if (lines.Length == 1) { File.Delete(lockPath); return; }
            string username = WindowsIdentity.GetCurrent().Name;
            StreamWriter sw;
            for (int i = 0; i < lines.Length; i++)
            {
                // Every line naming the current user is cleared. Cleared and blank lines are
                // skipped on rewrite.
                if (lines[i] == username) lines[i] = null;
            }
            // This StreamWriter overwrites the lock file with the remaining users.
            sw = new StreamWriter(lockPath);
            foreach (string line in lines)
            {
                if (!String.IsNullOrWhiteSpace(line)) sw.WriteLine(line);
            }
            sw.Close();
        }
        /// <summary>
        /// Checks if a lock file exists
        /// </summary>
        /// <param name="path">File path of the file opened</param>
        /// <returns>Contents of the lock file, or null if there is none</returns>
        public string CheckForLockFile(string path)
        {
            string lockPath = path + ".locked";
            // Otherwise the full text is returned, one user per line.
            if (!File.Exists(lockPath)) return null;
            StreamReader sr = new StreamReader(lockPath);
            string lockedBy = sr.ReadToEnd();
            sr.Close();
            return lockedBy;
        }
    }
}
