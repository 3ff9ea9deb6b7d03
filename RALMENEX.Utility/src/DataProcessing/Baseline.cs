/*
 * Estimates the slowly varying floor under a signal by a grey-scale opening: a running minimum
 * over +-Resolution points followed by a running maximum of that minimum over the same window.
 * Peaks narrower than the window are cut off, so the baseline stays under the data, and the data
 * minus the baseline keeps only the peaks.
 */
using System;

namespace RALMENEX.Utility.DataProcessing
{
    /// <summary>
    /// Baseline estimation and removal.
    /// </summary>
    public static class Baseline
    {
        /// <summary>
        /// Result is the data minus its baseline when Subtract is true, else the baseline itself.
        /// The first SkipPoints points take no part in the estimate and get the baseline value of
        /// point SkipPoints.
        /// </summary>
        public static void CalcBaseline(double[] Data, out double[] Result, int Resolution, int SkipPoints, bool Subtract)
        {
            int n = Data.Length;
            int skip = Math.Max(0, Math.Min(SkipPoints, n - 1));
            double[] low = new double[n];
            double[] bl = new double[n];
            Result = new double[n];
            if (n == 0)
            {
                return;
            }
            for (int i = skip; i < n; i++)
            {
                low[i] = double.MaxValue;
                for (int j = Math.Max(skip, i - Resolution); j <= Math.Min(n - 1, i + Resolution); j++)
                {
                    low[i] = Math.Min(low[i], Data[j]);
                }
            }
            for (int i = skip; i < n; i++)
            {
                bl[i] = double.MinValue;
                for (int j = Math.Max(skip, i - Resolution); j <= Math.Min(n - 1, i + Resolution); j++)
                {
                    bl[i] = Math.Max(bl[i], low[j]);
                }
            }
            for (int i = 0; i < n; i++)
            {
                double b = bl[Math.Max(i, skip)];
                Result[i] = Subtract ? Data[i] - b : b;
            }
        }
    }
}
