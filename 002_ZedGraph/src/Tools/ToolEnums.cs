namespace ZedGraph.Tools
{
    /// <summary>
    /// Where a point lies against the closing segment of a curve (last point a, first point b),
    /// as MathCalculate.DistanceLine's pos gives it: 1 beyond a, 2 beside the segment, 3 beyond b.
    /// </summary>
    public enum RegionEdge
    {
        CenterRight = 1,
        CenterLeft = 2,
        LeftCenter = 3
    }

    /// <summary>
    /// Where <see cref="DragPointTool"/> inserts a point against its nearest segment (a, b), from
    /// MathCalculate.DistanceLine's pos: before a, between a and b, after b; or at the end.
    /// </summary>
    public enum InsertIndex
    {
        AddPoint = 0,
        InsertBefore = 1,
        DirectLater = 2,
        DirectNext = 3
    }
}
