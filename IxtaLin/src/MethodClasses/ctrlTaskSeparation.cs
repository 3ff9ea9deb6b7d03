/*
 * Task that runs the separation and acquires its data. It writes the run's raw file header and
 * sample sheet, turns the high voltage on at SepKV, and until TimeSec has passed exposes the
 * camera's alignment sub-window and appends each frame's column averages to the raw file. The HV
 * is switched off at the end in any case.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;

using ClassLib_HW;
using ClassLib_HW.Camera;
using ClassLib_Utilities;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskSeparation : ctrlTaskBase
    {
        /// <summary>
        /// Read by the snapin's callback on the UI timer while DoRun counts frames on the worker
        /// thread.
        /// </summary>
        private int frames = 0;
        private CameraDevice cam;

        public double SepKV { get; set; } = 8;
        /// <summary>
        /// Seconds the HV has been on; the HV checks wait for hv_CheckTime.
        /// </summary>
        public int TimeSecRunning { get; private set; }

        public ctrlTaskSeparation()
        {
            TaskName = "Separation";
            TimeSec = 300;
            Snapin = new ctrlTaskSnapin("Separation", () => "Frames: " + frames + "\nHV: " + (AppInfo.HvSupply == null ? "-" :
                (AppInfo.HvSupply.LastVRead / 1000).ToString("0.00") + " kV, " + AppInfo.HvSupply.LastCurrent.ToString("0.0") + " uA"));
        }

        protected override void DoRun()
        {
            // An empty DataName means the run has no results folder.
            if (RunInfo.DataName.Length == 0)
                throw new Exception("No results folder for the separation");
            clsCameraConnect cc = clsCameraConnect.Instance;
            if (!cc.Connect())
                throw new Exception("Camera not connected");
            cam = cc.Camera;
            clsOpticalAlignData oal = new clsOpticalAlignData(AppInfo.FS_Alignment);
            // The full window is set first so that the sub-window from the alignment applies to
            // the whole sensor. w is then relative to the active window, hence its origin at 0, 0.
            cam.SetFrame(cam.WindowMax);
            if (!oal._CameraSubWindow.IsEmpty)
                cam.SetSubframe(oal._CameraSubWindow);
            Rectangle w = new Rectangle(0, 0, cam.Window.Width, cam.Window.Height);

            // Capillary columns from the alignment, or spread evenly when it has none for this array.
            int n = C_Config.numberOfCaps;
            ushort[] caps = new ushort[n];
            for (int i = 0; i < n; i++)
                caps[i] = (ushort)(oal._CapPositions.Length == n ? oal._CapPositions[i] : (2 * i + 1) * w.Width / (2 * n));

            Directory.CreateDirectory(RunInfo.Datapath);
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile();
            RawFileInfo ri = raw.RawInfo;
            ri.DeviceID = C_Config._DeviceName;
            ri.devSerialNumber = C_Config._DeviceName;
            ri.Created = DateTime.Now;
            // Takes the frame rate from the exposure time. An exposure of 0.2 s gives 5, and any
            // exposure above 2 s rounds to 0, which Max raises to 1.
            ri.FrameRate = (ushort)Math.Max(1, Math.Round(1 / Math.Max(0.001, cam.ExposureSec)));
            ri.PrerunTime = (ushort)(RunInfo.PrerunTimeMin * 60);
            ri.PreRunVoltage = RunInfo.PrerunKV * 1000;
            ri.InjTime = (ushort)RunInfo.InjTimeSec;
            ri.InjectionVoltage = RunInfo.InjKV * 1000;
            ri.SepVoltage = SepKV * 1000;
            ri.RunTime = (ushort)TimeSec;
            ri.StagePos = (ushort)RunInfo.SelPos;
            ri.PixelsPerFrame = (ushort)w.Width;
            ri.Num_Colors = 1;
            ri.Cap_Array_SN = C_Config.CapSN;
            ri.Cap_Array_Runs = (ushort)clsCapTracker.GetRunCount(C_Config.CapSN);
            ri.initCapPoss = caps;
            // A separate copy, so that a later change to the relocated positions leaves the
            // initial positions as they were.
            ri.relocatedCapPos = (ushort[])caps.Clone();
            raw.RawInfo = ri;
            // The header and the sample sheet are written before the HV check. If the HV supply is
            // missing, the files exist with no frames in them.
            raw.WriteHeader(FileMode.Create, RunInfo.DataName + "raw");
            RunInfo.WriteSampleFile(RunInfo.DataName + "txt");

            clsHVBase hv = AppInfo.HvSupply;
            if (hv == null)
                throw new Exception("HV supply not connected");
            hv.SetVoltage(SepKV * 1000);
            hv.TurnOn();
            DateTime start = DateTime.Now;
            // TimeSecRunning is updated on every pass, before each exposure. The loop ends once
            // the whole seconds elapsed reach TimeSec.
            while (!abort && (TimeSecRunning = (int)(DateTime.Now - start).TotalSeconds) < TimeSec)
            {
                if (!cam.StartExposure())
                    throw new Exception("Camera exposure failed");
                // Allows the exposure time plus 10 s for the image to become ready.
                DateTime limit = DateTime.Now.AddSeconds(cam.ExposureSec + 10);
                while (!cam.IsImageReady && !abort)
                {
                    if (DateTime.Now > limit)
                        throw new Exception("Camera timeout");
                    Thread.Sleep(10);
                }
                // An abort during the wait drops the pending image unwritten.
                if (abort) break;
                cam.ReadImage();
                double[] avg = cam.GetAvgOfColmns(w);
                if (cam.Error || avg == null)
                    throw new Exception("Camera read error");
                ushort[] f = new ushort[avg.Length];
                for (int i = 0; i < avg.Length; i++)
                    f[i] = (ushort)Math.Max(0, Math.Min(65535, avg[i]));
                raw.WriteFrame(f);
                frames++;
            }
            // The capillary array's run count rises only for a run that finished. An abort or an
            // exception skips it.
            if (!abort)
                clsCapTracker.IncrementRunCount(C_Config.CapSN);
        }

        protected override void SafeState()
        {
            // cam is still null if the camera never connected.
            HVOff();
            if (cam != null) cam.StopExposure();
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            // Only SepKV is stored beyond the base parameters; frames and cam exist only while the
            // task runs.
            SepKV = Dbl(x, "SepKV", SepKV);
        }
    }
}
