using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="PolyObj"/> that 5.2.1 lacks.
    /// </summary>
    public static class PolyObjMembers
    {
        private sealed class State { public int TmpIndex; }

        private static readonly ConditionalWeakTable<PolyObj, State> _states = new ConditionalWeakTable<PolyObj, State>();

        extension( PolyObj poly )
        {
            /// <summary>The vertex that the last hit test found (the one a drag moves).</summary>
            public int _tmpIndex
            {
                get { return _states.GetOrCreateValue( poly ).TmpIndex; }
                set { _states.GetOrCreateValue( poly ).TmpIndex = value; }
            }
        }
    }
}
