/*
 * Task that injects electrokinetically: high voltage at InjKV for TimeSec while the capillaries
 * dip into the sample or marker plate. The HV is switched off at the end in any case.
 */
using System;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskInj : ctrlTaskBase
    {
        public double InjKV { get; set; } = 5;

        public ctrlTaskInj()
        {
            TaskName = "Injection";
            TimeSec = 10;
        }

        protected override void DoRun()
        {
            HVRun(InjKV, TimeSec);
        }

        protected override void SafeState()
        {
            HVOff();
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            InjKV = Dbl(x, "InjKV", InjKV);
        }
    }
}
