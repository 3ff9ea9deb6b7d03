/*
 * Reads a raw run file as written by the instrument software: a 2000-byte header of big-endian
 * numbers and zero-padded ASCII text, then frames of PixelsPerFrame big-endian ushort pixels.
 * ReadHeader decodes the display fields and the capillary locations, kept one-based as stored
 * (0 marks an empty slot): the user table at 1500 when it has as many entries as the instrument
 * table at 1000, else the instrument table. WriteHeader patches only the user table, so the rest
 * of the header stays byte for byte. GetAllPlotsRaw turns the frames into one trace per pixel and
 * reports its progress through the three events, on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// Progress of GetAllPlotsRaw.
    /// </summary>
    public class RawFilePlotProcessEventArgs : EventArgs
    {
        public int TotalPlots;
        public int CurrentPlotIdx;

        public RawFilePlotProcessEventArgs(int Total, int Current)
        {
            TotalPlots = Total;
            CurrentPlotIdx = Current;
        }
    }

    public delegate void RawFilePlotProcessEvent(object sender, RawFilePlotProcessEventArgs e);

    /// <summary>
    /// Raw run file reader.
    /// </summary>
    public class RawFile : DataFile
    {
        private const int _HeaderSize = 2000;
        private const int _CapLocOffset = 1000;
        private const int _UsrCapLocOffset = 1500;
        private const int _MaxCaps = 96;

        public event RawFilePlotProcessEvent OnProcessingIntialized;
        public event RawFilePlotProcessEvent OnPlotProcess;
        public event RawFilePlotProcessEvent OnProcessingComplete;

        /// <summary>
        /// Set to stop a running GetAllPlotsRaw, which then returns false.
        /// </summary>
        public bool StopProcessing;

        public ushort Wavelength1, Wavelength2, PreRunTime, InjectionTime, TotalTime, Period, RampingPeriod, DetectionType, PixelsPerFrame;
        public float InjectionVoltage, SeparationVoltage, AtoDHigh, AtoDLow, InitialVoltage, PreRunVoltage, VacuumLevel;
        public short VoltageGradient;
        public bool Direct, VACEbool, ReferenceCorrection;
        public double VACEdouble;
        public string Version;

        /// <summary>
        /// Pixels of the frame last read by ReadFrame.
        /// </summary>
        public ushort[] Frame;

        /// <summary>
        /// One-based capillary locations; the array itself is kept, so callers may fill it.
        /// </summary>
        public UInt16[] CapillaryLocations { get; set; }

        public int CapillaryCount
        {
            get { return CapillaryLocations == null ? 0 : CapillaryLocations.Length; }
        }

        public RawFile(string File)
            : base(File)
        {
            CapillaryLocations = new UInt16[0];
            Frame = new ushort[0];
        }

        private static ushort U16(byte[] b, int o)
        {
            return (ushort)((b[o] << 8) + b[o + 1]);
        }

        private static byte[] Swap(byte[] b, int o, int len)
        {
            byte[] r = new byte[len];
            for (int i = 0; i < len; i++)
            {
                r[i] = b[o + len - 1 - i];
            }
            return r;
        }

        private static float F32(byte[] b, int o)
        {
            return BitConverter.ToSingle(Swap(b, o, 4), 0);
        }

        /// <summary>
        /// ASCII text up to the first byte below 32.
        /// </summary>
        private static string Str(byte[] b, int o, int len)
        {
            int n = 0;
            while (n < len && b[o + n] >= 32)
            {
                n++;
            }
            return Encoding.ASCII.GetString(b, o, n).Trim();
        }

        private static List<UInt16> Table(byte[] b, int o)
        {
            List<UInt16> locs = new List<UInt16>();
            for (int i = 0; i < _MaxCaps; i++)
            {
                if (U16(b, o + 2 * i) > 0)
                {
                    locs.Add(U16(b, o + 2 * i));
                }
            }
            return locs;
        }

        /// <summary>
        /// False when the file is missing, shorter than the header or unreadable.
        /// </summary>
        public override bool ReadHeader()
        {
            try
            {
                byte[] b = new byte[_HeaderSize];
                long len;
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    len = fs.Length;
                    if (fs.Read(b, 0, _HeaderSize) < _HeaderSize)
                    {
                        return false;
                    }
                }
                Wavelength1 = U16(b, 10);
                Wavelength2 = U16(b, 12);
                Version = Str(b, 50, 48);
                DateCreated = Str(b, 100, 48);
                TimeCreated = Str(b, 150, 13);
                FrameRate = U16(b, 200);
                PreRunTime = U16(b, 202);
                InjectionVoltage = F32(b, 204);
                InjectionTime = U16(b, 208);
                SeparationVoltage = F32(b, 210);
                TotalTime = U16(b, 214);
                AtoDHigh = F32(b, 216);
                AtoDLow = F32(b, 220);
                VoltageGradient = (short)U16(b, 224);
                InitialVoltage = F32(b, 226);
                Period = U16(b, 230);
                RampingPeriod = U16(b, 232);
                PreRunVoltage = F32(b, 234);
                VacuumLevel = F32(b, 238);
                Direct = b[242] != 0;
                VACEbool = b[243] != 0;
                VACEdouble = BitConverter.ToDouble(Swap(b, 244, 8), 0);
                ReferenceCorrection = b[252] != 0;
                DetectionType = U16(b, 253);
                PixelsPerFrame = U16(b, 255);
                if (PixelsPerFrame < 40)
                {
                    PixelsPerFrame = (ushort)(DetectionType == 2 ? 1392 : 1024);
                }
                List<UInt16> locs = Table(b, _CapLocOffset);
                List<UInt16> usr = Table(b, _UsrCapLocOffset);
                CapillaryLocations = (usr.Count == locs.Count ? usr : locs).ToArray();
                FrameCount = (uint)((len - _HeaderSize) / 2 / PixelsPerFrame);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes CapillaryLocations into the user table, zero-filled to 96 slots; the rest of the
        /// file is kept. Returns false on any error.
        /// </summary>
        public override bool WriteHeader(FileMode Mode)
        {
            try
            {
                byte[] b = new byte[2 * _MaxCaps];
                for (int i = 0; i < CapillaryCount && i < _MaxCaps; i++)
                {
                    b[2 * i] = (byte)(CapillaryLocations[i] >> 8);
                    b[2 * i + 1] = (byte)CapillaryLocations[i];
                }
                using (FileStream fs = new FileStream(FileName, Mode, FileAccess.Write))
                {
                    fs.Seek(_UsrCapLocOffset, SeekOrigin.Begin);
                    fs.Write(b, 0, b.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads Count frames from frame First into one array, frame after frame.
        /// </summary>
        private ushort[] ReadFrames(uint First, uint Count)
        {
            byte[] b = new byte[2L * Count * PixelsPerFrame];
            using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            {
                fs.Seek(_HeaderSize + 2L * First * PixelsPerFrame, SeekOrigin.Begin);
                fs.Read(b, 0, b.Length);
            }
            ushort[] data = new ushort[b.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = U16(b, 2 * i);
            }
            return data;
        }

        /// <summary>
        /// Fills Frame with frame FrameIndex; false when there is no such frame.
        /// </summary>
        public bool ReadFrame(uint FrameIndex)
        {
            try
            {
                if (FrameIndex >= FrameCount)
                {
                    return false;
                }
                Frame = ReadFrames(FrameIndex, 1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// One trace per pixel: Data[p][f - StartFrame] for frames StartFrame to FrameCount - 1.
        /// False when no frame is left after StartFrame, when stopped or on error.
        /// </summary>
        public bool GetAllPlotsRaw(out UInt16[][] Data, int StartFrame)
        {
            Data = null;
            try
            {
                if (StartFrame < 0 || FrameCount <= StartFrame)
                {
                    return false;
                }
                uint frames = FrameCount - (uint)StartFrame;
                ushort[] all = ReadFrames((uint)StartFrame, frames);
                if (OnProcessingIntialized != null)
                {
                    OnProcessingIntialized(this, new RawFilePlotProcessEventArgs(PixelsPerFrame, 0));
                }
                Data = new UInt16[PixelsPerFrame][];
                for (int p = 0; p < PixelsPerFrame; p++)
                {
                    if (StopProcessing)
                    {
                        Data = null;
                        return false;
                    }
                    Data[p] = new UInt16[frames];
                    for (int f = 0; f < frames; f++)
                    {
                        Data[p][f] = all[f * PixelsPerFrame + p];
                    }
                    if (OnPlotProcess != null)
                    {
                        OnPlotProcess(this, new RawFilePlotProcessEventArgs(PixelsPerFrame, p + 1));
                    }
                }
                if (OnProcessingComplete != null)
                {
                    OnProcessingComplete(this, new RawFilePlotProcessEventArgs(PixelsPerFrame, PixelsPerFrame));
                }
                return true;
            }
            catch
            {
                Data = null;
                return false;
            }
        }
    }
}
