namespace IxtaLin
{
    partial class FormReportSettings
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
            this.btnSave = new System.Windows.Forms.Button { Text = "&Save" };
            this.btnCancel = new System.Windows.Forms.Button { Text = "&Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.btnReportApp = new System.Windows.Forms.Button { Text = "...", Width = 30 };
            this.btnPathCalFile = new System.Windows.Forms.Button { Text = "...", Width = 30 };
            this.btnParamsFile = new System.Windows.Forms.Button { Text = "...", Width = 30 };
            this.btnAddFlag = new System.Windows.Forms.Button { Text = "Add flag", AutoSize = true };
            this.textReportApp = new System.Windows.Forms.TextBox { Width = 380 };
            this.textPathCalFile = new System.Windows.Forms.TextBox { Width = 380 };
            this.textParamsFile = new System.Windows.Forms.TextBox { Width = 380 };
            this.flowFlags = new System.Windows.Forms.FlowLayoutPanel { AutoScroll = true, FlowDirection = System.Windows.Forms.FlowDirection.TopDown, WrapContents = false };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnCancel, btnSave);
            this.checkEnableAutoReport = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Report automatically after each separation", AutoSize = true });
            DialogRows.Add(tbl, "Report program:", DialogRows.Flow(textReportApp, btnReportApp));
            this.checkUseCalFile = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Use size calibration file", AutoSize = true });
            DialogRows.Add(tbl, "Ladder file:", DialogRows.Flow(textPathCalFile, btnPathCalFile));
            DialogRows.Add(tbl, "Analysis settings:", DialogRows.Flow(textParamsFile, btnParamsFile));
            this.numPeakWd = DialogRows.Add(tbl, "Peak width:", new System.Windows.Forms.NumericUpDown { Maximum = 1000 });
            this.numPeakHt = DialogRows.Add(tbl, "Min. peak height:", new System.Windows.Forms.NumericUpDown { Maximum = 65535 });
            this.comboFilter = DialogRows.Add(tbl, "Filter:", new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList });
            this.numFilterPts = DialogRows.Add(tbl, "Filter points:", new System.Windows.Forms.NumericUpDown { Maximum = 1000 });
            this.textLadderSizes = DialogRows.Add(tbl, "Ladder sizes (bp):", new System.Windows.Forms.TextBox());
            this.textConc = DialogRows.Add(tbl, "Marker concentration:", new System.Windows.Forms.TextBox());
            DialogRows.Add(tbl, "Flags:", btnAddFlag);
            DialogRows.Span(tbl, this.flowFlags);
            this.btnReportApp.Click += new System.EventHandler(this.btnReportApp_Click);
            this.btnPathCalFile.Click += new System.EventHandler(this.btnPathCalFile_Click);
            this.btnParamsFile.Click += new System.EventHandler(this.btnParamsFile_Click);
            this.btnAddFlag.Click += new System.EventHandler(this.btnAddFlag_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(680, 600);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormReportSettings";
            this.Text = "Results Report Setup";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReportApp;
        private System.Windows.Forms.Button btnPathCalFile;
        private System.Windows.Forms.Button btnParamsFile;
        private System.Windows.Forms.Button btnAddFlag;
        private System.Windows.Forms.CheckBox checkEnableAutoReport;
        private System.Windows.Forms.CheckBox checkUseCalFile;
        private System.Windows.Forms.TextBox textReportApp;
        private System.Windows.Forms.TextBox textPathCalFile;
        private System.Windows.Forms.TextBox textParamsFile;
        private System.Windows.Forms.NumericUpDown numPeakWd;
        private System.Windows.Forms.NumericUpDown numPeakHt;
        private System.Windows.Forms.ComboBox comboFilter;
        private System.Windows.Forms.NumericUpDown numFilterPts;
        private System.Windows.Forms.TextBox textLadderSizes;
        private System.Windows.Forms.TextBox textConc;
        private System.Windows.Forms.FlowLayoutPanel flowFlags;
    }
}
