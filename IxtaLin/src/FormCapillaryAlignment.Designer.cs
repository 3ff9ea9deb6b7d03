namespace IxtaLin
{
    partial class FormCapillaryAlignment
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

        /// <summary>
        /// A pixel spin box that marks the found positions stale when it changes.
        /// </summary>
        private System.Windows.Forms.NumericUpDown Num()
        {
            System.Windows.Forms.NumericUpDown num = new System.Windows.Forms.NumericUpDown { Maximum = 10000, Width = 60 };
            num.ValueChanged += new System.EventHandler(this.Layout_Changed);
            return num;
        }

        private void InitializeComponent()
        {
            this.btnGrab = new System.Windows.Forms.Button { Text = "&Grab", AutoSize = true };
            this.btnFind = new System.Windows.Forms.Button { Text = "&Find", AutoSize = true };
            this.btnSave = new System.Windows.Forms.Button { Text = "&Save" };
            this.btnClose = new System.Windows.Forms.Button { Text = "&Close", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.numX = Num(); this.numY = Num(); this.numW = Num(); this.numH = Num();
            this.numFirst = Num(); this.numPitch = Num();
            this.labStatus = new System.Windows.Forms.Label { AutoSize = true };
            this.picImage = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnClose, btnSave, btnFind, btnGrab);
            DialogRows.Add(tbl, "Sub-window X, Y, W, H:", DialogRows.Flow(numX, numY, numW, numH));
            DialogRows.Add(tbl, "First capillary, spacing:", DialogRows.Flow(numFirst, numPitch));
            DialogRows.Add(tbl, "Status:", labStatus);
            DialogRows.Span(tbl, this.picImage);
            this.btnGrab.Click += new System.EventHandler(this.btnGrab_Click);
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.picImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picImage_Paint);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 620);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormCapillaryAlignment";
            this.Text = "Capillary Alignment";
            this.Load += new System.EventHandler(this.FormCapillaryAlignment_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCapillaryAlignment_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnGrab;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.NumericUpDown numW;
        private System.Windows.Forms.NumericUpDown numH;
        private System.Windows.Forms.NumericUpDown numFirst;
        private System.Windows.Forms.NumericUpDown numPitch;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.PictureBox picImage;
    }
}
