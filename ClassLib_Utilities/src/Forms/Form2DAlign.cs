/*
 * Shows the frames of a 2D raw file as an image, lets the user drag rectangles (colour windows)
 * over it, and places twelve capillary cursors per window on a plot of that window's
 * baseline-corrected column profile. Load2D reads every frame into raw2D_data, indexed
 * [frame][x][y], and every later step reads from that array. Capillary positions live in one flat
 * list, twelve per window in window order. setCursorsToCapPos and setCapsToCursorPos keep that
 * list in step with the grid and the graph cursors, and dontUpdate stops the events their writes
 * raise from feeding back. Save1D writes the windows' profiles, joined frame by frame, as a 1D raw
 * file; btnDeltaT first fits a per-capillary slant with ComputeDeltaT, then writes shifted,
 * filtered traces to CSV.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RALMENEX.Utility.Files;
using ClassLib_Utilities.Filters;
using NationalInstruments.UI;

namespace ClassLib_Utilities.Forms
{
    public partial class Form2DAlign : Form
    {
        /// <summary>
        /// Set only after Save1D succeeds from the save button; GetFrom2D clears it before showing
        /// the form and returns it, so an empty result means nothing was exported.
        /// </summary>
        static string FileName;
        /// <summary>
        /// Path of the last loaded file. Its folder is the default for the CSV folder dialog and
        /// the place where ComputeDeltaT writes its Cap-n.csv files.
        /// </summary>
        static string FileRaw2D;
        /// <summary>
        /// One sample for the line fit in GetM. In GetSlope, X is a peak position on the first
        /// pixel row and Y is that peak's shift per pixel row.
        /// </summary>
        private struct PointD
        {
            public double X;
            public double Y;
        }
        Data2D _file;
        /// <summary>
        /// True only after Data2D.From succeeds on a file with at least one frame; GetImage and
        /// PlotArea test it before they touch frame data.
        /// </summary>
        bool _connected;
        /// <summary>
        /// Indexed [frame][x][y], because GetImage takes the width from raw2D_data[idx].Length and
        /// the height from raw2D_data[idx][0].Length. It is null when the file reports a zero width
        /// or height.
        /// </summary>
        ushort[][][] raw2D_data;
        /// <summary>
        /// MaxWindows caps how many windows a drag can create. CapsPerWindow sets the cursor count,
        /// the block size in _capPositions, and the width a new window must exceed.
        /// </summary>
        const int MaxWindows = 8;
        const int CapsPerWindow = 12;
        /// <summary>
        /// Zero-based index into selWindows, or -1 when no window is selected; numSelWindow shows
        /// this value plus one.
        /// </summary>
        int curWindow = -1;
        uint frameIdx;
        int frameCnt;
        /// <summary>
        /// Image pixels per picture-box pixel, because the box stretches the image. Mouse positions
        /// are multiplied by it and drawn rectangles divided by it. Example: a 1200-wide image in a
        /// 600-wide box gives 2, so mouse x 100 maps to image column 200.
        /// </summary>
        double stretchX = 1;
        double stretchY = 1;
        /// <summary>
        /// Selected windows in image coordinates, in the order they were drawn; that order fixes
        /// each window's block in _capPositions.
        /// </summary>
        List<Rectangle> selWindows = new List<Rectangle>();
        /// <summary>
        /// Absolute image column of each capillary of window 0, filled only while curWindow is 0.
        /// ComputeDeltaT uses these columns for every capillary index.
        /// </summary>
        int[] windowCapIdx = new int[CapsPerWindow];
        /// <summary>
        /// Capillary positions relative to their window's left edge. Window w owns entries w*12 to
        /// w*12+11, and grid row n shows entry n.
        /// </summary>
        List<int> _capPositions = new List<int>();
        /// <summary>
        /// Peak indices found by the last GetPeaks call on the current profile; FindCaps takes
        /// capillary positions from them.
        /// </summary>
        ushort[] _peaks;
        /// <summary>
        /// Held true while code moves the cursors or writes grid cells, so the cursor and
        /// cell-change handlers do not write those values back.
        /// </summary>
        bool dontUpdate;
        XYCursor[] _capCursors = new XYCursor[CapsPerWindow];
        /// <summary>
        /// Baseline-corrected profile of the current window and frame, kept so that moving the
        /// threshold cursor can redo the peak search without rebuilding it.
        /// </summary>
        double[] _filt;
        /// <summary>
        /// tRect is the rubber-band rectangle in image coordinates during a drag. drawWindow is
        /// true from a left press to its release while fewer than MaxWindows windows exist.
        /// </summary>
        Rectangle tRect;
        bool drawWindow;
        Point dragStart;
        int thresholdVal;
        /// <summary>
        /// Slope and intercept per capillary index, filled by ComputeDeltaT and read by TimeShift.
        /// They are not per window, so every window uses the same values for a given capillary
        /// index.
        /// </summary>
        double[] slope = new double[CapsPerWindow];
        double[] intercept = new double[CapsPerWindow];
        /// <summary>
        /// Every use is guarded by a null test, so logging is skipped while this is null.
        /// </summary>
        clsTxtLog debugLog;
        /// <summary>
        /// Setting numSelWindow to 0 with a maximum of 0 means no window is selected. The flow
        /// combo starts at index 1, which is "Top down".
        /// </summary>
        public Form2DAlign()
        {
            InitializeComponent();
            numSelWindow.Value = 0;
            numSelWindow.Maximum = 0;
            InitializeCapCursors();
            comboFlowDir.SelectedIndex = 1;
        }
        public Form2DAlign(string fname)
            : this()
        {
            Load2D(fname);
        }
        /// <summary>
        /// Each cursor is a vertical line with no horizontal crosshair or point marker. Because it
        /// snaps to scatterPlot1, its XPosition is an index into the plotted window profile.
        /// </summary>
        private void InitializeCapCursors()
        {
            for (int cap = 0; cap < CapsPerWindow; cap++)
            {
                _capCursors[cap] = new XYCursor();
                _capCursors[cap].HorizontalCrosshairMode = CursorCrosshairMode.None;
                _capCursors[cap].Plot = scatterPlot1;
                _capCursors[cap].PointSize = new Size(0, 0);
                _capCursors[cap].PointStyle = PointStyle.None;
                _capCursors[cap].SnapMode = CursorSnapMode.ToPlot;
                graph1.Cursors.Add(_capCursors[cap]);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw 2D files (*.raw2D;*.2D)|*.raw2D;*.2D|All files (*.*)|*.*";
            openFileDialog1.Title = "Open Raw 2D File";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Load2D(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// On success the name is recorded and DialogResult is set to OK, which closes the form
        /// when GetFrom2D has shown it modally.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Raw files (*.raw)|*.raw|All files (*.*)|*.*";
            saveFileDialog1.Title = "Export Data to Raw File";
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (Save1D(saveFileDialog1.FileName))
                {
                    FileName = saveFileDialog1.FileName;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
        /// <summary>
        /// ComputeDeltaT must run first because TimeShift reads the slope and intercept it fills.
        /// Then one CSV per capillary index is written, with one column per window and one row per
        /// frame.
        /// </summary>
        private void btnDeltaT_Click(object sender, EventArgs e)
        {
            if (selWindows.Count > 0 && _capPositions.Count > 0)
            {
                ComputeDeltaT();

                //Now output the color window data to a new csv file
                folderBrowserDialog1.SelectedPath = Path.GetDirectoryName(FileRaw2D);
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    for (int k = 0; k < CapsPerWindow; k++)
                    {
                        // Writes Capillary-1.csv to Capillary-12.csv in the chosen folder;
                        // StreamWriter with a path replaces any existing file.
                        StreamWriter f = new StreamWriter(folderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar + "Capillary-" + (k + 1) + ".csv");
                        double[][] col = new double[selWindows.Count][];
                        for (int j = 0; j < selWindows.Count; j++)
                        {
                            // For window j, the capillary's [frame, row] slice is shifted to undo
                            // the slant and averaged across rows. The trace is smoothed and then
                            // baseline-corrected with a width of length/20, which is 100 for 2000
                            // frames.
                            double[,] slc = Get2DSlice(j, k);
                            slc = TimeShift(j, k, slc);
                            col[j] = Get1DTrace(slc);
                            double[] tD;
                            clsMultiPtConv.Filter(col[j], out tD);
                            Baseline.CalcBaseline(tD, out col[j], tD.Length / 20, 50, true);
                        }
                        if (col.Length != 0)
                        {
                            // Every trace has one value per loaded frame, so col[0].Length gives
                            // the row count. A row holds the value for each window, for example
                            // "12.5, 3.1".
                            for (int j = 0; j < col[0].Length; j++)
                            {
                                string line = "";
                                for (int i = 0; i < col.Length; i++)
                                {
                                    if (i > 0)
                                        line += ", ";
                                    line = line + col[i][j];
                                }
                                f.WriteLine(line);
                            }
                            f.Flush();
                            f.Close();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select some color windows and locate the capillaries");
            }
        }

        /// <summary>
        /// Reads the file header through Data2D, sets the spinner and scroll-bar limits, loads
        /// every frame into memory, then draws frame 0.
        /// </summary>
        private bool Load2D(string fname)
        {
            Boolean ret = false;
            if (System.IO.File.Exists(fname))
            {
                _connected = Data2D.From(fname, out _file);
                if (_connected && _file != null && _file.FrameCount > 0)
                {
                    frameCnt = (int)_file.FrameCount;
                    numL.Value = 0;
                    // With numL just set to 0, numW's maximum equals the full width and numW takes
                    // that value. For a 640-wide frame, numL runs 0..639 and numW starts at 640,
                    // and height is handled the same way.
                    numL.Maximum = _file.Width - 1 > 0 ? _file.Width - 1 : 0;
                    numW.Maximum = _file.Width - numL.Value;
                    numW.Value = _file.Width <= numW.Maximum ? numW.Maximum : _file.Width;
                    numT.Value = 0;
                    numT.Maximum = _file.Height - 1 > 0 ? _file.Height - 1 : 0;
                    numH.Maximum = _file.Height - numT.Value;
                    numH.Value = _file.Height <= numH.Maximum ? numH.Maximum : _file.Height;
                    // The scroll bar runs over frame indices 0 to frameCnt-1.
                    ScrollFrameSel.Maximum = frameCnt - 1;
                    ScrollFrameSel.Value = 0;
                    labFrameNum.Text = ScrollFrameSel.Value.ToString();
                    if (_file.Width > 0 && _file.Height > 0)
                    {
                        raw2D_data = new ushort[frameCnt][][];
                        // Every frame is held in memory at once, about frames × width × height × 2
                        // bytes.
                        for (uint i = 0; i < frameCnt; i++)
                        {
                            _file.Get2D(i, out raw2D_data[i]);
                        }
                    }
                    else
                        raw2D_data = null;
                    // The frame is drawn before the resize handler runs, so the stretch factors
                    // are taken from the new image size.
                    GetImage(0);
                    Form2DAlign_Resize(this, null);
                    Text = "File: " + fname;
                    FileRaw2D = fname;
                }
                else
                    _connected = false;
            }
            return ret;
        }

        /// <summary>
        /// Each output frame is the profiles of all windows joined in window order, so its length
        /// is the sum of the window widths. Nothing is written, and false is returned, unless that
        /// sum exceeds the number of capillary positions.
        /// </summary>
        private bool Save1D(string fname)
        {
            bool ret = false;
            int sz = 0;
            ushort[] data2;
            double[] data1D;
            try
            {
                for (int j = 0; j < selWindows.Count; j++)
                    sz += selWindows[j].Width;
                if (sz > _capPositions.Count)
                {
                    clsRALMENEXRawFile f = new clsRALMENEXRawFile();
                    RawFileInfo info = new RawFileInfo();
                    info.Version = "0.0.0.1";
                    info.Wavelenght = 0;
                    // RunTime is taken from the displayed image's width, which is the x extent of
                    // a frame, cast to ushort.
                    info.RunTime = (ushort)pictureBox1.Image.Width;
                    info.Created = System.DateTime.Now;
                    info.PixelsPerFrame = (ushort)sz;
                    info.initCapPoss = new ushort[_capPositions.Count];
                    int hold;
                    // Each position is moved from window-relative to its place in the joined
                    // frame: j / 12 gives the window, and the widths of earlier windows are added
                    // plus one. Example: widths 100 and 80, entry 13 at 20 gives 20 + 100 + 1 =
                    // 121.
                    for (int j = 0; j < _capPositions.Count; j++)
                    {
                        hold = j / CapsPerWindow;
                        int shift = 1;
                        for (int i = 0; i < hold; i++)
                            shift += selWindows[i].Width;
                        info.initCapPoss[j] = (ushort)(_capPositions[j] + shift);
                    }
                    f.RawInfo = info;
                    if (f.WriteHeader(FileMode.Create, fname))
                    {
                        data2 = new ushort[sz];
                        // One output frame per loaded frame; each profile value is truncated to
                        // ushort as it is copied.
                        for (uint j = 0; j < frameCnt; j++)
                        {
                            if (raw2D_data != null && raw2D_data.Length > j)
                            {
                                int cnt = 0;
                                for (int i = 0; i < selWindows.Count; i++)
                                {
                                    data1D = getRaw(i, raw2D_data[j]);
                                    for (int k = 0; k < data1D.Length; k++)
                                        data2[cnt++] = (ushort)data1D[k];
                                }
                                f.WriteFrame(data2);
                            }
                        }
                        ret = true;
                    }
                    else
                        throw (new Exception("Write raw file header failed"));
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a failed header write, ends in this message box and a
                // false return.
                MessageBox.Show("Save1D: " + ex.ToString(), "Form2DAlign Exception Error");
            }
            return ret;
        }

        /// <summary>
        /// Builds a [frame, row] slice for one capillary of one window. For each window row it
        /// averages the columns around the capillary's absolute position; a missing position falls
        /// back to column 0 of the window.
        /// </summary>
        private double[,] Get2DSlice(int areaNum, int Capidx)
        {
            double[,] slice = new double[raw2D_data.Length, selWindows[areaNum].Height];
            int cnt;
            double tot;
            int hold = Capidx + (areaNum * CapsPerWindow);
            int cIdx = hold < _capPositions.Count ? _capPositions[hold] : 0;
            for (int j = 0; j < raw2D_data.Length; j++)
            {
                for (int i = 0; i < selWindows[areaNum].Height; i++)
                {
                    int y = selWindows[areaNum].Y + i;
                    // The loop below stops before xe, so two columns are averaged. Example: window
                    // X 100 and position 20 give xs 119 and xe 121, so columns 119 and 120 are
                    // used.
                    int xs = selWindows[areaNum].X + cIdx - 1;
                    if (xs < 0)
                        xs = 0;
                    int xe = selWindows[areaNum].X + cIdx + 1;
                    if (xe >= raw2D_data[0].Length)
                        xe = raw2D_data[0].Length - 1;
                    tot = 0;
                    cnt = 0;
                    for (int k = xs; k < xe; k++)
                    {
                        tot += raw2D_data[j][k][y];
                        cnt++;
                    }
                    slice[j, i] = tot / cnt;
                }
            }
            return slice;
        }
        /// <summary>
        /// Copies the slice, then moves each sample at frame i and row j to frame i - y*(i*slope +
        /// intercept), where y is the absolute image row. Example: slope 0, intercept 0.01, y 200
        /// and i 50 give 48. Targets outside the frame range are dropped, and frames that receive
        /// nothing keep the copied values.
        /// </summary>
        private double[,] TimeShift(int areaNum, int Capidx, double[,] slice)
        {
            int xMax = slice.GetUpperBound(0) + 1;
            int yMax = slice.GetUpperBound(1) + 1;
            double[,] newSlice = new double[xMax, yMax];
            for (int i = 0; i < xMax; i++)
            {
                for (int j = 0; j < yMax; j++)
                    newSlice[i, j] = slice[i, j];
            }
            for (int i = 0; i < xMax; i++)
            {
                for (int j = 0; j < yMax; j++)
                {
                    int y = selWindows[areaNum].Y + j;
                    int idx = (int)(i - (y * (i * slope[Capidx] + intercept[Capidx])));
                    if (idx >= 0 && idx < xMax)
                        newSlice[idx, j] = slice[i, j];
                }
            }
            return newSlice;
        }
        /// <summary>
        /// Averages each frame's values across all rows. Example: row values 2, 4 and 6 give 4.
        /// </summary>
        private double[] Get1DTrace(double[,] slice)
        {
            double[] trace;
            int cntX = slice.GetUpperBound(0) + 1;
            int cntY = slice.GetUpperBound(1) + 1;
            trace = new double[cntX];
            double avg;
            for (int i = 0; i < cntX; i++)
            {
                avg = 0;
                for (int j = 0; j < cntY; j++)
                {
                    avg += slice[i, j];
                }
                trace[i] = avg / cntY;
            }
            return trace;
        }

        /// <summary>
        /// Finds the frame's minimum and maximum and stretches that range linearly to 0..255. It
        /// writes three bytes per pixel at each row's Stride offset, because bitmap rows can be
        /// padded.
        /// </summary>
        private void GetImage(uint idx)
        {
            ushort min = UInt16.MaxValue;
            ushort max = 0;
            Bitmap img = null;
            if (_connected && raw2D_data != null && raw2D_data.Length > idx)
            {

                int w = raw2D_data[idx].Length;
                int h = raw2D_data[idx][0].Length;
                byte r, gr, b;
                img = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                Rectangle rect = new Rectangle(0, 0, w, h);
                BitmapData bmpData = img.LockBits(rect, ImageLockMode.ReadWrite, img.PixelFormat);
                IntPtr ptr = bmpData.Scan0;
                int bytes = bmpData.Stride * bmpData.Height;
                byte[] rgbValues = new byte[bytes];
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        if (raw2D_data[idx][i][j] > max)
                            max = raw2D_data[idx][i][j];
                        if (raw2D_data[idx][i][j] < min)
                            min = raw2D_data[idx][i][j];
                    }
                }
                // Example: minimum 100 and maximum 1120 give a scale of 0.25, so a raw value of
                // 600 maps to 125.
                double scale = (255.0 / (max - min));
                for (int j = 0; j < h; j++)
                {
                    int stride = bmpData.Stride * j;
                    for (int i = 0; i < w; i++)
                    {
                        ushort val = (ushort)(scale * (raw2D_data[idx][i][j] - min));
                        r = (byte)(val & 0xff);
                        // Grey mode repeats the value in all three bytes. Colour mode uses 255 -
                        // val and 255 - |val - gr|; for val 200 that gives 55 and 110.
                        if (!checkColor.Checked)
                            gr = b = r;
                        else
                        {
                            gr = (byte)(255 - val);
                            b = (byte)(255 - Math.Abs(val - gr));
                        }
                        // In memory a Format24bppRgb pixel is blue, green, red, so gr fills the
                        // blue byte, b the green byte and r the red byte.
                        rgbValues[stride++] = gr;
                        rgbValues[stride++] = b;
                        rgbValues[stride++] = r;
                    }
                }
                // copy the values into the bitmap 
                Marshal.Copy(rgbValues, 0, ptr, bytes);
                //unlock the bitmap 
                img.UnlockBits(bmpData);
                Image oldImg = pictureBox1.Image;
                pictureBox1.Image = img;
                if (oldImg != null)
                    oldImg.Dispose();
            }
        }

        /// <summary>
        /// Changing the frame redraws the image and replots the current window's profile for that
        /// frame.
        /// </summary>
        private void ScrollFrameSel_Scroll(object sender, ScrollEventArgs e)
        {
            frameIdx = (uint)e.NewValue;
            labFrameNum.Text = frameIdx.ToString();
            GetImage(frameIdx);
            PlotArea();
        }

        private void checkColor_Click(object sender, EventArgs e)
        {
            GetImage(frameIdx);
        }

        /// <summary>
        /// Records the press point in image coordinates as the start corner. A drag can only start
        /// a new window while fewer than MaxWindows exist.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                tRect.X = (int)(e.X * stretchX);
                tRect.Y = (int)(e.Y * stretchY);
                tRect.Width = 0;
                tRect.Height = 0;
                dragStart = new Point(tRect.X, tRect.Y);
                if (selWindows.Count < MaxWindows)
                    drawWindow = true;
            }
        }

        /// <summary>
        /// The status bar shows both box and rounded image coordinates. During a drag, tRect keeps
        /// its X and Y at the smaller corner, so width and height are never negative.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            int indX, indY;
            indX = (int)(e.X * stretchX + 0.5);
            indY = (int)(e.Y * stretchY + 0.5);
            statusLabel1.Text = "M_X = " + e.X.ToString() + "M_Y = " + e.Y.ToString() + "I_X = " + indX.ToString() + "I_Y = " + indY.ToString();
            if (drawWindow && e.Button == MouseButtons.Left)
            {
                tRect.X = dragStart.X;
                tRect.Y = dragStart.Y;
                if (Math.Abs(indY - tRect.Y) > 0 || Math.Abs(indX - tRect.X) > 0)
                {
                    if (indY < tRect.Y)
                    {
                        int tmp = tRect.Y;
                        tRect.Y = indY;
                        indY = tmp;
                    }
                    tRect.Height = Math.Abs(indY - tRect.Y);
                    if (indX < tRect.X)
                    {
                        int tmp = tRect.X;
                        tRect.X = indX;
                        indX = tmp;
                    }
                    tRect.Width = Math.Abs(indX - tRect.X);
                    pictureBox1.Refresh();
                }
            }
        }

        /// <summary>
        /// A release creates a window only if its height is non-zero and its width exceeds
        /// CapsPerWindow image pixels. Any other release is treated as a click that selects the
        /// window under the pointer.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            int indX, indY;
            indX = (int)(e.X * stretchX + 0.5);
            indY = (int)(e.Y * stretchY + 0.5);
            if (drawWindow && e.Button == MouseButtons.Left)
            {
                tRect.X = dragStart.X;
                tRect.Y = dragStart.Y;
                if (Math.Abs(indY - tRect.Y) > 0 && Math.Abs(indX - tRect.X) > CapsPerWindow)
                {
                    if (indY < tRect.Y)
                    {
                        int tmp = tRect.Y;
                        tRect.Y = indY;
                        indY = tmp;
                    }
                    tRect.Height = Math.Abs(indY - tRect.Y);
                    if (indX < tRect.X)
                    {
                        int tmp = tRect.X;
                        tRect.X = indX;
                        indX = tmp;
                    }
                    tRect.Width = Math.Abs(indX - tRect.X);
                    selWindows.Add(new Rectangle(tRect.X, tRect.Y, tRect.Width, tRect.Height));
                    curWindow = selWindows.Count - 1;
                    // Maximum is raised before Value because a NumericUpDown rejects a value
                    // outside its range. Setting Value raises ValueChanged, which plots the new
                    // window.
                    numSelWindow.Maximum = curWindow + 1;
                    numSelWindow.Value = curWindow + 1;
                    numSelWindow.Minimum = 1;
                    AddCaps();
                }
                else
                    CheckSelect(indX, indY);
                tRect.Height = 0;
                tRect.Width = 0;
                drawWindow = false;
                pictureBox1.Refresh();
                setCursorsToCapPos();
            }
            else
                CheckSelect(indX, indY);
        }

        /// <summary>
        /// Selects the first window in list order that contains the point; left and top edges
        /// count, right and bottom edges do not.
        /// </summary>
        private void CheckSelect(int x, int y)
        {
            bool found = false;
            for (int i = 0; i < selWindows.Count && !found; i++)
            {
                if (selWindows[i].X <= x && selWindows[i].Y <= y)
                {
                    if (selWindows[i].X + selWindows[i].Width > x && selWindows[i].Y + selWindows[i].Height > y)
                    {
                        numSelWindow.Value = i + 1;
                        found = true;
                    }
                }
            }
        }
        /// <summary>
        /// Converts image coordinates back to box coordinates. The current window is drawn red, the
        /// others blue, and the rectangle being dragged aquamarine.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle tmp = new Rectangle();
            Pen tPen = new Pen(Color.Aquamarine, 1);
            if (drawWindow)
            {
                tmp = new Rectangle((int)(tRect.X / stretchX + 0.5), (int)(tRect.Y / stretchY + 0.5), (int)(tRect.Width / stretchX + 0.5), (int)(tRect.Height / stretchY + 0.5));
                g.DrawRectangle(tPen, tmp);
            }
            for (int i = 0; i < selWindows.Count; i++)
            {
                tmp.X = (int)(selWindows[i].X / stretchX + 0.5);
                tmp.Y = (int)(selWindows[i].Y / stretchY + 0.5);
                tmp.Width = (int)(selWindows[i].Width / stretchX + 0.5);
                tmp.Height = (int)(selWindows[i].Height / stretchY + 0.5);
                if (i == curWindow)
                    tPen.Color = Color.Red;
                else
                    tPen.Color = Color.Blue;
                g.DrawRectangle(tPen, tmp);
            }
            tPen.Dispose();
        }

        /// <summary>
        /// The StretchImage picture box scales the image to fill itself, so these ratios must be
        /// recomputed whenever the box size changes.
        /// </summary>
        private void Form2DAlign_Resize(object sender, EventArgs e)
        {
            if (pictureBox1.Image != null)
            {
                stretchX = (double)pictureBox1.Image.Width / (double)pictureBox1.Width;
                stretchY = (double)pictureBox1.Image.Height / (double)pictureBox1.Height;
            }
        }

        /// <summary>
        /// A spinner value of 0 gives -1, meaning no window. Values past the last window are
        /// clamped to it.
        /// </summary>
        private void numSelWindow_ValueChanged(object sender, EventArgs e)
        {
            curWindow = (int)numSelWindow.Value - 1;
            if (curWindow >= selWindows.Count)
                curWindow = selWindows.Count - 1;
            pictureBox1.Refresh();
            PlotArea();
        }

        /// <summary>
        /// Averages the current window over its rows at the current frame and baseline-corrects the
        /// result with a width of 1 + length/20, which is 11 for a 200-wide window. It then plots
        /// the result, finds peaks and moves the cursors to the stored positions.
        /// </summary>
        private void PlotArea()
        {
            if (_connected && _file != null && frameCnt > 0 && curWindow >= 0 && selWindows.Count > curWindow && raw2D_data != null && raw2D_data.Length > frameIdx)
            {
                double[] data = getRaw(curWindow, raw2D_data[frameIdx]);
                int delta = 1 + data.Length / 20;
                int n = 1;
                Baseline.CalcBaseline(data, out _filt, delta, n, true);
                PlotData(_filt);
                GetPeaks(_filt);
                setCursorsToCapPos();
            }
        }

        /// <summary>
        /// Returns one value per window column: the mean of that column over the window's rows.
        /// Columns past the frame's x extent stay 0, and it returns null when areaIdx is past the
        /// last window. Example: column values 10, 20 and 30 give 20.
        /// </summary>
        private double[] getRaw(int areaIdx, ushort[][] data2d)
        {
            double tot;
            int cnt;
            double[] data = null;
            try
            {
                if (areaIdx < selWindows.Count)
                {
                    Rectangle tRect = selWindows[areaIdx];
                    data = new double[tRect.Width];
                    for (int i = 0; i < tRect.Width; i++)
                    {
                        int xPos = i + tRect.X;
                        if (xPos >= data2d.Length)
                            break;
                        tot = 0;
                        cnt = 0;
                        for (int j = 0; j < selWindows[areaIdx].Height; j++)
                        {
                            int yPos = j + tRect.Y;
                            if (yPos >= data2d[xPos].Length)
                                break;
                            tot += data2d[xPos][yPos];
                            cnt++;
                        }
                        if (cnt > 0)
                            data[i] = tot / cnt;
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show("getRaw: " + e.ToString(), "Form2DAlign Exception Error");
            }
            return data;
        }

        /// <summary>
        /// X values are indices 0..n-1 within the window, which is why capillary positions are
        /// window-relative. When the threshold cursor sits outside the Y axis range it moves to one
        /// third of the range, for example 100 for a 0..300 axis.
        /// </summary>
        private void PlotData(double[] data)
        {
            double[] xVals = new double[data.Length];
            scatterPlot1.ClearData();
            for (int i = 0; i < data.Length; i++)
                xVals[i] = i;
            scatterPlot1.PlotXY(xVals, data);
            double scaleMin = graph1.YAxes[0].Range.Minimum;
            double scaleMax = graph1.YAxes[0].Range.Maximum;
            if (scaleMax > scaleMin)
            {
                if (thresholdCursor.YPosition <= scaleMin || thresholdCursor.YPosition >= scaleMax)
                {
                    thresholdCursor.YPosition = scaleMin + (scaleMax - scaleMin) / 3;
                }
            }
        }
        /// <summary>
        /// Each peak marker is drawn 5 units above the profile value at its index.
        /// </summary>
        private void GetPeaks(double[] ydata)
        {
            if (ydata != null)
            {
                _peaks = clsFiltUtils.findPeaks1D(ydata, thresholdVal);
                peaksPlot.ClearData();
                if (_peaks.Length > 0)
                {
                    double[] xs = new double[_peaks.Length];
                    double[] ys = new double[_peaks.Length];
                    for (int i = 0; i < _peaks.Length; i++)
                    {
                        xs[i] = _peaks[i];
                        ys[i] = ydata[(int)_peaks[i]] + 5;
                    }
                    peaksPlot.PlotXY(xs, ys);
                }
            }
        }

        /// <summary>
        /// Moving the threshold cursor only redoes the peak search on the cached profile. Moving
        /// any other cursor copies every capillary cursor into the position list, unless code is
        /// currently moving them.
        /// </summary>
        private void graph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (e.Cursor == thresholdCursor)
            {
                thresholdVal = (int)thresholdCursor.YPosition;
                GetPeaks(_filt);
            }
            else if (curWindow >= 0 && !dontUpdate)
            {
                setCapsToCursorPos();
            }
        }
        /// <summary>
        /// Bubble-sorts the cursors by XPosition so capillary numbering follows left-to-right order
        /// even after one is dragged past another. Example: 40, 10, 25 becomes 10, 25, 40.
        /// Positions are truncated to int and need a full block for curWindow in _capPositions,
        /// which AddCaps creates.
        /// </summary>
        private void setCapsToCursorPos()
        {
            double hold;
            int cnt = _capCursors.Length;
            dontUpdate = true;
            for (int i = 0; i < _capCursors.Length - 1; i++)
            {
                for (int j = 1; j < cnt; j++)
                {
                    if (_capCursors[j - 1].XPosition > _capCursors[j].XPosition)
                    {
                        hold = _capCursors[j].XPosition;
                        _capCursors[j].XPosition = _capCursors[j - 1].XPosition;
                        _capCursors[j - 1].XPosition = hold;
                    }
                }
                cnt--;
            }
            for (int j = 0; j < _capCursors.Length; j++)
            {
                int index = j + (curWindow * CapsPerWindow);
                _capPositions[index] = (int)_capCursors[j].XPosition;
                dataGridCapPos[1, index].Value = _capPositions[index].ToString();
                if (curWindow == 0)
                    windowCapIdx[j] = (int)_capCursors[j].XPosition + selWindows[curWindow].X;
            }
            dontUpdate = false;
        }
        /// <summary>
        /// Sorts the current window's block of positions in ascending order, then moves the cursors
        /// and grid cells to match. It does nothing unless a full block of twelve exists for the
        /// current window.
        /// </summary>
        private void setCursorsToCapPos()
        {
            int cnt = CapsPerWindow;
            dontUpdate = true;
            if (curWindow >= 0 && _capPositions.Count >= (curWindow * CapsPerWindow) + CapsPerWindow)
            {
                int hold;
                for (int i = 0; i < CapsPerWindow - 1; i++)
                {
                    for (int j = 1; j < cnt; j++)
                    {
                        int index = j + (curWindow * CapsPerWindow);
                        if (_capPositions[index - 1] > _capPositions[index])
                        {
                            hold = _capPositions[index];
                            _capPositions[index] = _capPositions[index - 1];
                            _capPositions[index - 1] = hold;
                        }
                    }
                    cnt--;
                }
                for (int j = 0; j < _capCursors.Length; j++)
                {
                    int index = j + (curWindow * CapsPerWindow);
                    _capCursors[j].XPosition = _capPositions[index];
                    dataGridCapPos[1, index].Value = _capPositions[index].ToString();
                    if (curWindow == 0)
                        windowCapIdx[j] = (int)_capCursors[j].XPosition + selWindows[curWindow].X;
                }
            }
            dontUpdate = false;
        }
        /// <summary>
        /// Pads the list with zeros to twelve entries per window without shrinking it. The grid is
        /// rebuilt with rows numbered from 1 whenever its row count differs, which also picks up
        /// removals made by btnDeleteSel.
        /// </summary>
        private void AddCaps()
        {
            int newCount = selWindows.Count * CapsPerWindow;
            if (newCount > _capPositions.Count)
            {
                for (int i = _capPositions.Count; i < newCount; i++)
                    _capPositions.Add(0);
            }
            if (newCount != dataGridCapPos.RowCount)
            {
                dataGridCapPos.Rows.Clear();
                dontUpdate = true;
                for (int i = 0; i < _capPositions.Count; i++)
                {
                    object[] row = new object[] { (i + 1).ToString(), _capPositions[i].ToString() };
                    dataGridCapPos.Rows.Add(row);
                }
                dontUpdate = false;
            }
        }

        private void btnNewLocation_Click(object sender, EventArgs e)
        {
            FindCaps();
        }
        /// <summary>
        /// Fills the current window's slots from the right with the last detected peaks: the last
        /// peak goes to slot 11, the one before it to slot 10, and so on. With 15 peaks, peaks
        /// 3..14 fill slots 0..11; with fewer than 12, the leftmost slots keep their old values.
        /// </summary>
        private void FindCaps()
        {
            if (curWindow >= 0 && _peaks != null && _peaks.Length > 0)
            {
                int indx = curWindow * CapsPerWindow;
                if (_capPositions.Count > indx)
                {
                    int j = _peaks.Length;
                    for (int i = CapsPerWindow - 1; i >= 0; i--)
                    {
                        int hold = indx + i;
                        if (j > 0)
                        {
                            _capPositions[hold] = (int)_peaks[j - 1];
                            j--;
                        }
                    }
                    setCursorsToCapPos();
                }
            }
        }

        /// <summary>
        /// Rejects text that is not a non-negative integer and keeps the cell in edit mode until it
        /// is corrected.
        /// </summary>
        private void dataGridCapPos_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            dataGridCapPos.Rows[e.RowIndex].ErrorText = "";
            if (dataGridCapPos.Rows[e.RowIndex].IsNewRow) { return; }
            int newInteger;
            if (!int.TryParse(e.FormattedValue.ToString(), out newInteger) || newInteger < 0)
            {
                e.Cancel = true;
                dataGridCapPos.Rows[e.RowIndex].ErrorText = "the value must be a non-negative integer";
            }
        }

        /// <summary>
        /// The row index is the list index, so an edit writes straight into _capPositions. Only the
        /// current window's block is then re-sorted and shown on the cursors.
        /// </summary>
        private void dataGridCapPos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int hold;
            if (!dontUpdate && row >= 0 && e.ColumnIndex == 1 && int.TryParse(dataGridCapPos[e.ColumnIndex, e.RowIndex].Value.ToString(), out hold))
            {
                _capPositions[row] = hold;
                setCursorsToCapPos();
            }
        }

        /// <summary>
        /// Removes the window and the twelve positions at the same block offset, so later windows'
        /// blocks shift down with them and stay aligned.
        /// </summary>
        private void btnDeleteSel_Click(object sender, EventArgs e)
        {
            if (numSelWindow.Value > 0)
            {
                int ndx = (int)numSelWindow.Value - 1;
                if (ndx < selWindows.Count)
                    selWindows.RemoveAt(ndx);

                ndx *= CapsPerWindow;
                for (int i = 0; i < CapsPerWindow; i++)
                {
                    if (_capPositions.Count > ndx)
                        _capPositions.RemoveAt(ndx);
                }
                AddCaps();
                pictureBox1.Refresh();
                // Decrementing the spinner raises ValueChanged, which replots. At the minimum the
                // value cannot change, so the handler is called directly.
                if (numSelWindow.Value > numSelWindow.Minimum)
                    numSelWindow.Value--;
                else
                    numSelWindow_ValueChanged(sender, e);
                if (selWindows.Count > 0)
                    numSelWindow.Maximum = selWindows.Count;
            }
        }
        /// <summary>
        /// Shows the form modally and returns the exported raw file path, or an empty string if
        /// nothing was saved.
        /// </summary>
        public static string GetFrom2D(string name2D)
        {
            FileName = "";
            Form2DAlign frm = new Form2DAlign(name2D);
            frm.ShowDialog();
            frm.Dispose();
            return FileName;
        }
        /// <summary>
        /// For each capillary index, uses window 0's absolute column to build a full-height trace
        /// over frames and measures the average peak width. It then takes traces along two single
        /// pixel rows and fits how the peak time shifts between them. The two row traces go to
        /// Cap-n.csv beside the raw file.
        /// </summary>
        private void ComputeDeltaT()
        {
            double[] data1, data2, filt;
            StreamWriter sw = null;
            int findWidth = 100;
            int minPk = 4;
            int delta = 0;
            double avgWidth;
            int nCnt;
            Rectangle win = new Rectangle(0, 0, pictureBox1.Image.Width, pictureBox1.Image.Height);
            List<TPeakRecs> list1, list2, list3;
            // For Each Capillary in the Window
            for (int i = 0; i < CapsPerWindow; i++)
            {
                sw = new StreamWriter(Path.GetDirectoryName(FileRaw2D) + Path.DirectorySeparatorChar + "Cap-" + (i + 1).ToString() + ".csv");
                win.Y = 0;
                win.Height = pictureBox1.Image.Height;
                // Collect tot image intensity at each time distance across the capillary
                data1 = GetTrace(windowCapIdx[i], win);
                clsMultiPtConv.Filter(data1, out filt);
                Baseline.CalcBaseline(filt, out data1, filt.Length / 20, 50, true);
                findWidth = 100;
                // Locate the intensity peaks on center traces as an aid for finding the start of each peak.
                clsPeaksReport.findPeaks1D(data1, findWidth, minPk, 0, 0, out list1);
                // compute the average peak width
                avgWidth = 0;
                nCnt = 0;
                for (int j = 0; j < list1.Count; j++)
                {
                    avgWidth += list1[j].end - list1[j].start;
                    nCnt++;
                }
                // When the full trace shows no peaks, this capillary's slope and intercept keep
                // their previous values.
                if (nCnt > 0)
                {
                    avgWidth /= nCnt;
                    // The rows sit at one fifth and four fifths of the image height. For a 500-row
                    // image that is 100 and 400, so delta is 300. Delta is taken before any swap,
                    // so it stays positive.
                    int pix1 = pictureBox1.Image.Height / 5;
                    int pix2 = pictureBox1.Image.Height - pix1;
                    delta = pix2 - pix1;
                    // "Bottom up" swaps the rows so the first trace comes from the lower row.
                    if (comboFlowDir.SelectedIndex == 0)
                    {
                        // Reverse the pixel order
                        int ph = pix2;
                        pix2 = pix1;
                        pix1 = ph;
                    }
                    if (debugLog != null)
                    {
                        string msg = "Pix row #1, " + pix1;
                        debugLog.Log(msg);
                        msg = "Pix row #2, " + pix2;
                        debugLog.Log(msg);
                    }
                    // Top Row
                    win.Height = 1;
                    win.Y = pix1;
                    // Collect tot image intensity along a horizontal pixel line for capillary "Capidx"
                    data1 = GetTrace(windowCapIdx[i], win);
                    findWidth = 50;
                    clsMultiPtConv.Filter(data1, out filt);
                    Baseline.CalcBaseline(filt, out data1, filt.Length / 20, 50, true);
                    // Locate the intensity peaks on the pixel row as an aid for finding the center of each peak.
                    clsPeaksReport.findPeaks1D(data1, findWidth, minPk, 0, 0, out list2);
                    // Bottom row
                    win.Y = pix2;
                    // Collect tot image intensity along a horizontal pixel line for capillary "Capidx"
                    data2 = GetTrace(windowCapIdx[i], win);
                    clsMultiPtConv.Filter(data2, out filt);
                    Baseline.CalcBaseline(filt, out data2, filt.Length / 20, 50, true);
                    // Locate the intensity peaks on the pixel row as an aid for finding the start of each peak.
                    clsPeaksReport.findPeaks1D(data2, findWidth, minPk, 0, 0, out list3);
                    if (sw != null)
                    {
                        string line = "X, Y=" + pix1.ToString() + ", Y=" + pix2.ToString();
                        sw.WriteLine(line);
                        //Log the trace arrays ASCII by lines
                        for (int k = 0; k < data1.Length; k++)
                        {
                            line = k.ToString() + ", " + data1[k].ToString() + ", " + data2[k].ToString();
                            sw.WriteLine(line);
                        }
                        sw.Close();
                    }
                    //compute slope and intercept
                    slope[i] = GetSlope(list2, list3, delta, avgWidth, out intercept[i]);
                }
                else
                    sw.Close();
            }
        }
        /// <summary>
        /// Pairs each first-row peak with the first second-row peak, in list order, that lies more
        /// than one index later, and keeps the pair only if it is within avgWidth. Example: 500 and
        /// 530 with avgWidth 40 and deltaPix 300 give the point (500, 0.1). A fit of these points
        /// gives shift per row against time.
        /// </summary>
        private double GetSlope(List<TPeakRecs> peakRow1, List<TPeakRecs> peakRow2, int deltaPix, double avgWidth, out double intercept)
        {
            double fitSlope = 1;
            intercept = 0;
            List<PointD> list = new List<PointD>();
            if (debugLog != null)
            {
                string line = "";
                for (int i = 0; i < peakRow1.Count; i++)
                {
                    if (i > 0)
                        line += ", ";
                    line += peakRow1[i].pos.ToString();
                }
                debugLog.Log(line);
                line = "";
                for (int i = 0; i < peakRow2.Count; i++)
                {
                    if (i > 0)
                        line += ", ";
                    line += peakRow2[i].pos.ToString();
                }
                debugLog.Log(line);
            }
            // Foreach Peak in row1
            for (int i = 0; i < peakRow1.Count; i++)
            {
                bool found = false;
                int xPos = peakRow1[i].pos;
                // Foreach Peak in row2
                for (int j = 0; j < peakRow2.Count && !found; j++)
                {
                    if (xPos + 1 < peakRow2[j].pos)
                    {
                        // Proceed when the x-pos of the shifted peaks should differ by >= dX
                        found = true;
                        if (xPos + avgWidth >= peakRow2[j].pos)
                        {
                            PointD pt;
                            pt.X = xPos;
                            pt.Y = ((float)peakRow2[j].pos - xPos) / deltaPix;
                            list.Add(pt);
                            if (debugLog != null)
                            {
                                debugLog.Log("Point (x,y): " + pt.X.ToString("####0.0###") + ", " + pt.Y.ToString("####0.0###"));
                            }
                        }
                    }
                }
            }
            //return slope of yPos vs xPos
            fitSlope = GetM(list.ToArray(), out intercept);
            if (debugLog != null)
            {
                debugLog.Log("slope = " + fitSlope.ToString("###0.0#####") + ", intercept = " + intercept.ToString("###0.0#####"));
            }
            return fitSlope;
        }
        /// <summary>
        /// Fits y = m*x + b by least squares, with m = Σ(x - x̄)y / Σ(x - x̄)² and b = (Σy -
        /// mΣx)/n. Example: (0, 0.1) and (100, 0.2) give m 0.001 and b 0.1. An empty list or no
        /// spread in x returns 0 and 0.
        /// </summary>
        private double GetM(PointD[] pts, out double b)
        {
            List<PointD> points = pts.ToList<PointD>();
            bool fin = false;
            double m = 0;
            int numRepeats = 1;
            b = 0;
            double medY = 0;
            while (!fin)
            {
                double xSum = 0;
                double ySum = 0;
                double STxx = 0;
                double STxy = 0;
                int cnt = points.Count;
                for (int i = 0; i < cnt; i++)
                {
                    xSum += points[i].X;
                    ySum += points[i].Y;
                }
                for (int i = 0; i < cnt; i++)
                {
                    double val = points[i].X - xSum / cnt;
                    STxx += val * val;
                    STxy += val * points[i].Y;
                    medY += points[i].Y;
                }
                medY /= cnt;
                if (STxx != 0)
                {
                    m = STxy / STxx;
                    b = (ySum - xSum * m) / cnt;
                }
                else
                {
                    m = 0;
                    b = 0;
                    fin = true;
                }    
                if (!fin)
                {
                    fin = true;
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        // On the first pass medY is the mean Y. Points whose absolute value is
                        // further than half of it from the fitted line's absolute value are
                        // removed.
                        if(Math.Abs(Math.Abs(points[i].Y) - Math.Abs(m * points[i].X + b)) > Math.Abs(medY/2))
                        {
                            points.RemoveAt(i);
                            fin = false;
                        }
                    }
                    // numRepeats allows one extra fit at most, and only while at least four points
                    // remain.
                    if (points.Count >= 4)
                    {
                        if (numRepeats-- > 0)
                            continue;
                    }
                    fin = true;
                }
            }
            return m;
        }
        /// <summary>
        /// For each frame, averages the three columns around capIdx, offset by win.X, on every row
        /// of win, then averages those row values into one value. A capIdx of 0 or less returns all
        /// zeros.
        /// </summary>
        private double[] GetTrace(int capIdx, Rectangle win)
        {
            double tot;
            double[] data = new double[raw2D_data.Length];
            if (capIdx > 0)
            {
                for (int j = 0; j < raw2D_data.Length; j++)
                {
                    int c = 0;
                    tot = 0;
                    int x, y;
                    for (y = win.Y; y < win.Y + win.Height; y++)
                    {
                        double tmp = 0;
                        int n = 0;
                        for (int i = capIdx - 1; i <= capIdx + 1 && i < raw2D_data[j].Length; i++)
                        {
                            x = i + win.X;
                            if (x >= 0 && x < raw2D_data[j].Length)
                            {
                                tmp += raw2D_data[j][x][y];
                                n++;
                            }
                        }
                        if (n > 0)
                        {
                            tot += tmp / n;
                            c++;
                        }
                    }
                    if (c > 0)
                        data[j] = tot / c;
                }
            }
            return data;
        }
    }
}
