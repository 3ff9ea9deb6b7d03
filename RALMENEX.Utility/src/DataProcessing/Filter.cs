/*
 * Smoothing filters for one-dimensional data. MultiPointConvolution convolves the data with the
 * five-point binomial kernel 1 4 6 4 1; near the ends the kernel is cut off and renormalised, so
 * the output keeps the input's length and level.
 */
using System;

namespace RALMENEX.Utility.DataProcessing
{
    /// <summary>
    /// Data smoothing filters.
    /// </summary>
    public static class Filter
    {
        /// <summary>
        /// Binomial multi-point convolution smoothing.
        /// </summary>
        public static class MultiPointConvolution
        {
            private static readonly double[] _Kernel = { 1, 4, 6, 4, 1 };

            /// <summary>
            /// Smooths Input into a new array of the same length.
            /// </summary>
            public static void Filter(double[] Input, out double[] Output)
            {
                int half = _Kernel.Length / 2;
                Output = new double[Input.Length];
                for (int i = 0; i < Input.Length; i++)
                {
                    double sum = 0, weight = 0;
                    for (int k = -half; k <= half; k++)
                    {
                        if (i + k >= 0 && i + k < Input.Length)
                        {
                            sum += _Kernel[k + half] * Input[i + k];
                            weight += _Kernel[k + half];
                        }
                    }
                    Output[i] = sum / weight;
                }
            }
        }
    }
}
