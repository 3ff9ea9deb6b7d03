/*
 * Appends timestamped error lines from the utility classes to ErrorLog.txt in the program's
 * folder. Writing never throws, so a failed log write cannot end the caller's own error handling.
 */
using System;
using System.IO;

namespace UtilityLog
{
    /// <summary>
    /// Error log shared by the RALMENEX.Utility classes.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object _Lock = new object();

        /// <summary>
        /// Appends "time TAB source TAB message" as one line.
        /// </summary>
        public static void WriteLog(string source, string message)
        {
            try
            {
                lock (_Lock)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + source + "\t" + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
