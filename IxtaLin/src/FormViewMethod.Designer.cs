namespace IxtaLin
{
    partial class FormViewMethod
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
            this.btnClose = new System.Windows.Forms.Button { Text = "&Close" };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnClose);
            this.textName = DialogRows.Add(tbl, "Name:", new System.Windows.Forms.TextBox { ReadOnly = true });
            this.textType = DialogRows.Add(tbl, "Type:", new System.Windows.Forms.TextBox { ReadOnly = true });
            this.gridSteps = DialogRows.Span(tbl, clsTaskParams.NewGrid());
            this.gridSteps.ReadOnly = true;
            this.btnClose.Click += delegate { this.Close(); };
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Name = "FormViewMethod";
            this.Text = "View Method";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.TextBox textType;
        private System.Windows.Forms.DataGridView gridSteps;
    }
}
