/*
 * Turns one line of text into an array of doubles, splitting it on commas or on a chosen set of
 * delimiter characters. Only the leading run of numeric fields is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClassLib_Utilities
{
    public class clsCSV
    {
        //parse a column of csv string
        public static double[] ParseCSV(string srow)
        {
            List<double> arr = new List<double>();
            double val = 0;
            // Parsing stops at the first field that is not a number; "1, 2,x,3" gives [1, 2].
            string[] array = srow.Split(',');

            for (int i = 0; i < array.Length; i++)
            {
                try
                {
                    val = double.Parse(array[i].Trim());
                    arr.Add(val);
                }
                catch { break; }
            }
            return arr.ToArray();
        }

        //parse a column of csv string
        public static double[] ParseDelimited(string srow, string delimiter)
        {
            List<double> arr = new List<double>();
            double val = 0;
            // Each character in delimiter acts as a separator, so "\t;" splits on tabs and on
            // semicolons.
            string[] array = srow.Split(delimiter.ToCharArray());

            for (int i = 0; i < array.Length; i++)
            {
                try
                {
                    val = double.Parse(array[i].Trim());
                    arr.Add(val);
                }
                catch { break; }
            }
            return arr.ToArray();
        }
    }
}
