/*
 * Asks which solution lines to prime (conditioning, gel 1, gel 2) and how many syringe cycles.
 * GetPurgeTask shows the dialog and returns one prime task per ticked line, in valve order, or
 * null when it is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public partial class FormPrime : Form
    {
        private FormPrime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The prime tasks chosen, or null if the dialog was cancelled.
        /// </summary>
        public static List<ctrlTaskPrime> GetPurgeTask()
        {
            using (FormPrime frm = new FormPrime())
                return frm.ShowDialog() == DialogResult.OK ? frm.Tasks() : null;
        }

        private List<ctrlTaskPrime> Tasks()
        {
            List<ctrlTaskPrime> tasks = new List<ctrlTaskPrime>();
            CheckBox[] checks = { checkCond, checkGel1, checkGel2 };
            AppInfo.KloehnValvePositions[] solutions = { AppInfo.KloehnValvePositions.Conditioning, AppInfo.KloehnValvePositions.Gel1, AppInfo.KloehnValvePositions.Gel2 };
            for (int i = 0; i < checks.Length; i++)
            {
                if (!checks[i].Checked) continue;
                ctrlTaskPrime task = new ctrlTaskPrime();
                task.SetParams(C_Config.fillResRate, C_Config.fillResRate, (int)numCycles.Value, (int)solutions[i]);
                tasks.Add(task);
            }
            return tasks;
        }
    }
}
