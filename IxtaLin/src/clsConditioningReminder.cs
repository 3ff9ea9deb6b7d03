/*
 * Reminds the user to queue a full conditioning: when a separation is queued and the runs since
 * the last full conditioning plus the separations in the queue reach the configured number, with
 * no conditioning in the queue, an alert says so once.
 */
using System.Windows.Forms;

using ClassLib_Utilities;
using IxtaLin.FS10K_Controls;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public static class clsConditioningReminder
    {
        private static FormAlert alert;

        /// <summary>
        /// True, after showing the alert, when the added method crosses the limit; runsBefore 0
        /// turns the reminder off.
        /// </summary>
        public static bool ShouldDisplayReminder(clsMethod added, FlowLayoutPanel queue, int runsBefore, int runsSince)
        {
            if (runsBefore <= 0 || added.MethodType != methodTypes.SEPARATION)
                return false;
            int seps = 0;
            foreach (Control c in queue.Controls)
            {
                ctrlMethod cm = c as ctrlMethod;
                if (cm == null) continue;
                if (cm.Method.MethodType == methodTypes.SEPARATION) seps++;
                foreach (ctrlTaskBase t in cm.Method.Tasks)
                    if (TaskUsesConditioningSolution(t)) return false;
            }
            int runs = runsSince + seps;
            if (runs < runsBefore || (runs - 1 >= runsBefore && seps > 1))
                return false;
            if (alert == null || alert.IsDisposed) alert = new FormAlert();
            alert.ShowAlert(runs + " runs since the last full conditioning (limit " + runsBefore + ").\nPlease queue a conditioning method.", "Conditioning reminder");
            return true;
        }

        public static bool TaskUsesConditioningSolution(ctrlTaskBase t)
        {
            if (t is ctrlTaskSyringePump) return ((ctrlTaskSyringePump)t).Solution == 2;
            if (t is ctrlTaskPrime) return ((ctrlTaskPrime)t).Solution == 2;
            return false;
        }
    }
}
