namespace IxtaLin
{
    partial class FormEditCond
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
            this.btnSaveAs = new System.Windows.Forms.Button { Text = "Save &As..." };
            this.btnCancel = new System.Windows.Forms.Button { Text = "&Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnCancel, btnSaveAs, btnSave);
            this.textName = DialogRows.Add(tbl, "Name:", new System.Windows.Forms.TextBox());
            this.gridSteps = DialogRows.Span(tbl, clsTaskParams.NewGrid());
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormEditCond";
            this.Text = "Edit Conditioning Method";
            this.Load += new System.EventHandler(this.FormEditCond_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.DataGridView gridSteps;
    }
}
