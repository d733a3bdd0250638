/*
 * Tests the chart windows by showing them and reading back the GraphPane of their first child
 * ZedGraphControl. It covers Fxl_Graph in line and pie mode, UC_Graph with one reading curve and
 * four limit lines, and the sample Demo drawn by CreateGraph. ShowFxl sets the static
 * Fxl_Graph.flag before showing the form, and the pie test clears it at once so later forms draw
 * lines.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace ZedGraphTests
{
    // Fxl_Graph.flag is static: the tests that set it stay in this one class, so they run one at a time.
    public class ChartWindowsTests
    {
        /// <summary>
        /// Sets the mode, fills the data and titles, shows the form and returns its pane. The form
        /// is disposed on return, so callers read only what the pane already holds.
        /// </summary>
        static GraphPane ShowFxl(bool pie, ArrayList x, ArrayList y)
        {
            Fxl_Graph.flag = pie;
            using (Fxl_Graph form = new Fxl_Graph { xNumber = x, yNumber = y, Title = "T", xTitle = "X", yTitle = "Y" })
            {
                form.Show();
                return ((ZedGraphControl)form.Controls[0]).GraphPane;
            }
        }

        [Fact]
        public void FxlGraphDrawsTheLineGraphWithTheLastThreeDigitsAsLabels()
        {
            // x mixes a string and an int: "12345" is expected to label as "345" and 7 as "7". The
            // point X values are the positions 1 and 2, not the x data.
            GraphPane pane = ShowFxl(false, new ArrayList { "12345", 7 }, new ArrayList { "1.5", 2.0 });
            Assert.Equal("T", pane.Title.Text);
            Assert.Equal("X", pane.XAxis.Title.Text);
            Assert.Equal("Y", pane.YAxis.Title.Text);
            Assert.Equal(AxisType.Text, pane.XAxis.Type);
            Assert.Equal(new[] { "345", "7" }, pane.XAxis.Scale.TextLabels);
            LineItem curve = Assert.IsType<LineItem>(Assert.Single(pane.CurveList));
            Assert.Equal("检测值", curve.Label.Text);
            Assert.Equal(new[] { 1.0, 2.0 }, Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].X));
            Assert.Equal(new[] { 1.5, 2.0 }, Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y));
        }

        [Fact]
        public void FxlGraphDrawsThePieFromValuesAndLabelsWhenTheFlagIsSet()
        {
            // Values mix int, string and double, and all are expected as double slice values; y
            // supplies the slice labels.
            GraphPane pane = ShowFxl(true, new ArrayList { 10, "20", 30.5, 40 }, new ArrayList { "a", "b", "c", "d" });
            // Reset before any assertion, so that a failure below still leaves line mode for later
            // tests.
            Fxl_Graph.flag = false;
            Assert.Equal(LegendPos.Float, pane.Legend.Position);
            PieItem[] slices = pane.CurveList.Cast<PieItem>().ToArray();
            Assert.Equal(new[] { 10.0, 20.0, 30.5, 40.0 }, slices.Select(s => s.Value));
            Assert.Equal(new[] { "a", "b", "c", "d" }, slices.Select(s => s.Label.Text));
        }

        [Fact]
        public void UCGraphShowDrawsTheCurveAndFourLimitLinesAtTheGivenTimes()
        {
            using (UC_Graph uc = new UC_Graph())
            {
                uc.Title = "T";
                uc.XTitle = "time";
                uc.YTitle = "value";
                uc.Realtime = new[] { "2024-01-02 10:00:00", "2024-01-02 11:30:00" };
                uc.RealValue = new[] { 5.0, 7.0 };
                uc.MaxValue = 9;
                uc.MinValue = 1;
                uc.MaxCriticalValue = 8;
                uc.MinCriticalValue = 2;
                uc.Show();
                GraphPane pane = ((ZedGraphControl)uc.Controls[0]).GraphPane;
                Assert.Equal(AxisType.Date, pane.XAxis.Type);
                Assert.Equal("value", pane.YAxis.Title.Text);
                // The reading times go in as strings; the expected X values are the same instants
                // as XDate numbers.
                double[] times = { new XDate(2024, 1, 2, 10, 0, 0), new XDate(2024, 1, 2, 11, 30, 0) };
                // The reading curve comes first, then flat lines at MaxValue, MinValue,
                // MaxCriticalValue and MinCriticalValue, each with a point at both reading times.
                var expected = new (string, double[])[]
                {
                    ("test", new[] { 5.0, 7.0 }), ("最大值", new[] { 9.0, 9.0 }), ("最小值", new[] { 1.0, 1.0 }),
                    ("最大临界值", new[] { 8.0, 8.0 }), ("最小临界值", new[] { 2.0, 2.0 }),
                };
                Assert.Equal(expected.Length, pane.CurveList.Count);
                for (int c = 0; c < expected.Length; c++)
                {
                    CurveItem curve = pane.CurveList[c];
                    Assert.Equal(expected[c].Item1, curve.Label.Text);
                    Assert.Equal(times, new[] { curve.Points[0].X, curve.Points[1].X });
                    Assert.Equal(expected[c].Item2, new[] { curve.Points[0].Y, curve.Points[1].Y });
                }
                // a second Show draws the new readings in place of the old curves
                uc.RealValue = new[] { 3.0, 4.0 };
                uc.Show();
                // The count is unchanged after the second Show, so the old curves were replaced
                // rather than added to.
                Assert.Equal(expected.Length, pane.CurveList.Count);
                Assert.Equal(3.0, pane.CurveList[0].Points[0].Y);
            }
        }

        [Fact]
        public void UCGraphShowStopsOnATimeItCannotRead()
        {
            using (UC_Graph uc = new UC_Graph())
            {
                uc.Realtime = new[] { "not a time" };
                uc.RealValue = new[] { 1.0 };
                // A time that cannot be parsed makes Show throw FormatException.
                Assert.Throws<FormatException>(() => uc.Show());
            }
        }

        [Fact]
        public void SampleCreateGraphDrawsTheBarsTheLineAndTheBandsOfDemo()
        {
            using (ZedGraphControl zgc = new ZedGraphControl())
            {
                ZedGraphSample.Graph.dataItem item = ZedGraphSample.Graph.Demo();
                item.CreateGraph(zgc, item);
                GraphPane pane = zgc.GraphPane;
                Assert.Equal("グラフのタイトル", pane.Title.Text);
                BarItem bar = Assert.IsType<BarItem>(pane.CurveList[0]);
                LineItem line = Assert.IsType<LineItem>(pane.CurveList[1]);
                Assert.Equal(2, pane.CurveList.Count);
                Assert.Equal("日本語", bar.Label.Text);
                Assert.Equal("lineTitle2", line.Label.Text);
                Assert.Equal(36, line.Points.Count);
                // Compared to six decimal places, since the expected value is a double.
                Assert.Equal(4.5, line.Points[0].Y, 6);
                Assert.Equal(Color.Brown, line.Line.Color);
                Assert.Equal(AxisType.Date, pane.XAxis.Type);
                Assert.Equal(30, pane.YAxis.Scale.Max);
                // Two bands are expected in this order, placed at Y 30 and 20 in axis scale
                // coordinates.
                BoxObj[] bands = pane.GraphObjList.OfType<BoxObj>().ToArray();
                Assert.Equal(new[] { 30.0, 20.0 }, bands.Select(b => b.Location.Y));
                Assert.Equal(new[] { Color.FromArgb(225, 245, 225), Color.Aqua }, bands.Select(b => b.Fill.Color));
                Assert.All(bands, b => Assert.Equal(CoordType.AxisXYScale, b.Location.CoordinateFrame));
            }
        }
    }
}
