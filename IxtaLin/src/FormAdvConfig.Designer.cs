namespace IxtaLin
{
    partial class FormAdvConfig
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
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnCancel, btnSave);
            this.textManualPath = DialogRows.Add(tbl, "User manual folder:", new System.Windows.Forms.TextBox());
            this.textVideosPath = DialogRows.Add(tbl, "Videos folder:", new System.Windows.Forms.TextBox());
            this.textProSizePath = DialogRows.Add(tbl, "Sizing program:", new System.Windows.Forms.TextBox());
            this.textDeviceName = DialogRows.Add(tbl, "Device name:", new System.Windows.Forms.TextBox());
            this.checkShowDemo = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Enable show demo" });
            this.checkDiagHV = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Diagnostics: HV" });
            this.checkDiagPump = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Diagnostics: pump" });
            this.checkDiagStage = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Diagnostics: stage" });
            this.checkDumpToWaste = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Dump to waste" });
            this.textEmptyResRate = DialogRows.Add(tbl, "Empty reservoir rate:", new System.Windows.Forms.TextBox());
            this.textFillResRate = DialogRows.Add(tbl, "Fill reservoir rate:", new System.Windows.Forms.TextBox());
            this.textFillCapRate = DialogRows.Add(tbl, "Fill capillary rate:", new System.Windows.Forms.TextBox());
            this.textFillCapPress = DialogRows.Add(tbl, "Fill capillary pressure (PSI):", new System.Windows.Forms.TextBox());
            this.textSrngVolume = DialogRows.Add(tbl, "Syringe volume (uL):", new System.Windows.Forms.TextBox());
            this.textRsvVolume = DialogRows.Add(tbl, "Reservoir volume (uL):", new System.Windows.Forms.TextBox());
            this.textMinGel1Vol = DialogRows.Add(tbl, "Minimum gel 1 (uL):", new System.Windows.Forms.TextBox());
            this.textMinGel2Vol = DialogRows.Add(tbl, "Minimum gel 2 (uL):", new System.Windows.Forms.TextBox());
            this.textMinCondVol = DialogRows.Add(tbl, "Minimum conditioning (uL):", new System.Windows.Forms.TextBox());
            this.textMaxWasteVol = DialogRows.Add(tbl, "Maximum waste (uL):", new System.Windows.Forms.TextBox());
            this.textTrayOutMaxMin = DialogRows.Add(tbl, "Tray out time (min):", new System.Windows.Forms.TextBox());
            this.textNumRunsCond = DialogRows.Add(tbl, "Runs before conditioning:", new System.Windows.Forms.TextBox());
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 600);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormAdvConfig";
            this.Text = "Advanced Configuration";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox textManualPath;
        private System.Windows.Forms.TextBox textVideosPath;
        private System.Windows.Forms.TextBox textProSizePath;
        private System.Windows.Forms.TextBox textDeviceName;
        private System.Windows.Forms.CheckBox checkShowDemo;
        private System.Windows.Forms.CheckBox checkDiagHV;
        private System.Windows.Forms.CheckBox checkDiagPump;
        private System.Windows.Forms.CheckBox checkDiagStage;
        private System.Windows.Forms.CheckBox checkDumpToWaste;
        private System.Windows.Forms.TextBox textEmptyResRate;
        private System.Windows.Forms.TextBox textFillResRate;
        private System.Windows.Forms.TextBox textFillCapRate;
        private System.Windows.Forms.TextBox textFillCapPress;
        private System.Windows.Forms.TextBox textSrngVolume;
        private System.Windows.Forms.TextBox textRsvVolume;
        private System.Windows.Forms.TextBox textMinGel1Vol;
        private System.Windows.Forms.TextBox textMinGel2Vol;
        private System.Windows.Forms.TextBox textMinCondVol;
        private System.Windows.Forms.TextBox textMaxWasteVol;
        private System.Windows.Forms.TextBox textTrayOutMaxMin;
        private System.Windows.Forms.TextBox textNumRunsCond;
    }
}
