using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace HexViewer
{
    static class Utils
    {
        /// <summary>
        /// The per-user folder of the application; it holds the Settings folder.
        /// </summary>
        public static string ApplicationDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName); }
        }

        /// <summary>
        /// Opens a file or web address with the desktop's opener. Mono's shell execute finds no
        /// opener on Linux, so there the address goes to xdg-open.
        /// </summary>
        public static void OpenFile(string fileName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + fileName + "\"") { UseShellExecute = false });
            else
                Process.Start(fileName);
        }
    }
}
