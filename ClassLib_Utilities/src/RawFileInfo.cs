// This contains all of the class/struct/enum defines used to process raw data files.
// Trace files are not included as they are treated a bit differently still.

using System;
using System.Xml.Serialization;

namespace ClassLib_Utilities
{
    /// <summary>
    /// This is a mutable value type. A default RawFileInfo has null strings and arrays, zero
    /// numbers and false flags. Assigning or passing it copies the scalar fields, but the copy's
    /// initCapPoss, relocatedCapPos, ECData and RawData still point to the same arrays, so writing
    /// into one copy's arrays shows in the other.
    /// </summary>
    public struct RawFileInfo
    {
        // Header Second Row
        public string DeviceID;
        public ushort Wavelenght;
        public string Version;
        /// <summary>
        /// Left unset, this is default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime Created;
        /// <summary>
        /// FrameRate and the other ushort fields can't hold negative values and top out at 65535.
        /// </summary>
        public ushort FrameRate;

        // Third Row
        public ushort PrerunTime; // Prerun time in second
        public double InjectionVoltage; // Injection voltage
        public ushort InjTime; // Injection time in second
        public double SepVoltage; // Separation Voltage
        public ushort RunTime; // Separation time in second

        // Fourth Row
        public double ADHigh; // The high limit of detector A/D converter input range in mV.
        public double ADLow; // The low limit of detector A/D converter input range in mV.
        /// <summary>
        /// Unlike the neighbouring ushort fields this is signed, so it can carry a negative value.
        /// </summary>
        public Int16 VoltGradient; //This is used for toggling polarity switching.
        public double InitialV; // Initial separation voltage in volt, only used in ramped separation voltage run
        public ushort Period; // Ramping time in second.

        // Fifth Row
        public ushort RampingPeriod; // Ramping time in second.
        public double PreRunVoltage; // Voltage during the prerun in volt.
        public double VacLevel; // Voltage level to apply coefficient in kV.
        public bool bDirect;

        // Sixth Row
        public bool bVACE; // Corresponds to byEV. Allows us to know whether or not the VACE feature was enabled. Used to calculate channel offsets (otherwise these will be all 0)
        public double VACE;
        public bool RefCorrection;
        public ushort DetectionType;
        public ushort PixelsPerFrame;

        // Seventh Row
        public bool NoSumming;
        public ushort StagePos;
        public bool FLSaturatedFlag;
        public double FLMarkerInjV;
        public double FLMarkerInjVac;

        // Eigth Row
        public ushort FLMarkerInjTime;
        public ushort WaterDipTime;
        public ushort FLFramesAvg;
        public string Cap_Array_SN; // The SN of the capillary array used (type CHAR)
        public ushort Cap_Array_Runs; // The successfully completed run number of the capillary array used

        // Ninth Row
        // Note: These values come after the capillary checksums and aren't calculated by the histransformer.
        public byte Num_Colors; // The number of colors of the Cap_Array_SN (devVersion) used
        public string devSerialNumber; // same as 'Cap_Array_SN'
        public string devVersion; // same as Num_Colors
        public ushort[] initCapPoss; // (there are Num_Colors+1 of them) The initialization current positions of the Cap_Array_SN
        public ushort[] relocatedCapPos; // (there are Num_Colors+1 of them) The relocated current positions of the Cap_Array_SN

        // For easier ECData and Raw Data loading:
        // Each channel's data has 10 scans averaged together. This appears fairly consistent across all devices.
        public ushort[,] ECData; // Electropherogram data (pre-processed, without background calculation or related work - may be numbers followed by zeros at the end, or data with negative values - aka data that is garbage)
        public ushort[,] RawData; // Raw data as it came off of the device

        /// <summary>
        /// The positions the traces are read at: the user table when it covers every capillary,
        /// else the instrument's.
        /// </summary>
        public ushort[] CapPosInUse
        {
            get { return relocatedCapPos.Length == initCapPoss.Length ? relocatedCapPos : initCapPoss; }
        }
    }
}
