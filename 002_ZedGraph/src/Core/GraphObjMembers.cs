using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="GraphObj"/> that the packaged class lacks.
    /// </summary>
    public static class GraphObjMembers
    {
        private sealed class State
        {
            public bool IsSelected;
        }

        private static readonly ConditionalWeakTable<GraphObj, State> _states =
            new ConditionalWeakTable<GraphObj, State>();

        extension( GraphObj obj )
        {
            /// <summary>Whether the object is selected (on a pane's <see cref="Selection"/>).</summary>
            public bool IsSelected
            {
                get { return _states.GetOrCreateValue( obj ).IsSelected; }
                set { _states.GetOrCreateValue( obj ).IsSelected = value; }
            }
        }
    }
}
