/*
 * Collapsible panel control: a header ToolStrip carries a text label and right-aligned resize,
 * cancel, stop and start buttons above a content panel that fills the rest. The resize button
 * toggles between the full size saved in _CtrlSize and the height of the tool strip, swapping its
 * image and tooltip; the Minimized property and MinimizeMe both go through that same handler.
 * Cancel detaches the control from a FlowLayoutPanel parent and disposes it, while the start, stop
 * and timer methods are virtual and empty for derived controls to override.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ClassLib_Utilities

{
	/// <summary>
	/// Summary description for BasicControls.
	/// </summary>
	public class BasicControls : UserControl
	{

		#region Members And Events Defintions

		// Components on the control
		protected Panel				_panelBasicControl;
		protected Panel				_panelToolBar;
		protected ToolStrip			_toolStrip;
		protected ToolStripLabel		_labelHeader;

		protected ToolStripButton		_ButtonResize;
		protected ToolStripButton		_ButtonCancel;
		protected ToolStripButton		_ButtonStop;
		protected ToolStripButton		_ButtonStart;
		
		// For Collapsing and Expanding
		protected bool						_Minimized;
		/// <summary>
		/// Size to restore on expand; it is refreshed on every collapse and by ResetWidth, so
		/// expanding returns to the size held before the last collapse.
		/// </summary>
		private Size						_CtrlSize;
		/// <summary>
		/// Holds the button images, looked up by the key names set in InitializeComponent.
		/// </summary>
		private ImageList                   _ImgLst;

		private System.ComponentModel.IContainer components;


		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or Sets the Header for the BasicControl
		/// </summary>

		[
		Category("Control Style"),
		Description("Text to display in the header "),
		DefaultValue("Header")
		]
		public string Header
		{
			get{
				return this._labelHeader.Text;
			}
			set
			{
				this._labelHeader.Text = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Visible Status of ButtonResize
		/// </summary>
		[
		Category("Control Style"),
		Description("Determines if the control has a resize control"),
		DefaultValue(true)
		]
		public bool ControlResize
		{
			get
			{
				return this._ButtonResize.Visible;
			}
			set
			{
				this._ButtonResize.Visible = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Visible Status of ButtonCancel
		/// </summary>
		[
		Category("Control Style"),
		Description("Determines if the control has a cancel control"),
		DefaultValue(true)
		]
		public bool ControlCancel
		{
			get
			{
				return this._ButtonCancel.Visible;
			}
			set
			{
				this._ButtonCancel.Visible = value;
			}
		}
	

		/// <summary>
		/// Gets or Sets the Visible Status of ButtonStop
		/// </summary>
		[
		Category("Control Style"),
		Description("Determines if the control has a stop control"),
		DefaultValue(true)
		]
		public bool ControlStop
		{
			get
			{
				return this._ButtonStop.Visible;
			}
			set
			{
				this._ButtonStop.Visible = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Visible Status of ButtonStart
		/// </summary>
		[
		Category("Control Style"),
		Description("Determines if the control has a start control"),
		DefaultValue(true)
		]
		public bool ControlStart
		{
			get
			{
				return this._ButtonStart.Visible;
			}
			set
			{
				this._ButtonStart.Visible = value;
			}
		}

		/// <summary>
		/// Gets or Sets the header image for the BasicControl
		/// </summary>
		[
		Category("Control Style"),
		Description("Image displayed in the background of the header"),
		DefaultValue(null)
		]
		public Image HeaderImage
		{
			get
			{
				return this._toolStrip.BackgroundImage;
			}
			set
			{
				// The image is stretched across the header because of the BackgroundImageLayout
				// set in InitializeComponent.
				this._toolStrip.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Gets or Sets the backcolor for the BasicControl
		/// </summary>
		[
		Category("Control Style"),
		Description("Color displayed in the background of the header"),
		DefaultValue(null)
		]
		public Color HeaderBackColor
		{
			get
			{
				return this._toolStrip.BackColor;
			}
			set
			{
				this._toolStrip.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or Sets the forecolor for the BasicControl
		/// </summary>
		[
		Category("Control Style"),
		Description("Forecolor of the header text"),
		DefaultValue(null)
		]
		public Color HeaderForeColor
		{
			get
			{
				return this._labelHeader.ForeColor;
			}
			set
			{
				this._labelHeader.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or Sets the header font for the BasicControl
		/// </summary>
		[
		Category("Control Style"),
		Description("Font for the header")
		]
		public Font HeaderFont
		{
			get
			{
				return this._labelHeader.Font;
			}
			set
			{
				this._labelHeader.Font = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Collapsed state of the control
		/// </summary>
		[
		Category("Control Style"),
		Description("The collapsed state for the control"),
		DefaultValue(false)
		]
		public bool Minimized
		{
			get
			{
				return this._Minimized;
			}
			set
			{
				// Setting the current state does nothing; a change clicks the resize button, or calls
				// its handler directly when the button is hidden or disabled, so the same handler,
				// including any override, does the work.
				if(value != this._Minimized)
				{
					// MinimizeMe instead calls OnButtonResizeClick directly with null event args,
					// while this route raises the button's Click event, so an override must accept
					// either.
					if(this._ButtonResize.Available && this._ButtonResize.Enabled)
						this._ButtonResize.PerformClick();
					else
						this.OnButtonResizeClick(this._ButtonResize, EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Default Constructor for the BasicControls
		/// </summary>
		public BasicControls()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		
			// Set the control to initially to expanded
			this._Minimized = false;
			
			// Set the Resting Control size
			this._CtrlSize = this.Size;
		}

		/// <summary>
		/// Forces the control to collapse
		/// </summary>
		public void MinimizeMe()
		{
			// See if the control is currently collapsed
			if(this._Minimized == false)
			{
				// Collapse the control
				this.OnButtonResizeClick(this,null);
			}
		}
		
		/// <summary>
		/// Copies only the header text from another instance; a null argument is ignored.
		/// </summary>
		private void Copy(BasicControls basic)
		{
			if(basic != null)
			{
				this._labelHeader.Text = basic._labelHeader.Text;
			}
		}

		#endregion

		#region Mandatory Overrides

		/// <summary>
		/// Starts timer for timed data gathering.
		/// </summary>
		public virtual void StartTimer()
		{
			// Empty here; derived controls override StartTimer and StopTimer to start and stop
			// their timed data gathering.
			return;
		}

		/// <summary>
		/// Stops timer for timed data gathering.
		/// </summary>
		public virtual void StopTimer()
		{
			return;
		}
		
		#endregion

		#region Mandatory Methods

		/// <summary>
		/// Public method for resetting the control width
		/// </summary>
		/// <param name="width"></param>
		public void ResetWidth(int width)
		{
			this.Width = width;
			// Also updates the saved size, so a later expand keeps the new width instead of the
			// width before collapsing.
			this._CtrlSize.Width = width;
		}

		#endregion

		#region Standard Tool Bar Event Handlers

		/// <summary>
		/// Collapses and Expands the Control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnButtonResizeClick(object sender, EventArgs e)
		{
			// Check to see if the control is currently collapsed
			if(this._Minimized == true)
			{
				// Set the size of the control to the default size
				this.Size = this._CtrlSize;
				
				// Reset the image to collapse
				this._Minimized = false;
				// Expanded again, so the button now offers Collapse; this key must match a name
				// set in InitializeComponent.
				this._ButtonResize.Image = this._ImgLst.Images["Collapse2.bmp"];
				this._ButtonResize.ToolTipText = "Collapse";
			}
			else
			{
				// Store away the size of the control
				this._CtrlSize = this.Size;
				
				// Shrink the size of the control
				this.Size = _toolStrip.Size;
				
				// Reset the image to expand
				this._Minimized = true;
				// Collapsed to the tool strip's size, e.g. from the designer's 375x116 down to
				// 375x25, which MinimumSize 45x25 allows.
				this._ButtonResize.Image = this._ImgLst.Images["Expand2.bmp"];
				this._ButtonResize.ToolTipText = "Expand";
			}
		}

        /// <summary>
        /// Removes the control from its parent panel and disposes it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnButtonCancelClick(object sender, EventArgs e)
        {
            // Removal happens only for a FlowLayoutPanel parent; the control is disposed whatever
            // its parent.
            if (this.Parent is System.Windows.Forms.FlowLayoutPanel)
            {
                ((System.Windows.Forms.FlowLayoutPanel)this.Parent).Controls.Remove(this);
            }
            this.Dispose();
        }

		/// <summary>
		/// Override start functionality
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnButtonStartClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Override stop functionality
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnButtonStopClick(object sender, EventArgs e)
		{
		}
		
		#endregion

		#region Designer Generated Code

		/// <summary>
		/// Disposes the designer components first, then runs the base disposal on the UI thread;
		/// from another thread it is queued with BeginInvoke and finishes later, so the control is
		/// not yet disposed when this returns.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

            // Any exception from either path, such as BeginInvoke on a control that has no handle,
            // is swallowed.
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => base.Dispose(disposing)));
                }
                else
                {
                    base.Dispose(disposing);
                }
            }
            catch { } 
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
            this._ImgLst = new System.Windows.Forms.ImageList(this.components);
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._labelHeader = new System.Windows.Forms.ToolStripLabel();
            this._ButtonResize = new System.Windows.Forms.ToolStripButton();
            this._ButtonCancel = new System.Windows.Forms.ToolStripButton();
            this._ButtonStop = new System.Windows.Forms.ToolStripButton();
            this._ButtonStart = new System.Windows.Forms.ToolStripButton();
            this._panelBasicControl.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.AllowDrop = false;
            this._panelBasicControl.AutoScroll = true;
            this._panelBasicControl.BackColor = System.Drawing.Color.Transparent;
            this._panelBasicControl.Controls.Add(this._panelToolBar);
            this._panelBasicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBasicControl.Location = new System.Drawing.Point(0, 25);
            this._panelBasicControl.Name = "_panelBasicControl";
            this._panelBasicControl.Size = new System.Drawing.Size(375, 91);
            this._panelBasicControl.TabIndex = 0;
            // 
            // _panelToolBar
            // 
            this._panelToolBar.AllowDrop = false;
            this._panelToolBar.AutoSize = true;
            this._panelToolBar.BackColor = System.Drawing.Color.Transparent;
            this._panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelToolBar.Location = new System.Drawing.Point(0, 0);
            this._panelToolBar.Name = "_panelToolBar";
            this._panelToolBar.Size = new System.Drawing.Size(375, 0);
            this._panelToolBar.TabIndex = 1;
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
            // _toolStrip
            // 
            this._toolStrip.AllowDrop = false;
            this._toolStrip.BackColor = System.Drawing.SystemColors.HotTrack;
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
            this._toolStrip.Size = new System.Drawing.Size(375, 25);
            this._toolStrip.TabIndex = 1;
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
            // BasicControls
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this._panelBasicControl);
            this.Controls.Add(this._toolStrip);
            this.MinimumSize = new System.Drawing.Size(45, 25);
            this.Name = "BasicControls";
            this.Size = new System.Drawing.Size(375, 116);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		#endregion
    }
}
