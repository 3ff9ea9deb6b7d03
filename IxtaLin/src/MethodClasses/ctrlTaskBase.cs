/*
 * Base of the method tasks. Each task is both the control that ctrlRunMethod shows while it runs
 * and the step itself: Run blocks on the worker thread until the step ends, polling the abort flag
 * that AbortTask sets, and leaves the hardware safe in any case. ErrorMsg is empty on success. The
 * parameters go through Exchange, which serves the method file, the copy and the display alike.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using ClassLib_HW;
using ClassLib_Utilities;
using RALMENEX.Utility.Files;

namespace IxtaLin.MethodClasses
{
    public class ctrlTaskBase : BasicControls
    {
        protected volatile bool abort = false;
        protected string errorMsg = string.Empty;
        private int timeSec = 0;
        private bool running = false, finished = false;
        private DateTime started;
        private Label labParams;
        private Label labStatus;

        public ctrlTaskBase()
        {
            labStatus = new Label() { Dock = DockStyle.Top, Height = 20 };
            labParams = new Label() { Dock = DockStyle.Fill };
            _panelBasicControl.Controls.Add(labParams);
            _panelBasicControl.Controls.Add(labStatus);
            labParams.BringToFront();
            Height = 70;
            TaskName = GetType().Name.Replace("ctrlTask", "").Replace("ctrl", "");
        }

        /// <summary>
        /// "" on success; the wording picks the automation error code (Pump, Press, Camera, Stage).
        /// </summary>
        public string ErrorMsg { get { return errorMsg; } }

        public string TaskName
        {
            get { return Header; }
            set { Header = value; }
        }

        /// <summary>
        /// Estimated seconds; a task may change it while it runs.
        /// </summary>
        public int TimeSec
        {
            get { return timeSec; }
            set { timeSec = value; ShowParams(); }
        }

        public int TimeSecRemaining
        {
            get
            {
                if (!running) return finished ? 0 : timeSec;
                int r = timeSec - (int)(DateTime.Now - started).TotalSeconds;
                return r > 0 ? r : 0;
            }
        }

        public int methodStep { get; set; }

        /// <summary>
        /// Live panel shown below the task while it runs; may be null.
        /// </summary>
        public BasicControls Snapin { get; set; }

        public void Run()
        {
            abort = false;
            errorMsg = string.Empty;
            started = DateTime.Now;
            running = true;
            ShowStatus("Running");
            try
            {
                DoRun();
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                clsLog.ErrorLog(TaskName, ex.Message);
            }
            finally
            {
                try { SafeState(); } catch { }
                running = false;
                finished = true;
            }
            ShowStatus(errorMsg.Length > 0 ? errorMsg : (abort ? "Aborted" : "Done"));
        }

        public virtual void AbortTask()
        {
            abort = true;
        }

        protected virtual void DoRun()
        {
            Wait(timeSec);
        }

        /// <summary>
        /// Leaves the hardware safe after the step, whether it ended, failed or was aborted.
        /// </summary>
        protected virtual void SafeState()
        {
        }

        /// <summary>
        /// Waits sec seconds from now unless aborted; each second calls tick. False when aborted.
        /// </summary>
        protected bool Wait(double sec, Action tick = null)
        {
            DateTime end = DateTime.Now.AddSeconds(sec);
            DateTime next = DateTime.Now;
            while (!abort && DateTime.Now < end)
            {
                if (tick != null && DateTime.Now >= next)
                {
                    tick();
                    next = next.AddSeconds(1);
                }
                Thread.Sleep(50);
            }
            return !abort;
        }

        protected void ShowStatus(string s)
        {
            SetText(labStatus, s);
        }

        /// <summary>
        /// Sets a label's text on the UI thread.
        /// </summary>
        private void SetText(Label l, string s)
        {
            try
            {
                if (IsHandleCreated && InvokeRequired)
                    BeginInvoke(new Action(() => l.Text = s));
                else if (!IsDisposed)
                    l.Text = s;
            }
            catch { }
        }

        /// <summary>
        /// Moves vol uL from port from to port to in syringe strokes at rate uL/s.
        /// </summary>
        protected void Transfer(int from, int to, double vol, int rate)
        {
            clsKloehnBase p = AppInfo.SyringePump;
            if (p == null)
                throw new Exception("Pump not connected");
            while (vol > 0 && !abort)
            {
                double v = Math.Min(vol, p.SyringeVol);
                Stroke(p, from, v, rate);
                Stroke(p, to, 0, rate);
                vol -= v;
            }
        }

        protected void Stroke(clsKloehnBase p, int port, double pos, int rate)
        {
            if (!p.SetFlowRate(rate) || !p.SetValvePos(port) || !p.SetSyringPos(pos))
                throw new Exception("Pump error, port " + port + " position " + pos);
            while (p.GetStatus() == KloehnStatus.Busy)
            {
                if (abort)
                {
                    p.Stop();
                    return;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// High voltage at kV for sec seconds unless aborted; SafeState must call HVOff.
        /// </summary>
        protected void HVRun(double kV, int sec)
        {
            clsHVBase hv = AppInfo.HvSupply;
            if (hv == null)
                throw new Exception("HV supply not connected");
            hv.SetVoltage(kV * 1000);
            hv.TurnOn();
            double v, i;
            Wait(sec, () =>
            {
                hv.ReadVoltage(out v);
                hv.ReadCurrent(out i);
                ShowStatus((v / 1000).ToString("0.00") + " kV, " + i.ToString("0.0") + " uA");
            });
        }

        protected static void HVOff()
        {
            if (AppInfo.HvSupply != null)
            {
                AppInfo.HvSupply.TurnOff();
                AppInfo.HvSupply.SetVoltage(0);
            }
        }

        /// <summary>
        /// Reservoir volume for the array: one of the four configured sizes.
        /// </summary>
        protected static int ReservoirVol()
        {
            int n = C_Config.numberOfCaps;
            return n == 96 ? C_Config._RsvVolume : n > 24 ? C_Config._RsvVol48 : n > 12 ? C_Config._RsvVol24 : C_Config._RsvVol12;
        }

        /// <summary>
        /// Passes each parameter through x as (key, current text) and takes back the result.
        /// </summary>
        protected virtual void Exchange(Func<string, string, string> x)
        {
            TaskName = x("TaskName", TaskName);
            methodStep = int.Parse(x("methodStep", methodStep.ToString()));
            timeSec = int.Parse(x("TimeSec", timeSec.ToString()));
        }

        protected static double Dbl(Func<string, string, string> x, string key, double v)
        {
            return double.Parse(x(key, v.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public void ReadParams(CIniFile ini, string section)
        {
            Exchange((k, v) => ini.IniReadStr(section, k, v));
            ShowParams();
        }

        public void WriteParams(CIniFile ini, string section)
        {
            Exchange((k, v) => { ini.IniWriteValue(section, k, v); return v; });
        }

        public virtual ctrlTaskBase Clone()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            Exchange((k, v) => { d[k] = v; return v; });
            ctrlTaskBase t = (ctrlTaskBase)Activator.CreateInstance(GetType());
            t.Exchange((k, v) => d.ContainsKey(k) ? d[k] : v);
            t.ShowParams();
            return t;
        }

        /// <summary>
        /// The parameters as "key = value" lines, without the name.
        /// </summary>
        public override string ToString()
        {
            string s = ((methodStepsSep)methodStep).ToString();
            Exchange((k, v) => { if (k != "TaskName" && k != "methodStep") s += ", " + k + " = " + v; return v; });
            return s;
        }

        protected void ShowParams()
        {
            if (labParams != null)
                SetText(labParams, ToString());
        }
    }

    /// <summary>
    /// Live readout under a running task: shows text from a callback twice a second.
    /// </summary>
    public class ctrlTaskSnapin : BasicControls
    {
        private Label labInfo = new Label() { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 12F) };
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 500 };

        public ctrlTaskSnapin(string header, Func<string> info)
        {
            Header = header;
            ControlCancel = false;
            ControlResize = false;
            _panelBasicControl.Controls.Add(labInfo);
            labInfo.BringToFront();
            timer.Tick += (s, e) => { try { labInfo.Text = info(); } catch { } };
        }

        public override void StartTimer()
        {
            timer.Start();
        }

        public override void StopTimer()
        {
            timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
