/*
 * Lays out the plain dialogs that are built in code: a two-column table of captions and controls
 * filling the form, above a bottom bar of buttons.
 */
using System.Windows.Forms;

namespace IxtaLin
{
    internal static class DialogRows
    {
        /// <summary>
        /// Docks a new two-column table and a right-aligned button bar into the form; the buttons
        /// are added to the bar in the order given, the first one rightmost.
        /// </summary>
        public static TableLayoutPanel Table(Form frm, params Button[] buttons)
        {
            TableLayoutPanel tbl = new TableLayoutPanel();
            tbl.ColumnCount = 2;
            tbl.Dock = DockStyle.Fill;
            tbl.AutoScroll = true;
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Bottom;
            bar.FlowDirection = FlowDirection.RightToLeft;
            bar.Height = 34;
            bar.Controls.AddRange(buttons);
            frm.Controls.Add(tbl);
            frm.Controls.Add(bar);
            return tbl;
        }

        /// <summary>
        /// Adds a caption and its control as the next row and returns the control, so a designer
        /// creates, places and keeps it in one statement.
        /// </summary>
        public static T Add<T>(TableLayoutPanel tbl, string caption, T ctrl) where T : Control
        {
            tbl.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            ctrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbl.Controls.Add(ctrl);
            return ctrl;
        }

        /// <summary>
        /// Adds the control as a last row across both columns that takes the remaining height.
        /// </summary>
        public static T Span<T>(TableLayoutPanel tbl, T ctrl) where T : Control
        {
            while (tbl.RowStyles.Count < tbl.Controls.Count / 2) tbl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ctrl.Dock = DockStyle.Fill;
            tbl.Controls.Add(ctrl);
            tbl.SetColumnSpan(ctrl, 2);
            return ctrl;
        }

        /// <summary>
        /// Puts several controls side by side in one table cell.
        /// </summary>
        public static FlowLayoutPanel Flow(params Control[] ctrls)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            flow.Controls.AddRange(ctrls);
            return flow;
        }

        /// <summary>
        /// A spin box for bottle sizes in mL with one decimal, over the range FormConfig offers.
        /// </summary>
        public static NumericUpDown Millilitres()
        {
            return new NumericUpDown { Minimum = 50, Maximum = 5000, DecimalPlaces = 1 };
        }
    }
}
