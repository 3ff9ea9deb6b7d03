namespace RALMENEX.Utility.Files
{
    partial class FormRawFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRawFile));
            this.openFileDialogRaw = new System.Windows.Forms.OpenFileDialog();
            this.dataGridViewRawFile = new System.Windows.Forms.DataGridView();
            this.ColumnParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewRawFrameColor1 = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._checkBoxAnimate = new System.Windows.Forms.CheckBox();
            this._NUDAnimateInterval = new System.Windows.Forms.NumericUpDown();
            this._tabControlSumFrame = new System.Windows.Forms.TabControl();
            this._tabPageSumFrPlot = new System.Windows.Forms.TabPage();
            this._graphSumPlot = new RALMENEX.Controls.Charting.Graph();
            this._PlotSumCap = new NationalInstruments.UI.ScatterPlot();
            this.xAxis14 = new NationalInstruments.UI.XAxis();
            this.yAxis14 = new NationalInstruments.UI.YAxis();
            this._PlotSumPk = new NationalInstruments.UI.ScatterPlot();
            this._tabPageSumFrData = new System.Windows.Forms.TabPage();
            this.labelNumberOfFrames = new System.Windows.Forms.Label();
            this.numericUpDownNumberOfFrames = new System.Windows.Forms.NumericUpDown();
            this.labelFrameNumber = new System.Windows.Forms.Label();
            this._numericUpDownFrameNumber = new System.Windows.Forms.NumericUpDown();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageSummary = new System.Windows.Forms.TabPage();
            this._tabPageCalLoc = new System.Windows.Forms.TabPage();
            this._toolStripCapLoc = new System.Windows.Forms.ToolStrip();
            this._ButtonCalculate = new System.Windows.Forms.ToolStripButton();
            this._ButtonSave = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this._tabControlPlots = new System.Windows.Forms.TabControl();
            this._tabPageCapillaryLocations = new System.Windows.Forms.TabPage();
            this.graph1 = new RALMENEX.Controls.Charting.Graph();
            this._CursorThreshold = new NationalInstruments.UI.XYCursor();
            this._scatterPlotFrame = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this._PlotPeaks = new NationalInstruments.UI.ScatterPlot();
            this._tabPagePlots = new System.Windows.Forms.TabPage();
            this._Graphs = new RALMENEX.Controls.Charting.MultipleGraphs();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this._tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this._NUDErrorMargin = new System.Windows.Forms.NumericUpDown();
            this._labelErrorMargin = new System.Windows.Forms.Label();
            this._labelCapMod = new System.Windows.Forms.Label();
            this._labelCapRaw = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._labelCapDet = new System.Windows.Forms.Label();
            this._comboBoxAllLoc = new System.Windows.Forms.ComboBox();
            this._NUDCapsDetected = new System.Windows.Forms.NumericUpDown();
            this._labelCapsDetected = new System.Windows.Forms.Label();
            this._NUDThreshold = new System.Windows.Forms.NumericUpDown();
            this._labelThreshold = new System.Windows.Forms.Label();
            this._timerLoad = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this._StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this._StatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._ButtonOpen = new System.Windows.Forms.ToolStripButton();
            this._ButtonExit = new System.Windows.Forms.ToolStripButton();
            this._ImgLst = new System.Windows.Forms.ImageList(this.components);
            this._timerAnimate = new System.Windows.Forms.Timer(this.components);
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawFrameColor1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NUDAnimateInterval)).BeginInit();
            this._tabControlSumFrame.SuspendLayout();
            this._tabPageSumFrPlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graphSumPlot)).BeginInit();
            this._tabPageSumFrData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownFrameNumber)).BeginInit();
            this._tabControl.SuspendLayout();
            this._tabPageSummary.SuspendLayout();
            this._tabPageCalLoc.SuspendLayout();
            this._toolStripCapLoc.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this._tabControlPlots.SuspendLayout();
            this._tabPageCapillaryLocations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CursorThreshold)).BeginInit();
            this._tabPagePlots.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NUDErrorMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._NUDCapsDetected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._NUDThreshold)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(481, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(20, 13);
            label2.TabIndex = 8;
            label2.Text = "ms";
            // 
            // openFileDialogRaw
            // 
            this.openFileDialogRaw.FileName = "openFileDialogRawFile";
            this.openFileDialogRaw.Filter = "Raw Files (*.raw)|*.raw";
            // 
            // dataGridViewRawFile
            // 
            this.dataGridViewRawFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRawFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnParameter,
            this.Data});
            this.dataGridViewRawFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRawFile.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewRawFile.Name = "dataGridViewRawFile";
            this.dataGridViewRawFile.ReadOnly = true;
            this.dataGridViewRawFile.Size = new System.Drawing.Size(320, 568);
            this.dataGridViewRawFile.TabIndex = 0;
            // 
            // ColumnParameter
            // 
            this.ColumnParameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnParameter.HeaderText = "Parameter";
            this.ColumnParameter.Name = "ColumnParameter";
            this.ColumnParameter.ReadOnly = true;
            this.ColumnParameter.Width = 80;
            // 
            // Data
            // 
            this.Data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Data.HeaderText = "ColumnData";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 90;
            // 
            // dataGridViewRawFrameColor1
            // 
            this.dataGridViewRawFrameColor1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRawFrameColor1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnValue});
            this.dataGridViewRawFrameColor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRawFrameColor1.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewRawFrameColor1.Name = "dataGridViewRawFrameColor1";
            this.dataGridViewRawFrameColor1.ReadOnly = true;
            this.dataGridViewRawFrameColor1.Size = new System.Drawing.Size(703, 504);
            this.dataGridViewRawFrameColor1.TabIndex = 1;
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.HeaderText = "Index";
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewRawFile);
            this.splitContainer1.Panel2.Controls.Add(label2);
            this.splitContainer1.Panel2.Controls.Add(this._checkBoxAnimate);
            this.splitContainer1.Panel2.Controls.Add(this._NUDAnimateInterval);
            this.splitContainer1.Panel2.Controls.Add(this._tabControlSumFrame);
            this.splitContainer1.Panel2.Controls.Add(this.labelNumberOfFrames);
            this.splitContainer1.Panel2.Controls.Add(this.numericUpDownNumberOfFrames);
            this.splitContainer1.Panel2.Controls.Add(this.labelFrameNumber);
            this.splitContainer1.Panel2.Controls.Add(this._numericUpDownFrameNumber);
            this.splitContainer1.Size = new System.Drawing.Size(1047, 568);
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.TabIndex = 2;
            // 
            // _checkBoxAnimate
            // 
            this._checkBoxAnimate.AutoSize = true;
            this._checkBoxAnimate.Location = new System.Drawing.Point(349, 4);
            this._checkBoxAnimate.Name = "_checkBoxAnimate";
            this._checkBoxAnimate.Size = new System.Drawing.Size(64, 17);
            this._checkBoxAnimate.TabIndex = 1;
            this._checkBoxAnimate.Text = "Animate";
            this._checkBoxAnimate.UseVisualStyleBackColor = true;
            this._checkBoxAnimate.CheckedChanged += new System.EventHandler(this._checkBoxAnimate_CheckedChanged);
            // 
            // _NUDAnimateInterval
            // 
            this._NUDAnimateInterval.Location = new System.Drawing.Point(419, 3);
            this._NUDAnimateInterval.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._NUDAnimateInterval.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._NUDAnimateInterval.Name = "_NUDAnimateInterval";
            this._NUDAnimateInterval.Size = new System.Drawing.Size(56, 20);
            this._NUDAnimateInterval.TabIndex = 7;
            this._NUDAnimateInterval.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // _tabControlSumFrame
            // 
            this._tabControlSumFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControlSumFrame.Controls.Add(this._tabPageSumFrPlot);
            this._tabControlSumFrame.Controls.Add(this._tabPageSumFrData);
            this._tabControlSumFrame.Location = new System.Drawing.Point(3, 29);
            this._tabControlSumFrame.Name = "_tabControlSumFrame";
            this._tabControlSumFrame.SelectedIndex = 0;
            this._tabControlSumFrame.Size = new System.Drawing.Size(717, 536);
            this._tabControlSumFrame.TabIndex = 6;
            // 
            // _tabPageSumFrPlot
            // 
            this._tabPageSumFrPlot.Controls.Add(this._graphSumPlot);
            this._tabPageSumFrPlot.Location = new System.Drawing.Point(4, 22);
            this._tabPageSumFrPlot.Name = "_tabPageSumFrPlot";
            this._tabPageSumFrPlot.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageSumFrPlot.Size = new System.Drawing.Size(709, 510);
            this._tabPageSumFrPlot.TabIndex = 0;
            this._tabPageSumFrPlot.Text = "Plot";
            this._tabPageSumFrPlot.UseVisualStyleBackColor = true;
            // 
            // _graphSumPlot
            // 
            this._graphSumPlot.BackColor = System.Drawing.Color.White;
            this._graphSumPlot.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graphSumPlot.CaptionBackColor = System.Drawing.Color.Black;
            this._graphSumPlot.CaptionForeColor = System.Drawing.Color.White;
            this._graphSumPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphSumPlot.Location = new System.Drawing.Point(3, 3);
            this._graphSumPlot.Name = "_graphSumPlot";
            this._graphSumPlot.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graphSumPlot.PlotAreaColor = System.Drawing.Color.White;
            this._graphSumPlot.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this._PlotSumCap,
            this._PlotSumPk});
            this._graphSumPlot.Size = new System.Drawing.Size(703, 504);
            this._graphSumPlot.TabIndex = 0;
            this._graphSumPlot.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis14});
            this._graphSumPlot.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis14});
            // 
            // _PlotSumCap
            // 
            this._PlotSumCap.LineColor = System.Drawing.Color.Black;
            this._PlotSumCap.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this._PlotSumCap.XAxis = this.xAxis14;
            this._PlotSumCap.YAxis = this.yAxis14;
            // 
            // xAxis14
            // 
            this.xAxis14.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            // 
            // _PlotSumPk
            // 
            this._PlotSumPk.LineStyle = NationalInstruments.UI.LineStyle.None;
            this._PlotSumPk.PointColor = System.Drawing.Color.Red;
            this._PlotSumPk.PointSize = new System.Drawing.Size(7, 7);
            this._PlotSumPk.PointStyle = NationalInstruments.UI.PointStyle.SolidTriangleDown;
            this._PlotSumPk.XAxis = this.xAxis14;
            this._PlotSumPk.YAxis = this.yAxis14;
            // 
            // _tabPageSumFrData
            // 
            this._tabPageSumFrData.Controls.Add(this.dataGridViewRawFrameColor1);
            this._tabPageSumFrData.Location = new System.Drawing.Point(4, 22);
            this._tabPageSumFrData.Name = "_tabPageSumFrData";
            this._tabPageSumFrData.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageSumFrData.Size = new System.Drawing.Size(709, 510);
            this._tabPageSumFrData.TabIndex = 1;
            this._tabPageSumFrData.Text = "Data";
            this._tabPageSumFrData.UseVisualStyleBackColor = true;
            // 
            // labelNumberOfFrames
            // 
            this.labelNumberOfFrames.AutoSize = true;
            this.labelNumberOfFrames.Location = new System.Drawing.Point(183, 5);
            this.labelNumberOfFrames.Name = "labelNumberOfFrames";
            this.labelNumberOfFrames.Size = new System.Drawing.Size(98, 13);
            this.labelNumberOfFrames.TabIndex = 5;
            this.labelNumberOfFrames.Text = "Number Of Frames:";
            // 
            // numericUpDownNumberOfFrames
            // 
            this.numericUpDownNumberOfFrames.Enabled = false;
            this.numericUpDownNumberOfFrames.Location = new System.Drawing.Point(287, 3);
            this.numericUpDownNumberOfFrames.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numericUpDownNumberOfFrames.Name = "numericUpDownNumberOfFrames";
            this.numericUpDownNumberOfFrames.ReadOnly = true;
            this.numericUpDownNumberOfFrames.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownNumberOfFrames.TabIndex = 4;
            // 
            // labelFrameNumber
            // 
            this.labelFrameNumber.AutoSize = true;
            this.labelFrameNumber.Location = new System.Drawing.Point(3, 5);
            this.labelFrameNumber.Name = "labelFrameNumber";
            this.labelFrameNumber.Size = new System.Drawing.Size(112, 13);
            this.labelFrameNumber.TabIndex = 3;
            this.labelFrameNumber.Text = "Select Frame Number:";
            // 
            // _numericUpDownFrameNumber
            // 
            this._numericUpDownFrameNumber.Enabled = false;
            this._numericUpDownFrameNumber.Location = new System.Drawing.Point(121, 3);
            this._numericUpDownFrameNumber.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this._numericUpDownFrameNumber.Name = "_numericUpDownFrameNumber";
            this._numericUpDownFrameNumber.Size = new System.Drawing.Size(56, 20);
            this._numericUpDownFrameNumber.TabIndex = 2;
            this._numericUpDownFrameNumber.ValueChanged += new System.EventHandler(this._numericUpDownFrameNumber_ValueChanged);
            // 
            // _tabControl
            // 
            this._tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControl.Controls.Add(this._tabPageSummary);
            this._tabControl.Controls.Add(this._tabPageCalLoc);
            this._tabControl.Location = new System.Drawing.Point(0, 28);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(1061, 600);
            this._tabControl.TabIndex = 3;
            // 
            // _tabPageSummary
            // 
            this._tabPageSummary.Controls.Add(this.splitContainer1);
            this._tabPageSummary.Location = new System.Drawing.Point(4, 22);
            this._tabPageSummary.Name = "_tabPageSummary";
            this._tabPageSummary.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageSummary.Size = new System.Drawing.Size(1053, 574);
            this._tabPageSummary.TabIndex = 0;
            this._tabPageSummary.Text = "Summary";
            this._tabPageSummary.UseVisualStyleBackColor = true;
            // 
            // _tabPageCalLoc
            // 
            this._tabPageCalLoc.Controls.Add(this._toolStripCapLoc);
            this._tabPageCalLoc.Controls.Add(this.splitContainer2);
            this._tabPageCalLoc.Location = new System.Drawing.Point(4, 22);
            this._tabPageCalLoc.Name = "_tabPageCalLoc";
            this._tabPageCalLoc.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageCalLoc.Size = new System.Drawing.Size(1053, 574);
            this._tabPageCalLoc.TabIndex = 2;
            this._tabPageCalLoc.Text = "Capillary Locations";
            this._tabPageCalLoc.UseVisualStyleBackColor = true;
            // 
            // _toolStripCapLoc
            // 
            this._toolStripCapLoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripCapLoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ButtonCalculate,
            this._ButtonSave});
            this._toolStripCapLoc.Location = new System.Drawing.Point(3, 3);
            this._toolStripCapLoc.Name = "_toolStripCapLoc";
            this._toolStripCapLoc.Size = new System.Drawing.Size(1047, 25);
            this._toolStripCapLoc.TabIndex = 2;
            this._toolStripCapLoc.Text = "toolStrip1";
            // 
            // _ButtonCalculate
            // 
            this._ButtonCalculate.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonCalculate.Image")));
            this._ButtonCalculate.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonCalculate.Name = "_ButtonCalculate";
            this._ButtonCalculate.Size = new System.Drawing.Size(71, 22);
            this._ButtonCalculate.Text = "Calculate";
            this._ButtonCalculate.ToolTipText = "Calculate capillary locations";
            this._ButtonCalculate.Click += new System.EventHandler(this._buttonCalculate_Click);
            // 
            // _ButtonSave
            // 
            this._ButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonSave.Image")));
            this._ButtonSave.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonSave.Name = "_ButtonSave";
            this._ButtonSave.Size = new System.Drawing.Size(51, 22);
            this._ButtonSave.Text = "Save";
            this._ButtonSave.ToolTipText = "Save locations to file";
            this._ButtonSave.Click += new System.EventHandler(this._buttonSetNewLoc_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(3, 31);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this._tabControlPlots);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1044, 537);
            this.splitContainer2.SplitterDistance = 729;
            this.splitContainer2.TabIndex = 1;
            // 
            // _tabControlPlots
            // 
            this._tabControlPlots.Controls.Add(this._tabPageCapillaryLocations);
            this._tabControlPlots.Controls.Add(this._tabPagePlots);
            this._tabControlPlots.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControlPlots.Location = new System.Drawing.Point(0, 0);
            this._tabControlPlots.Name = "_tabControlPlots";
            this._tabControlPlots.SelectedIndex = 0;
            this._tabControlPlots.Size = new System.Drawing.Size(729, 537);
            this._tabControlPlots.TabIndex = 0;
            // 
            // _tabPageCapillaryLocations
            // 
            this._tabPageCapillaryLocations.Controls.Add(this.graph1);
            this._tabPageCapillaryLocations.Location = new System.Drawing.Point(4, 22);
            this._tabPageCapillaryLocations.Name = "_tabPageCapillaryLocations";
            this._tabPageCapillaryLocations.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageCapillaryLocations.Size = new System.Drawing.Size(721, 511);
            this._tabPageCapillaryLocations.TabIndex = 0;
            this._tabPageCapillaryLocations.Text = "Locations";
            this._tabPageCapillaryLocations.UseVisualStyleBackColor = true;
            // 
            // graph1
            // 
            this.graph1.BackColor = System.Drawing.Color.White;
            this.graph1.Border = NationalInstruments.UI.Border.SolidBlack;
            this.graph1.CaptionBackColor = System.Drawing.Color.Black;
            this.graph1.CaptionForeColor = System.Drawing.Color.White;
            this.graph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this._CursorThreshold});
            this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph1.Location = new System.Drawing.Point(3, 3);
            this.graph1.Name = "graph1";
            this.graph1.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this.graph1.PlotAreaColor = System.Drawing.Color.White;
            this.graph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this._scatterPlotFrame,
            this._PlotPeaks});
            this.graph1.SelectionColor = System.Drawing.Color.Red;
            this.graph1.Size = new System.Drawing.Size(715, 505);
            this.graph1.TabIndex = 1;
            this.graph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graph1.ZoomAnimation = false;
            this.graph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.graph1_AfterMoveCursor);
            // 
            // _CursorThreshold
            // 
            this._CursorThreshold.Plot = this._scatterPlotFrame;
            this._CursorThreshold.PointSize = new System.Drawing.Size(0, 0);
            this._CursorThreshold.PointStyle = NationalInstruments.UI.PointStyle.None;
            this._CursorThreshold.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this._CursorThreshold.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            // 
            // _scatterPlotFrame
            // 
            this._scatterPlotFrame.LineColor = System.Drawing.Color.Red;
            this._scatterPlotFrame.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this._scatterPlotFrame.XAxis = this.xAxis1;
            this._scatterPlotFrame.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MajorDivisions.Interval = 100D;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            // 
            // yAxis1
            // 
            this.yAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.MajorDivisions.Interval = 100D;
            // 
            // _PlotPeaks
            // 
            this._PlotPeaks.LineStyle = NationalInstruments.UI.LineStyle.None;
            this._PlotPeaks.PointColor = System.Drawing.Color.DarkGreen;
            this._PlotPeaks.PointSize = new System.Drawing.Size(7, 7);
            this._PlotPeaks.PointStyle = NationalInstruments.UI.PointStyle.SolidTriangleDown;
            this._PlotPeaks.XAxis = this.xAxis1;
            this._PlotPeaks.YAxis = this.yAxis1;
            // 
            // _tabPagePlots
            // 
            this._tabPagePlots.Controls.Add(this._Graphs);
            this._tabPagePlots.Location = new System.Drawing.Point(4, 22);
            this._tabPagePlots.Name = "_tabPagePlots";
            this._tabPagePlots.Padding = new System.Windows.Forms.Padding(3);
            this._tabPagePlots.Size = new System.Drawing.Size(721, 511);
            this._tabPagePlots.TabIndex = 2;
            this._tabPagePlots.Text = "Plots";
            this._tabPagePlots.UseVisualStyleBackColor = true;
            // 
            // _Graphs
            // 
            this._Graphs.BackColor = System.Drawing.Color.White;
            this._Graphs.DefaultRange = new NationalInstruments.UI.Range(0D, 3600D);
            this._Graphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Graphs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Graphs.GraphNameVisible = true;
            this._Graphs.GraphSelectorVisible = true;
            this._Graphs.Header = "Multiple Graphs";
            this._Graphs.HeaderBackColor = System.Drawing.Color.Transparent;
            this._Graphs.HeaderForeColor = System.Drawing.Color.Black;
            this._Graphs.HeaderImage = null;
            this._Graphs.HeaderSelectionColor = System.Drawing.Color.Chocolate;
            this._Graphs.HeaderVisible = false;
            this._Graphs.HistoryCapacity = 7200;
            this._Graphs.LineColors = new System.Drawing.Color[] {
            System.Drawing.Color.Blue,
            System.Drawing.Color.Red};
            this._Graphs.Location = new System.Drawing.Point(3, 3);
            this._Graphs.Name = "_Graphs";
            this._Graphs.OrientateLR = true;
            this._Graphs.PageNames = new string[] {
            "Blue",
            "Red"};
            this._Graphs.Pages = 2;
            this._Graphs.PageSelectorVisible = false;
            this._Graphs.SelectionColors = new System.Drawing.Color[] {
            System.Drawing.Color.Blue,
            System.Drawing.Color.Red};
            this._Graphs.ShowGraphNavigators = false;
            this._Graphs.ShowPageNavigators = false;
            this._Graphs.Size = new System.Drawing.Size(715, 505);
            this._Graphs.TabIndex = 0;
            this._Graphs.OnPageChanged += new System.EventHandler(this._Graphs_OnPageChanged);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 22);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.AutoScroll = true;
            this.splitContainer3.Panel1.Controls.Add(this._tableLayoutPanelControls);
            this.splitContainer3.Panel2.Controls.Add(this._NUDErrorMargin);
            this.splitContainer3.Panel2.Controls.Add(this._labelErrorMargin);
            this.splitContainer3.Panel2.Controls.Add(this._labelCapMod);
            this.splitContainer3.Panel2.Controls.Add(this._labelCapRaw);
            this.splitContainer3.Panel2.Controls.Add(this.label1);
            this.splitContainer3.Panel2.Controls.Add(this._labelCapDet);
            this.splitContainer3.Panel2.Controls.Add(this._comboBoxAllLoc);
            this.splitContainer3.Panel2.Controls.Add(this._NUDCapsDetected);
            this.splitContainer3.Panel2.Controls.Add(this._labelCapsDetected);
            this.splitContainer3.Panel2.Controls.Add(this._NUDThreshold);
            this.splitContainer3.Panel2.Controls.Add(this._labelThreshold);
            this.splitContainer3.Size = new System.Drawing.Size(311, 511);
            this.splitContainer3.SplitterDistance = 367;
            this.splitContainer3.TabIndex = 1;
            // 
            // _tableLayoutPanelControls
            // 
            this._tableLayoutPanelControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tableLayoutPanelControls.AutoScroll = true;
            this._tableLayoutPanelControls.ColumnCount = 2;
            this._tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelControls.Location = new System.Drawing.Point(3, 3);
            this._tableLayoutPanelControls.Name = "_tableLayoutPanelControls";
            this._tableLayoutPanelControls.RowCount = 2;
            this._tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelControls.Size = new System.Drawing.Size(303, 361);
            this._tableLayoutPanelControls.TabIndex = 0;
            // 
            // _NUDErrorMargin
            // 
            this._NUDErrorMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._NUDErrorMargin.Location = new System.Drawing.Point(110, 65);
            this._NUDErrorMargin.Name = "_NUDErrorMargin";
            this._NUDErrorMargin.Size = new System.Drawing.Size(196, 20);
            this._NUDErrorMargin.TabIndex = 8;
            this._NUDErrorMargin.Leave += new System.EventHandler(this._NUDErrorMargin_Leave);
            this._NUDErrorMargin.MouseDown += new System.Windows.Forms.MouseEventHandler(this._NUDErrorMargin_MouseDown);
            // 
            // _labelErrorMargin
            // 
            this._labelErrorMargin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._labelErrorMargin.AutoSize = true;
            this._labelErrorMargin.Location = new System.Drawing.Point(3, 67);
            this._labelErrorMargin.Name = "_labelErrorMargin";
            this._labelErrorMargin.Size = new System.Drawing.Size(64, 13);
            this._labelErrorMargin.TabIndex = 7;
            this._labelErrorMargin.Text = "Error Margin";
            // 
            // _labelCapMod
            // 
            this._labelCapMod.AutoSize = true;
            this._labelCapMod.Location = new System.Drawing.Point(143, 6);
            this._labelCapMod.Name = "_labelCapMod";
            this._labelCapMod.Size = new System.Drawing.Size(47, 13);
            this._labelCapMod.TabIndex = 5;
            this._labelCapMod.Text = "Modified";
            this._labelCapMod.Visible = false;
            // 
            // _labelCapRaw
            // 
            this._labelCapRaw.AutoSize = true;
            this._labelCapRaw.Location = new System.Drawing.Point(3, 6);
            this._labelCapRaw.Name = "_labelCapRaw";
            this._labelCapRaw.Size = new System.Drawing.Size(77, 13);
            this._labelCapRaw.TabIndex = 3;
            this._labelCapRaw.Text = "Capillary [Raw]";
            this._labelCapRaw.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "All Locations";
            // 
            // _labelCapDet
            // 
            this._labelCapDet.AutoSize = true;
            this._labelCapDet.Location = new System.Drawing.Point(86, 6);
            this._labelCapDet.Name = "_labelCapDet";
            this._labelCapDet.Size = new System.Drawing.Size(51, 13);
            this._labelCapDet.TabIndex = 4;
            this._labelCapDet.Text = "Detected";
            this._labelCapDet.Visible = false;
            // 
            // _comboBoxAllLoc
            // 
            this._comboBoxAllLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxAllLoc.FormattingEnabled = true;
            this._comboBoxAllLoc.Location = new System.Drawing.Point(110, 38);
            this._comboBoxAllLoc.Name = "_comboBoxAllLoc";
            this._comboBoxAllLoc.Size = new System.Drawing.Size(196, 21);
            this._comboBoxAllLoc.TabIndex = 5;
            // 
            // _NUDCapsDetected
            // 
            this._NUDCapsDetected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._NUDCapsDetected.BackColor = System.Drawing.Color.White;
            this._NUDCapsDetected.Location = new System.Drawing.Point(110, 117);
            this._NUDCapsDetected.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._NUDCapsDetected.Name = "_NUDCapsDetected";
            this._NUDCapsDetected.ReadOnly = true;
            this._NUDCapsDetected.Size = new System.Drawing.Size(196, 20);
            this._NUDCapsDetected.TabIndex = 4;
            // 
            // _labelCapsDetected
            // 
            this._labelCapsDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._labelCapsDetected.AutoSize = true;
            this._labelCapsDetected.Location = new System.Drawing.Point(3, 119);
            this._labelCapsDetected.Name = "_labelCapsDetected";
            this._labelCapsDetected.Size = new System.Drawing.Size(101, 13);
            this._labelCapsDetected.TabIndex = 3;
            this._labelCapsDetected.Text = "Capillaries Detected";
            // 
            // _NUDThreshold
            // 
            this._NUDThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._NUDThreshold.Location = new System.Drawing.Point(110, 91);
            this._NUDThreshold.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._NUDThreshold.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this._NUDThreshold.Name = "_NUDThreshold";
            this._NUDThreshold.Size = new System.Drawing.Size(196, 20);
            this._NUDThreshold.TabIndex = 1;
            this._NUDThreshold.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._NUDThreshold.Leave += new System.EventHandler(this._NUDThreshold_Leave);
            this._NUDThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this._NUDThreshold_MouseDown);
            // 
            // _labelThreshold
            // 
            this._labelThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._labelThreshold.AutoSize = true;
            this._labelThreshold.Location = new System.Drawing.Point(3, 93);
            this._labelThreshold.Name = "_labelThreshold";
            this._labelThreshold.Size = new System.Drawing.Size(54, 13);
            this._labelThreshold.TabIndex = 0;
            this._labelThreshold.Text = "Threshold";
            // 
            // _timerLoad
            // 
            this._timerLoad.Tick += new System.EventHandler(this._timerLoad_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._StatusLabel,
            this._StatusLabel2,
            this._StatusProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 631);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1061, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _StatusLabel
            // 
            this._StatusLabel.Name = "_StatusLabel";
            this._StatusLabel.Size = new System.Drawing.Size(842, 17);
            this._StatusLabel.Spring = true;
            this._StatusLabel.Text = "Status";
            this._StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _StatusLabel2
            // 
            this._StatusLabel2.Name = "_StatusLabel2";
            this._StatusLabel2.Size = new System.Drawing.Size(52, 17);
            this._StatusLabel2.Text = "0% Done";
            // 
            // _StatusProgressBar
            // 
            this._StatusProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._StatusProgressBar.Name = "_StatusProgressBar";
            this._StatusProgressBar.Size = new System.Drawing.Size(150, 16);
            this._StatusProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // _toolStrip
            // 
            this._toolStrip.BackColor = System.Drawing.Color.Transparent;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ButtonOpen,
            this._ButtonExit});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(1061, 25);
            this._toolStrip.TabIndex = 5;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _ButtonOpen
            // 
            this._ButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonOpen.Image")));
            this._ButtonOpen.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonOpen.Name = "_ButtonOpen";
            this._ButtonOpen.Size = new System.Drawing.Size(53, 22);
            this._ButtonOpen.Text = "Open";
            this._ButtonOpen.Click += new System.EventHandler(this._ButtonOpen_Click);
            // 
            // _ButtonExit
            // 
            this._ButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonExit.Image")));
            this._ButtonExit.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonExit.Name = "_ButtonExit";
            this._ButtonExit.Size = new System.Drawing.Size(45, 22);
            this._ButtonExit.Text = "Exit";
            this._ButtonExit.Click += new System.EventHandler(this._ButtonExit_Click);
            // 
            // _ImgLst
            // 
            this._ImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImgLst.ImageStream")));
            this._ImgLst.TransparentColor = System.Drawing.Color.White;
            this._ImgLst.Images.SetKeyName(0, "Error");
            this._ImgLst.Images.SetKeyName(1, "Insert");
            // 
            // _timerAnimate
            // 
            this._timerAnimate.Interval = 1000;
            this._timerAnimate.Tick += new System.EventHandler(this._timerAnimate_Tick);
            // 
            // FormRawFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1061, 653);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this._tabControl);
            this.Name = "FormRawFile";
            this.Text = "View Raw File";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormReadRawFile_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReadRawFile_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRawFile_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawFrameColor1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._NUDAnimateInterval)).EndInit();
            this._tabControlSumFrame.ResumeLayout(false);
            this._tabPageSumFrPlot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graphSumPlot)).EndInit();
            this._tabPageSumFrData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownFrameNumber)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._tabPageSummary.ResumeLayout(false);
            this._tabPageCalLoc.ResumeLayout(false);
            this._tabPageCalLoc.PerformLayout();
            this._toolStripCapLoc.ResumeLayout(false);
            this._toolStripCapLoc.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this._tabControlPlots.ResumeLayout(false);
            this._tabPageCapillaryLocations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CursorThreshold)).EndInit();
            this._tabPagePlots.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._NUDErrorMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._NUDCapsDetected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._NUDThreshold)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog openFileDialogRaw;
        private System.Windows.Forms.DataGridView dataGridViewRawFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridView dataGridViewRawFrameColor1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.NumericUpDown _numericUpDownFrameNumber;
        private System.Windows.Forms.Label labelFrameNumber;
        private System.Windows.Forms.Label labelNumberOfFrames;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberOfFrames;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tabPageSummary;
        private System.Windows.Forms.TabPage _tabPageCalLoc;
        private System.Windows.Forms.Timer _timerLoad;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelControls;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.NumericUpDown _NUDThreshold;
        private System.Windows.Forms.Label _labelThreshold;
        private System.Windows.Forms.NumericUpDown _NUDCapsDetected;
        private System.Windows.Forms.Label _labelCapsDetected;
        private System.Windows.Forms.ComboBox _comboBoxAllLoc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel _StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar _StatusProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel _StatusLabel2;
        private System.Windows.Forms.ToolStrip _toolStripCapLoc;
        private System.Windows.Forms.ToolStripButton _ButtonCalculate;
        private System.Windows.Forms.ToolStripButton _ButtonSave;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _ButtonOpen;
        private System.Windows.Forms.ToolStripButton _ButtonExit;
        private System.Windows.Forms.Label _labelCapMod;
        private System.Windows.Forms.Label _labelCapDet;
        private System.Windows.Forms.Label _labelCapRaw;
        private System.Windows.Forms.TabControl _tabControlPlots;
        private System.Windows.Forms.TabPage _tabPageCapillaryLocations;
        private RALMENEX.Controls.Charting.Graph graph1;
        private NationalInstruments.UI.XYCursor _CursorThreshold;
        private NationalInstruments.UI.ScatterPlot _scatterPlotFrame;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private NationalInstruments.UI.ScatterPlot _PlotPeaks;
        private System.Windows.Forms.NumericUpDown _NUDErrorMargin;
        private System.Windows.Forms.Label _labelErrorMargin;
        private System.Windows.Forms.ImageList _ImgLst;
        private System.Windows.Forms.TabControl _tabControlSumFrame;
        private System.Windows.Forms.TabPage _tabPageSumFrPlot;
        private System.Windows.Forms.TabPage _tabPageSumFrData;
        private RALMENEX.Controls.Charting.Graph _graphSumPlot;
        private NationalInstruments.UI.ScatterPlot _PlotSumCap;
        private NationalInstruments.UI.XAxis xAxis14;
        private NationalInstruments.UI.YAxis yAxis14;
        private System.Windows.Forms.CheckBox _checkBoxAnimate;
        private System.Windows.Forms.NumericUpDown _NUDAnimateInterval;
        private System.Windows.Forms.Timer _timerAnimate;
        private NationalInstruments.UI.ScatterPlot _PlotSumPk;
        private System.Windows.Forms.TabPage _tabPagePlots;
        private RALMENEX.Controls.Charting.MultipleGraphs _Graphs;
    }
}
