/*
 * Decodes and encodes a raw run file made of a 2000-byte header followed by frames of big-endian
 * 16-bit pixel values. ReadRaw loads the header through ReadHeaderInfo and reads every frame into
 * RawInfo.RawData. ReadColumnIntensities then derives a per-pixel variation profile and its
 * baseline-filtered form, and ReadRaw averages three pixels around each capillary position per
 * frame into RawInfo.ECData. Capillary positions live in the header as one-based 16-bit values,
 * where zero marks an empty slot; SaveCapillaries and LocateCapillaries rewrite the user table at
 * offset 1500, which later reads prefer when its count matches. For a new run, WriteHeader must
 * run first, because it creates the header and sets the file name that each WriteFrame call
 * appends to.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using RALMENEX.Utility.Files;
using System.Data;

using ClassLib_Utilities.Filters;
using RALMENEX.Utility.DataProcessing.Peaks;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Holds one file's decoded settings and data in rawInfo, plus the per-pixel arrays from the
    /// last read; ReadRaw(string) and WriteHeader both set FileName, so one instance tracks one
    /// file at a time.
    /// </summary>
    public class clsRALMENEXRawFile
    {
        //use these constants for read/ write RAW
        private const int DeviceID = 0;
        /// <summary>
        /// Serves both as the wavelength field's offset and as the 10-byte length of the device ID
        /// and device serial number strings.
        /// </summary>
        private const int Wavelenght = 10;
        private const int Version = 50;
        private const int DateOffset = 100;
        private const int TimeOffset = 150;
        private const int FrameRate = 200;
        private const int PreRunTime = 202;
        private const int InjectionVoltage = 204;
        private const int InjectionTime = 208;
        private const int SepVoltage = 210;
        private const int RunTime = 214;
        private const int ADHigh = 216;
        private const int ADLow = 220;
        private const int VoltGradient = 224;
        private const int InitialV = 226;
        private const int PeriodOffset = 230;
        private const int RampingPeriod = 232;
        private const int PreRunVoltage = 234;
        private const int VacuumLevel = 238;
        /// <summary>
        /// Three single-byte flags and one 8-byte value are packed between 242 and 252, so each
        /// flag takes exactly one byte.
        /// </summary>
        private const ushort DirectOffset = 242;
        private const ushort VACEboolOffset = 243;
        private const ushort VACEdoubleOffset = 244;
        private const ushort ReferenceCorrectionOffset = 252;
        private const int DetectTypeOffset = 253;
        private const int FrameSizeOffset = 255;
        private const int NoSumming = 257;
        private const int StagePosition = 259;
        private const int FL_SaturatedFlag = 261;
        private const int FL_MarkerInjVolt = 262;
        private const int FL_MarkerInjVac = 266;
        private const int FL_MarkerInjTime = 270;
        private const int WaterDipTime = 272;
        private const int FL_FramesAveToOne = 274;
        private const int CAP_ARRAY_SN = 276;
        private const int CAP_ARRAY_RUNS = 292;
        private const int NUM_COLORS = 294;
        private const int DEV_SN = 295;
        private const int DEV_VER = 305;
        /// <summary>
        /// Capillary position tables of up to MaxCaps two-byte slots each: the instrument's at 1000
        /// and the user or automatic relocations at 1500, both ending well before the frames begin
        /// at 2000.
        /// </summary>
        private const int CapLocOffset = 1000;
        private const int UsrCapLocOffset = 1500;
        private const int MaxCaps = 96;
        private const int MaxBuf = 32008;

        /// <summary>
        /// Fallback creation time, used when the header's date and time do not parse; the
        /// path-based read and SaveCapillaries set it from the file's UTC creation time.
        /// </summary>
        private DateTime defDate;
        private RawFileInfo rawInfo;
        /// <summary>
        /// Number of non-empty slots in the instrument table at offset 1000; ReadRaw sizes ECData
        /// by it, and LocateCapillaries accepts a detection only when it finds exactly this many
        /// peaks.
        /// </summary>
        private int TotalCaps;//their might be locations with 0 value
       
        /// <summary>
        /// One value per pixel column, filled by ReadColumnIntensities from every frame of the last
        /// read.
        /// </summary>
        public double[] RMSofPixelOverTime; //This is used for deciding capillary movements.
        /// <summary>
        /// Baseline-filtered copy of RMSofPixelOverTime, which LocateCapillaries searches for
        /// peaks.
        /// </summary>
        public double[] BaselineFilteredData; //Used in capillary alignment.

        public RawFileInfo RawInfo
        {
            get { return rawInfo; }
            set { rawInfo = value; }
        }

        /// <summary>
        /// Target of WriteFrame appends; it stays empty until ReadRaw(string) or WriteHeader
        /// assigns it.
        /// </summary>
        private String FileName = "";

        //---------- constructors-------------------------
        public clsRALMENEXRawFile()
        {
            // Placeholders give WriteHeader non-null strings and a creation time to write for a
            // brand-new file.
            rawInfo = new RawFileInfo();

            rawInfo.DeviceID = "0000";
            rawInfo.Version = "1.0.0.0";
            rawInfo.Created = System.DateTime.Now;
            rawInfo.Cap_Array_SN = "0000";

            rawInfo.devSerialNumber = "0000";
            rawInfo.devVersion = "1.0.0.0";
        }

        public clsRALMENEXRawFile(string path)
        {
            rawInfo = new RawFileInfo();

            // The read's bool result is dropped here, so a failed read shows up only in the error
            // log.
            ReadRaw(path);
        }

        public clsRALMENEXRawFile(byte[] fileData)
        {
            rawInfo = new RawFileInfo();

            // As with the path constructor, failures are logged rather than thrown.
            ReadRaw(fileData);
        }

        /// <summary>
        /// Loads a file from disk in a fixed order: the header, then all frames, then the per-pixel
        /// statistics, then the per-capillary traces. Returns false when the file is missing or any
        /// step throws; the exception is logged, not rethrown.
        /// </summary>
        public bool ReadRaw(string path)
        {
            bool success = false;

            FileName = path;

            try
            {
                if (File.Exists(path))
                {
                    // Kept as the fallback creation time in case the header's date text does not
                    // parse.
                    defDate = File.GetCreationTime(path);

                    using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] Buf;
                        int FramePixels, BufPoints, TempData;

                        // Fills rawInfo, including PixelsPerFrame and both capillary tables, all
                        // of which the rest of this method depends on.
                        ReadHeaderInfo(fs);

                        // The whole frame width in pixels, taken from the header or from its
                        // fallback.
                        FramePixels = rawInfo.PixelsPerFrame;

                        // Taken from the instrument table, so only non-empty slots count.
                        TotalCaps = rawInfo.initCapPoss.Length;

                        ushort[] CurRow = new ushort[FramePixels];
                        // Frames follow the 2000-byte header at two bytes per pixel. For example,
                        // a 1024-pixel file of 2000 + 6144 bytes gives 6144 / 2 / 1024 = 3 frames,
                        // and any trailing partial frame is dropped by integer division. A file
                        // shorter than the header yields a negative count, whose array allocation
                        // throws and is logged.
                        int TotalFrames = (int)((fs.Length - 2000) / 2 / FramePixels);
                        BufPoints = FramePixels * 2;
                        Buf = new byte[BufPoints];
                        // An int intermediate lets the three-pixel sum, at most 3 × 65535, be held
                        // without wrapping before the division.
                        int[,] CapData = new int[TotalCaps, TotalFrames];


                        rawInfo.RawData = new ushort[TotalFrames, FramePixels];

                        // ReadHeaderInfo leaves the position inside the header, so the stream is
                        // moved to the first frame here.
                        fs.Seek(2000, SeekOrigin.Begin);

                        for (int k = 0; k < TotalFrames; k++)
                        {
                            fs.Read(Buf, 0, BufPoints);

                            int p = 0;
                            int m = 0;
                            while (p < FramePixels)
                            {

                                // Each pixel is two bytes, high byte first: bytes 0x01, 0x2C give
                                // 300.
                                rawInfo.RawData[k, p] = (ushort)((Buf[m] << 8) + Buf[m + 1]);
                                p++;
                                m += 2;
                            }

                        }

                        // Must run after RawData is filled, because it scans every frame for each
                        // pixel column.
                        ReadColumnIntensities(rawInfo.RawData, TotalFrames, FramePixels);


                       
                        // Relocations from offset 1500 are used only when they cover every
                        // capillary; a partial table falls back to the instrument positions at
                        // 1000.
                        ushort[] Cap = rawInfo.CapPosInUse.ToArray();
                        
                        for (int k = 0; k < TotalFrames; k++)
                        {
                            for (int j = 0; j < FramePixels; j++)
                            {
                                CurRow[j] = rawInfo.RawData[k, j];
                            }

                            for (int cs = 0; cs < TotalCaps; cs++)
                            {
                                TempData = 0;
                                // Averages the pixels before, at and after the capillary position.
                                // For position 300, with pixels 299 to 301 at 90, 120 and 96, the
                                // trace value is 306 / 3 = 102, truncated by integer division.
                                // Pixels outside 1 to FramePixels-1 are left out of the sum
                                // while the divisor stays 3.
                                int ac = Cap[cs] - 1;
                                for (int n = ac; n < ac + 3; n++)
                                {
                                    if (n > 0 && n < FramePixels)
                                    {
                                        TempData += CurRow[n]; 
                                    }
                                }
                                CapData[cs,k] = TempData / 3;
                            }
                        }

                        // ECData is capillary-major (one row per capillary), the transpose of
                        // RawData's frame-major layout; an average of ushort values always fits
                        // back into ushort.
                        rawInfo.ECData = new ushort[TotalCaps, TotalFrames];

                        for (int i = 0; i < TotalCaps; i++)
                        {
                            for (int k = 0; k < TotalFrames; k++)
                            {
                                rawInfo.ECData[i, k] = (ushort)CapData[i, k];
                            }
                        }
                        
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged rather than rethrown, so callers learn of the failure only from the false
                // result.
                clsLog.ErrorLog("Read RAW", "Exception reading frame Info: " + ex.Message);
            }

            return success;
        }


        /// <summary>
        /// Runs the same pipeline as the path overload, but over an in-memory copy. defDate is not
        /// set here, so an unparsable header date falls back to whatever defDate already holds,
        /// which is DateTime's default on a fresh instance.
        /// </summary>
        public bool ReadRaw(byte[] fileData)
        {
            bool success = false;
            
            try
            {
                byte[] Buf;
                int FramePixels, BufPoints, TempData;

                using (MemoryStream fs = new MemoryStream(fileData))
                {
                    ReadHeaderInfo(fs);

                    FramePixels = rawInfo.PixelsPerFrame;

                    TotalCaps = rawInfo.initCapPoss.Length;

                    ushort[] CurRow = new ushort[FramePixels];
                    // Uses the same frame count rule as the path overload: the bytes after the
                    // 2000-byte header, two per pixel, with any partial frame dropped.
                    int TotalFrames = (int)((fs.Length - 2000) / 2 / FramePixels);
                    BufPoints = FramePixels * 2;
                    Buf = new byte[BufPoints];
                    int[,] CapData = new int[TotalCaps, TotalFrames];


                    rawInfo.RawData = new ushort[TotalFrames, FramePixels];

                    fs.Seek(2000, SeekOrigin.Begin);

                    for (int k = 0; k < TotalFrames; k++)
                    {
                        fs.Read(Buf, 0, BufPoints);

                        int p = 0;
                        int m = 0;
                        while (p < FramePixels)
                        {

                            rawInfo.RawData[k, p] = (ushort)((Buf[m] << 8) + Buf[m + 1]);
                            p++;
                            m += 2;
                        }

                    }

                    ReadColumnIntensities(rawInfo.RawData, TotalFrames, FramePixels);


                    // Relocated positions are used only when there is one per capillary.
                    ushort[] Cap = rawInfo.CapPosInUse.ToArray();

                    for (int k = 0; k < TotalFrames; k++)
                    {
                        for (int j = 0; j < FramePixels; j++)
                        {
                            CurRow[j] = rawInfo.RawData[k, j];
                        }

                        for (int cs = 0; cs < TotalCaps; cs++)
                        {
                            TempData = 0;
                            // Three-pixel average around each position, with the divisor fixed at
                            // 3 as in the path overload.
                            int ac = Cap[cs] - 1;
                            for (int n = ac; n < ac + 3; n++)
                            {
                                if (n > 0 && n < FramePixels)
                                {
                                    TempData += CurRow[n];
                                }
                            }
                            CapData[cs, k] = TempData / 3;
                        }
                    }

                    // Same capillary-major layout as the path overload.
                    rawInfo.ECData = new ushort[TotalCaps, TotalFrames];

                    for (int i = 0; i < TotalCaps; i++)
                    {
                        for (int k = 0; k < TotalFrames; k++)
                        {
                            rawInfo.ECData[i, k] = (ushort)CapData[i, k];
                        }
                    }

                    success = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Read RAW", "Exception reading frame Info: " + ex.Message);
            }

            
            
            return success;
        }

        
        /// <summary>
        /// Decodes every header field at its fixed offset into rawInfo, seeking before each one, so
        /// the order of the reads does not matter. Any exception is logged and swallowed: the later
        /// fields stay unread while ReadRaw carries on.
        /// </summary>
        private void ReadHeaderInfo(Stream fs)
        {
            Byte[] Bytes;
            byte s;
            char[] Chars;
            int len;

            DataVariant Data = new DataVariant();

            try
            {

                //Get Device ID
                len = Wavelenght;//	offset=0	sizeof(int)*5/2
                // Each text field is read up to its fixed length and stops at the first byte below
                // 32, such as the zero padding; the remaining chars stay '\0'.
                fs.Seek(0, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                rawInfo.DeviceID = new string(Chars).Trim();

                //Get wavelenghts
                fs.Seek(Wavelenght, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                // Two-byte numbers are big-endian: bytes 0x03, 0x20 give 800.
                rawInfo.Wavelenght = (ushort)((Bytes[0] << 8) + Bytes[1]);

                //Get Version
                len = 48;
                fs.Seek(Version, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                rawInfo.Version = new string(Chars).Trim();

                //Date & Time
                //Get Date...DD:MM:YY
                len = 48;
                fs.Seek(DateOffset, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                // Any '\0' chars left after the first control byte are stripped from the date and
                // time text before the two are joined and parsed.
                string StrDate = new string(Chars);

                //Get Time...HH:MM:SS
                StrDate = StrDate.Replace("\0", "");
                len = 13;
                fs.Seek(TimeOffset, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                string StrTime = new string(Chars);

                StrTime = StrTime.Replace("\0", "");
                try
                {
                    // Parsed with the current culture, matching WriteHeader's ToShortDateString
                    // and ToShortTimeString. Text that does not parse takes defDate instead.
                    rawInfo.Created = DateTime.Parse(StrDate + " " + StrTime);

                }
                catch
                {
                    rawInfo.Created = defDate;
                }

                fs.Seek(FrameRate, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.FrameRate = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(PreRunTime, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.PrerunTime = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(InjectionVoltage, SeekOrigin.Begin);
                len = 4;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                // For four-byte fields, the file's first byte goes into Byte3 and its last into
                // Byte0 before the value is taken as Single0, the same order in which WriteHeader
                // writes them back.
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.InjectionVoltage = Data.Single0;

                fs.Seek(InjectionTime, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.InjTime = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(SepVoltage, SeekOrigin.Begin);
                len = 4;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.SepVoltage = Data.Single0;

                fs.Seek(RunTime, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.RunTime = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(ADHigh, SeekOrigin.Begin);
                len = 4; //sizeof (int);
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.ADHigh = Data.Single0;

                fs.Seek(ADLow, SeekOrigin.Begin);
                // Reuses the four-byte buffer from ADHigh, so len and Bytes need no reset.
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.ADLow = Data.Single0;

                fs.Seek(VoltGradient, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                // Read as signed, unlike the neighbouring two-byte fields: bytes 0xFF, 0xFE give
                // -2.
                rawInfo.VoltGradient = (short)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(InitialV, SeekOrigin.Begin);
                len = 4; //sizeof int;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.InitialV = Data.Single0;

                fs.Seek(PeriodOffset, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.Period = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(RampingPeriod, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.RampingPeriod = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(PreRunVoltage, SeekOrigin.Begin);
                len = 4;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.PreRunVoltage = Data.Single0;

                fs.Seek(VacuumLevel, SeekOrigin.Begin);
                len = 4;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.VacLevel = Data.Single0;

                fs.Seek(DirectOffset, SeekOrigin.Begin);
                s = (byte)fs.ReadByte();
                // Single-byte flags: any nonzero byte counts as true.
                rawInfo.bDirect = s != 0;

                fs.Seek(VACEboolOffset, SeekOrigin.Begin);
                s = (byte)fs.ReadByte();
                rawInfo.bVACE = s != 0;

                fs.Seek(VACEdoubleOffset, SeekOrigin.Begin);
                len = 8;
                Bytes = new byte[8];
                fs.Read(Bytes, 0, len);
                // Eight-byte value: file byte 0 goes to Byte7, through file byte 7 to Byte0,
                // before Double0 is read.
                Data.Byte7 = Bytes[0];
                Data.Byte6 = Bytes[1];
                Data.Byte5 = Bytes[2];
                Data.Byte4 = Bytes[3];
                Data.Byte3 = Bytes[4];
                Data.Byte2 = Bytes[5];
                Data.Byte1 = Bytes[6];
                Data.Byte0 = Bytes[7];
                rawInfo.VACE = Data.Double0;


                fs.Seek(ReferenceCorrectionOffset, SeekOrigin.Begin);
                s = (byte)fs.ReadByte();
                rawInfo.RefCorrection = s != 0;

                //Detection Type
                fs.Seek(DetectTypeOffset, SeekOrigin.Begin);
                // Read before the frame size, because the size fallback depends on it.
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.DetectionType = (ushort)((Bytes[0] << 8) + Bytes[1]);

                //Frame Size
                int fs2;
                fs.Seek(FrameSizeOffset, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                fs2 = (Bytes[0] << 8) + Bytes[1];
                // A stored width below 40 is replaced by 1392 when DetectionType is 2, and by 1024
                // otherwise. ReadRaw sizes every frame by this value, so it also decides the frame
                // count.
                if (fs2 < 40)
                {
                    if (rawInfo.DetectionType == 2)
                    {
                        fs2 = 1392;
                    }
                    else
                    {
                        fs2 = 1024;
                    }
                }
                rawInfo.PixelsPerFrame = (ushort)fs2;

                fs.Seek(NoSumming, SeekOrigin.Begin);
                s = (byte)fs.ReadByte();
                rawInfo.NoSumming = s != 0;

                //Stage Position
                fs.Seek(StagePosition, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.StagePos = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(FL_SaturatedFlag, SeekOrigin.Begin);
                s = (byte)fs.ReadByte();
                rawInfo.FLSaturatedFlag = s != 0;

                fs.Seek(FL_MarkerInjVolt, SeekOrigin.Begin);
                len = 4;
                Bytes = new byte[4];
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.FLMarkerInjV = Data.Single0;

                fs.Seek(FL_MarkerInjVac, SeekOrigin.Begin);
                // Reuses the four-byte buffer from the previous field.
                fs.Read(Bytes, 0, len);
                Data.Byte3 = Bytes[0];
                Data.Byte2 = Bytes[1];
                Data.Byte1 = Bytes[2];
                Data.Byte0 = Bytes[3];
                rawInfo.FLMarkerInjVac = Data.Single0;

                fs.Seek(FL_MarkerInjTime, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.FLMarkerInjTime = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(WaterDipTime, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.WaterDipTime = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(FL_FramesAveToOne, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.FLFramesAvg = (ushort)((Bytes[0] << 8) + Bytes[1]);

                //Capillary Array SN
                len = 16;
                fs.Seek(CAP_ARRAY_SN, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                rawInfo.Cap_Array_SN = new string(Chars).Trim();

                fs.Seek(CAP_ARRAY_RUNS, SeekOrigin.Begin);
                len = 2;
                Bytes = new byte[2];
                fs.Read(Bytes, 0, len);
                rawInfo.Cap_Array_Runs = (ushort)((Bytes[0] << 8) + Bytes[1]);

                fs.Seek(NUM_COLORS, SeekOrigin.Begin);
                // ReadByte returns -1 at end of stream, which the cast turns into 255.
                rawInfo.Num_Colors = (byte)fs.ReadByte();

                //Device serial number
                len = Wavelenght;
                // Ten bytes, bounded by DEV_VER at 305.
                fs.Seek(DEV_SN, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                rawInfo.devSerialNumber = new string(Chars).Trim();

                //Version
                len = 16;
                fs.Seek(DEV_VER, SeekOrigin.Begin);
                Bytes = new byte[len];
                Chars = new char[len];
                fs.Read(Bytes, 0, len);
                for (s = 0; s < len; s++)
                {
                    if (Bytes[s] >= 32)
                    {
                        Chars[s] = (char)Bytes[s];
                    }
                    else
                    {
                        break;
                    }
                };
                rawInfo.devVersion = new string(Chars).Trim();

                // Reads all 96 two-byte slots of the instrument table. A slot holding 0 is empty
                // and skipped; the rest are stored one-based, so 301 becomes position 300. Empty
                // slots may sit anywhere, and the kept positions stay in table order.
                fs.Seek(CapLocOffset, SeekOrigin.Begin);
                len = (MaxCaps * 2);
                Bytes = new byte[len];
                fs.Read(Bytes, 0, len);
                // Recounted from the table; ReadRaw later overwrites it with initCapPoss.Length,
                // which gives the same number.
                TotalCaps = 0;
                List<ushort> LocList = new List<ushort>();
                ushort Pos;
                int u = 0, v = 0;
                while (u < MaxCaps)
                {
                    Pos = (ushort)((Bytes[v] << 8) + Bytes[v + 1]);
                    if (Pos > 0)
                    {
                        TotalCaps += 1;
                        LocList.Add((ushort)(Pos - 1));
                    }
                    u++;
                    v += 2;
                };
                rawInfo.initCapPoss = LocList.ToArray();

                //Load USER ManualSelect CAP Locations
                fs.Seek(UsrCapLocOffset, SeekOrigin.Begin);
                // Reuses the 192-byte buffer. The user table follows the same one-based,
                // zero-means-empty rule, and its count decides in ReadRaw whether it replaces the
                // instrument positions.
                fs.Read(Bytes, 0, len);
                LocList.Clear();
                int i = 0, p = 0;
                while (i < MaxCaps)
                {
                    Pos = (ushort)((Bytes[p] << 8) + Bytes[p + 1]);
                    if (Pos > 0)
                    {
                        LocList.Add((ushort)(Pos - 1));
                    }
                    i++;
                    p += 2;
                };
                // Empty when no user positions were saved, which makes ReadRaw fall back to
                // initCapPoss unless there are no capillaries at all.
                rawInfo.relocatedCapPos = LocList.ToArray();                                  
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Read RAW", "Exception reading RAW header Info: " + ex.Message);
            }

        }

        /// <summary>
        /// For each pixel column, gathers its value over all frames and stores ReadDelta of that
        /// series in RMSofPixelOverTime, then baseline-filters the whole per-pixel profile into
        /// BaselineFilteredData.
        /// </summary>
        private void ReadColumnIntensities(ushort[,] RawData, int FrameCnt, int FrameSize)
        {
            double[] Scan;

            Scan = new double[FrameCnt];
            RMSofPixelOverTime = new double[FrameSize];

            for (int j = 0; j < FrameSize; j++)
            {
                for (int i = 0; i < FrameCnt; i++)
                {
                    Scan[i] = RawData[i, j];
                }
                RMSofPixelOverTime[j] = RALMENEX.Utility.General.ReadDelta(Scan);
            };

            // The baseline window is a third of the frame width; for example, 1024 pixels give
            // 341.
            int FilterWindow = RMSofPixelOverTime.Length / 3;
            Baseline.CalcBaseline(RMSofPixelOverTime, out BaselineFilteredData, FilterWindow, 0, true);
        }

        /// <summary>
        /// Finds peaks in BaselineFilteredData and, only when their count equals TotalCaps, takes
        /// them as relocated positions and writes them one-based into the user table at offset
        /// 1500; otherwise the header is left untouched. It needs a completed ReadRaw for
        /// BaselineFilteredData and TotalCaps, and rawInfo.relocatedCapPos must already hold at
        /// least TotalCaps entries.
        /// </summary>
        private void LocateCapillaries(FileStream fs)
        {
            // Peak indexes are pixel columns, the same coordinate that initCapPoss uses.
            var capPositions = PeakDetector.GetPeakIndexes(BaselineFilteredData, PeakDetector.AnalysisType.FIRST_DERIVATIVE, 50, 2).ToArray();
            if (capPositions.Length == this.TotalCaps)
            {
                string newPos = "";
                string oldPos = "";

                for (int i = 0; i < capPositions.Length; i++)
                {
                    oldPos += this.rawInfo.initCapPoss[i] + ",";
                    // Overwrites in place, so relocatedCapPos keeps its length.
                    this.rawInfo.relocatedCapPos[i] = Convert.ToUInt16(capPositions[i]);
                    newPos += this.rawInfo.relocatedCapPos[i] + ",";
                }
                clsLog.EventLog("Raw Datafile", "Automatic capillary selection was applied. \r\n(New: " + newPos + ")\r\n(Old: " + oldPos + "). Relocated positions have been saved to the raw file header.");


                //update user config to store new results.
                //Save USER ManualSelect CAP Locations
                using (BinaryWriter W = new BinaryWriter(fs))
                {
                    // The writer closes fs when it is disposed, so the stream passed in is closed
                    // once this block ends.
                    W.Seek(UsrCapLocOffset, SeekOrigin.Begin);

                    ushort MsbDouble, TempData;
                    for (int i = 0; i < this.rawInfo.initCapPoss.Length; i++)
                    {
                        if (i < capPositions.Length)
                        {
                            TempData = (ushort)(capPositions[i] + 1);
                            // BinaryWriter writes a ushort low byte first, so each value is
                            // byte-swapped first to land big-endian. Position 299 gives 300 =
                            // 0x012C, which is swapped to 0x2C01 and written as 0x01, 0x2C.
                            MsbDouble = (ushort)(((TempData & 255) << 8) | ((TempData >> 8) & 255));
                            W.Write(MsbDouble);
                        }
                        else
                        {
                            W.Write(0);
                        }
                    }
                }
            }
            else
            {
                clsLog.EventLog("Raw Datafile", "Original capillary positions used.");
            }
        }

        /// <summary>
        /// Writes the given positions one-based into the user table at offset 1500 of an existing
        /// file, so the next ReadRaw prefers them when their count matches the instrument table.
        /// Errors and a missing file are logged, not thrown.
        /// </summary>
        public void SaveCapillaries(string path, ushort[] CapData)
        {
            try
            {
                if (File.Exists(path))
                {
                    defDate = File.GetCreationTime(path);
                    using (FileStream fs = File.Open(path, FileMode.Open))
                    {
                        clsLog.EventLog("Raw Datafile","User selection capillary positions applied to: " + path);
                        //Save USER Cap Locations
                        using (BinaryWriter W = new BinaryWriter(fs))
                        {
                            W.Seek(UsrCapLocOffset, SeekOrigin.Begin);

                            ushort MsbDouble, TempData;
                            // Only CapData.Length slots are written; later slots keep their old
                            // contents, and ReadHeaderInfo reads just the first 96.
                            for (int i = 0; i < CapData.Length; i++)
                            {
                                // Positions are stored one-based so that 0 can mark an empty slot;
                                // a position of 65535 wraps to 0 and then reads back as empty.
                                TempData = (ushort)(CapData[i] + 1);
                                // Same byte swap as LocateCapillaries, so the value lands
                                // big-endian.
                                MsbDouble = (ushort)(((TempData & 255) << 8) | ((TempData >> 8) & 255));
                                W.Write(MsbDouble);
                            }

                        }
                    }
                }
                else
                {
                    clsLog.ErrorLog("Raw Datafile", "File not found.");
                }
                 
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Raw Datafile","Exception updating user capillary locations: " + ex.Message);
            }

        }

        /// <summary>
        /// Creates or rewrites the 2000-byte header from rawInfo using the given FileMode, and
        /// remembers fname for WriteFrame. Unlike the readers, it rethrows failures wrapped in a
        /// new exception, so it never returns false.
        /// </summary>
        public bool WriteHeader(FileMode Mode, string fname)
        {
            bool success=false;
            ushort msbMod;  //updated according to the the .NET standard declaration of shortArrayName.
            DataVariant Data = new DataVariant();

            // Remembered so that later WriteFrame calls append to the same file.
            FileName = fname;  //use this file name to save consecutive frames 
            try
            {
                using (FileStream fs = new FileStream(fname,Mode))
                {
                    using (BinaryWriter W = new BinaryWriter(fs))
                    {

                        // Pads the header region with four-byte zero ints. A new file grows to
                        // exactly 2000 bytes because 2000 is a multiple of 4, while a longer
                        // existing file gets no padding. The zeros also end the text fields for
                        // the reader, which stops at the first byte below 32.
                        while (fs.Length < 2000)
                        {
                            W.Write(0);
                        }

                        // Null strings get the constructor's placeholders, so ToCharArray cannot
                        // fail.
                        if (rawInfo.DeviceID == null) rawInfo.DeviceID = "0000";

                        //Save Device ID
                        W.Seek(DeviceID, SeekOrigin.Begin);
                        // Characters go through BinaryWriter's default UTF-8 encoding, one byte
                        // each for ASCII text; no terminator is written.
                        W.Write(rawInfo.DeviceID.ToCharArray(), 0, rawInfo.DeviceID.Length);

                        //Save Wavelenghts
                        W.Seek(Wavelenght, SeekOrigin.Begin);
                        // Byte-swapped because BinaryWriter writes little-endian; the swap makes
                        // the file hold the high byte first, as the reader expects.
                        msbMod = (ushort)(((rawInfo.Wavelenght & 255) << 8) | ((rawInfo.Wavelenght >> 8) & 255));
                        W.Write(msbMod);

                        //Save Version
                        if (rawInfo.Version == null) rawInfo.Version = "1.0.0.0";
                        W.Seek(Version, SeekOrigin.Begin);
                        W.Write(rawInfo.Version.ToCharArray(), 0, rawInfo.Version.Length);

                        //Save Raw file Creation Date
                        W.Seek(DateOffset, SeekOrigin.Begin);
                        // Date and time text use the current culture's short formats, which
                        // ReadHeaderInfo parses back with DateTime.Parse.
                        W.Write(rawInfo.Created.ToShortDateString().ToCharArray(), 0, rawInfo.Created.ToShortDateString().Length);

                        //Save Raw file Creation Time
                        W.Seek(TimeOffset, SeekOrigin.Begin);
                        W.Write(rawInfo.Created.ToShortTimeString().ToCharArray(), 0, rawInfo.Created.ToShortTimeString().Length);

                        //Save Frame Rate
                        msbMod = (ushort)(((rawInfo.FrameRate & 255) << 8) | ((rawInfo.FrameRate >> 8) & 255));
                        W.Seek(FrameRate, SeekOrigin.Begin);
                        W.Write(msbMod);

                        //Save Preinjection Run Time
                        msbMod = (ushort)(((rawInfo.PrerunTime & 255) << 8) | ((rawInfo.PrerunTime >> 8) & 255));
                        W.Seek(PreRunTime, SeekOrigin.Begin);
                        W.Write(msbMod);  //in ms

                        //Save Injection Voltage in Volts
                        Data.Single0 = (float)rawInfo.InjectionVoltage;
                        // Writes Data's bytes from Byte3 down to Byte0, the reverse of how
                        // ReadHeaderInfo fills them, so the round trip restores the value.
                        W.Seek(InjectionVoltage, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Injection Time in seconds
                        Data.UInt160 = rawInfo.InjTime;
                        // Two-byte fields go through UInt160 and are written Byte1 then Byte0,
                        // matching the reader's high-byte-first decode.
                        W.Seek(InjectionTime, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Separation Voltage
                        Data.Single0 = (float)rawInfo.SepVoltage;
                        W.Seek(SepVoltage, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Run Time
                        Data.UInt160 = rawInfo.RunTime;
                        W.Seek(RunTime, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save AD Max
                        Data.Single0 = (float)rawInfo.ADHigh;
                        W.Seek(ADHigh, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save AD Min
                        Data.Single0 = (float)rawInfo.ADLow;
                        W.Seek(ADLow, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Voltage Gradient
                        Data.Int160 = rawInfo.VoltGradient;
                        // The signed gradient goes through Int160, so negative values keep their
                        // two's-complement bytes; the reader casts them back to short.
                        W.Seek(VoltGradient, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Initial Voltage
                        Data.Single0 = (float)rawInfo.InitialV;
                        W.Seek(InitialV, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Period
                        Data.UInt160 = rawInfo.Period;
                        W.Seek(PeriodOffset, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Ramp Period
                        Data.UInt160 = rawInfo.RampingPeriod;
                        W.Seek(RampingPeriod, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Pre-run Voltage
                        Data.Single0 = (float)rawInfo.PreRunVoltage;
                        W.Seek(PreRunVoltage, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Vacuum Level
                        Data.Single0 = (float)rawInfo.VacLevel;
                        W.Seek(VacuumLevel, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Direct Method Boolean
                        W.Seek(DirectOffset, SeekOrigin.Begin);
                        // BitConverter gives one byte for a bool, 1 or 0, which the reader treats
                        // as nonzero or zero.
                        W.Write(BitConverter.GetBytes(rawInfo.bDirect), 0, 1);

                        //Save VACE present Boolean  (Indicated VACE var is valid)
                        W.Seek(VACEboolOffset, SeekOrigin.Begin);
                        W.Write(BitConverter.GetBytes(rawInfo.bVACE), 0, 1);

                        //Save VACE Var
                        Data.Double0 = rawInfo.VACE;
                        // Eight bytes, highest first, mirroring the reader's Byte7-first fill.
                        W.Seek(VACEdoubleOffset, SeekOrigin.Begin);
                        W.Write(Data.Byte7);
                        W.Write(Data.Byte6);
                        W.Write(Data.Byte5);
                        W.Write(Data.Byte4);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Reference Correction Boolean
                        W.Seek(ReferenceCorrectionOffset, SeekOrigin.Begin);
                        W.Write(BitConverter.GetBytes(rawInfo.RefCorrection), 0, 1);

                        //Save Detection Type
                        Data.UInt160 = rawInfo.DetectionType;
                        W.Seek(DetectTypeOffset, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Frame Size
                        Data.UInt160 = rawInfo.PixelsPerFrame;
                        // The frame width the reader uses to split frames; for the frame count to
                        // line up on reading, each WriteFrame call must pass an array of this
                        // length.
                        W.Seek(FrameSizeOffset, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save No Summing Boolean
                        W.Seek(NoSumming, SeekOrigin.Begin);
                        W.Write(BitConverter.GetBytes(rawInfo.NoSumming), 0, 1);

                        //Save Stage Position
                        Data.UInt160 = rawInfo.StagePos;
                        W.Seek(StagePosition, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save FL Saturated Flag
                        W.Seek(FL_SaturatedFlag, SeekOrigin.Begin);
                        W.Write(BitConverter.GetBytes(rawInfo.FLSaturatedFlag), 0, 1);

                        //Save FL Marker injection voltage
                        Data.Single0 = (float)rawInfo.FLMarkerInjV;
                        W.Seek(FL_MarkerInjVolt, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save FL Marker injection Vacuum
                        Data.Single0 = (float)rawInfo.FLMarkerInjVac;
                        W.Seek(FL_MarkerInjVac, SeekOrigin.Begin);
                        W.Write(Data.Byte3);
                        W.Write(Data.Byte2);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save FL Marker Injection Time
                        Data.UInt160 = rawInfo.FLMarkerInjTime;
                        W.Seek(FL_MarkerInjTime, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Water Dip Time
                        Data.UInt160 = rawInfo.WaterDipTime;
                        W.Seek(WaterDipTime, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Frames Avg RT 1
                        Data.UInt160 = rawInfo.FLFramesAvg;
                        W.Seek(FL_FramesAveToOne, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Capillary SN
                        if (rawInfo.Cap_Array_SN == null) rawInfo.Cap_Array_SN = "0000";
                        W.Seek(CAP_ARRAY_SN, SeekOrigin.Begin);
                        W.Write(rawInfo.Cap_Array_SN.ToCharArray(), 0, rawInfo.Cap_Array_SN.Length);

                        //Save Capillary Use Counter (Runs)
                        Data.UInt160 = rawInfo.Cap_Array_Runs;
                        W.Seek(CAP_ARRAY_RUNS, SeekOrigin.Begin);
                        W.Write(Data.Byte1);
                        W.Write(Data.Byte0);

                        //Save Color Count
                        W.Seek(NUM_COLORS, SeekOrigin.Begin);
                        // Only the first byte of the short is written, which is its low byte on a
                        // little-endian host; the reader takes this single byte.
                        W.Write(BitConverter.GetBytes((short)rawInfo.Num_Colors), 0, 1);

                        //Save device S/N
                        if (rawInfo.devSerialNumber == null) rawInfo.devSerialNumber = "0000";
                        W.Seek(DEV_SN, SeekOrigin.Begin);
                        W.Write(rawInfo.devSerialNumber.ToCharArray(), 0, rawInfo.devSerialNumber.Length);

                        //Save device version
                        if (rawInfo.devVersion == null) rawInfo.devVersion = "1.0.0.0";
                        W.Seek(DEV_VER, SeekOrigin.Begin);
                        W.Write(rawInfo.devVersion.ToCharArray(), 0, rawInfo.devVersion.Length);

                        //Save capillaries
                        W.Seek(CapLocOffset, SeekOrigin.Begin);
                        // Instrument positions are written one-based into consecutive slots from
                        // offset 1000. Slots past the last capillary keep what the file had, which
                        // is zeros for a fresh header. The user table at 1500 is not written here.
                        for (int i = 0; i < rawInfo.initCapPoss.Length; i++)  //sizeof(short) == 2
                        {
                            Data.UInt160 = (ushort)(rawInfo.initCapPoss[i] + 1);
                            W.Write(Data.Byte1);
                            W.Write(Data.Byte0);
                        }
                        
                        // Closing here flushes everything before success is set; the enclosing
                        // usings then dispose objects that are already closed.
                        W.Close();
                        fs.Close();
                        success = true;
                    }
                }

            }
            catch(Exception ex)
            {
                success = false;
                throw new Exception("WriteHeader Error: " + ex.Message, ex);
            }

            return success;
        }

        /// <summary>
        /// Appends one frame to FileName as big-endian 16-bit pixels, so WriteHeader or
        /// ReadRaw(string) must have set FileName first. Each call opens and closes the file, and
        /// failures are rethrown wrapped.
        /// </summary>
        public bool WriteFrame(ushort[] Frame)
        {
            bool success = false;

            try
            {
                // Append mode positions the stream at the end of the file, after the header and
                // any earlier frames.
                using (FileStream fs = new FileStream(FileName, System.IO.FileMode.Append))
                {
                    using (BinaryWriter W = new BinaryWriter(fs))
                    {
                        for (int i = 0; i < Frame.Length; i++)
                        {
                            // BitConverter uses the host's byte order. On a little-endian host
                            // index 1 is the high byte, so writing index 1 then index 0 gives the
                            // high-byte-first order that ReadRaw decodes.
                            byte[] wBytes = BitConverter.GetBytes(Frame[i]);
                            W.Write(wBytes[1]);
                            W.Write(wBytes[0]);
                        }

                        // Closed explicitly so the data is flushed before success is reported.
                        W.Close();
                        fs.Close();
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("WriteFrame Error: " + ex.Message, ex);
            }

            return success;
        }

    }
}
