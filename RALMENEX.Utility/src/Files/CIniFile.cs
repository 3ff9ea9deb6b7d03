/*
 * Reads and writes INI files in managed code, with the Windows profile rules: section and key
 * names match case-insensitively, and a missing file, section or key gives the default. A write
 * rewrites the file with only that key's line changed, adding the key or section when missing.
 * The no-argument constructor uses DefaultPath, the program's own INI file, read at each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// INI file access.
    /// </summary>
    public class CIniFile
    {
        /// <summary>
        /// The program's own INI file: IxtaLin.ini in the program's folder unless the program
        /// sets another path.
        /// </summary>
        public static string DefaultPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxtaLin.ini");

        private static readonly object _Lock = new object();
        private readonly string _Path;

        private string FilePath
        {
            get { return _Path ?? DefaultPath; }
        }

        /// <summary>
        /// Uses the program's own INI file, DefaultPath.
        /// </summary>
        public CIniFile()
        {
        }

        public CIniFile(string INIPath)
        {
            _Path = INIPath;
        }

        /// <summary>
        /// Finds the line of Key in Section: returns its index, or -1 with end set to the index
        /// after the section's last non-blank line (-1 when the section is missing).
        /// </summary>
        private static int Find(List<string> lines, string Section, string Key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        end = i + 1;
                    }
                }
                else if (inSection && line.Length > 0)
                {
                    end = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets Key in Section to Value, creating the file, section or key as needed.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            lock (_Lock)
            {
                List<string> lines = File.Exists(FilePath) ? new List<string>(File.ReadAllLines(FilePath)) : new List<string>();
                int end;
                int i = Find(lines, Section, Key, out end);
                if (i >= 0)
                {
                    lines[i] = Key + "=" + Value;
                }
                else if (end >= 0)
                {
                    lines.Insert(end, Key + "=" + Value);
                }
                else
                {
                    if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0)
                    {
                        lines.Add("");
                    }
                    lines.Add("[" + Section + "]");
                    lines.Add(Key + "=" + Value);
                }
                File.WriteAllLines(FilePath, lines.ToArray());
            }
        }

        /// <summary>
        /// The trimmed value, without surrounding quotes, or Default when it is missing.
        /// </summary>
        public string IniReadStr(string Section, string Key, string Default)
        {
            lock (_Lock)
            {
                if (!File.Exists(FilePath))
                {
                    return Default;
                }
                List<string> lines = new List<string>(File.ReadAllLines(FilePath));
                int end;
                int i = Find(lines, Section, Key, out end);
                if (i < 0)
                {
                    return Default;
                }
                string value = lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
                if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                return value;
            }
        }

        /// <summary>
        /// The value as an integer, or Default when it is missing or not a number.
        /// </summary>
        public int IniReadInt(string Section, string Key, int Default)
        {
            int value;
            return int.TryParse(IniReadStr(Section, Key, ""), out value) ? value : Default;
        }

        /// <summary>
        /// Parses with the current culture, which writers use, then with the invariant culture.
        /// </summary>
        public double IniReadDouble(string Section, string Key, double Default)
        {
            double value;
            string s = IniReadStr(Section, Key, "");
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return Default;
        }

        /// <summary>
        /// Accepts True/False in any case, or an integer where nonzero is true.
        /// </summary>
        public bool IniReadBool(string Section, string Key, bool Default)
        {
            bool value;
            int number;
            string s = IniReadStr(Section, Key, "");
            if (bool.TryParse(s, out value))
            {
                return value;
            }
            return int.TryParse(s, out number) ? number != 0 : Default;
        }
    }
}
