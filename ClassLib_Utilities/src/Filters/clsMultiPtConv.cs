/*
 * Binomial smoothing: a five-point convolution with weights 1 4 6 4 1, done by RALMENEX.Utility's
 * multi-point convolution. Near the ends the weights that fall outside the trace are left out and
 * the rest rescaled, so the output keeps the input's length and level.
 */
namespace ClassLib_Utilities.Filters
{
    public static class clsMultiPtConv
    {
        /// <summary>
        /// A step 0 0 16 0 0 becomes 1 4 6 4 1; a constant trace stays constant.
        /// </summary>
        public static void Filter(double[] x, out double[] y)
        {
            RALMENEX.Utility.DataProcessing.Filter.MultiPointConvolution.Filter(x, out y);
        }
    }
}
