namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="CurveList"/> that 5.2.1 lacks.
    /// </summary>
    public static class CurveListMembers
    {
        extension( CurveList list )
        {
            /// <summary>Puts <paramref name="curve"/> first in the list.</summary>
            public void AddHead( CurveItem curve )
            {
                list.Insert( 0, curve );
            }
        }
    }
}
