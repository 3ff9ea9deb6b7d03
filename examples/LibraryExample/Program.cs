/*
 * Opens the libraries' screens that the program itself never opens. The first argument picks the
 * screen, the second names its input file:
 *   history <file.txt>     RALMENEX.Utility Viewer.ShowHistory on a tab-separated file
 *   2dalign <file.raw2d>   ClassLib_Utilities Form2DAlign.GetFrom2D; a missing file is made first
 *                          by Data2D.CreateSim2DFile
 *   readcap <file.raw>     ClassLib_Utilities FormReadCapPositions on a raw file
 *   peaks <file.ini> [<file.raw>]
 *                          ClassLib_Utilities FormPeaksRptParams on a report settings file; with a
 *                          raw file, clsPeaksReport.runPeaksReport then reports on it with those
 *                          settings and the CSV's name is printed
 *   basic                  RALMENEX.Controls Layout.Basic and Layout.BasicControls in a flow panel
 * The libraries log to CurrentUser.dbDatabase, which the program opens at login; here it is
 * LibraryExample.sdf beside the executable, created as Login creates the program's database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Forms;
using RALMENEX.Utility.Diagnostics;
using RALMENEX.Utility.Files;

namespace LibraryExample
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            string file = args.Length > 1 ? Path.GetFullPath(args[1]) : "";
            string sdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibraryExample.sdf");
            CurrentUser.dbDatabase = new dbSQLServer("Data Source=" + sdf);
            if (!File.Exists(sdf))
                Login.CreateDatabase(CurrentUser.dbDatabase);
            switch (args.Length > 0 ? args[0] : "")
            {
                case "history":
                    return Viewer.ShowHistory(file) ? 0 : 1;
                case "2dalign":
                    if (!File.Exists(file))
                        Data2D.CreateSim2DFile(file);
                    string raw = Form2DAlign.GetFrom2D(file);
                    Console.WriteLine(raw);
                    return string.IsNullOrEmpty(raw) ? 1 : 0;
                case "readcap":
                    Application.Run(new FormReadCapPositions(file));
                    return 0;
                case "peaks":
                    FormPeaksRptParams peaks = new FormPeaksRptParams { curFile = file };
                    Application.Run(peaks);
                    if (args.Length < 3)
                        return 0;
                    bool done = clsPeaksReport.runPeaksReport(Path.GetFullPath(args[2]), peaks.curFile);
                    Console.WriteLine(clsPeaksReport.ReportName);
                    return done ? 0 : 1;
                case "basic":
                    FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                    for (int i = 1; i <= 2; i++)
                        panel.Controls.Add(new RALMENEX.Controls.Layout.Basic { Header = "Basic " + i });
                    panel.Controls.Add(new RALMENEX.Controls.Layout.BasicControls());
                    Form form = new Form { Text = "Layout", Width = 700, Height = 500 };
                    form.Controls.Add(panel);
                    Application.Run(form);
                    return 0;
            }
            Console.WriteLine("LibraryExample history|2dalign|readcap|peaks|basic [file] [raw file for peaks]");
            return 2;
        }
    }
}
