/*
 * Runs the camera through the sxUSBcam calls. Connect opens the device, sizes the window from the
 * sensor dimensions and binning, allocates buffers and starts a high-priority thread that runs
 * until done is set. While running is set, the thread latches and reads exposures back to back and
 * averages ExpPerImage of them into one of two buffers. It then flags that buffer in gotOne and
 * moves to the other. OnReadImage waits for the buffer at currImage, copies it into the
 * column-indexed _Image2DArr, records bright and dark levels, then clears the flag and flips
 * currImage.
 */
using System;
using System.Threading;
using ClassLib_Utilities;

using Application = System.Windows.Forms.Application;

namespace ClassLib_HW.Camera
{
    public class CameraStarlight : CameraDevice
    {
        private const string cName = "CameraStarlight";

        /// <summary>
        /// Connected exactly while sxHandle is nonzero; the thread zeroes it after repeated failed
        /// reads, which makes this false.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                return sxHandle != IntPtr.Zero;
            }
        }

        /// <summary>
        /// True when either buffer holds a finished frame that OnReadImage has not yet copied.
        /// </summary>
        public override bool IsImageReady
        {
            get
            {
                return gotOne[0] || gotOne[1];
            }
        }

        private bool _Error;
        /// <summary>
        /// Set at the end of every OnReadImage: true when no frame arrived within one second or the
        /// copy threw.
        /// </summary>
        public override bool Error
        {
            get
            {
                return _Error;
            }
        }

        /// <summary>
        /// Held while buffers are reallocated, while StartExposure clears the sensor and while the
        /// thread latches and reads, so those steps never overlap.
        /// </summary>
        private Object lockCamera = new Object();
        private Object myLock = new Object();
        /// <summary>
        /// Ends the thread's do-while loop when set; Connect clears it just before starting the
        /// thread.
        /// </summary>
        private bool done;
        private Thread Cnct;
        /// <summary>
        /// Set by StartExposure and cleared by StopExposure and Disconnect; the thread only begins
        /// a frame while it is set.
        /// </summary>
        private bool running;
        IntPtr sxHandle=IntPtr.Zero;
        ushort iModel;
        const Byte TotalBuffers = 2;
        /// <summary>
        /// Index, 0 or 1, of the buffer OnReadImage reads next; it flips after each read so reads
        /// follow the thread's alternation.
        /// </summary>
        Byte currImage;
        /// <summary>
        /// Two frame buffers of _Window.Width * _Window.Height values in row order, filled by the
        /// thread and read by OnReadImage.
        /// </summary>
        ushort[][] pixels = new ushort[TotalBuffers][];
        /// <summary>
        /// gotOne[i] is set by the thread when buffer i holds a finished average, and cleared when
        /// OnReadImage copies it or the buffers are reallocated.
        /// </summary>
        bool[] gotOne = new bool[TotalBuffers];
        /// <summary>
        /// Binning factors that turn window coordinates, which are in binned pixels, back into
        /// sensor pixels for sxLatchPixels.
        /// </summary>
        ushort rbinX, rbinY;
        sxUSBcam.t_sxccd_params pa;
        ClassLib_Utilities.clsTxtLog myLog;
        /// <summary>
        /// Time the current exposure began; the thread waits until start plus ExposureMilliSec
        /// before reading.
        /// </summary>
        DateTime start;


        public CameraStarlight()
        {
        }

        /// <summary>
        /// Setting done lets the thread loop end.
        /// </summary>
        ~CameraStarlight()
        {
            done = true;
        }

        /// <summary>
        /// Returns true when sxOpen returned nonzero. Example: a sensor 1392 wide with _binX 2
        /// gives a window 696 wide. The thread starts whether or not the open succeeded; without a
        /// handle it idles in 5 ms sleeps.
        /// </summary>
        public override bool Connect()
        {
            int RetVal = 0;

            try
            {
                done = true;
                if (Cnct != null && Cnct.IsAlive)
                    Cnct.Join();
                if (IsConnected)
                    sxUSBcam.sxClose(sxHandle);
                sxHandle = IntPtr.Zero;

                // Exceptions in this block are only logged, so the thread below still starts.
                RetVal = sxUSBcam.sxOpen(ref sxHandle);
                if (RetVal != 0)
                {
                    iModel = sxUSBcam.sxGetCameraModel(sxHandle);
                    sxUSBcam.sxGetCameraParams(sxHandle, 0, ref pa);
                    _Window = new System.Drawing.Rectangle(0, 0, pa.width / _binX, pa.height / _binY);
                    rbinX = _binX;
                    rbinY = _binY;

                    // default Window is full size
                    SetWindowMax(_Window);

                    //Initialize _ImageArr
                    _Image2DArr = new ushort[_Window.Width][];
                    // _Image2DArr must be non-null before this call because InitializeImageArrays
                    // locks on it.
                    InitializeImageArrays();
                }
            }
            catch (Exception E)
            {
                clsLog.ErrorLog(cName, "Connect Error: " + E.Message);
            }

            Cnct = new Thread(threadFunc);
            Cnct.IsBackground = true;
            Cnct.Priority = System.Threading.ThreadPriority.Highest;
            // running starts false so the thread waits for StartExposure; done is cleared only now
            // so the new loop keeps going.
            running = false;
            done = false;
            start = DateTime.Now;
            Cnct.Start();
            return (RetVal != 0);
        }

        /// <summary>
        /// Clearing running and setting done stop the thread once its current frame ends; the
        /// handle is closed only when one is open.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                running = false;
                done = true;
                lock (lockCamera)
                {
                    if (IsConnected)
                    {
                        sxUSBcam.sxClose(sxHandle);
                        sxHandle = IntPtr.Zero;
                    }
                }
                return;
            }
            catch (Exception E)
            {
                clsLog.ErrorLog(cName, "Disconnect Error: " + E.Message);
                return;
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// Reallocates the display array and both frame buffers for the current _Window size and
        /// clears both ready flags, so no frame of the old size is handed out. Example: a 100 x 80
        /// window gives 100 columns of 80 values and buffers of 8000 values.
        /// </summary>
        protected virtual void InitializeImageArrays()
        {
            // The lock is taken on the array object present on entry, the same one OnReadImage
            // locks while copying.
            lock (_Image2DArr)
            {
                try
                {
                    //Initialize _ImageArr
                    ushort[][] arr = new ushort[_Window.Width][];
                    for (int x = 0; x < _Window.Width; x++)
                    {
                        arr[x] = new ushort[_Window.Height];
                    }
                    _Image2DArr = arr;
                }
                catch (Exception E)
                {
                    done = true;
                    clsLog.ErrorLog(cName, "Initialize _Image2DArr: " + E.Message);
                }
            }

            lock (lockCamera)
            {
                try
                { 
                    for (Byte i = 0; i < TotalBuffers; i++)
                    {
                        pixels[i] = new ushort[_Window.Width * _Window.Height];
                        gotOne[i] = false;
                    }
                }
                catch (Exception E)
                {
                    clsLog.ErrorLog(cName, "Initialize pixel array: " + E.Message);
                }
            }
        }

        /// <summary>
        /// Clears the sensor and restarts the timer only on the change from stopped to running; a
        /// repeat call while running just returns true. Returns false when not connected.
        /// </summary>
        public override bool StartExposure()
        {
            bool RetVal = false;
            lock (lockCamera)
            { 
                try
                {
                    if (IsConnected)
                    {
                        if (!running)
                        {
                            sxUSBcam.sxClearPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH, 0);
                            start = DateTime.Now;
                            running = true;
                        }

                        RetVal = running;
                    }
                }
                catch (Exception E)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + E.Message);
                }
            }

            return RetVal;
        }

        public override void StopExposure()
        {
            // The thread finishes the frame it is averaging, then idles.
            running = false;
        }

        //Overridden
        protected override void OnReadImage()
        {
            // These slots keep the six largest and six smallest values seen, in order, so maxPix
            // and minPix end up as the sixth brightest and sixth darkest and up to five extreme
            // pixels at each end don't set them.
            ushort[] maxTest = { 0, 0, 0, 0, 0, 0 };
            ushort[] minTest = { 65535, 65535, 65535, 65535, 65535, 65535 };
            bool RetVal = false;

            lock (_Image2DArr)
            {
                try
                {
                    DateTime PatienceLevel = System.DateTime.Now;
                    // wait till currImage is ready
                    while (!gotOne[currImage])
                    { 
                        // Pumps Windows Forms messages for up to one second while waiting; if the
                        // other buffer is ready first, it switches to that one.
                        Application.DoEvents();
                        // wait 1s, if nothing kick to other image
                        if (PatienceLevel.AddMilliseconds(1000) <= System.DateTime.Now)
                            break;
                        else if (gotOne[currImage ^ 1])
                            currImage ^= 1;
                    }

                    // If nothing arrived, RetVal stays false and Error becomes true.
                    if (gotOne[currImage])
                    {
                        int width = _Window.Width;
                        int height = _Window.Height;
                        int limit = 0;
                        maxPix = 0;
                        minPix = 65535;
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < width; x++)
                            {
                                // The buffer holds rows width values long; example: width 640, x
                                // 3, y 2 gives index 1283.
                                limit = width * y + x;
                                _Image2DArr[x][y] = pixels[currImage][limit];
                                ushort t1 = _Image2DArr[x][y];
                                ushort t2 = _Image2DArr[x][y];
                                // Insertion pass: a value larger than slot j takes it, and the
                                // displaced value moves on to later slots. Example: maxTest
                                // {9,7,5,0,0,0} and t1 8 give {9,8,7,5,0,0}. With fewer than six
                                // pixels maxPix stays 0 and minPix 65535.
                                for (int j = 0; j < 6; j++)
                                {
                                    if (maxTest[j] < t1)
                                    {
                                        ushort temp = maxTest[j];
                                        maxTest[j] = t1;
                                        t1 = temp;
                                    }
                                    if (minTest[j] > t2)
                                    {
                                        ushort temp = minTest[j];
                                        minTest[j] = t2;
                                        t2 = temp;
                                    }
                                }
                            }
                        }
                        maxPix = maxTest[5];
                        minPix = minTest[5];
                        // Releases this buffer to the thread and points currImage at the other
                        // buffer.
                        gotOne[currImage] = false;
                        currImage ^= 1;
                        RetVal = true;
                    }
                }
                catch (Exception E)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + E.Message);
                }
                finally
                {
                    _Error = !RetVal;
                }
            }
        }

        /// <summary>
        /// Takes the frame only when connected and IsSubframe(WindowMax, Frame) returns true;
        /// otherwise the window stays as it is.
        /// </summary>
        protected override void OnSetFrame(System.Drawing.Rectangle Frame)
        {
            if (IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
            }
        }
        /// <summary>
        /// Subframe coordinates are relative to the current window; example: window at (100, 50)
        /// and subframe at (10, 20) give a frame at (110, 70).
        /// </summary>
        protected override void OnSetSubframe(System.Drawing.Rectangle Subframe)
        {
            if (IsConnected)
            {
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;
                OnSetFrame(Subframe);
            }
        }

        /// <summary>
        /// Each pass that finds running, a handle and a free buffer builds one frame. A first latch
        /// and read starts the timing. Then each of ExpPerImage rounds waits out the exposure,
        /// latches and reads the next one into the buffer, and adds it to longPixels. The sum
        /// divided by expCount becomes the frame. An uncaught exception ends the thread.
        /// </summary>
        private void threadFunc()
        {
            int retries = 0;
            int errorCount = 0;
            int expCount;
            ushort wdt,wht,wX,wY;
            DateTime rTime;
            int timeDiff;
            Byte nextImage = 0;
            long rval = 0;
            string comments = "", newLine = "";

            try
            { 
                do 
                {
                    errorCount = 0;
                    if (running && IsConnected && !gotOne[nextImage]) 
                    {
                        rTime = DateTime.Now;

                        //use this instead of pixels to average
                        uint[] longPixels = new uint[pixels[nextImage].Length];
                        // uint sums hold at least 65537 full-scale values, so they cannot overflow
                        // for realistic exposure counts.
                        System.Array.Clear(longPixels,0,pixels[nextImage].Length);

                        // Calculate resulution from binX and binY
                        wht = (ushort)(_Window.Height * rbinY);
                        // Example: a 696-wide window with rbinX 2 latches 1392 sensor columns.
                        wdt = (ushort)(_Window.Width * rbinX);
                        wX = (ushort)(_Window.X * rbinX);
                        wY = (ushort)(_Window.Y * rbinY);
                        ulong arraySize = (ulong)(_Window.Height * _Window.Width);
                        comments = "";

                        // take first image
                        expCount = ExpPerImage;
                        sxUSBcam.sxLatchPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, wX, wY, wdt, wht, _binX, _binY);
                        start = DateTime.Now;
                        // This first read is not added to the sum; it only starts the timing for
                        // the first round.
                        rval = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[nextImage], arraySize);

                        // average images together based on the exposure time over the threshhold
                        for (int lp = 0; lp < ExpPerImage && IsConnected; lp++) 
                        {
                            // wait till exposure time is over
                            DateTime ExposeUntil = start.AddMilliseconds(ExposureMilliSec);
                            // sleep till were close then tighten timing loop
                            while (ExposeUntil > System.DateTime.Now)
                            {
                                // Sleeps in 1 ms steps while more than 20 ms remain, then spins
                                // until the deadline for tighter timing.
                                if ((ExposeUntil - System.DateTime.Now).TotalMilliseconds > 20)
                                    Thread.Sleep(1);
                            }
                                
                            // A window change reallocates the buffer, so a length mismatch means
                            // the CCD coordinates must be recomputed for the next latch.
                            if (arraySize != (ulong)pixels[nextImage].Length)
                            {
                                wht = (ushort)(_Window.Height * rbinY);
                                wdt = (ushort)(_Window.Width * rbinX);
                                wX = (ushort)(_Window.X * rbinX);
                                wY = (ushort)(_Window.Y * rbinY);
                                arraySize = (ulong)(_Window.Height * _Window.Width);
                            }

                            // log results
                            timeDiff = (int)(DateTime.Now - start).TotalMilliseconds;

                            lock (lockCamera)
                            {
                                // shoot next exposure while processing the one captured above
                                try
                                { 
                                    // Resetting start before the latch times the exposure that
                                    // this latch begins.
                                    start = DateTime.Now;
                                    if ((ulong)pixels[nextImage].Length == arraySize)
                                    {
                                        sxUSBcam.sxLatchPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, wX, wY, wdt, wht, _binX, _binY);
                                        rval = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[nextImage], arraySize);
                                    }
                                    newLine = "rval=" + rval + ", len = " + arraySize;
                                }
                                catch(Exception E)
                                {
                                    clsLog.ErrorLog(cName, "sxUSBcam: "+E.Message);
                                }
                            }
                            
                            // A result whose low byte is zero counts as a failed read. The fifth
                            // in a row zeroes the handle, which ends this loop through
                            // IsConnected.
                            if ((byte)(rval & 0x00FF) == 0)
                            {
                                newLine = "Error rval=" + System.Convert.ToString(rval, 16);
                                if (retries >= 4)
                                {
                                    lock (lockCamera)
                                    {
                                        if (IsConnected)
                                            sxUSBcam.sxClose(sxHandle);
                                        sxHandle = IntPtr.Zero;
                                    }
                                }
                                else
                                    retries++;
                            }
                            else
                                retries = 0;

                            // comments collects each round's elapsed time for the log line.
                            comments = comments + ", " + timeDiff.ToString();

                            // add to image if timed properly
                            try
                            { 
                                // A round that ran more than 1 ms past ExposureMilliSec is left
                                // out and the divisor shrinks; decrements stop at 2, after which
                                // late rounds are added anyway. Example: ExpPerImage 4,
                                // ExposureMilliSec 100, one round at 103 ms: three rounds summed,
                                // divided by 3.
                                if (timeDiff > ExposureMilliSec+1 && expCount > 2)
                                {
                                    expCount--;
                                    errorCount++;
                                }
                                else
                                {
                                    for (int i = 0; i < pixels[nextImage].Length && i<longPixels.Length; i++)
                                        longPixels[i] += pixels[nextImage][i];
                                }
                            }
                            catch
                            { }
                                
                            Thread.Sleep(1);

                        }
                        
                        //compute average
                        for (int i = 0; i < pixels[nextImage].Length && i < longPixels.Length; i++)
                            pixels[nextImage][i] = (ushort)(longPixels[i] / (ulong)expCount);
                        
                        // Total time for the whole frame, logged with the per-round times and the
                        // count of rounds left out.
                        timeDiff = (int)(DateTime.Now - rTime).TotalMilliseconds;
                        if (timeLog != null)
                        {
                            timeLog.Log(timeDiff + "ms" + comments + ", " + errorCount + "vLong exp.");
                            if (newLine.Length>0)
                            {
                                timeLog.Log(newLine);
                                newLine = "";
                            }
                        }

                        // Publishes the frame and switches buffers; the next pass fills that
                        // buffer only after OnReadImage has cleared its flag.
                        gotOne[nextImage] = true;
                        nextImage ^= 1;
                        Thread.Sleep(1);
                    }
                    else
                    {
                        // Idle poll while stopped, disconnected or waiting for the reader.
                        Thread.Sleep(5);
                    }
                }
                while(!done);
            }
            catch (Exception E)
            {
                // Any exception escaping the loop ends the thread for good.
                done = true;
                clsLog.ErrorLog(cName, "Thread Error: " + E.Message);
            }

        }


    }

}
