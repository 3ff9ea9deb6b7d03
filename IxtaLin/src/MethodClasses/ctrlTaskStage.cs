/*
 * Task that moves the stage to one position and waits for the move to end. Position Last stands
 * for the run's selected sample row. The position reached is saved as the configuration's last
 * position. A simulated stage takes its SimTime per move.
 */
using System;
using System.Threading;

using ClassLib_HW;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskStage : ctrlTaskBase
    {
        private FS10K_StagePositions pos = FS10K_StagePositions.Park;

        public ctrlTaskStage()
        {
            TimeSec = Simulated() ? AppInfo.Stage.SimTime : 20;
        }

        private static bool Simulated()
        {
            return AppInfo.Stage != null && AppInfo.Stage.GetType() == typeof(clsMotorsBase);
        }

        public void SetParams(FS10K_StagePositions position)
        {
            pos = position;
            TaskName = "Stage " + (pos == FS10K_StagePositions.Last ? "sample row" : pos.ToString());
            ShowParams();
        }

        protected override void DoRun()
        {
            clsMotorsBase st = AppInfo.Stage;
            FS10K_StagePositions p = pos == FS10K_StagePositions.Last ? RunInfo.SelPos : pos;
            if (st == null)
                throw new Exception("Stage not connected");
            if (Simulated())
                TimeSec = st.SimTime;
            ShowStatus("Moving to " + p);
            if (p >= FS10K_StagePositions.Last || !st.SetPosition((int)p))
                throw new Exception("Stage position not valid: " + p);
            while (st.Status == TStageStatus.Moving && !abort)
                Thread.Sleep(100);
            if (st.Status == TStageStatus.Timeout)
                throw new Exception("Stage timeout moving to " + p);
            if (!abort)
            {
                C_Config.lastPos = p;
                C_Config.WriteConfiguration();
            }
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            Enum.TryParse(x("Position", pos.ToString()), out pos);
        }
    }
}
