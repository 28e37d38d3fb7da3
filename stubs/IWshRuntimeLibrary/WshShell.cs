// Stand-in for Windows Script Host shortcuts (IWshRuntimeLibrary.WshShellClass / IWshShortcut).
// The Windows shell writes a binary .lnk file; this stand-in writes, at the shortcut's path, a
// small text file with the target, arguments and working directory, so that the shortcut exists
// and can be read back.
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }
        public int WindowStyle { get; set; } = 1;

        public void Save()
        {
            StringBuilder contenido = new StringBuilder();
            contenido.AppendLine("TargetPath=" + TargetPath);
            contenido.AppendLine("Arguments=" + Arguments);
            contenido.AppendLine("WorkingDirectory=" + WorkingDirectory);
            contenido.AppendLine("Description=" + Description);
            contenido.AppendLine("IconLocation=" + IconLocation);
            contenido.AppendLine("WindowStyle=" + WindowStyle);
            File.WriteAllText(FullName, contenido.ToString());
        }
    }
}
