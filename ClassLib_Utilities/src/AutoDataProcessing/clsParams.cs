/*
 * Holds every analysis setting in small structs and lists, and maps each field to a section and
 * key of an INI file through CIniFile. ReadINI fills the fields, passing a default constant for
 * each key, then rebuilds the parsed forms: ladder sizes from a comma string, smear ranges from
 * semicolon-separated X,Y pairs, and flags from semicolon-separated clsFlag text. WriteINI does
 * the reverse and refreshes sSmearRanges from the list. The marker and quantification fields read
 * here decide how clsGetConc picks its marker areas and divisors.
 */
using System;
using System.Collections.Generic;
using RALMENEX.Utility.Files;
using System.Drawing;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public class clsParams
    {
        /// <summary>
        /// Last comes after the five filters, so its value, 5, equals the number of entries in
        /// sFilters, whose names follow the same order.
        /// </summary>
        public enum eFilters 
        {
            NONE,
            MovingAvg,
            Savitzky_Golay,
            Binomial,
            Wavelet,
            Last	
        }
        public static string[] sFilters = {"None", "Moving Average", "Savitzky Golay", "Binomial", "Wavelet" };

        /// <summary>
        /// Used both for sample peaks and for the reference peak section. Only PeakWd, PeakHt,
        /// Val2Val and ExtraValPts are saved for the reference section.
        /// </summary>
        public struct PeakData
        {
            public int PeakWd;
            public int PeakHt;
            public bool Val2Val;
            public int ExtraValPts;
            public int Filter;
            public int FilterPts;
            public int Start;
            public int End;
        }
        public struct MarkerData
        {
            public int PeakWd;
            public int PeakHt;
            public bool Val2Val;
            public int ExtraValPts;
            public int LMkr;
            public int LMkrPeakHt;
            public int LMkrTime;
            public int LMkrRange;
            public int UMkr;
            public int UMkrPeakHt;
            public int UMkrTime;
            public int UMkrRange;
            /// <summary>
            /// Number of internal markers: 0 uses both, 1 only the lower marker, and any value
            /// above 1 only the upper marker. clsGetConc reads it when it picks marker and inner
            /// areas.
            /// </summary>
            public int Use1or2;
        }
        public struct SizeCal
        {
            public int CurveFitting;
            public int Order;
            /// <summary>
            /// ReadINI parses this from sLadderSizes. clsLadder.SetData needs its length to equal
            /// the number of ladder peaks.
            /// </summary>
            public double[] LadderSizes;
            public int rowIdx;
            public int columnIdx;
            public bool UseSavedLadder;
            public string SavedLadderName;
        }
        public struct Qualification
        {
            /// <summary>
            /// 0 divides by the lower marker area, 1 by the upper, and 2 by the lower area scaled
            /// by the ladder's lower-marker to inner-area ratio. With any other value, clsGetConc
            /// does not set the concentrations.
            /// </summary>
            public int WhichMarker;
            public double Conc;
            public double DilutionFactor;
        }
        public struct XTalkParams
        {
            public int Noise;
            public double StartPercent;
            public double StopPercent;
            public int StopRange;
            public bool Enable;
        }
        /// <summary>
        /// Text forms kept beside the parsed data. sLadderSizes is what WriteINI saves for ladder
        /// sizes, while sSmearRanges is rebuilt from SmearRanges on every write.
        /// </summary>
        public string sLadderSizes = "";
        public string sSmearRanges = "";
 
        /// <summary>
        /// Each window is stored as one Point: X holds the first number of a pair and Y the second.
        /// </summary>
        public List<Point> SmearRanges;

        public PeakData mPeakData;
        public PeakData mRefCapPeakData;
        public MarkerData mMarkerData;
        public SizeCal mSizeCal;
        public Qualification mQualification;
        public XTalkParams mXTalkParams;
        public List<clsFlag> Flags;

        /// <summary>
        /// The structs are value types and already zeroed. The two lists are created here so the
        /// read and write methods can use them straight away.
        /// </summary>
        public clsParams()
        {
            mPeakData = new PeakData();
            mRefCapPeakData = new PeakData();
            mMarkerData = new MarkerData();
            mSizeCal = new SizeCal();
            mQualification = new Qualification();
            mXTalkParams = new XTalkParams();
            Flags = new List<clsFlag>();
            SmearRanges = new List<Point>();
        }

        /// <summary>
        /// Every setting is a section name, a key name and a default that ReadINI passes as the
        /// fallback. WriteINI uses the same section and key pairs, so renaming a key means values
        /// already saved under the old key are no longer read.
        /// </summary>
        private const string SectionPeaks = "Global Peak Analysis";
        private const string KeyPeakWd = "Peak Width";
        private const int defPeakWd = 10;
        private const string KeyPeakHt = "Min. Peak Height";
        private const int defPeakHt = 100;
        private const string KeyVal2Val = "V to V Baseline?";
        private const bool defVal2Val = false;
        private const string KeyExtraValPts = "# Extra V Points";
        private const int defExtraValPts = 0;
        private const string KeyFilter = "Filter";
        private const int defFilter = 3;
        private const string KeyFilterPts = "# of points";
        private const int defFilterPts = 9;
        private const string KeyStart = "Start";
        private const int defStart = 0;
        private const string KeyEnd = "End";
        private const int defEnd = 0;

        private const string SectionMarkers = "Markers Analysis";
        /// <summary>
        /// The marker section has no key constants of its own for width, height, valley and extra
        /// points. It reuses the global peak keys under its own section name with these defaults,
        /// and the reference section shares the same defaults.
        /// </summary>
        private const int defMkPeakWd = 10;
        private const int defMkPeakHt = 100;
        private const bool defMkVal2Val = false;
        private const int defMkExtraValPts = 0;
        private const string KeyLMkr = "Lower Marker";
        private const int defLMkr = 0;
        private const string KeyLMkrPeakHt = "> for LM";
        private const int defLMkrPeakHt = 200;
        private const string KeyLMkrTime = "min. for LM";
        private const int defLMkrTime = 0;
        private const string KeyLMkrRange = "+/- min. for LM";
        private const int defLMkrRange = 0;
        private const string KeyUMkr = "Upper Marker";
        private const int defUMkr = 0;
        private const string KeyUMkrPeakHt = "> for UM";
        private const int defUMkrPeakHt = 200;
        private const string KeyUMkrTime = "min. for UM";
        private const int defUMkrTime = 0;
        private const string KeyUMkrRange = "+/- min. for UM";
        private const int defUMkrRange = 0;
        private const string KeyUse1or2 = "Use 1 or 2 Markers";
        private const int defUse1or2 = 0;

        private const string SectionSizeCal = "Size Calibration";
        private const string KeyCurveFitting = "Curve Fitting";
        private const int defCurveFitting = 0;
        private const string KeyOrder = "Order";
        private const int defOrder = 2;
        private const string KeyLadderSizes = "Ladder Sizes";
        /// <summary>
        /// Eleven comma-separated sizes. The spaces after the commas are accepted because
        /// Double.TryParse allows leading white space.
        /// </summary>
        private const string defLadderSizes = "35, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000";
        private const string KeyRow = "Row";
        private const int defRow = 0;
        private const string KeyColumn = "Column";
        private const int defColumn = 11;
        private const string KeyUseSavedLadder = "Use Save Ladder Profile";
        private const bool defUseSavedLadder = false;
        /// <summary>
        /// There is no default constant for this key; ReadINI passes an empty string.
        /// </summary>
        private const string KeyLadderProfile = "Ladder Profile";

        private const string SectionQuant = "Quantification";
        private const string KeyWhichMarker = "Which Marker?";
        private const int defWhichMarker = 0;
        private const string KeyConc = "Conc (ng/ul)";
        private const double defConc = 1.0;
        private const string KeyDilutionFactor = "Dilution Factor";
        private const double defDilutionFactor = 1.0;

        private const string SectionXTalk = "Cross Talk Correction";
        private const string KeyNoise = "Noise";
        private const int defNoise = 10;
        private const string KeyStartPercent = "x-talk Start Percent";
        private const double defStartPercent = 35.0;
        private const string KeyStopPercent = "x-talk Stop Percent";
        private const double defStopPercent = 0.75;
        private const string KeyStopRange = "x-talk Stop Range";
        private const int defStopRange = 1;
        private const string KeyEnable = "Enable";
        private const bool defEnable = true;

        private const string SectionSmear = "Smear Analysis";
        private const string KeyWindows = "Windows";
        private const string defWindows = "";

        /// <summary>
        /// Read into and written from mRefCapPeakData with the peak key names. The Filter,
        /// FilterPts, Start and End fields of that struct are neither written nor read.
        /// </summary>
        private const string SectionRefCap = "Reference Peak Analysis";

        private const string SectionFlag = "Criteria";
        private const string KeyCriteria = "Criteria";
        /// <summary>
        /// An empty criteria string gives no flags, since FlagsStringToList only parses strings
        /// longer than one character.
        /// </summary>
        private const string defCriteria = "";

        /// <summary>
        /// Writes every field under the same section and key pairs that ReadINI reads. Only an
        /// empty name is skipped.
        /// </summary>
        public void WriteINI(string fname)
        {
            if (fname == String.Empty)
            {
                return;
            }
            // The flags are converted before the file object is created. The output puts ';'
            // between flags, which is the separator FlagsStringToList splits on.
            string FlagStr = FlagsListToString();

            CIniFile iniFile = new CIniFile(fname);
            iniFile.IniWriteValue(SectionPeaks, KeyPeakWd, mPeakData.PeakWd.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyPeakHt, mPeakData.PeakHt.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyVal2Val, mPeakData.Val2Val.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyExtraValPts, mPeakData.ExtraValPts.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyFilter, mPeakData.Filter.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyFilterPts, mPeakData.FilterPts.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyStart, mPeakData.Start.ToString());
            iniFile.IniWriteValue(SectionPeaks, KeyEnd, mPeakData.End.ToString());

            iniFile.IniWriteValue(SectionRefCap, KeyPeakWd, mRefCapPeakData.PeakWd.ToString());
            iniFile.IniWriteValue(SectionRefCap, KeyPeakHt, mRefCapPeakData.PeakHt.ToString());
            iniFile.IniWriteValue(SectionRefCap, KeyVal2Val, mRefCapPeakData.Val2Val.ToString());
            iniFile.IniWriteValue(SectionRefCap, KeyExtraValPts, mRefCapPeakData.ExtraValPts.ToString());

            iniFile.IniWriteValue(SectionMarkers, KeyPeakWd, mMarkerData.PeakWd.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyPeakHt, mMarkerData.PeakHt.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyVal2Val, mMarkerData.Val2Val.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyExtraValPts, mMarkerData.ExtraValPts.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyLMkr, mMarkerData.LMkr.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyLMkrPeakHt, mMarkerData.LMkrPeakHt.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyLMkrTime, mMarkerData.LMkrTime.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyLMkrRange, mMarkerData.LMkrRange.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyUMkr, mMarkerData.UMkr.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyUMkrPeakHt, mMarkerData.UMkrPeakHt.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyUMkrTime, mMarkerData.UMkrTime.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyUMkrRange, mMarkerData.UMkrRange.ToString());
            iniFile.IniWriteValue(SectionMarkers, KeyUse1or2, mMarkerData.Use1or2.ToString());

            iniFile.IniWriteValue(SectionSizeCal, KeyCurveFitting, mSizeCal.CurveFitting.ToString());
            iniFile.IniWriteValue(SectionSizeCal, KeyOrder, mSizeCal.Order.ToString());
            // Ladder sizes are saved from the sLadderSizes string, not from mSizeCal.LadderSizes,
            // so a change made only to the array is not saved.
            iniFile.IniWriteValue(SectionSizeCal, KeyLadderSizes, sLadderSizes);
            iniFile.IniWriteValue(SectionSizeCal, KeyRow, mSizeCal.rowIdx.ToString());
            iniFile.IniWriteValue(SectionSizeCal, KeyColumn, mSizeCal.columnIdx.ToString());
            iniFile.IniWriteValue(SectionSizeCal, KeyUseSavedLadder, mSizeCal.UseSavedLadder.ToString());
            iniFile.IniWriteValue(SectionSizeCal, KeyLadderProfile, mSizeCal.SavedLadderName);

            iniFile.IniWriteValue(SectionQuant, KeyWhichMarker, mQualification.WhichMarker.ToString());
            // Saved with two decimals, so 1.234 becomes 1.23 and 0.5 becomes 0.50. DilutionFactor
            // below uses the default format and is not rounded to two places.
            iniFile.IniWriteValue(SectionQuant, KeyConc, mQualification.Conc.ToString("##0.00"));
            iniFile.IniWriteValue(SectionQuant, KeyDilutionFactor, mQualification.DilutionFactor.ToString());

            iniFile.IniWriteValue(SectionXTalk, KeyNoise, mXTalkParams.Noise.ToString());
            iniFile.IniWriteValue(SectionXTalk, KeyStartPercent, mXTalkParams.StartPercent.ToString("##0.00"));
            iniFile.IniWriteValue(SectionXTalk, KeyStopPercent, mXTalkParams.StopPercent.ToString("##0.00"));
            iniFile.IniWriteValue(SectionXTalk, KeyStopRange, mXTalkParams.StopRange.ToString());
            iniFile.IniWriteValue(SectionXTalk, KeyEnable, mXTalkParams.Enable.ToString());

            // Refreshes the string field from the list so that sSmearRanges matches what is saved.
            sSmearRanges = SmearRangesToString();
            iniFile.IniWriteValue(SectionSmear, KeyWindows, sSmearRanges);


            iniFile.IniWriteValue(SectionFlag, KeyCriteria, FlagStr);
        }

        /// <summary>
        /// Reads each value with its default constant as the fallback. It then parses the ladder,
        /// smear and flag strings into their array and list forms, replacing any earlier contents.
        /// Only an empty name is skipped, and that leaves every field unchanged.
        /// </summary>
        public void ReadINI(string fname)
        {
            string[] sLadders;
            double value;
            int i;
            string FlagStr;

            if (fname == String.Empty)
            {
                return;
            }

            CIniFile iniFile = new CIniFile(fname);

            mPeakData.PeakWd = iniFile.IniReadInt(SectionPeaks, KeyPeakWd, defPeakWd);
            mPeakData.PeakHt = iniFile.IniReadInt(SectionPeaks, KeyPeakHt, defPeakHt);
            mPeakData.Val2Val = iniFile.IniReadBool(SectionPeaks, KeyVal2Val, defVal2Val);
            mPeakData.ExtraValPts = iniFile.IniReadInt(SectionPeaks, KeyExtraValPts, defExtraValPts);
            mPeakData.Filter = iniFile.IniReadInt(SectionPeaks, KeyFilter, defFilter);
            mPeakData.FilterPts = iniFile.IniReadInt(SectionPeaks, KeyFilterPts, defFilterPts);
            mPeakData.Start = iniFile.IniReadInt(SectionPeaks, KeyStart, defStart);
            mPeakData.End = iniFile.IniReadInt(SectionPeaks, KeyEnd, defEnd);

            // The reference section falls back to the marker defaults, not to the global peak
            // defaults.
            mRefCapPeakData.PeakWd = iniFile.IniReadInt(SectionRefCap, KeyPeakWd, defMkPeakWd);
            mRefCapPeakData.PeakHt = iniFile.IniReadInt(SectionRefCap, KeyPeakHt, defMkPeakHt);
            mRefCapPeakData.Val2Val = iniFile.IniReadBool(SectionRefCap, KeyVal2Val, defMkVal2Val);
            mRefCapPeakData.ExtraValPts = iniFile.IniReadInt(SectionRefCap, KeyExtraValPts, defMkExtraValPts);

            mMarkerData.PeakWd = iniFile.IniReadInt(SectionMarkers, KeyPeakWd, defMkPeakWd);
            mMarkerData.PeakHt = iniFile.IniReadInt(SectionMarkers, KeyPeakHt, defMkPeakHt);
            mMarkerData.Val2Val = iniFile.IniReadBool(SectionMarkers, KeyVal2Val, defMkVal2Val);
            mMarkerData.ExtraValPts = iniFile.IniReadInt(SectionMarkers, KeyExtraValPts, defMkExtraValPts);
            mMarkerData.LMkr = iniFile.IniReadInt(SectionMarkers, KeyLMkr, defLMkr);
            mMarkerData.LMkrPeakHt = iniFile.IniReadInt(SectionMarkers, KeyLMkrPeakHt, defLMkrPeakHt);
            mMarkerData.LMkrTime = iniFile.IniReadInt(SectionMarkers, KeyLMkrTime, defLMkrTime);
            mMarkerData.LMkrRange = iniFile.IniReadInt(SectionMarkers, KeyLMkrRange, defLMkrRange);
            mMarkerData.UMkr = iniFile.IniReadInt(SectionMarkers, KeyUMkr, defUMkr);
            mMarkerData.UMkrPeakHt = iniFile.IniReadInt(SectionMarkers, KeyUMkrPeakHt, defUMkrPeakHt);
            mMarkerData.UMkrTime = iniFile.IniReadInt(SectionMarkers, KeyUMkrTime, defUMkrTime);
            mMarkerData.UMkrRange = iniFile.IniReadInt(SectionMarkers, KeyUMkrRange, defUMkrRange);
            mMarkerData.Use1or2 = iniFile.IniReadInt(SectionMarkers, KeyUse1or2, defUse1or2);

            mSizeCal.CurveFitting = iniFile.IniReadInt(SectionSizeCal, KeyCurveFitting, defCurveFitting);
            mSizeCal.Order = iniFile.IniReadInt(SectionSizeCal, KeyOrder, defOrder);
            sLadderSizes = iniFile.IniReadStr(SectionSizeCal, KeyLadderSizes, defLadderSizes);
            mSizeCal.rowIdx = iniFile.IniReadInt(SectionSizeCal, KeyRow, defRow);
            mSizeCal.columnIdx = iniFile.IniReadInt(SectionSizeCal, KeyColumn, defColumn);
            mSizeCal.UseSavedLadder = iniFile.IniReadBool(SectionSizeCal, KeyUseSavedLadder, defUseSavedLadder);
            mSizeCal.SavedLadderName = iniFile.IniReadStr(SectionSizeCal, KeyLadderProfile, "");

            // String.Split always returns at least one element, so the array is always rebuilt,
            // and an empty string gives one size of 0.0. Entries that fail to parse become 0.0
            // instead of being dropped, so the count still equals the number of entries. Example:
            // the default string gives 11 sizes, from 35 to 1000.
            sLadders = sLadderSizes.Split(',');
            if (sLadders.Length > 0)
            {
                mSizeCal.LadderSizes = new double[sLadders.Length];
                for (i = 0; i < sLadders.Length; i++)
                {
                    if (Double.TryParse(sLadders[i], out value))
                    {
                        mSizeCal.LadderSizes[i] = value;
                    }
                    else
                    {
                        mSizeCal.LadderSizes[i] = 0.0;
                    }
                }
            }

            mQualification.WhichMarker = iniFile.IniReadInt(SectionQuant, KeyWhichMarker, defWhichMarker);
            mQualification.Conc = iniFile.IniReadDouble(SectionQuant, KeyConc, defConc);
            mQualification.DilutionFactor = iniFile.IniReadDouble(SectionQuant, KeyDilutionFactor, defDilutionFactor);

            mXTalkParams.Noise = iniFile.IniReadInt(SectionXTalk, KeyNoise, defNoise);
            mXTalkParams.StartPercent = iniFile.IniReadDouble(SectionXTalk, KeyStartPercent, defStartPercent);
            mXTalkParams.StopPercent = iniFile.IniReadDouble(SectionXTalk, KeyStopPercent, defStopPercent);
            mXTalkParams.StopRange = iniFile.IniReadInt(SectionXTalk, KeyStopRange, defStopRange);
            mXTalkParams.Enable = iniFile.IniReadBool(SectionXTalk, KeyEnable, defEnable);

            sSmearRanges = iniFile.IniReadStr(SectionSmear, KeyWindows, defWindows);
            // The return value is not used, so a bad smear string just leaves fewer windows or
            // none.
            SmearRangesStringToList(sSmearRanges);


            FlagStr = iniFile.IniReadStr(SectionFlag, KeyCriteria, defCriteria);

            FlagsStringToList(FlagStr);

        }
        /// <summary>
        /// Clears Flags, strips every double quote, splits on ';' and keeps each piece that
        /// clsFlag.fromString accepts. A string of zero or one character leaves the list empty.
        /// Returns whether at least one flag was parsed.
        /// </summary>
        private bool FlagsStringToList(string FlagStr)
        {
            Flags.Clear();
            if (FlagStr.Length > 1)
            {
                char[] charSeparators = new char[] { ';' };
                string[] sFlags;
                sFlags = FlagStr.Replace("\"", "").Split(charSeparators);
                for (int i = 0; i < sFlags.Length; i++)
                {
                    clsFlag f = new clsFlag();
                    if (f.fromString(sFlags[i]))
                        Flags.Add(f);
                }
            }
            return (Flags.Count>0);
        }
        /// <summary>
        /// Joins each flag's toString with ';'. The separator is added only once the text built so
        /// far is longer than one character.
        /// </summary>
        private string FlagsListToString()
        {
            string retStr = "";
            for (int i = 0; i < Flags.Count; i++)
            {
                if (retStr.Length > 1) retStr += ";";
                retStr += Flags[i].toString();
            }
            return retStr;
        }
        /// <summary>
        /// Writes each window as X,Y with ';' between windows. Example: windows (10,20) and (30,40)
        /// give "10,20;30,40". A null list gives an empty string.
        /// </summary>
        private string SmearRangesToString()
        {
            string retStr = "";
            if (SmearRanges != null)
            {
                for (int i = 0; i < SmearRanges.Count; i++)
                {
                    if (i > 0)
                    {
                        retStr += ";";
                    }
                    retStr += SmearRanges[i].X.ToString() + "," + SmearRanges[i].Y.ToString();
                }
            }
            return retStr;
        }
        /// <summary>
        /// Rebuilds SmearRanges from text in the form SmearRangesToString writes. Pieces that do
        /// not split into exactly two comma-separated integers are skipped: "10,20;bad;30,40" gives
        /// two windows, and an empty string gives none. Any exception is swallowed and shows only
        /// as a false return.
        /// </summary>
        private bool SmearRangesStringToList(string smearRangeStr)
        {
            bool ret = false;
            char[] charSeparators1 = new char[] { ';' };
            char[] charSeparators2 = new char[] { ',' };
            int val1, val2;


            try
            {
                string[] sWindows = smearRangeStr.Split(charSeparators1);
                if (SmearRanges == null)
                {
                    SmearRanges = new List<Point>();
                }
                SmearRanges.Clear();
                for (int i = 0; i < sWindows.Length; i++)
                {
                    string[] vals = sWindows[i].Split(charSeparators2);
                    if (vals.Length == 2)
                    {
                        if (Int32.TryParse(vals[0], out val1))
                        {
                            if (Int32.TryParse(vals[1], out val2))
                            {
                                Point pt = new Point(val1, val2);
                                SmearRanges.Add(pt);
                            }
                        }
                    }
                }
                ret = true;

            }
            catch  
            {
            }
            return ret;
        }
    }
    
}
