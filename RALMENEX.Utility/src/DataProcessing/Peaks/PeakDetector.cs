/*
 * Finds peaks in one-dimensional data and returns their indexes in ascending order. Highest point
 * analysis takes every point that is at least the threshold and the highest within +-Width points
 * (the first of equal highs). First derivative analysis takes every point at least the threshold
 * where the slope over Width points turns from rising to falling.
 */
using System;
using System.Collections.Generic;

namespace RALMENEX.Utility.DataProcessing.Peaks
{
    /// <summary>
    /// Peak detection over a data array.
    /// </summary>
    public static class PeakDetector
    {
        /// <summary>
        /// Peak criterion used by GetPeakIndexes.
        /// </summary>
        public enum AnalysisType
        {
            HighestPointAnalysis,
            FIRST_DERIVATIVE
        }

        /// <summary>
        /// Indexes of the peaks at or above Threshold, ascending.
        /// </summary>
        public static List<double> GetPeakIndexes(double[] Data, AnalysisType Type, double Threshold, int Width)
        {
            List<double> peaks = new List<double>();
            Width = Math.Max(1, Width);
            for (int i = 0; i < Data.Length; i++)
            {
                if (Data[i] < Threshold)
                {
                    continue;
                }
                bool peak = true;
                if (Type == AnalysisType.HighestPointAnalysis)
                {
                    for (int j = Math.Max(0, i - Width); j <= Math.Min(Data.Length - 1, i + Width) && peak; j++)
                    {
                        peak = j < i ? Data[j] < Data[i] : Data[j] <= Data[i];
                    }
                }
                else
                {
                    peak = i - Width >= 0 && i + Width < Data.Length
                        && Data[i] > Data[i - 1] && Data[i] >= Data[i + 1]
                        && Data[i] - Data[i - Width] > 0 && Data[i + Width] - Data[i] < 0;
                }
                if (peak)
                {
                    peaks.Add(i);
                }
            }
            return peaks;
        }
    }
}
