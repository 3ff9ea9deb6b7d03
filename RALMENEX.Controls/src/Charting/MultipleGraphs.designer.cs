namespace RALMENEX.Controls.Charting
{
    partial class MultipleGraphs
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private Graph _graph11;
        private NationalInstruments.UI.ScatterPlot scatterPlot12;
        private NationalInstruments.UI.XAxis xAxis12;
        private NationalInstruments.UI.YAxis yAxis12;
        private Graph _graph10;
        private NationalInstruments.UI.ScatterPlot scatterPlot11;
        private NationalInstruments.UI.XAxis xAxis11;
        private NationalInstruments.UI.YAxis yAxis11;
        private Graph _graph9;
        private NationalInstruments.UI.ScatterPlot scatterPlot10;
        private NationalInstruments.UI.XAxis xAxis10;
        private NationalInstruments.UI.YAxis yAxis10;
        private Graph _graph8;
        private NationalInstruments.UI.ScatterPlot scatterPlot9;
        private NationalInstruments.UI.XAxis xAxis9;
        private NationalInstruments.UI.YAxis yAxis9;
        private Graph _graph7;
        private NationalInstruments.UI.ScatterPlot scatterPlot8;
        private NationalInstruments.UI.XAxis xAxis8;
        private NationalInstruments.UI.YAxis yAxis8;
        private Graph _graph6;
        private NationalInstruments.UI.ScatterPlot scatterPlot7;
        private NationalInstruments.UI.XAxis xAxis7;
        private NationalInstruments.UI.YAxis yAxis7;
        private Graph _graph5;
        private NationalInstruments.UI.ScatterPlot scatterPlot6;
        private NationalInstruments.UI.XAxis xAxis6;
        private NationalInstruments.UI.YAxis yAxis6;
        private Graph _graph4;
        private NationalInstruments.UI.ScatterPlot scatterPlot5;
        private NationalInstruments.UI.XAxis xAxis5;
        private NationalInstruments.UI.YAxis yAxis5;
        private Graph _graph3;
        private NationalInstruments.UI.ScatterPlot scatterPlot4;
        private NationalInstruments.UI.XAxis xAxis4;
        private NationalInstruments.UI.YAxis yAxis4;
        private Graph _graph2;
        private NationalInstruments.UI.ScatterPlot scatterPlot3;
        private NationalInstruments.UI.XAxis xAxis3;
        private NationalInstruments.UI.YAxis yAxis3;
        private Graph _graph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot2;
        private NationalInstruments.UI.XAxis xAxis2;
        private NationalInstruments.UI.YAxis yAxis2;
        private Graph _graph12;
        private NationalInstruments.UI.ScatterPlot scatterPlot13;
        private NationalInstruments.UI.XAxis xAxis13;
        private NationalInstruments.UI.YAxis yAxis13;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelControl;
        private System.Windows.Forms.ToolStrip _toolStrip;        
        private System.Windows.Forms.ToolStripLabel _Header;        
        private System.Windows.Forms.ToolStrip _toolStripPage;
        private System.Windows.Forms.ToolStripButton _ButtonLastPage;                
        private System.Windows.Forms.ToolStripButton _ButtonNextPage;        
        private System.Windows.Forms.ToolStripButton _ButtonH;        
        private System.Windows.Forms.ToolStripButton _ButtonG;        
        private System.Windows.Forms.ToolStripButton _ButtonF;        
        private System.Windows.Forms.ToolStripButton _ButtonE;        
        private System.Windows.Forms.ToolStripButton _ButtonD;        
        private System.Windows.Forms.ToolStripButton _ButtonC;        
        private System.Windows.Forms.ToolStripButton _ButtonB;        
        private System.Windows.Forms.ToolStripButton _ButtonA;        
        private System.Windows.Forms.ToolStripButton _ButtonPreviousPage;        
        private System.Windows.Forms.ToolStripButton _ButtonFirstPage;
        private System.Windows.Forms.ToolStrip _toolStripGraph;        
        private System.Windows.Forms.ToolStripButton _Button1;        
        private System.Windows.Forms.ToolStripButton _Button2;        
        private System.Windows.Forms.ToolStripButton _Button3;        
        private System.Windows.Forms.ToolStripButton _Button4;        
        private System.Windows.Forms.ToolStripButton _Button5;        
        private System.Windows.Forms.ToolStripButton _Button6;        
        private System.Windows.Forms.ToolStripButton _Button7;        
        private System.Windows.Forms.ToolStripButton _Button8;        
        private System.Windows.Forms.ToolStripButton _Button9;        
        private System.Windows.Forms.ToolStripButton _Button10;        
        private System.Windows.Forms.ToolStripButton _Button11;        
        private System.Windows.Forms.ToolStripButton _Button12;
        private System.Windows.Forms.ToolStripButton _ButtonLastGraph;
        private System.Windows.Forms.ToolStripButton _ButtonNextGraph;
        private System.Windows.Forms.ToolStripButton _ButtonPreviousGraph;
        private System.Windows.Forms.ToolStripButton _ButtonFirstGraph;

        public System.Windows.Forms.TabControl _tabControl;
        public System.Windows.Forms.TabPage _tabPageGroup;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        public System.Windows.Forms.TabPage _tabPageSingle;
        public System.Windows.Forms.ToolStripLabel _LabelGraph;
        public System.Windows.Forms.ToolStripLabel _LabelPage;
        public Graph _graphSingle;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
                if (components != null)
                    components.Dispose();
            }
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() => base.Dispose(disposing)));
                return;
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleGraphs));
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageGroup = new System.Windows.Forms.TabPage();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._graph12 = new Graph();
            this.scatterPlot13 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis13 = new NationalInstruments.UI.XAxis();
            this.yAxis13 = new NationalInstruments.UI.YAxis();
            this._graph11 = new Graph();
            this.scatterPlot12 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis12 = new NationalInstruments.UI.XAxis();
            this.yAxis12 = new NationalInstruments.UI.YAxis();
            this._graph10 = new Graph();
            this.scatterPlot11 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis11 = new NationalInstruments.UI.XAxis();
            this.yAxis11 = new NationalInstruments.UI.YAxis();
            this._graph9 = new Graph();
            this.scatterPlot10 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis10 = new NationalInstruments.UI.XAxis();
            this.yAxis10 = new NationalInstruments.UI.YAxis();
            this._graph8 = new Graph();
            this.scatterPlot9 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis9 = new NationalInstruments.UI.XAxis();
            this.yAxis9 = new NationalInstruments.UI.YAxis();
            this._graph7 = new Graph();
            this.scatterPlot8 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis8 = new NationalInstruments.UI.XAxis();
            this.yAxis8 = new NationalInstruments.UI.YAxis();
            this._graph6 = new Graph();
            this.scatterPlot7 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis7 = new NationalInstruments.UI.XAxis();
            this.yAxis7 = new NationalInstruments.UI.YAxis();
            this._graph5 = new Graph();
            this.scatterPlot6 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis6 = new NationalInstruments.UI.XAxis();
            this.yAxis6 = new NationalInstruments.UI.YAxis();
            this._graph4 = new Graph();
            this.scatterPlot5 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis5 = new NationalInstruments.UI.XAxis();
            this.yAxis5 = new NationalInstruments.UI.YAxis();
            this._graph3 = new Graph();
            this.scatterPlot4 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis4 = new NationalInstruments.UI.XAxis();
            this.yAxis4 = new NationalInstruments.UI.YAxis();
            this._graph2 = new Graph();
            this.scatterPlot3 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis3 = new NationalInstruments.UI.XAxis();
            this.yAxis3 = new NationalInstruments.UI.YAxis();
            this._graph1 = new Graph();
            this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis2 = new NationalInstruments.UI.XAxis();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this._tabPageSingle = new System.Windows.Forms.TabPage();
            this._graphSingle = new Graph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this._tableLayoutPanelControl = new System.Windows.Forms.TableLayoutPanel();
            this._toolStripGraph = new System.Windows.Forms.ToolStrip();
            this._ButtonLastGraph = new System.Windows.Forms.ToolStripButton();
            this._ButtonNextGraph = new System.Windows.Forms.ToolStripButton();
            this._Button12 = new System.Windows.Forms.ToolStripButton();
            this._Button11 = new System.Windows.Forms.ToolStripButton();
            this._Button10 = new System.Windows.Forms.ToolStripButton();
            this._Button9 = new System.Windows.Forms.ToolStripButton();
            this._Button8 = new System.Windows.Forms.ToolStripButton();
            this._Button7 = new System.Windows.Forms.ToolStripButton();
            this._Button6 = new System.Windows.Forms.ToolStripButton();
            this._Button5 = new System.Windows.Forms.ToolStripButton();
            this._Button4 = new System.Windows.Forms.ToolStripButton();
            this._Button3 = new System.Windows.Forms.ToolStripButton();
            this._Button2 = new System.Windows.Forms.ToolStripButton();
            this._Button1 = new System.Windows.Forms.ToolStripButton();
            this._ButtonPreviousGraph = new System.Windows.Forms.ToolStripButton();
            this._ButtonFirstGraph = new System.Windows.Forms.ToolStripButton();
            this._LabelGraph = new System.Windows.Forms.ToolStripLabel();
            this._toolStripPage = new System.Windows.Forms.ToolStrip();
            this._ButtonLastPage = new System.Windows.Forms.ToolStripButton();
            this._ButtonNextPage = new System.Windows.Forms.ToolStripButton();
            this._ButtonH = new System.Windows.Forms.ToolStripButton();
            this._ButtonG = new System.Windows.Forms.ToolStripButton();
            this._ButtonF = new System.Windows.Forms.ToolStripButton();
            this._ButtonE = new System.Windows.Forms.ToolStripButton();
            this._ButtonD = new System.Windows.Forms.ToolStripButton();
            this._ButtonC = new System.Windows.Forms.ToolStripButton();
            this._ButtonB = new System.Windows.Forms.ToolStripButton();
            this._ButtonA = new System.Windows.Forms.ToolStripButton();
            this._ButtonPreviousPage = new System.Windows.Forms.ToolStripButton();
            this._ButtonFirstPage = new System.Windows.Forms.ToolStripButton();
            this._LabelPage = new System.Windows.Forms.ToolStripLabel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._Header = new System.Windows.Forms.ToolStripLabel();
            this._tabControl.SuspendLayout();
            this._tabPageGroup.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graph12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph1)).BeginInit();
            this._tabPageSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graphSingle)).BeginInit();
            this._tableLayoutPanelControl.SuspendLayout();
            this._toolStripGraph.SuspendLayout();
            this._toolStripPage.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._tabPageGroup);
            this._tabControl.Controls.Add(this._tabPageSingle);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabControl.Location = new System.Drawing.Point(3, 28);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(729, 460);
            this._tabControl.TabIndex = 2;
            this._tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this._tabControl_Selected);
            // 
            // _tabPageGroup
            // 
            this._tabPageGroup.Controls.Add(this._tableLayoutPanel);
            this._tabPageGroup.Location = new System.Drawing.Point(4, 24);
            this._tabPageGroup.Name = "_tabPageGroup";
            this._tabPageGroup.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageGroup.Size = new System.Drawing.Size(721, 432);
            this._tabPageGroup.TabIndex = 0;
            this._tabPageGroup.Text = "Group";
            this._tabPageGroup.ToolTipText = "Multiple Plots";
            this._tabPageGroup.UseVisualStyleBackColor = true;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel.Controls.Add(this._graph12, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._graph11, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._graph10, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._graph9, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._graph8, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._graph7, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._graph6, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._graph5, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._graph4, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._graph3, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._graph2, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._graph1, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 6;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(715, 426);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _graph12
            // 
            this._graph12.BackColor = System.Drawing.Color.White;
            this._graph12.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph12.CaptionBackColor = System.Drawing.Color.Black;
            this._graph12.CaptionForeColor = System.Drawing.Color.White;
            this._graph12.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph12.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph12.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph12.Location = new System.Drawing.Point(360, 353);
            this._graph12.Name = "_graph12";
            this._graph12.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph12.PlotAreaColor = System.Drawing.Color.White;
            this._graph12.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot13});
            this._graph12.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph12.Size = new System.Drawing.Size(352, 70);
            this._graph12.TabIndex = 11;
            this._graph12.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis13});
            this._graph12.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis13});
            this._graph12.ZoomAnimation = false;
            // 
            // scatterPlot13
            // 
            this.scatterPlot13.LineColor = System.Drawing.Color.Black;
            this.scatterPlot13.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot13.XAxis = this.xAxis13;
            this.scatterPlot13.YAxis = this.yAxis13;
            // 
            // yAxis13
            // 
            this.yAxis13.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph11
            // 
            this._graph11.BackColor = System.Drawing.Color.White;
            this._graph11.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph11.CaptionBackColor = System.Drawing.Color.Black;
            this._graph11.CaptionForeColor = System.Drawing.Color.White;
            this._graph11.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph11.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph11.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph11.Location = new System.Drawing.Point(3, 353);
            this._graph11.Name = "_graph11";
            this._graph11.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph11.PlotAreaColor = System.Drawing.Color.White;
            this._graph11.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot12});
            this._graph11.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph11.Size = new System.Drawing.Size(351, 70);
            this._graph11.TabIndex = 10;
            this._graph11.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis12});
            this._graph11.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis12});
            this._graph11.ZoomAnimation = false;
            // 
            // scatterPlot12
            // 
            this.scatterPlot12.LineColor = System.Drawing.Color.Black;
            this.scatterPlot12.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot12.XAxis = this.xAxis12;
            this.scatterPlot12.YAxis = this.yAxis12;
            // 
            // yAxis12
            // 
            this.yAxis12.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph10
            // 
            this._graph10.BackColor = System.Drawing.Color.White;
            this._graph10.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph10.CaptionBackColor = System.Drawing.Color.Black;
            this._graph10.CaptionForeColor = System.Drawing.Color.White;
            this._graph10.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph10.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph10.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph10.Location = new System.Drawing.Point(360, 283);
            this._graph10.Name = "_graph10";
            this._graph10.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph10.PlotAreaColor = System.Drawing.Color.White;
            this._graph10.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot11});
            this._graph10.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph10.Size = new System.Drawing.Size(352, 64);
            this._graph10.TabIndex = 9;
            this._graph10.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis11});
            this._graph10.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis11});
            this._graph10.ZoomAnimation = false;
            // 
            // scatterPlot11
            // 
            this.scatterPlot11.LineColor = System.Drawing.Color.Black;
            this.scatterPlot11.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot11.XAxis = this.xAxis11;
            this.scatterPlot11.YAxis = this.yAxis11;
            // 
            // yAxis11
            // 
            this.yAxis11.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph9
            // 
            this._graph9.BackColor = System.Drawing.Color.White;
            this._graph9.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph9.CaptionBackColor = System.Drawing.Color.Black;
            this._graph9.CaptionForeColor = System.Drawing.Color.White;
            this._graph9.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph9.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph9.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph9.Location = new System.Drawing.Point(3, 283);
            this._graph9.Name = "_graph9";
            this._graph9.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph9.PlotAreaColor = System.Drawing.Color.White;
            this._graph9.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot10});
            this._graph9.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph9.Size = new System.Drawing.Size(351, 64);
            this._graph9.TabIndex = 8;
            this._graph9.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis10});
            this._graph9.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis10});
            this._graph9.ZoomAnimation = false;
            // 
            // scatterPlot10
            // 
            this.scatterPlot10.LineColor = System.Drawing.Color.Black;
            this.scatterPlot10.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot10.XAxis = this.xAxis10;
            this.scatterPlot10.YAxis = this.yAxis10;
            // 
            // yAxis10
            // 
            this.yAxis10.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph8
            // 
            this._graph8.BackColor = System.Drawing.Color.White;
            this._graph8.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph8.CaptionBackColor = System.Drawing.Color.Black;
            this._graph8.CaptionForeColor = System.Drawing.Color.White;
            this._graph8.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph8.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph8.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph8.Location = new System.Drawing.Point(360, 213);
            this._graph8.Name = "_graph8";
            this._graph8.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph8.PlotAreaColor = System.Drawing.Color.White;
            this._graph8.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot9});
            this._graph8.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph8.Size = new System.Drawing.Size(352, 64);
            this._graph8.TabIndex = 7;
            this._graph8.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis9});
            this._graph8.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis9});
            this._graph8.ZoomAnimation = false;
            // 
            // scatterPlot9
            // 
            this.scatterPlot9.LineColor = System.Drawing.Color.Black;
            this.scatterPlot9.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot9.XAxis = this.xAxis9;
            this.scatterPlot9.YAxis = this.yAxis9;
            // 
            // yAxis9
            // 
            this.yAxis9.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph7
            // 
            this._graph7.BackColor = System.Drawing.Color.White;
            this._graph7.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph7.CaptionBackColor = System.Drawing.Color.Black;
            this._graph7.CaptionForeColor = System.Drawing.Color.White;
            this._graph7.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph7.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph7.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph7.Location = new System.Drawing.Point(3, 213);
            this._graph7.Name = "_graph7";
            this._graph7.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph7.PlotAreaColor = System.Drawing.Color.White;
            this._graph7.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot8});
            this._graph7.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph7.Size = new System.Drawing.Size(351, 64);
            this._graph7.TabIndex = 6;
            this._graph7.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis8});
            this._graph7.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis8});
            this._graph7.ZoomAnimation = false;
            // 
            // scatterPlot8
            // 
            this.scatterPlot8.LineColor = System.Drawing.Color.Black;
            this.scatterPlot8.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot8.XAxis = this.xAxis8;
            this.scatterPlot8.YAxis = this.yAxis8;
            // 
            // yAxis8
            // 
            this.yAxis8.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph6
            // 
            this._graph6.BackColor = System.Drawing.Color.White;
            this._graph6.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph6.CaptionBackColor = System.Drawing.Color.Black;
            this._graph6.CaptionForeColor = System.Drawing.Color.White;
            this._graph6.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph6.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph6.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph6.Location = new System.Drawing.Point(360, 143);
            this._graph6.Name = "_graph6";
            this._graph6.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph6.PlotAreaColor = System.Drawing.Color.White;
            this._graph6.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot7});
            this._graph6.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph6.Size = new System.Drawing.Size(352, 64);
            this._graph6.TabIndex = 5;
            this._graph6.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis7});
            this._graph6.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis7});
            this._graph6.ZoomAnimation = false;
            // 
            // scatterPlot7
            // 
            this.scatterPlot7.LineColor = System.Drawing.Color.Black;
            this.scatterPlot7.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot7.XAxis = this.xAxis7;
            this.scatterPlot7.YAxis = this.yAxis7;
            // 
            // yAxis7
            // 
            this.yAxis7.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph5
            // 
            this._graph5.BackColor = System.Drawing.Color.White;
            this._graph5.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph5.CaptionBackColor = System.Drawing.Color.Black;
            this._graph5.CaptionForeColor = System.Drawing.Color.White;
            this._graph5.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph5.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph5.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph5.Location = new System.Drawing.Point(3, 143);
            this._graph5.Name = "_graph5";
            this._graph5.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph5.PlotAreaColor = System.Drawing.Color.White;
            this._graph5.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot6});
            this._graph5.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph5.Size = new System.Drawing.Size(351, 64);
            this._graph5.TabIndex = 4;
            this._graph5.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis6});
            this._graph5.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis6});
            this._graph5.ZoomAnimation = false;
            // 
            // scatterPlot6
            // 
            this.scatterPlot6.LineColor = System.Drawing.Color.Black;
            this.scatterPlot6.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot6.XAxis = this.xAxis6;
            this.scatterPlot6.YAxis = this.yAxis6;
            // 
            // yAxis6
            // 
            this.yAxis6.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph4
            // 
            this._graph4.BackColor = System.Drawing.Color.White;
            this._graph4.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph4.CaptionBackColor = System.Drawing.Color.Black;
            this._graph4.CaptionForeColor = System.Drawing.Color.White;
            this._graph4.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph4.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph4.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph4.Location = new System.Drawing.Point(360, 73);
            this._graph4.Name = "_graph4";
            this._graph4.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph4.PlotAreaColor = System.Drawing.Color.White;
            this._graph4.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot5});
            this._graph4.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph4.Size = new System.Drawing.Size(352, 64);
            this._graph4.TabIndex = 3;
            this._graph4.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis5});
            this._graph4.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis5});
            this._graph4.ZoomAnimation = false;
            // 
            // scatterPlot5
            // 
            this.scatterPlot5.LineColor = System.Drawing.Color.Black;
            this.scatterPlot5.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot5.XAxis = this.xAxis5;
            this.scatterPlot5.YAxis = this.yAxis5;
            // 
            // yAxis5
            // 
            this.yAxis5.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph3
            // 
            this._graph3.BackColor = System.Drawing.Color.White;
            this._graph3.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph3.CaptionBackColor = System.Drawing.Color.Black;
            this._graph3.CaptionForeColor = System.Drawing.Color.White;
            this._graph3.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph3.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph3.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph3.Location = new System.Drawing.Point(3, 73);
            this._graph3.Name = "_graph3";
            this._graph3.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph3.PlotAreaColor = System.Drawing.Color.White;
            this._graph3.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot4});
            this._graph3.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph3.Size = new System.Drawing.Size(351, 64);
            this._graph3.TabIndex = 2;
            this._graph3.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis4});
            this._graph3.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis4});
            this._graph3.ZoomAnimation = false;
            // 
            // scatterPlot4
            // 
            this.scatterPlot4.LineColor = System.Drawing.Color.Black;
            this.scatterPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot4.XAxis = this.xAxis4;
            this.scatterPlot4.YAxis = this.yAxis4;
            // 
            // xAxis4
            // 
            this.xAxis4.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // yAxis4
            // 
            this.yAxis4.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yAxis4.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph2
            // 
            this._graph2.BackColor = System.Drawing.Color.White;
            this._graph2.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph2.CaptionBackColor = System.Drawing.Color.Black;
            this._graph2.CaptionForeColor = System.Drawing.Color.White;
            this._graph2.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph2.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph2.Location = new System.Drawing.Point(360, 3);
            this._graph2.Name = "_graph2";
            this._graph2.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph2.PlotAreaColor = System.Drawing.Color.White;
            this._graph2.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot3});
            this._graph2.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph2.Size = new System.Drawing.Size(352, 64);
            this._graph2.TabIndex = 1;
            this._graph2.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis3});
            this._graph2.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis3});
            this._graph2.ZoomAnimation = false;
            // 
            // scatterPlot3
            // 
            this.scatterPlot3.LineColor = System.Drawing.Color.Black;
            this.scatterPlot3.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot3.XAxis = this.xAxis3;
            this.scatterPlot3.YAxis = this.yAxis3;
            // 
            // yAxis3
            // 
            this.yAxis3.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _graph1
            // 
            this._graph1.BackColor = System.Drawing.Color.White;
            this._graph1.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graph1.CaptionBackColor = System.Drawing.Color.Black;
            this._graph1.CaptionFont = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._graph1.CaptionForeColor = System.Drawing.Color.White;
            this._graph1.CaptionPosition = NationalInstruments.UI.CaptionPosition.BottomLeft;
            this._graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph1.Location = new System.Drawing.Point(3, 3);
            this._graph1.Name = "_graph1";
            this._graph1.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graph1.PlotAreaColor = System.Drawing.Color.White;
            this._graph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot2});
            this._graph1.SelectionColor = System.Drawing.SystemColors.Control;
            this._graph1.Size = new System.Drawing.Size(351, 64);
            this._graph1.TabIndex = 0;
            this._graph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis2});
            this._graph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis2});
            this._graph1.ZoomAnimation = false;
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.LineColor = System.Drawing.Color.Black;
            this.scatterPlot2.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot2.XAxis = this.xAxis2;
            this.scatterPlot2.YAxis = this.yAxis2;
            // 
            // xAxis2
            // 
            this.xAxis2.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // yAxis2
            // 
            this.yAxis2.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yAxis2.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _tabPageSingle
            // 
            this._tabPageSingle.Controls.Add(this._graphSingle);
            this._tabPageSingle.Location = new System.Drawing.Point(4, 24);
            this._tabPageSingle.Name = "_tabPageSingle";
            this._tabPageSingle.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageSingle.Size = new System.Drawing.Size(721, 432);
            this._tabPageSingle.TabIndex = 1;
            this._tabPageSingle.Text = "Single";
            this._tabPageSingle.ToolTipText = "Selected Plot";
            this._tabPageSingle.UseVisualStyleBackColor = true;
            // 
            // _graphSingle
            // 
            this._graphSingle.BackColor = System.Drawing.Color.White;
            this._graphSingle.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graphSingle.Caption = "Single";
            this._graphSingle.CaptionBackColor = System.Drawing.Color.Black;
            this._graphSingle.CaptionForeColor = System.Drawing.Color.White;
            this._graphSingle.CaptionPosition = NationalInstruments.UI.CaptionPosition.TopCenter;
            this._graphSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphSingle.Location = new System.Drawing.Point(3, 3);
            this._graphSingle.Name = "_graphSingle";
            this._graphSingle.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graphSingle.PlotAreaColor = System.Drawing.Color.White;
            this._graphSingle.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this._graphSingle.Size = new System.Drawing.Size(715, 426);
            this._graphSingle.TabIndex = 1;
            this._graphSingle.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this._graphSingle.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this._graphSingle.ZoomAnimation = false;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.Black;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // yAxis1
            // 
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // _tableLayoutPanelControl
            // 
            this._tableLayoutPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tableLayoutPanelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelControl.BackColor = System.Drawing.Color.Transparent;
            this._tableLayoutPanelControl.ColumnCount = 1;
            this._tableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelControl.Controls.Add(this._toolStripGraph, 0, 2);
            this._tableLayoutPanelControl.Controls.Add(this._toolStripPage, 0, 2);
            this._tableLayoutPanelControl.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanelControl.Controls.Add(this._tabControl, 0, 1);
            this._tableLayoutPanelControl.Location = new System.Drawing.Point(3, 3);
            this._tableLayoutPanelControl.Name = "_tableLayoutPanelControl";
            this._tableLayoutPanelControl.RowCount = 3;
            this._tableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelControl.Size = new System.Drawing.Size(735, 541);
            this._tableLayoutPanelControl.TabIndex = 3;
            // 
            // _toolStripGraph
            // 
            this._toolStripGraph.BackColor = System.Drawing.SystemColors.ControlDark;
            this._toolStripGraph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._toolStripGraph.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._toolStripGraph.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ButtonLastGraph,
            this._ButtonNextGraph,
            this._Button12,
            this._Button11,
            this._Button10,
            this._Button9,
            this._Button8,
            this._Button7,
            this._Button6,
            this._Button5,
            this._Button4,
            this._Button3,
            this._Button2,
            this._Button1,
            this._ButtonPreviousGraph,
            this._ButtonFirstGraph,
            this._LabelGraph});
            this._toolStripGraph.Location = new System.Drawing.Point(0, 491);
            this._toolStripGraph.Name = "_toolStripGraph";
            this._toolStripGraph.Size = new System.Drawing.Size(735, 25);
            this._toolStripGraph.TabIndex = 5;
            this._toolStripGraph.Text = "Single";
            // 
            // _ButtonLastGraph
            // 
            this._ButtonLastGraph.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonLastGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonLastGraph.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonLastGraph.Image")));
            this._ButtonLastGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonLastGraph.Name = "_ButtonLastGraph";
            this._ButtonLastGraph.Size = new System.Drawing.Size(27, 22);
            this._ButtonLastGraph.Text = ">>";
            this._ButtonLastGraph.ToolTipText = "Last graph on current page";
            this._ButtonLastGraph.Click += new System.EventHandler(this._ButtonLastGraph_Click);
            // 
            // _ButtonNextGraph
            // 
            this._ButtonNextGraph.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonNextGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonNextGraph.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonNextGraph.Image")));
            this._ButtonNextGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonNextGraph.Name = "_ButtonNextGraph";
            this._ButtonNextGraph.Size = new System.Drawing.Size(23, 22);
            this._ButtonNextGraph.Text = ">";
            this._ButtonNextGraph.ToolTipText = "Next graph on current page";
            this._ButtonNextGraph.Click += new System.EventHandler(this._ButtonNextGraph_Click);
            // 
            // _Button12
            // 
            this._Button12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button12.AutoSize = false;
            this._Button12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button12.Image = ((System.Drawing.Image)(resources.GetObject("_Button12.Image")));
            this._Button12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button12.Name = "_Button12";
            this._Button12.Size = new System.Drawing.Size(23, 22);
            this._Button12.Text = "12";
            // 
            // _Button11
            // 
            this._Button11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button11.AutoSize = false;
            this._Button11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button11.Image = ((System.Drawing.Image)(resources.GetObject("_Button11.Image")));
            this._Button11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button11.Name = "_Button11";
            this._Button11.Size = new System.Drawing.Size(23, 22);
            this._Button11.Text = "11";
            // 
            // _Button10
            // 
            this._Button10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button10.AutoSize = false;
            this._Button10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button10.Image = ((System.Drawing.Image)(resources.GetObject("_Button10.Image")));
            this._Button10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button10.Name = "_Button10";
            this._Button10.Size = new System.Drawing.Size(23, 22);
            this._Button10.Text = "10";
            // 
            // _Button9
            // 
            this._Button9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button9.AutoSize = false;
            this._Button9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button9.Image = ((System.Drawing.Image)(resources.GetObject("_Button9.Image")));
            this._Button9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button9.Name = "_Button9";
            this._Button9.Size = new System.Drawing.Size(23, 22);
            this._Button9.Text = "9";
            // 
            // _Button8
            // 
            this._Button8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button8.AutoSize = false;
            this._Button8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button8.Image = ((System.Drawing.Image)(resources.GetObject("_Button8.Image")));
            this._Button8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button8.Name = "_Button8";
            this._Button8.Size = new System.Drawing.Size(23, 22);
            this._Button8.Text = "8";
            // 
            // _Button7
            // 
            this._Button7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button7.AutoSize = false;
            this._Button7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button7.Image = ((System.Drawing.Image)(resources.GetObject("_Button7.Image")));
            this._Button7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button7.Name = "_Button7";
            this._Button7.Size = new System.Drawing.Size(23, 22);
            this._Button7.Text = "7";
            // 
            // _Button6
            // 
            this._Button6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button6.AutoSize = false;
            this._Button6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button6.Image = ((System.Drawing.Image)(resources.GetObject("_Button6.Image")));
            this._Button6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button6.Name = "_Button6";
            this._Button6.Size = new System.Drawing.Size(23, 22);
            this._Button6.Text = "6";
            // 
            // _Button5
            // 
            this._Button5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button5.AutoSize = false;
            this._Button5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button5.Image = ((System.Drawing.Image)(resources.GetObject("_Button5.Image")));
            this._Button5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button5.Name = "_Button5";
            this._Button5.Size = new System.Drawing.Size(23, 22);
            this._Button5.Text = "5";
            // 
            // _Button4
            // 
            this._Button4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button4.AutoSize = false;
            this._Button4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button4.Image = ((System.Drawing.Image)(resources.GetObject("_Button4.Image")));
            this._Button4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button4.Name = "_Button4";
            this._Button4.Size = new System.Drawing.Size(23, 22);
            this._Button4.Text = "4";
            // 
            // _Button3
            // 
            this._Button3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button3.AutoSize = false;
            this._Button3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button3.Image = ((System.Drawing.Image)(resources.GetObject("_Button3.Image")));
            this._Button3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button3.Name = "_Button3";
            this._Button3.Size = new System.Drawing.Size(23, 22);
            this._Button3.Text = "3";
            // 
            // _Button2
            // 
            this._Button2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button2.AutoSize = false;
            this._Button2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button2.Image = ((System.Drawing.Image)(resources.GetObject("_Button2.Image")));
            this._Button2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button2.Name = "_Button2";
            this._Button2.Size = new System.Drawing.Size(23, 22);
            this._Button2.Text = "2";
            // 
            // _Button1
            // 
            this._Button1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._Button1.AutoSize = false;
            this._Button1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._Button1.Image = ((System.Drawing.Image)(resources.GetObject("_Button1.Image")));
            this._Button1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._Button1.Name = "_Button1";
            this._Button1.Size = new System.Drawing.Size(23, 22);
            this._Button1.Text = "1";
            // 
            // _ButtonPreviousGraph
            // 
            this._ButtonPreviousGraph.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonPreviousGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonPreviousGraph.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonPreviousGraph.Image")));
            this._ButtonPreviousGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonPreviousGraph.Name = "_ButtonPreviousGraph";
            this._ButtonPreviousGraph.Size = new System.Drawing.Size(23, 22);
            this._ButtonPreviousGraph.Text = "<";
            this._ButtonPreviousGraph.ToolTipText = "Previous graph on current page";
            this._ButtonPreviousGraph.Click += new System.EventHandler(this._ButtonPreviousGraph_Click);
            // 
            // _ButtonFirstGraph
            // 
            this._ButtonFirstGraph.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonFirstGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonFirstGraph.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonFirstGraph.Image")));
            this._ButtonFirstGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonFirstGraph.Name = "_ButtonFirstGraph";
            this._ButtonFirstGraph.Size = new System.Drawing.Size(27, 22);
            this._ButtonFirstGraph.Text = "<<";
            this._ButtonFirstGraph.ToolTipText = "First graph on current page";
            this._ButtonFirstGraph.Click += new System.EventHandler(this._ButtonFirstGraph_Click);
            // 
            // _LabelGraph
            // 
            this._LabelGraph.Name = "_LabelGraph";
            this._LabelGraph.Size = new System.Drawing.Size(84, 22);
            this._LabelGraph.Text = "Graph Selector";
            // 
            // _toolStripPage
            // 
            this._toolStripPage.BackColor = System.Drawing.SystemColors.ControlDark;
            this._toolStripPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._toolStripPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._toolStripPage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ButtonLastPage,
            this._ButtonNextPage,
            this._ButtonH,
            this._ButtonG,
            this._ButtonF,
            this._ButtonE,
            this._ButtonD,
            this._ButtonC,
            this._ButtonB,
            this._ButtonA,
            this._ButtonPreviousPage,
            this._ButtonFirstPage,
            this._LabelPage});
            this._toolStripPage.Location = new System.Drawing.Point(0, 516);
            this._toolStripPage.Name = "_toolStripPage";
            this._toolStripPage.Size = new System.Drawing.Size(735, 25);
            this._toolStripPage.TabIndex = 4;
            this._toolStripPage.Text = "Browse";
            // 
            // _ButtonLastPage
            // 
            this._ButtonLastPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonLastPage.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonLastPage.Image")));
            this._ButtonLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonLastPage.Name = "_ButtonLastPage";
            this._ButtonLastPage.Size = new System.Drawing.Size(27, 22);
            this._ButtonLastPage.Text = ">>";
            this._ButtonLastPage.ToolTipText = "Last Page";
            this._ButtonLastPage.Click += new System.EventHandler(this._ButtonLast_Click);
            // 
            // _ButtonNextPage
            // 
            this._ButtonNextPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonNextPage.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonNextPage.Image")));
            this._ButtonNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonNextPage.Name = "_ButtonNextPage";
            this._ButtonNextPage.Size = new System.Drawing.Size(23, 22);
            this._ButtonNextPage.Text = ">";
            this._ButtonNextPage.ToolTipText = "Next Page";
            this._ButtonNextPage.Click += new System.EventHandler(this._ButtonNext_Click);
            // 
            // _ButtonH
            // 
            this._ButtonH.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonH.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonH.Image")));
            this._ButtonH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonH.Name = "_ButtonH";
            this._ButtonH.Size = new System.Drawing.Size(23, 22);
            this._ButtonH.Text = "H";
            this._ButtonH.ToolTipText = "85-96";
            // 
            // _ButtonG
            // 
            this._ButtonG.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonG.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonG.Image")));
            this._ButtonG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonG.Name = "_ButtonG";
            this._ButtonG.Size = new System.Drawing.Size(23, 22);
            this._ButtonG.Text = "G";
            this._ButtonG.ToolTipText = "73-84";
            // 
            // _ButtonF
            // 
            this._ButtonF.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonF.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonF.Image")));
            this._ButtonF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonF.Name = "_ButtonF";
            this._ButtonF.Size = new System.Drawing.Size(23, 22);
            this._ButtonF.Text = "F";
            this._ButtonF.ToolTipText = "61-72";
            // 
            // _ButtonE
            // 
            this._ButtonE.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonE.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonE.Image")));
            this._ButtonE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonE.Name = "_ButtonE";
            this._ButtonE.Size = new System.Drawing.Size(23, 22);
            this._ButtonE.Text = "E";
            this._ButtonE.ToolTipText = "49-60";
            // 
            // _ButtonD
            // 
            this._ButtonD.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonD.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonD.Image")));
            this._ButtonD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonD.Name = "_ButtonD";
            this._ButtonD.Size = new System.Drawing.Size(23, 22);
            this._ButtonD.Text = "D";
            this._ButtonD.ToolTipText = "37-48";
            // 
            // _ButtonC
            // 
            this._ButtonC.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonC.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonC.Image")));
            this._ButtonC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonC.Name = "_ButtonC";
            this._ButtonC.Size = new System.Drawing.Size(23, 22);
            this._ButtonC.Text = "C";
            this._ButtonC.ToolTipText = "25-36";
            // 
            // _ButtonB
            // 
            this._ButtonB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonB.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonB.Image")));
            this._ButtonB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonB.Name = "_ButtonB";
            this._ButtonB.Size = new System.Drawing.Size(23, 22);
            this._ButtonB.Text = "B";
            this._ButtonB.ToolTipText = "13-24";
            // 
            // _ButtonA
            // 
            this._ButtonA.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonA.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonA.Image")));
            this._ButtonA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonA.Name = "_ButtonA";
            this._ButtonA.Size = new System.Drawing.Size(23, 22);
            this._ButtonA.Text = "A";
            this._ButtonA.ToolTipText = "1-12";
            // 
            // _ButtonPreviousPage
            // 
            this._ButtonPreviousPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonPreviousPage.Image")));
            this._ButtonPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonPreviousPage.Name = "_ButtonPreviousPage";
            this._ButtonPreviousPage.Size = new System.Drawing.Size(23, 22);
            this._ButtonPreviousPage.Text = "<";
            this._ButtonPreviousPage.ToolTipText = "Previous Page";
            this._ButtonPreviousPage.Click += new System.EventHandler(this._ButtonPrevious_Click);
            // 
            // _ButtonFirstPage
            // 
            this._ButtonFirstPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ButtonFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonFirstPage.Image")));
            this._ButtonFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._ButtonFirstPage.Name = "_ButtonFirstPage";
            this._ButtonFirstPage.Size = new System.Drawing.Size(27, 22);
            this._ButtonFirstPage.Text = "<<";
            this._ButtonFirstPage.ToolTipText = "First Page";
            this._ButtonFirstPage.Click += new System.EventHandler(this._ButtonFirst_Click);
            // 
            // _LabelPage
            // 
            this._LabelPage.Name = "_LabelPage";
            this._LabelPage.Size = new System.Drawing.Size(78, 22);
            this._LabelPage.Text = "Page Selector";
            // 
            // _toolStrip
            // 
            this._toolStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            this._toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._Header});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(735, 25);
            this._toolStrip.TabIndex = 3;
            this._toolStrip.Text = "Tool Strip";
            // 
            // _Header
            // 
            this._Header.Name = "_Header";
            this._Header.Size = new System.Drawing.Size(91, 22);
            this._Header.Text = "Multiple Graphs";
            // 
            // MultipleGraphs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._tableLayoutPanelControl);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MultipleGraphs";
            this.Size = new System.Drawing.Size(741, 547);
            this.Load += new System.EventHandler(this.MultipleGraphs_Load);
            this._tabControl.ResumeLayout(false);
            this._tabPageGroup.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graph12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._graph1)).EndInit();
            this._tabPageSingle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graphSingle)).EndInit();
            this._tableLayoutPanelControl.ResumeLayout(false);
            this._tableLayoutPanelControl.PerformLayout();
            this._toolStripGraph.ResumeLayout(false);
            this._toolStripGraph.PerformLayout();
            this._toolStripPage.ResumeLayout(false);
            this._toolStripPage.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
