/*
 * Builds an open PolyObj vertex by vertex from mouse input and lets a single vertex be dragged
 * later. The first drag creates a two-point polygon, each later single click starts a new
 * rubber-band segment from the last point, and ApplyItem appends that segment's end. A
 * double-click ends drawing. _actionType carries the state between ApplyItem and IsOver: New for
 * the first segment, Angle for each later one, and ModifyCenterBottom after a zero-length first
 * click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace ZedGraph.Tools
{
    public class DrawPolyTool : DrawGraphObjTool
    {
        public DrawPolyTool(ZedGraphControl control)
            : base(control)
        {}

        public override void ChangeSize(double startXValue, double startYValue, double endXValue, double endYValue, ActionType type)
        {
            if (_selectedObj != null)
            {
                PolyObj obj = (PolyObj)_selectedObj;
                switch (type)
                {
                    case ActionType.ModifyLeftTop:
                        {
                            // _tmpIndex selects the vertex being dragged, and an index past the
                            // end is ignored. The new value is stored relative to Location.
                            if (obj._tmpIndex < obj.Points.Length)
                            {
                                obj.Points[obj._tmpIndex].X = endXValue - obj.Location.X;
                                obj.Points[obj._tmpIndex].Y = endYValue - obj.Location.Y;
                            }
                        }
                        break;
                }
                _control.Invalidate();
            }
        }

        /// <summary>
        /// Nothing is rotated: mouse moves only redraw the rubber-band line, and the returned angle
        /// is always 0.
        /// </summary>
        protected override double ChangeAngle(Point ptMouse)
        {
            DrawRubble(ptMouse);
            return 0.0;
        }

        protected override void DrawRubble(Point ptMouse)
        {
            // Angle is included so the segment from the last vertex keeps being tracked after the
            // first one.
            if (_actionType == ActionType.New || _actionType == ActionType.Angle)
            {
                Point ptStart = _control.PointToScreen(_mouseStart);
                Point ptEnd = _control.PointToScreen(_mouseRecent);
                ControlPaint.DrawReversibleLine(ptStart, ptEnd, _control.BackColor);
                _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));
                ptStart = _control.PointToScreen(_mouseStart);
                ptEnd = _control.PointToScreen(_mouseRecent);
                ControlPaint.DrawReversibleLine(ptStart, ptEnd, _control.BackColor);
            }
        }

        public override bool IsOver(MouseEventArgs e)
        {
            if (_actionType == ActionType.Angle || _actionType == ActionType.New)
            {
                // A double-click ends the polygon. If it has fewer than three points, it is
                // removed from the pane and the selection is cleared.
                if (e.Clicks >= 2)
                {
                    if (_selectedObj is PolyObj)
                    {
                        if (((PolyObj)_selectedObj).Points.Length < 3)
                        {
                            _pane.GraphObjList.Remove(_selectedObj);
                            _control.Selection.ClearSelection(_control.MasterPane, true);
                            _selectedObj = null;
                        }
                    }
                    return true;
                }
                else
                {
                    // The next segment starts where the previous rubber line ended, and the tool
                    // switches to appending points.
                    _mouseStart = _mouseRecent;
                    _actionType = ActionType.Angle;
                    return false;
                }
            }
            else if (_actionType == ActionType.ModifyCenterBottom)
            {
                // An empty first click set this state, so the tool goes back to New and the next
                // drag creates a fresh polygon.
                _actionType = ActionType.New;
                return false;
            }
            return true;
        }

        public override void ApplyItem(double startXValue, double startYValue, double endXValue, double endYValue)
        {
            switch (_actionType)
            {
                case ActionType.New:
                    if (startXValue != endXValue || startYValue != endYValue)
                    {
                        PolyObj obj = new PolyObj();
                        obj.IsClosedFigure = false;
                        // Each collection expression builds a new array with one more point, so
                        // Points is replaced rather than grown in place.
                        obj.Points = [.. obj.Points, new PointD(startXValue, startYValue)];
                        obj.Points = [.. obj.Points, new PointD(endXValue, endYValue)];
                        obj.ZOrder = ZOrder.D_BehindAxis;
                        _pane.GraphObjList.Add(obj);
                        _selectedObj = obj;
                        _selectedObj.IsSelected = true;
                        _control.Selection.Select(_control.MasterPane, obj);

                    }
                    else
                    {
                        // Marks the empty click so that IsOver returns to New instead of Angle.
                        _actionType = ActionType.ModifyCenterBottom;
                    }
                    break;
                case ActionType.Angle:
                    // A zero-length segment, or no selected polygon, adds no point.
                    if (startXValue != endXValue || startYValue != endYValue)
                    {
                        if (_selectedObj != null)
                        {
                            ((PolyObj)_selectedObj).Points = [.. ((PolyObj)_selectedObj).Points, new PointD(endXValue, endYValue)];
                        }
                    }
                    break;



            }
        }
    }


}
