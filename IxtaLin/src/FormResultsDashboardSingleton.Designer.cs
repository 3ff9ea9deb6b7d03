namespace IxtaLin
{
    partial class FormResultsDashboardSingleton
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
            this.listRuns = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listRuns
            // 
            this.listRuns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listRuns.View = System.Windows.Forms.View.Details;
            this.listRuns.FullRowSelect = true;
            this.listRuns.MultiSelect = false;
            this.listRuns.Columns.Add("Run", 200);
            this.listRuns.Columns.Add("Date", 120);
            this.listRuns.Columns.Add("Method", 160);
            this.listRuns.Columns.Add("File", 200);
            this.listRuns.Name = "listRuns";
            this.listRuns.ItemActivate += new System.EventHandler(this.listRuns_ItemActivate);
            // 
            // FormResultsDashboardSingleton
            // 
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.listRuns);
            this.Name = "FormResultsDashboardSingleton";
            this.Text = "Results Dashboard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResultsDashboardSingleton_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listRuns;
    }
}
