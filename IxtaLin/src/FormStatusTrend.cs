/*
 * Small window over the status strip that plots the recent history of one status value
 * (voltage, current or pressure) in a StatusTrend graph, oldest sample on the left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ClassLib_Utilities;

namespace IxtaLin
{
    public class FormStatusTrend : Form
    {
        private StatusTrend ctrlTrend;

        /// <summary>
        /// length is the number of samples in the history, which sets the X range.
        /// </summary>
        public FormStatusTrend(int length)
        {
            this.ctrlTrend = new StatusTrend();
            this.ctrlTrend.Dock = DockStyle.Fill;
            this.ctrlTrend.SetRange(length);
            this.Controls.Add(ctrlTrend);
            this.ClientSize = new Size(250, 140);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        public string ParamName
        {
            set { ctrlTrend.ParamName = value; this.Text = value; }
        }

        /// <summary>
        /// y is a ring buffer whose newest sample is at curIdx; it is plotted oldest first.
        /// </summary>
        public void Plot(double[] y, int curIdx)
        {
            int n = y.Length;
            double[] X = new double[n], Y = new double[n];
            for (int k = 0; k < n; k++)
            {
                X[k] = k;
                Y[k] = y[(curIdx + 1 + k) % n];
            }
            ctrlTrend.Plot(X, Y);
        }
    }
}
