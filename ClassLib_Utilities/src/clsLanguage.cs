/*
 * Holds the interface text as a key-to-string table, loaded from a text file with one "key, value"
 * row per line, and returns entries with placeholders filled in. ReadText must run first. Until
 * then, and for any unknown key, the GetText methods return an empty string. The table is static
 * and shared across the process. Reading an existing file clears it before the file is parsed.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System;

namespace ClassLib_Utilities
{
    public static class clsLanguage
    {
        private static Dictionary<string, string> appText = new Dictionary<string, string>();

        public static Dictionary<string, string> AppText
        {
            get { return appText; }
        }

        /// <summary>
        /// Only this overload turns #N into a line break. The #X and #Y overloads leave #N as it
        /// is.
        /// </summary>
        public static string GetText(string key)
        {
            string sVal = string.Empty;
            try
            {
                if (appText.ContainsKey(key))
                {
                    sVal = appText[key];
                    sVal = sVal.Replace("#N", Environment.NewLine);
                }
            }
            catch (Exception )
            {
                sVal = string.Empty;
            }
            return sVal;
        }
        /// <summary>
        /// An unknown key throws inside the try and yields an empty string. Example: the text "Lot
        /// #X saved" with "A12" gives "Lot A12 saved".
        /// </summary>
        public static string GetText(string key, string ReplacementX)
        {
            string sVal = string.Empty;
            try
            {
                sVal = appText[key];
                sVal = sVal.Replace("#X", ReplacementX);
            }
            catch (Exception )
            {
                sVal = string.Empty;
            }
            return sVal;
        }
        public static string GetText(string key, string ReplacementX, string ReplacementY)
        {
            string sVal = string.Empty;
            try
            {
                sVal = appText[key]; 
                sVal = sVal.Replace("#X", ReplacementX);
                sVal = sVal.Replace("#Y", ReplacementY);
            }
            catch (Exception )
            {
                sVal = string.Empty;
            }
            return sVal;
        }

        /// <summary>
        /// Removes every ampersand, the Windows Forms mnemonic marker, so "&amp;File" becomes
        /// "File".
        /// </summary>
        public static string GetTextNoAmp(string key)
        {
            string sVal = string.Empty;
            try
            {
                if (appText.ContainsKey(key))
                {
                    sVal = appText[key].Replace("&", "");
                }
            }
            catch (Exception )
            {
                sVal = string.Empty;
            }
            return sVal;
        }

        /// <summary>
        /// Returns true only when more than one entry was parsed. A duplicate key makes Add throw,
        /// and the message box names that key. Loading then stops, the entries read so far remain
        /// in the table, and false is returned.
        /// </summary>
        public static bool ReadText(string pathName)
        {
            bool loaded = false;
            string key = string.Empty;

            if (File.Exists(pathName))
            {
                appText.Clear();
                try
                {
                    string sLine;
                    // On .NET Framework, Encoding.Default is the system ANSI code page, so it is
                    // used unless the file starts with a byte-order mark.
                    using (StreamReader sr = new StreamReader(pathName, Encoding.Default))
                    {
                        while ((sLine = sr.ReadLine()) != null)
                        {
                            string sRes;

                            if (ParseRow(sLine, out key, out sRes))
                            {
                                appText.Add(key, sRes);
                            } 
                        }
                        loaded = (appText.Count > 1);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Key: " + key);
                }
            }

            return loaded;
        }

        /// <summary>
        /// Skips blank lines and lines starting with [ or *. The split is at the first comma, so
        /// the value may itself contain commas: "Save, Save, then close" gives key "Save" and value
        /// "Save, then close". A row whose only comma is its first or last character is rejected.
        /// </summary>
        private static bool ParseRow(string row, out string key, out string sVal)
        {
            bool parsed = false;
            row = row.Trim();
            key = "";
            sVal = "";

            if (row.Length > 0 && row[0] != '[' && row[0] != '*')
            {
                // first instance of the ','
                int iX = row.IndexOf(',');
                if (iX > 0 && iX < (row.Length - 1))
                {
                    key = row.Substring(0, iX).Trim();
                    sVal = row.Substring(iX+1).Trim();
                    parsed = true;
                }
            }
            return parsed;
        }
    }
}
