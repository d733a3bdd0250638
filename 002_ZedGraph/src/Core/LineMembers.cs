using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="Line"/> that 5.2.1 lacks.
    /// </summary>
    public static class LineMembers
    {
        private static readonly ConditionalWeakTable<Line, RegionLabel> _labels = new ConditionalWeakTable<Line, RegionLabel>();

        extension( Line line )
        {
            /// <summary>The label of a region outline (a closed line).</summary>
            public RegionLabel Label
            {
                get { return _labels.TryGetValue( line, out RegionLabel label ) ? label : null; }
                set
                {
                    _labels.Remove( line );
                    if ( value != null )
                        _labels.Add( line, value );
                }
            }
        }
    }
}
