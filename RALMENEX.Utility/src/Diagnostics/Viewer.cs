/*
 * Loads a tab-separated log into memory and shows it as a modal window with line plots, a strip of
 * per-column axis controls and a read-only table. ShowHistory sets the order of calls. ReadFile
 * fills _DataNames and _Data, and LoadPlots builds one Y axis and plot per column on a single
 * shared X axis. The table and the axis controls are then built from the same lists before the
 * dialog opens. Every handler relies on _DataNames[i], _Data[i] and _graph.YAxes[i] being the same
 * column, and on X value n in the plots being table row n-1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using UtilityLog;

namespace RALMENEX.Utility.Diagnostics
{
	public class Viewer : Form
	{
		/// <summary>
		/// Line colors are used in this order by column index, and LoadPlots and
		/// CreateYAxisViewControls both walk the array from the start, so each axis checkbox is
		/// drawn in its plot's color; with six columns the colors are Red, Blue, DarkSeaGreen,
		/// Orange, Red, Blue.
		/// </summary>
		Color[] _plotColors =	{Color.Red, Color.Blue, Color.DarkSeaGreen,Color.Orange};
		
		/// <summary>
		/// Column names from the header row; position i here is the same column as _Data[i] and as
		/// the i-th Y axis and plot.
		/// </summary>
		private List<string>				_DataNames	= new List<string>();
		/// <summary>
		/// Parsed values, one inner list per header name, in file order.
		/// </summary>
		private List<List<double>>			_Data		= new List<List<double>>();
		
		/// <summary>
		/// Number of header names read, fixed before any data row is parsed.
		/// </summary>
		private int							_numDataFields;
		/// <summary>
		/// Row count, taken from the first column only; other columns can hold fewer values when
		/// some rows have fewer fields than the header.
		/// </summary>
		private int							_numDataLength;
		
		/// <summary>
		/// Key of the table's first column; UpdateDataGridView and the cursor handler look cells up
		/// by this name.
		/// </summary>
		private const string				_IndexRowName	= "Index";

		#region Define Controls
		private Label						_labelMinNUD;
		private Label						_labelMaxNUD;
		private CheckBox					_checkBoxShowTable;
		private DataGridView				_dataGridView;
		private Panel						panel1;
		private TableLayoutPanel			_tablePanelYAxView;
		private Panel						_panelGraph;
		private XYCursor					_xyCursor;
		private YAxis						yAxis1;
		private XAxis						xAxis1;
		private ScatterPlot					scatterPlot1;
		private RALMENEX.Controls.Charting.Graph _graph;
		private TableLayoutPanel			_tablePanel;
		private System.ComponentModel.IContainer components;
		#endregion
		
		/// <summary>
		/// Constructor
		/// </summary>
		internal Viewer()
		{
			this.InitializeComponent();
			// The designer puts a placeholder plot and axes on the graph; clearing them makes the
			// axes added by LoadPlots start at index 0, so YAxes[i] matches _DataNames[i].
			this._graph.Plots.Clear();
			this._graph.XAxes.Clear();
			this._graph.YAxes.Clear();

			_checkBoxShowTable.Checked = true;
		}

        /// <summary>
        /// Builds a Viewer for the file, loads it and shows it modally. Returns true only when both
        /// ReadFile and LoadPlots succeed, and only after the dialog has closed; otherwise the
        /// dialog is never shown and any error has already appeared in a message box.
        /// </summary>
        public static bool ShowHistory(string FilePath)
        {
            bool rBool = false;

            Viewer tViewerForm = new Viewer();

            if (tViewerForm.ReadFile(FilePath))
            {
                tViewerForm.Text = tViewerForm.Text + ": " + Path.GetFileNameWithoutExtension(FilePath);

                if (tViewerForm.LoadPlots())
                {
                    // With zero data rows the empty plots are still shown, but the table and axis
                    // controls are skipped, because CreateYAxisViewControls takes Max and Min of
                    // each column and LINQ throws on an empty list.
                    if (tViewerForm._numDataLength > 0)
                    {
                        tViewerForm.UpdateDataGridView();
                        tViewerForm.CreateYAxisViewControls();
                    }

                    tViewerForm.ShowDialog();

                    rBool = true;
                }
            }

            tViewerForm.Dispose();

            return rBool;
        }
		#region FormLoadingMethods

		/// <summary>
		/// Reads columns of Data from Data File
		/// </summary>
		/// <param name="FilePath">Full absolute path for Data File</param>
		/// <returns></returns>
        private bool  ReadFile(string FilePath)
		{
            bool rBool = false;

            // Returns false with no message when the file does not exist; read or parse failures
            // below are shown in a message box and also return false.
            if (File.Exists(FilePath))
            {
                using (FileStream tFileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader tStreamReader = new StreamReader(tFileStream))
                    {
                        // An empty file makes the first ReadLine return null, so Split throws and
                        // the catch reports it.
                        try
                        {
                            // Read first row containing names of columns
                            string[] tDataNames = tStreamReader.ReadLine().Split('\t');

                            _DataNames.AddRange(tDataNames);

                            // The header fixes the column count; data fields are matched to
                            // columns by position only.
                            _numDataFields = tDataNames.Length;

                            // Initialize collection of data values
                            for (int i = 0; i < _numDataFields; i++)
                            {
                                _Data.Add(new List<double>());
                            }

                            while (!tStreamReader.EndOfStream)
                            {
                                // Read line of Data Values
                                string[] tDataValues = tStreamReader.ReadLine().Split('\t');
                                // Field i goes to column i. A field that does not parse is
                                // stored as NaN so later values keep their row, and a blank line
                                // gives one empty field that adds nothing. A row with more fields
                                // than the header throws and ends the read with false.
                                for (int i = 0; i < tDataValues.Length; i++)
                                {
                                    double tDouble = 0;

                                    // Try to Parse Each Data Value to a Double
                                    if (double.TryParse(tDataValues[i], out tDouble))
                                    {
                                        // Add parsed value to Data collection
                                        _Data[i].Add(tDouble);
                                    }
                                    else if (tDataValues.Length > 1 || tDataValues[i] != "")
                                    {
                                        _Data[i].Add(double.NaN);
                                    }
                                }
                            }

                            _numDataLength = _Data[0].Count;

                            rBool = true;
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show("ShowHistory: \n" + ex.Message);
                        }
                    }
                }
            }

            return rBool;
		}
		
		/// <summary>
		/// Create line plots based on read data
		/// </summary>
		/// <returns></returns>
		private bool  LoadPlots()
		{
            bool rBool = false;

            try
            {
                // X values are 1-based row numbers: three rows give xData {1, 2, 3}, the same
                // numbers the table's index column shows.
                double[] xData = new double[_numDataLength];

                for (int i = 0; i < _numDataLength; i++)
                {
                    xData[i] = (i + 1);
                }

                // Create x axis to be used for all charts
                XAxis tXAxis = new XAxis();

                tXAxis.Mode = AxisMode.Fixed;

                _graph.XAxes.Add(tXAxis);

                // Create new chart for each data field
                int c = 0;
                for (int i = 0; i < _DataNames.Count; i++)
                {
                    YAxis tYAxis = new YAxis();

                    tYAxis.Mode = AxisMode.AutoScaleLoose;

                    tYAxis.Caption = _DataNames[i];

                    _graph.YAxes.Add(tYAxis);

                    // Associate one XAxis with each YAxis (and new Plot)
                    ScatterPlot tScatterPlot = new ScatterPlot(tXAxis, tYAxis);

                    // c wraps at the palette length, so column i gets _plotColors[i % 4].
                    if (c >= _plotColors.Length)
                    {
                        c = 0;
                    }

                    tScatterPlot.LineColor = _plotColors[c++];

                    _graph.Plots.Add(tScatterPlot);

                    // Associate first scatterplot with the chart's cursor
                    _xyCursor.Plot = _graph.Plots[0];

                    // Plot the data values against their index
                    tScatterPlot.PlotXY(xData, _Data[i].ToArray());
                }

                rBool = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("LoadPlots: \n" + ex.Message);
            }

            return rBool;
        }
        #endregion

        #region UpdateMethods
        /// <summary>
        /// Create controls for modifying the y axes
        /// </summary>
        private void  CreateYAxisViewControls()
		{
			// Wraps over _plotColors exactly as LoadPlots does, so each checkbox's text color
			// matches its plot line.
			int c = 0;	// counter
			
			// Column 0 keeps the designer's Show Table checkbox and Max/Min labels. Data column i
			// goes in layout column i+1, with its checkbox in row 0, its max box in row 1 and its
			// min box in row 2.
			_tablePanelYAxView.ColumnCount = _DataNames.Count + 1;
			
			for (int i=0; i<_DataNames.Count; i++)
			{
				#region Show YAxis checkbox
				
				CheckBox tShowYAxis = new CheckBox();
				
				#region CheckBox style
				
				tShowYAxis.AutoSize = true;
				
				// Starts each checkbox in its axis' current visibility.
				tShowYAxis.Checked = _graph.YAxes[i].Visible;
				
				tShowYAxis.Text	= _DataNames[i];
				
				if (c >= _plotColors.Length)
				{
					c = 0;
				}
				
				tShowYAxis.ForeColor = _plotColors[c++];
				#endregion
				
				_tablePanelYAxView.Controls.Add(tShowYAxis, i+1, 0);
				
				tShowYAxis.Click += new EventHandler(YAxView_Click);
				
				#endregion
				
				#region YAxis max and min NumericUpDowns
				
				NumericUpDown nudMax = new NumericUpDown();
				NumericUpDown nudMin = new NumericUpDown();
				
				nudMax.DecimalPlaces = 2;
				nudMin.DecimalPlaces = 2;
				
                // Both boxes accept the Int32 range; a column max or min outside it is clamped to
                // that range by ToNudValue.
                nudMax.Maximum = Int32.MaxValue;
                nudMin.Maximum = Int32.MaxValue;
				
				nudMax.Minimum = Int32.MinValue;
				nudMin.Minimum = Int32.MinValue;
				
				#region MaxY NumericUpDown
				_tablePanelYAxView.Controls.Add(nudMax, i+1, 1);
				
				nudMax.ValueChanged +=new EventHandler(NUDYAxMax_ValueChanged);
				
				// The column name in Tag is how the value-changed handlers find the matching axis.
				nudMax.Tag = _DataNames[i];
				#endregion
				#region MinY NumericUpDown
				_tablePanelYAxView.Controls.Add(nudMin, i+1, 2);

				nudMin.ValueChanged +=new EventHandler(NUDYAxMin_ValueChanged);
				
				nudMin.Tag = _DataNames[i];
				#endregion

                // These assignments run after the handlers are attached, so they immediately set
                // each axis range to the column's data max and min. Max is set first and paired
                // with the axis' autoscaled minimum; Min is then paired with the new maximum.
                nudMax.Value = ToNudValue(nudMax, _Data[i].Max());
                nudMin.Value = ToNudValue(nudMin, _Data[i].Min());
				
				#endregion
			}
		}
		
		private static decimal ToNudValue(NumericUpDown nud, double value)
		{
			if (double.IsNaN(value))
				return nud.Value;
			if (value >= (double)nud.Maximum)
				return nud.Maximum;
			if (value <= (double)nud.Minimum)
				return nud.Minimum;
			return Convert.ToDecimal(value);
		}
		
		/// <summary>
		/// Update DataGridView with current Data found in _Data
		/// </summary>
		private void UpdateDataGridView()
		{
			try
			{
				// Starts from the existing column count so that the settings below index the
				// column just added.
				int count = _dataGridView.Columns.Count;
				
				_dataGridView.Columns.Add(_IndexRowName, "Time Index");
				_dataGridView.Columns[count].Resizable = DataGridViewTriState.True;
				_dataGridView.Columns[count].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				count++;
				
				for (int i=0; i<_DataNames.Count; i++)
				{
					_dataGridView.Columns.Add(_DataNames[i], _DataNames[i]);
					_dataGridView.Columns[count].Resizable = DataGridViewTriState.True;
					_dataGridView.Columns[count].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					count++;
				}
				
				// There should be _numDataFields columns, +1 for the Time Index
				if (_numDataLength > 0)
				{
					#region Add Rows
					// Adds all rows at once and then fills them; row i shows index i+1, the X
					// value the plots use for that row.
					_dataGridView.Rows.Add(_numDataLength);
					
					for (int i=0; i<_numDataLength; i++)
					{
						_dataGridView.Rows[i].Cells[_IndexRowName].Value = (i+1);
						for (int j=0; j<_DataNames.Count; j++)
						{
							// IndexOf returns the first column with this name, which is j unless
							// an earlier header repeats it. If a column holds fewer values than
							// _numDataLength, the indexer throws and the catch shows the error, so
							// the remaining cells stay empty.
							_dataGridView.Rows[i].Cells[_DataNames[j]].Value = _Data[_DataNames.IndexOf(_DataNames[j])][i];
						}
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("UpdateDataGridView: \n" + ex.Message);
			}
		}

        #endregion

		/// <summary>
		/// Event Handler for ShowTable checkbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _checkBoxShowTable_Click(object sender, EventArgs e)
		{
			// Click is raised after the checkbox toggles, so Checked already holds the new state.
			CheckBox chkBox = (CheckBox)sender;
			
			_dataGridView.Visible = (chkBox.Checked);
		}
		
		#region CheckBoxAndNudEventHandlers
		/// <summary>
		/// Event handler for heading checkbox(s)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void YAxView_Click(object sender, EventArgs e)
		{
			if (sender is CheckBox)
			{
				CheckBox tChkBox = (CheckBox)sender;
				
				// The axis is found by matching the checkbox text to a column name; with duplicate
				// names the first match is toggled.
				for (int i=0; i<_DataNames.Count; i++)
				{
					if (tChkBox.Text == (_DataNames[i]))
					{
						_graph.YAxes[i].Visible = tChkBox.Checked;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Event handler for YAxis Max NumericUpDown(s)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NUDYAxMax_ValueChanged(object sender, EventArgs e)
		{
			// Any exception in here is discarded without a message.
			try
			{
				if (sender is NumericUpDown)
				{
					NumericUpDown tNud = (NumericUpDown)sender;
					

					for (int i=0; i<_DataNames.Count; i++)
					{
						if (tNud.Tag.ToString() == _DataNames[i])
						{
							// Keeps the current minimum, rounded to two decimals like the boxes.
							// If the new maximum equals the current minimum, the minimum is
							// lowered by 1 so the range never has zero width: min 3 with max set
							// to 3 gives the range 2 to 3.
							double minimum = Math.Round(_graph.YAxes[i].Range.Minimum, 2);
							
							// Modify to accomadate if change is affecting interval
							if (Convert.ToDouble(tNud.Value) == _graph.YAxes[i].Range.Minimum)
							{
								minimum = minimum - 1;
							}
							
							_graph.YAxes[i].Range = new Range(minimum, Convert.ToDouble(tNud.Value));
							
							break;
						}
					}
				}
			}
			catch
			{}
		}
		
		/// <summary>
		/// Event handler for YAxis Min NumericUpDown(s)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NUDYAxMin_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender is NumericUpDown)
				{
					NumericUpDown tNud = (NumericUpDown)sender;
					

					for (int i=0; i<_DataNames.Count; i++)
					{
						if (tNud.Tag.ToString() == _DataNames[i])
						{
							// Keeps the current maximum and raises it by 1 when the new minimum
							// equals it, so min set to 5 with max 5 gives the range 5 to 6.
							double maximum = Math.Round(_graph.YAxes[i].Range.Maximum, 2);
							
							// Modify to accomadate if change is affecting interval
							if (Convert.ToDouble(tNud.Value) == _graph.YAxes[i].Range.Maximum)
							{
								maximum = maximum + 1;
							}
								
							_graph.YAxes[i].Range = new Range(Convert.ToDouble(tNud.Value), maximum);
							
							break;
						}
					}
				}
			}
			catch
			{}
		}
		
		#endregion
		
		#region GraphRelatedEvents
		/// <summary>
		/// Center the cursor within the Graph's XAxis range
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _graph_XAxisRangeChanged(object sender, XAxisEventArgs e)
		{
			// Puts the cursor at the middle of the first X axis; a range of 0 to 100 places it at
			// 50.
			_xyCursor.XPosition	= _graph.XAxes[0].Range.Minimum + (_graph.XAxes[0].Range.Interval/2);
		}

		/// <summary>
		/// Center the cursor within the Graph's YAxis range
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _graph_YAxisRangeChanged(object sender, YAxisEventArgs e)
		{
			// Uses the first Y axis whichever axis raised the event.
			_xyCursor.YPosition	= _graph.YAxes[0].Range.Minimum + (_graph.YAxes[0].Range.Interval/2);
		}
		#endregion
		
		#region Move Cursor
		/// <summary>
		/// When user moves the cursor from the mouse update the DataGridView
		/// to show the row corresponding to the nearest X index
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _graph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
		{
			try
			{
				// Only the form's own cursor moves the table selection.
				if (e.Cursor == _xyCursor)
				{
					// X values are 1-based row numbers, so the rounded position minus one is the
					// table row: 4.6 rounds to 5 and selects row 4. Math.Round sends halves to the
					// even number, so 2.5 gives 2. A position outside the rows throws and is
					// ignored.
					int rowIndex = Convert.ToInt32(Math.Round(_xyCursor.XPosition));
					
					_dataGridView.Rows[rowIndex-1].Selected = true;
					_dataGridView.CurrentCell = _dataGridView.Rows[rowIndex-1].Cells[_IndexRowName];
				}
			}
			catch
			{}
		}
        #endregion

        #region WindowsFormsDesigner
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this._panelGraph = new System.Windows.Forms.Panel();
            this._graph = new RALMENEX.Controls.Charting.Graph();
            this._xyCursor = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this._dataGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this._tablePanelYAxView = new System.Windows.Forms.TableLayoutPanel();
            this._checkBoxShowTable = new System.Windows.Forms.CheckBox();
            this._labelMaxNUD = new System.Windows.Forms.Label();
            this._labelMinNUD = new System.Windows.Forms.Label();
            this._tablePanel.SuspendLayout();
            this._panelGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._xyCursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this._tablePanelYAxView.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tablePanel
            // 
            this._tablePanel.ColumnCount = 1;
            this._tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tablePanel.Controls.Add(this._panelGraph, 0, 0);
            this._tablePanel.Controls.Add(this._dataGridView, 0, 2);
            this._tablePanel.Controls.Add(this.panel1, 0, 1);
            this._tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tablePanel.Location = new System.Drawing.Point(0, 0);
            this._tablePanel.Name = "_tablePanel";
            this._tablePanel.RowCount = 3;
            this._tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanel.Size = new System.Drawing.Size(784, 562);
            this._tablePanel.TabIndex = 0;
            // 
            // _panelGraph
            // 
            this._panelGraph.Controls.Add(this._graph);
            this._panelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelGraph.Location = new System.Drawing.Point(3, 3);
            this._panelGraph.Name = "_panelGraph";
            this._panelGraph.Size = new System.Drawing.Size(778, 196);
            this._panelGraph.TabIndex = 0;
            // 
            // _graph
            // 
            this._graph.BackColor = System.Drawing.Color.White;
            this._graph.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph.CaptionBackColor = System.Drawing.Color.Black;
            this._graph.CaptionForeColor = System.Drawing.Color.White;
            this._graph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this._xyCursor});
            this._graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph.Location = new System.Drawing.Point(0, 0);
            this._graph.Name = "_graph";
            this._graph.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph.PlotAreaColor = System.Drawing.Color.White;
            this._graph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this._graph.SelectionColor = System.Drawing.Color.Red;
            this._graph.Size = new System.Drawing.Size(778, 196);
            this._graph.TabIndex = 0;
            this._graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this._graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this._graph.ZoomAnimation = false;
            this._graph.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this._graph_XAxisRangeChanged);
            this._graph.YAxisRangeChanged += new NationalInstruments.UI.YAxisEventHandler(this._graph_YAxisRangeChanged);
            this._graph.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this._graph_AfterMoveCursor);
            // 
            // _xyCursor
            // 
            this._xyCursor.Plot = this.scatterPlot1;
            this._xyCursor.PointSize = new System.Drawing.Size(5, 5);
            this._xyCursor.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this._xyCursor.XPosition = -1;
            this._xyCursor.YPosition = -1;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.Black;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MajorDivisions.Interval = 10;
            this.xAxis1.MinorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis1.MinorDivisions.Interval = 5;
            // 
            // yAxis1
            // 
            this.yAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.MajorDivisions.Interval = 10;
            // 
            // _dataGridView
            // 
            this._dataGridView.AllowUserToAddRows = false;
            this._dataGridView.AllowUserToDeleteRows = false;
            this._dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._dataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this._dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridView.Location = new System.Drawing.Point(3, 295);
            this._dataGridView.MultiSelect = false;
            this._dataGridView.Name = "_dataGridView";
            this._dataGridView.ReadOnly = true;
            this._dataGridView.RowHeadersVisible = false;
            this._dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dataGridView.Size = new System.Drawing.Size(778, 264);
            this._dataGridView.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this._tablePanelYAxView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 205);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(778, 84);
            this.panel1.TabIndex = 1;
            // 
            // _tablePanelYAxView
            // 
            this._tablePanelYAxView.ColumnCount = 2;
            this._tablePanelYAxView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelYAxView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelYAxView.Controls.Add(this._checkBoxShowTable, 0, 0);
            this._tablePanelYAxView.Controls.Add(this._labelMaxNUD, 0, 1);
            this._tablePanelYAxView.Controls.Add(this._labelMinNUD, 0, 2);
            this._tablePanelYAxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tablePanelYAxView.Location = new System.Drawing.Point(0, 0);
            this._tablePanelYAxView.Name = "_tablePanelYAxView";
            this._tablePanelYAxView.RowCount = 3;
            this._tablePanelYAxView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._tablePanelYAxView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._tablePanelYAxView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this._tablePanelYAxView.Size = new System.Drawing.Size(778, 84);
            this._tablePanelYAxView.TabIndex = 1;
            // 
            // _checkBoxShowTable
            // 
            this._checkBoxShowTable.AutoSize = true;
            this._checkBoxShowTable.Location = new System.Drawing.Point(3, 3);
            this._checkBoxShowTable.Name = "_checkBoxShowTable";
            this._checkBoxShowTable.Size = new System.Drawing.Size(83, 17);
            this._checkBoxShowTable.TabIndex = 0;
            this._checkBoxShowTable.Text = "Show Table";
            this._checkBoxShowTable.UseVisualStyleBackColor = true;
            this._checkBoxShowTable.Click += new System.EventHandler(this._checkBoxShowTable_Click);
            // 
            // _labelMaxNUD
            // 
            this._labelMaxNUD.AutoSize = true;
            this._labelMaxNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelMaxNUD.Location = new System.Drawing.Point(3, 27);
            this._labelMaxNUD.Name = "_labelMaxNUD";
            this._labelMaxNUD.Size = new System.Drawing.Size(94, 27);
            this._labelMaxNUD.TabIndex = 1;
            this._labelMaxNUD.Text = "Max Y Axis Range";
            this._labelMaxNUD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelMinNUD
            // 
            this._labelMinNUD.AutoSize = true;
            this._labelMinNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelMinNUD.Location = new System.Drawing.Point(3, 54);
            this._labelMinNUD.Name = "_labelMinNUD";
            this._labelMinNUD.Size = new System.Drawing.Size(94, 30);
            this._labelMinNUD.TabIndex = 2;
            this._labelMinNUD.Text = "Min Y Axis Range";
            this._labelMinNUD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this._tablePanel);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "Viewer";
            this.Text = "Viewer";
            this._tablePanel.ResumeLayout(false);
            this._tablePanel.PerformLayout();
            this._panelGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._xyCursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this._tablePanelYAxView.ResumeLayout(false);
            this._tablePanelYAxView.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
