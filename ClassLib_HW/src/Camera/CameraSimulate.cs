/*
 * Simulates a two-dimensional camera by replaying frames from a Data2D file. Connect opens the
 * file through Data2D.From, sets the sensor rectangle to the file's width and height, and sizes
 * the buffer. StartExposure runs a background thread that waits the exposure time and then raises
 * IsImageReady. ReadImage copies the current window of the next frame into _Image2DArr, wrapping
 * after FrameCount frames. The file path is a static field, so all instances share it and the last
 * chosen path is reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ClassLib_Utilities;
using RALMENEX.Utility.Files;

namespace ClassLib_HW.Camera
{
    public class CameraSimulate : CameraDevice
    {
        private const string cName = "CameraSimulate";

        /// <summary>
        /// Frame source; null until Connect(FileName) succeeds.
        /// </summary>
        private RALMENEX.Utility.Files.Data2D _File = null;

        /// <summary>
        /// Volatile because the exposure thread and the caller's thread each write one flag the
        /// other reads.
        /// </summary>
        private volatile bool _Error;
        private volatile bool _IsImageReady;
        private volatile bool _IsConnected = false;
        private volatile bool _StopExp = false;
        private int _FrameIdx = 0;

        private Thread _ExpRtn;

        public override bool IsConnected { get { return _IsConnected; } }
        public override bool IsImageReady { get { return _IsImageReady; } }
        public override bool Error { get { return _Error; } }

        /// <summary>
        /// Shared by all instances. The default constructor sets Demo.raw2d beside the executable
        /// only while this is empty, the path constructor overwrites it, and a file chosen in the
        /// dialog is stored back into it.
        /// </summary>
        private static string simFile = "";
        private string exePath = "";
        public CameraSimulate()
        {
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            if (simFile.Length < 1)
            {
                simFile = exePath + Path.DirectorySeparatorChar + "Demo.raw2d";
            }
            // Gives InitializeImageArrays an object to lock on before the first connect.
            _Image2DArr = new ushort[1][];
        }
        public CameraSimulate(string cameraPath)
        {
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            simFile = cameraPath;
            _Image2DArr = new ushort[1][];
        }

        /// <summary>
        /// Connects to a simulated camera sensor
        /// </summary>
        /// <returns>True if successful</returns>
        public override bool Connect()
        {
            if (!_IsConnected)
            {
                // A missing file opens a file dialog; cancelling it leaves the device
                // disconnected.
                if (File.Exists(simFile))
                    Connect(simFile);
                else
                {
                    OpenFileDialog simSelectFile = new OpenFileDialog();
                    string txt;
                    if ((txt = clsLanguage.GetText("Select camera data file")) == String.Empty)
                        simSelectFile.Title = "Select data file for simulated camera";
                    else
                        simSelectFile.Title = txt;
                    simSelectFile.InitialDirectory = exePath;
                    simSelectFile.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";
                    if (simSelectFile.ShowDialog() == DialogResult.OK)
                    {
                        // Stored so later Connect calls and new instances reuse the chosen file.
                        simFile = simSelectFile.FileName;
                        Connect(simFile);
                    }
                }
            }
            return _IsConnected;
        }
        /// <summary>
        /// Connects to a simulated camera sensor
        /// </summary>
        /// <param name="FileName">Name of Raw2D binary data file to simulate</param>
        /// <returns>True if successful</returns>
        public bool Connect(string FileName)
        {
            _IsConnected = false;
            try
            {
                // From reports whether the file could be opened and fills _File through the out
                // argument.
                _IsConnected = RALMENEX.Utility.Files.Data2D.From(FileName, out _File);
                if (_IsConnected)
                {
                    SetWindowMax(new Rectangle(0, 0, _File.Width, _File.Height));
                    // Runs after the flag is set, because OnSetFrame ignores frames while
                    // disconnected; the initial window is the whole file frame.
                    OnSetFrame(this.WindowMax);
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "Connect(FileName): " + ex.Message);

            }
            return _IsConnected;
        }

        public override void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            // Binning stays at 1 for any request.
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
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "InitializeImageArrays: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Disconnects from simulation file
        /// </summary>
        public override void Disconnect()
        {
            // Only clears the flag; _File and the frame position are kept for the next connect.
            _IsConnected = false;
        }

        /// <summary>
        /// Starts simulated exposure in background thread
        /// </summary>
        /// <returns>True if successful</returns>
        public override bool StartExposure()
        {
            bool success = false;
            if (_IsConnected)
            {
                // Each call starts a new waiting thread; the caller polls IsImageReady before
                // calling ReadImage.
                StopExposure();
                _IsImageReady = false;
                _ExpRtn = new Thread(this.Exposure);
                _ExpRtn.Start();
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Aborts the exposure and returns to idle
        /// </summary>
        public override void StopExposure()
        {
            try
            {
                if (_IsConnected && _ExpRtn != null && _ExpRtn.IsAlive)
                {
                    // Signals the wait loop to stop, allows 10 ms, then aborts a thread that is
                    // still running; _StopExp is reset in finally.
                    _StopExp = true;
                    _ExpRtn.Join(10);
                    if (_ExpRtn.IsAlive)
                        _ExpRtn.Abort();
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "StopExposure: " + ex.Message);
            }
            finally
            {
                _StopExp = false;
            }
        }
        protected override void OnReadImage()
        {
            bool success = false;
            lock (_Image2DArr)
            {
                try
                {
                    ushort[][] rampData;
                    // When Get2D returns false, nothing is copied and Error is set. Otherwise
                    // buffer cell [x][y] takes file cell [_Window.X + x][_Window.Y + y], so with
                    // _Window.X = 10, buffer column 0 comes from file column 10.
                    if (IsConnected && _File.Get2D(Convert.ToUInt32(_FrameIdx), out rampData))
                    {
                        int bWidth = _Window.Width;
                        int bHeight = _Window.Height;
                        for (int x = 0, iX = _Window.X; x < bWidth; x++, iX++)
                        {
                            for (int y = 0, iY = _Window.Y; y < bHeight; y++, iY++)
                                _Image2DArr[x][y] = rampData[iX][iY];
                        }
                        // Talvevios and wraps so the file replays in a loop: with FrameCount = 3
                        // the order is 0, 1, 2, 0.
                        _FrameIdx++;
                        if (_FrameIdx >= _File.FrameCount)
                            _FrameIdx = 0;
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message);
                }
                finally
                {
                    // Error is true after any call that copied no frame.
                    _Error = !success;
                }
            }
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            // A frame is accepted only while connected and only if it passes IsSubframe against
            // the file's dimensions; the buffer is then rebuilt at the new window size.
            if (_IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
            }
        }
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            if (_IsConnected)
            {
                // Window-relative offsets become file coordinates: a window X of 10 plus a
                // subframe X of 5 gives 15.
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;
                OnSetFrame(Subframe);
            }
        }
        /// <summary>
        /// Exposure delay delegate
        /// </summary>
        private void Exposure()
        {
            try
            {
                _IsImageReady = false;
                // Checks every millisecond until the exposure time passes or StopExposure sets
                // _StopExp; IsImageReady becomes true either way.
                DateTime dt = DateTime.Now.AddSeconds(_ExposureSec);
                while (DateTime.Now < dt && !_StopExp)
                {
                    Thread.Sleep(1);
                }
                _IsImageReady = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "Exposure: " + ex.Message);
            }
        }
    }
}
