/*
 * Runs the same double-buffered exposure pipeline as the non-rotating driver, with a rotation
 * chosen by rotateImage. When rotateImage is above zero, Connect swaps the sensor's width and
 * height and the bin factors. GetCCDWindow maps the window back to sensor coordinates, and
 * OnReadImage reads the buffer transposed so _Image2DArr holds the turned image. The thread runs
 * an inner loop that produces frames back to back while running and leaves it only when the window
 * size changes, so longPixels can be reallocated. The la string records the last step reached and
 * appears in error log lines.
 */
using System;
using System.Threading;
using ClassLib_Utilities;
using Application = System.Windows.Forms.Application;

namespace ClassLib_HW.Camera
{
    public class CameraStarlight2 : CameraDevice
    {
        private const string cName = "CameraStarlight";

        /// <summary>
        /// Connected while sxHandle is nonzero; the thread zeroes it after repeated failed reads.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                return (sxHandle != IntPtr.Zero);
            }
        }

        /// <summary>
        /// True if either buffer holds an averaged frame not yet copied out.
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
        /// Whether the last OnReadImage failed to copy a frame.
        /// </summary>
        public override bool Error
        {
            get
            {
                return _Error;
            }
        }

        /// <summary>
        /// Serializes buffer reallocation with the thread's first read of a frame and with its
        /// averaging step.
        /// </summary>
        private Object lockCamera = new Object();
        private Object myLock = new Object();
        /// <summary>
        /// Ends the thread's outer loop once set.
        /// </summary>
        private bool done;
        private Thread Cnct;
        /// <summary>
        /// Gates both the thread's outer test and its inner frame loop.
        /// </summary>
        private bool running;
        IntPtr sxHandle = IntPtr.Zero;
        ushort iModel;
        const Byte TotalBuffers = 2;
        /// <summary>
        /// Index of the buffer OnReadImage reads next.
        /// </summary>
        Byte currImage;
        /// <summary>
        /// Two frame buffers of Width * Height values in the order the sensor delivers them, which
        /// is transposed relative to the window when rotating.
        /// </summary>
        ushort[][] pixels = new ushort[TotalBuffers][];
        bool[] gotOne = new bool[TotalBuffers];
        /// <summary>
        /// Window-axis bin factors; with rotation they are _binY and _binX swapped, so rbinX scales
        /// window width into sensor rows.
        /// </summary>
        ushort rbinX, rbinY;
        sxUSBcam.t_sxccd_params pa;
        DateTime start;


        public CameraStarlight2()
        {
        }

        ~CameraStarlight2()
        {
            // Setting done lets the thread's outer loop end.
            done = true;
        }

        /// <summary>
        /// Example: sensor 1392 x 1040, _binX 2, _binY 1, rotateImage 1 gives a 1040 x 696 window
        /// with rbinX 1 and rbinY 2. Returns true when sxOpen returned nonzero. The thread starts
        /// regardless and polls every 50 ms until a handle exists and running is set.
        /// </summary>
        public override bool Connect()
        {
            int RetVal = 0;

            if (Cnct != null && Cnct.IsAlive)
            {
                running = false;
                done = true;
                Cnct.Join();
            }
            done = false;
            try
            {
                if (IsConnected)
                    sxUSBcam.sxClose(sxHandle);
                sxHandle = IntPtr.Zero;

                RetVal = sxUSBcam.sxOpen(ref sxHandle);
                if (RetVal != 0)
                {
                    iModel = sxUSBcam.sxGetCameraModel(sxHandle);
                    sxUSBcam.sxGetCameraParams(sxHandle, 0, ref pa);

                    if (rotateImage > 0)
                    {
                        _Window = new System.Drawing.Rectangle(0, 0, pa.height / _binY, pa.width / _binX);
                        rbinX = _binY;
                        rbinY = _binX;
                    }
                    else
                    {
                        _Window = new System.Drawing.Rectangle(0, 0, pa.width / _binX, pa.height / _binY);
                        rbinX = _binX;
                        rbinY = _binY;
                    }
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

            Cnct = new System.Threading.Thread(threadFunc);
            Cnct.IsBackground = true;
            Cnct.Priority = System.Threading.ThreadPriority.Highest;
            running = false;
            start = System.DateTime.Now;
            Cnct.Start();
            return RetVal != 0;
        }

        /// <summary>
        /// Clearing running stops the inner frame loop once its current frame ends, the open handle
        /// is closed, and the final done ends the outer loop.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                running = false;
                done = true;
                if (Cnct != null)
                    Cnct.Join();
                if (IsConnected)
                {
                    sxUSBcam.sxClose(sxHandle);
                    sxHandle = IntPtr.Zero;
                }
                done = true;
            }
            catch (Exception E)
            {
                clsLog.ErrorLog(cName, "Disconnect Error: " + E.Message);
            }
        }


        /// <summary>
        /// Reallocates the display array and both buffers for the current _Window and clears both
        /// flags. The thread notices the new size when the buffer length or longPixels no longer
        /// matches arraySize.
        /// </summary>
        protected virtual void InitializeImageArrays()
        {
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
                    clsLog.ErrorLog(cName, "Initialize _Image2DArr: " + E.Message);
                }
            }

            lock (lockCamera)
            {

                try
                {
                    for (byte i = 0; i < TotalBuffers; i++)
                    {
                        pixels[i] = new ushort[_Window.Width * _Window.Height];
                        gotOne[i] = false;
                    }
                }
                catch (Exception E)
                {
                    clsLog.ErrorLog(cName, "Initialize pixels: " + E.Message);
                }
            }
        }

        /// <summary>
        /// Only while connected: clears the sensor when not already running, then restarts start
        /// and sets running.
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
                            sxUSBcam.sxClearPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH , 0);
                        start = System.DateTime.Now;
                        running = true;
                        RetVal = true;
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
            running = false;
        }

        //Overridden
        protected override void OnReadImage()
        {
            // These six-slot lists track the six largest and smallest values, so maxPix and minPix
            // become the sixth of each and up to five extreme pixels at each end don't set them.
            // Fewer than six pixels leave 0 and 65535.
            ushort[] maxTest = { 0, 0, 0, 0, 0, 0 };
            ushort[] minTest = { 65535, 65535, 65535, 65535, 65535, 65535 };
            bool RetVal = false;

            lock (_Image2DArr)
            {
                try
                {
                    DateTime PatienceLevel = System.DateTime.Now;
                    // wait till currImage is_ready
                    while (!gotOne[currImage])
                    {
                        // Pumps Windows Forms messages for up to one second, switching to the
                        // other buffer if it becomes ready first.
                        Application.DoEvents();
                        // wait 1s, if nothing kick to other image
                        if (PatienceLevel.AddMilliseconds(1000) <= System.DateTime.Now)
                            break;
                        else if (gotOne[currImage ^ 1])
                            currImage ^= 1;
                    }

                    lock (myLock)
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
                                // Rotations 1 and 2 read the buffer as rows height values long,
                                // turned one way or the other. Example with width 3 and height 2,
                                // at x 0 and y 0: rotation 1 reads index (3-0-1)*2+0 = 4, rotation
                                // 2 reads 2*1-1 = 1, and no rotation reads 0.
                                if (rotateImage == 1)
                                    limit = (width - x - 1) * height + y;
                                else if (rotateImage == 2)
                                    limit = (height * (x + 1) - (y + 1));
                                else
                                    limit = width * y + x;
                                _Image2DArr[x][y] = pixels[currImage][limit];
                                ushort t1 = _Image2DArr[x][y];
                                ushort t2 = _Image2DArr[x][y];
                                // Sorted insertion: a value beating slot j takes it, and the
                                // displaced value moves on to later slots.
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
                        // Hands the buffer back to the thread and points currImage at the other
                        // one.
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
        /// Takes the frame only when connected and IsSubframe(WindowMax, Frame) returns true.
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
        /// Subframe offsets are relative to the current window; example: window at (100, 50) plus
        /// subframe at (10, 20) gives a frame at (110, 70).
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
        /// Outer loop waits for running, a handle and a free buffer. It then takes a first read
        /// under the lock, sizes longPixels and enters the inner loop, which averages ExpPerImage
        /// reads per frame until running clears or the window size changes. Any uncaught exception
        /// ends the thread, logged with the last la step.
        /// </summary>
        private void threadFunc()
        {
            int retries = 0;
            int errorCount = 0;
            int expCount;
            ushort wdt, wht, wX, wY;
            DateTime startTime, until;
            int timeDiff;
            Byte nextImage = 0;
            long rval = 0;
            string comments = "";
            uint[] longPixels = null;
            ulong arraySize = (ulong)(_Window.Height * _Window.Width); 
            string la="0";

            // Sets the CCD coordinates once before the loop so they hold values even before the
            // first frame.
            GetCCDWindow(out wht, out wdt, out wX, out wY);

            try
            {
                do
                {
                    if (running && IsConnected && !gotOne[nextImage])
                    {
                        // Locked so the buffers cannot be reallocated between reading the size and
                        // the first read; that read is not summed, it only starts the timing.
                        lock (lockCamera)
                        {
                            try
                            {
                                la = "1";
                                GetCCDWindow(out wht, out wdt, out wX, out wY);
                                la = "2";
                                arraySize = (ulong)(_Window.Height * _Window.Width);
                                if ((ulong)pixels[nextImage].Length == arraySize)
                                {
                                    sxUSBcam.sxLatchPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, wX, wY, wdt, wht, _binX, _binY);
                                    start = System.DateTime.Now;
                                    rval = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[nextImage], arraySize);
                                }
                            }
                            catch (Exception E)
                            {
                                clsLog.ErrorLog(cName, "sxUSBcam Error1: " + E.Message);
                            }
                            //use this instead of pixels to average

                            longPixels = new uint[arraySize];
                        }

                        // Produces frames back to back without returning to the outer test.
                        while (running)
                        {
                            // A mismatch means the window changed and longPixels has the old size;
                            // breaking out lets the outer loop reallocate it under the lock.
                            if (longPixels == null || longPixels.Length!=(int)arraySize)
                                break;

                            la = "3";
                            startTime = System.DateTime.Now;
                            comments = "";
                            errorCount = 0;

                            expCount = ExpPerImage;
                            // Each frame starts from a zeroed sum and a full divisor.
                            System.Array.Clear(longPixels, 0, (int)arraySize);

                            la = "4";
                            // Each round waits for the exposure, latches and reads the next one
                            // into the buffer, and adds it to the sum.
                            for (int lp = 0; lp < ExpPerImage; lp++)
                            {
                                // wait till exposure time is over
                                until = start.AddMilliseconds(ExposureMilliSec);
                                // sleep till were close then tighten timing loop
                                while (until > System.DateTime.Now)
                                {
                                    // Sleeps in 1 ms steps while more than 20 ms remain, then
                                    // spins until the deadline.
                                    if ((until - System.DateTime.Now).TotalMilliseconds > 20)
                                        Thread.Sleep(1);
                                }

                                la = "5";
                                // log results
                                timeDiff = (int)(System.DateTime.Now - start).TotalMilliseconds;

                                try
                                {
                                    lock (lockCamera)
                                    {
                                        if ((ulong)pixels[nextImage].Length == arraySize)
                                        {
                                            sxUSBcam.sxLatchPixels(sxHandle, (int)SX_READ_FLAGS.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, wX, wY, wdt, wht, _binX, _binY);
                                            // start is set right after the latch, so the next wait is
                                            // timed from this latch.
                                            start = System.DateTime.Now;
                                            rval = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[nextImage], arraySize);
                                        }
                                    }
                                }
                                catch (Exception E)
                                {
                                    clsLog.ErrorLog(cName, "sxUSBcam Error2: " + E.Message);
                                }

                                la = "6";
                                // A reallocated buffer means the window changed, so the CCD
                                // coordinates and read length are recomputed.
                                if (arraySize != (ulong)pixels[nextImage].Length)
                                {
                                    GetCCDWindow(out wht, out wdt, out wX, out wY);
                                    arraySize = (ulong)(_Window.Height * _Window.Width);
                                }

                                la = "7";
                                // A read whose low byte is zero counts as a failure; the fifth in
                                // a row zeroes sxHandle, making IsConnected false.
                                if ((byte)(rval & 0x00FF) == 0)
                                {
                                    if (retries >= 4)
                                    {
                                        sxUSBcam.sxClose(sxHandle);
                                        sxHandle = IntPtr.Zero;
                                    }
                                    else
                                        retries++;
                                }
                                else
                                    retries = 0;

                                comments = comments + ", " + timeDiff.ToString();

                                la = "8";
                                // add to image if timed properly
                                try
                                { 
                                    // Rounds more than 1 ms late are left out and the divisor
                                    // drops, stopping at 2. Example: ExpPerImage 5,
                                    // ExposureMilliSec 200, two rounds at 204 ms: three rounds
                                    // summed, divided by 3.
                                    if (timeDiff > ExposureMilliSec + 1 && expCount > 2)
                                    {
                                        expCount--;
                                        errorCount++;
                                    }
                                    else
                                    {
                                        for (int i = 0; i < pixels[nextImage].Length && i < longPixels.Length; i++)
                                            longPixels[i] += pixels[nextImage][i];
                                    }
                                }
                                catch (Exception E)
                                {
                                    clsLog.ErrorLog(cName, "TLock1, Loc(" + la + "): "+E.Message);
                                }

                                la = "9";
                                Thread.Sleep(1);

                            }

                            // Averaging is done under the lock so the buffer cannot be replaced in
                            // the middle of the division.
                            lock(lockCamera)
                            { 
                                //compute average
                                try
                                {
                                    for (int i = 0; i < pixels[nextImage].Length && i < longPixels.Length; i++)
                                        pixels[nextImage][i] = (ushort)(longPixels[i] / (ulong)expCount);
                                    la = "10";
                                }
                                catch { }
                            }

                            timeDiff = (int)(System.DateTime.Now - startTime).TotalMilliseconds;
                            if (timeLog != null)
                                timeLog.Log(timeDiff.ToString() + "ms" + comments + ", " + errorCount.ToString() + "vLong exp.");
                            // Publishes the frame and switches buffers. The inner loop overwrites
                            // the next buffer whether or not its frame was read, and clearing its
                            // flag keeps OnReadImage from taking it while it fills.
                            lock (myLock)
                            {
                                gotOne[nextImage] = true;
                                nextImage ^= 1;
                                gotOne[nextImage] = false;
                            }
                            la = "11";
                            Thread.Sleep(1);
                        }
                        Thread.Sleep(1);
                    }
                    else
                    {
                        // Idle poll while stopped, disconnected or waiting for the reader.
                        Thread.Sleep(50);
                    }
                } while (!done);
            }
            catch (Exception E)
            {
                // Any exception escaping the loop ends the thread; la names the step reached.
                clsLog.ErrorLog(cName, "Thread, Loc(" + la + "): " + E.Message);
            }
        }
        /// <summary>
        /// Maps the window to sensor coordinates. With rotation, window width becomes sensor height
        /// and window height sensor width. Rotation 1 counts sensor Y from the far end of the
        /// window's X range; rotation 2 counts sensor X from the far end of its Y range. Example:
        /// rotation 1, WindowMax.Width 1040, window X 100 and width 200, rbinX 1 gives wY = (1040 -
        /// 300) * 1 = 740.
        /// </summary>
        private void GetCCDWindow(out ushort wht, out ushort wdt, out ushort wX, out ushort wY)
        {
            if (rotateImage > 0)
            {
                wht = (ushort)(_Window.Width * rbinX);
                wdt = (ushort)(_Window.Height * rbinY);
                if (rotateImage == 1)
                {
                    wY = (ushort)((WindowMax.Width - (_Window.X + _Window.Width)) * rbinX);
                    wX = (ushort)(_Window.Y * rbinY);
                }
                else
                {
                    wY = (ushort)(_Window.X * rbinX);
                    wX = (ushort)((WindowMax.Height - (_Window.Y + _Window.Height)) * rbinY);
                }
            }
            else
            {
                wht = (ushort)(_Window.Height * rbinY);
                wdt = (ushort)(_Window.Width * rbinX);
                wX = (ushort)(_Window.X * rbinX);
                wY = (ushort)(_Window.Y * rbinY);
            }
        }



    }
}
