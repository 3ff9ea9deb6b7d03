/*
 * A user control topped by a tool strip holding a header label and right-aligned resize, cancel,
 * stop and start buttons, meant to be subclassed. Its properties pass header text, colours, font,
 * image and button visibility straight through to the strip items. The resize button toggles
 * between the full size and the strip alone. It saves the full size in _CtrlSize when collapsing
 * and restores it when expanding, and Minimized and ResetWidth both work through that same state.
 * Cancel, stop and start clicks land in empty virtual handlers for subclasses to override.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace RALMENEX.Controls.Layout
{
    /// <summary>
    /// Basic controls provides a control with a header and set of buttons
    /// Useful for creating controls that need the functionality but dont want to 
    /// implement all the details themselves.
    /// </summary>    
    public partial class BasicControls : UserControl
    {
        /// <summary>
        /// True while the control is shrunk to the tool strip; it is changed only in
        /// OnButtonResizeClick.
        /// </summary>
        bool _Minimized;
        /// <summary>
        /// The size to return to on expand. It is set in the constructor and on every collapse, and
        /// ResetWidth also updates its width.
        /// </summary>
        Size _CtrlSize;

        #region Properties

        [Category("Control Style"), Description("Text to display in the header "),
        DefaultValue(typeof(string), "Header")]
        /// <summary>
        /// Text to display in the header
        /// </summary>
        public string Header
        {
            get { return _labelHeader.Text; }
            set { _labelHeader.Text = value; }
        }

        [Category("Control Style"), Description("Determines if the control has a resize control"),
        DefaultValue(typeof(bool), "true")]
        /// <summary>
        /// Determines if the control has a resize control
        /// </summary>
        public bool ControlResize
        {
            // Only shows or hides the strip button; hiding it does not change the collapsed state.
            get { return _ButtonResize.Visible; }
            set { _ButtonResize.Visible = value; }
        }

        [Category("Control Style"),Description("Determines if the control has a cancel control"),
        DefaultValue(typeof(bool), "true")]
        /// <summary>
        /// Determines if the control has a cancel control
        /// </summary>
        public bool ControlCancel
        {
            get { return _ButtonCancel.Visible; }
            set { _ButtonCancel.Visible = value; }
        }

        [Category("Control Style"),Description("Determines if the control has a stop control"),
        DefaultValue(typeof(bool), "true")]
        /// <summary>
        /// Determines if the control has a stop control
        /// </summary>
        public bool ControlStop
        {
            get { return _ButtonStop.Visible; }
            set { _ButtonStop.Visible = value; }
        }

        [Category("Control Style"), Description("Determines if the control has a start control"),
        DefaultValue(typeof(bool), "true")]
        public bool ControlStart
        {
            get { return _ButtonStart.Visible; }
            set { _ButtonStart.Visible = value;}
        }

        [Category("Control Style"),Description("Image displayed in the background of the header"),
        DefaultValue(typeof(string), null)]
        /// <summary>
        /// Image displayed in the background of the header
        /// </summary>
        public Image HeaderImage
        {
            // The strip stretches this image over its whole background, as set in the designer.
            get { return _toolStrip.BackgroundImage; }
            set { _toolStrip.BackgroundImage = value; }
        }

        [Category("Control Style"),Description("Color displayed in the background of the header"),
        DefaultValue(typeof(string), null)]
        /// <summary>
        /// Color displayed in the background of the header
        /// </summary>
        public Color HeaderBackColor
        {
            get { return _toolStrip.BackColor; }
            set { _toolStrip.BackColor = value; }
        }

        [Category("Control Style"),Description("Forecolor of the header text"),
        DefaultValue(typeof(string), null)]
        /// <summary>
        /// Forecolor of the header text
        /// </summary>
        public Color HeaderForeColor
        {
            get { return _labelHeader.ForeColor; }
            set { _labelHeader.ForeColor = value; }
        }

        [Category("Control Style"),Description("Font for the header")]
        /// <summary>
        /// Font for the header
        /// </summary>
        public Font HeaderFont
        {
            get { return _labelHeader.Font; }
            set { _labelHeader.Font = value; }
        }

        [Category("Control Style"),Description("The collapsed state for the control"),
        DefaultValue(typeof(bool), "false")]
        /// <summary>
        /// The collapsed state for the control
        /// </summary>
        public bool Minimized
        {
            get { return _Minimized; }
            // Setting a different value runs the resize handler directly, so size, icon and
            // tooltip change exactly as for a user click; setting the current value does nothing.
            set { if (value != _Minimized) OnButtonResizeClick(_ButtonResize, EventArgs.Empty); }
        }

        #endregion
        
        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public BasicControls()
        {
            InitializeComponent();
            _Minimized = false;
            // Captured after InitializeComponent, so it holds the designer size of 200 by 89 until
            // the first collapse replaces it.
            _CtrlSize = this.Size;
        }

        /// <summary>
        /// Copy this control
        /// </summary>
        /// <param name="basic">The source to copy</param>
        private void Copy(BasicControls basic)
        {
            if (basic != null)
            {
                // Only the header text is copied across.
                _labelHeader.Text = basic._labelHeader.Text;
            }
        }

        /// <summary>
        /// Allows the width of the control to be set separate from the height.
        /// </summary>
        /// <param name="width">New width</param>
        public void ResetWidth(int width)
        {
            // Writing the saved size as well keeps a later expand at the new width. A control of
            // 200 by 89 collapsed to the strip, then given ResetWidth(300), expands to 300 by 89.
            Width = width;
            _CtrlSize.Width = width;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Called if the resize control is selected
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnButtonResizeClick(object sender, EventArgs e)
        {
            // if contracted
            if (_Minimized)
            {
                // Expanding restores the saved size and switches to the collapse icon; the key
                // names must match those set on _ImgLst in the designer.
                Size = _CtrlSize;
                _Minimized = false;
                _ButtonResize.Image = _ImgLst.Images["Collapse2.bmp"];
                _ButtonResize.ToolTipText = @"Collapse";
            }
            else
            {
                // The current size is saved before shrinking, so any resizing done while expanded
                // is kept for the next expand.
                _CtrlSize = this.Size;
                
                // Collapsing takes the tool strip's own width and height, so only the header bar
                // stays visible.
                this.Size = _toolStrip.Size;
                _Minimized = true;
                _ButtonResize.Image = _ImgLst.Images["Expand2.bmp"];
                _ButtonResize.ToolTipText = @"Expand";
            }
        }

        /// <summary>
        /// Called if the cancel control is selected
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnButtonCancelClick(object sender, EventArgs e)
        {
            // should be over written
        }

        /// <summary>
        /// Empty hook wired to the start button's Click; a subclass overrides it to act on start.
        /// </summary>
        protected virtual void OnButtonStartClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when the stop control is selected
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnButtonStopClick(object sender, EventArgs e)
        {
            // should be over written
        }

        #endregion


    }
}
