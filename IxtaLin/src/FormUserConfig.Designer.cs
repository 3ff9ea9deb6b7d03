namespace IxtaLin
{
    partial class FormUserConfig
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
            this.textDevice = DialogRows.Add(tbl, "Device:", new System.Windows.Forms.TextBox { ReadOnly = true });
            this.textCapArray = DialogRows.Add(tbl, "Capillary array:", new System.Windows.Forms.TextBox { ReadOnly = true });
            this.checkTrayNamePrefix = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Use tray name as folder prefix" });
            this.checkRsltsFileTrayName = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Use tray name as results file prefix" });
            this.checkResetTray = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Clear the sample sheet after queuing" });
            this.numGel1Sz = DialogRows.Add(tbl, "Gel 1 bottle (mL):", DialogRows.Millilitres());
            this.numGel2Sz = DialogRows.Add(tbl, "Gel 2 bottle (mL):", DialogRows.Millilitres());
            this.numCondSz = DialogRows.Add(tbl, "Conditioning bottle (mL):", DialogRows.Millilitres());
            this.numWasteSz = DialogRows.Add(tbl, "Waste bottle (mL):", DialogRows.Millilitres());
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 290);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormUserConfig";
            this.Text = "Configuration";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox textDevice;
        private System.Windows.Forms.TextBox textCapArray;
        private System.Windows.Forms.CheckBox checkTrayNamePrefix;
        private System.Windows.Forms.CheckBox checkRsltsFileTrayName;
        private System.Windows.Forms.CheckBox checkResetTray;
        private System.Windows.Forms.NumericUpDown numGel1Sz;
        private System.Windows.Forms.NumericUpDown numGel2Sz;
        private System.Windows.Forms.NumericUpDown numCondSz;
        private System.Windows.Forms.NumericUpDown numWasteSz;
    }
}
