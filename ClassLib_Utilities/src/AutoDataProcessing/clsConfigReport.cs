/*
 * Settings and launcher of the automated report that runs after each separation. Whether it is on
 * and which report program to run are kept in the program's INI file ([Report] section) and
 * written as soon as they change; the ladder options come from the method of the current run.
 * DoReport runs the report program on one raw file, waits for it and keeps what went wrong in
 * ErrorMsg.
 */
using System;
using System.Diagnostics;
using RALMENEX.Utility.Files;

namespace ClassLib_AutoDataProcessing
{
    public class clsConfigReport
    {
        private const string Section = "Report";
        /// <summary>
        /// Longest wait for the report program before it is stopped.
        /// </summary>
        private const int TimeoutMs = 300000;

        static clsConfigReport instance = new clsConfigReport();
        public static clsConfigReport Instance { get { return instance; } }

        private bool enableAutoReport;
        private string reportApp;

        private clsConfigReport()
        {
            CIniFile ini = new CIniFile();
            enableAutoReport = ini.IniReadBool(Section, "EnableAutoReport", false);
            reportApp = ini.IniReadStr(Section, "ReportApp", "");
        }

        public bool EnableAutoReport
        {
            get { return enableAutoReport; }
            set { enableAutoReport = value; new CIniFile().IniWriteValue(Section, "EnableAutoReport", value.ToString()); }
        }

        /// <summary>
        /// Full path of the report program; never null.
        /// </summary>
        public string ReportApp
        {
            get { return reportApp; }
            set { reportApp = value ?? ""; new CIniFile().IniWriteValue(Section, "ReportApp", reportApp); }
        }

        /// <summary>
        /// Ladder options of the current run: make a size calibration file from this run at
        /// PathCalFile, or size this run with the one saved there.
        /// </summary>
        public bool CreateCalFile { get; set; }
        public bool UseCalFile { get; set; }
        public string PathCalFile { get; set; }

        public string ErrorMsg { get; private set; } = "";

        /// <summary>
        /// Runs ReportApp "rawFile" [-createcal ["path"]] [-usecal "path"] and waits. ErrorMsg is empty
        /// after a run that exits with 0, and otherwise says why it failed.
        /// </summary>
        public void DoReport(string rawFile)
        {
            ErrorMsg = "";
            string args = "\"" + rawFile + "\"";
            if (CreateCalFile)
                args += string.IsNullOrEmpty(PathCalFile) ? " -createcal" : " -createcal \"" + PathCalFile + "\"";
            else if (UseCalFile && !string.IsNullOrEmpty(PathCalFile))
                args += " -usecal \"" + PathCalFile + "\"";
            try
            {
                using (Process p = Process.Start(new ProcessStartInfo(reportApp, args) { UseShellExecute = false }))
                {
                    if (!p.WaitForExit(TimeoutMs))
                    {
                        p.Kill();
                        ErrorMsg = "Report program did not finish: " + reportApp;
                    }
                    else if (p.ExitCode != 0)
                        ErrorMsg = "Report program exited with code " + p.ExitCode + ": " + reportApp;
                }
            }
            catch (Exception ex)
            {
                ErrorMsg = "Report program could not run: " + ex.Message;
            }
        }
    }
}
