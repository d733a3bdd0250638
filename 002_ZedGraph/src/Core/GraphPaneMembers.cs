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
    }
}
