namespace ZedGraph
{
    /// <summary>
    /// The step type of the customised core that 5.2.1 lacks.
    /// </summary>
    public static class StepTypeMembers
    {
        extension( StepType )
        {
            /// <summary>
            /// A region outline: a line whose last point joins its first; the pane's drawing
            /// (GraphPaneMembers) draws it closed in place of the packaged Line.
            /// </summary>
            public static StepType Closed
            {
                get { return (StepType)5; }
            }
        }
    }
}
