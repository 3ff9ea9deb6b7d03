/*
 * Running moving average: each new sample is averaged with the samples before it, up to the
 * filter length, so the first outputs average fewer points.
 */
using System.Collections.Generic;

namespace ClassLib_Utilities.Filters
{
    public class AveragingFilter
    {
        private readonly int length;
        private readonly Queue<double> window = new Queue<double>();
        private double sum;

        /// <summary>
        /// A length below 1 is taken as 1, which passes the samples through.
        /// </summary>
        public AveragingFilter(int n)
        {
            length = n < 1 ? 1 : n;
        }

        /// <summary>
        /// Adds x and returns the mean of the last length samples: for length 3, inputs 3, 6, 9,
        /// 12 give 3, 4.5, 6, 9.
        /// </summary>
        public double GetAvg(double x)
        {
            window.Enqueue(x);
            sum += x;
            if (window.Count > length)
                sum -= window.Dequeue();
            return sum / window.Count;
        }
    }
}
