namespace IxtaLin
{
    partial class FormPrime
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
            this.btnOK = new System.Windows.Forms.Button { Text = "&OK", DialogResult = System.Windows.Forms.DialogResult.OK };
            this.btnCancel = new System.Windows.Forms.Button { Text = "&Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnCancel, btnOK);
            this.checkCond = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Conditioning" });
            this.checkGel1 = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Gel 1" });
            this.checkGel2 = DialogRows.Add(tbl, "", new System.Windows.Forms.CheckBox { Text = "Gel 2" });
            this.numCycles = DialogRows.Add(tbl, "Cycles:", new System.Windows.Forms.NumericUpDown { Minimum = 1, Maximum = 20, Value = 1 });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 170);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormPrime";
            this.Text = "Prime";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox checkCond;
        private System.Windows.Forms.CheckBox checkGel1;
        private System.Windows.Forms.CheckBox checkGel2;
        private System.Windows.Forms.NumericUpDown numCycles;
    }
}
