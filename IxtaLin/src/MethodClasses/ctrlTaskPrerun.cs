/*
 * Task that runs the high voltage at SepKV for TimeSec before the injection, to condition the gel
 * in the capillaries. The HV is switched off at the end in any case.
 */
using System;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskPrerun : ctrlTaskBase
    {
        public double SepKV { get; set; } = 8;

        public ctrlTaskPrerun()
        {
            TaskName = "Prerun";
            TimeSec = 60;
        }

        protected override void DoRun()
        {
            HVRun(SepKV, TimeSec);
        }

        protected override void SafeState()
        {
            HVOff();
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            SepKV = Dbl(x, "SepKV", SepKV);
        }
    }
}
