/*
 * Stand-in for the National Instruments Measurement Studio UI library: axes, the scatter plot
 * and the XY cursor. An axis in an autoscale mode fits its range to the data of its plots as soon
 * as data is plotted or cleared; Fixed keeps the range that is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public abstract class Axis
    {
        internal ScatterGraph Owner;
        private AxisMode _Mode = AxisMode.AutoScaleLoose;
        private Range _Range = new Range(0, 10);

        protected Axis()
        {
            MajorDivisions.Axis = this;
        }

        public AxisMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; Owner?.Rescale(); }
        }

        public Range Range
        {
            get { return _Range; }
            set
            {
                RangeSet = true;
                SetRange(value);
            }
        }

        /// <summary>
        /// False until a range is assigned or autoscaled: a Fixed axis with no range yet fits the data.
        /// </summary>
        internal bool RangeSet;

        internal void SetRange(Range value)
        {
            if (value == null || (value.Minimum == _Range.Minimum && value.Maximum == _Range.Maximum))
            {
                return;
            }
            _Range = value;
            Owner?.OnAxisRangeChanged(this);
        }

        public string Caption { get; set; } = "";
        public Font CaptionFont { get; set; }
        public bool CaptionVisible { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool AutoSpacing { get; set; } = true;
        public ScaleMajorDivisions MajorDivisions { get; } = new ScaleMajorDivisions();
        public ScaleMinorDivisions MinorDivisions { get; } = new ScaleMinorDivisions();

        /// <summary>
        /// Fits the range to min..max: exact, or loose (out to whole steps of a 1-2-5 interval).
        /// </summary>
        internal static Range Fit(double min, double max, bool loose)
        {
            if (min == max)
            {
                min -= 0.5;
                max += 0.5;
            }
            if (loose)
            {
                double s = NiceStep((max - min) / 10);
                min = Math.Floor(min / s) * s;
                max = Math.Ceiling(max / s) * s;
            }
            return new Range(min, max);
        }

        internal static double NiceStep(double d)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(d)));
            double f = d / p;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * p;
        }

        /// <summary>
        /// Major division step: Interval when AutoSpacing is off, else a 1-2-5 step of about a fifth.
        /// </summary>
        internal double MajorStep()
        {
            double span = _Range.Interval;
            if (!AutoSpacing && MajorDivisions.Interval > 0 && span / MajorDivisions.Interval <= 100)
            {
                return MajorDivisions.Interval;
            }
            return span > 0 ? NiceStep(span / 5) : 1;
        }
    }

    public class XAxis : Axis { }
    public class YAxis : Axis { }

    /// <summary>
    /// Plot of X/Y pairs; PlotXY replaces the data, keeping at most HistoryCapacity points.
    /// </summary>
    public abstract class XYPlot
    {
        internal ScatterGraph Owner;
        internal double[] X = new double[0];
        internal double[] Y = new double[0];

        public XAxis XAxis { get; set; }
        public YAxis YAxis { get; set; }
        public Color LineColor { get; set; } = Color.White;
        public ColorPrecedence LineColorPrecedence { get; set; }
        public LineStyle LineStyle { get; set; } = LineStyle.Solid;
        public Color PointColor { get; set; } = Color.White;
        public Size PointSize { get; set; } = new Size(5, 5);
        public PointStyle PointStyle { get; set; } = PointStyle.None;
        public int HistoryCapacity { get; set; } = int.MaxValue;

        public void PlotXY(double[] xData, double[] yData)
        {
            int n = Math.Min(xData.Length, yData.Length);
            int skip = Math.Max(0, n - HistoryCapacity);
            X = new double[n - skip];
            Y = new double[n - skip];
            Array.Copy(xData, skip, X, 0, X.Length);
            Array.Copy(yData, skip, Y, 0, Y.Length);
            Owner?.Rescale();
        }

        public void ClearData()
        {
            X = new double[0];
            Y = new double[0];
            Owner?.Rescale();
        }
    }

    public class ScatterPlot : XYPlot
    {
        public ScatterPlot() { }

        public ScatterPlot(XAxis xAxis, YAxis yAxis)
        {
            XAxis = xAxis;
            YAxis = yAxis;
        }
    }

    /// <summary>
    /// Graph cursor: crosshair lines at XPosition/YPosition that the user can drag on the graph.
    /// </summary>
    public class XYCursor : Component, ISupportInitialize
    {
        internal ScatterGraph Owner;
        private double _X, _Y;

        public XYPlot Plot { get; set; }
        public Size PointSize { get; set; } = new Size(5, 5);
        public PointStyle PointStyle { get; set; } = PointStyle.None;
        public CursorSnapMode SnapMode { get; set; } = CursorSnapMode.NearestPoint;
        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }
        public CursorCrosshairMode VerticalCrosshairMode { get; set; }
        public float HorizontalCrosshairLength { get; set; } = 1F;
        public float VerticalCrosshairLength { get; set; } = 1F;
        public Color Color { get; set; } = Color.White;
        public object Tag { get; set; }

        public double XPosition
        {
            get { return _X; }
            set { _X = value; Owner?.Invalidate(); }
        }

        public double YPosition
        {
            get { return _Y; }
            set { _Y = value; Owner?.Invalidate(); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
