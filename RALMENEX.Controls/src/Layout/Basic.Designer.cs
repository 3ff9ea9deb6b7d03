namespace RALMENEX.Controls.Layout
{
    partial class Basic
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
            this._panelBasic = new System.Windows.Forms.Panel();
            this._panelHeader = new System.Windows.Forms.Panel();
            this._labelHeader = new System.Windows.Forms.Label();
            this._panelBasic.SuspendLayout();
            this._panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasic
            // 
            this._panelBasic.AllowDrop = false;
            this._panelBasic.Controls.Add(this._panelHeader);
            this._panelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBasic.Location = new System.Drawing.Point(0, 0);
            this._panelBasic.Name = "_panelBasic";
            this._panelBasic.Size = new System.Drawing.Size(185, 155);
            this._panelBasic.TabIndex = 0;
            this._panelBasic.DragDrop += new System.Windows.Forms.DragEventHandler(this._Control_DragDrop);
            this._panelBasic.DragEnter += new System.Windows.Forms.DragEventHandler(this._Control_DragEnter);
            // 
            // _panelHeader
            // 
            this._panelHeader.AllowDrop = false;
            this._panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelHeader.BackColor = System.Drawing.Color.Navy;
            this._panelHeader.Controls.Add(this._labelHeader);
            this._panelHeader.Location = new System.Drawing.Point(3, 3);
            this._panelHeader.MinimumSize = new System.Drawing.Size(40, 23);
            this._panelHeader.Name = "_panelHeader";
            this._panelHeader.Size = new System.Drawing.Size(179, 23);
            this._panelHeader.TabIndex = 1;
            this._panelHeader.DragDrop += new System.Windows.Forms.DragEventHandler(this._Control_DragDrop);
            this._panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelHeader_MouseDown);
            this._panelHeader.DragEnter += new System.Windows.Forms.DragEventHandler(this._Control_DragEnter);
            // 
            // _labelHeader
            // 
            this._labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._labelHeader.AutoSize = true;
            this._labelHeader.BackColor = System.Drawing.Color.Transparent;
            this._labelHeader.ForeColor = System.Drawing.Color.White;
            this._labelHeader.Location = new System.Drawing.Point(3, 0);
            this._labelHeader.MinimumSize = new System.Drawing.Size(40, 23);
            this._labelHeader.Name = "_labelHeader";
            this._labelHeader.Size = new System.Drawing.Size(42, 23);
            this._labelHeader.TabIndex = 0;
            this._labelHeader.Text = "Header";
            this._labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Basic
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._panelBasic);
            this.MinimumSize = new System.Drawing.Size(45, 23);
            this.Name = "Basic";
            this.Size = new System.Drawing.Size(185, 155);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.Basic_DragOver);
            this._panelBasic.ResumeLayout(false);
            this._panelHeader.ResumeLayout(false);
            this._panelHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel _panelHeader;
        protected System.Windows.Forms.Label _labelHeader;
        protected System.Windows.Forms.Panel _panelBasic;
    }
}
