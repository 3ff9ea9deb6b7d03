/*
 * Stand-in for the National Instruments Measurement Studio tank gauge, drawn with GDI+: a scale
 * with the Range's end and middle labels beside a vessel filled to Value, and the caption. The
 * tooltip shows Value in ToolTipFormat.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class Tank : Control, ISupportInitialize
    {
        private string _Caption = "";
        private Range _Range = new Range(0, 10);
        private double _Value;
        private ToolTip _Tip = new ToolTip();

        public Tank()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.TopCenter;
        public Color FillColor { get; set; } = Color.DodgerBlue;
        public ScaleMajorDivisions MajorDivisions { get; } = new ScaleMajorDivisions();
        public FormatString ToolTipFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G5");

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value ?? ""; Invalidate(); }
        }

        public Range Range
        {
            get { return _Range; }
            set { _Range = value ?? _Range; Invalidate(); }
        }

        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                _Tip.SetToolTip(this, ToolTipFormat.Format(value));
                Invalidate();
            }
        }

        /// <summary>
        /// Both are empty in this stub, so every property set between them takes effect and
        /// repaints at once, instead of being held until EndInit as ISupportInitialize allows.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int ch = _Caption.Length > 0 ? Font.Height + 2 : 0, top = Font.Height / 2 + (CaptionPosition == CaptionPosition.TopCenter ? ch : 0);
            int h = Height - top - Font.Height / 2 - (CaptionPosition == CaptionPosition.TopCenter ? 0 : ch);
            int lw = 0;
            for (int k = 0; k <= 2; k++)
            {
                lw = Math.Max(lw, TextRenderer.MeasureText(MajorDivisions.LabelFormat.Format(_Range.Minimum + k * _Range.Interval / 2), Font).Width);
            }
            Rectangle v = new Rectangle(lw + 4, top, Math.Max(4, Width - lw - 8), Math.Max(4, h));
            double f = _Range.Interval > 0 ? Math.Max(0, Math.Min(1, (_Value - _Range.Minimum) / _Range.Interval)) : 0;
            int fh = (int)Math.Round(f * v.Height);
            using (SolidBrush fb = new SolidBrush(FillColor))
            using (SolidBrush tb = new SolidBrush(ForeColor))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(Brushes.White, v);
                g.FillRectangle(fb, v.Left, v.Bottom - fh, v.Width, fh);
                g.DrawRectangle(Pens.Black, v);
                for (int k = 0; k <= 2; k++)
                {
                    float y = v.Bottom - k * v.Height / 2f;
                    g.DrawLine(Pens.Black, v.Left - 3, y, v.Left, y);
                    g.DrawString(MajorDivisions.LabelFormat.Format(_Range.Minimum + k * _Range.Interval / 2), Font, tb, v.Left - 3, y, sf);
                }
                if (ch > 0)
                {
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString(_Caption, Font, tb, new RectangleF(0, CaptionPosition == CaptionPosition.TopCenter ? 0 : Height - ch, Width, ch), sf);
                }
            }
            base.OnPaint(e);
        }
    }
}
