/*
 * Stand-in for the National Instruments Measurement Studio UI library (NationalInstruments.UI),
 * which cannot be had here: the enums, Range, FormatString, scale divisions, event arguments and
 * collections that the graph and tank controls use. Only members the program calls are present.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    public enum AxisMode { AutoScaleExact, AutoScaleLoose, AutoScaleVisibleExact, AutoScaleVisibleLoose, Fixed }
    public enum CaptionPosition { Bottom, BottomLeft, TopCenter }
    public enum ColorPrecedence { UserColor, UserDefinedColor }
    public enum CursorCrosshairMode { Full, None }
    public enum CursorSnapMode { Floating, NearestPoint, ToPlot }
    public enum FormatStringMode { Numeric, DateTime }
    [Flags]
    public enum GraphInteractionModes { None = 0, ZoomX = 1, ZoomY = 2, PanX = 4, PanY = 8, DragCursor = 16 }
    public enum LineStyle { Solid, Dot, None }
    public enum PointStyle { None, SolidTriangleDown, EmptyTriangleDown }
    public enum Border { SolidBlack }

    /// <summary>
    /// Immutable range of an axis or a tank.
    /// </summary>
    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }
        public double Interval { get { return Maximum - Minimum; } }
    }

    /// <summary>
    /// Label format: Numeric uses double.ToString(format); DateTime reads the value as seconds.
    /// </summary>
    public class FormatString
    {
        private FormatStringMode _Mode;
        private string _Format;

        public FormatString(FormatStringMode mode, string format)
        {
            _Mode = mode;
            _Format = format;
        }

        internal string Format(double value)
        {
            if (_Mode == FormatStringMode.DateTime)
            {
                return DateTime.MinValue.AddSeconds(Math.Max(0, Math.Min(value, 3e11))).ToString(_Format);
            }
            return value.ToString(_Format);
        }
    }

    public class ScaleDivisions
    {
        public Color GridColor { get; set; } = Color.Gray;
        public LineStyle GridLineStyle { get; set; } = LineStyle.Solid;
        public bool GridVisible { get; set; }
        public double Interval { get; set; }
    }

    public class ScaleLabeledDivisions : ScaleDivisions
    {
        public FormatString LabelFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G5");
        internal Axis Axis;
        private Color _LabelForeColor = SystemColors.ControlText;

        public Font LabelFont { get; set; }

        public Color LabelForeColor
        {
            get { return _LabelForeColor; }
            set { _LabelForeColor = value; Axis?.Owner?.Invalidate(); }
        }
    }

    public class ScaleMajorDivisions : ScaleLabeledDivisions { }
    public class ScaleMinorDivisions : ScaleDivisions { }

    public class ActionEventArgs : EventArgs { }
    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public AfterMoveXYCursorEventArgs(XYCursor cursor) { Cursor = cursor; }
        public XYCursor Cursor { get; }
    }
    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

    public class XAxisEventArgs : EventArgs
    {
        public XAxisEventArgs(XAxis axis) { XAxis = axis; }
        public XAxis XAxis { get; }
    }
    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

    public class YAxisEventArgs : EventArgs
    {
        public YAxisEventArgs(YAxis axis) { YAxis = axis; }
        public YAxis YAxis { get; }
    }
    public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);

    /// <summary>
    /// Graph collection: tells the owning graph of every change so it rescales and repaints.
    /// </summary>
    public class UICollection<T> : Collection<T>
    {
        internal Action Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ScatterPlotCollection : UICollection<ScatterPlot> { }
    public class XAxisCollection : UICollection<XAxis> { }
    public class YAxisCollection : UICollection<YAxis> { }
    public class XYCursorCollection : UICollection<XYCursor> { }
}
