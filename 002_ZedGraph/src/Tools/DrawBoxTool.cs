/*
 * Lets the user draw and reshape BoxObj items on the pane. ApplyItem adds a new box from a drag,
 * and NewBox lets a derived tool supply a different BoxObj. ChangeAngle and ChangeSize update the
 * selected box in axis values and redraw. After each change _mouseStart moves to _mouseRecent, so
 * the next change measures from the latest mouse point.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZedGraph.Tools
{
    public class DrawBoxTool : DrawGraphObjTool
    {
        public DrawBoxTool(ZedGraphControl control)
            : base(control)
        {
        }


        /// <summary>
        /// 改变物体角度.
        /// </summary>
        /// <param name="ptMouse">鼠标点.</param>
        protected override double ChangeAngle(Point ptMouse)
        {
            // The base class computes the angle; this override applies it to the selected box.
            double angle = base.ChangeAngle(ptMouse);

            if (_selectedObj != null)
            {
                BoxObj selObj = (BoxObj)_selectedObj;
                selObj.Angle = (float)angle;
                _control.Invalidate();
            }
            _mouseStart = _mouseRecent;
            return angle;
        }

        /// <summary>
        /// 改变物体大小.
        /// </summary>
        /// <param name="startXValue">修改之前，物体的左边位置.</param>
        /// <param name="startYValue">修改之前，物体的上方位置.</param>
        /// <param name="endXValue">修改之后，物体的左边位置.</param>
        /// <param name="endYValue">修改之后，物体的上方位置.</param>
        /// <param name="type">操作类型.</param>
        public override void ChangeSize(double startXValue, double startYValue,
            double endXValue, double endYValue, ActionType type)
        {
            if (_selectedObj != null)
            {
                BoxObj selObj = (BoxObj)_selectedObj;

                switch (type)
                {
                    case ActionType.ModifyLeftTop:
                        // Left and top handles move that edge to the end value and grow the size
                        // by the distance moved, keeping the opposite edge fixed; the size is
                        // updated first because it needs the old X or Y. Example: X 10, Width 20
                        // (right edge 30), dragged to 5, gives Width 25 and X 5, right edge still
                        // 30. Right and bottom handles set the size as end value minus X or Y.
                        selObj.Location.Width += selObj.Location.X - endXValue;
                        selObj.Location.Height += selObj.Location.Y - endYValue;
                        selObj.Location.X = endXValue;
                        selObj.Location.Y = endYValue;
                        break;
                    case ActionType.ModifyCenterTop:
                        selObj.Location.Height += selObj.Location.Y - endYValue;
                        selObj.Location.Y = endYValue;
                        break;
                    case ActionType.ModifyRightTop:
                        selObj.Location.Width = endXValue - selObj.Location.X;
                        selObj.Location.Height += selObj.Location.Y - endYValue;
                        selObj.Location.Y = endYValue;
                        break;
                    case ActionType.ModifyLeftCenter:
                        selObj.Location.Width += selObj.Location.X - endXValue;
                        selObj.Location.X = endXValue;
                        break;
                    case ActionType.ModifyRightCenter:
                        selObj.Location.Width = endXValue - selObj.Location.X;
                        break;
                    case ActionType.ModifyLeftBottom:
                        selObj.Location.Width += selObj.Location.X - endXValue;
                        selObj.Location.Height = endYValue - selObj.Location.Y;
                        selObj.Location.X = endXValue;
                        break;
                    case ActionType.ModifyCenterBottom:
                        selObj.Location.Height = endYValue - selObj.Location.Y;
                        break;
                    case ActionType.ModifyRightBottom:
                        selObj.Location.Width = endXValue - selObj.Location.X;
                        selObj.Location.Height = endYValue - selObj.Location.Y;
                        break;
                }
                _control.Invalidate();
            }
            _mouseStart = _mouseRecent;
        }

        /// <summary>
        /// 完成物体的创建.
        /// </summary>
        /// <param name="startXValue">鼠标按下时的x坐标.</param>
        /// <param name="startYValue">鼠标按下时的y坐标.</param>
        /// <param name="endXValue">鼠标弹起时的x坐标.</param>
        /// <param name="endYValue">鼠标弹起时的y坐标.</param>
        public override void ApplyItem(double startXValue, double startYValue,
            double endXValue, double endYValue)
        {
            switch (_actionType)
            {
                case ActionType.New:
                    // A click without movement adds nothing; a drag along one axis still adds a
                    // box with zero width or height, and dragging up or left gives a negative
                    // size, e.g. start 10, end 4, width -6.
                    if (startXValue != endXValue || startYValue != endYValue)
                    {
                        BoxObj obj = NewBox(startXValue, startYValue, endXValue - startXValue, endYValue - startYValue);
                        // Places the box behind the axis, then selects it on the tool and in the
                        // control's selection.
                        obj.ZOrder = ZOrder.D_BehindAxis;
                        _pane.GraphObjList.Add(obj);
                        _selectedObj = obj;
                        _selectedObj.IsSelected = true;
                        _control.Selection.Select(_control.MasterPane, obj);
                    }
                    break;
            }            
        }

        /// <summary>
        /// The object that a drag adds: a box here, an ellipse for the ellipse tool.
        /// </summary>
        protected virtual BoxObj NewBox(double x, double y, double width, double height)
        {
            return new BoxObj(x, y, width, height);
        }
    }
}
