/*
 * Appends time-stamped lines to one text file, creating its folder and the file when they are
 * missing, and stops writing after the first failure, which it reports through clsAlertQueue.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class clsTxtLog
    {
        private string fileName;
        private Object mLock = new Object();

        /// <summary>
        /// False when no file name was given or after a write failed, and Log does nothing while it
        /// is false; setting it back to true lets Log try again.
        /// </summary>
        public Boolean Connected { get; set; }

        public clsTxtLog(String fname)
        {
            this.Connected = false;
            this.fileName = fname;

            // An empty name leaves the log disconnected, and a bare file name with no folder part
            // skips directory creation.
            if (this.fileName != string.Empty)
            {
                String FullPath = Path.GetDirectoryName(fname);
                if (FullPath != string.Empty)
                {
                    if (!Directory.Exists(FullPath))
                    {
                        Directory.CreateDirectory(FullPath);
                    }
                }
                this.Connected = true;
            }
        }

        public Boolean Log(String msg)
        {
            Boolean Result = false;

            if (this.Connected)
            {
                // Serializes writes through this instance so lines from several threads do not
                // interleave.
                lock (mLock)
                {
                    try
                    {
                        if (!File.Exists(this.fileName))
                        {
                            FileStream fs = File.Create(this.fileName);
                            fs.Close();
                        }
                        // Each line starts with month/day/year and 24-hour time, then a space and
                        // the message, and ends with CRLF.
                        String result = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss ") + msg + "\r\n";
                        using (System.IO.FileStream fs = System.IO.File.OpenWrite(this.fileName))
                        {
                            // OpenWrite does not truncate, so seeking to the end turns this write
                            // into an append.
                            fs.Seek(0, System.IO.SeekOrigin.End);
                            Byte[] buffer = new System.Text.UTF8Encoding(true).GetBytes(result);
                            fs.Write(buffer, 0, buffer.Length);
                            fs.Close();
                            Result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Disconnecting makes later calls return false at once instead of failing
                        // again.
                        this.Connected = false;
                        String Msg = "Error writing to " + this.fileName + "\r\n" + ex.Message;
                        clsAlertQueue.Instance.AlertMessages.Add(DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + "\r\n" + Msg);
                        Result = false;
                    }
                }
            }
            return Result;
        }
    }
}
