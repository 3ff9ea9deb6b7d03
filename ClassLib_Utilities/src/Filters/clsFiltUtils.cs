/*
 * Small helpers for the alignment forms: the peak picker that turns a capillary profile into
 * capillary positions.
 */
using System.Collections.Generic;

namespace ClassLib_Utilities.Filters
{
    public static class clsFiltUtils
    {
        /// <summary>
        /// Returns, in ascending order, the indexes of local maxima that reach threshold. A point
        /// counts when it is the highest within two points either side and higher than the point
        /// before it, so a flat top gives its first index only; the two end points never count.
        /// </summary>
        public static ushort[] findPeaks1D(double[] data, int threshold)
        {
            List<ushort> peaks = new List<ushort>();
            for (int i = 1; i < data.Length - 1 && i <= ushort.MaxValue; i++)
            {
                if (data[i] < threshold || data[i] <= data[i - 1]) continue;
                bool top = true;
                for (int k = i - 2; k <= i + 2 && top; k++)
                    if (k >= 0 && k < data.Length && data[k] > data[i]) top = false;
                if (top) peaks.Add((ushort)i);
            }
            return peaks.ToArray();
        }
    }
}
