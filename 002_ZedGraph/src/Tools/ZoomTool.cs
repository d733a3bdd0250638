/*
 * Implements rubber-band zooming on a chart pane. Activation saves the current zoom state, and
 * each mouse move redraws a dashed XOR frame kept inside the chart area. Deactivation on mouse
 * release turns the dragged rectangle into new axis ranges. The control, the pane, and the start
 * and latest mouse points are inherited from GraphTool. Horizontal and vertical zoom are each
 * switched by a flag read fresh from the control on every use.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Tools
{
    /// <summary>
    /// 鼠标缩放工具
    /// </summary>
    public class ZoomTool : GraphTool
    {
        public ZoomTool(ZedGraphControl control)
            : base(control)
        {

        }
        private bool _isEnableHZoom { get { return _control.IsEnableHZoom; } }
        private bool _isEnableVZoom { get { return _control.IsEnableVZoom; } }


        protected override bool OnActive()
        {
            _control.ZoomStateSave(_pane, ZoomState.StateType.Zoom);
            return true;
        }

        protected override bool OnDeactive(object sender, Point ptMouse)
        {
            HandleZoomFinish(sender, ptMouse); return true;
        }

        protected override bool OnAction()
        {
            return true;
        }
        /// <summary>
        /// DrawReversibleFrame inverts screen pixels, so drawing the old rectangle a second time
        /// erases it. This works only if the frame from _mouseStart to _mouseRecent is currently on
        /// screen. The new corner is clamped into the chart rectangle before the new frame is
        /// drawn.
        /// </summary>
        protected override void DrawRubble(Point ptMouse)
        {
            Rectangle rect;
            //擦掉原线条
            rect = _control.CalcScreenRect(_mouseStart, _mouseRecent);
            System.Windows.Forms.ControlPaint.DrawReversibleFrame(rect, _control.BackColor, FrameStyle.Dashed);

            //计算新线条
            _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));
            rect = _control.CalcScreenRect(_mouseStart, _mouseRecent);
            System.Windows.Forms.ControlPaint.DrawReversibleFrame(rect, _control.BackColor, FrameStyle.Dashed);


        }
        /// <summary>
        /// 完成缩放
        /// </summary>
        /// <param name="sender">由哪一个控件调用</param>
        /// <param name="ptMouse">MouseUp时的坐标</param>
        private void HandleZoomFinish(object sender, Point ptMouse)
        {

            PointF ptMouseRect = _control.BoundPointToRect(ptMouse, _pane.Chart.Rect);
            //判断是否真的拉动了
            if ((System.Math.Abs(ptMouseRect.X - _mouseStart.X) > 4 || !_isEnableHZoom) && (System.Math.Abs(ptMouseRect.Y - _mouseStart.Y) > 4 || !_isEnableVZoom))
            {
                double valueStartX, valueOverX;
                double valueStartX2, valueOverX2;
                double[] yValueStartList, yValueOverList;
                double[] y2ValueStartList, y2ValueOverList;


                //计算选取的区域
                _pane.ReverseTransform((PointF)_mouseStart, out valueStartX, out valueStartX2, out yValueStartList, out y2ValueStartList);
                //计算结束时的局域鼠标位置
                _pane.ReverseTransform(ptMouseRect, out valueOverX, out valueOverX2, out yValueOverList, out y2ValueOverList);


                //保存坐标系		
                _control.ZoomStatePush(_pane);

                //仅放大拉框范围以类内
                if (_isEnableHZoom)
                {

                    // Min and Max take the smaller and the larger value, so a drag in any
                    // direction works. Turning MinAuto and MaxAuto off stops autoscaling from
                    // replacing the chosen range.
                    _pane.XAxis.Scale.Min = System.Math.Min(valueStartX, valueOverX);
                    _pane.XAxis.Scale.MinAuto = false;
                    _pane.XAxis.Scale.Max = System.Math.Max(valueStartX, valueOverX);
                    _pane.XAxis.Scale.MaxAuto = false;

                    _pane.X2Axis.Scale.Min = System.Math.Min(valueStartX2, valueOverX2);
                    _pane.X2Axis.Scale.MinAuto = false;
                    _pane.X2Axis.Scale.Max = System.Math.Max(valueStartX2, valueOverX2);
                    _pane.X2Axis.Scale.MaxAuto = false;


                }

                //仅放大拉框范围以类内
                if (_isEnableVZoom)
                {

                    for (int i = 0; i < yValueStartList.Length; i++)
                    {
                        _pane.YAxisList[i].Scale.Min = System.Math.Min(yValueStartList[i], yValueOverList[i]);
                        _pane.YAxisList[i].Scale.Max = System.Math.Max(yValueStartList[i], yValueOverList[i]);
                        _pane.YAxisList[i].Scale.MinAuto = false;
                        _pane.YAxisList[i].Scale.MaxAuto = false;

                    }
                    for (int i = 0; i < y2ValueStartList.Length; i++)
                    {
                        _pane.Y2AxisList[i].Scale.Min = System.Math.Min(y2ValueStartList[i], y2ValueOverList[i]);
                        _pane.Y2AxisList[i].Scale.Max = System.Math.Max(y2ValueStartList[i], y2ValueOverList[i]);
                        _pane.Y2AxisList[i].Scale.MinAuto = false;
                        _pane.Y2AxisList[i].Scale.MaxAuto = false;

                    }
                }

                // The scroll bars are set to the new X and primary Y ranges, then the change is
                // applied to all panes and axes are recalculated. Other panes are recalculated
                // only when X or Y synchronization is on.
                _control.SetScroll(_control.ScrollBarH, _pane.XAxis, _control.ScrollMinX, _control.ScrollMaxX);
                _control.SetScroll(_control.ScrollBarV, _pane.YAxis, _control.ScrollMinY, _control.ScrollMaxY);

                _control.ApplyToAllPanes(_pane);
                using (Graphics g = _control.CreateGraphics())
                {
                    _pane.AxisChange(g);
                    foreach (GraphPane pane in _control.MasterPane.PaneList)
                    {
                        if ((object)pane != (object)_pane && (_control.IsSynchronizeXAxes || _control.IsSynchronizeYAxes))
                            pane.AxisChange(g);
                    }
                }

            }

            // Refresh runs whether or not a zoom took place.
            _control.Refresh();
        }



    }

}
