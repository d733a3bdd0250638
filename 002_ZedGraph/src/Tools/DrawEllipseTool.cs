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

        public override void ApplyItem(double startXValue, double startYValue,
            double endXValue, double endYValue)
        {
            switch (_actionType)
            {
                case ActionType.New:
                    // A click without movement creates no ellipse.
                    if (startXValue != endXValue || startYValue != endYValue)
                    {
                        EllipseObj obj = new EllipseObj(startXValue, startYValue, endXValue - startXValue, endYValue - startYValue);
                        obj.ZOrder = ZOrder.D_BehindAxis;
                        _pane.GraphObjList.Add(obj);
                        _selectedObj = obj;
                        _selectedObj.IsSelected = true;
                        _control.Selection.Select(_control.MasterPane, obj);
                    }
                    break;
            }
        }
    }
}
