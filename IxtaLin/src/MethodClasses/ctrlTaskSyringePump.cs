/*
 * Task that fills the capillaries with one solution: unless SkipEmpty, the reservoir is emptied to
 * waste and refilled from the solution port; then, with the reservoir vent closed, the solution
 * is pushed in to press it through the capillaries and held FillCapTime minutes while the
 * pressure is watched. The bottle and waste volumes are updated and saved.
 */
using System;
using System.Threading;

using ClassLib_HW;

namespace IxtaLin.MethodClasses
{
    /// <summary>
    /// Keeps its settings as fields until DoRun, which works through its steps in one pass and
    /// checks abort between them. Estimate recomputes the task name and the time estimate whenever
    /// the settings change.
    /// </summary>
    public class ctrlTaskSyringePump : ctrlTaskBase
    {
        /// <summary>
        /// Flow rates for emptying the reservoir, filling it and pushing into the capillaries, and
        /// the pressure to hold while filling, in PSI.
        /// </summary>
        private int emptyResRate = 100, fillResRate = 100, fillCapRate = 100;
        private double fillCapPress = 100;
        /// <summary>
        /// Last pressure read by CheckPressure and shown by the snapin. It keeps its old value when
        /// there is no transducer or a read fails.
        /// </summary>
        private double pressure = 0;

        private int solution = 3;

        /// <summary>
        /// Valve port of the solution: 2 Conditioning, 3 Gel1, 4 Gel2; setting it renames the task.
        /// </summary>
        public int Solution { get { return solution; } set { solution = value; Estimate(); } }
        public bool SkipEmpty { get; set; }
        public int FillCapTime { get; set; } = 1;

        public ctrlTaskSyringePump()
        {
            Snapin = new ctrlTaskSnapin("Syringe pump", () => "Pressure: " + pressure.ToString("0.0") + " PSI\nSyringe: " +
                (AppInfo.SyringePump == null ? "-" : AppInfo.SyringePump.SyringePos.ToString("0") + " uL"));
            Estimate();
        }

        public void SetParams(int emptyResRate, int fillResRate, int fillCapRate, double fillCapPress, int fillCapTimeMin, int solution, bool skipEmpty, bool b8)
        {
            this.emptyResRate = emptyResRate;
            this.fillResRate = fillResRate;
            this.fillCapRate = fillCapRate;
            this.fillCapPress = fillCapPress;
            FillCapTime = fillCapTimeMin;
            Solution = solution;
            SkipEmpty = skipEmpty;
            Estimate();
        }

        /// <summary>
        /// Volume in uL drawn to fill the capillaries: 6000 for more than 24 capillaries, otherwise
        /// 2100. DoRun limits it to one syringe volume.
        /// </summary>
        private static int CapFill()
        {
            return C_Config.numberOfCaps > 24 ? 6000 : 2100;
        }

        /// <summary>
        /// Each volume divided by its rate, plus the hold time, with rates below 1 taken as 1. For
        /// example, 24 capillaries, both fill rates at 100 and FillCapTime 1 give 2100/100 +
        /// 2100/100 + 60 = 102 s. When the reservoir is emptied and refilled, the reservoir volume
        /// is counted twice at each of those two rates.
        /// </summary>
        private void Estimate()
        {
            int res = ReservoirVol(), cap = CapFill();
            int t = cap / Math.Max(1, fillResRate) + cap / Math.Max(1, fillCapRate) + FillCapTime * 60;
            if (!SkipEmpty)
                t += 2 * res / Math.Max(1, emptyResRate) + 2 * res / Math.Max(1, fillResRate);
            TaskName = "Fill " + ((AppInfo.KloehnValvePositions)Solution).ToString();
            TimeSec = t;
        }

        protected override void DoRun()
        {
            // cycle is the line flush volume. It is debited from the bottle and also added to
            // waste.
            int res = ReservoirVol(), cap = CapFill(), cycle = C_Config.numberOfCaps > 24 ? 2000 : 1000;
            int waste = (int)AppInfo.KloehnValvePositions.Waste, rsv = (int)AppInfo.KloehnValvePositions.Reservoir;
            if (AppInfo.SyringePump == null || AppInfo.ValveResVent == null)
                throw new Exception("Pump not connected");
            // The vent stays open while the reservoir is emptied and filled. It is closed only
            // after the syringe is loaded, so that the push into the reservoir builds pressure.
            AppInfo.ValveResVent.ValveOpen();
            if (C_Config.dumpToWaste)
            {
                ShowStatus("Flushing the line");
                Transfer(Solution, waste, cycle, fillResRate);
                AddVolumes(cycle, cycle);
            }
            if (!SkipEmpty && !abort)
            {
                ShowStatus("Emptying the reservoir");
                Transfer(rsv, waste, res, emptyResRate);
                AddVolumes(0, res);
                ShowStatus("Filling the reservoir");
                Transfer(Solution, rsv, res, fillResRate);
                AddVolumes(res, 0);
            }
            if (abort) return;
            ShowStatus("Filling the capillaries");
            clsKloehnBase p = AppInfo.SyringePump;
            double v = Math.Min(cap, p.SyringeVol);
            Stroke(p, Solution, v, fillResRate);
            AppInfo.ValveResVent.ValveClose();
            p.SetFlowRate(fillCapRate);
            p.SetValvePos(rsv);
            // Pushes while the pressure is below fillCapPress, and holds it there FillCapTime minutes.
            DateTime end = DateTime.Now.AddMinutes(FillCapTime);
            // The pump stops at fillCapPress. Below that pressure, an idle pump with liquid left
            // is sent to empty again. The loop ends after FillCapTime minutes, even if the syringe
            // is not empty.
            while (!abort && DateTime.Now < end)
            {
                CheckPressure();
                if (pressure >= fillCapPress)
                    p.Stop();
                else if (p.GetStatus() != KloehnStatus.Busy && p.SyringePos > 0)
                    p.SetSyringPos(0);
                p.GetStatus();
                Thread.Sleep(100);
            }
            p.Stop();
            // The volume pushed, v minus what is left in the syringe, is debited from the bottle.
            // The remainder is counted as waste because the next stroke discards it.
            AddVolumes((int)(v - p.SyringePos), (int)p.SyringePos);
            AppInfo.ValveResVent.ValveOpen();
            Stroke(p, waste, 0, fillResRate);
        }

        /// <summary>
        /// Throws only when a reading succeeds and is above maxPressure.
        /// </summary>
        private void CheckPressure()
        {
            if (AppInfo.PressTrans != null && AppInfo.PressTrans.ReadPressure(out pressure) && pressure > C_Config.maxPressure)
                throw new Exception("Pressure too high: " + pressure.ToString("0.0") + " PSI");
        }

        /// <summary>
        /// Takes used uL from the solution's bottle and adds toWaste uL to the waste bottle.
        /// </summary>
        private void AddVolumes(int used, int toWaste)
        {
            // Any port other than 2, 3 or 4 debits no bottle, but waste is still added.
            if (Solution == 2) C_Config.condVol -= used;
            else if (Solution == 3) C_Config.gel1Vol -= used;
            else if (Solution == 4) C_Config.gel2Vol -= used;
            C_Config.wasteVol += toWaste;
            C_Config.WriteVolumes();
        }

        /// <summary>
        /// Stops the pump and reopens the vent, so the reservoir is no longer pressurized.
        /// </summary>
        protected override void SafeState()
        {
            if (AppInfo.SyringePump != null) AppInfo.SyringePump.Stop();
            if (AppInfo.ValveResVent != null) AppInfo.ValveResVent.ValveOpen();
        }

        /// <summary>
        /// Each value is written as text and read back. A malformed int or bool makes Parse throw.
        /// </summary>
        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            solution = int.Parse(x("Solution", solution.ToString()));
            SkipEmpty = bool.Parse(x("SkipEmpty", SkipEmpty.ToString()));
            FillCapTime = int.Parse(x("FillCapTime", FillCapTime.ToString()));
            emptyResRate = int.Parse(x("EmptyResRate", emptyResRate.ToString()));
            fillResRate = int.Parse(x("FillResRate", fillResRate.ToString()));
            fillCapRate = int.Parse(x("FillCapRate", fillCapRate.ToString()));
            fillCapPress = Dbl(x, "FillCapPress", fillCapPress);
        }
    }
}
