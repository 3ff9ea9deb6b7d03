/*
 * A user control with a navy header that starts a drag of the whole control when pressed, and that
 * reorders or copies when another such control is dropped on it. Pressing the header hands this
 * control to DoDragDrop. On the receiving control, DragEnter and DragDrop from the body and header
 * panels pass through virtual hooks to the action held in _DropAct. A move places the dragged
 * control at the target's position among the children of a parent FlowLayoutPanel, while a copy
 * takes over only the header text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALMENEX.Controls.Layout
{
    /// <summary>
    /// The basic control does nothing except draggable header and drop support
    /// </summary>
    public partial class Basic : UserControl
    {
        /// <summary>
        /// Chosen drop behaviour, read by OnDragEnterAction and OnDropAction; outside subclasses it
        /// changes only through DropAct.
        /// </summary>
        protected DropAction _DropAct;

        #region Properties

        [Category("Control Style"), Description("Text to display in the header "),
        DefaultValue(typeof(string), "Header")]
        /// <summary>
        /// Text to display in the header
        /// </summary>
        public string Header
        {
            // Reads and writes the label directly, so the header text is never stored anywhere
            // else.
            get { return _labelHeader.Text; }
            set { _labelHeader.Text = value; }
        }

        [Category("Control Style"), Description("Action to take on drop during a drag drop")]
        /// <summary>
        /// Action to take on drop during a drag drop
        /// </summary>
        public DropAction DropAct
        {
            get { return _DropAct; }
            set
            {
                // MOVE is accepted only when the control already sits in a FlowLayoutPanel,
                // because the move works on that panel's child order; otherwise the assignment is
                // ignored and the old value stays. COPY is always accepted.
                if (value == DropAction.MOVE)
                {
                    if(Parent is FlowLayoutPanel)
                        _DropAct = value;
                }
                else //value == DropAction.COPY 
                    _DropAct = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Basic()
        {
            InitializeComponent();

            if (Parent is FlowLayoutPanel)
                _DropAct = DropAction.MOVE;
        }

        /// <summary>
        /// Called on drag from header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnDragAction(object sender, MouseEventArgs e)
        {
            // Starts a modal drag with this control itself as the data, so the target can fetch it
            // by type Basic; the call returns when the drop ends.
            _panelBasic.DoDragDrop(this, DragDropEffects.Move | DragDropEffects.Copy);
        }

        /// <summary>
        /// Called on drag enter action over header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnDragEnterAction(object sender, DragEventArgs e)
        {
            // MOVE and COPY set their effect; for any other action Effect is left as it arrived.
            if (_DropAct == DropAction.MOVE)
                e.Effect = DragDropEffects.Move;
            else if (_DropAct == DropAction.COPY)
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Called on drop action over header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnDropAction(object sender, DragEventArgs e)
        {
            // Values other than COPY and MOVE fall through and nothing is done.
            switch (_DropAct)
            {
                case DropAction.COPY:
                    DropActionCopy(sender, e);
                    break;
                case DropAction.MOVE:
                    DropActionMove(sender, e); 
                    break;
            }
        }

        /// <summary>
        /// Called on drop action on copy over header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        protected virtual void DropActionCopy(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Basic)))
                Copy((Basic) e.Data.GetData(typeof(Basic)));
        }

        /// <summary>
        /// Called on drop action for move over header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>        
        protected virtual void DropActionMove(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Basic)))
            {
                Basic b = (Basic)e.Data.GetData(typeof(Basic));
                // Needs both a dragged control and a flow panel parent, since the reordering is
                // done on that panel's child collection.
                if (b != null && Parent is FlowLayoutPanel )
                {
                    FlowLayoutPanel flp = (FlowLayoutPanel)Parent;
                    // The target's current index is where the dragged control lands, and
                    // SetChildIndex shifts the target and those after it along. For children A, B,
                    // C with C dropped on A, Destination is 0 and the order becomes C, A, B.
                    int Destination = flp.Controls.GetChildIndex(this);
                    // A control from another container is first added here, which takes it out of
                    // its old parent; one already in this panel only changes index.
                    if (Parent != b.Parent)
                        flp.Controls.Add(b);
                    flp.Controls.SetChildIndex(b, Destination);
                }        
            }
        }

        /// <summary>
        /// Copy this object
        /// </summary>
        /// <param name="basic">Source to copy from</param>
        private void Copy(Basic basic)
        {
            if (basic != null)
            {
                // Only the header text is copied across.
                _labelHeader.Text = basic._labelHeader.Text;
            }
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Called on drag over control
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        private void Basic_DragOver(object sender, DragEventArgs e)
        {
            // Scrolls the parent flow panel so this control stays visible while a drag passes over
            // it.
            if (Parent is FlowLayoutPanel)
                ((FlowLayoutPanel)Parent).ScrollControlIntoView(this);
        }

        /// <summary>
        /// Called on mouse down over header
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments</param>
        private void _panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            OnDragAction(sender, e);
        }

        private void _Control_DragEnter(object sender, DragEventArgs e)
        {
            OnDragEnterAction(sender, e);
        }

        private void _Control_DragDrop(object sender, DragEventArgs e)
        {
            OnDropAction(sender, e);
        }

        #endregion
    }    
}
