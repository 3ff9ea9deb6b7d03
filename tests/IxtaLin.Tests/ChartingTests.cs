/*
 * Tests of the graphs: MultipleGraphs plotting and zoom mirroring, dragging a Graph's cursor and
 * resetting its zoom, the Layout controls and the main window's tank level.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using RALMENEX.Controls.Charting;
using RALMENEX.Controls.Layout;
using Xunit;

namespace IxtaLin.Tests
{
    public class ChartingTests
    {
        private static void Mouse(Control c, string method, MouseButtons b, Point p)
        {
            // Calls the control's protected OnMouseDown, OnMouseMove or OnMouseUp through
            // reflection, with one click and no wheel delta. The graph's own mouse handling
            // therefore runs without a shown window or real input.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) });
        }

        /// <summary>
        /// Client point at the given fractions of the plot area (Y from the bottom).
        /// </summary>
        private static Point At(ScatterGraph g, double fx, double fy)
        {
            // PointToVirtual maps a client pixel to a fraction of the plot area, and two pixels
            // 100 apart fix that linear mapping. For example, if the plot area starts 50 pixels in
            // and is 300 wide, then a.X is -1/6, b.X is 1/6, w is 300 and x is 50 + fx·300.
            PointF a = g.PointToVirtual(new Point(0, 0)), b = g.PointToVirtual(new Point(100, 100));
            // Virtual Y grows upward while pixel Y grows downward, so a.Y exceeds b.Y and h is
            // taken as a.Y − b.Y, which keeps it positive.
            double w = 100 / (b.X - a.X), h = 100 / (a.Y - b.Y);
            return new Point((int)Math.Round(-a.X * w + fx * w), (int)Math.Round(a.Y * h - fy * h));
        }

        private static void Drag(ScatterGraph g, Point from, Point to)
        {
            // A single move between press and release is enough for the graph to treat the gesture
            // as a drag, either a zoom rectangle or a cursor move.
            Mouse(g, "OnMouseDown", MouseButtons.Left, from);
            Mouse(g, "OnMouseMove", MouseButtons.Left, to);
            Mouse(g, "OnMouseUp", MouseButtons.Left, to);
        }

        private static Graph NewGraph(AxisMode mode, out ScatterPlot plot)
        {
            // The graph is 400 by 300 pixels, with one scatter plot and one X and one Y axis, both
            // in the given mode. The plot is handed back so the test can feed it data.
            Graph g = new Graph { Size = new Size(400, 300) };
            plot = new ScatterPlot();
            g.Plots.Add(plot);
            g.XAxes.Add(new XAxis { Mode = mode });
            g.YAxes.Add(new YAxis { Mode = mode });
            return g;
        }

        [Fact]
        public void MultipleGraphs_PlotsAndMirrorsZoom()
        {
            MultipleGraphs mg = new MultipleGraphs { Size = new Size(729, 460) };
            // Item numbers start at 1 while Graphs is indexed from 0, so item 2's values 5 to 9
            // set Graphs[1]'s Y range. Single's range reaches item 1's top value of 300.
            mg.PlotItem(1, new double[] { 100, 300, 200 });
            mg.PlotItem(2, new double[] { 5, 7, 9 });
            Assert.InRange(mg.Graphs[1].YAxes[0].Range.Minimum, 4, 5);
            Assert.InRange(mg.Graphs[1].YAxes[0].Range.Maximum, 9, 10);
            Assert.InRange(mg.Single.YAxes[0].Range.Maximum, 300, 400);

            Graph g = mg.Graphs[3];
            // A zoom rectangle from a quarter to half of the width on a 0 to 3600 X axis gives a
            // new minimum near 0.25 × 3600 = 900.
            Drag(g, At(g, 0.25, 0.9), At(g, 0.5, 0.1));
            Range r = g.XAxes[0].Range;
            Assert.True(mg.ZoomMult);
            Assert.InRange(r.Minimum, 850, 950);
            // While zoom is mirrored, every graph holds the very same X Range object, and Single
            // keeps its full 0 to 3600 span.
            Assert.All(mg.Graphs, o => Assert.Same(r, o.XAxes[0].Range));
            Assert.Equal(3600, mg.Single.XAxes[0].Range.Maximum);
            Range y = mg.Graphs[1].YAxes[0].Range;
            // New data plotted during the zoom does not rescale Graphs[1]; its Y Range object
            // stays the same one.
            mg.PlotItem(2, new double[] { 500, 900 });
            Assert.Same(y, mg.Graphs[1].YAxes[0].Range);

            // Menu item 2 resets the zoom. Afterwards every X axis spans 0 to 3600 again, and
            // Graphs[1]'s Y range takes in the 900 plotted while it was zoomed.
            g.contextMenuOpts.Items[2].PerformClick();
            Assert.False(mg.ZoomMult);
            Assert.All(mg.Graphs, o => Assert.Equal(3600, o.XAxes[0].Range.Maximum));
            Assert.Equal(900, mg.Graphs[1].YAxes[0].Range.Maximum);
        }

        [Fact]
        public void Graph_CursorDragAndZoomReset()
        {
            ScatterPlot plot;
            Graph g = NewGraph(AxisMode.Fixed, out plot);
            g.XAxes[0].Range = new Range(0, 10);
            g.YAxes[0].Range = new Range(0, 100);
            // The plot holds y = x² for x from 0 to 10, which fits inside the fixed 0..10 by
            // 0..100 axes.
            plot.PlotXY(Enumerable.Range(0, 11).Select(i => (double)i).ToArray(), Enumerable.Range(0, 11).Select(i => (double)i * i).ToArray());
            XYCursor c = new XYCursor { Plot = plot, XPosition = 5, HorizontalCrosshairMode = CursorCrosshairMode.None };
            g.Cursors.Add(c);
            int moves = 0;
            g.AfterMoveCursor += (s, e) => { Assert.Same(c, e.Cursor); moves++; };
            // Setting XPosition from code raises no AfterMoveCursor; only the mouse drag below
            // does.
            c.XPosition = 6;
            Assert.Equal(0, moves);
            // The drag starts on the cursor at x = 6 and ends at x = 3.2 and y = 90. The cursor
            // lands on the nearest data point (3, 9), so its Y follows the plot rather than the
            // mouse.
            Drag(g, At(g, 0.6, 0.5), At(g, 0.32, 0.9));
            Assert.Equal(1, moves);
            Assert.Equal(3, c.XPosition);
            Assert.Equal(9, c.YPosition);

            int resets = 0;
            g.ZoomPanReset += (s, e) => resets++;
            g.ZoomOnSelectionAxes = ZoomAxesSelect.X;
            // With zoom restricted to X, a horizontal drag from 0.2 to 0.6 narrows X to 2..6 and
            // leaves Y at 0..100.
            Drag(g, At(g, 0.2, 0.5), At(g, 0.6, 0.5));
            Assert.InRange(g.XAxes[0].Range.Minimum, 1.9, 2.1);
            Assert.InRange(g.XAxes[0].Range.Maximum, 5.9, 6.1);
            Assert.Equal(100, g.YAxes[0].Range.Maximum);
            // The reset raises ZoomPanReset once and brings X back to the range set before the
            // zoom.
            g.contextMenuOpts.Items[2].PerformClick();
            Assert.Equal(1, resets);
            Assert.Equal(10, g.XAxes[0].Range.Maximum);
        }

        [Fact]
        public void BasicControls_CollapseExpand()
        {
            BasicControls bc = new BasicControls();
            // The resize button is a private field, read through reflection so the test can click
            // it.
            ToolStripButton resize = (ToolStripButton)typeof(BasicControls).GetField("_ButtonResize", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bc);
            // The first click collapses the control to a 25-pixel strip. After ResetWidth(300),
            // the next click expands it to 300 wide and 89 high.
            resize.PerformClick();
            Assert.Equal(new Size(200, 25), bc.Size);
            bc.ResetWidth(300);
            resize.PerformClick();
            Assert.Equal(new Size(300, 89), bc.Size);
        }

        private class DropBasic : Basic
        {
            /// <summary>
            /// Exposes the protected drop handler. The dragged object is wrapped in a DataObject,
            /// with no keys, the point at 0,0, every effect allowed and Move as the effect.
            /// </summary>
            public void Drop(object data) { OnDropAction(this, new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move)); }
        }

        [Fact]
        public void Basic_DropCopiesHeader()
        {
            // With DropAct set to COPY, dropping another Basic takes over that Basic's header
            // text.
            DropBasic target = new DropBasic { DropAct = DropAction.COPY };
            target.Drop(new Basic { Header = "Page 2" });
            Assert.Equal("Page 2", target.Header);
        }

        [Fact]
        public void Tank_ShowsClampedLevel()
        {
            // GetUninitializedObject creates FormMain without running its constructor, so no
            // window or start-up work happens. This works as long as TankLevel touches no field
            // the constructor would set.
            object main = FormatterServices.GetUninitializedObject(typeof(IxtaLin.FormMain));
            Tank tank = new Tank();
            Label lab = new Label();
            // With the arguments 0, 4 and 9, the tank shows 4 while the label keeps the full 9 mL.
            typeof(IxtaLin.FormMain).GetMethod("TankLevel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { tank, lab, 0, 4, 9 });
            Assert.Equal(4, tank.Value);
            Assert.Equal("9 mL", lab.Text);
        }
    }
}
