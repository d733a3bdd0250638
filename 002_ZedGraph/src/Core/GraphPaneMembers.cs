using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="GraphPane"/> that the packaged 5.2.1 lacks.
    /// </summary>
    public static class GraphPaneMembers
    {
        #region Tool box and properties window
        private static readonly ConditionalWeakTable<GraphPane, object> _selectedPanes = new ConditionalWeakTable<GraphPane, object>();

        extension(GraphPane pane)
        {
            /// <summary>The pane is the control's current pane (<see cref="ZedGraphControl.CurrentGraphPane"/>).</summary>
            public bool IsSelected
            {
                get => _selectedPanes.TryGetValue(pane, out _);
                set
                {
                    _selectedPanes.Remove(pane);
                    if (value) _selectedPanes.Add(pane, null);
                }
            }
        }
        #endregion

        #region Library core
        private class State
        {
            public GraphPaneType PaneType = GraphPaneType.Coord;
            public PointList Explaining = new PointList();
            public PointList Achieve = new PointList();
            public PointList NearWell = new PointList();
        }

        private static readonly ConditionalWeakTable<GraphPane, State> _state = new ConditionalWeakTable<GraphPane, State>();

        /// <summary>A pane's state comes with its drawing, so its point lists are drawn.</summary>
        private static State NewState(GraphPane pane)
        {
            JoinDrawing(pane);
            return new State();
        }

        /// <summary>Puts the pane's <see cref="PaneDrawing"/> in its GraphObjList, once.</summary>
        internal static void JoinDrawing(GraphPane pane)
        {
            if (!pane.GraphObjList.Exists(o => o is PaneDrawing))
                pane.GraphObjList.Add(new PaneDrawing());
        }

        /// <summary>
        /// Draws what the customised pane drew and the packaged one does not: behind the curves its
        /// closed lines (<see cref="StepType.Closed"/>); in front of them the point lists with their
        /// labels, and the placed labels of the line items. It sits in the pane's GraphObjList with
        /// no box (a NaN location), so the tools never hit it, and draws in two passes of the pane's
        /// draw by moving itself from <see cref="ZOrder.E_BehindCurves"/> to
        /// <see cref="ZOrder.D_BehindAxis"/> and back.
        /// </summary>
        [Serializable]
        private sealed class PaneDrawing : GraphObj, ICloneable
        {
            /// <summary>The lines of the closed lines drawn, hidden from the packaged curve drawing.</summary>
            [NonSerialized]
            private List<Line> _hidden;

            public PaneDrawing() : base(double.NaN, double.NaN)
            {
                ZOrder = ZOrder.E_BehindCurves;
                IsClippedToChartRect = true;
            }

            private PaneDrawing(SerializationInfo info, StreamingContext context) : base(info, context) { }

            object ICloneable.Clone() { return new PaneDrawing(); }

            public override bool PointInBox(PointF pt, PaneBase pane, Graphics g, float scaleFactor) { return false; }

            public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor, out string shape, out string coords)
            {
                shape = coords = string.Empty;
            }

            public override void Draw(Graphics g, PaneBase pane, float scaleFactor)
            {
                GraphPane graphPane = (GraphPane)pane;
                if (ZOrder == ZOrder.E_BehindCurves)
                {
                    _hidden = new List<Line>();
                    for (int i = graphPane.CurveList.Count - 1; i >= 0; i--)
                    {
                        if (graphPane.CurveList[i] is LineItem line && line.IsVisible && line.Line.IsVisible
                            && line.Line.StepType == StepType.Closed)
                        {
                            line.DrawClosed(g, graphPane, scaleFactor);
                            line.Line.IsVisible = false;
                            _hidden.Add(line.Line);
                        }
                    }
                    ZOrder = ZOrder.D_BehindAxis;
                    return;
                }
                if (_hidden != null)
                    _hidden.ForEach(line => line.IsVisible = true);
                ZOrder = ZOrder.E_BehindCurves;
                foreach (PointList list in new[] { graphPane.PointList, graphPane.GetDataList(ExplainedDataType.Achieve), graphPane.NearWellPointList })
                {
                    list.Draw(g, graphPane, scaleFactor);
                    list.DrawFont(g, graphPane, scaleFactor);
                }
                foreach (CurveItem curve in graphPane.CurveList)
                    if (curve is LineItem line && line.IsVisible)
                        line.DrawLabel(g, graphPane, scaleFactor);
            }
        }

        extension(GraphPane pane)
        {
            /// <summary>
            /// The kind of chart the pane shows: a coordinate chart (the default), a triangle or a
            /// square diagram, or a star chart.
            /// </summary>
            public GraphPaneType PaneType
            {
                get { return _state.GetValue(pane, NewState).PaneType; }
                set { _state.GetValue(pane, NewState).PaneType = value; }
            }

            /// <summary>
            /// The near-well points of the pane.
            /// </summary>
            public PointList NearWellPointList
            {
                get { return _state.GetValue(pane, NewState).NearWell; }
            }

            /// <summary>
            /// The pane's points of the given kind: the explaining points or the achieved ones.
            /// </summary>
            public PointList GetDataList(ExplainedDataType dataType)
            {
                State state = _state.GetValue(pane, NewState);
                return dataType == ExplainedDataType.Achieve ? state.Achieve : state.Explaining;
            }
        }
        #endregion

        #region Mouse tools
        private sealed class ToolState
        {
            public ZedGraphControl ZedControl;
            public LegendListsObj LegendObjects;
            public bool IsCurveGraph;
            public ExplainType ExplainType = ExplainType.Layer;
            public Legends.LegendLists LegendLists = new Legends.LegendLists();
        }

        private static readonly ConditionalWeakTable<GraphPane, ToolState> _toolState = new ConditionalWeakTable<GraphPane, ToolState>();

        extension( GraphPane pane )
        {
            /// <summary>The control showing the pane (set by the control when it draws the pane or hands it a mouse event).</summary>
            public ZedGraphControl ZedControl
            {
                get { return _toolState.TryGetValue( pane, out ToolState s ) ? s.ZedControl : null; }
                set { _toolState.GetOrCreateValue( pane ).ZedControl = value; }
            }

            /// <summary>The pane's legend panel, hit before its other graph objects by the drawing tools.</summary>
            public LegendListsObj LegendObjects
            {
                get { return _toolState.TryGetValue( pane, out ToolState s ) ? s.LegendObjects : null; }
                set { _toolState.GetOrCreateValue( pane ).LegendObjects = value; }
            }

            /// <summary>The pane shows curves (its legend panel lists them) rather than points with legends.</summary>
            public bool IsCurveGraph
            {
                get { return _toolState.TryGetValue( pane, out ToolState s ) && s.IsCurveGraph; }
                set { _toolState.GetOrCreateValue( pane ).IsCurveGraph = value; }
            }

            /// <summary>What the pane's legends explain: layers or points.</summary>
            public ExplainType ExplainType
            {
                get { return _toolState.GetOrCreateValue( pane ).ExplainType; }
                set { _toolState.GetOrCreateValue( pane ).ExplainType = value; }
            }

            /// <summary>The pane's legend lists, which its legend panel shows.</summary>
            public Legends.LegendLists LegendLists
            {
                get { return _toolState.GetOrCreateValue( pane ).LegendLists; }
            }

            /// <summary>The pane's region network (the first <see cref="GraphRegion"/> of its curves), or null.</summary>
            public GraphRegion GetLineRegion()
            {
                foreach ( CurveItem curve in pane.CurveList )
                    if ( curve is GraphRegion region )
                        return region;
                return null;
            }

            /// <summary>
            /// Finds the first curve whose line or points lie under <paramref name="pt"/> (pixels);
            /// with <paramref name="isEditableOnly"/>, only curves whose points can be edited.
            /// </summary>
            public bool FIndNearestCurve( PointF pt, bool isEditableOnly, out CurveItem nearestCurve )
            {
                foreach ( CurveItem curve in pane.CurveList )
                {
                    if ( !curve.IsVisible || ( isEditableOnly && !( curve.Points is IPointListEdit ) ) )
                        continue;
                    CurveItem hitCurve;
                    int index;
                    if ( curve.HitTest( pane, pt ) != HitType.HitNothing
                        || pane.FindNearestPoint( pt, curve, out hitCurve, out index ) )
                    {
                        nearestCurve = curve;
                        return true;
                    }
                }
                nearestCurve = null;
                return false;
            }
        }
        #endregion

        #region Property dialogs
        extension(GraphPane pane)
        {
            /// <summary>
            /// The pane's own points: the explaining points (<see cref="GetDataList"/>).
            /// </summary>
            public PointList PointList
            {
                get { return pane.GetDataList(ExplainedDataType.Explaining); }
            }
        }
        #endregion
    }
}
