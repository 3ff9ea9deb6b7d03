/*
 * Task that injects by vacuum: with the reservoir vent closed the syringe draws from the reservoir
 * until the pressure falls to InjPressure, holds it InjTime seconds, then vents and empties the
 * syringe to waste.
 */
using System;
using System.Threading;

using ClassLib_HW;

namespace IxtaLin.MethodClasses
{
    public class ctrlVacInj : ctrlTaskBase
    {
        private double pressure;

        /// <summary>
        /// Target pressure in PSI, below zero for a vacuum.
        /// </summary>
        public double InjPressure { get; set; } = -2;
        public int InjTime { get; set; } = 5;

        public ctrlVacInj()
        {
            TaskName = "Vacuum injection";
            TimeSec = 30;
        }

        protected override void DoRun()
        {
            clsKloehnBase p = AppInfo.SyringePump;
            if (p == null || AppInfo.ValveResVent == null || AppInfo.PressTrans == null)
                throw new Exception("Pump not connected");
            AppInfo.ValveResVent.ValveClose();
            p.SetFlowRate(C_Config.emptyResRate);
            p.SetValvePos((int)AppInfo.KloehnValvePositions.Reservoir);
            p.SetSyringPos(p.SyringeVol);
            while (!abort && AppInfo.PressTrans.ReadPressure(out pressure) && pressure > InjPressure)
            {
                if (p.GetStatus() != KloehnStatus.Busy)
                    throw new Exception("Pressure not reached: " + pressure.ToString("0.00") + " PSI");
                Thread.Sleep(100);
            }
            p.Stop();
            ShowStatus("Injecting at " + pressure.ToString("0.00") + " PSI");
            Wait(InjTime);
            AppInfo.ValveResVent.ValveOpen();
            Stroke(p, (int)AppInfo.KloehnValvePositions.Waste, 0, C_Config.emptyResRate);
        }

        protected override void SafeState()
        {
            if (AppInfo.SyringePump != null) AppInfo.SyringePump.Stop();
            if (AppInfo.ValveResVent != null) AppInfo.ValveResVent.ValveOpen();
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            InjPressure = Dbl(x, "InjPressure", InjPressure);
            InjTime = int.Parse(x("InjTime", InjTime.ToString()));
        }
    }
}
