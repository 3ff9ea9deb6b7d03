/*
 * Small numeric and file-name helpers shared by the raw file readers and the run control:
 * RootMeanSquared and ReadDelta reduce one pixel's trace to one value, and GetFileFromDateTime
 * builds a run's data file stem from its start time.
 */
using System;
using System.IO;

namespace RALMENEX.Utility
{
    /// <summary>
    /// General purpose helpers.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Square root of the mean of the squares; 0 for an empty array.
        /// </summary>
        public static double RootMeanSquared(double[] Data)
        {
            double sum = 0;
            foreach (double d in Data)
            {
                sum += d * d;
            }
            return Data.Length > 0 ? Math.Sqrt(sum / Data.Length) : 0;
        }

        /// <summary>
        /// Variation of a series over time: the root mean square of its successive differences;
        /// 0 for fewer than two values.
        /// </summary>
        public static double ReadDelta(double[] Scan)
        {
            if (Scan.Length < 2)
            {
                return 0;
            }
            double sum = 0;
            for (int i = 1; i < Scan.Length; i++)
            {
                sum += (Scan[i] - Scan[i - 1]) * (Scan[i] - Scan[i - 1]);
            }
            return Math.Sqrt(sum / (Scan.Length - 1));
        }

        /// <summary>
        /// Returns Prefix + the time as "yyyy-MM-dd HH-mm-ss" + Suffix + "." + Extension, so an
        /// empty Extension leaves a name ending in '.' for the caller to complete. The folder of
        /// the name is created if missing.
        /// </summary>
        public static string GetFileFromDateTime(DateTime Time, string Prefix, string Suffix, string Extension)
        {
            string name = Prefix + Time.ToString("yyyy-MM-dd HH-mm-ss") + Suffix + "." + Extension;
            string dir = Path.GetDirectoryName(name);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return name;
        }
    }
}
