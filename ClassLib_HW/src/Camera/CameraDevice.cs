/*
 * Holds the state and helpers shared by all camera devices: the full sensor rectangle, the current
 * readout window, exposure time, binning factors and a frame buffer _Image2DArr indexed
 * [column][row]. Subclasses fill that buffer in OnReadImage and reshape it in OnSetFrame and
 * OnSetSubframe. Callers use SetFrame or SetSubframe, which run the hook and then raise
 * CameraWindowChanged, and ReadImage, which runs OnReadImage and then raises
 * DataReceivedFromCamera. The buffer can be turned into a bitmap, scaled doubles, a copied
 * sub-region or per-column averages. These readers lock on the buffer, and minPix and maxPix are
 * shared scaling state set up by whichever reader runs first. Failures in the helpers are passed
 * to clsLog.ErrorLog, and the caller gets null or whatever was built before the failure.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Abstract class for all camera device classes.
    /// </summary>
    public abstract class CameraDevice
    {
        /// <summary>
        /// Source name passed to clsLog.ErrorLog by IsSubframe and the buffer helpers below; each
        /// subclass declares its own.
        /// </summary>
        private const string cName = "CameraDevice";

        /// <summary>
        /// Returns True is camera is connected.
        /// </summary>
        public abstract bool IsConnected { get; }
        /// <summary>
        /// Returns True is image is ready.
        /// </summary>
        public abstract bool IsImageReady { get; }
        /// <summary>
        /// Returns True is error occurred.
        /// </summary>
        public abstract bool Error { get; }

        /// <summary>
        /// Full sensor rectangle, empty until a constructor or SetWindowMax sets it. It is the
        /// bound for GetBaseFrame.
        /// </summary>
        private Rectangle _WindowMax = Rectangle.Empty;
        /// <summary>
        /// minPix starts above maxPix, which defaults to 0, so the first GetImage or GetData call
        /// sees an invalid range and replaces it. GetImage substitutes 0..65535 and GetData
        /// substitutes 0..255. Unless a subclass changes these fields, whichever of the two runs
        /// first fixes the range both use from then on.
        /// </summary>
        protected ushort minPix = 65535;
        protected ushort maxPix;
        protected double _ExposureSec = 1; //in seconds
        protected ushort _binX = 1; //Ratio for horizontal binning
        protected ushort _binY = 1; //Ratio for vertical binning
        protected int rotateImage = 0;
        /// <summary>
        /// Frame buffer indexed [column][row]: its length is the width and each inner array is one
        /// column. Subclasses replace the whole array when the window changes, and the readers lock
        /// on the instance they find.
        /// </summary>
        protected ushort[][] _Image2DArr;
        private short expPerImage = 5; // number of consecutive exposures

        protected double[,] dImageData;

        /// <summary>
        /// Current readout rectangle in sensor pixels. GetInnerFrame clips against it, and
        /// subclasses size _Image2DArr from its Width and Height, so its size is the bound for the
        /// IsSubframe checks in GetData and GetAvgOfColmns.
        /// </summary>
        protected Rectangle _Window;

        /// <summary>
        /// Optional timing log that stays null until SetLogFile receives a non-empty path;
        /// subclasses test it for null before writing.
        /// </summary>
        protected clsTxtLog timeLog;

        /// <summary>
        /// Constructor
        /// </summary>
        protected CameraDevice()
        {
            // Both rectangles stay empty here, so a subclass using this constructor must call
            // SetWindowMax and set a frame before the window helpers give meaningful results.
            _WindowMax = Rectangle.Empty;
            _Window = Rectangle.Empty;
        }
        public void SetLogFile(string path)
        {
            // An empty path clears the log instead of opening one.
            if (path != String.Empty)
                timeLog = new clsTxtLog(path);
            else
                timeLog = null;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="WindowMax">Size of window in pixels</param>
        protected CameraDevice(Rectangle WindowMax)
        {
            // The readout window starts as the whole sensor.
            _WindowMax = WindowMax;
            _Window = WindowMax;
        }

        /// <summary>
        /// Sets maximum frame dimensions
        /// </summary>
        /// <param name="WindowMax">Maximum window size</param>
        protected void SetWindowMax(Rectangle WindowMax)
        {
            _WindowMax = WindowMax;
        }

        /// <summary>
        /// Sets the frame dimensions that will be read from the camera sensor, align the center of the frame to the center of the image sensor.
        /// </summary>
        /// <param name="Frame">Frame dimensions that will be read from the camera sensor</param>
        /// <remarks>Frame is in unbinned pixels, align the center of the frame to the center of the image sensor.</remarks>
        public void SetFrame(Rectangle Frame)
        {
            // The hook runs first, and the event is raised whether or not the hook accepted the
            // frame, so listeners should read Window to see the outcome.
            OnSetFrame(Frame);
            if (CameraWindowChanged != null)
                CameraWindowChanged(this, new EventArgs());
        }
        /// <summary>
        /// Sets the frame dimensions that will be read from the camera sensor, starting at the center of the current frame.
        /// </summary>
        /// <param name="Frame">Frame dimensions that will be read from the camera sensor</param>
        /// <remarks>Frame is in unbinned pixels, starting at the center of the current read frame.</remarks>
        public void SetSubframe(Rectangle Frame)
        {
            // Same order as SetFrame: the hook first, then CameraWindowChanged.
            OnSetSubframe(Frame);
            if (CameraWindowChanged != null)
                CameraWindowChanged(this, new EventArgs());
        }
        /// <summary>
        /// Set binning
        /// </summary>
        /// <param name="cam_binX">number of bins in X</param>
        /// <param name="cam_binY">number of bins in Y</param>
        public virtual void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            // Only stores the two factors; the subclasses here override this to keep both at 1.
            BinX = cam_binX;
            BinY = cam_binY;
        }

        /// <summary>
        /// Returns linear rectangle that describes the position of a subframe within the base frame.
        /// </summary>
        /// <param name="Subframe">Sub-frame rectangle</param>
        /// <returns>Position of a subframe within the base frame.</returns>
        /// <remarks>Operates on binned pixels</remarks>
        public virtual Rectangle GetBaseFrame(Rectangle Subframe)
        {
            // Converts a rectangle relative to the current window into sensor coordinates, clipped
            // to WindowMax. Example with _Window.X = 100 on a 1024-wide sensor: Subframe X = -150
            // and Width = 200 give base X = -50, so the width shrinks by 50 to 150 and X becomes
            // 0. Subframe X = 850 and Width = 200 give X = 950, and the width is cut to 1024 - 950
            // = 74.
            Rectangle baseFrame = new Rectangle();
            baseFrame.X = _Window.X + Subframe.X;
            if (baseFrame.X < 0)
            {
                // The part left of the sensor edge is removed from the width before X is clamped
                // to 0. Subframe is a struct copy, so the caller's rectangle is unchanged.
                Subframe.Width += baseFrame.X;
                baseFrame.X = 0;
            }
            else if (baseFrame.X >= _WindowMax.Width)
                baseFrame.X = _WindowMax.Width - 1;
            baseFrame.Y = _Window.Y + Subframe.Y;
            if (baseFrame.Y < 0)
            {
                Subframe.Height += baseFrame.Y;
                baseFrame.Y = 0;
            }
            else if (baseFrame.Y >= _WindowMax.Height)
                baseFrame.Y = _WindowMax.Height - 1;
            // Negative widths, which the left-edge correction can produce, become 0. Widths
            // running past the sensor edge are cut to what remains from X.
            baseFrame.Width = Subframe.Width;
            if (baseFrame.Width < 0)
                baseFrame.Width = 0;
            else if (baseFrame.Width > _WindowMax.Width - baseFrame.X)
                baseFrame.Width = _WindowMax.Width - baseFrame.X;
            // Height is clipped the same way against the sensor height.
            baseFrame.Height = Subframe.Height;
            if (baseFrame.Height < 0)
                baseFrame.Height = 0;
            else if (baseFrame.Height > _WindowMax.Height - baseFrame.Y)
                baseFrame.Height = _WindowMax.Height - baseFrame.Y;
            return baseFrame;
        }
        /// <summary>
        /// Returns linear rectangle that describes the position of a base frame within the subframe.
        /// </summary>
        /// <param name="Baseframe">Base frame rectangle</param>
        /// <returns>Position of a subframeframe within the base frame.</returns>
        /// <remarks>Operates on binned pixels</remarks>
        public virtual Rectangle GetInnerFrame(Rectangle Baseframe)
        {
            // Works the inverse of GetBaseFrame: it converts a sensor rectangle into coordinates
            // relative to the current window and clips against that window, not WindowMax. Example
            // with _Window = (100, 0, 200, 1): Baseframe X = 80 and Width = 50 give inner X = -20,
            // so the width drops to 30 and X becomes 0.
            Rectangle innerFrame = new Rectangle();
            innerFrame.X = Baseframe.X - _Window.X;
            if (innerFrame.X < 0)
            {
                Baseframe.Width += innerFrame.X;
                innerFrame.X = 0;
            }
            else if (innerFrame.X >= _Window.Width)
                innerFrame.X = _Window.Width - 1;
            innerFrame.Y = Baseframe.Y - _Window.Y;
            if (innerFrame.Y < 0)
            {
                Baseframe.Height += innerFrame.Y;
                innerFrame.Y = 0;
            }
            else if (innerFrame.Y >= _Window.Height)
                innerFrame.Y = _Window.Height - 1;
            // Widths below zero become 0, and widths past the window's right edge are cut to the
            // remainder.
            innerFrame.Width = Baseframe.Width;
            if (innerFrame.Width < 0)
                innerFrame.Width = 0;
            else if (innerFrame.Width > _Window.Width - innerFrame.X)
                innerFrame.Width = _Window.Width - innerFrame.X;
            innerFrame.Height = Baseframe.Height;
            if (innerFrame.Height < 0)
                innerFrame.Height = 0;
            else if (innerFrame.Height > _Window.Height - innerFrame.Y)
                innerFrame.Height = _Window.Height - innerFrame.Y;
            return innerFrame;
        }
        /// <summary>
        /// Returns Exposure time in seconds
        /// </summary>
        public double ExposureSec { get { return _ExposureSec; } set { _ExposureSec = value; } }
        /// <summary>
        /// Returns Number of bins in X direction, must be 1 or greater. number of bins or pixels to be binned together in the X direction.
        /// </summary>
        public ushort BinX { get { return _binX; } set { _binX = value; } }
        /// <summary>
        /// Returns Number of bins in Y direction, must be 1 or greater, number of bins or pixels to be binned together in the y direction.
        /// </summary>
        public ushort BinY { get { return _binY; } set { _binY = value; } }
        public int RotateImage { get { return rotateImage; } set { rotateImage = value; } }
        /// <summary>
        /// Stored in seconds: setting 250 stores 0.25, and reading it back returns 250.0.
        /// </summary>
        public double ExposureMilliSec { get { return _ExposureSec * 1000.0; } set { _ExposureSec = value / 1000; } }
        /// <summary>
        /// Returns Camera frame dimensions, i.e. readout dimensions
        /// </summary>
        public Rectangle Window { get { return _Window; } }
        /// <summary>
        /// Returns Maximum dimensions of the camera frame, with no binning
        /// </summary>
        /// <remarks>
        /// See <see cref="Window">Window</see>
        /// </remarks>
        public Rectangle WindowMax { get { return _WindowMax; } }
        /// <summary>
        /// Returns the live buffer reference, so callers see later frames written into it, and the
        /// reference no longer matches after a window change replaces the array.
        /// </summary>
        public ushort[][] Image2DArr { get { return _Image2DArr; } }
        public short ExpPerImage { get { return expPerImage; } set { expPerImage = value; } }

        /// <summary>
        /// Returns True is frame is the within the bounds of a given subframe
        /// </summary>
        /// <param name="CurFrame">Current frame</param>
        /// <param name="SubFrame">Subframe</param>
        /// <returns>True if is within Subframe</returns>
        /// <remarks>Operates on unbinned pixels</remarks>
        public static bool IsSubframe(Rectangle CurFrame, Rectangle SubFrame)
        {
            // Starts true and is cleared by the first failed test: SubFrame must not start left of
            // or above CurFrame, nor end right of or below it. Example: CurFrame (0,0,1024,1) and
            // SubFrame (100,0,200,1) pass.
            bool isSubframe = true;
            try
            {
                if (CurFrame.X > SubFrame.X) isSubframe = false;
                else if (CurFrame.Y > SubFrame.Y) isSubframe = false;
                else if (CurFrame.Right < SubFrame.Right) isSubframe = false;
                else if (CurFrame.Bottom < SubFrame.Bottom) isSubframe = false;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "IsSubframe Error: " + ex.Message);
            }
            return isSubframe;
        }

        /// <summary>
        /// Connect to camera hardware.
        /// </summary>
        /// <returns>True if camera is connected</returns>
        public abstract bool Connect();
        /// <summary>
        /// Disconnect from camera hardware.
        /// </summary>
        public abstract void Disconnect();
        /// <summary>
        /// Starts camera sensor exposure
        /// </summary>
        /// <returns>True if successful</returns>
        public abstract bool StartExposure();
        /// <summary>
        /// Abort the current exposure, if any, and returns the camera to Idle state.
        /// </summary>
        public abstract void StopExposure();

        /// <summary>
        /// override note <see cref="SetFrame">SetFrame</see>
        /// </summary>
        /// <param name="Frame">Rectangle</param>
        protected abstract void OnSetFrame(Rectangle Frame);
        /// <summary>
        /// override note <see cref="SetSubframe">SetSubframe</see>
        /// </summary>
        /// <param name="Subframe">Rectangle</param>
        protected abstract void OnSetSubframe(Rectangle Subframe);
        /// <summary>
        /// Overridable read image routine
        /// </summary>
        protected abstract void OnReadImage();
        public event CameraDeviceEvent DataReceivedFromCamera;
        public event CameraDeviceEvent CameraWindowChanged;

        /// <summary>
        /// Reads a single image from camera sensor.
        /// </summary>
        public void ReadImage()
        {
            // The event fires after every read, including failed ones, so handlers should check
            // Error.
            OnReadImage();
            CallDataReceivedFromCameraEvent();
        }
        protected void CallDataReceivedFromCameraEvent()
        {
            // Handlers receive null event arguments.
            if (DataReceivedFromCamera != null)
                DataReceivedFromCamera(this, null);
        }
        /// <summary>
        /// Returns converted image
        /// </summary>
        /// <param name="Min">User display image minimum data value</param>
        /// <param name="Max">User display image maximum data value</param>
        /// <returns>Image as 24bpp color</returns>
        public virtual Image GetImage(int Min, int Max, bool color)
        {
            // Two scalings are chained. Raw counts are first mapped from minPix..maxPix onto
            // 0..255, then the display range Min..Max is stretched onto 0..255.
            Bitmap image = null;
            // Example with Min = 50 and Max = 150: DACscl = 2.55, so a first-stage value of 100
            // becomes 127, and any value at or below 50 becomes 0.
            double DACscl = 255.0 / (Max - Min);

            if (_Image2DArr == null) return image;
            // Holding the buffer's lock keeps OnReadImage in the simulated cameras, which takes
            // the same lock, from overwriting pixels during the conversion.
            lock (_Image2DArr)
            {
                try
                {
                    if (_Image2DArr != null)
                    {
                        // The outer index is the column, so the bitmap is as wide as the outer
                        // array and as tall as the first column.
                        int W = _Image2DArr.Length;
                        int H = _Image2DArr[0].Length;

                        image = new Bitmap(W, H, PixelFormat.Format24bppRgb);
                        double scl = 255.0;
                        // On first use the range is invalid, so it falls back to the full 16-bit
                        // range; see the minPix field.
                        if (minPix > maxPix)
                        {
                            minPix = 0;
                            maxPix = 65535;
                        }
                        // With 0..65535 this is about 0.00389, so a raw value of 32768 maps to
                        // 127.
                        scl = 255.0 / (maxPix - minPix);

                        Rectangle rect = new Rectangle(0, 0, W, H);
                        // Pixels are built in a managed byte array and copied to the bitmap in one
                        // Marshal.Copy. Stride can include row padding, so the offset is restarted
                        // at the beginning of each row.
                        BitmapData bmpData = image.LockBits(rect, ImageLockMode.ReadWrite, image.PixelFormat);

                        // Get the address of the first scan line.
                        IntPtr ptr = bmpData.Scan0;

                        // Declare an array to hold the bytes of the bitmap.
                        int numBytes = bmpData.Stride * bmpData.Height;
                        byte[] rgbValues = new byte[numBytes];
                        int offset = 0;
                        // Fill the color array with the new values.
                        for (int h = 0; h < H; h++)
                        {
                            offset = bmpData.Stride * h;
                            for (int w = 0; w < W; w++)
                            {
                                // Clamping after each stage keeps the value in byte range before
                                // it is cast into val.
                                int scrValue = (int)((_Image2DArr[w][h] - minPix) * scl);
                                if (scrValue > 255)
                                    scrValue = 255;
                                else if (scrValue < 0)
                                    scrValue = 0;
                                scrValue = (int)(DACscl * (scrValue - Min));
                                if (scrValue > 255)
                                    scrValue = 255;
                                else if (scrValue < 0)
                                    scrValue = 0;
                                byte r, g, b;
                                byte val = (byte)scrValue;
                                // Color mode maps v to r = 255 - v, g = 255 - |2v - 255| and b =
                                // v. For example, v = 0 gives (255, 0, 0), v = 128 gives (127,
                                // 254, 128) and v = 255 gives (0, 0, 255). Without color, all
                                // three channels take v and the pixel is grey.
                                if (color)
                                {
                                    r = (byte)(255 - scrValue);
                                    g = (byte)(255 - Math.Abs((scrValue - r)));
                                    b = val;
                                }
                                else
                                    r = g = b = val;
                                // Writes three bytes per pixel to fill the 24-bit format.
                                rgbValues[offset++] = r;
                                rgbValues[offset++] = g;
                                rgbValues[offset++] = b;
                            }
                        }

                        // Copy the RGB values back to the bitmap.
                        System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, ptr, numBytes);

                        // Unlock the bits.
                        image.UnlockBits(bmpData);
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetImage Error: " + ex.Message);
                }
            }
            return image;
        }

        /// <summary>
        /// Returns converted image
        /// </summary>
        /// <param name="Min">User display image minimum data value</param>
        /// <param name="Max">User display image maximum data value</param>
        /// <returns>Image as dependent on selected colors</returns>
        public virtual Image GetImage(int Min, int Max, bool red, bool green, bool blue)
        {

            // Delegates to the color overload; the red, green and blue flags are not read.
            return GetImage(Min, Max, true);
        }

        /// <summary>
        /// Returns the whole buffer as doubles, offset by minPix and scaled by 255 / (maxPix -
        /// minPix). No clamping or display range is applied, so pixels outside minPix..maxPix fall
        /// outside 0..255. Returns null when there is no buffer.
        /// </summary>
        public double[,] GetData()
        {
            double[,] data = null;
            if (_Image2DArr != null)
            {
                // On first use the range is invalid, so raw data is treated as 0..255. That makes
                // scl = 1, and values pass through minus 0; see the minPix field for how this
                // interacts with GetImage.
                if (minPix >= maxPix)
                {
                    minPix = 0;
                    maxPix = 255;
                }

                double scl = 255.0 / (maxPix - minPix);
                lock (_Image2DArr)
                {
                    try
                    {
                        int W = _Image2DArr.Length;
                        int H = _Image2DArr[0].Length;
                        data = new double[W, H];
                        for (int w = 0; w < W; w++)
                            for (int h = 0; h < H; h++)
                            {
                                data[w, h] = ((double)_Image2DArr[w][h] - minPix) * scl;

                            }
                    }
                    catch (Exception ex)
                    {
                        clsLog.ErrorLog(cName, "GetData Error: " + ex.Message);
                    }
                }
            }
            return data;

        }
        /// <summary>
        /// Copies a sub-rectangle of the buffer, given in buffer coordinates, into a new
        /// [column][row] array. Returns null when the buffer is missing or Window fails IsSubframe
        /// against the buffer's size. An index error during the copy is logged, and the array
        /// built so far is returned with its remaining columns null.
        /// </summary>
        public virtual ushort[][] GetData(Rectangle Window)
        {
            ushort[][] data = null;
            if (_Image2DArr == null) return data;
            lock (_Image2DArr)
            {
                try
                {
                    if (IsSubframe(new Rectangle(Point.Empty, _Window.Size), Window))
                    {
                        int bWidth = Window.Width;
                        int bHeight = Window.Height;
                        data = new ushort[bWidth][];
                        for (int x = 0, iX = Window.X; x < bWidth; x++, iX++)
                        {
                            data[x] = new ushort[bHeight];
                            for (int y = 0, iY = Window.Y; y < bHeight; y++, iY++)
                            {
                                data[x][y] = _Image2DArr[iX][iY];
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetData Error: " + ex.Message);
                }
            }
            return data;
        }
        /// <summary>
        /// Returns averages of the columns
        /// </summary>
        /// <param name="Window">Rectangle with the roi</param>
        /// <returns>Averages of the columns</returns>
        public virtual double[] GetAvgOfColmns(Rectangle Window)
        {
            // Averages each column of the region over its rows: column values 10, 20 and 30 with
            // Window.Height = 3 give 20. A zero-height region gives 0/0, which is NaN for doubles.
            // Returns null under the same conditions as GetData(Rectangle).
            double[] averages = null;
            if (_Image2DArr == null) return averages;
            lock (_Image2DArr)
            {
                try
                {
                    if (IsSubframe(new Rectangle(Point.Empty, _Window.Size), Window))
                    {
                        int bWidth = Window.Width;
                        int bHeight = Window.Height;
                        averages = new double[bWidth];
                        for (int x = 0, iX = Window.X; x < bWidth; x++, iX++)
                        {
                            double sum = 0;
                            for (int y = 0, iY = Window.Y; y < bHeight; y++, iY++)
                            {
                                sum += _Image2DArr[iX][iY];
                            }
                            averages[x] = sum / Window.Height;
                        }
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetAvgOfColmns Error: " + ex.Message);
                }
            }
            return averages;
        }
    }
}
