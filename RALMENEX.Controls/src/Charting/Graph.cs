/*
 * The program's graph: a scatter graph with a right-click menu (Zoom, Pan, Reset zoom) to which
 * callers may add their own items. A left-button drag over the plot area draws a selection
 * rectangle and zooms to it when ZoomOnSelection is set or the Zoom mode is ticked; in Pan mode
 * the drag moves the ranges. A zoom or pan fixes the axes it changes and raises Zoom. Reset zoom
 * restores the modes and ranges from before the first zoom and raises ZoomPanReset.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace RALMENEX.Controls.Charting
{
    public class Graph : ScatterGraph
    {
        /// <summary>
        /// Right-click menu; callers append their own items and hook Opening.
        /// </summary>
        public ContextMenuStrip contextMenuOpts;
        private ToolStripMenuItem _MenuZoom;
        private ToolStripMenuItem _MenuPan;
        private Point _DownPt;
        private Rectangle _Band;
        private bool _Selecting;
        private bool _Panning;
        /// <summary>
        /// Axis modes and ranges before the first zoom or pan; null while not zoomed.
        /// </summary>
        private Axis[] _SavedAxes;
        private AxisMode[] _SavedModes;
        private Range[] _SavedRanges;

        public event ActionEventHandler Zoom;
        public event ActionEventHandler ZoomPanReset;

        public bool RightMouseMenuEnabled { get; set; } = true;
        public bool ZoomOnSelection { get; set; } = true;
        public ZoomAxesSelect ZoomOnSelectionAxes { get; set; } = ZoomAxesSelect.XY;

        public Graph()
        {
            contextMenuOpts = new ContextMenuStrip();
            _MenuZoom = new ToolStripMenuItem("&Zoom");
            _MenuPan = new ToolStripMenuItem("&Pan");
            _MenuZoom.Click += (s, e) => SetMode(_MenuZoom, !_MenuZoom.Checked);
            _MenuPan.Click += (s, e) => SetMode(_MenuPan, !_MenuPan.Checked);
            contextMenuOpts.Items.AddRange(new ToolStripItem[] { _MenuZoom, _MenuPan, new ToolStripMenuItem("&Reset zoom", null, (s, e) => ResetZoom()) });
        }

        /// <summary>
        /// Unticks the Zoom and Pan modes and returns to the cursor mode.
        /// </summary>
        public void UncheckPanZoom()
        {
            _MenuZoom.Checked = _MenuPan.Checked = false;
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void SetMode(ToolStripMenuItem item, bool on)
        {
            UncheckPanZoom();
            item.Checked = on;
            Cursor = !on ? System.Windows.Forms.Cursors.Default : item == _MenuPan ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Cross;
        }

        /// <summary>
        /// Restores the axes saved at the first zoom, then lets the handlers set their own ranges.
        /// </summary>
        private void ResetZoom()
        {
            for (int i = 0; _SavedAxes != null && i < _SavedAxes.Length; i++)
            {
                _SavedAxes[i].Range = _SavedRanges[i];
                _SavedAxes[i].Mode = _SavedModes[i];
            }
            _SavedAxes = null;
            ZoomPanReset?.Invoke(this, new ActionEventArgs());
        }

        private void SaveAxes()
        {
            if (_SavedAxes == null)
            {
                _SavedAxes = XAxes.Cast<Axis>().Concat(YAxes).ToArray();
                _SavedModes = Array.ConvertAll(_SavedAxes, a => a.Mode);
                _SavedRanges = Array.ConvertAll(_SavedAxes, a => a.Range);
            }
        }

        /// <summary>
        /// Sets the X axes (when doX) and Y axes (when doY) to the values under the given client
        /// rectangle, or shifts them by the rectangle's size when panning, with the axes fixed.
        /// </summary>
        private void ApplyRanges(Rectangle sel, bool doX, bool doY, bool pan)
        {
            Rectangle r = PlotArea;
            SaveAxes();
            foreach (XAxis a in XAxes.Where(a => doX))
            {
                double v0 = ToValue(a.Range, sel.Left, r, true), v1 = ToValue(a.Range, sel.Right, r, true);
                a.Mode = AxisMode.Fixed;
                a.Range = pan ? new Range(a.Range.Minimum - (v1 - v0), a.Range.Maximum - (v1 - v0)) : new Range(v0, v1);
            }
            foreach (YAxis a in YAxes.Where(a => doY))
            {
                double v0 = ToValue(a.Range, sel.Bottom, r, false), v1 = ToValue(a.Range, sel.Top, r, false);
                a.Mode = AxisMode.Fixed;
                a.Range = pan ? new Range(a.Range.Minimum - (v0 - v1), a.Range.Maximum - (v0 - v1)) : new Range(v0, v1);
            }
            Zoom?.Invoke(this, new ActionEventArgs());
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right && RightMouseMenuEnabled)
            {
                contextMenuOpts.Show(this, e.Location);
            }
            else if (e.Button == MouseButtons.Left && !CursorDragging && PlotArea.Contains(e.Location) && InteractionMode != GraphInteractionModes.None)
            {
                _DownPt = e.Location;
                _Panning = _MenuPan.Checked;
                _Selecting = !_Panning && (ZoomOnSelection || _MenuZoom.Checked);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Panning)
            {
                ApplyRanges(new Rectangle(_DownPt.X, _DownPt.Y, e.X - _DownPt.X, e.Y - _DownPt.Y), true, true, true);
                _DownPt = e.Location;
            }
            else if (_Selecting)
            {
                Rectangle r = PlotArea;
                bool zx = ZoomOnSelectionAxes != ZoomAxesSelect.Y, zy = ZoomOnSelectionAxes != ZoomAxesSelect.X;
                int x = Math.Max(r.Left, Math.Min(r.Right, e.X)), y = Math.Max(r.Top, Math.Min(r.Bottom, e.Y));
                _Band = Rectangle.FromLTRB(zx ? Math.Min(x, _DownPt.X) : r.Left, zy ? Math.Min(y, _DownPt.Y) : r.Top, zx ? Math.Max(x, _DownPt.X) : r.Right, zy ? Math.Max(y, _DownPt.Y) : r.Bottom);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_Selecting && _Band.Width > 3 && _Band.Height > 3)
            {
                ApplyRanges(_Band, ZoomOnSelectionAxes != ZoomAxesSelect.Y, ZoomOnSelectionAxes != ZoomAxesSelect.X, false);
            }
            _Selecting = _Panning = false;
            _Band = Rectangle.Empty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Selecting && _Band.Width > 0)
            {
                using (Pen pen = new Pen(SelectionColor))
                {
                    e.Graphics.DrawRectangle(pen, _Band);
                }
            }
        }
    }
}
