/*
 * Plain data types for charting a gel image with NI Measurement Studio. They are an event argument
 * carrying a low and a high contrast value, a GelView holding a scatter plot, the X and Y ranges
 * shown and a Negative flag, and PointD, a point with double coordinates. None of them draws
 * anything; they only carry values between charting code.
 */
using System;
using NationalInstruments.UI;


namespace RALMENEX.Controls.Charting
{
    #region Graphing Related Classes
    public class ContrastControlEventArguments : EventArgs
    {
        private int _ValueLow;
        
        public int ValueLow
        {
            get { return _ValueLow; }
        }
        public int ValueHigh
        {
            get { return _ValueHigh; }
        }
        /// <summary>
        /// The 255 initializer is always replaced by the constructor's High, and Low and High are
        /// never checked against each other.
        /// </summary>
        private int _ValueHigh = 255;
        public ContrastControlEventArguments(int Low, int High)
        {
            _ValueLow = Low;
            _ValueHigh = High;
        }
    }

    #endregion

    #region Gel Class
    /// <summary>
    /// Defines a gel and the view on that gel
    /// </summary>
    public class GelView
    {
        private ScatterPlot _Plot;        
        private NationalInstruments.UI.Range _XRange;
        private NationalInstruments.UI.Range _YRange;
        private bool _Negative;

        public ScatterPlot Plot
        {
            get { return _Plot; }
            // A null assignment is ignored and the previous plot is kept; only the constructors
            // can store null.
            set { if (value != null)_Plot = value; }
        }

        public NationalInstruments.UI.Range XRange
        {
            get { return _XRange; }
            set { if (value != null) _XRange = value; }
        }

        public NationalInstruments.UI.Range YRange
        {
            get { return _YRange; }
            set { if (value != null) _YRange = value; }
        }

        public bool Negative
        {
            get { return _Negative; }
            set { _Negative = value; }
        }

        public GelView()
        {
            // Defaults are a plot on new axes and both ranges from 0 to 1, with Negative off.
            _Plot = new ScatterPlot(new XAxis(), new YAxis());
            _XRange = new NationalInstruments.UI.Range(0, 1);
            _YRange = new NationalInstruments.UI.Range(0, 1);
            _Negative = false;
        }

        public GelView(ScatterPlot PlotGenGelView, NationalInstruments.UI.Range XRangeView, NationalInstruments.UI.Range YRangeView)
        {
            // The arguments are stored without the null checks the setters apply.
            _Plot = PlotGenGelView;
            _XRange = XRangeView;
            _YRange = YRangeView;
            _Negative = false;
        }

        public GelView(ScatterPlot PlotGenGelView, NationalInstruments.UI.Range XRangeView, 
            NationalInstruments.UI.Range YRangeView, bool ShowNegative)
        {
            _Plot = PlotGenGelView;
            _XRange = XRangeView;
            _YRange = YRangeView;
            _Negative = ShowNegative;            
        }
    }

    #endregion

    #region PointD Class, Provides a double version of Point
    public class PointD
    {
        private double _X;
        private double _Y;

        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public bool IsEmpty
        {
            // A point at the origin counts as empty, even when it was set there on purpose.
            get { return (_X == 0 && _Y == 0); }
        }

        public PointD()
        {

        }

        /// <summary>
        /// One shared instance is handed to every caller; because X and Y are settable, a change
        /// made to it is seen by every user of Empty.
        /// </summary>
        public static readonly PointD Empty = new PointD();

    }

    #endregion

}
