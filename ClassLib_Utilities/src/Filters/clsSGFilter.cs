/*
 * Savitzky-Golay smoothing: each point is replaced by the value at that point of a polynomial
 * fitted by least squares to the window around it. Near the ends the window stays inside the trace
 * and the fit is evaluated off its centre.
 */
using System;
using MathNet.Numerics.LinearAlgebra;

namespace ClassLib_Utilities.Filters
{
    public class clsSGFilter
    {
        private int points = 5;
        private int order = 2;

        /// <summary>
        /// The window is made odd and at least order + 2 points wide; an order below 0 is taken as
        /// 0, which makes this a moving average.
        /// </summary>
        public void SavitzkyGolayInit(int points, int order)
        {
            this.order = Math.Max(order, 0);
            this.points = Math.Max(points, this.order + 2) | 1;
        }

        /// <summary>
        /// y has x's length. A polynomial of the chosen order (a straight line for order 1) comes
        /// through unchanged; a trace shorter than order + 1 points is copied.
        /// </summary>
        public void Filter(double[] x, out double[] y)
        {
            int n = x.Length;
            y = (double[])x.Clone();
            int w = Math.Min(points, n);
            if (w <= order) return;

            // Rows of C give, for each power j, the fitted coefficient from the window's samples,
            // with positions measured from the window centre m.
            int m = w / 2;
            var A = Matrix<double>.Build.Dense(w, order + 1, (i, j) => Math.Pow(i - m, j));
            var C = (A.TransposeThisAndMultiply(A)).Inverse().TransposeAndMultiply(A);

            for (int i = 0; i < n; i++)
            {
                int s = Math.Min(Math.Max(i - m, 0), n - w);
                double t = i - (s + m), v = 0, tj = 1;
                for (int j = 0; j <= order; j++, tj *= t)
                {
                    double c = 0;
                    for (int k = 0; k < w; k++) c += C[j, k] * x[s + k];
                    v += tj * c;
                }
                y[i] = v;
            }
        }
    }
}
