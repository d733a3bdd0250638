/*
 * Moves and resizes a selected LegendListsObj by editing its Rect with mouse deltas in pixels,
 * unlike the box tool's axis values. ChangeSize ignores its value arguments and works from
 * _mouseStart and _mouseRecent. ApplyItem does nothing for New, so this tool creates no objects.
 */
using System.Windows.Forms;
using System.Drawing;


namespace ZedGraph.Tools
{
    public class DrawLegendListsTool : DrawGraphObjTool
    {
        public DrawLegendListsTool(ZedGraphControl control)
            : base(control)
        {
        }
        /// <summary>
        /// 移动物体，但是物体必须被选中.
        /// </summary>
        /// <param name="ptMouse">鼠标点.</param>
        protected override void MoveItem(Point ptMouse)
        {
            if (_selectedObj != null)
            {
                LegendListsObj liObject = (LegendListsObj)_selectedObj;      
                RectangleF rect = liObject.Rect;
                _mouseRecent = ptMouse;
                // Rect is a struct copy, so it is offset and assigned back. Resetting _mouseStart
                // makes each call apply only the step since the last: mouse from (100,50) to
                // (104,48) moves by (4,-2).
                rect.Offset(_mouseRecent.X - _mouseStart.X, _mouseRecent.Y - _mouseStart.Y);
                liObject.Rect = rect;
                _mouseStart = ptMouse;
                _control.Invalidate();
            }
        }

        public override void ChangeSize(double startXValue, double startYValue, 
            double endXValue, double endYValue, ActionType type)
        {
            if (_selectedObj != null)
            {
                LegendListsObj selObj = (LegendListsObj)_selectedObj;

                RectangleF rect = selObj.Rect;
                switch (type)
                {
                    // Left and top handles put that edge at the current mouse point and grow the
                    // size by the distance moved; right and bottom handles change only the size.
                    // Example: width 80, mouse from x 100 to 90 on a left handle gives left 90,
                    // width 90.
                    case ActionType.ModifyLeftTop:                        
                        selObj.Rect = new RectangleF(_mouseRecent.X, _mouseRecent.Y,
                            _mouseStart.X - _mouseRecent.X + rect.Width, _mouseStart.Y - _mouseRecent.Y + rect.Height);
                        break;
                    case ActionType.ModifyCenterTop:
                        selObj.Rect = new RectangleF(rect.Left, _mouseRecent.Y,
                             rect.Width, _mouseStart.Y - _mouseRecent.Y + rect.Height);
                        break;
                    case ActionType.ModifyRightTop:
                        selObj.Rect = new RectangleF(rect.Left, _mouseRecent.Y, 
                            _mouseRecent.X - _mouseStart.X + rect.Width, _mouseStart.Y - _mouseRecent.Y + rect.Height);
                        break;
                    case ActionType.ModifyLeftCenter:
                        selObj.Rect = new RectangleF(_mouseRecent.X, rect.Top, 
                            _mouseStart.X - _mouseRecent.X + rect.Width, rect.Height);
                        break;
                    case ActionType.ModifyRightCenter:
                        selObj.Rect = new RectangleF(rect.Left, rect.Top, 
                            _mouseRecent.X - _mouseStart.X + rect.Width, rect.Height);
                        break;
                    case ActionType.ModifyLeftBottom:
                        selObj.Rect = new RectangleF(_mouseRecent.X, rect.Top, 
                            _mouseStart.X - _mouseRecent.X + rect.Width, _mouseRecent.Y - _mouseStart.Y + rect.Height);
                        break;
                    case ActionType.ModifyCenterBottom:
                        selObj.Rect = new RectangleF(rect.Left, rect.Top, rect.Width, 
                            _mouseRecent.Y - _mouseStart.Y + rect.Height);
                        break;
                    case ActionType.ModifyRightBottom:
                        selObj.Rect = new RectangleF(rect.Left, rect.Top,
                             _mouseRecent.X - _mouseStart.X + rect.Width, _mouseRecent.Y - _mouseStart.Y + rect.Height);
                        break;
                }
                _control.Invalidate();
            }
            // Updated even with nothing selected, so the next step measures from the latest point.
            _mouseStart = _mouseRecent;
        }

        public override void ApplyItem(double startXValue, double startYValue, double endXValue, double endYValue)
        {
            switch (_actionType)
            {
                case ActionType.New:
                    break;
            }
           
        }
    }
}
