/*
 * Holds one SampRec per well for trayCount trays of rowCount by colCount wells, and moves sample
 * names between that table and text files. There are two file layouts: comma-separated lines of
 * cap number, well label and sample name, and bare lists of names. Each layout has a one-row form
 * of colCount lines and a whole-tray form that is read across each row and then down. The read
 * methods share the lines buffer, which ReadLines refills on every call, and the one-row readers
 * hand a longer file to the whole-tray reader. File errors are shown in a message box and logged
 * instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ClassLib_Utilities;

namespace IxtaLin
{
    public class clsSampleInfo
    {
        private const string ecode = "Sample file";

        public const int colCount = 12;
        public const int rowCount = 8;
        public const int trayCount = 8;

        private const int TotalWells = colCount * rowCount;
        /// <summary>
        /// Indexed [tray, row, col], all 0 based; the constructor fills every slot before any
        /// reader or writer uses the table.
        /// </summary>
        private SampRec[,,] SampTable = new SampRec[trayCount, rowCount, colCount];

        /// <summary>
        /// Filled by ReadLines and read by the Read methods right after it, so every later
        /// ReadLines call discards the previous file's lines.
        /// </summary>
        private List<string> lines = new List<string>();

        public clsSampleInfo()
        {
            //initialize sample numbers, goes across and then down
            for (int i = 0; i < trayCount; i++)
            {
                for (int j = 0; j < rowCount; j++)
                    ResetRow(i, j);
            }
        }

        /// <summary>
        /// Rebuilds a row with default records: the well label comes from the row letter and
        /// 1-based column, the default name is built from the same label, and the cap number counts
        /// across the whole plate when CapCount exceeds colCount, otherwise restarting at 1 in each
        /// row. For example, rowIdx 2 with column index 4 gives well C5, name SampC5 and cap 29
        /// (2*12+5), or cap 5.
        /// </summary>
        public void ResetRow(int trayIdx, int rowIdx)
        {
            for (int i = 0; i < colCount; i++)
            {
                SampTable[trayIdx, rowIdx, i] = new SampRec();
                if (AppInfo.CapCount > colCount)
                {
                    SampTable[trayIdx, rowIdx, i].CapNum = (rowIdx * colCount) + (i + 1);
                }
                else
                {
                    SampTable[trayIdx, rowIdx, i].CapNum = i + 1;
                }

                //use to 1 based for well label
                SampTable[trayIdx, rowIdx, i].Well = $"{(char)('A' + rowIdx)}{i + 1}";
                SampTable[trayIdx, rowIdx, i].sampID = $"Samp{(char)('A' + rowIdx)}{i + 1}";
                SampTable[trayIdx, rowIdx, i].c = (short)i;
                SampTable[trayIdx, rowIdx, i].r = (short)rowIdx;
            }
        }

        //return a SampRec for the trayIdx, col(1 based), row(A-->)
        public SampRec GetSample(int trayIdx, int col, char row)
        {
            // Returns a new record with copied fields, so changes to it do not reach the table. An
            // out-of-range row or column gives an empty record with CapNum 0, null strings and r,
            // c of 0. For example, col 3 with row 'B' gives c 2 and r 1. trayIdx must lie in 0 to
            // trayCount-1 because it is used unchecked.
            SampRec rec = new SampRec();
            int c = col - 1;
            int r = row - 'A';

            if (r >= 0 && r < rowCount && c >= 0 && c < colCount)
            {
                rec.c = (short)c;
                rec.r = (short)r;
                rec.CapNum = SampTable[trayIdx, r, c].CapNum;
                rec.Well = SampTable[trayIdx, r, c].Well;
                rec.sampID = SampTable[trayIdx, r, c].sampID;
            }

            return rec;
        }

        //set a SampRec given the col(1 based), row(A-->)
        public void SetSample(int trayIdx, int col, char row, SampRec rec)
        {
            // Stores the caller's object itself, so later changes to rec show in the table; an
            // out-of-range row or column is ignored without notice.
            int c = col - 1;
            int r = row - 'A';

            if (r >= 0 && r < rowCount && c >= 0 && c < colCount)
            {
                SampTable[trayIdx, r, c] = rec;
            }
        }

        public bool WriteSampleFile(string fname, int trayIdx, char row)
        {
            bool b = true;
            string str;
            SampRec rec;
            int r = row - 'A';

            try
            {
                // Overwrites the file in ASCII with one "cap, well, name" line for each column of
                // the chosen row.
                using (StreamWriter sw = new StreamWriter(fname, false, Encoding.ASCII))
                {
                    for (int i = 0; i < colCount; i++)
                    {
                        rec = SampTable[trayIdx, r, i];

                        // rec refers to the stored record, so recomputing CapNum here, by the same
                        // rule as ResetRow, also updates the table.
                        if (AppInfo.CapCount > colCount)
                            rec.CapNum = (r * colCount) + (i + 1);
                        else
                            rec.CapNum = i + 1;

                        str = rec.CapNum.ToString() + ", " + rec.Well + ", " + rec.sampID;
                        sw.WriteLine(str);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error writing sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Write failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool WriteSampleFile(string fname, int trayIdx)
        {
            bool b = true;

            try
            {
                string str;
                SampRec rec;
                int c, r;

                using (StreamWriter sw = new StreamWriter(fname, false, Encoding.ASCII))
                {
                    // Walks i from 0 to TotalWells-1 across each row and then down, so i 13 gives
                    // c 1, r 1, well B2; the stored CapNum is written unchanged.
                    for (int i = 0; i < TotalWells; i++)
                    {
                        c = i % colCount;        //0 based
                        r = i / colCount;        //0 based
                        rec = SampTable[trayIdx, r, c];

                        str = rec.CapNum.ToString() + ", " + rec.Well + ", " + rec.sampID;
                        sw.WriteLine(str);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error writing sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Write failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool WriteSampleNames(string fname, int trayIdx, char row)
        {
            bool b = true;
            string str;
            int r = row - 'A';

            try
            {
                // Uses the StreamWriter default encoding, unlike the other writers, which force
                // ASCII; it writes one name per line for columns 1 to colCount of the row.
                using (StreamWriter sw = new StreamWriter(fname))
                {
                    for (int c = 0; c < colCount; c++)
                    {
                        str = SampTable[trayIdx, r, c].sampID;
                        sw.WriteLine(str);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error writing sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Write failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool WriteSampleNames(string fname, int trayIdx)
        {
            bool b = true;

            try
            {
                string str;
                int c, r;
                using (StreamWriter sw = new StreamWriter(fname, false, Encoding.ASCII))
                {
                    for (int i = 0; i < TotalWells; i++)
                    {
                        c = i % colCount;        //0 based
                        r = i / colCount;        //0 based
                        str = SampTable[trayIdx, r, c].sampID;
                        sw.WriteLine(str);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error writing sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Write failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool ReadSampleFile(string fname, int trayIdx, char row)
        {
            bool b = true;
            SampRec rec;
            int r = row - 'A';

            try
            {
                //current pattern demands all lines!
                if (ReadLines(fname) <= colCount)
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        // ParseCSV returns 0 for a bad line, which becomes -1 here and is skipped
                        // by the range check.
                        int c = ParseCSV(lines[i], out rec) - 1;   //read 1 based, convert to 0 based
                        if (AppInfo.CapCount > colCount)
                            c -= r * colCount;   //caps count across the whole plate
                        if (c >= 0 && c < colCount)
                            SampTable[trayIdx, r, c].sampID = rec.sampID;
                    }
                }
                else
                {
                    // Reads the file again from the start through the whole-tray reader, which
                    // refills lines.
                    b = ReadSampleFile(fname, trayIdx);   //use the full 8x12 file
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error reading sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Read failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool ReadSampleFile(string fname, int trayIdx)
        {
            bool b = true;

            try
            {
                ReadLines(fname);

                int c, r;
                for(int i=0; i < lines.Count; i++)
                {
                    // In this layout the well label, not the cap number, places the name; a line
                    // whose label is missing or outside the plate keeps r and c at -1 and is skipped.
                    ParseCSV(lines[i], out SampRec rec);   //0 based
                    c = rec.c;
                    r = rec.r;

                    if (c >= 0 && c < colCount)
                        SampTable[trayIdx, r, c].sampID = rec.sampID;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error reading sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Read failed: " + e.Message);
                b = false;
            }

            return b;
        }

        public bool ReadSampNames(string fname, int trayIdx, char row)
        {
            bool b = true;
            int c, r = row - 'A';

            try
            {
                //current pattern demands all lines!
                if (ReadLines(fname) <= colCount)
                {
                    for(int i=0; i < lines.Count; i++)
                    {
                        c = i;
                        if (c >= 0 && c < colCount)
                            SampTable[trayIdx, r, c].sampID = lines[i];
                    }
                }
                else
                {
                    b = ReadSampNames(fname, trayIdx);   //use the full tray file
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"ReadSampNames failed.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, $"ReadSampNames, {e.Message}");
                b = false;
            }

            return b;
        }

        public bool ReadSampNames(string fname, int trayIdx)
        {
            bool b = true;

            try
            {
                // Only a file longer than colCount lines is used, and its names fill across each
                // row and then down. A file longer than TotalWells pushes r past rowCount; the
                // array access then throws into the catch, after the earlier names have been
                // stored.
                if (ReadLines(fname) > colCount)
                {
                    int c, r;
                    for(int i=0; i < lines.Count; i++)
                    {
                        c = i % colCount;  //0 based
                        r = i / colCount;  //0 based
                        if (c >= 0 && c < colCount)
                            SampTable[trayIdx, r, c].sampID = lines[i];
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"ReadSampNames failed.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, $"ReadSampNames, {e.Message}");
                b = false;
            }

            return b;
        }

        //return the cap 1-based number and well label if found
        int ParseCSV(string sCSV, out SampRec rec)
        {
            int i = 0;
            rec = new SampRec();
            rec.r = -1;  //no well found yet
            rec.c = -1;

            // Each comma-separated field is trimmed of surrounding spaces, so "3 ,  B3 , x" yields
            // 3, B3 and x.
            List<string> features = new List<string>(sCSV.Split(',').Select(part => part.Trim()));
            try
            {
                if(features.Count > 0)
                {
                    // A non-numeric first field throws, and the catch returns 0, which callers
                    // treat as having no cap number.
                    i = int.Parse(features[0]);
                    rec.CapNum = i;
                    if (features.Count > 1)
                        rec.Well = features[1];
                    if (features.Count > 2)
                        rec.sampID = features[2];

                    //back to 0 based row, col
                    if(rec.Well.Length > 1)
                    {
                        // The first character gives the row and the rest gives the 1-based column,
                        // so "b3" gives r 1 and c 2, and a one-character label is skipped. With no
                        // second field Well is null, the length test throws, and the method
                        // returns 0 with r and c left at -1; a label outside the plate also leaves
                        // them at -1.
                        short r = (short)(rec.Well.ToUpper()[0] - 'A');
                        short c = short.Parse(rec.Well.Substring(1)); c--;
                        if (r >= 0 && r < rowCount && c >= 0 && c < colCount)
                        {
                            rec.r = r;
                            rec.c = c;
                        }
                    }
                }
            }
            catch
            {
                i = 0;  //parse error
            }

            return i;
        }

        private int ReadLines(string fname)
        {
            // Returns the number of lines read. On an open or read failure it reports the error
            // and returns the count gathered so far, which is 0 for a missing file.
            lines.Clear();

            try
            {
                string str;

                using (StreamReader sr = new StreamReader(fname))
                {
                    do
                    {
                        str = sr.ReadLine();
                        if (str != null)
                            lines.Add(str);
                    } while (str != null);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"Error reading sample file.\n{e.Message}", "Exception Error");
                clsLog.ErrorLog(ecode, "Read failed: " + e.Message);
            }

            return lines.Count;
        }
    }  //class

    /// <summary>
    /// Plain mutable record shared by reference between the table and its callers; r and c repeat
    /// the 0-based position that the table's indices also hold.
    /// </summary>
    public class SampRec
    {
        public int CapNum; //1 based
        public string Well;
        public string sampID;

        //keep a row, column number for each sample from sample file
        public short r;  //0 based
        public short c;  //0 based
    }
}
