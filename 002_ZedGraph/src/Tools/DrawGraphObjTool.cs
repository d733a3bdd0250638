/*
 * Mouse tool that selects, moves, rotates, resizes and creates graph objects on a pane.
 * OnMouseDown stores the control and pane and hit-tests in a fixed order: the current selection,
 * then the pane's legend lists object, then the GraphObjList. The result goes into _actionType.
 * OnMouseMove dispatches on that value to the rubber-band frame, MoveItem, ChangeAngle or the
 * virtual ChangeSize. OnEndAction turns a large enough drag into data coordinates for the virtual
 * ApplyItem. SetSelectedObject can swap the control's tool for one matching the hit object and
 * replays the press on it. OnMouseMove and OnEndAction use _control and _pane, so OnMouseDown must
 * run first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZedGraph.Tools {
    /// <summary>
    /// 绘制节点类图像的工具
    /// </summary>
    public class DrawGraphObjTool : GraphTool {

        /// <summary>
        /// 选中的节点图像
        /// </summary>
        protected GraphObj _selectedObj;

        /// <summary>
        /// 当前操作类型
        /// </summary>
        protected ActionType _actionType;

        /// <summary>
        /// 尺寸缩放时，横坐标位置
        /// </summary>
        protected double _xLen;

        /// <summary>
        /// 尺寸缩放时，纵坐标位置
        /// </summary>
        protected double _yLen;

        /// <summary>
        /// 是否可以添加新项
        /// </summary>
        protected bool _canAddNew;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control"></param>
        public DrawGraphObjTool( ZedGraphControl control )
            : base( control ) {
            // No action is in progress until a press is hit-tested. While _canAddNew is true,
            // OnEndAction may create an item and leaves ending the action to IsOver; otherwise
            // every release simply ends it.
            _actionType = ActionType.None;
            _canAddNew = true;
        }

        /// <summary>
        /// 设置选择的节点
        /// </summary>
        /// <param name="control"></param>
        /// <param name="obj"></param>
        public void SetSelectedObject( ZedGraphControl control, GraphObj obj ) {
            // Only the first matching type test below can swap the tool, and each test is skipped
            // when this tool is already of that kind, so a matching tool keeps handling the object
            // itself.
            bool isChanged = false;

            if (obj is TextObj && !(this is DrawTextTool)) {
                control.Tool = new DrawTextTool( control );
                isChanged = true;
            } else if (obj is LineObj && !(obj is ArrowObj) && !(this is DrawLineTool)) {
                control.Tool = new DrawLineTool( control );
                isChanged = true;
            } else if (obj is PolyObj && !(this is DrawPolyTool)) {
                control.Tool = new DrawPolyTool( control );
                isChanged = true;
            } else if (obj is ArrowObj && !(this is DrawArrowTool)) {
                control.Tool = new DrawArrowTool( control );
                isChanged = true;
            } else if (obj is EllipseObj && !(this is DrawEllipseTool)) {
                control.Tool = new DrawEllipseTool( control );
                isChanged = true;
            } else if (obj is LegendListsObj && !(this is DrawLegendListsTool)) {
                control.Tool = new DrawLegendListsTool( control );
                isChanged = true;
            } else if (obj is BoxObj && !(obj is PolyObj || obj is EllipseObj) && !(this is DrawBoxTool)) {
                control.Tool = new DrawBoxTool( control );
                isChanged = true;
            }
            // The new tool receives a synthetic left-button press at the original press point,
            // with this tool's control and pane, so it runs its own hit test and takes up the
            // drag; this instance still records obj below.
            if (isChanged)
                control.Tool.OnMouseDown( null, _control, _pane, new System.Windows.Forms.MouseEventArgs( MouseButtons.Left, 1, _mouseStart.X, _mouseStart.Y, 0 ) );
            _selectedObj = obj;
            // Both the object's flag and the control's Selection are updated here; OnMouseDown on
            // a miss, Dispose and OnDeactive clear the flag again.
            _selectedObj.IsSelected = true;
            _control.Selection.Select( _control.MasterPane, obj );
        }

        /// <summary>
        /// 鼠标按下事件处理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="control"></param>
        /// <param name="pane"></param>
        /// <param name="e"></param>
        public override void OnMouseDown( object sender, ZedGraphControl control, GraphPane pane, MouseEventArgs e ) {
            // Stored before the early return, so later moves and the release always use the
            // control and pane of the latest press.
            _control = control;
            _pane = pane;

            // A press during an unfinished action, for example when an override of IsOver kept it
            // open, leaves that action and its start point untouched.
            if (_actionType != ActionType.None)
                return;

            _mouseStart = _mouseRecent = new Point( e.X, e.Y );
            float scaleFactor = 1;

            // The Graphics from CreateGraphics is only needed for hit testing and is disposed when
            // the block ends; scaleFactor stays 1 for every test.
            using (Graphics g = control.CreateGraphics()) {
                if (_selectedObj != null) {
                    // The current selection is tested first, so pressing its body, a resize handle
                    // or its angle handle keeps it and returns at once with its location saved.
                    _actionType = _selectedObj.HitTest( _mouseStart, _pane, g, scaleFactor );
                    if (_actionType != ActionType.None) {
                        _xLen = _selectedObj.Location.X;
                        _yLen = _selectedObj.Location.Y;
                        return;
                    } else {
                        // A miss drops the selection and clears both kinds of selection in the
                        // control before any other object is tested.
                        _selectedObj.IsSelected = false;
                        _selectedObj = null;
                        //取消所有选中
                        _control.Selection.ClearSelection( _control.MasterPane, true );
                        _control.Selection.ClearSelection( _control.MasterPane, false );
                    }
                }

                if (_selectedObj == null) {
                    // The legend lists object is tested before the general object list, so it wins
                    // where the two overlap.
                    if (pane.LegendObjects != null) {
                        _actionType = pane.LegendObjects.HitTest( _mouseStart, pane, g, scaleFactor );
                        if (_actionType != ActionType.None) {
                            SetSelectedObject( control, pane.LegendObjects );
                        }
                    }
                }
                if (_selectedObj == null) {
                    int i;
                    // HitTestPoint returns the action for the hit object and its index in i, which
                    // picks the object to select.
                    _actionType = pane.GraphObjList.HitTestPoint( _mouseStart, pane, g, scaleFactor, out i );
                    if (_actionType != ActionType.None) {
                        SetSelectedObject( control, pane.GraphObjList[ i ] );
                    }
                }
            }

            // Nothing was hit, so the press starts a New drag that DrawRubble shows as a frame and
            // OnEndAction may turn into an item.
            if (_selectedObj == null) {
                _actionType = ActionType.New;
                _control.Selection.ClearSelection( _control.MasterPane, true );
                _control.Selection.ClearSelection( _control.MasterPane, false );
            } else {
                _xLen = _selectedObj.Location.X;
                _yLen = _selectedObj.Location.Y;
                _control.Selection.Select( _control.MasterPane, _selectedObj );
            }
        }


        /// <summary>
        /// 鼠标移动事件处理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="control"></param>
        /// <param name="pane"></param>
        /// <param name="e"></param>
        public override void OnMouseMove( object sender, ZedGraphControl control, GraphPane pane, MouseEventArgs e ) {
            // Moves are dispatched on the action chosen at the press; None ignores them.
            switch (_actionType) {
                case ActionType.New:
                    DrawRubble( new Point( e.X, e.Y ) );  //为了低速拖动情况下也可以画框
                    break;
                case ActionType.Body:
                    MoveItem( new Point( e.X, e.Y ) );
                    break;
                case ActionType.Angle:
                    ChangeAngle( new Point( e.X, e.Y ) );
                    break;
                case ActionType.None:
                    break;
                default://  改变尺寸
                    // Both points are clamped to the chart rectangle and turned into data values.
                    // _mouseStart stays at the press point, so ChangeSize always gets the whole
                    // displacement since the press, unlike MoveItem, which works step by step.
                    if (_pane != null) {
                        _mouseRecent = new Point( e.X, e.Y );
                        PointF startPoint = _control.BoundPointToRect( _mouseStart, _pane.Chart.Rect ); ;
                        PointF endPoint = _control.BoundPointToRect( _mouseRecent, _pane.Chart.Rect ); ;
                        double startXValue, startYValue;
                        _pane.ReverseTransform( startPoint, out startXValue, out startYValue );
                        double endXValue, endYValue;
                        _pane.ReverseTransform( endPoint, out endXValue, out endYValue );
                        ChangeSize( startXValue, startYValue, endXValue, endYValue, _actionType );
                    }
                    break;
            }
        }

        /// <summary>
        /// 鼠标抬起事件处理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnEndAction( object sender, MouseEventArgs e ) {
            // With adding disabled, the release only ends the action and repaints.
            if (_canAddNew) {
                if (_pane != null) {
                    _mouseRecent = new Point( e.X, e.Y );

                    PointF startPoint = _control.BoundPointToRect( _mouseStart, _pane.Chart.Rect ); ;
                    PointF endPoint = _control.BoundPointToRect( _mouseRecent, _pane.Chart.Rect ); ;
                    // Both clamped deltas must exceed 5 pixels: a drag from (100,100) to (140,103)
                    // has a vertical delta of 3 and creates nothing. Only distance is tested here,
                    // not _actionType.
                    if (Math.Abs( endPoint.X - startPoint.X ) > 5f && Math.Abs( endPoint.Y - startPoint.Y ) > 5f) {
                        double startXValue, startYValue;
                        _pane.ReverseTransform( startPoint, out startXValue, out startYValue );
                        double endXValue, endYValue;
                        _pane.ReverseTransform( endPoint, out endXValue, out endYValue );

                        ApplyItem( startXValue, startYValue, endXValue, endYValue );
                    }
                }

                // The default IsOver ends the action on every release. An override returning false
                // keeps it, and OnMouseDown then ignores new presses.
                if (IsOver( e ))
                    _actionType = ActionType.None;
            } else {
                _actionType = ActionType.None;
            }

            // Repainting removes the reversible frame and shows any change to the objects.
            _control.Invalidate();
        }

        /// <summary>
        /// 改变图形尺寸
        /// </summary>
        /// <param name="startXValue"></param>
        /// <param name="startYValue"></param>
        /// <param name="endXValue"></param>
        /// <param name="endYValue"></param>
        /// <param name="type"></param>
        public virtual void ChangeSize( double startXValue, double startYValue, double endXValue, double endYValue, ActionType type ) { }


        /// <summary>
        /// 新添加的图形
        /// </summary>
        public virtual void ApplyItem( double startXValue, double startYValue, double endXValue, double endYValue ) { }

        /// <summary>
        /// 结束新添加的图形
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public virtual bool IsOver( MouseEventArgs e ) {
            return true;
        }

        /// <summary>
        /// 改变点的角度
        /// </summary>
        /// <param name="ptMouse"></param>
        /// <returns></returns>
        protected virtual double ChangeAngle( Point ptMouse ) {
            // Gives the direction from the object's Location to the mouse, in data units, as
            // degrees. Atan yields -90 to 90, and adding 180 for a negative deltaX covers the left
            // half: a delta of (-1, 1) gives -45 + 180 = 135. When either delta is zero the result
            // is 0, so straight up and straight left also give 0. The object itself is not
            // changed.
            if (_selectedObj != null) {
                _mouseRecent = ptMouse;
                double mouseEndXValue, mouseEndYValue;
                _pane.ReverseTransform( ptMouse, out mouseEndXValue, out mouseEndYValue );
                double deltaY = mouseEndYValue - _selectedObj.Location.Y;
                double deltaX = mouseEndXValue - _selectedObj.Location.X;
                double angle = 0;
                if (deltaY != 0 && deltaX != 0) {
                    angle = Math.Atan( deltaY / deltaX ) * 180 / Math.PI;
                    if (deltaX < 0) {
                        angle = 180 + angle;
                    }
                    return angle;
                }
            }
            return 0;
        }

        /// <summary>
        /// 移动项
        /// </summary>
        /// <param name="ptMouse"></param>
        protected virtual void MoveItem( Point ptMouse ) {
            // Shifts Location by the mouse movement since the last call, measured in each scale's
            // linearized space so log axes move by the same screen distance as linear ones. On
            // linear axes, a location X of 5 with the mouse going from X 10 to 12 becomes 7.
            // mouseEndXValue and mouseEndYValue hold the previous mouse position.
            if (_selectedObj != null) {
                _mouseRecent = ptMouse;
                double x, y;
                _pane.ReverseTransform( _mouseRecent, out x, out y );
                double mouseEndXValue, mouseEndYValue;
                _pane.ReverseTransform( _mouseStart, out mouseEndXValue, out mouseEndYValue );
                Scale xScale = _pane.XAxis.Scale;
                Scale yScale = _pane.YAxis.Scale;
                _selectedObj.Location.X = xScale.DeLinearize( xScale.Linearize( _selectedObj.Location.X ) + xScale.Linearize( x ) - xScale.Linearize( mouseEndXValue ) );
                _selectedObj.Location.Y = yScale.DeLinearize( yScale.Linearize( _selectedObj.Location.Y ) + yScale.Linearize( y ) - yScale.Linearize( mouseEndYValue ) );
                // Advancing the start point makes each call add only the new step, not the whole
                // drag again.
                _mouseStart = _mouseRecent;
                _control.Invalidate();
            }
        }

        /// <summary>
        /// 重绘，变换尺寸动态图形
        /// </summary>
        /// <param name="ptMouse"></param>
        protected override void DrawRubble( Point ptMouse ) {
            // A reversible frame is drawn by inverting pixels, so drawing the old rectangle again
            // erases it before the new one appears. The new corner is clamped to the chart
            // rectangle first.
            if (_actionType == ActionType.New) {
                Rectangle tmpRect = _control.CalcScreenRect( _mouseStart, _mouseRecent );
                ControlPaint.DrawReversibleFrame( tmpRect, _control.BackColor, FrameStyle.Dashed );
                _mouseRecent = Point.Round( _control.BoundPointToRect( ptMouse, _pane.Chart.Rect ) );
                tmpRect = _control.CalcScreenRect( _mouseStart, _mouseRecent );
                ControlPaint.DrawReversibleFrame( tmpRect, _control.BackColor, FrameStyle.Dashed );
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            // The selected flag is cleared on disposal, as in OnDeactive, while _selectedObj
            // itself is kept.
            if (_selectedObj != null) {
                _selectedObj.IsSelected = false;
            }
        }

        /// <summary>
        /// 当工具激活时，开启反应
        /// </summary>
        /// <returns></returns>
        protected override bool OnActive() {
            // Activation, like OnAction below, is accepted unconditionally.
            return true;
        }

        /// <summary>
        /// 按下鼠标开启反应时的功能处理
        /// </summary>
        /// <returns></returns>
        protected override bool OnAction() {
            return true;
        }

        /// <summary>
        /// 当工具失效时
        /// </summary>
        /// <returns></returns>
        protected override bool OnDeactive( object sender, Point ptMouse ) {
            // Only the object's flag is cleared; _selectedObj stays set.
            if (_selectedObj != null)
                _selectedObj.IsSelected = false;
            return true;
        }
    }
}
