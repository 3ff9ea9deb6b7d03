/*
 * Shows one raw detector file in a form and corrects its stored capillary positions. The
 * constructor opens a RawFile, then Load calls SetNewRawFile, which fills the header grid and the
 * first frame through SetSummary and starts a one-shot timer. On that tick, _timerLoad_Tick
 * reduces every plot row to one value, smooths it into _CapYData and builds one row of controls
 * per capillary with SetCapControls. _buttonCalculate_Click then finds peaks in _CapYData, and
 * RecalculateCapLoc matches them to the stored positions. The user can edit the proposals, and
 * _buttonSetNewLoc_Click writes them into the file header. The parallel per-capillary arrays are
 * built in SetCapControls and shared by every later step, so that step must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using RALMENEX.Utility;
using RALMENEX.Utility.DataProcessing.Peaks;

namespace RALMENEX.Utility.Files
{
    public partial class FormRawFile : Form
    {
        /// <summary>
        /// One row of samples per plot, converted from the UInt16 rows returned by GetAllPlotsRaw.
        /// Row k is the plot whose summary value is drawn at x = k + 1 on graph1, so SetGraphsPlots
        /// reads location L from row L - 1.
        /// </summary>
        double[][] _PlotData = null;
        String _Title;
        RawFile _RawDataFile;

        /// <summary>
        /// The smoothed, baseline-processed summary curve, with one value per plot row. Peak
        /// detection runs on this curve, and the detected indexes plus one are compared with the
        /// stored 1-based capillary locations.
        /// </summary>
        double[] _CapYData = null;
        double[] _CapXData = null;

        /// <summary>
        /// Peak positions (index + 1) from the last calculation. They are consumed in order by
        /// RecalculateCapLoc, so their order decides which capillary each peak is given to.
        /// </summary>
        double[] _CapillaryLocsDetected = null;
        /// <summary>
        /// Proposed location for each capillary, one entry per capillary, filled by
        /// RecalculateCapLoc and shown in the matching "modified" spin box and cursor.
        /// </summary>
        double[] _CapillaryLocsModified = null;

        /// <summary>
        /// These four arrays are parallel: index i is capillary i + 1 in all of them. They are
        /// created together in SetCapControls with CapillaryCount entries, and ResetControls relies
        /// on their equal lengths.
        /// </summary>
        NumericUpDown[] _NUDCapLocsDetected = null;
        NumericUpDown[] _NUDCapLocsModified = null;
        Panel[] _PnlIndctModified = null;
        XYCursor[] _CursorsModified = null;

        /// <summary>
        /// Slack added to the stored spacing between neighbouring capillaries when deciding whether
        /// the next peak is close enough to belong to the next capillary.
        /// </summary>
        const int _InsCapErrMargin = 7;
        
        /// <summary>
        /// Null if no file was chosen or if its header could not be read; every handler checks for
        /// null before using it.
        /// </summary>
        public RawFile RawDataFile
        {
            get { return _RawDataFile; }
        }

        /// <summary>
        /// Asks for a file while the form is being built. If the dialog is cancelled, _RawDataFile
        /// stays null: Load still starts the timer, which then only reports an error in the status
        /// bar.
        /// </summary>
        public FormRawFile()
        {
            InitializeComponent();
            _Title = this.Text;
            // Sets the threshold spin box and the threshold cursor to the same value, so they
            // agree before either one triggers a recalculation.
            _NUDThreshold.Value = 10;
            _CursorThreshold.YPosition = 10;
            if (openFileDialogRaw.ShowDialog() == DialogResult.OK)
            {
                this.Text = _Title + ": " + Path.GetFileName(openFileDialogRaw.FileName);
                _RawDataFile = new RawFile(openFileDialogRaw.FileName);
            }
        }

        /// <summary>
        /// Opens the given path directly, with no dialog; the file is read only once Load runs.
        /// </summary>
        public FormRawFile(String RawFile)
        {
            InitializeComponent();
            _Title = this.Text;
            this.Text = _Title + ": " + Path.GetFileName(RawFile);
            _NUDThreshold.Value = 10;
            _CursorThreshold.YPosition = 10;
            _RawDataFile = new RawFile(RawFile);
        }

        /// <summary>
        /// Runs from Load and after each Open. The header is read now, and the heavy per-plot
        /// processing is deferred to _timerLoad_Tick, so Load can return first.
        /// </summary>
        private void SetNewRawFile()
        {
            try
            {
                // The capillary editing area stays hidden until _timerLoad_Tick has built its
                // controls and run a first calculation.
                splitContainer2.Visible = false;
                if (_RawDataFile != null)
                {
                    SetSummary();
                    // These handlers go on the current RawFile object; each Open makes a new
                    // object, so each file is subscribed once.
                    _RawDataFile.OnProcessingIntialized += new RawFilePlotProcessEvent(_RawDataFile_OnProcessingIntialized);
                    _RawDataFile.OnPlotProcess += new RawFilePlotProcessEvent(_RawDataFile_OnPlotProcess);
                    _RawDataFile.OnProcessingComplete += new RawFilePlotProcessEvent(_RawDataFile_OnProcessingComplete);
                }
                // A 200 ms one-shot delay: _timerLoad_Tick stops the timer on its first tick.
                _timerLoad.Interval = 200;
                _timerLoad.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Raw File Display Error");
            }
        }

        /// <summary>
        /// Fills the two-column summary grid from the header and shows frame 0. If ReadHeader
        /// returns false, _RawDataFile is cleared, so later steps treat the file as absent.
        /// </summary>
        private void SetSummary()
        {
            try
            {
                if (_RawDataFile != null)
                {
                    if (_RawDataFile.ReadHeader())
                    {
                        dataGridViewRawFile.Rows.Clear();
                        // Exactly 25 fixed header rows; the capillary rows below start at index
                        // 25, so adding a header field means shifting that offset.
                        dataGridViewRawFile.Rows.Add(25);
                        dataGridViewRawFile.Rows[0].Cells[0].Value = "Wavelength1";
                        dataGridViewRawFile.Rows[1].Cells[0].Value = "Wavelength2";
                        dataGridViewRawFile.Rows[2].Cells[0].Value = "Version";
                        dataGridViewRawFile.Rows[3].Cells[0].Value = "DateCreated";
                        dataGridViewRawFile.Rows[4].Cells[0].Value = "TimeCreated";
                        dataGridViewRawFile.Rows[5].Cells[0].Value = "FrameRate";
                        dataGridViewRawFile.Rows[6].Cells[0].Value = "PreRunTime";
                        dataGridViewRawFile.Rows[7].Cells[0].Value = "InjectionVoltage";
                        dataGridViewRawFile.Rows[8].Cells[0].Value = "InjectionTime";
                        dataGridViewRawFile.Rows[9].Cells[0].Value = "SeparationVoltage";
                        dataGridViewRawFile.Rows[10].Cells[0].Value = "TotalTime";
                        dataGridViewRawFile.Rows[11].Cells[0].Value = "AtoDHigh";
                        dataGridViewRawFile.Rows[12].Cells[0].Value = "AtoDLow";
                        dataGridViewRawFile.Rows[13].Cells[0].Value = "VoltageGradient";
                        dataGridViewRawFile.Rows[14].Cells[0].Value = "InitialVoltage";
                        dataGridViewRawFile.Rows[15].Cells[0].Value = "Period";
                        dataGridViewRawFile.Rows[16].Cells[0].Value = "RampingPeriod";
                        dataGridViewRawFile.Rows[17].Cells[0].Value = "PreRunVoltage";
                        dataGridViewRawFile.Rows[18].Cells[0].Value = "VacuumLevel";
                        dataGridViewRawFile.Rows[19].Cells[0].Value = "Direct";
                        dataGridViewRawFile.Rows[20].Cells[0].Value = "VACEbool";
                        dataGridViewRawFile.Rows[21].Cells[0].Value = "VACEdouble";
                        dataGridViewRawFile.Rows[22].Cells[0].Value = "ReferenceCorrection";
                        dataGridViewRawFile.Rows[23].Cells[0].Value = "DetectionType";
                        dataGridViewRawFile.Rows[24].Cells[0].Value = "PixelsPerFrame";

                        dataGridViewRawFile.Rows[0].Cells[1].Value = _RawDataFile.Wavelength1;
                        dataGridViewRawFile.Rows[1].Cells[1].Value = _RawDataFile.Wavelength2;
                        dataGridViewRawFile.Rows[2].Cells[1].Value = _RawDataFile.Version;
                        dataGridViewRawFile.Rows[3].Cells[1].Value = _RawDataFile.DateCreated;
                        dataGridViewRawFile.Rows[4].Cells[1].Value = _RawDataFile.TimeCreated;
                        dataGridViewRawFile.Rows[5].Cells[1].Value = _RawDataFile.FrameRate;
                        dataGridViewRawFile.Rows[6].Cells[1].Value = _RawDataFile.PreRunTime;
                        dataGridViewRawFile.Rows[7].Cells[1].Value = _RawDataFile.InjectionVoltage;
                        dataGridViewRawFile.Rows[8].Cells[1].Value = _RawDataFile.InjectionTime;
                        dataGridViewRawFile.Rows[9].Cells[1].Value = _RawDataFile.SeparationVoltage;
                        dataGridViewRawFile.Rows[10].Cells[1].Value = _RawDataFile.TotalTime;
                        dataGridViewRawFile.Rows[11].Cells[1].Value = _RawDataFile.AtoDHigh;
                        dataGridViewRawFile.Rows[12].Cells[1].Value = _RawDataFile.AtoDLow;
                        dataGridViewRawFile.Rows[13].Cells[1].Value = _RawDataFile.VoltageGradient;
                        dataGridViewRawFile.Rows[14].Cells[1].Value = _RawDataFile.InitialVoltage;
                        dataGridViewRawFile.Rows[15].Cells[1].Value = _RawDataFile.Period;
                        dataGridViewRawFile.Rows[16].Cells[1].Value = _RawDataFile.RampingPeriod;
                        dataGridViewRawFile.Rows[17].Cells[1].Value = _RawDataFile.PreRunVoltage;
                        dataGridViewRawFile.Rows[18].Cells[1].Value = _RawDataFile.VacuumLevel;
                        dataGridViewRawFile.Rows[19].Cells[1].Value = _RawDataFile.Direct;
                        dataGridViewRawFile.Rows[20].Cells[1].Value = _RawDataFile.VACEbool;
                        dataGridViewRawFile.Rows[21].Cells[1].Value = _RawDataFile.VACEdouble;
                        dataGridViewRawFile.Rows[22].Cells[1].Value = _RawDataFile.ReferenceCorrection;
                        dataGridViewRawFile.Rows[23].Cells[1].Value = _RawDataFile.DetectionType;
                        dataGridViewRawFile.Rows[24].Cells[1].Value = _RawDataFile.PixelsPerFrame;

                        // One extra row per stored location, numbered from 1; with three locations
                        // these become rows 25, 26 and 27.
                        UInt16[] CapLoc = _RawDataFile.CapillaryLocations;
                        for (int i = 0; i < CapLoc.Length; i++)
                        {
                            dataGridViewRawFile.Rows.Add();
                            dataGridViewRawFile.Rows[25 + i].Cells[0].Value = "Capillary Location [" + (i + 1).ToString() + "]";
                            dataGridViewRawFile.Rows[25 + i].Cells[1].Value = CapLoc[i];
                        }


                        // The frame-count box has a designer maximum of 60000. A larger count
                        // makes this assignment throw, which the catch below reports.
                        numericUpDownNumberOfFrames.Value = Convert.ToDecimal(_RawDataFile.FrameCount);
                        if (_RawDataFile.FrameCount > 0)
                        {                            
                            _numericUpDownFrameNumber.Minimum = 0;
                            // Frames are numbered from 0, so a file with 120 frames allows 0 to
                            // 119.
                            _numericUpDownFrameNumber.Maximum = Convert.ToDecimal(_RawDataFile.FrameCount) - 1;
                            _numericUpDownFrameNumber.Enabled = true;
                            _numericUpDownFrameNumber.Value = 0;
                            // NumericUpDown raises ValueChanged only when the value actually
                            // changes, and it may already be 0, so the frame handler is called
                            // directly to draw frame 0.
                            _numericUpDownFrameNumber_ValueChanged(_numericUpDownFrameNumber, new EventArgs());
                        }
                    }
                    else
                    {
                        _RawDataFile = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Set Summary Error");
            }
        }

        /// <summary>
        /// Takes down the per-capillary controls of the previous file before a new one is loaded.
        /// </summary>
        private void ResetControls()
        {
            _labelCapDet.Visible = false;
            _labelCapMod.Visible = false;
            _labelCapRaw.Visible = false;
            if (_CursorsModified != null)
            {
                for (int i = 0; i < _CursorsModified.Length; i++)
                {
                    // The cursors are detached from graph1 before being disposed, so the graph no
                    // longer holds them.
                    graph1.Cursors.Remove(_CursorsModified[i]);
                }
            }
            
            if (_NUDCapLocsModified != null)
            {
                // All four arrays are walked with the length of _NUDCapLocsModified, which holds
                // because SetCapControls sizes them identically.
                for (int i = 0; i < _NUDCapLocsModified.Length; i++)
                {
                    _NUDCapLocsModified[i].Dispose();
                    _NUDCapLocsDetected[i].Dispose();
                    _CursorsModified[i].Dispose();
                    _PnlIndctModified[i].Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the editing table: header labels in row 0, then capillary i in row i + 1, with
        /// columns for the label, detected value, modified value and status icon. Each modified
        /// spin box is linked to a vertical cursor on graph1 through their Tag properties.
        /// </summary>
        private void SetCapControls()
        {
            int CapCount = _RawDataFile.CapillaryCount;
            int Colcount = 4;

            // Clearing removes the previous rows, including the three header labels, which are
            // added back at the end.
            _tableLayoutPanelControls.Controls.Clear();
            _tableLayoutPanelControls.RowCount = 0;
            _tableLayoutPanelControls.RowStyles.Clear();
            _tableLayoutPanelControls.ColumnCount = 0;
            _tableLayoutPanelControls.ColumnStyles.Clear();
            
            // One header row plus one row per capillary; for 8 capillaries that is 9 rows.
            _tableLayoutPanelControls.RowCount = CapCount + 1;
            _tableLayoutPanelControls.ColumnCount = Colcount;
            for (int i = 0; i < CapCount; i++)
            {
                _tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.AutoSize, Convert.ToSingle(100 / (CapCount + 1))));
            }
            for (int i = 0; i < Colcount; i++)
            {
                _tableLayoutPanelControls.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, Convert.ToSingle(100 / Colcount)));
            }

            _NUDCapLocsModified = new NumericUpDown[CapCount];
            _NUDCapLocsDetected = new NumericUpDown[CapCount];
            _CursorsModified = new XYCursor[CapCount];
            _PnlIndctModified = new Panel[CapCount];
            _CapillaryLocsModified = new double[CapCount] ;

            for (int i = 0; i < CapCount; i++)
            {
                NumericUpDown nudmod = new NumericUpDown();
                NumericUpDown nuddet = new NumericUpDown();
                Label lblcap = new Label();
                Panel pnlindctr = new Panel();

                XYCursor crsmod = new XYCursor();


                // Both spin boxes allow -100 to 2500. RecalculateCapLoc cuts proposals above the
                // maximum down to 2500.
                nudmod.Minimum = -100;
                nudmod.Maximum = 2500;
                nudmod.Width = 60;
                nudmod.Value = 0;
                nudmod.MouseDown += new MouseEventHandler(nudMod_MouseDown);
                nudmod.Leave += new EventHandler(nudMod_Leave);
                // The spin box points to its cursor, which nudMod_Leave and nudMod_MouseDown use
                // to move the cursor to the typed value.
                nudmod.Tag = crsmod;

                nuddet.Minimum = -100;
                nuddet.Maximum = 2500;
                nuddet.Value = 0;
                nuddet.Width = 60;
                // The detected column is display only; RecalculateCapLoc writes the matched peak
                // there, or 0 when none matched.
                nuddet.Enabled = false;
                nuddet.BackColor = Color.White;

                // The label keeps the location stored in the file when the table was built, so it
                // can be compared with the two spin boxes.
                lblcap.Text = "Capillary " + (i + 1).ToString() + " [" + _RawDataFile.CapillaryLocations[i].ToString() + "]";

                crsmod.Plot = _scatterPlotFrame;
                crsmod.PointSize = new Size(0, 0);
                crsmod.PointStyle = PointStyle.None;
                // Snaps to the nearest point of the summary curve and shows only the vertical
                // line, so the cursor marks an x position, that is, a plot index.
                crsmod.SnapMode = CursorSnapMode.NearestPoint;
                crsmod.HorizontalCrosshairMode = CursorCrosshairMode.None;
                crsmod.XPosition = 0;
                // The back link lets graph1_AfterMoveCursor tell capillary cursors apart from the
                // threshold cursor.
                crsmod.Tag = nudmod;

                pnlindctr.Size = new Size(20, 20);
                pnlindctr.BackgroundImageLayout = ImageLayout.Zoom;

                // Controls.Add puts each control in the next free cell, so SetCellPosition moves
                // it to its fixed column in row i + 1.
                _tableLayoutPanelControls.Controls.Add(lblcap);
                _tableLayoutPanelControls.SetCellPosition(lblcap, new TableLayoutPanelCellPosition(0, i + 1));

                _tableLayoutPanelControls.Controls.Add(nuddet);
                _tableLayoutPanelControls.SetCellPosition(nuddet, new TableLayoutPanelCellPosition(1, i + 1));

                _tableLayoutPanelControls.Controls.Add(nudmod);
                _tableLayoutPanelControls.SetCellPosition(nudmod, new TableLayoutPanelCellPosition(2, i + 1));

                _tableLayoutPanelControls.Controls.Add(pnlindctr);
                _tableLayoutPanelControls.SetCellPosition(pnlindctr, new TableLayoutPanelCellPosition(3, i + 1));

                graph1.Cursors.Add(crsmod);

                _NUDCapLocsModified[i] = nudmod;
                _NUDCapLocsDetected[i] = nuddet;
                _CursorsModified[i] = crsmod;
                _PnlIndctModified[i] = pnlindctr;
            }

            // Adding the header labels here moves them out of their designer panel and into row 0
            // of the table.
            _tableLayoutPanelControls.Controls.Add(_labelCapRaw);
            _tableLayoutPanelControls.SetCellPosition(_labelCapRaw, new TableLayoutPanelCellPosition(0, 0));

            _tableLayoutPanelControls.Controls.Add(_labelCapDet);
            _tableLayoutPanelControls.SetCellPosition(_labelCapDet, new TableLayoutPanelCellPosition(1, 0));

            _tableLayoutPanelControls.Controls.Add(_labelCapMod);
            _tableLayoutPanelControls.SetCellPosition(_labelCapMod, new TableLayoutPanelCellPosition(2, 0));

            _labelCapDet.Visible = true;
            _labelCapMod.Visible = true;
            _labelCapRaw.Visible = true;
        }

        /// <summary>
        /// Pairs the detected peaks with the stored locations in order. It starts at the stored
        /// capillary nearest the first peak. Each later peak is taken only if its distance from the
        /// previous proposal is no more than the stored spacing plus _InsCapErrMargin; otherwise
        /// the capillary keeps its stored value and the peak is tried on the next one. Example:
        /// stored {100, 150, 200}, peaks {152, 205}, margin 3. The nearest match is index 1, so
        /// capillary 1 keeps 100 with the Insert icon. Capillary 2 keeps 150, with no icon, because
        /// |152-150| = 2 is within 3. For capillary 3, 55 &lt;= 50 + 7, so 205 is taken with the
        /// Error icon because it is 5 away.
        /// </summary>
        private void RecalculateCapLoc()
        {
            if (_RawDataFile != null)
            {
                // Maximum distance between a peak and a stored location for the stored value to be
                // kept and marked as matching.
                int ErrorMargin = Convert.ToInt32(_NUDErrorMargin.Value);
                int indx = 0;
                double diff = double.MaxValue;
                // Finds the stored capillary closest to the first peak; strict < gives ties to the
                // lower index. With no peaks, indx stays 0.
                for (int i = 0; i < _RawDataFile.CapillaryCount; i++)
                {
                    if (_CapillaryLocsDetected.Length > 0)
                    {
                        double temp = Math.Abs(_CapillaryLocsDetected[0] - _RawDataFile.CapillaryLocations[i]);
                        if (temp < diff)
                        {
                            diff = temp;
                            indx = i;
                        }
                    }
                }
                int detectedCounter = 0;
                // detectedCounter is the next unused peak; it only moves forward, so each peak is
                // given to at most one capillary.
                for (int i = 0; i < _RawDataFile.CapillaryCount; i++)
                {
                    // Capillaries before the first match keep their stored value and get the
                    // "Insert" image. Their detected spin box is not written here.
                    if (i < indx)
                    {
                        _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                        _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[1];
                    }
                    else if (detectedCounter == 0)
                    {
                        // First matched capillary: no spacing check applies, because there is no
                        // earlier proposal to measure from. With no peaks at all, every capillary
                        // from indx on ends up in the else branch below.
                        if (detectedCounter < _CapillaryLocsDetected.Length)
                        {
                            // Within the margin, the stored value is kept and the icon is cleared.
                            // Otherwise the peak replaces it and the "Error" image flags the
                            // change.
                            if (Math.Abs(_CapillaryLocsDetected[detectedCounter] - _RawDataFile.CapillaryLocations[i]) <= ErrorMargin)
                            {
                                _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                                _PnlIndctModified[i].BackgroundImage = null;
                            }
                            else
                            {
                                _CapillaryLocsModified[i] = _CapillaryLocsDetected[detectedCounter];
                                _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[0];
                            }
                            _NUDCapLocsDetected[i].Value = Convert.ToDecimal(_CapillaryLocsDetected[detectedCounter]);
                            detectedCounter++;
                        }
                        else
                        {
                            // No peaks are left to match, so the stored value stays, the detected
                            // value shows 0, and the "Insert" image is set.
                            _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                            _NUDCapLocsDetected[i].Value = 0;
                            _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[1];
                        }
                    }
                    else
                    {
                        if (detectedCounter < _CapillaryLocsDetected.Length)
                        {
                            // The distance is measured from the previous proposal, not from the
                            // previous stored value. A shift accepted for capillary i - 1
                            // therefore moves the window for capillary i.
                            if (Math.Abs(_CapillaryLocsDetected[detectedCounter] - _CapillaryLocsModified[i - 1]) <= Math.Abs(_RawDataFile.CapillaryLocations[i] - _RawDataFile.CapillaryLocations[i - 1]) + _InsCapErrMargin)
                            {
                                if (Math.Abs(_CapillaryLocsDetected[detectedCounter] - _RawDataFile.CapillaryLocations[i]) <= ErrorMargin)
                                {
                                    _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                                    _PnlIndctModified[i].BackgroundImage = null;
                                }
                                else
                                {
                                    _CapillaryLocsModified[i] = _CapillaryLocsDetected[detectedCounter];
                                    _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[0];
                                }
                                _NUDCapLocsDetected[i].Value = Convert.ToDecimal(_CapillaryLocsDetected[detectedCounter]);
                                detectedCounter++;
                            }
                            else
                            {
                                // The peak is too far away for this capillary, so it is left
                                // unused for the next one. This lets one missing peak be skipped
                                // without shifting every later match.
                                _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                                _NUDCapLocsDetected[i].Value = 0;
                                _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[1];
                            }
                        }
                        else
                        {
                            _CapillaryLocsModified[i] = _RawDataFile.CapillaryLocations[i];
                            _NUDCapLocsDetected[i].Value = 0;
                            _PnlIndctModified[i].BackgroundImage = _ImgLst.Images[1];
                        }
                    }
                }

                detectedCounter = 0;
                // Copies the proposals into the spin boxes and cursors.
                for (int i = 0; i < _CapillaryLocsModified.Length; i++)
                {
                    Decimal val = Convert.ToDecimal(_CapillaryLocsModified[i]);
                    // Only the upper limit is applied to the spin box value; the cursor below
                    // receives the unconverted proposal.
                    if (val > _NUDCapLocsModified[i].Maximum)
                    {
                        val = _NUDCapLocsModified[i].Maximum;
                    }
                    _NUDCapLocsModified[i].Value = val;
                    _CursorsModified[i].XPosition = _CapillaryLocsModified[i];
                }
            }
        }

        /// <summary>
        /// Draws, on the Plots tab, the raw row under each capillary's modified location. Graph k +
        /// 1 shows capillary k + 1, and a location of 0 or less leaves that graph untouched.
        /// </summary>
        private void SetGraphsPlots()
        {
            int capIdx = 0;
            int capLoc = 0;
            try
            {
                if (_PlotData != null)
                {
                    double[] xaxis = new double[_PlotData[0].Length];
                    for (int i = 0; i < xaxis.Length; i++)
                    {
                        // The x values count each row's samples from 1501 upward; a 300-sample row
                        // spans 1501 to 1800.
                        xaxis[i] = 1500 + 1 + i;
                    }

                    _Graphs.DefaultRange = new Range(xaxis.Min(), xaxis.Max());

                    for (capIdx = 0; capIdx < _NUDCapLocsModified.Length; capIdx++)
                    {
                        // The location is a 1-based plot index, matching the x = i + 1 used for
                        // the summary curve, hence the - 1 below.
                        capLoc = Convert.ToInt32(_NUDCapLocsModified[capIdx].Value);

                        if (capLoc > 0)
                        {
                            _Graphs.PlotItem(capIdx + 1, xaxis, _PlotData[capLoc - 1]);
                        }
                    }
                    SetCaptions();
                }
            }
            catch (Exception ex)
            {
                // The message reports which capillary index was being drawn when the exception
                // occurred.
                MessageBox.Show("pl = " + capIdx + "\n_NUDCapLocsModified len =" + _NUDCapLocsModified.Length.ToString() + "\n" + ex.ToString(), "SetGraphsPlots Exception");
            }
        }

        private void SetCaptions()
        {
        }

        /// <summary>
        /// Builds a caption such as " #3 Location 420" when a capillary's modified value equals the
        /// location, taking the first such capillary; otherwise the text is just " Location 420".
        /// </summary>
        private string GetCaption(int CapLocation)
        {
            string s = "";
            for (int indx = 0; indx < _NUDCapLocsModified.Length; indx++)
            {
                if (_NUDCapLocsModified[indx].Value == CapLocation)
                {
                    s += " #" + (indx + 1).ToString();
                    break;
                }
            }
            s += " Location " + CapLocation.ToString();
            return s;
        }

        /// <summary>
        /// All loading starts here rather than in the constructor, so the form exists before any
        /// status-bar or grid updates run.
        /// </summary>
        private void FormReadRawFile_Load(object sender, EventArgs e)
        {
            SetNewRawFile();
        }

        void _RawDataFile_OnProcessingIntialized(object sender, RawFilePlotProcessEventArgs e)
        {
            _StatusLabel.Text = "Processing Capillary Locations... ";
            _StatusProgressBar.Minimum = 0;
            _StatusProgressBar.Maximum = e.TotalPlots;
            _StatusLabel2.Text = "0% Done";
        }

        /// <summary>
        /// Progress from RawFile: the bar value is the current plot index, out of the total given
        /// at initialisation.
        /// </summary>
        void _RawDataFile_OnPlotProcess(object sender, RawFilePlotProcessEventArgs e)
        {
            _StatusLabel.Text = "Processing Capillary Locations... " + e.CurrentPlotIdx.ToString() + " of " + e.TotalPlots.ToString();
            _StatusProgressBar.Value = e.CurrentPlotIdx;
            // Percentage rounded down: plot 37 of 120 gives 3700 / 120 = 30.8, shown as 30%.
            _StatusLabel2.Text = Convert.ToInt32(Math.Floor((e.CurrentPlotIdx * 100.0) / e.TotalPlots)).ToString() + "% Done";
        }

        void _RawDataFile_OnProcessingComplete(object sender, RawFilePlotProcessEventArgs e)
        {
            _StatusLabel.Text = "Done...";
            _StatusProgressBar.Value = _StatusProgressBar.Maximum;
            _StatusLabel2.Text = "";
        }

        /// <summary>
        /// Restarts the animation timer with the current interval, and locks manual frame selection
        /// while it runs so the two do not compete.
        /// </summary>
        private void _checkBoxAnimate_CheckedChanged(object sender, EventArgs e)
        {
            _timerAnimate.Stop();
            _numericUpDownFrameNumber.Enabled = !_checkBoxAnimate.Checked;
            _timerAnimate.Interval = Convert.ToInt32(_NUDAnimateInterval.Value);
            if (_checkBoxAnimate.Checked)
            {
                _timerAnimate.Start();
            }
        }

        private void _timerAnimate_Tick(object sender, EventArgs e)
        {
            // The interval is read again on every tick, so changes to the interval box take effect
            // without toggling Animate.
            _timerAnimate.Interval = Convert.ToInt32(_NUDAnimateInterval.Value);
            if (_numericUpDownFrameNumber.Value < _numericUpDownFrameNumber.Maximum)
            {
                _numericUpDownFrameNumber.Value++;
            }
            else
            {
                // Wraps from the last frame back to the minimum. Each Value change raises
                // ValueChanged, which redraws the frame.
                _numericUpDownFrameNumber.Value = _numericUpDownFrameNumber.Minimum;
            }
        }

        /// <summary>
        /// Reads the selected frame, lists its samples in the Data tab and plots them with x values
        /// starting at 1. It then marks each stored capillary location with a point whose height is
        /// the frame sample at that index.
        /// </summary>
        private void _numericUpDownFrameNumber_ValueChanged(object sender, EventArgs e)
        {
            if (_RawDataFile != null)
            {
                // ReadFrame replaces the contents of Frame, so everything below refers to the
                // selected frame.
                _RawDataFile.ReadFrame(Convert.ToUInt32(_numericUpDownFrameNumber.Value));
                double[] _DataCapByFrame1 = new double[_RawDataFile.Frame.Length];
                double[] _XDataCapByFrame1 = new double[_RawDataFile.Frame.Length];
                dataGridViewRawFrameColor1.Rows.Clear();
                for (int i = 0; i < _RawDataFile.Frame.Length; i++)
                {
                    dataGridViewRawFrameColor1.Rows.Add();
                    dataGridViewRawFrameColor1.Rows[i].Cells[0].Value = i;
                    dataGridViewRawFrameColor1.Rows[i].Cells[1].Value = _RawDataFile.Frame[i];
                    _DataCapByFrame1[i] = _RawDataFile.Frame[i];
                    _XDataCapByFrame1[i] = i + 1;
                }

                _PlotSumCap.PlotXY(_XDataCapByFrame1, _DataCapByFrame1);

                double[] yloc = new double[_RawDataFile.CapillaryCount];
                double[] xloc = new double[_RawDataFile.CapillaryCount];
                for (int i = 0; i < _RawDataFile.CapillaryCount; i++)
                {
                    // Locations are 1-based, so location L is Frame[L - 1], drawn at x = L.
                    yloc[i] = _RawDataFile.Frame[_RawDataFile.CapillaryLocations[i] - 1];
                    xloc[i] = _RawDataFile.CapillaryLocations[i];
                }
                _PlotSumPk.PlotXY(xloc, yloc);
            }
        }

        private void graph1_AfterMoveCursor(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
        {
            // Dragging the threshold line copies its height into the spin box and reruns
            // detection. Dragging a capillary cursor only redraws the Plots tab.
            if (e.Cursor == _CursorThreshold)
            {
                _NUDThreshold.Value = Convert.ToDecimal(_CursorThreshold.YPosition);
                _buttonCalculate_Click(sender, e);
            }
            else if (e.Cursor.Tag is NumericUpDown)
            {
                // SetGraphsPlots reads the spin box values, not the cursor positions.
                SetGraphsPlots();
            }
        }

        /// <summary>
        /// Moves the linked cursor to the typed value when focus leaves the spin box.
        /// </summary>
        private void nudMod_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                NumericUpDown nud = sender as NumericUpDown;
                if (nud.Tag is XYCursor)
                {
                    ((XYCursor)nud.Tag).XPosition = Convert.ToDouble(nud.Value);
                }
            }            
        }

        /// <summary>
        /// Same update on mouse down, so clicking the box also syncs its cursor.
        /// </summary>
        private void nudMod_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is NumericUpDown)
            {
                NumericUpDown nud = sender as NumericUpDown;
                if (nud.Tag is XYCursor)
                {
                    ((XYCursor)nud.Tag).XPosition = Convert.ToDouble(nud.Value);
                }
            }      
        }

        /// <summary>
        /// Keeps the horizontal threshold line at the spin box value, then recalculates.
        /// </summary>
        private void _NUDThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            _CursorThreshold.YPosition = Convert.ToDouble(_NUDThreshold.Value);
            _buttonCalculate_Click(sender, e);
        }

        private void _NUDThreshold_Leave(object sender, EventArgs e)
        {
            _CursorThreshold.YPosition = Convert.ToDouble(_NUDThreshold.Value);
            _buttonCalculate_Click(sender, e);
        }

        /// <summary>
        /// A new error margin changes only which peaks count as matches, so the whole calculation
        /// is rerun.
        /// </summary>
        private void _NUDErrorMargin_MouseDown(object sender, MouseEventArgs e)
        {
            _buttonCalculate_Click(sender, e);
        }

        private void _NUDErrorMargin_Leave(object sender, EventArgs e)
        {
            _buttonCalculate_Click(sender, e);
        }

        /// <summary>
        /// Detects peaks in _CapYData above the threshold and shows them, then hands them to
        /// RecalculateCapLoc. This needs _timerLoad_Tick to have filled _CapYData and built the
        /// per-capillary controls.
        /// </summary>
        private void _buttonCalculate_Click(object sender, EventArgs e)
        {
            if (_RawDataFile != null)
            {
                // The peaks come back as indexes into _CapYData, stored as doubles.
                double[] pks = PeakDetector.GetPeakIndexes(_CapYData, PeakDetector.AnalysisType.HighestPointAnalysis, (double)_NUDThreshold.Value, 3).ToArray();

                double[] capypeak = new double[pks.Length];
                for (int i = 0; i < pks.Length; i++)
                {
                    // Each marker takes the curve's height at its peak index; the index then
                    // becomes the 1-based x position that locations use.
                    capypeak[i] = _CapYData[(int)pks[i]];
                    pks[i] = pks[i] + 1;
                }
                _PlotPeaks.PlotXY(pks, capypeak);
                _NUDCapsDetected.Value = pks.Length;
                _comboBoxAllLoc.Items.Clear();
                for (int i = 0; i < pks.Length; i++)
                {
                    _comboBoxAllLoc.Items.Add(pks[i]);
                }
                // The new peaks replace the previous set before matching, so RecalculateCapLoc
                // always works on the latest detection.
                _CapillaryLocsDetected = pks;
                RecalculateCapLoc();        
            }
        }

        /// <summary>
        /// Saves the modified spin box values, including hand edits, as the file's capillary
        /// locations, then reloads the summary from the rewritten header.
        /// </summary>
        private void _buttonSetNewLoc_Click(object sender, EventArgs e)
        {
            if (_RawDataFile != null)
            {
                _RawDataFile.CapillaryLocations = new UInt16[_CapillaryLocsModified.Length];
                for (int i = 0; i < _CapillaryLocsModified.Length; i++)
                {
                    // The decimal is rounded to a whole number before being narrowed to UInt16,
                    // and _CapillaryLocsModified is updated to match what is saved.
                    _CapillaryLocsModified[i] = Convert.ToUInt32(_NUDCapLocsModified[i].Value);
                    _RawDataFile.CapillaryLocations[i] = Convert.ToUInt16(_CapillaryLocsModified[i]);
                }
                
                // FileMode.Open rewrites the existing file rather than creating a new one.
                if (_RawDataFile.WriteHeader(FileMode.Open))
                {
                    // Re-reading the header shows the saved values in the summary grid and resets
                    // the frame view to frame 0.
                    SetSummary();
                }
            }
        }

        /// <summary>
        /// Replaces the current file: the old per-capillary controls are removed before
        /// SetNewRawFile starts loading the new one.
        /// </summary>
        private void _ButtonOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialogRaw.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.Text = _Title + ": " + Path.GetFileName(openFileDialogRaw.FileName);
                    _RawDataFile = new RawFile(openFileDialogRaw.FileName);
                    splitContainer2.Visible = false;
                    ResetControls();
                    SetNewRawFile();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, " ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void _ButtonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets StopProcessing on the open file before the form goes away.
        /// </summary>
        private void FormRawFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_RawDataFile != null)
            {
                _RawDataFile.StopProcessing = true;
            }
        }

        /// <summary>
        /// Disposes the form and its designer components once it has closed.
        /// </summary>
        private void FormReadRawFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// One-shot load step. It reads every plot row, reduces each row with
        /// General.RootMeanSquared into one point of a summary curve, and smooths that curve and
        /// removes its baseline to get _CapYData. It then builds the capillary controls and runs a
        /// first detection.
        /// </summary>
        private void _timerLoad_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes this run only once per SetNewRawFile call.
                _timerLoad.Stop();
                // Application.DoEvents below processes clicks, so both toolbars are disabled to
                // keep Open or Calculate from running in the middle of this method.
                _toolStrip.Enabled = false;
                _toolStripCapLoc.Enabled = false;
                _tabPageCalLoc.UseWaitCursor = true;
                
                if (_RawDataFile != null)
                {
                    UInt16[][] data;
                    
                    // If no plot data comes back, Calculate and Save are disabled, because the
                    // steps that need _CapYData and the controls never ran.
                    if (_RawDataFile.GetAllPlotsRaw(out data, 1500))
                    {
                        _PlotData = new double[data.Length][];
                        double[] _CapDataByFrame1 = new double[data.Length];
                        double[] _CapXDataByFrame1 = new double[data.Length];
                        _StatusLabel.Text = "Evaluating... ";
                        _StatusProgressBar.Minimum = 0;
                        _StatusProgressBar.Maximum = data.Length;
                        _StatusLabel2.Text = "0% Done";
                        for (int i = 0; i < data.Length; i++)
                        {
                            double [] TempData = new double[data[i].Length];
                            _CapXDataByFrame1[i] = i + 1;
                            for (int j = 0; j < data[i].Length; j++)
                            {
                                TempData[j] = data[i][j];
                            }
                            // Row i becomes point x = i + 1 of the summary curve, the same index
                            // that SetGraphsPlots later maps back with location - 1.
                            _CapDataByFrame1[i] = General.RootMeanSquared(TempData);
                            _PlotData[i] = TempData;
                            _StatusLabel.Text = "Evaluating... " + (i + 1).ToString() + " of " + data.Length.ToString();
                            _StatusProgressBar.Value = i;
                            _StatusLabel2.Text = Convert.ToInt32(Math.Floor((i * 100.0) / data.Length)).ToString() + "% Done";
                            // Lets the status bar repaint between rows; the progress shows rows
                            // finished, so 99 of 200 reads 49%.
                            Application.DoEvents();
                        }
                        double[] capyDataFiltered;
                        
                        RALMENEX.Utility.DataProcessing.Filter.MultiPointConvolution.Filter(_CapDataByFrame1, out capyDataFiltered);
                        double[] BaseLn;

                        // The result of this step is kept as the curve that peak detection and the
                        // capillary cursors work on.
                        RALMENEX.Utility.DataProcessing.Baseline.CalcBaseline(capyDataFiltered, out BaseLn, 32, 0, true);
                        _CapYData = BaseLn;
                        _scatterPlotFrame.PlotXY(_CapXDataByFrame1, BaseLn);
                        // The controls must exist before the calculation, because
                        // RecalculateCapLoc writes into them.
                        SetCapControls();
                        _buttonCalculate_Click(_ButtonCalculate, new EventArgs());
                        splitContainer2.Visible = true;
                    }
                    else
                    {
                        _ButtonCalculate.Enabled = false;
                        _ButtonSave.Enabled = false;
                    }
                    // The capillary toolbar is enabled again only on this path; after an exception
                    // it stays disabled.
                    _toolStripCapLoc.Enabled = true;                        
                    _StatusLabel.Text = "Done...";
                    _StatusProgressBar.Value = _StatusProgressBar.Maximum;
                    _StatusLabel2.Text = "";
                }
                else
                {
                    // Reached when no file was opened or its header failed to read.
                    _StatusLabel.Text = "Error processing raw data file";
                    _StatusProgressBar.Value = _StatusProgressBar.Maximum;
                    _StatusLabel2.Text = ""; ;
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Processing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs even after an exception, so Open stays available for another file.
            _toolStrip.Enabled = true;
            _tabPageCalLoc.UseWaitCursor = false;
        }

        /// <summary>
        /// Runs the caption update whenever the multiple-graph control changes page.
        /// </summary>
        private void _Graphs_OnPageChanged(object sender, EventArgs e)
        {
            SetCaptions();
        }
    }
}
