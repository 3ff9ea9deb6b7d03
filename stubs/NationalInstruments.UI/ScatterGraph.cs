/*
 * Stand-in for the National Instruments Measurement Studio scatter graph control, drawn with
 * GDI+: plot area, axes with labels and grids, plot lines and points, cursors and a caption. The
 * user drags a cursor with the left button; AfterMoveCursor is raised for user drags only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        private string _Caption = "";
        private bool _CaptionVisible = true;
        private XYCursor _DragCursor;

        public ScatterGraph()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Plots.Changed = () => { foreach (ScatterPlot p in Plots) p.Owner = this; Rescale(); };
            XAxes.Changed = () => { foreach (XAxis a in XAxes) a.Owner = this; Rescale(); };
            YAxes.Changed = () => { foreach (YAxis a in YAxes) a.Owner = this; Rescale(); };
            Cursors.Changed = () => { foreach (XYCursor c in Cursors) c.Owner = this; Invalidate(); };
        }

        #region Properties
        /// <summary>
        /// Border, PlotAreaBorder, SelectionColor, ZoomAnimation and UseColorGenerator are only
        /// stored in this stub and change nothing on screen. In Measurement Studio they set the
        /// frame styles, the zoom selection colour, zoom animation and automatic plot colours.
        /// </summary>
        public Border Border { get; set; }
        public Border PlotAreaBorder { get; set; }
        public Color PlotAreaColor { get; set; } = Color.Black;
        public Color CaptionBackColor { get; set; } = SystemColors.Control;
        public Color CaptionForeColor { get; set; } = SystemColors.ControlText;
        public Font CaptionFont { get; set; }
        public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.TopCenter;
        public Color SelectionColor { get; set; } = Color.Gray;
        public bool ZoomAnimation { get; set; }
        /// <summary>
        /// Of these modes only DragCursor is acted on here. The zooming and panning that the
        /// Measurement Studio graph offers with the mouse are not implemented, so axis ranges
        /// change only by code or autoscaling.
        /// </summary>
        public GraphInteractionModes InteractionMode { get; set; } = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY | GraphInteractionModes.PanX | GraphInteractionModes.PanY | GraphInteractionModes.DragCursor;
        public bool UseColorGenerator { get; set; }
        public ScatterPlotCollection Plots { get; } = new ScatterPlotCollection();
        public XAxisCollection XAxes { get; } = new XAxisCollection();
        public YAxisCollection YAxes { get; } = new YAxisCollection();
        public XYCursorCollection Cursors { get; } = new XYCursorCollection();

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value ?? ""; Invalidate(); }
        }

        public bool CaptionVisible
        {
            get { return _CaptionVisible; }
            set { _CaptionVisible = value; Invalidate(); }
        }
        #endregion

        public event AfterMoveXYCursorEventHandler AfterMoveCursor;
        public event XAxisEventHandler XAxisRangeChanged;
        public event YAxisEventHandler YAxisRangeChanged;

        public void BeginInit() { }
        public void EndInit() { Rescale(); }

        /// <summary>
        /// Plots the data on the first plot.
        /// </summary>
        public void PlotXY(double[] xData, double[] yData)
        {
            if (Plots.Count > 0)
            {
                Plots[0].PlotXY(xData, yData);
            }
        }

        /// <summary>
        /// Client point as a fraction of the plot area: X 0..1 left to right, Y 0..1 bottom to top.
        /// </summary>
        public PointF PointToVirtual(Point point)
        {
            Rectangle r = PlotArea;
            return new PointF((point.X - r.Left) / (float)r.Width, (r.Bottom - point.Y) / (float)r.Height);
        }

        #region Scaling
        internal void OnAxisRangeChanged(Axis axis)
        {
            if (axis is XAxis)
            {
                XAxisRangeChanged?.Invoke(this, new XAxisEventArgs((XAxis)axis));
            }
            else
            {
                YAxisRangeChanged?.Invoke(this, new YAxisEventArgs((YAxis)axis));
            }
            Invalidate();
        }

        /// <summary>
        /// Fits every autoscaling axis to its plots' data, X axes first so that the visible modes
        /// of the Y axes see the new X range.
        /// </summary>
        internal void Rescale()
        {
            foreach (XAxis a in XAxes)
            {
                Autoscale(a, true);
            }
            foreach (YAxis a in YAxes)
            {
                Autoscale(a, false);
            }
            Invalidate();
        }

        private void Autoscale(Axis axis, bool isX)
        {
            // In this stub a Fixed axis that has never been assigned a range is fitted to the data
            // on every rescale until a range is set. In Measurement Studio a Fixed axis never
            // autoscales.
            if (axis.Mode == AxisMode.Fixed && axis.RangeSet)
            {
                return;
            }
            bool visible = axis.Mode == AxisMode.AutoScaleVisibleExact || axis.Mode == AxisMode.AutoScaleVisibleLoose;
            double min = double.MaxValue, max = double.MinValue;
            foreach (ScatterPlot p in Plots)
            {
                if ((isX ? (Axis)XAxisOf(p) : YAxisOf(p)) != axis)
                {
                    continue;
                }
                Range xr = XAxisOf(p)?.Range;
                for (int i = 0; i < p.X.Length; i++)
                {
                    double v = isX ? p.X[i] : p.Y[i];
                    if (double.IsNaN(v) || double.IsInfinity(v) || (visible && !isX && xr != null && (p.X[i] < xr.Minimum || p.X[i] > xr.Maximum)))
                    {
                        continue;
                    }
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min <= max)
            {
                axis.SetRange(Axis.Fit(min, max, axis.Mode == AxisMode.AutoScaleLoose || axis.Mode == AxisMode.AutoScaleVisibleLoose));
                axis.RangeSet |= axis.Mode != AxisMode.Fixed;
            }
        }

        protected XAxis XAxisOf(XYPlot p)
        {
            return p.XAxis ?? (XAxes.Count > 0 ? XAxes[0] : null);
        }

        protected YAxis YAxisOf(XYPlot p)
        {
            return p.YAxis ?? (YAxes.Count > 0 ? YAxes[0] : null);
        }

        protected static float ToPixel(Range rg, double v, Rectangle r, bool isX)
        {
            double f = (v - rg.Minimum) / rg.Interval;
            double px = isX ? r.Left + f * (r.Width - 1) : r.Bottom - 1 - f * (r.Height - 1);
            return double.IsNaN(px) ? -1e5f : (float)Math.Max(-1e5, Math.Min(1e5, px));
        }

        protected static double ToValue(Range rg, float px, Rectangle r, bool isX)
        {
            double f = isX ? (px - r.Left) / (double)(r.Width - 1) : (r.Bottom - 1 - px) / (double)(r.Height - 1);
            return rg.Minimum + f * rg.Interval;
        }
        #endregion

        #region Layout and drawing
        private int CaptionHeight
        {
            get { return _CaptionVisible && _Caption.Length > 0 ? (CaptionFont ?? Font).Height + 2 : 0; }
        }

        private int YAxisWidth(YAxis a)
        {
            Font f = a.MajorDivisions.LabelFont ?? Font;
            int w = Math.Max(TextRenderer.MeasureText(a.MajorDivisions.LabelFormat.Format(a.Range.Minimum), f).Width, TextRenderer.MeasureText(a.MajorDivisions.LabelFormat.Format(a.Range.Maximum), f).Width);
            return w + 6 + (a.CaptionVisible && a.Caption.Length > 0 ? (a.CaptionFont ?? Font).Height : 0);
        }

        /// <summary>
        /// Plot area in client coordinates, inside the caption band and the axis labels.
        /// </summary>
        protected Rectangle PlotArea
        {
            get
            {
                int top = 2 + Font.Height / 2, bottom = 2, left = 4;
                if (CaptionPosition == CaptionPosition.TopCenter)
                {
                    top += CaptionHeight;
                }
                else
                {
                    bottom += CaptionHeight;
                }
                if (XAxes.Count > 0 && XAxes[0].Visible)
                {
                    XAxis a = XAxes[0];
                    bottom += (a.MajorDivisions.LabelFont ?? Font).Height + 2 + (a.CaptionVisible && a.Caption.Length > 0 ? (a.CaptionFont ?? Font).Height : 0);
                }
                foreach (YAxis a in YAxes)
                {
                    left += a.Visible ? YAxisWidth(a) : 0;
                }
                return new Rectangle(left, top, Math.Max(2, Width - left - 16), Math.Max(2, Height - top - bottom));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle r = PlotArea;
            using (SolidBrush b = new SolidBrush(PlotAreaColor))
            {
                g.FillRectangle(b, r);
            }
            // Only the first X axis gets a scale and labels here, and every visible Y axis is
            // stacked outward from the left edge. Measurement Studio draws each axis, including
            // axes positioned on the opposite side.
            if (XAxes.Count > 0 && XAxes[0].Visible)
            {
                DrawScale(g, XAxes[0], r, true, r.Bottom);
            }
            int pos = r.Left;
            foreach (YAxis a in YAxes)
            {
                if (a.Visible)
                {
                    DrawScale(g, a, r, false, pos);
                    pos -= YAxisWidth(a);
                }
            }
            g.SetClip(r);
            foreach (ScatterPlot p in Plots)
            {
                DrawPlot(g, p, r);
            }
            foreach (XYCursor c in Cursors)
            {
                DrawCursor(g, c, r);
            }
            g.ResetClip();
            g.DrawRectangle(Pens.Black, r);
            g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
            int ch = CaptionHeight;
            if (ch > 0)
            {
                Rectangle cr = CaptionPosition == CaptionPosition.TopCenter ? new Rectangle(1, 1, Width - 2, ch) : new Rectangle(1, Height - 1 - ch, Width - 2, ch);
                using (SolidBrush b = new SolidBrush(CaptionBackColor))
                using (SolidBrush fb = new SolidBrush(CaptionForeColor))
                using (StringFormat sf = new StringFormat { Alignment = CaptionPosition == CaptionPosition.BottomLeft ? StringAlignment.Near : StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.FillRectangle(b, cr);
                    g.DrawString(_Caption, CaptionFont ?? Font, fb, cr, sf);
                }
            }
            base.OnPaint(e);
        }

        private void DrawScale(Graphics g, Axis a, Rectangle r, bool isX, int pos)
        {
            Range rg = a.Range;
            if (!(rg.Interval > 0))
            {
                return;
            }
            ScaleMajorDivisions d = a.MajorDivisions;
            Font f = d.LabelFont ?? Font;
            using (Pen grid = new Pen(d.GridColor) { DashStyle = d.GridLineStyle == LineStyle.Dot ? DashStyle.Dot : DashStyle.Solid })
            using (Pen minor = new Pen(a.MinorDivisions.GridColor) { DashStyle = a.MinorDivisions.GridLineStyle == LineStyle.Dot ? DashStyle.Dot : DashStyle.Solid })
            using (SolidBrush lb = new SolidBrush(d.LabelForeColor))
            using (StringFormat sf = new StringFormat { Alignment = isX ? StringAlignment.Center : StringAlignment.Far, LineAlignment = isX ? StringAlignment.Near : StringAlignment.Center })
            {
                double mi = a.MinorDivisions.Interval;
                for (int k = 0; a.MinorDivisions.GridVisible && mi > 0 && rg.Interval / mi < 500 && Math.Ceiling(rg.Minimum / mi) * mi + k * mi <= rg.Maximum; k++)
                {
                    float p = ToPixel(rg, Math.Ceiling(rg.Minimum / mi) * mi + k * mi, r, isX);
                    g.DrawLine(minor, isX ? p : r.Left, isX ? r.Top : p, isX ? p : r.Right, isX ? r.Bottom : p);
                }
                double step = a.MajorStep(), first = Math.Ceiling(rg.Minimum / step - 1e-9);
                // Labels closer than their own size are thinned out to every n-th division.
                double room = isX ? TextRenderer.MeasureText(d.LabelFormat.Format(rg.Maximum), f).Width + 6 : f.Height;
                long every = Math.Max(1, (long)Math.Ceiling(room / (step / rg.Interval * (isX ? r.Width : r.Height))));
                for (int k = 0; (first + k) * step <= rg.Maximum + step * 1e-9; k++)
                {
                    double v = (first + k) * step;
                    float p = ToPixel(rg, v, r, isX);
                    if (d.GridVisible)
                    {
                        g.DrawLine(grid, isX ? p : r.Left, isX ? r.Top : p, isX ? p : r.Right, isX ? r.Bottom : p);
                    }
                    if ((long)(first + k) % every == 0)
                    {
                        g.DrawLine(Pens.Black, isX ? p : pos - 3, isX ? pos : p, isX ? p : pos, isX ? pos + 3 : p);
                        g.DrawString(d.LabelFormat.Format(v), f, lb, isX ? p : pos - 3, isX ? pos + 2 : p, sf);
                    }
                }
                if (a.CaptionVisible && a.Caption.Length > 0)
                {
                    Font cf = a.CaptionFont ?? Font;
                    if (isX)
                    {
                        g.DrawString(a.Caption, cf, Brushes.Black, r.Left + r.Width / 2, pos + f.Height + 2, sf);
                    }
                    else
                    {
                        GraphicsState st = g.Save();
                        g.TranslateTransform(pos - YAxisWidth((YAxis)a), r.Top + r.Height / 2);
                        g.RotateTransform(-90);
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Near;
                        g.DrawString(a.Caption, cf, Brushes.Black, 0, 0, sf);
                        g.Restore(st);
                    }
                }
            }
        }

        private void DrawPlot(Graphics g, XYPlot p, Rectangle r)
        {
            XAxis xa = XAxisOf(p);
            YAxis ya = YAxisOf(p);
            if (xa == null || ya == null || p.X.Length == 0)
            {
                return;
            }
            PointF[] pts = new PointF[p.X.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = new PointF(ToPixel(xa.Range, p.X[i], r, true), ToPixel(ya.Range, p.Y[i], r, false));
            }
            if (p.LineStyle != LineStyle.None && pts.Length > 1)
            {
                // Only Dot gets its own dash pattern; every other line style but None is drawn
                // solid in this stub, unlike Measurement Studio, which draws each style as named.
                using (Pen pen = new Pen(p.LineColor) { DashStyle = p.LineStyle == LineStyle.Dot ? DashStyle.Dot : DashStyle.Solid })
                {
                    g.DrawLines(pen, pts);
                }
            }
            foreach (PointF pt in pts)
            {
                DrawPoint(g, p.PointStyle, pt, p.PointSize, p.PointColor);
            }
        }

        private static void DrawPoint(Graphics g, PointStyle style, PointF pt, Size size, Color color)
        {
            if (style == PointStyle.None || size.Width <= 0 || size.Height <= 0)
            {
                return;
            }
            float w = size.Width / 2f, h = size.Height / 2f;
            // Every point style but None is drawn as this downward triangle, filled for
            // SolidTriangleDown and outlined otherwise. Measurement Studio draws circles, squares
            // and the other shapes as the style names them.
            PointF[] tri = { new PointF(pt.X - w, pt.Y - h), new PointF(pt.X + w, pt.Y - h), new PointF(pt.X, pt.Y + h) };
            using (SolidBrush b = new SolidBrush(color))
            using (Pen pen = new Pen(color))
            {
                if (style == PointStyle.SolidTriangleDown)
                {
                    g.FillPolygon(b, tri);
                }
                else
                {
                    g.DrawPolygon(pen, tri);
                }
            }
        }

        private void DrawCursor(Graphics g, XYCursor c, Rectangle r)
        {
            Range xr = CursorXRange(c), yr = CursorYRange(c);
            if (xr == null || yr == null)
            {
                return;
            }
            float x = ToPixel(xr, c.XPosition, r, true), y = ToPixel(yr, c.YPosition, r, false);
            using (Pen pen = new Pen(c.Color))
            {
                // Any crosshair mode but None draws a line across the full plot area, and the
                // crosshair length properties are ignored. Measurement Studio uses those lengths
                // for shorter crosshairs in its custom mode.
                if (c.VerticalCrosshairMode != CursorCrosshairMode.None)
                {
                    g.DrawLine(pen, x, r.Top, x, r.Bottom);
                }
                if (c.HorizontalCrosshairMode != CursorCrosshairMode.None)
                {
                    g.DrawLine(pen, r.Left, y, r.Right, y);
                }
            }
            DrawPoint(g, c.PointStyle, new PointF(x, y), c.PointSize, c.Color);
        }
        #endregion

        #region Cursor dragging
        private Range CursorXRange(XYCursor c)
        {
            XAxis a = c.Plot != null ? XAxisOf(c.Plot) : (XAxes.Count > 0 ? XAxes[0] : null);
            return a?.Range;
        }

        private Range CursorYRange(XYCursor c)
        {
            YAxis a = c.Plot != null ? YAxisOf(c.Plot) : (YAxes.Count > 0 ? YAxes[0] : null);
            return a?.Range;
        }

        /// <summary>
        /// True while the user drags a cursor.
        /// </summary>
        protected bool CursorDragging
        {
            get { return _DragCursor != null; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || (InteractionMode & GraphInteractionModes.DragCursor) == 0)
            {
                return;
            }
            Rectangle r = PlotArea;
            for (int i = Cursors.Count - 1; i >= 0; i--)
            {
                XYCursor c = Cursors[i];
                Range xr = CursorXRange(c), yr = CursorYRange(c);
                if (xr != null && yr != null && ((c.VerticalCrosshairMode != CursorCrosshairMode.None && Math.Abs(ToPixel(xr, c.XPosition, r, true) - e.X) <= 4)
                    || (c.HorizontalCrosshairMode != CursorCrosshairMode.None && Math.Abs(ToPixel(yr, c.YPosition, r, false) - e.Y) <= 4)))
                {
                    _DragCursor = c;
                    Capture = true;
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_DragCursor != null)
            {
                MoveCursor(_DragCursor, e.Location);
                AfterMoveCursor?.Invoke(this, new AfterMoveXYCursorEventArgs(_DragCursor));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _DragCursor = null;
        }

        /// <summary>
        /// Moves a cursor to a client point. NearestPoint snaps to the plot point nearest along
        /// the cursor's drawn lines; ToPlot keeps X and takes Y on the plot line.
        /// </summary>
        private void MoveCursor(XYCursor c, Point pt)
        {
            Rectangle r = PlotArea;
            Range xr = CursorXRange(c), yr = CursorYRange(c);
            double x = ToValue(xr, pt.X, r, true), y = ToValue(yr, pt.Y, r, false);
            XYPlot p = c.Plot;
            if (p != null && p.X.Length > 0 && c.SnapMode == CursorSnapMode.NearestPoint)
            {
                bool dx = c.VerticalCrosshairMode != CursorCrosshairMode.None, dy = c.HorizontalCrosshairMode != CursorCrosshairMode.None;
                int best = 0;
                double bestD = double.MaxValue;
                for (int i = 0; i < p.X.Length; i++)
                {
                    double ex = dx || !dy ? ToPixel(xr, p.X[i], r, true) - pt.X : 0, ey = dy || !dx ? ToPixel(yr, p.Y[i], r, false) - pt.Y : 0;
                    if (ex * ex + ey * ey < bestD)
                    {
                        bestD = ex * ex + ey * ey;
                        best = i;
                    }
                }
                x = p.X[best];
                y = p.Y[best];
            }
            else if (p != null && p.X.Length > 0 && c.SnapMode == CursorSnapMode.ToPlot)
            {
                int i = 0;
                while (i < p.X.Length - 2 && p.X[i + 1] < x)
                {
                    i++;
                }
                int j = Math.Min(i + 1, p.X.Length - 1);
                double t = p.X[j] == p.X[i] ? 0 : Math.Max(0, Math.Min(1, (x - p.X[i]) / (p.X[j] - p.X[i])));
                y = p.Y[i] + t * (p.Y[j] - p.Y[i]);
            }
            c.XPosition = x;
            c.YPosition = y;
        }
        #endregion
    }
}
