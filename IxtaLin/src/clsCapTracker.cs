/*
 * Counts the runs made with each capillary array, by array serial number, in CapTracker.ini in
 * the log folder.
 */
using System;
using System.IO;

using RALMENEX.Utility.Files;

namespace IxtaLin
{
    public static class clsCapTracker
    {
        private static readonly object lockFile = new object();

        private static CIniFile TrackerFile()
        {
            Directory.CreateDirectory(AppInfo.LogPath);
            return new CIniFile(AppInfo.LogPath + "CapTracker.ini");
        }

        /// <summary>
        /// Runs counted for the array; 0 for an unknown or empty serial number.
        /// </summary>
        public static int GetRunCount(string capSN)
        {
            if (string.IsNullOrEmpty(capSN)) return 0;
            lock (lockFile)
                return TrackerFile().IniReadInt("Runs", capSN, 0);
        }

        /// <summary>
        /// Adds one run to the array's count and returns the new count.
        /// </summary>
        public static int IncrementRunCount(string capSN)
        {
            if (string.IsNullOrEmpty(capSN)) return 0;
            lock (lockFile)
            {
                int n = TrackerFile().IniReadInt("Runs", capSN, 0) + 1;
                TrackerFile().IniWriteValue("Runs", capSN, n.ToString());
                return n;
            }
        }
    }
}
