using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="BoxObj"/> that 5.2.1 lacks.
    /// </summary>
    public static class BoxObjMembers
    {
        private sealed class State { public float Angle; }

        private static readonly ConditionalWeakTable<BoxObj, State> _states = new ConditionalWeakTable<BoxObj, State>();

        extension( BoxObj box )
        {
            /// <summary>The angle, in degrees, that the box was turned to with the mouse.</summary>
            public float Angle
            {
                get { return _states.TryGetValue( box, out State s ) ? s.Angle : 0f; }
                set { _states.GetOrCreateValue( box ).Angle = value; }
            }
        }
    }
}
