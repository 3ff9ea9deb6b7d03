/*
 * Hosts one graph with a single line plot and draws caller-supplied X and Y arrays on it. The
 * constructor first builds the designer layout, then InitializeView overrides parts of it: the X
 * axis gets a 0 to 300 second range, and each plot keeps 600 points of history. SetRange later
 * replaces the X range, and Plot draws the data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RALMENEX.Controls.Charting;
using NationalInstruments.UI;

namespace ClassLib_Utilities
{
    public partial class StatusTrend : UserControl
    {
        private string _ParamName = "";
        public string ParamName { get { return _ParamName; } set { _ParamName = value; } }

        public StatusTrend()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it loops over the axes and plots that
            // the designer adds to _graphTrend. It also swaps the designer's Fixed X axis mode for
            // AutoScaleLoose.
            InitializeView();
        }

        private void InitializeView()
        {
            _graphTrend.BackColor = Color.White;
            _graphTrend.Border = Border.SolidBlack;
            _graphTrend.CaptionBackColor = Color.Black;
            _graphTrend.CaptionForeColor = Color.White;
            _graphTrend.PlotAreaBorder = Border.SolidBlack;
            _graphTrend.PlotAreaColor = Color.White;
            _graphTrend.SelectionColor = Color.Chocolate;
            for (int i = 0; i < _graphTrend.XAxes.Count; i++)
            {
                _graphTrend.XAxes[i].Visible = true;
                _graphTrend.XAxes[i].Mode = AxisMode.AutoScaleLoose;
                _graphTrend.XAxes[i].AutoSpacing = false;
                _graphTrend.XAxes[i].MajorDivisions.GridColor = Color.Red;
                _graphTrend.XAxes[i].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "m'm'");
                // TimeSpan.FromMinutes(5).TotalSeconds is 300, so the range is 0 to 300. The
                // interval of 300 below makes one major division span all of it.
                _graphTrend.XAxes[i].Range = new Range(TimeSpan.FromMinutes(0).TotalSeconds, TimeSpan.FromMinutes(5).TotalSeconds);
                _graphTrend.XAxes[i].MajorDivisions.Interval = 300;
                _graphTrend.XAxes[i].MajorDivisions.GridLineStyle = LineStyle.Dot;
                _graphTrend.XAxes[i].MajorDivisions.GridVisible = false;
            }
            for (int i = 0; i < _graphTrend.Plots.Count; i++)
            {
                _graphTrend.Plots[i].LineColor = Color.Chocolate;
                _graphTrend.Plots[i].HistoryCapacity = 600;
            }
        }

        private void SetLabel(string paramName)
        {
            xAxis1.Caption = paramName;
            xAxis1.CaptionVisible = true;
        }

        /// <summary>
        /// Length sets both the range end and the division interval, so 600 gives an axis of 0 to
        /// 600 with one division.
        /// </summary>
        public void SetRange(int length)
        {
            for (int i = 0; i < _graphTrend.XAxes.Count; i++)
            {
                _graphTrend.XAxes[i].Range = new Range(0, length);
                _graphTrend.XAxes[i].MajorDivisions.Interval = length;
            }
        }

        public void Plot(double[] XValues, double[] YValues)
        {
            _graphTrend.PlotXY(XValues, YValues);
        }

    }
}
