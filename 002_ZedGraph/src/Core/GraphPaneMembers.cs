using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="GraphPane"/> that the packaged 5.2.1 lacks.
    /// </summary>
    public static class GraphPaneMembers
    {
        #region zg-frm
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

        #region zg-core
        private class State
        {
            public GraphPaneType PaneType = GraphPaneType.Coord;
            public PointList Explaining = new PointList();
            public PointList Achieve = new PointList();
            public PointList NearWell = new PointList();
        }

        private static readonly ConditionalWeakTable<GraphPane, State> _state = new ConditionalWeakTable<GraphPane, State>();

        extension(GraphPane pane)
        {
            /// <summary>
            /// The kind of chart the pane shows: a coordinate chart (the default), a triangle or a
            /// square diagram, or a star chart.
            /// </summary>
            public GraphPaneType PaneType
            {
                get { return _state.GetOrCreateValue(pane).PaneType; }
                set { _state.GetOrCreateValue(pane).PaneType = value; }
            }

            /// <summary>
            /// The near-well points of the pane.
            /// </summary>
            public PointList NearWellPointList
            {
                get { return _state.GetOrCreateValue(pane).NearWell; }
            }

            /// <summary>
            /// The pane's points of the given kind: the explaining points or the achieved ones.
            /// </summary>
            public PointList GetDataList(ExplainedDataType dataType)
            {
                State state = _state.GetOrCreateValue(pane);
                return dataType == ExplainedDataType.Achieve ? state.Achieve : state.Explaining;
            }
        }
        #endregion
    }
}
