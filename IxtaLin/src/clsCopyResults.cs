/*
 * Copies a run's results folder, with its sub-folders, to the copy path after the run.
 */
using System;
using System.IO;

namespace IxtaLin
{
    public class clsCopyResults
    {
        private static readonly clsCopyResults instance = new clsCopyResults();

        public static clsCopyResults Instance { get { return instance; } }

        public string ErrorMsg { get; private set; } = "";

        /// <summary>
        /// Creates the folders and overwrites existing files; false with ErrorMsg set on failure.
        /// </summary>
        public bool copyDirectory(string src, string dst)
        {
            ErrorMsg = "";
            try
            {
                Directory.CreateDirectory(dst);
                foreach (string f in Directory.GetFiles(src))
                    File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);
                foreach (string d in Directory.GetDirectories(src))
                    if (!copyDirectory(d, Path.Combine(dst, Path.GetFileName(d))))
                        return false;
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Copy " + src + " to " + dst + ": " + ex.Message;
                return false;
            }
        }
    }
}
