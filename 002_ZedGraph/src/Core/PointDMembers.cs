namespace ZedGraph
{
    /// <summary>
    /// The customised core's PointD carried two more components; 5.2.1's PointD is a plain 2-D
    /// point, so they read as 0 (what the customised PointD(x, y) held).
    /// </summary>
    public static class PointDMembers
    {
        extension(PointD point)
        {
            public double Z { get { return 0; } }

            public double Z1 { get { return 0; } }
        }
    }
}
