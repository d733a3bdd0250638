using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;
using ZedGraph.Algorithm;

namespace ZedGraph.Tools
{
    /// <summary>
    /// Represent the tool which owns the function of dragging data point.
    /// </summary>
    /// <remarks>
    /// Users change data points on the curve by dragging the mouse after selecting
    /// an expected curve. That is to say, you can also edit the value of data point
    /// provided the curve is selected.
    /// </remarks>
    public class DragPointTool : GraphTool
    {
        #region Class's Internal Variables
        //dragging curve
        private CurveItem _dragCurve;

        //dragging start pointPair
        private PointPair _dragStartPair;

        //start drag at which point
        private int _dragIndex;
        #endregion

        #region Class's Construction Function
        //Construct the current tool
        public DragPointTool(ZedGraphControl control)
            : base(control)
        {
        }
        #endregion

        #region Overridden Implements
        /// <summary>
        /// Actively process the MouseDown event that was sent by the control.
        /// </summary>
        /// <remarks>
        /// If the mouse is on a point of the selected curve, that point enters its 
        /// edit state. If there are more than one record on that point, only the 
        /// nearest data point is taken. Only curves whose points are an editable 
        /// list can be edited. Otherwise the nearest curve becomes the selected one.
        /// </remarks>
        /// <param name="sender">The Control that called this function</param>
        /// <param name="control">
        /// A ZedGraph.ZedGraphControl object representing the active control.
        /// </param>
        /// <param name="pane">
        /// A ZedGraph.GraphPane object representing the active GraphPane.
        /// </param>
        /// <param name="e">Standard MouseEventArgs parameter</param>
        public override void OnMouseDown(object sender, ZedGraphControl control,
            GraphPane pane, MouseEventArgs e)
        {
            Point ptMouse = new Point(e.X, e.Y);
            _pane = pane;
            _control = control;
            if (CanActive(ptMouse))
            {
                _mouseStart = ptMouse;
                _mouseRecent = ptMouse;
                isActive = OnActive();
                if (!isActive)
                {
                    OnDeactive(sender, ptMouse);
                }
                else
                {
                    this.SetCursor(ptMouse);
                }
            }
            else
            {
                CurveItem nearestCurve;
                if (_pane.FIndNearestCurve(new PointF(e.X, e.Y), true, out nearestCurve))
                {
                    nearestCurve.IsEditing = true;
                    // Switching curves clears the editing mark on the old curve, so at most one
                    // curve shows as editing.
                    if (nearestCurve != _dragCurve)
                    {
                        if (_dragCurve != null)
                            _dragCurve.IsEditing = false;
                        _dragCurve = nearestCurve;
                        _control.Refresh();
                    }
                }
                else
                {
                    // A click on empty space drops the selection and turns the tool off.
                    if (_dragCurve != null)
                    {
                        _dragCurve.IsEditing = false;
                        _dragCurve = null;
                        this.IsActive = false;
                        _control.Refresh();
                    }
                }
            }
        }


        /// <summary>
        /// Tool's active action.
        /// </summary>
        /// <remarks>
        /// Be used to check whether current tool can be active.
        /// </remarks>
        /// <returns>true if ready to drag.</returns>
        protected override bool OnActive()
        {
            // _dragIndex is only set by CanActive, so a curve must first be selected and hit
            // before a drag can start.
            return _dragCurve != null && _dragIndex >= 0;
        }

        /// <summary>
        /// Can current tool be activated?
        /// </summary>
        /// <param name="ptMouse">Mouse's current position</param>
        /// <returns>true if the tool can be activated.</returns>
        protected override bool CanActive(Point ptMouse)
        {
            if (_dragCurve != null)
            {
                // FindNearestPoint searches only _dragCurve and may hand back a curve through the
                // out parameter, which then replaces the selected curve; _dragIndex is set as
                // well, and OnActive relies on it.
                if (_pane.FindNearestPoint(ptMouse, _dragCurve,
                    out _dragCurve, out _dragIndex))
                {
                    // A point on a read-only list can still be hit, but the tool is not activated
                    // for it.
                    if (_dragCurve.Points is IPointListEdit)
                    {
                        // The pair is read at mouse down so every later move works from this start
                        // value.
                        _dragStartPair = _dragCurve.Points[_dragIndex];
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Processed the MouseUp event sent by the control
        /// </summary>
        /// <param name="sender">The Control that called this function</param>
        /// <param name="e">Standard MouseEventArgs parameter</param>
        /// <remarks>
        /// A double click on a data point of the selected curve deletes that point;
        /// the curve is removed when fewer than three points are left. A double 
        /// click elsewhere inserts a new point at the clicked coordinates into a 
        /// line curve, next to its nearest segment. Any other MouseUp is handled 
        /// by the base tool.
        /// </remarks>
        public override void OnEndAction(object sender, MouseEventArgs e)
        {
            // GraphRegion curves skip both delete and insert; a double click on them goes to the
            // base handler.
            if (e.Clicks > 1 && !(_dragCurve is GraphRegion))
            {  //double clicks and current curve is not a graphregion
                //won't OnActive cause this two function will both be invoked that 
                //cause the wrong operator!
                if (this.isActive || CanActive(new Point(e.X, e.Y)))
                {//Delete the point from the selected curve:
                    IPointListEdit points = _dragCurve.Points as IPointListEdit;
                    points.RemoveAt(_dragIndex);
                    // After the removal, a curve with fewer than three points left is taken off
                    // the pane altogether, so two points also remove it.
                    if (points.Count < 3)
                    {//single point doesn't need these line chart anymore
						_pane.CurveList.Remove(_dragCurve);
                    }
                    _control.Refresh();
                }
                else
                {//OnActive not CanActive:consider a insert operation,currently ony for line.
                    if (_dragCurve != null)
                    {
                        PointPairList points = _dragCurve.Points as PointPairList;
                        if (points != null)
                        {
                            // The click is turned into data values on the axes the selected curve
                            // uses.
                            PointPair pointPair = TransformPoint(new Point(e.X, e.Y));
                            int index = 0;
                            double minDis = Double.MaxValue;
                            int insertIndex = 0;
                            int edge = 0;
                            int region = 0;
                            // Finds the segment between neighbouring points that lies closest to
                            // the click; edge tells which side of that segment the click falls on,
                            // and region keeps the edge of the best match.
                            for (; index < points.Count - 1; index++)
                            {
                                double dis = MathCalculate.DistanceLine(
                                    new PointD(points[index].X, points[index].Y),
                                    new PointD(points[index + 1].X, points[index + 1].Y),
                                    new PointD(pointPair.X, pointPair.Y), out edge);
                                if (minDis > dis)
                                {
                                    minDis = dis;
                                    insertIndex = index;
									region = edge;
                                }
                            }
                            // After the loop, index is Count - 1. The closing segment from the
                            // last point back to the first is tested only when the curve has at
                            // least two points.
                            if (index > 0 && index == points.Count - 1)
                            {
                                //special handle---check if connect the last
                                //and the first index point
                                double dis = MathCalculate.DistanceLine(
                                   new PointD(points[index].X, points[index].Y),
                                   new PointD(points[0].X, points[0].Y),
                                   new PointD(pointPair.X, pointPair.Y), out edge);
                                if (minDis > dis)
                                {
                                    region = edge;
                                    // Only three edge values of the closing segment change where
                                    // the point goes; any other value is left in region for the
                                    // insert switch below.
                                    switch (region)
                                    {
                                        case (int)RegionEdge.CenterLeft:
											insertIndex = index;
                                            break;
                                        case (int)RegionEdge.CenterRight:
											region=(int)InsertIndex.AddPoint;
                                            break;
                                        case (int)RegionEdge.LeftCenter:
											insertIndex=0;
											region=(int)InsertIndex.DirectLater;
                                            break;
                                    }
                                }
                            }
                            // If region matches no InsertIndex case, nothing is inserted, yet the
                            // control is still refreshed.
                            if (insertIndex >= 0 && insertIndex < points.Count)
                                switch (region)
                                {
                                    case (int)InsertIndex.InsertBefore:
                                        points.Insert(insertIndex, pointPair);
                                        break;
                                    case (int)InsertIndex.DirectLater:
                                        points.Insert(insertIndex + 1, pointPair);
                                        break;
                                    case (int)InsertIndex.DirectNext:
                                        // DirectNext inserts two places after the segment start.
                                        // At the last index this equals Count, which Insert still
                                        // accepts.
                                        points.Insert(insertIndex + 2, pointPair);
                                        break;
                                    case (int)InsertIndex.AddPoint:
                                        points.Add(pointPair);
                                        break;
                                }
                            _control.Refresh();
                        }
                    }
                }
                isActive = false;
            }
            else
                base.OnEndAction(sender, e);
                
        }

        /// <summary>
        /// Set the cursor.
        /// </summary>
        /// <param name="ptMouse">Mouse's current position</param>
        protected override void SetCursor(Point ptMouse)
        {
            _control.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Deactivate current tool.
        /// </summary>
        /// <param name="ptMouse">Mouse's current position</param>
        protected override bool OnDeactive(object sender, Point ptMouse)
        {
            return true;
        }

        /// <summary>
        /// Encapsulate the user's action.
        /// </summary>
        protected override bool OnAction()
        {
            return true;
        }

        /// <summary>
        /// Processed the MouseMove event sent by the control
        /// </summary>
        /// <param name="ptMouse">Mouse's current position</param>
        protected override void DrawRubble(Point ptMouse)
        {
            this.HandleEditDrag(ptMouse);
        }
        #endregion

        #region Class's Private Methods
        /// <summary>
        /// Transform Mouse point to PointPair.
        /// </summary>
        /// <param name="mousePt">Mouse point to be transformed.</param>
        /// <returns>return PointPair.</returns>
        private PointPair TransformPoint(Point mousePt)
        {
            double x2;
            double y;
            // Y2 and the Y axis index are passed so that points on secondary axes are converted
            // with their own scales.
            _pane.ReverseTransform(mousePt, _dragCurve.IsX2Axis,
                _dragCurve.IsY2Axis, _dragCurve.YAxisIndex, out x2, out y);
            return new PointPair(x2, y);
        }
        /// <summary>
        /// Modifies the data.
        /// </summary>
        /// <param name="mousePt">Mouse point.</param>
        private void HandleEditDrag(Point mousePt)
        {
            double x, y;
            // Convert to user scale value
            _pane.ReverseTransform(mousePt, _dragCurve.IsX2Axis, _dragCurve.IsY2Axis,
                _dragCurve.YAxisIndex, out x, out y);

            // Get the value at _mouseStart
            double xStart, yStart;
            // _mouseStart is turned back into data units on every move instead of once, so the
            // offset keeps working if the axes change scale during the drag.
            _pane.ReverseTransform(_mouseStart,
                _dragCurve.IsX2Axis, _dragCurve.IsY2Axis,
                _dragCurve.YAxisIndex, out xStart, out yStart);


            // Each move starts again from the pair saved on mouse down plus the whole offset since
            // _mouseStart, so small rounding steps do not pile up over a long drag.
            PointPair curPointPair = new PointPair(_dragStartPair);
            Scale scale = _dragCurve.GetXAxis(_pane).Scale;
            // Dragging moves the point by the mouse offset measured in linearized scale units, not
            // raw values, so a log axis shifts by a ratio. Example on a log axis: start value 10,
            // mouse moved from 100 to 1000 gives log10 1 + 3 - 2 = 2, so the new X is 100.
            if (_isEnableHEdit) curPointPair.X = scale.DeLinearize(scale.Linearize(curPointPair.X) + scale.Linearize(x) - scale.Linearize(xStart));

            scale = _dragCurve.GetYAxis(_pane).Scale;
            if (_isEnableVEdit) curPointPair.Y = scale.DeLinearize(scale.Linearize(curPointPair.Y) + scale.Linearize(y) - scale.Linearize(yStart));

            // Only lists that support editing are written back; on any other list the drag changes
            // nothing.
            IPointListEdit points = _dragCurve.Points as IPointListEdit;
            if (points != null)
                points[_dragIndex] = curPointPair;

            _control.Refresh();
        }
        #endregion

        private bool _isEnableHEdit = true;
        private bool _isEnableVEdit = true;
    }
}
