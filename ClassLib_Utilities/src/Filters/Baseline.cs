/*
 * Estimates a trace's slowly varying baseline and removes it. The baseline is RALMENEX.Utility's
 * morphological opening of the trace (a rolling minimum, then a rolling maximum, each over
 * resolution points on either side), so peaks narrower than the window drop out of it; it is
 * then smoothed by a moving average skipPoints wide. The last baseline stays in BaselinePts.
 */
using System;

namespace ClassLib_Utilities.Filters
{
    public static class Baseline
    {
        /// <summary>
        /// Baseline of the last CalcBaseline call, one value per input point.
        /// </summary>
        public static double[] BaselinePts = new double[0];

        /// <summary>
        /// With subtract, result is data minus the baseline; otherwise it is the baseline itself.
        /// A flat trace with one narrow peak gives 0 away from the peak and the peak's height above
        /// the flat level at its top. A skipPoints of 0 or 1 leaves the opening unsmoothed.
        /// </summary>
        public static void CalcBaseline(double[] data, out double[] result, int resolution, int skipPoints, bool subtract)
        {
            int n = data.Length;
            int r = Math.Max(resolution, 1);
            double[] bl;
            RALMENEX.Utility.DataProcessing.Baseline.CalcBaseline(data, out bl, r, 0, false);

            if (skipPoints > 1 && n > 0)
            {
                // Moving average through running sums, over skipPoints/2 on either side.
                int h = skipPoints / 2;
                double[] sum = new double[n + 1];
                for (int i = 0; i < n; i++) sum[i + 1] = sum[i] + bl[i];
                for (int i = 0; i < n; i++)
                {
                    int a = Math.Max(0, i - h), b = Math.Min(n - 1, i + h);
                    bl[i] = (sum[b + 1] - sum[a]) / (b - a + 1);
                }
            }

            BaselinePts = bl;
            result = new double[n];
            for (int i = 0; i < n; i++)
                result[i] = subtract ? data[i] - bl[i] : bl[i];
        }
    }
}
