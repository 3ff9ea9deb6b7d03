/*
 * Live capillary alignment. The camera is connected through clsCameraConnect with the blue LED on,
 * and each Grab shows a full-frame image with the sub-window and the capillary columns drawn on
 * it. The user sets the sub-window and the first capillary column and spacing; Find looks for one
 * peak per capillary in the sub-window's column averages and takes them when the count matches.
 * Save writes the alignment file through clsOpticalAlignData and re-checks AppInfo.CheckAlignment.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClassLib_HW.Camera;

namespace IxtaLin
{
    public partial class FormCapillaryAlignment : Form
    {
        /// <summary>
        /// Peak columns from the last Find; null when the positions follow first and spacing.
        /// </summary>
        private int[] found;

        public FormCapillaryAlignment()
        {
            InitializeComponent();
        }

        private void FormCapillaryAlignment_Load(object sender, EventArgs e)
        {
            if (!clsCameraConnect.Instance.Connect())
            {
                labStatus.Text = "Camera not connected";
                btnGrab.Enabled = btnFind.Enabled = btnSave.Enabled = false;
                return;
            }
            Rectangle max = clsCameraConnect.Instance.Camera.WindowMax;
            numX.Maximum = numW.Maximum = numFirst.Maximum = max.Width;
            numY.Maximum = numH.Maximum = max.Height;
            clsOpticalAlignData oal = new clsOpticalAlignData(AppInfo.FS_Alignment);
            Rectangle r = CameraDevice.IsSubframe(max, oal._CameraSubWindow) && !oal._CameraSubWindow.IsEmpty ? oal._CameraSubWindow
                : new Rectangle(0, max.Height / 2 - 10, max.Width, 20);
            numX.Value = r.X; numY.Value = r.Y; numW.Value = r.Width; numH.Value = r.Height;
            int n = C_Config.numberOfCaps;
            numPitch.Value = Math.Max(1, (r.Width - 4) / Math.Max(1, n - 1));
            numFirst.Value = Math.Max(0, (r.Width - 1 - (int)numPitch.Value * (n - 1)) / 2);
            if (oal._CapPositions.Length == n) found = oal._CapPositions;
            if (AppInfo.LEDBlue != null) AppInfo.LEDBlue.TurnOn();
            Grab();
        }

        private Rectangle SubWindow()
        {
            return new Rectangle((int)numX.Value, (int)numY.Value, (int)numW.Value, (int)numH.Value);
        }

        /// <summary>
        /// Capillary columns inside the sub-window: the found peaks, or first plus i times spacing.
        /// </summary>
        private int[] Positions()
        {
            if (found != null) return found;
            return Enumerable.Range(0, C_Config.numberOfCaps).Select(i => (int)numFirst.Value + i * (int)numPitch.Value).ToArray();
        }

        /// <summary>
        /// Exposes one full frame and shows it.
        /// </summary>
        private void Grab()
        {
            CameraDevice cam = clsCameraConnect.Instance.Camera;
            try
            {
                cam.SetFrame(cam.WindowMax);
                if (!cam.StartExposure()) throw new Exception("Camera exposure failed");
                DateTime limit = DateTime.Now.AddSeconds(cam.ExposureSec + 10);
                while (!cam.IsImageReady)
                {
                    if (DateTime.Now > limit) throw new Exception("Camera timeout");
                    Thread.Sleep(10);
                }
                cam.ReadImage();
                picImage.Image = cam.GetImage(0, 255, false);
                labStatus.Text = "Image " + DateTime.Now.ToLongTimeString();
            }
            catch (Exception ex)
            {
                labStatus.Text = ex.Message;
            }
        }

        private void btnGrab_Click(object sender, EventArgs e)
        {
            Grab();
        }

        /// <summary>
        /// Takes the local maxima of the smoothed column averages that rise above the middle of
        /// their range; exactly one per capillary replaces the positions.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            double[] avg = clsCameraConnect.Instance.Camera.GetAvgOfColmns(SubWindow());
            if (avg == null || avg.Length < 3)
            {
                labStatus.Text = "No image in the sub-window";
                return;
            }
            double[] p = new double[avg.Length];
            for (int i = 0; i < avg.Length; i++)
                p[i] = (avg[Math.Max(0, i - 1)] + avg[i] + avg[Math.Min(avg.Length - 1, i + 1)]) / 3;
            double mid = (p.Max() + p.Min()) / 2;
            int[] peaks = Enumerable.Range(1, p.Length - 2).Where(i => p[i] > mid && p[i] >= p[i - 1] && p[i] > p[i + 1]).ToArray();
            if (peaks.Length == C_Config.numberOfCaps)
            {
                found = peaks;
                labStatus.Text = "Found " + peaks.Length + " capillaries";
            }
            else
                labStatus.Text = "Found " + peaks.Length + " peaks for " + C_Config.numberOfCaps + " capillaries; set first and spacing";
            picImage.Invalidate();
        }

        private void Layout_Changed(object sender, EventArgs e)
        {
            found = null;
            picImage.Invalidate();
        }

        private void picImage_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = SubWindow();
            e.Graphics.DrawRectangle(Pens.Yellow, r);
            foreach (int x in Positions())
                e.Graphics.DrawLine(Pens.Red, r.X + x, r.Y, r.X + x, r.Bottom);
        }

        /// <summary>
        /// Writes the alignment file when its data are sane and re-checks it against the camera.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            clsOpticalAlignData oal = new clsOpticalAlignData(AppInfo.FS_Alignment);
            oal._CameraSubWindow = SubWindow();
            oal._CapPositions = Positions();
            if (!oal.SanityCheck())
            {
                labStatus.Text = "Each capillary needs a column inside the sub-window, increasing from left to right";
                return;
            }
            oal.Write(AppInfo.FS_Alignment);
            labStatus.Text = AppInfo.CheckAlignment() ? "Alignment saved" : "Alignment saved, but it does not fit the camera";
        }

        private void FormCapillaryAlignment_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (AppInfo.LEDBlue != null) AppInfo.LEDBlue.TurnOff();
            clsCameraConnect.Instance.Disconnect();
        }
    }
}
