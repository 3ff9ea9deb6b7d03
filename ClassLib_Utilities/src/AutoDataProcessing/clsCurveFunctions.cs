/*
 * Least-squares polynomial fit of a size ladder (sizes against peak positions) and its evaluation,
 * used by clsSize when the ladder is sized by curve fitting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MathNet.Numerics;

namespace DataProcessingLib
{
    public static class clsCurveFunctions
    {
        /// <summary>
        /// Returns coefficients c0..c_order, lowest power first, of the polynomial that best fits
        /// the points: (0,1), (1,3), (2,5) with order 1 give 1 and 2.
        /// </summary>
        public static double[] FindPolynomialLeastSquaresFit(List<PointF> pts, int order)
        {
            return Fit.Polynomial(pts.Select(p => (double)p.X).ToArray(), pts.Select(p => (double)p.Y).ToArray(), order);
        }

        /// <summary>
        /// Sum of coef[i] * x^i.
        /// </summary>
        public static double F(double[] coef, double x)
        {
            return Polynomial.Evaluate(x, coef);
        }
    }
}
