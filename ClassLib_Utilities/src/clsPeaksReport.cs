/*
 * Turns each channel of a run file's ECData matrix into a baseline-corrected trace and a list of
 * peaks, then writes them to a CSV beside the run file. runPeaksReport copies the settings from
 * clsPeaksRptParams into the static fields, opens the file and names the report. RunReport then
 * takes every channel through optional inversion, the chosen smoothing filter,
 * Baseline.CalcBaseline and findPeaks1D. Peak records, corrected traces and the last derivative
 * stay in static state until the next run replaces them, and every caller shares that state.
 * findPeaks2D is a second-derivative alternative that uses the same area and spread step,
 * GetPkArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ClassLib_Utilities
{
    public static class clsPeaksReport
    {
        /// <summary>
        /// Run file opened by runPeaksReport and read by RunReport, so it must be set before
        /// RunReport runs.
        /// </summary>
        static clsRALMENEXRawFile rawFile = null;
        static string reportName = null;

        /// <summary>
        /// Analysis settings start at the same values as clsPeaksRptParams. They are overwritten
        /// only when ReadParams succeeds, so a failed read reuses whatever the previous run loaded.
        /// </summary>
        static int threshold = 100;
        static int minWidth = 4;		
        static int regionStart = 0;		
        static int regionEnd = 0;	    
        static int filterId = 1;
        static int filterPoints = 1;	
        static double frac = 0.05;		
        static int coef = 12;		
        static int order = 4;		
        static int resolution = 12;	        
        static int skipCount = 100;

        /// <summary>
        /// One array of peaks per channel, indexed like the first dimension of ECData and rebuilt
        /// by each RunReport.
        /// </summary>
        static TPeakRecs[][] peakRecords = null;
        /// <summary>
        /// Baseline-corrected trace of each channel, in channel order, exactly as handed to the
        /// peak finder.
        /// </summary>
        static List<double[]> traceData = null;

        static bool InvertAbsorbanceData = false;

        /// <summary>
        /// Copy of the last first derivative computed by findPeaks1D, or of the second derivative
        /// from findPeaks2D. After a report it holds the last channel's.
        /// </summary>
        public static double[] derivativeData = null;

        public static TPeakRecs[][] PeakRecords
        {
            get { return peakRecords; }
        }

        public static string ReportName
        {
            get { return reportName; }
        }

        public static List<double[]> TraceData
        {
            get { return traceData; }
        }

        /// <summary>
        /// PeakRecords and the report name are cleared first, then the settings are loaded, the
        /// file opened and the report name set before RunReport produces the result.
        /// </summary>
        public static bool runPeaksReport(string fname, string paramsFile, bool invertAbsorbanceData = false)
        {
            peakRecords = null;
            reportName = null;

            InvertAbsorbanceData = invertAbsorbanceData;

            if (clsPeaksRptParams.ReadParams(paramsFile))
            {
                threshold = clsPeaksRptParams.Threshold;
                minWidth = clsPeaksRptParams.MinWidth;
                regionStart = clsPeaksRptParams.RegionStart;
                regionEnd = clsPeaksRptParams.RegionEnd;
                filterId = clsPeaksRptParams.FilterId;
                filterPoints = clsPeaksRptParams.FilterPoints;
                frac = clsPeaksRptParams.Frac;
                coef = clsPeaksRptParams.Coef;
                order = clsPeaksRptParams.Order;
                resolution = clsPeaksRptParams.Resolution;
                skipCount = clsPeaksRptParams.SkipCount;
            }

            rawFile = new clsRALMENEXRawFile(fname);

            // The report name is set only when ECData exists and has at least three points per
            // channel (upper bound of dimension 1 above 1). It sits in the run file's folder, so
            // run1.raw gives run1-Peaks.csv.
            if (rawFile.RawInfo.ECData != null && rawFile.RawInfo.ECData.GetUpperBound(1) > 1)
            {
                reportName = Path.Combine(Path.GetDirectoryName(fname) ?? string.Empty, Path.GetFileNameWithoutExtension(fname) + "-Peaks.csv");
            }

            return RunReport();
        }

        /// <summary>
        /// Processes every channel in order and writes one CSV block per channel. Returns true once
        /// at least one channel has been written, so an exception in a later channel is logged but
        /// true still comes back. Returns false when reportName is null or the first channel fails.
        /// </summary>
        private static bool RunReport()
        {
            bool ret = false;
            if (reportName == null)
                return ret;

            // ECData is indexed [channel, point]: dimension 0 counts channels and dimension 1
            // counts points per channel.
            int capCount = rawFile.RawInfo.ECData.GetUpperBound(0) + 1;
            int pointCount = rawFile.RawInfo.ECData.GetUpperBound(1) + 1;

            peakRecords = new TPeakRecs[capCount][];

            double[] data;
            List<TPeakRecs> pkLst = null;

            // One buffer serves all channels and is refilled from ECData at the top of each pass.
            data = new double[pointCount];
            traceData = new List<double[]>();

            try
            {
                if (reportName != null)
                {
                    using StreamWriter sw = new StreamWriter(reportName);
                    for (int cap = 0; cap < capCount; cap++)
                    {
                        for (int offset = 0; offset < pointCount; offset++)
                        {
                            data[offset] = rawFile.RawInfo.ECData[cap, offset];
                        }

                        if (InvertAbsorbanceData)
                        {
                            InvertData(ref data);
                        }

                        // Smoothing runs before baseline correction. The corrected result replaces
                        // data, and that is the trace the peak finder sees.
                        ClassLib_Utilities.Filters.Baseline.CalcBaseline(filter(data), out data, resolution, skipCount, true);

                        // ToArray stores a separate copy, because data is refilled for the next
                        // channel.
                        traceData.Add(data.ToArray<double>());

                        findPeaks1D(data, threshold, minWidth, regionStart, regionEnd, out pkLst);

                        peakRecords[cap] = pkLst.ToArray();

                        sw.WriteLine("* Capillary #" + (cap + 1).ToString());
                        sw.WriteLine("*Peak #, Position, Height, Area, Normalized Area");

                        for (int pk = 0; pk < pkLst.Count; pk++)
                        {
                            // Area uses the custom format ####.0##, which gives one to three
                            // decimals and no forced leading zero: 1234.5678 prints 1234.568 and
                            // 0.5 prints .5. Height is already an integer.
                            sw.WriteLine((pk + 1).ToString() + ", " +
                                        pkLst[pk].pos.ToString() + ", " +
                                        pkLst[pk].height.ToString() + ", " +
                                        pkLst[pk].area.ToString("####.0##") + ", " +
                                        pkLst[pk].norm_area.ToString("#####.0##"));
                        }

                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksReport", "RunReport: " + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Flips the trace about its starting level. The mean of the first 50 points (fewer if the
        /// trace is shorter) is the base, and every point becomes base minus value. With a base of
        /// 1000, a reading of 900 becomes 100 and the base itself becomes 0.
        /// </summary>
        private static void InvertData(ref double[] data)
        {
            double avg = 0, count = 0;

            avg = 0;

            for (int i = 0; i < 50 && i < data.Length; i++)
            {
                avg += data[i];
                count++;
            }

            avg = avg / count;

            for (int i = 0; i < data.Length; i++)
            {
                data[i] = avg - data[i];
            }
        }

        /// <summary>
        /// Applies the filter chosen by filterId and returns an array of the input's length; for
        /// NoFilt it is a copy made by ToArray. An id that matches no case returns the zero-filled
        /// array allocated here.
        /// </summary>
        private static double[] filter(double[] data)
        {
            double[] retData = new double[data.Length];
            eFilters filter = (eFilters)filterId;

            switch (filter)
            {
                case eFilters.NoFilt:
                    retData = data.ToArray();
                    break;

                case eFilters.MovingAvg:
                    // A new averaging filter is built from filterPoints on every call and fed the
                    // samples one at a time, in order.
                    ClassLib_Utilities.Filters.AveragingFilter Filt = new ClassLib_Utilities.Filters.AveragingFilter(filterPoints);
                    for (int i = 0; i < data.Length; i++)
                    {
                        retData[i] = Filt.GetAvg(data[i]);
                    }

                    Filt = null;
                    break;

                case eFilters.Savitzky_Golay:
                    ClassLib_Utilities.Filters.clsSGFilter SGFilt = new ClassLib_Utilities.Filters.clsSGFilter();

                    // SavitzkyGolayInit must precede Filter; it takes the point count and the
                    // order from the settings.
                    SGFilt.SavitzkyGolayInit(filterPoints, order);
                    SGFilt.Filter(data, out retData);
                    break;

                case eFilters.Binomial:
                    ClassLib_Utilities.Filters.clsMultiPtConv.Filter(data, out retData);
                    break;

                case eFilters.Wavelet:
                    ClassLib_Utilities.Filters.clsFilterWavelet fltWavelet = new ClassLib_Utilities.Filters.clsFilterWavelet();

                    // SetParams must precede Filter; frac and coef come from the Fraction and Coef
                    // settings.
                    fltWavelet.SetParams(frac, coef);
                    fltWavelet.Filter(data, out retData);
                    break;
            }

            return retData;
        }

        /// <summary>
        /// Central difference over two samples on each side: dataOut[i] = dataIn[i+2] -
        /// dataIn[i-2], not divided by the span. The first two and last three outputs are 0, so a
        /// 10-point trace has gradients only at indexes 2 to 6. Input shorter than three points is
        /// logged and leaves dataOut null.
        /// </summary>
        private static void derivative(double[] dataIn, out double[] dataOut)
        {
            const int Width = 2;

            dataOut = null;

            try
            {
                if (dataIn == null || dataIn.Length < Width + 1)
                {
                    throw new Exception("Input data is null.");
                }

                dataOut = new double[dataIn.Length];

                double grad;

                for (int i = 0; i < dataIn.Length; i++)
                {
                    if (i < Width || i >= dataIn.Length - (Width + 1))
                    {
                        grad = 0;
                    }
                    else
                    {
                        grad = dataIn[i + Width] - dataIn[i - Width];
                    }

                    dataOut[i] = grad;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksReport", "derivative: " + ex.Message);
            }
        }

        /// <summary>
        /// Finds maxima by following the sign of the first derivative and returns how many were
        /// kept. A peak is kept only after a rise of at least peakWd points, a fall of at least
        /// peakWd points and a new upward turn, and only if data at its top reaches Threshold. Its
        /// area runs from the second point of the rise to the last point of the fall.
        /// </summary>
        public static int findPeaks1D(double[] data, double Threshold, int peakWd, int start, int end, out List<TPeakRecs> peakLst)
        {
            double[] temp1;
            double grad, nextGrad;

            int fallCount = 0;
            int riseCount = 0;
            int peakIdx = -1;
            bool wasIncreasing = false;

            int startIdx = 0;
            int endIdx = 0;

            // Minimum number of points between peaks
            int minFall = peakWd;	
            int minRise = peakWd;	

            int dataLenth = data.Length;
            peakLst = new List<TPeakRecs>();

            derivative(data, out temp1);
            derivativeData = temp1.ToArray();

            // Go through the data set, and build the ECPeaks list 
            // in the meantime, we compute the derivative of the data sets and store
            // the points at which the derivative goes through 0 - (x1,x2)
            // (x1,x2) tells us where the ECData is going down or going up
            // we mark those segments, then at the end, we determine the height and position of the peak

            TPeakRecs peakRecord;

            int tempStrt = 0;
            int tempEnd = dataLenth - 1;

            // The scan narrows to start-peakWd .. end+peakWd only when those bounds lie inside the
            // trace; otherwise it covers the whole trace. With start 100, end 500, peakWd 4 and
            // 1000 points, j runs from 96 to 503. tempEnd never exceeds the last index, so temp1[j
            // + 1] stays in range.
            if (start - peakWd > 0 && start < tempEnd)
            {
                tempStrt = start - peakWd;
            }

            if (end > start && end + peakWd < tempEnd)
            {
                tempEnd = end + peakWd;
            }

            for (int j = tempStrt; j < tempEnd; j++)
            {
                grad = temp1[j];
                nextGrad = temp1[j + 1];

                // Here we check the derivative in order to determine if there is a
                // peak in this region - For a maximum we look for 0-crossings going from + to -
                if (nextGrad <= 0 && grad > 0)
                {
                    // At a + to - zero crossing, the higher of the two neighbouring samples
                    // becomes the candidate top. A later crossing before the peak is emitted
                    // replaces it, so the last maximum of the run wins.
                    if (data[j] > data[j + 1])
                    {
                        peakIdx = j;
                    }
                    else
                    {
                        peakIdx = j + 1;
                    }
                }

                // Now check the sign of the derivative to see what

                if (nextGrad >= 0)
                {
                    // If last time we were in the negative there were at least 
                    // minFall points, now we are going up, so we check to see if
                    // we are at a minimum
                    if (wasIncreasing)
                    {
                        // During a rise riseCount counts the rising points, and fallCount below
                        // counts the falling ones. The rise start is taken at its second point.
                        riseCount++;

                        if (riseCount == 2)
                        {
                            startIdx = j;	// record first point
                        }
                    }
                    else
                    {
                        // If last time we were negative for enough points then we 
                        // check and see to see if we crossed the threshold 
                        // for a 'valid' peak
                        if (riseCount >= minRise && fallCount >= minFall)
                        {
                            // Reached on the first upward step after a long enough fall, where the
                            // finished rise-fall pair is tested and emitted. A fall still running
                            // at the end of the window therefore never yields a record, and nor
                            // does a pair without a top of its own (-1).
                            if (peakIdx >= 0 && data[peakIdx] >= Threshold)
                            {
                                // Store the peak in an array
                                peakRecord = new TPeakRecs();
                                peakRecord.pos = peakIdx;
                                // Height is truncated to an integer.
                                peakRecord.height = (int)data[peakIdx];
                                peakRecord.start = startIdx;
                                peakRecord.end = endIdx;
                                peakRecord.area = 0;
                                peakRecord.norm_area = 0;

                                GetPkArea(data, startIdx, endIdx, peakIdx, ref peakRecord);

                                peakLst.Add(peakRecord);
                            }

                            fallCount = 0;
                            riseCount = 0;
                            // The top is used up; a flat stretch counts as rising, so the next
                            // pair may have none.
                            peakIdx = -1;
                        }

                        // Keep count of the number of points we go upward
                        riseCount = 1;
                    }

                    wasIncreasing = true;
                }
                else	// Derivative is below zero
                {
                    // Keep track of the number of points we have been going down, but
                    // makes sure there are at least 'minRise' points above the threshold, because
                    // we don't want to record the noise at the base of the peaks
                    // If we are going down long enought then we can check to see if that last bit
                    // happened to be above the threshold (switched to negative)
                    if (riseCount >= minRise)
                    {
                        // If last time was also negative we want to remember this as the 'start' 
                        // of the decent downwards
                        if (!wasIncreasing)
                        {
                            fallCount++;
                            endIdx = j + 1;	// Last point on - descent
                        }
                        else
                        {
                            fallCount = 1;
                        }

                        wasIncreasing = false;
                    }
                    else
                    {
                        // We didn't get going in the right direction long 
                        // enough to avoid noise, so start over
                        fallCount = 0;
                        // After a rise of fewer than peakWd points, both counts restart.
                        // wasIncreasing keeps its value, so the next rising points count from zero
                        // and take a new startIdx.
                        riseCount = 0;
                    }
                }
            }

            return peakLst.Count;
        }

        /// <summary>
        /// Alternative finder working on the second derivative, the two-sample difference applied
        /// twice. A candidate opens where the second derivative turns negative and tracks the
        /// deepest local minimum of that stretch as the peak index. It closes where the value
        /// returns to zero or above, and is kept when the stretch spans at least peakWd points and
        /// data at the minimum reaches Threshold. Returns the number kept.
        /// </summary>
        public static int findPeaks2D(double[] data, double Threshold, int peakWd, int start, int end, out List<TPeakRecs> peakLst)
        {
            double[] temp1, temp2;

            double deriv1, deriv2, pkZero = 0;

            int decCount = 0;

            int startIdx = 0;
            int endIdx = 0;

            int dataLenth = data.Length;
            peakLst = new List<TPeakRecs>();

            derivative(data, out temp1);
            derivative(temp1, out temp2);
            derivativeData = temp2.ToArray();

            // Go through the data set, and build the peak list 
            // in the meantime, we compute the derivative of the data sets and store
            // the points at which the derivative goes through 0 - (x1,x2)
            // (x1,x2) tells us where the data is going down or going up
            // we mark those segments, then at the end, we determine the height and position of the peak

            TPeakRecs peakRecord;

            // The default start of 1 keeps index 0 out of play, since startIdx 0 means no open
            // candidate in the tests below.
            int tempStrt = 1;
            int tempEnd = dataLenth - 1;

            if (start - peakWd > 0 && start < tempEnd)
            {
                tempStrt = start - peakWd;
            }

            if (end > start && end + peakWd < tempEnd)
            {
                tempEnd = end + peakWd;
            }

            for (int i = tempStrt; i < tempEnd; i++)
            {
                deriv1 = temp2[i];
                deriv2 = temp2[i + 1];

                // Entering a negative stretch always restarts the candidate, even if one was
                // already open.
                if (deriv2 < 0 && deriv1 >= 0)
                {
                    startIdx = i;
                    pkZero = 0;
                    decCount = 0;
                    endIdx = 0;
                }
                else if (startIdx > 0 && deriv1 < pkZero && deriv1 < deriv2)
                {
                    // endIdx follows the deepest local minimum so far: a value below the running
                    // minimum pkZero that is also lower than its successor.
                    endIdx = i;
                    pkZero = deriv1;
                }
                else if (deriv2 >= 0 && startIdx > 0 && endIdx > 0)	// We have been going both up or down
                {
                    // decCount here is the index just past the stretch and becomes the peak's end.
                    decCount = i + 1;

                    if (peakWd <= (decCount - startIdx) && data[endIdx] >= Threshold)
                    {
                        peakRecord = new TPeakRecs();

                        peakRecord.height = (int)data[endIdx];
                        peakRecord.start = startIdx;
                        peakRecord.end = decCount;
                        peakRecord.area = 0;
                        peakRecord.norm_area = 0;
                        // pos and height keep the second-derivative minimum. The index from
                        // adjPeakPos reaches only GetPkArea, where it is the fallback centre when
                        // the area is not positive.
                        peakRecord.pos = endIdx;

                        endIdx = adjPeakPos(data, temp1, startIdx, decCount, endIdx);

                        GetPkArea(data, startIdx, decCount, endIdx, ref peakRecord);

                        peakLst.Add(peakRecord);
                    }

                    // Every close clears the candidate, whether or not a peak was kept.
                    startIdx = 0;
                    endIdx = 0;
                    decCount = 0;
                }
            }							// for (i)

            return peakLst.Count;
        }

        /// <summary>
        /// Looks for first-derivative maxima inside startIdx..endIdx and returns the last one
        /// found, taking the higher of the two samples at the crossing. With no crossing, the given
        /// peakIdx comes back unchanged. Unlike findPeaks1D, a zero gradient counts as the + side
        /// here.
        /// </summary>
        private static int adjPeakPos(double[] data, double[] temp1, int startIdx, int endIdx, int peakIdx)
        {
            double grad, nextGrad;

            for (int i = startIdx; i <= endIdx; i++)
            {
                grad = temp1[i];
                nextGrad = temp1[i + 1];

                // Here we check the derivative in order to determine if there is a
                // peak in this region - For a maximum we look for 0-crossings going from + to -
                if (grad >= 0 && nextGrad <= 0)
                {
                    if (data[i] > data[i + 1])
                    {
                        peakIdx = i;
                    }
                    else
                    {
                        peakIdx = i + 1;
                    }
                }
            }

            return peakIdx;
        }

        /// <summary>
        /// Adds area, norm_area, avgPos and pcntCV to pk over startIdx..endIdx inclusive; area and
        /// norm_area must start at 0, as both finders set them. norm_area weights each sample by
        /// 1/index. Example: values 2, 4, 2 at indexes 10, 11, 12 give area 8, avgPos 88/8 = 11,
        /// norm_area about 0.730, a spread of 1 and pcntCV 100/11, about 9.09.
        /// </summary>
        private static void GetPkArea(double[] data, int startIdx, int endIdx, int peakIdx, ref TPeakRecs pk)
        {
            double avgPos = 0;

            for (int i = startIdx; i <= endIdx; i++)
            {
                pk.area += data[i];
                pk.norm_area += data[i] / i;
                avgPos += data[i] * i;
            }

            if (pk.area > 0)
            {
                // Avg pos is intensity weighted average - equivalent to mean
                pk.avgPos = avgPos / pk.area;
            }
            else
            {
                // Avg Pos is intensity weighted average - need to cover case where no average makes sense
                pk.avgPos = peakIdx;
            }

            // calculate centered standard deviation
            double SD = 0;

            for (int i = startIdx; i <= endIdx; i++)
            {
                // Each term squares both the intensity and the offset, (data[i]*(i-avgPos))^2. In
                // the example above the terms are 4, 0 and 4, so SD is 8 and SD / area is 1.
                SD += data[i] * (i - pk.avgPos) * (data[i] * (i - pk.avgPos));
            }

            double SSD = Math.Sqrt(SD / pk.area);
            // pcntCV is the spread expressed as a percent of the mean position.
            pk.pcntCV = (SSD * 100) / pk.avgPos;
        }
    }
}
