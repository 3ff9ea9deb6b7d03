/*
 * Turns an instrument text export into database sample rows, one row per capillary block in the
 * text. ImportTxt reads the text line by line and fills a SampleRec from labelled fields. A RAW
 * FILE line makes ReadRaw load the detector file that sits beside the export into one averaged
 * trace list per capillary. A blank line closes a block: WriteRec packs that capillary's trace
 * with ListToCE_Data into the shared chartData buffer and inserts the row through LINQ to SQL. The
 * static fields rawDate, chartData and the capillary indices carry results from one call to the
 * next, so the calls depend on this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace ClassLib_Utilities
{
    public static class clsSamplesToDB
    {
        /// <summary>
        /// Holds the fields gathered for one block. It is a struct passed by value, so when
        /// WriteRec changes a field the caller's copy stays the same.
        /// </summary>
        private struct SampleRec
        {
            public string sampleid;
            public int capillary;
            public string Operator;
            public int quality;
            public string SampleType;
            public string genus;
            public string species;
            public string subspecies;
            public string description;
            public string Pattern;
            public string rawfile;
            public string runName;
            public DateTime daterun;

            public int startIdx;
            public int endIdx;
            public double RunTemperature;
        }
        /// <summary>
        /// Number of leading trace points that packing skips. ListToCE_Data also writes this value
        /// as the first int of the packed header.
        /// </summary>
        static private int ce_dataOffset = 1500;
        public static int CE_dataOffset
        {
            get { return ce_dataOffset; }
            set { ce_dataOffset = value; }
        }
        /// <summary>
        /// Upper bound on capillaries. It sizes the start-column table in the raw header and the
        /// per-capillary list array, and it is the limit in WriteRec's range check.
        /// </summary>
        const int MaxCaps = 96;
        /// <summary>
        /// An 8-byte header plus 8000 four-byte floats: 8 + 8000 × 4 = 32008.
        /// </summary>
        const int MaxBuf = 32008;
        /// <summary>
        /// Packed trace for the record being written. ImportTxt clears it, ListToCE_Data fills it
        /// through ref, and WriteRec stores it.
        /// </summary>
        static byte[] chartData;
        /// <summary>
        /// Run timestamp from the latest ReadRaw call. ImportTxt copies it only when ReadRaw
        /// returned true.
        /// </summary>
        static DateTime rawDate;
        static int LastCapIdx = 0;
        static int CurCapIdx = 0;
        /// <summary>
        /// Parses the export field by field. Labels are found with IndexOf on the upper-cased line,
        /// so they can appear anywhere and in any case, while the value is cut from the original
        /// line. Each p += n skips the label's length, for example 10 for "RAW FILE: ". Any
        /// exception is shown in a message box and ends the import.
        /// </summary>
        public static void ImportTxt(string sName)
        {
            SampleRec sRec = new SampleRec();
            string s;
            string txtLine;
            string tStr;
            int p;
            bool haveRec = false;
            bool gotRaw;
            // The counter is raised before use, so the first generated sample id ends in "-2".
            int count = 1;
            try
            {
                if (File.Exists(sName))
                {
                    // The export's creation time is the fallback run date, used when the raw file
                    // cannot be read.
                    sRec.daterun = File.GetCreationTime(sName);
                    // One array serves every block in the file. Each RAW FILE line clears gotRaw
                    // and the lists before refilling them, so later blocks use only the lists of
                    // the latest raw file.
                    List<double>[] lists = new List<double>[MaxCaps];
                    gotRaw = false;
                    using (StreamReader sr = File.OpenText(sName))
                    while (sr.EndOfStream == false)
                    {
                        txtLine = sr.ReadLine();
                        if ((p = txtLine.ToUpper().IndexOf("RAW FILE: ")) >= 0)
                        {
                            p += 10;
                            tStr = txtLine.Substring(p);
                            s = Path.GetFileName(tStr); // filename
                            // Only the file name is kept and joined to the export's folder, so the
                            // raw file must sit next to the text export.
                            sRec.rawfile = Path.GetDirectoryName(sName) + "\\" + s;
                            gotRaw = false;
                            Array.Clear(lists, 0, lists.Length);
                            if (ReadRaw(lists, sRec.rawfile))
                            {
                                gotRaw = true;
                                sRec.daterun = rawDate;
                            }
                            try
                            {
                                // The second-to-last path segment names the run. For example
                                // "C:\Runs\ProjA\r1.raw" gives "ProjA-" followed by the date in
                                // general format. With no folder in the path the index becomes -1,
                                // the catch runs, and the run name is just the date.
                                string[] stra = tStr.Split(Path.DirectorySeparatorChar);
                                string projname = stra[stra.Length - 2];
                                sRec.runName = projname + "-" + sRec.daterun.ToString("G");
                            }
                            catch
                            {
                                sRec.runName = sRec.daterun.ToString("G");
                            }
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("OPERATOR: ")) >= 0)
                        {
                            p += 10;
                            tStr = txtLine.Substring(p);
                            sRec.Operator = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("SET TEMPERATURE: ")) >= 0)
                        {
                            p += 17;
                            tStr = txtLine.Substring(p).Trim();
                            try
                            {
                                // A temperature that does not parse is stored as 0.
                                sRec.RunTemperature = double.Parse(tStr);
                            }
                            catch
                            {
                                sRec.RunTemperature = 0;
                            }
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("CAPILLARY #: ")) >= 0)
                        {
                            p += 13;
                            tStr = txtLine.Substring(p);
                            try
                            {
                                // A capillary number that does not parse becomes 0, which later
                                // blocks the write, because only numbers 1 to the list length are
                                // written.
                                sRec.capillary = int.Parse(tStr);
                            }
                            catch
                            {
                                sRec.capillary = 0;
                            }
                            // A CAPILLARY line starts a new block and clears the id, type,
                            // description and pattern. Operator, genus, species and subspecies
                            // keep the values from earlier blocks unless the export repeats them.
                            haveRec = true;
                            sRec.sampleid = "";
                            sRec.SampleType = "";
                            sRec.description = "";
                            sRec.Pattern = "";
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("SAMPLE ID: ")) >= 0)
                        {
                            p += 11;
                            tStr = txtLine.Substring(p);
                            if (tStr.Trim().Length < 1)
                            {
                                count++;
                                // A blank sample id is replaced with "t-", the current time, "-"
                                // and the counter, which keeps generated ids distinct within one
                                // import.
                                tStr = "t-" + DateTime.Now.ToString("yyMMddHHmmss") + "-" + count.ToString();
                            }
                            sRec.sampleid = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("GENUS: ")) >= 0)
                        {
                            p += 7;
                            tStr = txtLine.Substring(p);
                            sRec.genus = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("SUB SPECIES: ")) >= 0)
                        {
                            p += 13;
                            tStr = txtLine.Substring(p);
                            sRec.subspecies = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("SPECIES: ")) >= 0)
                        {
                            p += 9;
                            tStr = txtLine.Substring(p);
                            sRec.species = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("DESCRIPTION: ")) >= 0)
                        {
                            p += 13;
                            tStr = txtLine.Substring(p);
                            if (tStr.Trim().Length < 1)
                            {
                                // An empty description is replaced by the export's path.
                                tStr = "Imported: " + sName;
                            }
                            sRec.description = tStr;
                        }
                        else if ((p = txtLine.ToUpper().IndexOf("SAMPLE TYPE: ")) >= 0)
                        {
                            p += 13;
                            tStr = txtLine.Substring(p);
                            sRec.SampleType = tStr;
                        }
                        else if (txtLine.Trim().Length < 1 & haveRec)
                        {
                            // A blank line after a CAPILLARY line ends the block. Clearing
                            // chartData first means an earlier trace cannot be stored again if
                            // packing leaves it unset.
                            chartData = null;
                            // A row is written only when raw data was loaded, the capillary lies
                            // in 1..96, and that capillary has a list. Capillary 3, for example,
                            // uses lists[2].
                            if (gotRaw && sRec.capillary > 0 && sRec.capillary <= lists.Length && lists[sRec.capillary - 1] != null)
                            {
                                WriteRec(sRec, lists[sRec.capillary - 1].ToArray());
                            }
                            // Further blank lines are ignored until the next CAPILLARY line.
                            haveRec = false;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "dbCommit:ImportTxt");
            }
        }
        /// <summary>
        /// Packs the trace and inserts one Sample row. When the trace has 100 points or fewer
        /// beyond the offset, ListToCE_Data returns false and nothing is written or reported.
        /// </summary>
        static void WriteRec(SampleRec rec, double[] ceData)
        {
            if (rec.capillary < 1 || rec.capillary > MaxCaps)
            {
                rec.capillary = 1;
                clsLog.ErrorLog("Import", "Invalid Capillary # " + rec.capillary.ToString());
            }
            // ListToCE_Data replaces chartData through ref, so the null check below sees the new
            // buffer.
            if (ListToCE_Data(ceData.ToList(), ref chartData, ce_dataOffset))
            {
                if (chartData != null)
                {
                    Sample s = null;
                    try
                    {
                        // Capillary is already limited to 1..96, so the byte cast keeps its value.
                        s = new Sample()
                        {
                            sampleid = rec.sampleid
                            ,
                            capillary = (byte)rec.capillary
                            ,
                            @operator = rec.Operator
                            ,
                            goodorbad = (byte)rec.quality
                            ,
                            sampletype = rec.SampleType
                            ,
                            genus = rec.genus
                            ,
                            species = rec.species
                            ,
                            subspecies = rec.subspecies
                            ,
                            description = rec.description
                            ,
                            Pattern = rec.Pattern
                            ,
                            rawfile = rec.rawfile
                            ,
                            ProjectName = rec.runName
                            ,
                            rundate = rec.daterun
                            ,
                            CE_Data = chartData
                        };
                        CurrentUser.dbDatabase.Samples.InsertOnSubmit(s);
                        // Each record is submitted on its own, so a failure affects only that
                        // sample.
                        CurrentUser.dbDatabase.SubmitChanges();
                    }
                    catch (Exception x1)
                    {
                        try
                        {
                            // After a failed submit, a second SubmitChanges is tried. A success is
                            // logged as a retry and a second failure as failed; neither is
                            // rethrown.
                            CurrentUser.dbDatabase.SubmitChanges();
                            clsLog.ErrorLog("Import", "DB Write Retry " + x1.Message);
                        }
                        catch (Exception x2)
                        {
                            clsLog.ErrorLog("Import", "DB Write Failed " + x2.Message);
                            if (s != null && CurrentUser.dbDatabase.GetChangeSet().Inserts.Contains(s))
                            {
                                CurrentUser.dbDatabase.Samples.DeleteOnSubmit(s);
                            }
                        }
                    }
                    // Lets the form repaint between records during a long import.
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Error reading raw data.");
                }
            }
        }

        /// <summary>
        /// Reads a raw detector file: a header with date, time, capillary start columns and column
        /// count, then from byte 2000 a grid of big-endian 16-bit frames. For each frame it
        /// averages a 7-column window around each capillary's start column and appends the result
        /// to that capillary's list. It returns true only when at least one capillary list was
        /// filled; errors are shown in a message box and give false.
        /// </summary>
        public static bool ReadRaw(List<double>[] pLists, string fname)
        {
            bool gotData = false;
            int i, r, c, len;
            ushort[] capStart = new ushort[MaxCaps];

            // Reset before reading, so LastCapIdx stays 0 when the file is missing.
            LastCapIdx = 0;
            try
            {
                if (File.Exists(fname))
                {
                    using (FileStream fs = File.Open(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] bytes;
                        ushort[] spectrum;

                        ushort[,] s;
                        char[] chars;
                        int[,] rawAverages;
                        string dateStr, timeStr;
                        uint num_rows = 0;
                        uint num_cols = 0;

                        len = 48;

                        // The date text is 48 bytes at offset 100. Copying stops at the first
                        // control byte, and the unfilled '\0' chars are then removed.
                        fs.Seek(100, SeekOrigin.Begin);
                        bytes = new byte[len];
                        chars = new char[len];
                        fs.Read(bytes, 0, len);
                        for (i = 0; i < len && bytes[i] >= 32; i++)
                        {
                            chars[i] = (char)bytes[i];
                        }
                        dateStr = new string(chars);
                        dateStr = dateStr.Replace("\0", "");

                        len = 13;

                        fs.Seek(150, SeekOrigin.Begin);
                        bytes = new byte[len];
                        chars = new char[len];
                        fs.Read(bytes, 0, len);
                        for (i = 0; i < len && bytes[i] >= 32; i++)
                        {
                            chars[i] = (char)bytes[i];
                        }
                        timeStr = new string(chars);
                        timeStr = timeStr.Replace("\0", "");
                        try
                        {
                            // If the date and time text does not parse, the file's local creation
                            // time is used instead.
                            rawDate = DateTime.Parse(dateStr + " " + timeStr);
                        }
                        catch
                        {
                            rawDate = File.GetCreationTime(fname);
                        }
                        // 96 big-endian start columns at offset 1000. Bytes 0x01 0xF4, for
                        // example, give 1 × 256 + 244 = 500.
                        fs.Seek(1000, SeekOrigin.Begin);
                        len = MaxCaps << 1;
                        bytes = new byte[len];
                        fs.Read(bytes, 0, len);
                        num_rows = 0;
                        // num_rows counts the non-zero entries, and later loops use slots
                        // 0..num_rows-1. The non-zero starts are therefore expected to fill the
                        // leading slots.
                        for (int bIdx = 0, vIdx = 0; vIdx < MaxCaps; vIdx++)
                        {
                            capStart[vIdx] = (ushort)(bytes[bIdx] * 256 + bytes[bIdx + 1]);
                            if (capStart[vIdx] != 0)
                            {
                                num_rows++;
                            }
                            bIdx += 2;
                        }
                        fs.Seek(253, SeekOrigin.Begin);
                        len = 2;
                        bytes = new byte[2];
                        fs.Read(bytes, 0, len);
                        // Two big-endian words at offsets 253 and 255. The second is the frame
                        // width in columns.
                        uint hdr_rows = (uint)((bytes[0] << 8) + bytes[1]);
                        fs.Seek(255, SeekOrigin.Begin);
                        len = 2;
                        bytes = new byte[2];
                        fs.Read(bytes, 0, len);
                        num_cols = (uint)((bytes[0] << 8) + bytes[1]);
                        // A width below 100 is replaced by a fixed width chosen by the header word
                        // at 253: 1392 when it is 2, otherwise 1024.
                        if (num_cols < 100)
                        {
                            if (hdr_rows == 2)
                            {
                                num_cols = 1392;
                            }
                            else
                            {
                                num_cols = 1024;
                            }

                        }
                        spectrum = new ushort[num_cols];

                        // Counts the whole frames after the 2000-byte header. A file of 2000 + 2 ×
                        // 1024 × 3000 bytes with 1024 columns gives 3000 frames. A partial frame
                        // at the end is dropped.
                        ulong row_count = (ulong)((fs.Length - 2000) / 2 / num_cols);
                        len = (int)(num_cols << 1);

                        bytes = new byte[len];

                        rawAverages = new int[num_rows, row_count];

                        s = new ushort[row_count, num_cols];
                        fs.Seek(2000, SeekOrigin.Begin);
                        // Each Read fills one frame of num_cols × 2 bytes, decoded big-endian like
                        // the header.
                        for (int row = 0; row < (int)row_count; row++)
                        {
                            fs.Read(bytes, 0, len);
                            for (int bIdx = 0, vIdx = 0; vIdx < (int)num_cols; vIdx++)
                            {
                                s[row, vIdx] = (ushort)(bytes[bIdx] * 256 + bytes[bIdx + 1]);
                                bIdx += 2;
                            }
                        }

                        for (int row = 0; row < (int)row_count; row++)
                        {
                            for (c = 0; c < (int)num_cols; c++)
                            {
                                spectrum[c] = s[row, c];
                            }

                            for (int hi_capillary_to_process = 0; hi_capillary_to_process < (int)num_rows; hi_capillary_to_process++)
                            {
                                int csum = 0;
                                // For start column 500 the window is columns 497..503. Columns
                                // outside 1..num_cols-1 are skipped, but the sum is still divided
                                // by 7 with integer division.
                                int rspostn = (int)(capStart[hi_capillary_to_process]) - 3;  //Set average region 3 cols before start, 3 after
                                for (i = rspostn; i < rspostn + 7; i++)
                                {
                                    if ((i > 0) && (i < num_cols))
                                    {
                                        csum += spectrum[i];
                                    }
                                }
                                rawAverages[hi_capillary_to_process, row] = csum / 7;   // average of 7
                            }

                            // Keeps the UI responsive during the frame loop, which can be long.
                            Application.DoEvents();
                        }
                        // Each list is replaced with a new one holding one averaged value per
                        // frame, in frame order.
                        for (r = 0; r < num_rows; r++)
                        {
                            pLists[r] = new List<double>();
                            gotData = true;
                            for (int j = 0; j < (int)row_count; j++)
                            {
                                pLists[r].Add(rawAverages[r, j]);
                            }
                        }
                        // Clamps CurCapIdx into 0..num_rows-1, or to 0 when no capillary was
                        // found.
                        if (CurCapIdx >= num_rows)
                        {
                            CurCapIdx = (int)num_rows - 1;
                            if (CurCapIdx < 0)
                            {
                                CurCapIdx = 0;
                            }
                        }
                        // With no capillaries, num_rows - 1 wraps in uint and the int cast gives
                        // -1.
                        LastCapIdx = (int)(num_rows - 1);
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
            return gotData;
        }

        /// <summary>
        /// Overlays an int, a float and a ushort on the same four bytes, so aData..dData expose the
        /// bytes of whichever value was set last. On little-endian Windows hardware aData is the
        /// lowest byte, so the packed block is little-endian while the raw file is big-endian.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Explicit)]
        public struct UIntBytes
        {
            [FieldOffsetAttribute(0)]
            public ushort uisData;
            [FieldOffsetAttribute(0)]
            public int iData;
            [FieldOffsetAttribute(0)]
            public float fData;
            [FieldOffsetAttribute(0)]
            public byte aData;
            [FieldOffsetAttribute(1)]
            public byte bData;
            [FieldOffsetAttribute(2)]
            public byte cData;
            [FieldOffsetAttribute(3)]
            public byte dData;
        }


        /// <summary>
        /// Builds the stored trace block. It is 8 header bytes, the offset int then the point count
        /// int, followed by each point from the offset onward as a 4-byte float. It returns false
        /// and leaves CE_Data unchanged when there are not more than 100 points past the offset.
        /// </summary>
        public static bool ListToCE_Data(List<double> pList, ref byte[] CE_Data, int offset)
        {
            bool gotData = false;
            UIntBytes data = new UIntBytes();
            int dataIdx = 0;
            // With 3000 points and offset 1500, count is 1500 and the block uses 8 + 1500 × 4 =
            // 6008 of the 32008 bytes. The rest stays zero.
            int count = pList.Count - offset;
            if (count > 100)
            {
                CE_Data = new byte[MaxBuf];
                data.aData = data.bData = data.cData = data.dData = 0;
                data.fData = 0;
                data.iData = 0;
                // The header count is capped at 8000, the number of floats that fit after the
                // header.
                if (count > 8000)
                {
                    count = 8000;
                }
                // The header ints are written one byte at a time through the overlay, lowest byte
                // first.
                data.iData = offset;
                CE_Data[dataIdx++] = data.aData;
                CE_Data[dataIdx++] = data.bData;
                CE_Data[dataIdx++] = data.cData;
                CE_Data[dataIdx++] = data.dData;
                data.iData = count;
                CE_Data[dataIdx++] = data.aData;
                CE_Data[dataIdx++] = data.bData;
                CE_Data[dataIdx++] = data.cData;
                CE_Data[dataIdx++] = data.dData;

                // The loop stops at the list end or when the buffer is full, so at most 8000
                // floats are written, matching the capped count.
                for (int idx = offset; idx < pList.Count && dataIdx < MaxBuf; idx++)
                {
                    data.fData = (float)pList.ElementAt(idx);
                    CE_Data[dataIdx++] = data.aData;
                    CE_Data[dataIdx++] = data.bData;
                    CE_Data[dataIdx++] = data.cData;
                    CE_Data[dataIdx++] = data.dData;
                }
                gotData = true;
            }
            return gotData;
        }
    }
}
