/*
 * Drives a one-row, 1024-pixel photodiode array through a DAQmx card. A counter task generates two
 * pulse trains, one at a fixed rate and one at the frame rate, while an analog task takes 1024
 * samples per frame on an external clock. The constructor builds both tasks and the buffers,
 * Connect only raises the connected flag, and StartExposure starts the pulses and the first
 * asynchronous read. Each completed read runs PDACallback, which hands the result to OnReadImage
 * through _asyncRes and an AutoResetEvent. OnReadImage converts the voltages to counts in row 0 of
 * _Image2DArr, and PDACallback then starts the next read, so frames keep arriving until the flag
 * is cleared.
 */
using System;
using System.Drawing;
using System.Threading;
using ClassLib_Utilities;

using NationalInstruments;
using NationalInstruments.DAQmx;

namespace ClassLib_HW.Camera
{
    public class CameraHamamutusuC5964 : CameraDevice
    {
        private const string cName = "CameraHamamutusuC5964";
        public readonly int ArraySize = 1024;
        /// <summary>
        /// Voltage limits given to the analog channel when it is created; changing them afterwards
        /// does not alter the task already built.
        /// </summary>
        private double PDAVoltageMin = 0.0;
        private double PDAVoltageMax = 10.0;

        private string msg = "";
        private FormAlert form = new FormAlert();

        /// <summary>
        /// Static, so every instance shares one counter task, one analog task and one reader, and
        /// constructing another instance replaces them.
        /// </summary>
        private static Task myAnalogTask;
        private static Task myCounterTask;
        private static AnalogMultiChannelReader reader;
        AnalogWaveform<double>[] wfdata;

        /// <summary>
        /// Frame rate in Hz. It sets the frequency of the ctr1 pulse channel and the read timeout
        /// in OnReadImage.
        /// </summary>
        private double _FPS = 2.0;
        private DateTime _LastTime = DateTime.Now;

        private bool _Connected;
        protected bool _Error;
        private bool _imgReady;
        public override bool IsConnected { get { return _Connected; } }
        public override bool IsImageReady { get { return _imgReady; } }
        public override bool Error { get { return _Error; } }

        protected double[] _Image1DArr = null;

        private object _LockObject = new object();
        private IAsyncResult _asyncRes;
        /// <summary>
        /// Static event that links PDACallback, which sets it after storing _asyncRes, to
        /// OnReadImage, which waits on it before ending the read.
        /// </summary>
        private static System.Threading.AutoResetEvent SyncObjectforGetData = new System.Threading.AutoResetEvent(false);

        public virtual double FramesPerSec
        {
            get { return _FPS; }
            set
            {
                // The new rate reaches the hardware through SetFPS, which needs the counter task
                // created by InitializeTasks.
                _FPS = value;
                SetFPS();
            }
        }

        public CameraHamamutusuC5964(double fps)
            : base(new Rectangle(0, 0, 1024, 1))
        {
            // Gives InitializeImageArrays an object to lock on; it is replaced there.
            _Image2DArr = new ushort[_Window.Width][];
            _FPS = fps;

            // Order matters: the tasks must exist before SetFPS writes to the counter channel.
            InitializeTasks();
            InitializeImageArrays();
            SetFPS();


        }
        public override void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            // Binning is fixed at 1 for this device, whatever is requested.
            BinX = 1;
            BinY = 1;
        }
        protected virtual void InitializeImageArrays()
        {
            lock (_Image2DArr)
            {
                try
                {
                    ushort[][] arr = new ushort[_Window.Width][];
                    for (int i = 0; i < _Window.Width; i++)
                        arr[i] = new ushort[_Window.Height];
                    _Image2DArr = arr;
                    // Flat buffer sized to the window; OnReadImage later replaces it with the raw
                    // waveform array.
                    _Image1DArr = new double[_Window.Width * _Window.Height];
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "InitializeImageArrays Error: " + ex.Message);
                }
            }
        }

        private void InitializeTasks()
        {
            try
            {
                if (myCounterTask != null)
                    myCounterTask.Dispose();
                if (myAnalogTask != null)
                    myAnalogTask.Dispose();
                myAnalogTask = null;
                reader = null;

                // Create Task for PDA(MLP1L2-2M CMOS)'s COClock, StartScan and MapyClock
                myCounterTask = new Task();
                COPulseIdleState mInitialState = COPulseIdleState.Low;
                // ctr0 runs at 375000 Hz with 50% duty. ctr1 runs at the frame rate with a duty
                // cycle of _FPS × 0.001, for example 0.002 at 2 fps; SetFPS keeps both ctr1 values
                // in step.
                myCounterTask.COChannels.CreatePulseChannelFrequency("Dev1/ctr0", "counter1-masterclock",
                COPulseFrequencyUnits.Hertz, mInitialState,
                0.0, 375000, 0.5);

                myCounterTask.COChannels.CreatePulseChannelFrequency("Dev1/ctr1", "counter0-startscan",
                    COPulseFrequencyUnits.Hertz, mInitialState,
                    0.0, _FPS, _FPS * 0.001);

                // Continuous generation: the pulses run until Disconnect stops the task.
                myCounterTask.Timing.ConfigureImplicit(SampleQuantityMode.ContinuousSamples, 10240);

                // Create Task for getting PDAvalue
                myAnalogTask = new Task();
                myAnalogTask.AIChannels.CreateVoltageChannel("Dev1/ai0", "", AITerminalConfiguration.Differential,
                    PDAVoltageMin, PDAVoltageMax, AIVoltageUnits.Volts);
                // Finite acquisition of 1024 samples per read, clocked by rising edges on PFI7.
                myAnalogTask.Timing.ConfigureSampleClock("/Dev1/PFI7", 60000, SampleClockActiveEdge.Rising, SampleQuantityMode.FiniteSamples, ArraySize);

                // Verify makes DAQmx check the configuration now, so errors surface inside this
                // catch rather than at the first read.
                myAnalogTask.Control(TaskAction.Verify);
                reader = new AnalogMultiChannelReader(myAnalogTask.Stream);
                reader.SynchronizeCallbacks = true;

            }
            catch (NationalInstruments.DAQmx.DaqException ex)
            {
                // The alert shows the message with its line breaks; the log receives it flattened
                // to one line.
                msg = ".\n" + ex.Message;
                form.ShowAlert(msg, "PDA DAQ Connect Error");
                msg = msg.Replace("\n", ", ");
                clsLog.ErrorLog("PDA DAQ Connect Error", msg);

                if (myAnalogTask != null)
                    myAnalogTask.Dispose();
                myAnalogTask = null;
                if (myCounterTask != null)
                    myCounterTask.Dispose();
                myCounterTask = null;
                reader = null;
            }
        }

        /// <summary>
        /// Connects to Photo Diode Array.
        /// </summary>
        /// <returns>True if connected is sucsess</returns>
        public override bool Connect()
        {

            try
            {
                // The DAQ tasks already exist from the constructor, so connecting only sets the
                // flag, when they were built, checked by StartExposure, OnReadImage, PDACallback
                // and the frame setters.
                _Connected = reader != null;

            }
            catch (NationalInstruments.DAQmx.DaqException ex)
            {
                msg = ".\n" + ex.Message;
                form.ShowAlert(msg, "PDA DAQ Connect Error");
                msg = msg.Replace("\n", ", ");
                clsLog.ErrorLog("PDA DAQ Connect Error", msg);

                myAnalogTask.Dispose();
                _Connected = false;
            }

            return _Connected;

        }
        public override void Disconnect()
        {
            try
            {
                if (IsConnected)
                {
                    // Clearing the flag first stops PDACallback from restarting the read loop.
                    // Exceptions from stopping the tasks are logged.
                    _Connected = false;
                    try
                    {
                        myAnalogTask.Stop();
                    }
                    finally
                    {
                        myCounterTask.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "Disconnect Error: " + ex.Message);
            }
        }

        public override bool StartExposure()
        {
            bool succ = false;
            try
            {
                if (IsConnected)
                {
                    _imgReady = false;
                    myCounterTask.Start();
                    // Starts the first asynchronous read; PDACallback restarts it each time, so
                    // one call keeps frames coming.
                    reader.BeginReadWaveform(-1, new AsyncCallback(PDACallback), null);
                    _LastTime = DateTime.Now;
                    succ = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message);
            }
            return succ;
        }

        public override void StopExposure()
        {
            try
            {
                if (IsConnected)
                {
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "StopExposure Error: " + ex.Message);
            }
        }

        protected override void OnReadImage()
        {
            bool succ = false;
            try
            {
                if (_Connected)
                {
                    // Waits one frame period plus 100 ms, which is 600 ms at 2 fps. A timeout
                    // leaves the buffer unchanged and sets Error.
                    int timeOuter = Convert.ToInt32((1 / _FPS) * 1000 + 100);
                    if (SyncObjectforGetData.WaitOne(timeOuter))
                    {
                        // Ends the read whose handle PDACallback stored just before it set the
                        // event.
                        SyncObjectforGetData.Reset();
                        wfdata = reader.EndReadWaveform(_asyncRes);
                        _Image1DArr = wfdata[0].GetRawData();

                        ushort[] _array = new ushort[_Image1DArr.Length];
                        for (int i = 0; i < _Image1DArr.Length; i++)
                        {
                            // Negative voltages become 0, and other samples are multiplied by
                            // 6553.6, so 2.5 becomes 16384.
                            if (_Image1DArr[i] < 0)
                            {
                                _array[i] = 0;
                            }
                            else
                            {
                                _array[i] = Convert.ToUInt16(Math.Min((_Image1DArr[i]) * 6553.6, ushort.MaxValue));

                            }

                            // Only the first _Image2DArr.Length samples reach row 0 of the buffer.
                            if (i < _Image2DArr.Length)
                                _Image2DArr[i][0] = _array[i];
                        }
                        succ = true;
                    }
                }
                else
                {
                    clsLog.ErrorLog(cName, "PDA has not been initialized.");
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "OnReadImage Error: " + ex.Message);
            }
            finally
            {
                // Error reflects the last read: a timeout, a disconnected device or an exception
                // all set it.
                _Error = !succ;
            }
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            // A frame is accepted only while connected and only if it passes IsSubframe against
            // the sensor rectangle. The buffers are then reallocated, which discards the previous
            // frame.
            if (IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
            }
        }
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            if (IsConnected)
            {
                // Subframe coordinates are relative to the current window: with _Window.X = 100, a
                // subframe at X = 20 becomes X = 120 on the sensor.
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;
                OnSetFrame(Subframe);
            }
        }
        private void PDACallback(IAsyncResult ar)
        {
            try
            {
                if (_Connected)
                {
                    // Logs the milliseconds since the previous read was started.
                    if (timeLog != null)
                        timeLog.Log((DateTime.Now - _LastTime).TotalMilliseconds.ToString());

                    // _asyncRes must be assigned before Set, because OnReadImage, reached through
                    // ReadImage below, ends the read through it. The event is already set at that
                    // point, so its wait returns at once.
                    _asyncRes = ar;
                    SyncObjectforGetData.Set();

                    ReadImage();
                    _imgReady = true;
                    reader.BeginReadWaveform(-1, new AsyncCallback(PDACallback), null);
                    _LastTime = DateTime.Now;
                }
            }
            catch (NationalInstruments.DAQmx.DaqException ex)
            {
                clsLog.ErrorLog(cName, "PDA DAQ Data Callback Error: " + ex.Message);
            }
        }
        private void SetFPS()
        {
            if (reader == null)
                return;
            // Frequency and duty cycle are written together so the duty stays at _FPS × 0.001.
            myCounterTask.COChannels["counter0-startscan"].PulseFrequency = _FPS;
            myCounterTask.COChannels["counter0-startscan"].PulseDutyCycle = _FPS * 0.001;
        }
    }
}
