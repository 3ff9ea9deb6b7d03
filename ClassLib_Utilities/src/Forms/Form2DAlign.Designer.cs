namespace ClassLib_Utilities.Forms
{
    partial class Form2DAlign
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2DAlign));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridCapPos = new System.Windows.Forms.DataGridView();
            this.ColCapNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCapPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.comboFlowDir = new System.Windows.Forms.ComboBox();
            this.btnDeleteSel = new System.Windows.Forms.Button();
            this.checkColor = new System.Windows.Forms.CheckBox();
            this.numH = new System.Windows.Forms.NumericUpDown();
            this.numT = new System.Windows.Forms.NumericUpDown();
            this.numW = new System.Windows.Forms.NumericUpDown();
            this.numL = new System.Windows.Forms.NumericUpDown();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.ScrollFrameSel = new System.Windows.Forms.HScrollBar();
            this.labFrameNum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numSelWindow = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graph1 = new RALMENEX.Controls.Charting.Graph();
            this.thresholdCursor = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.peaksPlot = new NationalInstruments.UI.ScatterPlot();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this._ButtonSave = new System.Windows.Forms.ToolStripButton();
            this.btnDeltaT = new System.Windows.Forms.ToolStripButton();
            this.btnNewLocation = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdCursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridCapPos);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(677, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 571);
            this.panel1.TabIndex = 0;
            // 
            // dataGridCapPos
            // 
            this.dataGridCapPos.AllowUserToAddRows = false;
            this.dataGridCapPos.AllowUserToDeleteRows = false;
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridCapPos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridCapPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridCapPos.Location = new System.Drawing.Point(0, 0);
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
            this.dataGridCapPos.Size = new System.Drawing.Size(264, 305);
            this.dataGridCapPos.TabIndex = 1;
            this.dataGridCapPos.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridCapPos_CellValidating);
            this.dataGridCapPos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCapPos_CellValueChanged);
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
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboFlowDir);
            this.panel2.Controls.Add(this.btnDeleteSel);
            this.panel2.Controls.Add(this.checkColor);
            this.panel2.Controls.Add(this.numH);
            this.panel2.Controls.Add(this.numT);
            this.panel2.Controls.Add(this.numW);
            this.panel2.Controls.Add(this.numL);
            this.panel2.Controls.Add(this.labelWidth);
            this.panel2.Controls.Add(this.labelHeight);
            this.panel2.Controls.Add(this.labelY);
            this.panel2.Controls.Add(this.labelX);
            this.panel2.Controls.Add(this.ScrollFrameSel);
            this.panel2.Controls.Add(this.labFrameNum);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.numSelWindow);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 305);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(264, 266);
            this.panel2.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 57;
            this.label3.Text = "Flow:";
            // 
            // comboFlowDir
            // 
            this.comboFlowDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFlowDir.FormattingEnabled = true;
            this.comboFlowDir.Items.AddRange(new object[] {
            "Bottom up",
            "Top down"});
            this.comboFlowDir.Location = new System.Drawing.Point(45, 92);
            this.comboFlowDir.Name = "comboFlowDir";
            this.comboFlowDir.Size = new System.Drawing.Size(122, 21);
            this.comboFlowDir.TabIndex = 56;
            // 
            // btnDeleteSel
            // 
            this.btnDeleteSel.Location = new System.Drawing.Point(177, 32);
            this.btnDeleteSel.Name = "btnDeleteSel";
            this.btnDeleteSel.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSel.TabIndex = 55;
            this.btnDeleteSel.Text = "Delete";
            this.btnDeleteSel.UseVisualStyleBackColor = true;
            this.btnDeleteSel.Click += new System.EventHandler(this.btnDeleteSel_Click);
            // 
            // checkColor
            // 
            this.checkColor.AutoSize = true;
            this.checkColor.Location = new System.Drawing.Point(45, 119);
            this.checkColor.Name = "checkColor";
            this.checkColor.Size = new System.Drawing.Size(80, 17);
            this.checkColor.TabIndex = 54;
            this.checkColor.Text = "Show Color";
            this.checkColor.UseVisualStyleBackColor = true;
            this.checkColor.Click += new System.EventHandler(this.checkColor_Click);
            // 
            // numH
            // 
            this.numH.Location = new System.Drawing.Point(198, 174);
            this.numH.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numH.Name = "numH";
            this.numH.Size = new System.Drawing.Size(59, 20);
            this.numH.TabIndex = 53;
            // 
            // numT
            // 
            this.numT.Location = new System.Drawing.Point(45, 174);
            this.numT.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numT.Name = "numT";
            this.numT.Size = new System.Drawing.Size(59, 20);
            this.numT.TabIndex = 52;
            this.numT.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numW
            // 
            this.numW.Location = new System.Drawing.Point(198, 145);
            this.numW.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numW.Name = "numW";
            this.numW.Size = new System.Drawing.Size(59, 20);
            this.numW.TabIndex = 51;
            // 
            // numL
            // 
            this.numL.Location = new System.Drawing.Point(45, 145);
            this.numL.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numL.Name = "numL";
            this.numL.Size = new System.Drawing.Size(59, 20);
            this.numL.TabIndex = 50;
            // 
            // labelWidth
            // 
            this.labelWidth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Location = new System.Drawing.Point(125, 148);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(62, 20);
            this.labelWidth.TabIndex = 49;
            this.labelWidth.Text = "Width:";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelHeight
            // 
            this.labelHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Location = new System.Drawing.Point(122, 176);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(65, 21);
            this.labelHeight.TabIndex = 48;
            this.labelHeight.Text = "Height:";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelY
            // 
            this.labelY.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelY.Location = new System.Drawing.Point(10, 178);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(24, 19);
            this.labelY.TabIndex = 47;
            this.labelY.Text = "Y:";
            this.labelY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelX
            // 
            this.labelX.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX.Location = new System.Drawing.Point(10, 149);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(24, 19);
            this.labelX.TabIndex = 46;
            this.labelX.Text = "X:";
            this.labelX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ScrollFrameSel
            // 
            this.ScrollFrameSel.Location = new System.Drawing.Point(30, 230);
            this.ScrollFrameSel.Name = "ScrollFrameSel";
            this.ScrollFrameSel.Size = new System.Drawing.Size(201, 21);
            this.ScrollFrameSel.TabIndex = 4;
            this.ScrollFrameSel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollFrameSel_Scroll);
            // 
            // labFrameNum
            // 
            this.labFrameNum.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.labFrameNum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labFrameNum.Location = new System.Drawing.Point(173, 211);
            this.labFrameNum.Name = "labFrameNum";
            this.labFrameNum.Size = new System.Drawing.Size(59, 19);
            this.labFrameNum.TabIndex = 3;
            this.labFrameNum.Text = "0";
            this.labFrameNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "2D Frame #";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numSelWindow
            // 
            this.numSelWindow.Location = new System.Drawing.Point(193, 6);
            this.numSelWindow.Name = "numSelWindow";
            this.numSelWindow.Size = new System.Drawing.Size(59, 20);
            this.numSelWindow.TabIndex = 1;
            this.numSelWindow.ValueChanged += new System.EventHandler(this.numSelWindow_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(44, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Selected Color Window:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graph1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Size = new System.Drawing.Size(677, 571);
            this.splitContainer1.SplitterDistance = 271;
            this.splitContainer1.TabIndex = 1;
            // 
            // graph1
            // 
            this.graph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.thresholdCursor});
            this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Name = "graph1";
            this.graph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.peaksPlot});
            this.graph1.Size = new System.Drawing.Size(677, 271);
            this.graph1.TabIndex = 0;
            this.graph1.UseColorGenerator = true;
            this.graph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graph1.ZoomOnSelection = false;
            this.graph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.graph1_AfterMoveCursor);
            // 
            // thresholdCursor
            // 
            this.thresholdCursor.Color = System.Drawing.Color.Red;
            this.thresholdCursor.HorizontalCrosshairLength = 1F;
            this.thresholdCursor.Plot = this.scatterPlot1;
            this.thresholdCursor.PointSize = new System.Drawing.Size(0, 0);
            this.thresholdCursor.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.thresholdCursor.VerticalCrosshairLength = 1F;
            this.thresholdCursor.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.HistoryCapacity = 1200;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // peaksPlot
            // 
            this.peaksPlot.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.peaksPlot.PointSize = new System.Drawing.Size(4, 4);
            this.peaksPlot.PointStyle = NationalInstruments.UI.PointStyle.EmptyTriangleDown;
            this.peaksPlot.XAxis = this.xAxis1;
            this.peaksPlot.YAxis = this.yAxis1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(677, 296);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this._ButtonSave,
            this.btnDeltaT,
            this.btnNewLocation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(941, 25);
            this.toolStrip1.TabIndex = 2;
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
            // _ButtonSave
            // 
            this._ButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonSave.Image")));
            this._ButtonSave.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonSave.Name = "_ButtonSave";
            this._ButtonSave.Size = new System.Drawing.Size(93, 22);
            this._ButtonSave.Text = "Save to .raw ";
            this._ButtonSave.ToolTipText = "Save and Exit";
            this._ButtonSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDeltaT
            // 
            this.btnDeltaT.Image = global::ClassLib_Utilities.Properties.Resources.Save;
            this.btnDeltaT.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnDeltaT.Name = "btnDeltaT";
            this.btnDeltaT.Size = new System.Drawing.Size(143, 22);
            this.btnDeltaT.Text = "Save T Adjust to csv\'s ";
            this.btnDeltaT.Click += new System.EventHandler(this.btnDeltaT_Click);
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 596);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(941, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(118, 17);
            this.statusLabel1.Text = "toolStripStatusLabel1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form2DAlign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 618);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(800, 460);
            this.Name = "Form2DAlign";
            this.Text = "Form2DAlign";
            this.Resize += new System.EventHandler(this.Form2DAlign_Resize);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelWindow)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdCursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.DataGridView dataGridCapPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCapNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCapPos;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.HScrollBar ScrollFrameSel;
        private System.Windows.Forms.Label labFrameNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numSelWindow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnNewLocation;
        private System.Windows.Forms.ToolStripButton _ButtonSave;
        private System.Windows.Forms.NumericUpDown numH;
        private System.Windows.Forms.NumericUpDown numT;
        private System.Windows.Forms.NumericUpDown numW;
        private System.Windows.Forms.NumericUpDown numL;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.CheckBox checkColor;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        private RALMENEX.Controls.Charting.Graph graph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private NationalInstruments.UI.XYCursor thresholdCursor;
        private NationalInstruments.UI.ScatterPlot peaksPlot;
        private System.Windows.Forms.Button btnDeleteSel;
        private System.Windows.Forms.ToolStripButton btnDeltaT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboFlowDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
