using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using ZedGraph.Legends;

namespace ZedGraph
{
    /// <summary>
    /// The customised core's LineItem members that 5.2.1 lacks; their state lives beside each item.
    /// </summary>
    public static class LineItemMembers
    {
        private class State
        {
            public bool IsAchieve;
            public FieldValues DataSource;
            public LegendObj Legend;
        }

        private static readonly ConditionalWeakTable<LineItem, State> _state = new ConditionalWeakTable<LineItem, State>();

        extension(LineItem line)
        {
            /// <summary>
            /// True for a curve of achieved data, false for one of explaining data.
            /// </summary>
            public bool IsAchieve
            {
                get { return _state.GetOrCreateValue(line).IsAchieve; }
                set { _state.GetOrCreateValue(line).IsAchieve = value; }
            }

            /// <summary>
            /// The record the curve was made from.
            /// </summary>
            public FieldValues DataSource
            {
                get { return _state.GetOrCreateValue(line).DataSource; }
                set { _state.GetOrCreateValue(line).DataSource = value; }
            }

            /// <summary>
            /// The legend of a region (a closed line), given to the points that fall in it.
            /// </summary>
            public LegendObj Legend
            {
                get { return _state.GetOrCreateValue(line).Legend; }
                set { _state.GetOrCreateValue(line).Legend = value; }
            }
        }

        #region Mouse tools
        private sealed class LabelState
        {
            public PointD FontLocation;
            public System.Drawing.RectangleF TmpFontBound;
        }

        private static readonly ConditionalWeakTable<LineItem, LabelState> _labelState = new ConditionalWeakTable<LineItem, LabelState>();

        extension(LineItem line)
        {
            /// <summary>
            /// Where the curve's label sits, in the pane's scale values; the label tool moves it.
            /// </summary>
            public PointD FontLocation
            {
                get { return _labelState.TryGetValue(line, out LabelState s) ? s.FontLocation : default(PointD); }
                set { _labelState.GetOrCreateValue(line).FontLocation = value; }
            }

            /// <summary>
            /// The pixel box the label was last drawn in.
            /// </summary>
            public System.Drawing.RectangleF _tmpFontBound
            {
                get { return _labelState.TryGetValue(line, out LabelState s) ? s.TmpFontBound : default(System.Drawing.RectangleF); }
                set { _labelState.GetOrCreateValue(line).TmpFontBound = value; }
            }

            /// <summary>The curve's label has been placed (<see cref="FontLocation"/> set).</summary>
            internal bool IsLabelPlaced
            {
                get { return _labelState.TryGetValue(line, out _); }
            }

            /// <summary>
            /// Draws a placed label: the curve's label text with its top left at
            /// <see cref="FontLocation"/> (in the legend's font where the label has none), and keeps
            /// the box it took in <see cref="_tmpFontBound"/>.
            /// </summary>
            internal void DrawLabel(System.Drawing.Graphics g, GraphPane pane, float scaleFactor)
            {
                if (!_labelState.TryGetValue(line, out LabelState s))
                    return;
                FontSpec font = line.Label.FontSpec ?? pane.Legend.FontSpec;
                System.Drawing.PointF pt = pane.GeneralTransform(s.FontLocation.X, s.FontLocation.Y, CoordType.AxisXYScale);
                font.Draw(g, pane, line.Label.Text, pt.X, pt.Y, AlignH.Left, AlignV.Top, scaleFactor);
                s.TmpFontBound = new System.Drawing.RectangleF(pt, font.MeasureString(g, line.Label.Text, scaleFactor));
            }

            /// <summary>
            /// Draws a closed line (<see cref="StepType.Closed"/>): the outline through its points back
            /// to the first (a closed curve with the line's tension when smooth, else a polygon),
            /// filled inside with the line's fill and stroked with its pen, and its region label in
            /// the middle. Under three points there is no outline.
            /// </summary>
            internal void DrawClosed(Graphics g, GraphPane pane, float scaleFactor)
            {
                Scale xScale = line.GetXAxis(pane).Scale, yScale = line.GetYAxis(pane).Scale;
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < line.Points.Count; i++)
                    if (!line.Points[i].IsInvalid)
                        points.Add(new PointF(xScale.Transform(line.IsOverrideOrdinal, i, line.Points[i].X),
                            yScale.Transform(line.IsOverrideOrdinal, i, line.Points[i].Y)));
                if (points.Count < 3)
                    return;
                using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
                {
                    if (line.Line.IsSmooth)
                        path.AddClosedCurve(points.ToArray(), line.Line.SmoothTension);
                    else
                        path.AddPolygon(points.ToArray());
                    RectangleF bounds = path.GetBounds();
                    if (line.Line.Fill.IsVisible)
                        using (Brush brush = line.Line.Fill.MakeBrush(bounds))
                            g.FillPath(brush, path);
                    using (Pen pen = line.Line.GetPen(pane, scaleFactor))
                        g.DrawPath(pen, path);
                    if (line.Line.Label != null)
                    {
                        line.Line.Label.Location = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                        line.Line.Label.Draw(g, pane, scaleFactor);
                    }
                }
            }
        }
        #endregion
    }
}
