namespace ClassLib_Utilities
{
    partial class StatusTrend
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelCtrl = new System.Windows.Forms.Panel();
            this._graphTrend = new RALMENEX.Controls.Charting.Graph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this._panelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graphTrend)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelCtrl
            // 
            this._panelCtrl.Controls.Add(this._graphTrend);
            this._panelCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelCtrl.Location = new System.Drawing.Point(0, 0);
            this._panelCtrl.Name = "_panelCtrl";
            this._panelCtrl.Size = new System.Drawing.Size(237, 125);
            this._panelCtrl.TabIndex = 0;
            // 
            // _graphTrend
            // 
            this._graphTrend.BackColor = System.Drawing.Color.White;
            this._graphTrend.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graphTrend.CaptionBackColor = System.Drawing.Color.Black;
            this._graphTrend.CaptionForeColor = System.Drawing.Color.White;
            this._graphTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphTrend.InteractionMode = NationalInstruments.UI.GraphInteractionModes.None;
            this._graphTrend.Location = new System.Drawing.Point(0, 0);
            this._graphTrend.Name = "_graphTrend";
            this._graphTrend.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graphTrend.PlotAreaColor = System.Drawing.Color.White;
            this._graphTrend.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this._graphTrend.Size = new System.Drawing.Size(237, 125);
            this._graphTrend.TabIndex = 0;
            this._graphTrend.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this._graphTrend.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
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
            this.xAxis1.CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xAxis1.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yAxis1.MajorDivisions.LabelFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // StatusTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelCtrl);
            this.Name = "StatusTrend";
            this.Size = new System.Drawing.Size(237, 125);
            this._panelCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graphTrend)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _panelCtrl;
        private RALMENEX.Controls.Charting.Graph _graphTrend;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;


    }
}
