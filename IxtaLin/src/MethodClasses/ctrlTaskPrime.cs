/*
 * Task that primes the line of one solution: Cycles full syringe strokes drawn from the solution
 * port at the first rate and pushed to waste at the second. The bottle and waste volumes are
 * updated and saved.
 */
using System;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskPrime : ctrlTaskBase
    {
        /// <summary>
        /// rate1 is the draw rate from the solution port and rate2 the push rate to waste. Neither
        /// has a public property, so they change only through SetParams or through Exchange (as
        /// Rate1 and Rate2).
        /// </summary>
        private int rate1 = 100, rate2 = 100;

        /// <summary>
        /// Solution is a valve port number. DoRun takes the drawn volume from a bottle only for 2,
        /// 3 and 4; for any other port only the waste volume grows.
        /// </summary>
        public int Solution { get; set; } = 2;
        public int Cycles { get; set; } = 1;

        public string SelectedSolutionName
        {
            // A port number with no named value in KloehnValvePositions prints as the bare number.
            get { return ((AppInfo.KloehnValvePositions)Solution).ToString(); }
        }

        public ctrlTaskPrime()
        {
            Snapin = new ctrlTaskSnapin("Prime", () => "Syringe: " + (AppInfo.SyringePump == null ? "-" : AppInfo.SyringePump.SyringePos.ToString("0") + " uL"));
            Estimate();
        }

        public void SetParams(int rate1, int rate2, int cycles, int solution)
        {
            this.rate1 = rate1;
            this.rate2 = rate2;
            Cycles = cycles;
            Solution = solution;
            // Recomputes the name and time estimate from the new parameters.
            Estimate();
        }

        private void Estimate()
        {
            TaskName = "Prime " + SelectedSolutionName;
            // Math.Max(1, ...) stops a zero rate from dividing by zero. With srngVolume 500, rate1
            // 100, rate2 250 and 3 cycles, this gives 3 * (5 + 2) = 21 s.
            TimeSec = Cycles * (C_Config.srngVolume / Math.Max(1, rate1) + C_Config.srngVolume / Math.Max(1, rate2));
        }

        protected override void DoRun()
        {
            if (AppInfo.SyringePump == null)
                throw new Exception("Pump not connected");
            for (int i = 0; i < Cycles && !abort; i++)
            {
                ShowStatus("Cycle " + (i + 1) + " of " + Cycles);
                // Each cycle is one full syringe of the solution drawn in, then pushed to waste
                // down to position 0.
                Stroke(AppInfo.SyringePump, Solution, AppInfo.SyringePump.SyringeVol, rate1);
                Stroke(AppInfo.SyringePump, (int)AppInfo.KloehnValvePositions.Waste, 0, rate2);
                int v = AppInfo.SyringePump.SyringeVol;
                if (Solution == 2) C_Config.condVol -= v;
                else if (Solution == 3) C_Config.gel1Vol -= v;
                else if (Solution == 4) C_Config.gel2Vol -= v;
                C_Config.wasteVol += v;
                // The volumes are saved after every cycle, so an abort leaves the counts of the
                // cycles already run on file.
                C_Config.WriteVolumes();
            }
        }

        protected override void SafeState()
        {
            // Runs after success, failure or abort alike, so the pump never keeps moving after the
            // task.
            if (AppInfo.SyringePump != null) AppInfo.SyringePump.Stop();
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            // Reading from a file does not call Estimate, so a loaded task keeps the TaskName and
            // TimeSec stored in the file.
            base.Exchange(x);
            Solution = int.Parse(x("Solution", Solution.ToString()));
            Cycles = int.Parse(x("Cycles", Cycles.ToString()));
            rate1 = int.Parse(x("Rate1", rate1.ToString()));
            rate2 = int.Parse(x("Rate2", rate2.ToString()));
        }
    }
}
