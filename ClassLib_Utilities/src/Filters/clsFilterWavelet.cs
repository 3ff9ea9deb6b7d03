/*
 * Wavelet denoising with a Daubechies wavelet of coef coefficients (4, 12 or 20 in the settings
 * form). The trace is padded by mirroring to a power of two, fully decomposed with the periodic
 * discrete wavelet transform, every detail coefficient smaller than fraction times the largest one
 * is zeroed, and the inverse transform gives the smoothed trace. The filter taps are built from the
 * roots of the Daubechies polynomial, so any even count from 2 to 20 works.
 */
using System;
using System.Linq;
using System.Numerics;
using MathNet.Numerics;

namespace ClassLib_Utilities.Filters
{
    public class clsFilterWavelet
    {
        private double fraction = 0.05;
        private double[] h = null;

        /// <summary>
        /// An odd coef is rounded up, and the count is kept between 2 (Haar) and 20.
        /// </summary>
        public void SetParams(double fraction, int coef)
        {
            this.fraction = fraction;
            h = Daubechies(Math.Min(Math.Max((coef + 1) / 2, 1), 10));
        }

        /// <summary>
        /// y has x's length. A fraction of 0 keeps every coefficient and gives x back.
        /// </summary>
        public void Filter(double[] x, out double[] y)
        {
            if (h == null) SetParams(fraction, 4);
            int n = x.Length, len = 1;
            while (len < n || len < h.Length) len <<= 1;
            double[] a = new double[len];
            for (int i = 0; i < len; i++)
                a[i] = n == 0 ? 0 : x[(i / n) % 2 == 0 ? i % n : n - 1 - i % n];

            int top = len;
            while (top >= h.Length && top >= 2) { Step(a, top, true); top >>= 1; }
            double max = 0;
            for (int i = top; i < len; i++) max = Math.Max(max, Math.Abs(a[i]));
            for (int i = top; i < len; i++)
                if (Math.Abs(a[i]) < fraction * max) a[i] = 0;
            for (top <<= 1; top <= len; top <<= 1) Step(a, top, false);

            y = a.Take(n).ToArray();
        }

        /// <summary>
        /// One level of the periodic transform on a[0..len-1]: smooth part to the first half,
        /// detail to the second; backward undoes it.
        /// </summary>
        private void Step(double[] a, int len, bool forward)
        {
            int nc = h.Length, half = len / 2;
            double[] t = new double[len];
            for (int i = 0; i < half; i++)
                for (int k = 0; k < nc; k++)
                {
                    int j = (2 * i + k) % len;
                    double g = (k % 2 == 0 ? 1 : -1) * h[nc - 1 - k];
                    if (forward) { t[i] += h[k] * a[j]; t[half + i] += g * a[j]; }
                    else t[j] += h[k] * a[i] + g * a[half + i];
                }
            Array.Copy(t, a, len);
        }

        /// <summary>
        /// Taps of the Daubechies wavelet with p vanishing moments (2p taps), summing to sqrt(2):
        /// (1+z)^p times the factors of P(y) = sum C(p-1+k,k) y^k mapped inside the unit circle.
        /// </summary>
        private static double[] Daubechies(int p)
        {
            Complex[] poly = { 1 };
            for (int i = 0; i < p; i++) poly = Mul(poly, 1);
            if (p > 1)
            {
                double[] c = new double[p];
                for (int k = 0; k < p; k++) c[k] = SpecialFunctions.Binomial(p - 1 + k, k);
                foreach (Complex y in new Polynomial(c).Roots())
                {
                    Complex b = 2 - 4 * y, z = (b + Complex.Sqrt(b * b - 4)) / 2;
                    poly = Mul(poly, -(z.Magnitude < 1 ? z : 1 / z));
                }
            }
            double[] taps = poly.Select(v => v.Real).ToArray();
            double s = taps.Sum();
            return taps.Select(v => v * Math.Sqrt(2) / s).ToArray();
        }

        /// <summary>
        /// Multiplies a polynomial (lowest power first) by (z + r).
        /// </summary>
        private static Complex[] Mul(Complex[] p, Complex r)
        {
            Complex[] q = new Complex[p.Length + 1];
            for (int i = 0; i < p.Length; i++) { q[i] += r * p[i]; q[i + 1] += p[i]; }
            return q;
        }
    }
}
