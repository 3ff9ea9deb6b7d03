/*
 * Simulates a one-row photodiode array by replaying frames from a raw data file whose
 * RawInfo.RawData is indexed [frame, pixel]. Connect locates the file, sets the sensor rectangle
 * to PixelsPerFrame × 1 and sizes the buffer. StartExposure runs a background thread that only
 * waits the exposure time and then raises IsImageReady. The caller then calls ReadImage, whose
 * OnReadImage copies the next frame into row 0 of _Image2DArr. After the last frame it wraps back
 * to the first, so the file plays in a loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public class CameraSimPDA : CameraDevice
    {
        private const string cName = "CameraSimPDA";
        private clsRALMENEXRawFile rawFile = null;

        /// <summary>
        /// Volatile because the exposure thread writes _IsImageReady and reads _StopExp while the
        /// caller's thread does the opposite.
        /// </summary>
        private volatile bool _Error;
        private volatile bool _IsImageReady;
        private volatile bool _IsConnected = false;
        private volatile bool _StopExp = false;
        /// <summary>
        /// Index of the next frame to replay; neither Disconnect nor Connect resets it.
        /// </summary>
        private int _FrameIdx = 0;

        private Thread _ExpRtn;

        public override bool IsConnected { get { return _IsConnected; } }
        public override bool IsImageReady { get { return _IsImageReady; } }
        public override bool Error { get { return _Error; } }

        /// <summary>
        /// Statndard empty constructor
        /// </summary>
        public CameraSimPDA()
        {
            // One-element placeholder so InitializeImageArrays has an object to lock on before the
            // first connect replaces it.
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
                // Looks first for Demo.raw beside the executable and falls back to a file dialog.
                // Cancelling the dialog leaves the device disconnected.
                string exePath = Path.GetDirectoryName(Application.ExecutablePath);
                string simFile = exePath + Path.DirectorySeparatorChar + "Demo.raw";
                if (File.Exists(simFile))
                    Connect(simFile);
                else
                {
                    OpenFileDialog simSelectFile = new OpenFileDialog();
                    string txt;
                    // An empty translation falls back to the built-in English title.
                    if ((txt = clsLanguage.GetText("Select camera data file")) == String.Empty)
                        simSelectFile.Title = "Select data file for simulated camera";
                    else
                        simSelectFile.Title = txt;
                    simSelectFile.InitialDirectory = exePath;
                    simSelectFile.Filter = "Raw data file (*.raw)|*.raw|All Files (*.*)|*.*";
                    if (simSelectFile.ShowDialog() == DialogResult.OK)
                        Connect(simSelectFile.FileName);
                }
            }
            return _IsConnected;
        }
        /// <summary>
        /// Connects to a simulated camera sensor
        /// </summary>
        /// <param name="FileName">Name of Raw binary data file to simulate</param>
        /// <returns>True if successful</returns>
        public bool Connect(string FileName)
        {
            // Cleared first, so a missing file or an exception leaves the device disconnected.
            _IsConnected = false;
            try
            {
                if (File.Exists(FileName))
                {
                    rawFile = new clsRALMENEXRawFile(FileName);
                    _IsConnected = (rawFile != null);
                    // The flag must already be true here because OnSetFrame ignores frames while
                    // disconnected. This call sizes the buffer to the whole row.
                    if (_IsConnected)
                    {
                        SetWindowMax(new Rectangle(0, 0, rawFile.RawInfo.PixelsPerFrame, 1));
                        OnSetFrame(this.WindowMax);
                    }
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
            // Binning is forced to 1 regardless of the request.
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
            // Only clears the flag; a running exposure thread continues until its time is up.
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
                // Each call starts a new thread, and the exposure waits there while the caller
                // polls IsImageReady.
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
                    // Asks the thread to leave its wait loop, allows it 10 ms, then aborts it if
                    // it is still alive.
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
                // Reset in finally so the next exposure is not cancelled immediately.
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
                    if (IsConnected)
                    {
                        // Copies the buffer's width of pixels, starting at _Window.X, into row 0.
                        // The frame index wraps to 0 after the last frame, so with 3 frames the
                        // order is 0, 1, 2, 0. An index already past the end is reset to 0 and the
                        // call reports an error.
                        if (_FrameIdx < rawFile.RawInfo.RawData.GetLength(0))
                        {
                            int bWidth = _Image2DArr.Length;
                            for (int i = 0, idx = _Window.X; i < bWidth; i++, idx++)
                                _Image2DArr[i][0] = rawFile.RawInfo.RawData[_FrameIdx, idx];
                            _FrameIdx++;
                            if (_FrameIdx >= rawFile.RawInfo.RawData.GetLength(0))
                                _FrameIdx = 0;
                            success = true;
                        }
                        else
                            _FrameIdx = 0;
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message);
                }
                finally
                {
                    // Error is true after any call that did not copy a frame.
                    _Error = !success;
                }
            }
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            // The frame must pass IsSubframe against the file's row; the buffer is then rebuilt at
            // the new size.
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
                // Shifts the subframe from window-relative to sensor coordinates before applying
                // it.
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
                // Polls every millisecond until the exposure time passes or StopExposure sets
                // _StopExp, so 0.5 s takes roughly 500 passes. IsImageReady is set in both cases.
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
