/*
 * A separation method (.mthds). Besides the tasks it keeps the gel and the voltages, pressures
 * and times of each step; the run engine fills them from the tasks as they run, so the run's
 * saved copy holds the values actually used.
 */
using System;

namespace IxtaLin.MethodClasses
{
    public class clsMethodSep : clsMethod
    {
        /// <summary>
        /// 1 = Gel1, 2 = Gel2, 0 = none.
        /// </summary>
        public int gelSelect;
        public double preRunKV, markerKV, sampleKV, separationKV, marker1Press, samplePress;
        public int preRunTimeS, markerTimeS, sampleTimeS, separationTimeS;

        public clsMethodSep(string file) : base(methodTypes.SEPARATION)
        {
            Read(file);
        }

        public clsMethodSep(clsMethodSep m) : base(m)
        {
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            MethodType = methodTypes.SEPARATION;
            gelSelect = int.Parse(x("gelSelect", gelSelect.ToString()));
            preRunKV = Dbl(x, "preRunKV", preRunKV);
            markerKV = Dbl(x, "markerKV", markerKV);
            sampleKV = Dbl(x, "sampleKV", sampleKV);
            separationKV = Dbl(x, "separationKV", separationKV);
            marker1Press = Dbl(x, "marker1Press", marker1Press);
            samplePress = Dbl(x, "samplePress", samplePress);
            preRunTimeS = int.Parse(x("preRunTimeS", preRunTimeS.ToString()));
            markerTimeS = int.Parse(x("markerTimeS", markerTimeS.ToString()));
            sampleTimeS = int.Parse(x("sampleTimeS", sampleTimeS.ToString()));
            separationTimeS = int.Parse(x("separationTimeS", separationTimeS.ToString()));
        }
    }
}
