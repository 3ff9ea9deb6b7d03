/*
 * Binomial smoothing: a five-point convolution with weights 1 4 6 4 1. Near the ends the weights
 * that fall outside the trace are left out and the rest rescaled, so the output keeps the input's
 * length and level.
 */
namespace ClassLib_Utilities.Filters
{
    public static class clsMultiPtConv
    {
        private static readonly double[] Weights = { 1, 4, 6, 4, 1 };

        /// <summary>
        /// A step 0 0 16 0 0 becomes 1 4 6 4 1; a constant trace stays constant.
        /// </summary>
        public static void Filter(double[] x, out double[] y)
        {
            int half = Weights.Length / 2;
            y = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                double sum = 0, wsum = 0;
                for (int k = -half; k <= half; k++)
                {
                    if (i + k < 0 || i + k >= x.Length) continue;
                    sum += Weights[k + half] * x[i + k];
                    wsum += Weights[k + half];
                }
                y[i] = sum / wsum;
            }
        }
    }
}
