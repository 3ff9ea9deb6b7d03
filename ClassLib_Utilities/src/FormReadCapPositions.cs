/*
 * Loads a raw detector file from a path or a byte array, plots its baseline-filtered intensity
 * against sample index, and marks each capillary position as a vertical cursor on the graph and as
 * a row in the grid. The capLocations array holds the current positions. Every edit path rewrites
 * it: peak detection, restoring originals, dragging a cursor, typing in the grid, and inserting or
 * deleting from either context menu. Cursors and rows are then rebuilt through ShowCapLocations or
 * reordered in place through GetBlueCapsInOrder. The dontUpdate flag silences the cursor and cell
 * events those rebuilds raise, and OK writes the array back into the file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using ClassLib_Utilities.Filters;
using NationalInstruments.UI;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Modal dialog; callers read DialogResult and, after OK, the CapLocations property.
    /// </summary>
    public class FormReadCapPositions : Form
    {
        /// <summary>
        /// Folder the Open dialog starts in, always ending with a directory separator.
        /// </summary>
        private string initPath;
        /// <summary>
        /// Current positions in sample-index units; index i matches grid row i and blueCursors[i]
        /// whenever the display is in step.
        /// </summary>
        private ushort[] capLocations;
        /// <summary>
        /// One vertical cursor per capillary, rebuilt by ShowCapLocations; the after-move handler
        /// finds the moved capillary by its index here.
        /// </summary>
        private XYCursor[] blueCursors;
        private clsRALMENEXRawFile clsRawData;
        /// <summary>
        /// While true, the cursor-move and cell-changed handlers return at once, so code that sets
        /// cursors or cells itself does not re-enter them.
        /// </summary>
        private bool dontUpdate;
        /// <summary>
        /// Peak-detection threshold, set from the red cursor's Y position; it stays 0 until that
        /// cursor is moved.
        /// </summary>
        private int thresholdVal;
        private ToolStripMenuItem menuInsertCap;
        private ToolStripMenuItem menuDeleteCap;
        private ToolStripMenuItem menuZoomXY;
        private ToolStripMenuItem menuZoomX;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem gridMenuDelete;
        private ToolStripMenuItem gridMenuInsert;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripButton btnNewLocation;
        private ToolStripButton btnOriginalLocations;
        private ToolStrip toolStrip1;
        private SplitContainer splitContainer1;
        private ToolStripButton btnOpen;
        private ToolStripButton btnOK;
        private ToolStripButton btnCancel;
        private RALMENEX.Controls.Charting.Graph graph1;
        private ScatterPlot scatterPlot1;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private GroupBox _gbCapLoc;
        private DataGridView dataGridCapPos;
        private DataGridViewTextBoxColumn ColCapNo;
        private DataGridViewTextBoxColumn ColCapPos;
        private OpenFileDialog openFileDialog1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labStatus;
        private XYCursor thresCursor;
        private ScatterPlot peaksPlot;
        private ToolStripStatusLabel labInfo;
        private string rawFilePath = string.Empty;
        /// <summary>
        /// Count of capillaries from the last loaded position set.
        /// </summary>
        private int capCount = 12;
        /// <summary>
        /// Required number of capillaries for OK; -1 or any value of zero or below means any count
        /// is accepted.
        /// </summary>
        private int fixedCapCount = -1;
        /// <summary>
        /// Screen coordinates of the mouse when the graph's context menu opened, so the menu
        /// handlers act where the user right-clicked and not where the menu item was clicked.
        /// </summary>
        private System.Drawing.Point ContextMousePos = new System.Drawing.Point(0, 0);

        public FormReadCapPositions()
            : base()
        {
            this.InitializeComponent();
            this.CustomizeInit();
            // Chained constructors that take a count set this again after this body runs.
            fixedCapCount = -1;
            this.initPath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
        }

        public FormReadCapPositions(string initial_file)
            : this()
        {
            this.initPath = Path.GetDirectoryName(initial_file) + Path.DirectorySeparatorChar;
            this.ShowFileCapInfo(initial_file);
        }

        /// <summary>
        /// With a byte array no file path is recorded, so initPath stays at the executable's folder
        /// and OK cannot save (see btnOK_Click).
        /// </summary>
        public FormReadCapPositions(byte[] initial_file, int capCount) : this()
        {
            fixedCapCount = capCount;
            this.ShowFileCapInfo(initial_file);
        }

        public FormReadCapPositions(string initial_file, int capCount)
            : this()
        {
            fixedCapCount = capCount;
            this.initPath = Path.GetDirectoryName(initial_file) + Path.DirectorySeparatorChar;
            this.ShowFileCapInfo(initial_file);
        }

        /// <summary>
        /// Adds zoom, insert and delete items to the graph's own context menu and hooks its Opening
        /// event to capture the click position before any item runs.
        /// </summary>
        private void CustomizeInit()
        {
            menuZoomXY = new System.Windows.Forms.ToolStripMenuItem();
            menuZoomXY.Name = "ZoomXY";
            menuZoomXY.Size = new System.Drawing.Size(154, 22);
            menuZoomXY.Text = "&Zoom XY";
            menuZoomXY.ToolTipText = "Zoom in on selected rectangle";
            menuZoomXY.Click += new System.EventHandler(menuZoomXY_Click);
            menuZoomX = new System.Windows.Forms.ToolStripMenuItem();
            menuZoomX.Name = "ZoomX";
            menuZoomX.Size = new System.Drawing.Size(154, 22);
            menuZoomX.Text = "Z&oom X axis";
            menuZoomX.ToolTipText = "Zoom the selected x axis range";
            menuZoomX.Click += new System.EventHandler(menuZoomX_Click);
            menuInsertCap = new System.Windows.Forms.ToolStripMenuItem();
            menuInsertCap.Name = "menuInsertCap";
            menuInsertCap.Size = new System.Drawing.Size(154, 22);
            menuInsertCap.Text = "&Insert capillary";
            menuInsertCap.ToolTipText = "Add a peak at the mouse position";
            menuInsertCap.Click += new System.EventHandler(menuInsertCap_Click);
            menuDeleteCap = new System.Windows.Forms.ToolStripMenuItem();
            menuDeleteCap.Name = "MenuDeleteCap";
            menuDeleteCap.Size = new System.Drawing.Size(154, 22);
            menuDeleteCap.Text = "&Delete capillary";
            menuDeleteCap.ToolTipText = "Removed the capillary at the mouse position.";
            menuDeleteCap.Click += new System.EventHandler(menuDeleteCap_Click);

            graph1.contextMenuOpts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
                this.menuZoomXY, 
                this.menuZoomX, 
                this.menuInsertCap, 
                this.menuDeleteCap});
            graph1.contextMenuOpts.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            TranslateText();
        }

        /// <summary>
        /// Replaces each caption only when the language lookup returns a non-empty string, so
        /// untranslated items keep their designer text.
        /// </summary>
        public void TranslateText()
        {
            string TStr = string.Empty;
            if ((TStr = clsLanguage.GetText("Open")) != string.Empty)
            {
                btnOpen.Text = TStr;
            }
            if ((TStr = clsLanguage.GetTextNoAmp("OK")) != string.Empty)
            {
                btnOK.Text = TStr;
            }
            if ((TStr = clsLanguage.GetText("Cancel")) != string.Empty)
            {
                btnCancel.Text = TStr;
            }
            if ((TStr = clsLanguage.GetText("Original")) != string.Empty)
            {
                btnOriginalLocations.Text = TStr;
            }
            if ((TStr = clsLanguage.GetText("Locate caps")) != string.Empty)
            {
                btnNewLocation.Text = TStr;
            }
            if ((TStr = clsLanguage.GetText("Capillaries")) != string.Empty)
            {
                _gbCapLoc.Text = TStr;
            }
            if ((TStr = clsLanguage.GetText("Cap")) != string.Empty)
            {
                string TStr2;
                // The number column header is only changed when both words translate, giving e.g.
                // "Cap #".
                if ((TStr2 = clsLanguage.GetText("#")) != string.Empty)
                {
                    dataGridCapPos.Columns["ColCapNo"].HeaderText = TStr + " " + TStr2;
                }
            }
            if ((TStr = clsLanguage.GetText("Cap Position")) != string.Empty)
            {
                dataGridCapPos.Columns["ColCapPos"].HeaderText = TStr;
            }
            if ((TStr = clsLanguage.GetText("Capillaries found")) != string.Empty)
            {
                labStatus.Text = TStr + ": 0";
            }

        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw Data Files|*.raw";
            openFileDialog1.Title = "Select a raw data file";
            openFileDialog1.InitialDirectory = initPath;
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                this.ShowFileCapInfo(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Replaces the raw-file object, then plots and lists positions only if the file has both
        /// initial positions and filtered data; otherwise the previous plot and list stay on
        /// screen. Any exception during load is reported in a message box and not rethrown.
        /// </summary>
        private void ShowFileCapInfo(string fname)
        {
            try
            {
                string TStr;
                if ((TStr = clsLanguage.GetText("Raw file")) != string.Empty)
                {
                    this.Text = TStr + ": " + fname;
                }
                else
                {
                    this.Text = "Raw file: " + fname;
                }
                clsRawData = new clsRALMENEXRawFile(fname);
                RawFileInfo info = clsRawData.RawInfo;
                if (info.initCapPoss != null && clsRawData.BaselineFilteredData != null)
                {
                    // Recorded only once the file's positions are shown, so OK saves them to the
                    // file they came from.
                    rawFilePath = fname;
                    this.PlotIntensity(clsRawData.BaselineFilteredData);
                    capLocations = new ushort[info.initCapPoss.Length];
                    // The dialog shows first the positions the file's traces come from;
                    // btnOriginalLocations_Click switches to the initial set.
                    ushort[] shown = info.CapPosInUse;
                    capCount = shown.Length;
                    for (int icap = 0; icap < shown.Length; icap++)
                    {
                        capLocations[icap] = shown[icap];
                    }
                    this.ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading capillaries from the raw data file.\n" + ex.Message, "Capillary Alignment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the path overload but leaves the title and rawFilePath unchanged.
        /// </summary>
        private void ShowFileCapInfo(byte[] raw)
        {
            try
            {
                clsRawData = new clsRALMENEXRawFile(raw);
                RawFileInfo info = clsRawData.RawInfo;
                if (info.initCapPoss != null && clsRawData.BaselineFilteredData != null)
                {
                    this.PlotIntensity(clsRawData.BaselineFilteredData);
                    capLocations = new ushort[info.initCapPoss.Length];
                    ushort[] shown = info.CapPosInUse;
                    capCount = shown.Length;
                    for (int icap = 0; icap < shown.Length; icap++)
                    {
                        capLocations[icap] = shown[icap];
                    }
                    this.ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading capillaries from the raw data file.\n" + ex.Message, "Capillary Alignment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// X values are simply the sample indices 0..n-1, so cursor X positions map straight to
        /// array indices; old peak markers are cleared because they belong to the previous data.
        /// </summary>
        private void PlotIntensity(double[] ydata)
        {
            double[] xdata = new double[ydata.Length];
            this.peaksPlot.ClearData();
            for (int i = 0; i < xdata.Length; i++)
            {
                xdata[i] = i;
            }
            scatterPlot1.PlotXY(xdata, ydata);
        }

        /// <summary>
        /// Replaces capLocations with the detected peaks only when at least one is found; with
        /// none, the markers are cleared but the old positions, cursors and rows remain.
        /// </summary>
        private void PlotPeaks(double[] ydata)
        {
            //find the peaks
            ushort[] newCaps = clsFiltUtils.findPeaks1D(ydata, thresholdVal);
            this.peaksPlot.ClearData();
            if (newCaps.Length != 0)
            {
                capLocations = new ushort[newCaps.Length];
                double[] xdata = new double[newCaps.Length];
                double[] ydata2 = new double[newCaps.Length];
                for (int i = 0; i < newCaps.Length; i++)
                {
                    capLocations[i] = newCaps[i];
                    xdata[i] = newCaps[i];
                    // Each marker sits 2.0 above the intensity at its peak, so the down-triangle
                    // points at the peak rather than covering it.
                    ydata2[i] = ydata[capLocations[i]] + 2.0;
                }
                //plot them
                this.peaksPlot.PlotXY(xdata, ydata2);
                //add a list of the positions;
                ShowCapLocations(capLocations);
            }
        }

        /// <summary>
        /// Rebuilds every cursor and grid row from caps. Clearing the graph's cursors also removes
        /// the red threshold cursor, which is why it is added back after the loop.
        /// </summary>
        private void ShowCapLocations(ushort[] caps)
        {
            dontUpdate = true;   //prevent cursor event code calls on next two lines
            this.graph1.Cursors.Clear();
            this.dataGridCapPos.Rows.Clear();
            blueCursors = new XYCursor[caps.Length];
            string TStr;
            for (int icap = 0; icap < caps.Length; icap++)
            {
                //Add list of cap positions
                object[] dataRow = new object[2];
                // Capillary numbers are 1-based in the grid while the arrays stay 0-based.
                dataRow[0] = (icap + 1).ToString();
                dataRow[1] = caps[icap].ToString();
                //Add a blue cursors
                blueCursors[icap] = new XYCursor();
                blueCursors[icap].HorizontalCrosshairMode = CursorCrosshairMode.None;
                blueCursors[icap].Plot = this.scatterPlot1;
                blueCursors[icap].PointSize = new System.Drawing.Size(0, 0);
                blueCursors[icap].PointStyle = PointStyle.None;
                // Nearest-point snapping keeps a dragged cursor on an existing sample index.
                blueCursors[icap].SnapMode = CursorSnapMode.NearestPoint;
                blueCursors[icap].Color = Color.LightBlue;
                blueCursors[icap].XPosition = caps[icap];
                this.graph1.Cursors.Add(blueCursors[icap]);
                dataGridCapPos.Rows.Add(dataRow);
            }
            this.graph1.Cursors.Add(thresCursor);
            dontUpdate = false;
            if ((TStr = clsLanguage.GetText("Capillaries found")) != string.Empty)
            {
                labStatus.Text = TStr + ": " + caps.Length.ToString();
            }
            else
            {
                labStatus.Text = "Capillaries found: " + caps.Length.ToString();
            }
        }

        /// <summary>
        /// Sorts the positions and writes them back by index into the array, the grid cells and the
        /// cursors, without rebuilding anything. It relies on all three having the same length,
        /// which ShowCapLocations ensures. Example: after dragging capillary 2 from 300 to 120 with
        /// others at 100 and 200, the order becomes 100, 120, 200.
        /// </summary>
        private void GetBlueCapsInOrder()
        {
            dontUpdate = true;
            List<ushort> lcaps = capLocations.ToList<ushort>();
            lcaps.Sort();
            for (int icap = 0; icap < capLocations.Length; icap++)
            {
                capLocations[icap] = lcaps[icap];
                dataGridCapPos.Rows[icap].Cells[1].Value = lcaps[icap];
                blueCursors[icap].XPosition = lcaps[icap];
            }
            dontUpdate = false;
        }

        /// <summary>
        /// Restores the initial positions from the file and makes their count the current count.
        /// </summary>
        private void btnOriginalLocations_Click(object sender, EventArgs e)
        {
            if (clsRawData != null)
            {
                RawFileInfo info = clsRawData.RawInfo;
                if (info.initCapPoss != null)
                {
                    capLocations = new ushort[info.initCapPoss.Length];
                    capCount = info.initCapPoss.Length;
                    for (int icap = 0; icap < info.initCapPoss.Length; icap++)
                    {
                        capLocations[icap] = info.initCapPoss[icap];
                    }
                    this.ShowCapLocations(capLocations);
                }
            }
        }

        /// <summary>
        /// Adds a position and keeps the list sorted; an exact duplicate is refused with a message.
        /// Positions are stored as ushort.
        /// </summary>
        private void insertCap(int xLoc)
        {
            List<ushort> lcaps = capLocations.ToList<ushort>();
            if (lcaps.Contains((ushort)xLoc))
            {
                MessageBox.Show("There is a capillary at that location");
                return;
            }
            lcaps.Add((ushort)xLoc);
            lcaps.Sort();
            capLocations = lcaps.ToArray();
            this.ShowCapLocations(capLocations);
        }

        /// <summary>
        /// Removes the position nearest xLoc within 5 samples. Because the comparison is strict,
        /// the first of two equally near positions wins: with 100, 104 and 120 and xLoc 102, 100 is
        /// removed. Nothing within 5 samples gives a message.
        /// </summary>
        private void deleteCap(int xLoc)
        {
            int halfWidth = 5;
            int index = -1;
            int minDist = halfWidth + 1;
            List<ushort> lcaps = capLocations.ToList<ushort>();
            for (int ic = 0; ic < lcaps.Count; ic++)
            {
                int dist = Math.Abs(xLoc - lcaps[ic]);
                if (dist <= halfWidth && dist < minDist)//less closest; 
                {
                    minDist = dist;
                    index = ic;
                }
            }
            if (index >= 0)
            {
                lcaps.RemoveAt(index);
                capLocations = lcaps.ToArray();
                this.ShowCapLocations(capLocations);
            }
            else
            {
                MessageBox.Show("No capillary at that location to remove.");
            }
        }

        /// <summary>
        /// Converts the saved screen position to graph client coordinates and then to a value the
        /// code treats as a fraction of the plot width. Example: axis 0 to 2000 and fraction 0.25
        /// gives 500. Outside the open interval 0 to 1 the result is -1.
        /// </summary>
        private int GetGraphMouseXPos()
        {
            System.Drawing.Point tp = graph1.PointToClient(ContextMousePos);
            PointF pp = graph1.PointToVirtual(tp);
            int result = -1;
            double xmin, xmax;
            xmin = graph1.XAxes[0].Range.Minimum;
            xmax = graph1.XAxes[0].Range.Maximum;
            if (pp.X > 0.0 && pp.X < 1.0)
            {
                result = (int)(xmin + pp.X * (xmax - xmin));
            }
            return result;
        }

        /// <summary>
        /// The red cursor sets the threshold. A blue cursor updates its own slot, then all
        /// positions are re-sorted so grid row order follows position order.
        /// </summary>
        private void graph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (!dontUpdate)//to prevent disasters
            {
                if (e.Cursor == thresCursor)
                {
                    thresholdVal = (int)thresCursor.YPosition;
                }
                else
                {
                    for (int i = 0; i < blueCursors.Length; i++)
                    {
                        if (e.Cursor == blueCursors[i])
                        {
                            // The X position is truncated to a whole sample index when cast.
                            capLocations[i] = (ushort)blueCursors[i].XPosition;
                        }
                    }
                    GetBlueCapsInOrder();
                }
            }
        }

        private void btnNewLocation_Click(object sender, EventArgs e)
        {
            if (clsRawData != null && clsRawData.BaselineFilteredData != null)
            {
                PlotPeaks(clsRawData.BaselineFilteredData);
            }
        }

        /// <summary>
        /// Closes without saving; the caller sees DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// When a fixed count was given, OK is refused until the number of positions matches it.
        /// Saving and closing happen only when a file path and loaded data exist.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (fixedCapCount > 0 && fixedCapCount != capLocations?.Length)
            {
                MessageBox.Show("Capillary count must = " + fixedCapCount);
                return;
            }
            if (rawFilePath != string.Empty && clsRawData != null)
            {
                clsRawData.SaveCapillaries(rawFilePath, capLocations);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Returns the working array itself, so later edits by the caller change the dialog's data;
        /// it is null if nothing was loaded.
        /// </summary>
        public ushort[] CapLocations
        {
            get
            {
                return capLocations;
            }
        }

        /// <summary>
        /// These two items only choose which axes a later zoom selection affects.
        /// </summary>
        private void menuZoomXY_Click(object sender, EventArgs e)
        {
            graph1.ZoomOnSelectionAxes = RALMENEX.Controls.Charting.ZoomAxesSelect.XY;
        }

        private void menuZoomX_Click(object sender, EventArgs e)
        {
            graph1.ZoomOnSelectionAxes = RALMENEX.Controls.Charting.ZoomAxesSelect.X;
        }

        /// <summary>
        /// Uses the position captured when the menu opened. The result must be above 0, and it is
        /// also echoed in the status bar.
        /// </summary>
        private void menuInsertCap_Click(object sender, EventArgs e)
        {
            int xPos = GetGraphMouseXPos();
            if (xPos > 0)
            {
                labInfo.Text = " X = " + xPos.ToString();
                insertCap(xPos);
            }
        }

        private void menuDeleteCap_Click(object sender, EventArgs e)
        {
            int xPos = GetGraphMouseXPos();
            if (xPos > 0)
            {
                deleteCap(xPos);
            }
        }

        /// <summary>
        /// Runs before any item's Click, so ContextMousePos is always the right-click point.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMousePos.X = System.Windows.Forms.Control.MousePosition.X;
            ContextMousePos.Y = System.Windows.Forms.Control.MousePosition.Y;
        }

        /// <summary>
        /// Inserts after the selected row. With a following neighbour the new position is midway
        /// (100 and 140 give 120), or selected plus 2 if the neighbour is not larger. On the last
        /// row it adds the previous gap (100 and 140, row 2, give 180); a single row gives selected
        /// plus 20. The result is clamped to the x-axis range, and the row after the selection is
        /// then highlighted.
        /// </summary>
        private void GridMenuInsertClick(object sender, EventArgs e)
        {
            int cursel = dataGridCapPos.CurrentRow != null ? dataGridCapPos.CurrentRow.Index : -1;
            int tloc = 0;
            int maxx = (int)xAxis1.Range.Maximum;
            if (cursel >= 0 && cursel < capLocations.Length)
            {
                if (cursel + 1 < capLocations.Length)
                {
                    if (capLocations[cursel] < capLocations[cursel + 1])
                    {
                        tloc = capLocations[cursel] + (capLocations[cursel + 1] - capLocations[cursel]) / 2;
                    }
                    else tloc = capLocations[cursel] + 2;
                }
                else if (cursel > 0)
                {
                    tloc = capLocations[cursel] + Math.Abs(capLocations[cursel] - capLocations[cursel - 1]);
                }
                else tloc = capLocations[cursel] + 20;
                if (tloc < 0) tloc = 0;
                if (tloc > maxx) tloc = maxx;
                this.insertCap(tloc);
                if (cursel + 1 < this.dataGridCapPos.Rows.Count)
                {
                    dataGridCapPos.Rows[cursel + 1].Selected = true;
                }
            }
            else
            {
                MessageBox.Show("No row selected");
            }
        }

        /// <summary>
        /// Passes the selected row's exact position to deleteCap, so its 5-sample search always
        /// finds that capillary. The same row index is then reselected, now pointing at the next
        /// capillary.
        /// </summary>
        private void GridMenuDeleteClick(object sender, EventArgs e)
        {
            int cursel = dataGridCapPos.CurrentRow != null ? dataGridCapPos.CurrentRow.Index : -1;
            if (cursel >= 0 && cursel < capLocations.Length)
            {
                this.deleteCap(capLocations[cursel]);
                if (cursel < this.dataGridCapPos.Rows.Count)
                {
                    dataGridCapPos.Rows[cursel].Selected = true;
                }
            }
        }

        /// <summary>
        /// Only the position column is handled. Text that does not parse is ignored, and values
        /// outside 1 to the x-axis maximum are rejected with a message. An accepted value is stored
        /// and the list re-sorted, so the edited row can move.
        /// </summary>
        private void DataGridCapPosCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!dontUpdate)
            {
                int row = e.RowIndex;
                int tloc;
                int maxx = (int)xAxis1.Range.Maximum;
                if (row >= 0 && e.ColumnIndex == 1 && row < capLocations.Length)
                {
                    if (int.TryParse(Convert.ToString(dataGridCapPos[e.ColumnIndex, e.RowIndex].Value), out tloc))
                    {
                        if (tloc > 0 && tloc <= maxx)
                        {
                            capLocations[row] = (ushort)tloc;
                            this.GetBlueCapsInOrder();
                        }
                        else
                        {
                            MessageBox.Show("Value out of range");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the grid context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the graph with the intensity plot, a marker-only peaks plot and the red
        /// threshold cursor on the left, and the position grid with its insert/delete menu on the
        /// right. The threshold cursor has its vertical crosshair turned off, so it acts as a
        /// horizontal line. Only the position column of the grid can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnOriginalLocations = new System.Windows.Forms.ToolStripButton();
            this.btnNewLocation = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graph1 = new RALMENEX.Controls.Charting.Graph();
            this.thresCursor = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.peaksPlot = new NationalInstruments.UI.ScatterPlot();
            this._gbCapLoc = new System.Windows.Forms.GroupBox();
            this.dataGridCapPos = new System.Windows.Forms.DataGridView();
            this.ColCapNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCapPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridMenuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.labInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresCursor)).BeginInit();
            this._gbCapLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnOK,
            this.btnCancel,
            this.btnOriginalLocations,
            this.btnNewLocation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1077, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::ClassLib_Utilities.Properties.Resources.Open;
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(56, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open raw data file";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::ClassLib_Utilities.Properties.Resources.Post;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(42, 22);
            this.btnOK.Text = "Ok";
            this.btnOK.ToolTipText = "Save capillary positions and exit.";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::ClassLib_Utilities.Properties.Resources.Cancel2;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Exit without using this alignment.";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOriginalLocations
            // 
            this.btnOriginalLocations.Image = global::ClassLib_Utilities.Properties.Resources.AlignLoad;
            this.btnOriginalLocations.ImageTransparentColor = System.Drawing.Color.White;
            this.btnOriginalLocations.Name = "btnOriginalLocations";
            this.btnOriginalLocations.Size = new System.Drawing.Size(69, 22);
            this.btnOriginalLocations.Text = "Original";
            this.btnOriginalLocations.ToolTipText = "Load the original alignment.";
            this.btnOriginalLocations.Click += new System.EventHandler(this.btnOriginalLocations_Click);
            // 
            // btnNewLocation
            // 
            this.btnNewLocation.Image = global::ClassLib_Utilities.Properties.Resources.AlignToPeaks;
            this.btnNewLocation.ImageTransparentColor = System.Drawing.Color.White;
            this.btnNewLocation.Name = "btnNewLocation";
            this.btnNewLocation.Size = new System.Drawing.Size(89, 22);
            this.btnNewLocation.Text = "Locate caps";
            this.btnNewLocation.Click += new System.EventHandler(this.btnNewLocation_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graph1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._gbCapLoc);
            this.splitContainer1.Size = new System.Drawing.Size(1077, 488);
            this.splitContainer1.SplitterDistance = 815;
            this.splitContainer1.TabIndex = 1;
            // 
            // graph1
            // 
            this.graph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.thresCursor});
            this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Name = "graph1";
            this.graph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.peaksPlot});
            this.graph1.RightMouseMenuEnabled = true;
            this.graph1.Size = new System.Drawing.Size(815, 488);
            this.graph1.TabIndex = 0;
            this.graph1.UseColorGenerator = true;
            this.graph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graph1.ZoomOnSelection = false;
            this.graph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.graph1_AfterMoveCursor);
            // 
            // thresCursor
            // 
            this.thresCursor.Color = System.Drawing.Color.Red;
            this.thresCursor.Plot = this.scatterPlot1;
            this.thresCursor.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.thresCursor.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleLoose;
            // 
            // peaksPlot
            // 
            this.peaksPlot.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.peaksPlot.PointStyle = NationalInstruments.UI.PointStyle.EmptyTriangleDown;
            this.peaksPlot.XAxis = this.xAxis1;
            this.peaksPlot.YAxis = this.yAxis1;
            // 
            // _gbCapLoc
            // 
            this._gbCapLoc.Controls.Add(this.dataGridCapPos);
            this._gbCapLoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gbCapLoc.Location = new System.Drawing.Point(0, 0);
            this._gbCapLoc.Name = "_gbCapLoc";
            this._gbCapLoc.Size = new System.Drawing.Size(258, 488);
            this._gbCapLoc.TabIndex = 25;
            this._gbCapLoc.TabStop = false;
            this._gbCapLoc.Text = "Capillaries";
            // 
            // dataGridCapPos
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridCapPos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridCapPos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCapPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCapNo,
            this.ColCapPos});
            this.dataGridCapPos.ContextMenuStrip = this.contextMenuStrip2;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))); ;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridCapPos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridCapPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridCapPos.Location = new System.Drawing.Point(3, 16);
            this.dataGridCapPos.MultiSelect = false;
            this.dataGridCapPos.Name = "dataGridCapPos";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridCapPos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridCapPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCapPos.Size = new System.Drawing.Size(252, 469);
            this.dataGridCapPos.TabIndex = 0;
            this.dataGridCapPos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridCapPosCellValueChanged);
            // 
            // ColCapNo
            // 
            this.ColCapNo.HeaderText = "Cap #";
            this.ColCapNo.Name = "ColCapNo";
            this.ColCapNo.ReadOnly = true;
            this.ColCapNo.Width = 80;
            // 
            // ColCapPos
            // 
            this.ColCapPos.HeaderText = "Cap Position";
            this.ColCapPos.Name = "ColCapPos";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridMenuInsert,
            this.gridMenuDelete});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(155, 48);
            // 
            // gridMenuInsert
            // 
            this.gridMenuInsert.Name = "gridMenuInsert";
            this.gridMenuInsert.Size = new System.Drawing.Size(154, 22);
            this.gridMenuInsert.Text = "&Insert capillary";
            this.gridMenuInsert.ToolTipText = "Insert a capillary after the selected capillary.";
            this.gridMenuInsert.Click += new System.EventHandler(this.GridMenuInsertClick);
            // 
            // gridMenuDelete
            // 
            this.gridMenuDelete.Name = "gridMenuDelete";
            this.gridMenuDelete.Size = new System.Drawing.Size(154, 22);
            this.gridMenuDelete.Text = "&Delete capillary";
            this.gridMenuDelete.ToolTipText = "Delete the selected capillary.";
            this.gridMenuDelete.Click += new System.EventHandler(this.GridMenuDeleteClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus,
            this.labInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 513);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1077, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(108, 17);
            this.labStatus.Text = "Capillaries found: 0";
            // 
            // labInfo
            // 
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(28, 17);
            this.labInfo.Text = "X=0";
            // 
            // FormReadCapPositions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1077, 535);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormReadCapPositions";
            this.ShowIcon = false;
            this.Text = "View Capillaries";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresCursor)).EndInit();
            this._gbCapLoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
