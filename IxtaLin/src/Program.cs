/*
 * Entry point: an optional first argument names the program's INI file; the configuration is read
 * first, then clsStartup loads the language and asks for the login, and the main window runs
 * until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using RALMENEX.Utility.Files;

namespace IxtaLin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0) CIniFile.DefaultPath = Path.GetFullPath(args[0]);
            C_Config.ReadConfiguration();
            if (!clsStartup.Initialize()) return;
            Application.Run(new FormMain());
        }
    }
}
