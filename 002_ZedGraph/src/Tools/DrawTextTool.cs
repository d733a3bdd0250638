namespace ZedGraph.Tools
{
    /// <summary>
    /// Draw tool for TextObj items: a drag adds a text at its start point; a selected text is moved
    /// with the mouse.
    /// </summary>
    public class DrawTextTool : DrawGraphObjTool
    {
        public DrawTextTool(ZedGraphControl control)
            : base(control)
        {
        }

        public override void ApplyItem(double startXValue, double startYValue,
            double endXValue, double endYValue)
        {
            switch (_actionType)
            {
                case ActionType.New:
                    // The text is anchored at its top left, where the drag began.
                    TextObj obj = new TextObj("Text", startXValue, startYValue, CoordType.AxisXYScale, AlignH.Left, AlignV.Top);
                    obj.ZOrder = ZOrder.D_BehindAxis;
                    _pane.GraphObjList.Add(obj);
                    _selectedObj = obj;
                    _selectedObj.IsSelected = true;
                    _control.Selection.Select(_control.MasterPane, obj);
                    break;
            }
        }
    }
}
