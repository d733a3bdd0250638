/*
 * Lets the user draw a straight LineObj on a pane by dragging, then move either end. During the
 * drag, DrawRubble shows an inverted rubber-band line, and on release ApplyItem adds the line to
 * the pane and selects it. ChangeSize then edits the selected line's Location, where X,Y is the
 * start and X+Width, Y+Height is the end.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph.Tools
{
    public class DrawLineTool : DrawGraphObjTool
    {
        public DrawLineTool(ZedGraphControl control)
            : base(control)
        {}

        public override void ChangeSize(double startXValue, double startYValue, double endXValue, double endYValue, ActionType type)
        {
            // The cast is unchecked, so the selected object must be a LineObj. Other action types
            // change nothing but still repaint.
            if (_selectedObj != null)
            {
                LineObj obj = (LineObj)_selectedObj;
                switch (type)
                {
                    case ActionType.ModifyRightBottom:
                        {
                            // Puts the end point at the mouse value and leaves the start point
                            // where it is.
                            obj.Location.Width = endXValue - obj.Location.X;
                            obj.Location.Height = endYValue - obj.Location.Y;
                        }
                        break;
                    case ActionType.ModifyLeftTop:
                        {
                            // Grows the size by the distance the start moves, so the end stays
                            // fixed: with X=2 and Width=3 the line ends at 5; dragging to 1 gives
                            // Width=4 and X=1, still ending at 5.
                            obj.Location.Width += obj.Location.X - endXValue;
                            obj.Location.Height += obj.Location.Y - endYValue;
                            obj.Location.X = endXValue;
                            obj.Location.Y = endYValue;
                        }
                        break;
                }
                _control.Invalidate();
            }
        }

        protected override void DrawRubble(Point ptMouse)
        {
            if (_actionType == ActionType.New)
            {
                Point ptStart = _control.PointToScreen(_mouseStart);
                Point ptEnd = _control.PointToScreen(_mouseRecent);
                // Reversible lines invert pixels, so drawing the previous line again erases it
                // before the new one is drawn. Both calls need screen coordinates, and the mouse
                // point is clamped to the chart rectangle.
                ControlPaint.DrawReversibleLine(ptStart, ptEnd, _control.BackColor);
                _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));
                ptStart = _control.PointToScreen(_mouseStart);
                ptEnd = _control.PointToScreen(_mouseRecent);
                ControlPaint.DrawReversibleLine(ptStart, ptEnd, _control.BackColor);
            }
        }
 
        public override void ApplyItem(double startXValue, double startYValue, double endXValue, double endYValue)
        {
            LineObj lineObj;

            switch (_actionType)
            {
                case ActionType.New:
                    // A click without movement creates no line.
                    if (startXValue != endXValue || startYValue != endYValue)
                    {
                        lineObj = new LineObj(startXValue, startYValue, endXValue, endYValue);
                        lineObj.ZOrder = ZOrder.D_BehindAxis;
                        _pane.GraphObjList.Add(lineObj);
                        _selectedObj = lineObj;
                        _selectedObj.IsSelected = true;
                        _control.Selection.Select(_control.MasterPane, lineObj);
                    }
                    break;
            }
        }
    }


}
