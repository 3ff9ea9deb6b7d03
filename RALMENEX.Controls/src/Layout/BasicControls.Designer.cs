namespace RALMENEX.Controls.Layout
{
    partial class BasicControls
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControls));
            this._panelBasicControl = new System.Windows.Forms.Panel();
            this._panelToolBar = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._labelHeader = new System.Windows.Forms.ToolStripLabel();
            this._ButtonResize = new System.Windows.Forms.ToolStripButton();
            this._ButtonCancel = new System.Windows.Forms.ToolStripButton();
            this._ButtonStop = new System.Windows.Forms.ToolStripButton();
            this._ButtonStart = new System.Windows.Forms.ToolStripButton();
            this._ImgLst = new System.Windows.Forms.ImageList(this.components);
            this._panelBasicControl.SuspendLayout();
            this._panelToolBar.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.AllowDrop = false;
            this._panelBasicControl.BackColor = System.Drawing.Color.Transparent;
            this._panelBasicControl.Controls.Add(this._panelToolBar);
            this._panelBasicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBasicControl.Location = new System.Drawing.Point(0, 0);
            this._panelBasicControl.Name = "_panelBasicControl";
            this._panelBasicControl.Size = new System.Drawing.Size(200, 89);
            this._panelBasicControl.TabIndex = 0;
            // 
            // _panelToolBar
            // 
            this._panelToolBar.AllowDrop = false;
            this._panelToolBar.AutoSize = true;
            this._panelToolBar.BackColor = System.Drawing.Color.Transparent;
            this._panelToolBar.Controls.Add(this._toolStrip);
            this._panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelToolBar.Location = new System.Drawing.Point(0, 0);
            this._panelToolBar.Name = "_panelToolBar";
            this._panelToolBar.Size = new System.Drawing.Size(200, 25);
            this._panelToolBar.TabIndex = 1;
            // 
            // _toolStrip
            // 
            this._toolStrip.AllowDrop = false;
            this._toolStrip.BackColor = System.Drawing.Color.Navy;
            this._toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._labelHeader,
            this._ButtonResize,
            this._ButtonCancel,
            this._ButtonStop,
            this._ButtonStart});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(200, 25);
            this._toolStrip.TabIndex = 0;
            this._toolStrip.Text = "Header Tools";
            // 
            // _labelHeader
            // 
            this._labelHeader.ForeColor = System.Drawing.Color.White;
            this._labelHeader.Name = "_labelHeader";
            this._labelHeader.Size = new System.Drawing.Size(45, 22);
            this._labelHeader.Text = "Header";
            // 
            // _ButtonResize
            // 
            this._ButtonResize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonResize.BackColor = System.Drawing.Color.Transparent;
            this._ButtonResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonResize.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonResize.Image")));
            this._ButtonResize.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonResize.Name = "_ButtonResize";
            this._ButtonResize.Size = new System.Drawing.Size(23, 22);
            this._ButtonResize.Text = "toolStripButton1";
            this._ButtonResize.ToolTipText = "Collapse";
            this._ButtonResize.Click += new System.EventHandler(this.OnButtonResizeClick);
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this._ButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonCancel.Image")));
            this._ButtonCancel.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(23, 22);
            this._ButtonCancel.Text = "toolStripButton2";
            this._ButtonCancel.ToolTipText = "Cancel";
            this._ButtonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // _ButtonStop
            // 
            this._ButtonStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonStop.BackColor = System.Drawing.Color.Transparent;
            this._ButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonStop.Image")));
            this._ButtonStop.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonStop.Name = "_ButtonStop";
            this._ButtonStop.Size = new System.Drawing.Size(23, 22);
            this._ButtonStop.Text = "toolStripButton3";
            this._ButtonStop.ToolTipText = "Stop";
            this._ButtonStop.Click += new System.EventHandler(this.OnButtonStopClick);
            // 
            // _ButtonStart
            // 
            this._ButtonStart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonStart.BackColor = System.Drawing.Color.Transparent;
            this._ButtonStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._ButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonStart.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonStart.Image")));
            this._ButtonStart.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonStart.Name = "_ButtonStart";
            this._ButtonStart.Size = new System.Drawing.Size(23, 22);
            this._ButtonStart.Text = "toolStripButton4";
            this._ButtonStart.ToolTipText = "Start";
            this._ButtonStart.Click += new System.EventHandler(this.OnButtonStartClick);
            // 
            // _ImgLst
            // 
            this._ImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImgLst.ImageStream")));
            this._ImgLst.TransparentColor = System.Drawing.Color.Transparent;
            this._ImgLst.Images.SetKeyName(0, "Cancel2.bmp");
            this._ImgLst.Images.SetKeyName(1, "Collapse2.bmp");
            this._ImgLst.Images.SetKeyName(2, "Expand2.bmp");
            this._ImgLst.Images.SetKeyName(3, "Stop2.bmp");
            this._ImgLst.Images.SetKeyName(4, "Cancel.bmp");
            this._ImgLst.Images.SetKeyName(5, "Collapse.bmp");
            this._ImgLst.Images.SetKeyName(6, "Expand.bmp");
            this._ImgLst.Images.SetKeyName(7, "Stop.bmp");
            this._ImgLst.Images.SetKeyName(8, "Start.bmp");
            this._ImgLst.Images.SetKeyName(9, "Start2.bmp");
            // 
            // BasicControls
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this._panelBasicControl);
            this.MinimumSize = new System.Drawing.Size(45, 25);
            this.Name = "BasicControls";
            this.Size = new System.Drawing.Size(200, 89);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this._panelToolBar.ResumeLayout(false);
            this._panelToolBar.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ToolStrip _toolStrip;
        protected System.Windows.Forms.ToolStripLabel _labelHeader;
        private System.Windows.Forms.ImageList _ImgLst;
        protected System.Windows.Forms.Panel _panelBasicControl;
        protected System.Windows.Forms.Panel _panelToolBar;
        protected System.Windows.Forms.ToolStripButton _ButtonResize;
        protected System.Windows.Forms.ToolStripButton _ButtonCancel;
        protected System.Windows.Forms.ToolStripButton _ButtonStop;
        protected System.Windows.Forms.ToolStripButton _ButtonStart;
    }
}
