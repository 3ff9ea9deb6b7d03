namespace IxtaLin
{
    partial class FormEditSep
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
            this.comboGel = DialogRows.Add(tbl, "Gel:", new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList });
            this.comboGel.Items.AddRange(new object[] { "Gel1", "Gel2" });
            this.gridSteps = DialogRows.Span(tbl, clsTaskParams.NewGrid());
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormEditSep";
            this.Text = "Edit Separation Method";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.ComboBox comboGel;
        private System.Windows.Forms.DataGridView gridSteps;
    }
}
