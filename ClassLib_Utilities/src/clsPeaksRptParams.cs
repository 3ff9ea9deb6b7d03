/*
 * Holds the peak-analysis and baseline settings as public static fields and moves them to and from
 * an INI file. Detection and filter values go in the Peak Analysis section and baseline values in
 * the Baseline section. ReadParams remembers the file name, so the parameterless WriteParams saves
 * back to the file last read or named.
 */
using System;

namespace ClassLib_Utilities
{
    public static class clsPeaksRptParams
    {
        private const string PeakSection = "Peak Analysis";
        private const string peakThreshold = "Threshold";
        private const string peakMinWidth = "Peak width";
        private const string peakRegionStart = "Region Start";
        private const string peakRegionEnd = "Region End";
        private const string FilterType = "Filter";
        private const string FilterPts = "Points";
        private const string FilterFrac = "Fraction";
        private const string FilterOrder = "Order";
        private const string FilterCoef = "Coef";
        private const string BaselineSection = "Baseline";
        private const string BaseRes = "Resolution";
        private const string BaseSkip = "Skip Count";

        /// <summary>
        /// Last is one past the final filter and equals the length of FiltersNames, so
        /// FiltersNames[(int)f] is valid for every value below Last.
        /// </summary>
        public enum eFilters
        {
            NONE = 0,
            MovingAvg,
            Savitzky_Golay,
            Binomial,
            Wavelet,
            Last
        }

        public static readonly string[] FiltersNames = { "None", "Moving Average", "Savitzky Golay", "Binomial", "Wavelet" };

        private static string fileName = string.Empty;

        /// <summary>
        /// Values in force until a file is read. clsPeaksReport copies these fields after each
        /// successful ReadParams.
        /// </summary>
        public static int Threshold = 100;
        public static int MinWidth = 4;
        public static int RegionStart = 0;
        public static int RegionEnd = 0;
        public static int FilterId = 1;
        public static int FilterPoints = 1;
        public static double Frac = 0.05;
        public static int Coef = 12;
        public static int Order = 4;
        public static int Resolution = 12;
        public static int SkipCount = 100;

        /// <summary>
        /// Reads the keys in order. Any exception stops the read, is logged and returns false;
        /// fields read before the failure keep their new values and the rest stay unchanged.
        /// </summary>
        public static bool ReadParams(string paramFile)
        {
            bool ret = false;

            try
            {
                fileName = paramFile;

                RALMENEX.Utility.Files.CIniFile cIni = new RALMENEX.Utility.Files.CIniFile(fileName);

                Threshold = cIni.IniReadInt(PeakSection, peakThreshold, Threshold);
                MinWidth = cIni.IniReadInt(PeakSection, peakMinWidth, MinWidth);
                RegionStart = cIni.IniReadInt(PeakSection, peakRegionStart, RegionStart);
                RegionEnd = cIni.IniReadInt(PeakSection, peakRegionEnd, RegionEnd);

                FilterId = cIni.IniReadInt(PeakSection, FilterType, FilterId);
                FilterPoints = cIni.IniReadInt(PeakSection, FilterPts, FilterPoints);
                Frac = cIni.IniReadDouble(PeakSection, FilterFrac, Frac);
                Coef = cIni.IniReadInt(PeakSection, FilterCoef, Coef);
                Order = cIni.IniReadInt(PeakSection, FilterOrder, Order);

                Resolution = cIni.IniReadInt(BaselineSection, BaseRes, Resolution);
                SkipCount = cIni.IniReadInt(BaselineSection, BaseSkip, SkipCount);

                ret = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksRptParams", "ReadParams: " + ex.Message);
            }

            return ret;
        }

        public static bool WriteParams(string fname)
        {
            fileName = fname;

            return WriteParams();
        }

        public static bool WriteParams()
        {
            bool ret = false;

            try
            {
                // Without a file name from ReadParams or WriteParams(fname), nothing is written
                // and false is returned.
                if (fileName != string.Empty)
                {
                    RALMENEX.Utility.Files.CIniFile cIni = new RALMENEX.Utility.Files.CIniFile(fileName);

                    cIni.IniWriteValue(PeakSection, peakThreshold, Threshold.ToString());
                    cIni.IniWriteValue(PeakSection, peakMinWidth, MinWidth.ToString());
                    cIni.IniWriteValue(PeakSection, peakRegionStart, RegionStart.ToString());
                    cIni.IniWriteValue(PeakSection, peakRegionEnd, RegionEnd.ToString());

                    cIni.IniWriteValue(PeakSection, FilterType, FilterId.ToString());
                    cIni.IniWriteValue(PeakSection, FilterPts, FilterPoints.ToString());
                    // Frac is written with one to three decimals: 0.05 gives 0.05, 0.12345 gives
                    // 0.123 and 2 gives 2.0.
                    cIni.IniWriteValue(PeakSection, FilterFrac, Frac.ToString("#####0.0##"));
                    cIni.IniWriteValue(PeakSection, FilterCoef, Coef.ToString());
                    cIni.IniWriteValue(PeakSection, FilterOrder, Order.ToString());

                    cIni.IniWriteValue(BaselineSection, BaseRes, Resolution.ToString());
                    cIni.IniWriteValue(BaselineSection, BaseSkip, SkipCount.ToString());

                    ret = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksRptParams", "WriteParams: " + ex.Message);
            }

            return ret;
        }
    }
}
