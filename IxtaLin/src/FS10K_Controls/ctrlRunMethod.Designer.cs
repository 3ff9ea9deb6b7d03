namespace IxtaLin.FS10K_Controls
{
	partial class ctrlRunMethod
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnMaxMin = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.btnAbortMethod = new System.Windows.Forms.ToolStripButton();
			this.btnKillTask = new System.Windows.Forms.ToolStripButton();
			this.labSampleInfo = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.labMethodInfo = new System.Windows.Forms.ToolStripLabel();
			this.btnMethodView = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labTimeMethod = new System.Windows.Forms.Label();
			this.labTimeTask = new System.Windows.Forms.Label();
			this.progressMethod = new System.Windows.Forms.ProgressBar();
			this.progressTask = new System.Windows.Forms.ProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timerStatUpdate = new System.Windows.Forms.Timer(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMaxMin,
			this.toolStripLabel1,
			this.btnAbortMethod,
			this.btnKillTask,
			this.labSampleInfo,
			this.toolStripSeparator1,
			this.labMethodInfo,
			this.btnMethodView});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(758, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnMaxMin
			// 
			this.btnMaxMin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnMaxMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMaxMin.Image = IxtaLin.Properties.Resources._ButtonMax;
			this.btnMaxMin.ImageTransparentColor = System.Drawing.Color.Black;
			this.btnMaxMin.Name = "btnMaxMin";
			this.btnMaxMin.Size = new System.Drawing.Size(23, 22);
			this.btnMaxMin.Text = "Expand";
			this.btnMaxMin.Click += new System.EventHandler(this.btnMaxMin_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.AutoSize = false;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(40, 22);
			this.toolStripLabel1.Text = "      ";
			// 
			// btnAbortMethod
			// 
			this.btnAbortMethod.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnAbortMethod.Image = IxtaLin.Properties.Resources.CancelMethod;
			this.btnAbortMethod.ImageTransparentColor = System.Drawing.Color.Blue;
			this.btnAbortMethod.Name = "btnAbortMethod";
			this.btnAbortMethod.Size = new System.Drawing.Size(66, 22);
			this.btnAbortMethod.Text = "Abort All";
			this.btnAbortMethod.ToolTipText = "Abort the method";
			this.btnAbortMethod.Click += new System.EventHandler(this.BtnAbortMethodClick);
			// 
			// btnKillTask
			// 
			this.btnKillTask.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnKillTask.Image = IxtaLin.Properties.Resources.CancelTask;
			this.btnKillTask.ImageTransparentColor = System.Drawing.Color.Blue;
			this.btnKillTask.Name = "btnKillTask";
			this.btnKillTask.Size = new System.Drawing.Size(79, 22);
			this.btnKillTask.Text = "Abort Task";
			this.btnKillTask.ToolTipText = "Abort the current task";
			this.btnKillTask.Click += new System.EventHandler(this.BtnKillTaskClick);
			// 
			// labSampleInfo
			// 
			this.labSampleInfo.Name = "labSampleInfo";
			this.labSampleInfo.Size = new System.Drawing.Size(0, 22);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// labMethodInfo
			// 
			this.labMethodInfo.Name = "labMethodInfo";
			this.labMethodInfo.Size = new System.Drawing.Size(38, 22);
			this.labMethodInfo.Text = "Ready";
			// 
			// btnMethodView
			// 
			this.btnMethodView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnMethodView.Image = IxtaLin.Properties.Resources.Samp;
			this.btnMethodView.ImageTransparentColor = System.Drawing.Color.White;
			this.btnMethodView.Name = "btnMethodView";
			this.btnMethodView.Size = new System.Drawing.Size(107, 22);
			this.btnMethodView.Text = "Method summary";
			this.btnMethodView.ToolTipText = "View method summary information";
			this.btnMethodView.Click += new System.EventHandler(this.btnMethodView_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.labTimeMethod);
			this.panel1.Controls.Add(this.labTimeTask);
			this.panel1.Controls.Add(this.progressMethod);
			this.panel1.Controls.Add(this.progressTask);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 388);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(758, 60);
			this.panel1.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(598, 36);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(116, 13);
			this.label6.TabIndex = 7;
			this.label6.Text = "Time remaining (mm:ss)";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(598, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(116, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Time remaining (mm:ss)";
			// 
			// labTimeMethod
			// 
			this.labTimeMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labTimeMethod.BackColor = System.Drawing.Color.White;
			this.labTimeMethod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labTimeMethod.Location = new System.Drawing.Point(538, 33);
			this.labTimeMethod.Name = "labTimeMethod";
			this.labTimeMethod.Size = new System.Drawing.Size(54, 18);
			this.labTimeMethod.TabIndex = 5;
			this.labTimeMethod.Text = "0:00";
			this.labTimeMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labTimeTask
			// 
			this.labTimeTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labTimeTask.BackColor = System.Drawing.Color.White;
			this.labTimeTask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labTimeTask.Location = new System.Drawing.Point(538, 9);
			this.labTimeTask.Name = "labTimeTask";
			this.labTimeTask.Size = new System.Drawing.Size(54, 18);
			this.labTimeTask.TabIndex = 4;
			this.labTimeTask.Text = "0:00";
			this.labTimeTask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// progressMethod
			// 
			this.progressMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.progressMethod.Location = new System.Drawing.Point(133, 33);
			this.progressMethod.Name = "progressMethod";
			this.progressMethod.Size = new System.Drawing.Size(397, 18);
			this.progressMethod.TabIndex = 3;
			// 
			// progressTask
			// 
			this.progressTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.progressTask.Location = new System.Drawing.Point(133, 9);
			this.progressTask.Name = "progressTask";
			this.progressTask.Size = new System.Drawing.Size(397, 18);
			this.progressTask.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(50, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Method status:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(62, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Task status:";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(758, 226);
			this.panel2.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = IxtaLin.Properties.Resources.Fragment_Analyzer_DSC_00722;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(754, 222);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// timerStatUpdate
			// 
			this.timerStatUpdate.Interval = 500;
			this.timerStatUpdate.Tick += new System.EventHandler(this.timerStatUpdate_Tick);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel2);
			this.splitContainer1.Size = new System.Drawing.Size(758, 363);
			this.splitContainer1.SplitterDistance = 133;
			this.splitContainer1.TabIndex = 3;
			this.splitContainer1.Resize += new System.EventHandler(this.splitContainer1_Resize);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(758, 133);
			this.flowLayoutPanel1.TabIndex = 0;
			// 
			// ctrlRunMethod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ctrlRunMethod";
			this.Size = new System.Drawing.Size(758, 448);
			this.Load += new System.EventHandler(this.ctrlRunMethod_Load);
			this.Resize += new System.EventHandler(this.ctrlRunMethod_Resize);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labTimeMethod;
		private System.Windows.Forms.Label labTimeTask;
		private System.Windows.Forms.ProgressBar progressMethod;
		private System.Windows.Forms.ProgressBar progressTask;
		private System.Windows.Forms.ToolStripButton btnAbortMethod;
		private System.Windows.Forms.ToolStripButton btnKillTask;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ToolStripLabel labMethodInfo;
		private System.Windows.Forms.Timer timerStatUpdate;
		private System.Windows.Forms.ToolStripButton btnMaxMin;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.ToolStripLabel labSampleInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnMethodView;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
	}
}
