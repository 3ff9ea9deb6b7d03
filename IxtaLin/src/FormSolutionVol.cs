/*
 * Solution levels: the volumes of gel 1, gel 2, conditioning solution and waste against their
 * bottle sizes, in mL. A bottle can be marked refilled (full) or the waste emptied, or a volume
 * typed in; OK saves the levels through C_Config.WriteVolumes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ClassLib_Utilities;

namespace IxtaLin
{
    public class FormSolutionVol : Form
    {
        private static readonly string[] names = { "Gel 1", "Gel 2", "Conditioning", "Waste" };
        /// <summary>
        /// Every per-bottle array here, including Sizes and the volume array, uses the order of
        /// names: gel 1, gel 2, conditioning, waste.
        /// </summary>
        private NumericUpDown[] numVol = new NumericUpDown[4];
        private Label[] labSize = new Label[4];
        private Button btnOK;
        private Button btnCancel;

        public FormSolutionVol()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sizes and volumes in C_Config are in microlitres; the dialog divides by 1000 to show
        /// millilitres.
        /// </summary>
        private static int[] Sizes()
        {
            return new int[] { C_Config.gel1Sz, C_Config.gel2Sz, C_Config.condSz, C_Config.wasteSz };
        }

        /// <summary>
        /// Loads the levels each time the dialog is shown, because callers show one instance
        /// repeatedly.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            int[] sz = Sizes();
            int[] vol = { C_Config.gel1Vol, C_Config.gel2Vol, C_Config.condVol, C_Config.wasteVol };
            for (int i = 0; i < 4; i++)
            {
                // Maximum is set before Value because a Value above Maximum would throw; e.g. a
                // 250000 uL bottle with 260000 uL stored shows 250.0 of 250 mL.
                numVol[i].Maximum = sz[i] / 1000m;
                numVol[i].Value = Math.Max(0, Math.Min(sz[i], vol[i])) / 1000m;
                labSize[i].Text = "of " + (sz[i] / 1000m).ToString("0.#") + " mL";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int[] v = new int[4];
            // With one decimal place the conversion is exact, e.g. 12.3 mL becomes 12300 uL.
            for (int i = 0; i < 4; i++) v[i] = (int)(numVol[i].Value * 1000);
            // The message is built before the assignments so the log records both the old and the
            // new levels.
            string msg = "Gel1: " + C_Config.gel1Vol + " to " + v[0] + ", Gel2: " + C_Config.gel2Vol + " to " + v[1]
                + ", Cond: " + C_Config.condVol + " to " + v[2] + ", Waste: " + C_Config.wasteVol + " to " + v[3] + " uL";
            C_Config.gel1Vol = v[0];
            C_Config.gel2Vol = v[1];
            C_Config.condVol = v[2];
            C_Config.wasteVol = v[3];
            C_Config.WriteVolumes();
            clsLog.EventLog("Solution Levels", msg);
        }

        /// <summary>
        /// The row loop copies i into n so each button handler changes its own row: the first three
        /// set the full bottle size, the waste row sets zero.
        /// </summary>
        private void InitializeComponent()
        {
            for (int i = 0; i < 4; i++)
            {
                int y = 14 + i * 30, n = i;
                Label lab = new Label { Text = names[i] + ":", Location = new Point(12, y + 3), Size = new Size(90, 20) };
                numVol[i] = new NumericUpDown { Location = new Point(104, y), Size = new Size(70, 20), DecimalPlaces = 1 };
                labSize[i] = new Label { Location = new Point(180, y + 3), Size = new Size(80, 20) };
                Button btn = new Button { Text = i < 3 ? "Refilled" : "Emptied", Location = new Point(264, y - 1), Size = new Size(75, 23) };
                btn.Click += delegate { numVol[n].Value = n < 3 ? numVol[n].Maximum : 0; };
                this.Controls.AddRange(new Control[] { lab, numVol[i], labSize[i], btn });
            }
            this.btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(183, 136), Size = new Size(75, 23) };
            this.btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(264, 136), Size = new Size(75, 23) };
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(352, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Solution Levels";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
