// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary, wshom.ocx),
// which only Windows has. Save() writes the shortcut as a Shell Link file [MS-SHLLINK].
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Any path is accepted here; Windows rejects ones not ending .lnk or .url.
        /// </summary>
        public object CreateShortcut(string path) => new WshShortcut(path);
    }

    class WshShortcut : IWshShortcut
    {
        readonly string path;
        public WshShortcut(string path) { this.path = path; }
        public string Description { get; set; }
        public string TargetPath { get; set; }

        public void Save()
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(0x4C); // HeaderSize
                w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray()); // LinkCLSID
                w.Write(0x04 | 0x08 | 0x80); // LinkFlags: HasName | HasRelativePath | IsUnicode
                w.Write(new byte[0x4C - 24]); // the header's other fields
                foreach (string s in new[] { Description, TargetPath }) // NAME_STRING, RELATIVE_PATH
                {
                    w.Write((ushort)s.Length);
                    w.Write(Encoding.Unicode.GetBytes(s));
                }
                w.Write(0); // TerminalBlock
            }
        }
    }
}
