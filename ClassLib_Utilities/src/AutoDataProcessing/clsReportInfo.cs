/*
 * Turns one raw run file into per-capillary report data. GetReportInfo reads the raw traces and
 * the capillary count, and takes the method name, operator, notes, well names and sample names
 * from the companion .mthd and .txt files. It then builds one size ladder, either loaded from a
 * saved file or measured from a chosen capillary. Each capillary is filtered and baselined,
 * searched twice for peaks (once with marker thresholds, once with sample thresholds), then sized
 * and quantified by the clsSize and clsGetConc singletons against that shared ladder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using RALMENEX.Utility;
using RALMENEX.Utility.Files;

using ClassLib_Utilities.Filters;
using ClassLib_Utilities.AutoDataProcessing;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public class clsReportInfo
    {
        private const string SECTION_MthdSummary    = "Method Summary";
        private const string KEY_MthdName           = "Name";
        /// <summary>
        /// Capillaries per row, used in getLadderInfo to turn a row and column into a capillary
        /// index when the run has 96 or more capillaries.
        /// </summary>
        private const int NUM_COLUMNS = 12;

        private THeaderInfo headerInfo;
        /// <summary>
        /// Jagged arrays indexed by capillary. They stay null until GetReportInfo has built the
        /// ladder.
        /// </summary>
        public TPeakRecs[][] PeakResults { get; set; }
        public TPeakRecs[][] MarkerPeaks { get; set; }
        public Double[][] PlotData { get; set; }
        public Double[][] DerivativeData { get; set; }
        public Double[][] BaselinePts { get; set; }
        public String[] CapErrors { get; set; }
        public THeaderInfo HeaderInfo { get { return headerInfo; } set { headerInfo = value; } }
        public String errorMessage { get; set; }

        private clsLadder ladderInfo = new clsLadder();
        public clsLadder LadderInfo { get { return ladderInfo; } }

        public clsReportInfo()
        {
            this.PeakResults = null;
            this.PlotData = null;
            this.DerivativeData = null;
            this.BaselinePts = null;
            this.CapErrors = null;
            this.errorMessage = "";
        }


        /// <summary>
        /// Returns true once every capillary has been processed, even when some capillaries have
        /// messages in CapErrors. Any exception outside the per-capillary try ends the run, returns
        /// false, and has its message copied to errorMessage and logged.
        /// </summary>
        public bool GetReportInfo(String dataFileName, clsParams runParams)
        {
            bool res = false;
            errorMessage = "";
            try
            {
                if (!File.Exists(dataFileName))
                    throw (new Exception("File \"" + dataFileName + "\" not found"));

                String methodName, ascFileName;

                // Open the raw data file
                clsRALMENEXRawFile rawReader = new clsRALMENEXRawFile(dataFileName);

                // Get the name of the .ASC file
                ascFileName = Path.ChangeExtension(dataFileName, ".txt");

                // Get the file name of the mthd file 
                methodName = Path.Combine(Path.GetDirectoryName(dataFileName), "method.mthd");

                // Get header info
                headerInfo = new THeaderInfo();
                if (rawReader != null && rawReader.RawInfo.ECData.GetLength(0) > 7)
                {
                    headerInfo.numCapillaries = rawReader.RawInfo.ECData.GetLength(0);
                    headerInfo.framesPerSec = rawReader.RawInfo.FrameRate;
                    headerInfo.dataFileName = dataFileName;
                    methodFileInfo(methodName);
                    // These run only after the check for more than 7 capillaries. If the .txt file
                    // is missing, the StreamReader throws and the whole run fails.
                    sampleFileInfo(ascFileName);
                }
                else
                    throw (new Exception("Invalid raw data file"));

				// Setup the size calibration information
                if (getLadderInfo(rawReader.RawInfo.ECData, runParams) && headerInfo.numCapillaries > 0)
                {
                    // Reached only when the ladder was built. Each array gets one slot per
                    // capillary, filled by the loop below.
                    PeakResults = new TPeakRecs[headerInfo.numCapillaries][];
                    MarkerPeaks = new TPeakRecs[headerInfo.numCapillaries][];
                    PlotData = new double[headerInfo.numCapillaries][];
                    DerivativeData = new double[headerInfo.numCapillaries][];
                    BaselinePts = new double[headerInfo.numCapillaries][];
                    CapErrors = new String[headerInfo.numCapillaries];

                    double[] data;
                    int numPts = rawReader.RawInfo.ECData.GetLength(1);
                    // One buffer holds each capillary's raw trace. After the first pass it is the
                    // array returned by mBaseline, so it is overwritten on every later pass.
                    data = new double[numPts];

                    for (int capIdx = 0; capIdx < headerInfo.numCapillaries; capIdx++)
                    {
                        CapErrors[capIdx] = "";

                        // Filter and baseline o the data
                        for (int pt = 0; pt < numPts; pt++) data[pt] = rawReader.RawInfo.ECData[capIdx, pt];

                        double[] filtered;
                        filtered = mFilter(data, runParams);
                        data = mBaseline(filtered);

                        // Both searches run on the same filtered and baselined trace, the markers
                        // with the marker thresholds and the sample peaks with the peak
                        // thresholds.
                        MarkerPeaks[capIdx] = getMarkers(data, runParams);
                        PeakResults[capIdx] = getPeaks(data, runParams);

                        // ToArray stores copies, so the reused data buffer and the static
                        // clsPeaksReport.derivativeData and Baseline.BaselinePts, read right after
                        // this capillary's calls, are not shared between capillaries.
                        PlotData[capIdx] = data.ToArray();
                        DerivativeData[capIdx] = clsPeaksReport.derivativeData.ToArray();
                        BaselinePts[capIdx] = Baseline.BaselinePts.ToArray();

                        // A capillary with no markers is neither sized nor quantified, and is
                        // flagged "No Markers".
                        if (MarkerPeaks[capIdx] != null && MarkerPeaks[capIdx].Length > 0)
                        {
                            try
                            {
                                // Passed by ref so that, when missing markers are inserted, the
                                // new sorted array replaces this capillary's PeakResults entry
                                // before sizing runs on it.
                                setPeakMarkerFlags(ref PeakResults[capIdx], MarkerPeaks[capIdx], runParams);

                                // A false return from either singleton becomes an exception, so
                                // its ErrorMsg lands in CapErrors and the loop goes on with the
                                // next capillary.
                                if (!clsSize.Instance.GetPeakSizes(PeakResults[capIdx], MarkerPeaks[capIdx], this.ladderInfo, runParams))
                                    throw (new Exception(clsSize.Instance.ErrorMsg));

                                if (!clsGetConc.Instance.GetPeakConc(PeakResults[capIdx], MarkerPeaks[capIdx], this.ladderInfo, runParams))
                                    throw (new Exception(clsGetConc.Instance.ErrorMsg));
                            }
                            catch (Exception e)
                            {
                                CapErrors[capIdx] = e.Message;
                            }

                        }
                        else
                            CapErrors[capIdx] = "No Markers";
                    }

                    res = true;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;

                clsLog.ErrorLog("Exception", e.ToString());
            }
            return (res);
        }


        /// <summary>
        /// Flags the sample peaks that sit on the markers with marker 1 or 2, and inserts any
        /// marker that has no matching sample peak. Use1or2 of 1 or 2 takes the single marker as
        /// the lower or the upper one. Any other value needs at least two markers and uses the
        /// first two.
        /// </summary>
        private bool setPeakMarkerFlags(ref TPeakRecs[] peaks, TPeakRecs[] markers, clsParams runParams)
        {
            bool res = false;

            bool marker1Found = false, marker2Found = false, markerAdded = false;
            TPeakRecs marker1 = new TPeakRecs(), marker2 = new TPeakRecs();

            int markerCnt = markers.Length;
            List<TPeakRecs> peaksArr = peaks.ToList<TPeakRecs>();

            // Setup the marker peaks
            if (runParams.mMarkerData.Use1or2 == 1 && markerCnt > 0)
                marker1 = markers[0];
            else if (runParams.mMarkerData.Use1or2 == 2 && markerCnt > 0)
                marker2 = markers[0];
            else if (markerCnt > 1)
            {
                marker1 = markers[0];
                marker2 = markers[1];
            }
            // Only markers with a positive position are matched or inserted below.
            marker1.marker = 1;
            marker2.marker = 2;

            // Look for the markers
            for (int j = 0; j < peaks.Length; j++)
            {
                // A peak counts as the marker when the positions differ by less than 2. For
                // example, a marker at 500 matches a peak at 501 but not one at 502. A peak near
                // both markers is flagged as marker 1 only.
                if ((marker1.pos > 0) && (Math.Abs(peaks[j].pos - marker1.pos) < 2))
                {
                    peaks[j].marker = 1;
                    marker1Found = true;
                }
                else if ((marker2.pos > 0) && (Math.Abs(peaks[j].pos - marker2.pos) < 2))
                {
                    peaks[j].marker = 2;
                    marker2Found = true;
                }
            }
            if (marker1.pos > 0 && !marker1Found)
            {
                peaksArr.Add(marker1);
                markerAdded = true;
            }
            if (marker2.pos > 0 && !marker2Found)
            {
                peaksArr.Add(marker2);
                markerAdded = true;
            }
            // Inserted markers are appended at the end, so the list is re-sorted by ascending
            // position before it replaces the caller's array. Without an insertion the original
            // array is kept, with its flags already set in place.
            if (markerAdded)
            {
                peaksArr.Sort(this.ComparePos);
                peaks = peaksArr.ToArray();
            }

            return (res);
        }


        private int ComparePos(TPeakRecs pk1, TPeakRecs pk2)
        {
            return (pk1.pos.CompareTo(pk2.pos));
        }


        private TPeakRecs[] getPeaks(double[] data, clsParams runParams)
        {
            List<TPeakRecs> peaks;
            clsPeaksReport.findPeaks1D(data, runParams.mPeakData.PeakHt, runParams.mPeakData.PeakWd, 0, 0, out peaks);

            return (peaks.ToArray());
        }


        /// <summary>
        /// Runs the same peak search with the marker height and width thresholds, then lets
        /// clsReportUtils choose the markers among those peaks. The result can be null.
        /// </summary>
        private TPeakRecs[] getMarkers(double[] data, clsParams runParams)
        {
            List<TPeakRecs> peaks;
            clsPeaksReport.findPeaks1D(data, runParams.mMarkerData.PeakHt, runParams.mMarkerData.PeakWd, 0, 0, out peaks);

            return (clsReportUtils.Instance.GetMarkers(peaks.ToArray(), runParams));
        }


        /// <summary>
        /// Returns true only when the Name key of the Method Summary section is non-empty. A
        /// missing file leaves methodName as it was.
        /// </summary>
        private bool methodFileInfo(string fname)
        {
            bool retVal = false;
            if (File.Exists(fname))
            {
                CIniFile IniFile = new CIniFile(fname);
                headerInfo.methodName = IniFile.IniReadStr(SECTION_MthdSummary, KEY_MthdName, "");
                retVal = headerInfo.methodName.Length > 0;
            }
            return (retVal);
        }


        /// <summary>
        /// The lines before the first one containing "====" give the operator and notes. The lines
        /// after it give one well name and one sample ID per capillary, in capillary order.
        /// </summary>
        private bool sampleFileInfo(string fname)
        {
            bool res = false;
            bool stHeaderDataRead = false;
            StreamReader sr = new StreamReader(fname);
            int sampleNo = 0;

            if (headerInfo.numCapillaries > 0)
            {
                this.headerInfo.WellNames = new String[headerInfo.numCapillaries];
                this.headerInfo.SampleNames = new String[headerInfo.numCapillaries];
                while (sr.Peek() >= 0)
                {
                    String line = sr.ReadLine();

                    if (!stHeaderDataRead)
                    {
                        if (line.Contains("===="))
                            stHeaderDataRead = true;
                        else
                        {
                            // Substring(10) and Substring(7) cut exactly the "Operator: " and
                            // "Notes: " labels, so these labels must start their lines.
                            if (line.Contains("Operator: "))
                                headerInfo.sOperator = line.Substring(10).Trim();
                            else if (line.Contains("Notes: "))
                                headerInfo.notes = line.Substring(7).Trim();
                        }
                    }
                    else
                    {
                        if (!line.Contains("Capillary #: "))
                        {
                            if (line.Contains("Well: "))
                                this.headerInfo.WellNames[sampleNo] = line.Substring(6).Trim();
                            else if (line.Contains("Sample ID: "))
                            {
                                // The Sample ID line closes a capillary's record, so each Well
                                // line must come before its Sample ID. The index stops at the last
                                // capillary, so extra records overwrite that slot.
                                this.headerInfo.SampleNames[sampleNo] = line.Substring(11).Trim();
                                if (sampleNo + 1 < headerInfo.numCapillaries)
                                    sampleNo++;
                            }
                        }
                    }
                }
            }
            sr.Close();
            return (res);
        }




        /// <summary>
        /// Fills ladderInfo from a saved ladder file or from one capillary of this run. A missing
        /// saved file, or a peak count that differs from LadderSizes, throws, and GetReportInfo
        /// turns that into errorMessage.
        /// </summary>
        private bool getLadderInfo(UInt16[,] ecData, clsParams runParams)
        {
            bool res = false;
            int first = 0;

            if (runParams.mSizeCal.UseSavedLadder && runParams.mSizeCal.SavedLadderName.Length > 0)
            {
                if (File.Exists(runParams.mSizeCal.SavedLadderName))
                {
                    // Read ladder info
                    res = this.ladderInfo.Read(runParams.mSizeCal.SavedLadderName);
                }
                else
                    throw (new Exception("Ladder file: \'" + runParams.mSizeCal.SavedLadderName + "\' Not found."));
            }
            else
            {
                // Below 96 capillaries, columnIdx is the capillary index. Otherwise the index is
                // row-major with 12 per row: rowIdx 2 and columnIdx 3 give capillary 27.
                int numCaps = ecData.GetLength(0);
                double[] data, filtered;
                List<TPeakRecs> peaks;
                int numPts = ecData.GetLength(1);

                // First capillary to read the ladder data from
                if (numCaps < 96)
                    first = runParams.mSizeCal.columnIdx;
                else
                    first = runParams.mSizeCal.columnIdx + (NUM_COLUMNS * runParams.mSizeCal.rowIdx);

                // Copy the data
                data = new double[numPts];
                for (int pt = 0; pt < numPts; pt++)
                    data[pt] = ecData[first, pt];

                // Filter the data 
                filtered = mFilter(data, runParams);
                data = mBaseline(filtered);
                clsPeaksReport.findPeaks1D(data, runParams.mPeakData.PeakHt, runParams.mPeakData.PeakWd, 0, 0, out peaks);

                // Each detected peak must pair with one ladder size, so a single extra or missing
                // peak stops the run.
                if (peaks.Count == runParams.mSizeCal.LadderSizes.Length)
                {
                    // Fill the ladder structure
                    res = this.ladderInfo.SetData(peaks.ToArray(), runParams);
                }
                else
                    throw (new Exception("Peaks count: " + peaks.Count + " does not match ladder sizes count: " + runParams.mSizeCal.LadderSizes.Length));
            }

            return (res);
        }


        /// <summary>
        /// Baselines the trace first. The moving average smooths that baselined copy, while
        /// Savitzky-Golay, binomial and wavelet filtering run on the raw input. NONE, and any
        /// unlisted filter value, returns the baselined copy.
        /// </summary>
        private double[] mFilter(double[] data, clsParams runParams)
        {
            int order = 2;
            double wDecomp = 0.05;
  
            double[] baseX = this.mBaseline(data);
            double[] mFiltered = baseX.ToArray();


            clsParams.eFilters filterType = (clsParams.eFilters)runParams.mPeakData.Filter;


            switch (filterType)
            {
                case clsParams.eFilters.MovingAvg:
                    // A new averaging filter is made on every call, so no state carries over
                    // between capillaries.
                    AveragingFilter movingAvgFilter = new AveragingFilter(runParams.mPeakData.FilterPts);
                    for (int i = 0; i < data.Length; i++)
                        mFiltered[i] = movingAvgFilter.GetAvg(baseX[i]);
                    movingAvgFilter = null;
                    break;
                case clsParams.eFilters.Savitzky_Golay:
                    clsSGFilter SGFilter = new clsSGFilter();
                    SGFilter.SavitzkyGolayInit(runParams.mPeakData.FilterPts, order);
                    SGFilter.Filter(data, out mFiltered);
                    break;
                case clsParams.eFilters.Binomial:
                    clsMultiPtConv.Filter(data, out mFiltered);
                    break;
                case clsParams.eFilters.Wavelet:
                    clsFilterWavelet waveletFilter = new clsFilterWavelet();
                    waveletFilter.SetParams(wDecomp, runParams.mPeakData.FilterPts);
                    waveletFilter.Filter(data, out mFiltered);
                    break;
                case clsParams.eFilters.NONE:
                    break;
            }

            return (mFiltered);
        }


        /// <summary>
        /// Each trace passes through this twice: once inside mFilter and once on the filtered
        /// result.
        /// </summary>
        public double[] mBaseline(double[] data)
        {
            const int HALFWIDTH = 25;
            const int BASEWIDTH = 100;
            double[] baseline;

            Baseline.CalcBaseline(data, out baseline, HALFWIDTH, BASEWIDTH, true);

            return (baseline);
        }
    }






    /// <summary>
    /// Stateless singleton that picks marker peaks from the candidate peaks.
    /// </summary>
    class clsReportUtils
    {
        private clsReportUtils() { }

        static clsReportUtils instance = new clsReportUtils();
        public static clsReportUtils Instance { get { return instance; } }

        /// <summary>
        /// Returns one or two marker peaks, or null when none fits. LMkr counts from the first peak
        /// and UMkr from the last, and each must be below 6.
        /// </summary>
        public TPeakRecs[] GetMarkers(TPeakRecs[] peaks, clsParams mparams)
        {
            TPeakRecs[] markers = null;
            int peakcnt = peaks.Length;

            if (mparams.mMarkerData.Use1or2 == 1 && peakcnt > 0)
            {
                if (mparams.mMarkerData.LMkr < 6 && mparams.mMarkerData.LMkr < peakcnt)
                {
                    markers = new TPeakRecs[1];
                    markers[0] = peaks[mparams.mMarkerData.LMkr];
                }
            }
            else if (mparams.mMarkerData.Use1or2 == 2 && peakcnt > 0)
            {
                // With 10 peaks and UMkr 1, upperIdx is 9 and the marker is peaks[8]. Because UMkr
                // must stay below upperIdx, the first peak is never picked here.
                int upperIdx = peakcnt - 1;

                if (mparams.mMarkerData.UMkr < 6 && mparams.mMarkerData.UMkr < upperIdx)
                {
                    markers = new TPeakRecs[1];
                    markers[0] = peaks[upperIdx - mparams.mMarkerData.UMkr];
                }
            }
            else if (peakcnt > 1)
            {
                // Starts from the first and last peaks. A nonzero LMkr or UMkr replaces the
                // matching end of that pair, so two markers are always returned.
                int upperIdx = peakcnt - 1;

                // Default -- use first and last peaks
                markers = new TPeakRecs[2];
                markers[0] = peaks[0];
                markers[1] = peaks[upperIdx];

                // Check for user defined markers
                // Lower Marker
                if (mparams.mMarkerData.LMkr < 6 && mparams.mMarkerData.LMkr < peakcnt && mparams.mMarkerData.LMkr > 0)
                {
                    markers[0] = peaks[mparams.mMarkerData.LMkr];
                }
                // Upper marker
                if (mparams.mMarkerData.UMkr < 6 && mparams.mMarkerData.UMkr < upperIdx && mparams.mMarkerData.UMkr > 0)
                {
                    markers[1] = peaks[upperIdx - mparams.mMarkerData.UMkr];
                }
            }

            return (markers);
        }
    }
}
