namespace ZedGraph.Tools
{
    /// <summary>
    /// Draw tool for EllipseObj items: drawn, sized and turned as the box tool does a box.
    /// </summary>
    public class DrawEllipseTool : DrawBoxTool
    {
        public DrawEllipseTool(ZedGraphControl control)
            : base(control)
        {
        }

        protected override BoxObj NewBox(double x, double y, double width, double height)
        {
            return new EllipseObj(x, y, width, height);
        }
    }
}
