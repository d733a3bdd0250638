/*
 * Lets the user draw a closed, smoothed polygon as a LineItem by clicking. The last point of the
 * line floats: DrawRubble moves it with the mouse, and each activation click leaves it where it is
 * and appends a new floating point at the click. On deactivation the floating point is dropped
 * when more than three points exist; otherwise the unfinished line is taken off the pane.
 * CanActive refuses clicks that land near an existing vertex.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace ZedGraph.Tools
{
    /// <summary>
    /// 绘制区域的工具类
    /// 最后一个点，如果没有使用属性标签，则可能会游离
    /// </summary>
    public class DrawRegionTool : GraphTool
    {
        /// <summary>
        /// 绘制区域的线
        /// </summary>
        private LineItem _tmpLine = null;
        /// <summary>
        /// 是否绘制区域
        /// </summary>
        private bool _isDrawRegion = false;

        /// <summary>
        /// 构造函数
        /// </summary> 
        public DrawRegionTool(ZedGraphControl control)
            : base(control)
        {
            
        }

        /// <summary>
        /// 激活线区域编辑功能
        /// </summary>
        /// <returns></returns>
        protected override bool OnActive()
        {
            if (this.OnAction())
            {
                if (!this.isActive)
                {
                    // The line is created only when the tool is not yet active. The Closed step
                    // type joins the last point back to the first, and the line is put at the head
                    // of the curve list.
                    _tmpLine = new LineItem("new Line");
                    _tmpLine.Line.Width = 1.5F;
                    _tmpLine.Legend = new Legends.LegendObj("测试线", @"R50,50 G0,0 L50,50");
                    _tmpLine.Line.Fill = new Fill(Color.White, Color.FromArgb(60, 190, 50), 90f);
                    _tmpLine.Line.IsSmooth = true;
                    _tmpLine.Line.SmoothTension = 0.7f;
                    _tmpLine.Symbol.Fill = new Fill(Color.White);
                    _tmpLine.Symbol.Size = 10;
                    _tmpLine.Line.StepType = StepType.Closed;
                    _tmpLine.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    _tmpLine.Line.Label = new RegionLabel(_tmpLine);
                    _tmpLine.IsEditing = true;
                    _pane.CurveList.AddHead(_tmpLine);
                    double x, y;
                    _pane.ReverseTransform(_mouseStart, _tmpLine.IsX2Axis, _tmpLine.IsY2Axis, _tmpLine.YAxisIndex, out x, out y);
                    // The first click adds two points at the same spot: this one, and below it the
                    // floating point that DrawRubble drags.
                    _tmpLine.AddPoint(x, y);
                    _isDrawRegion = true;
                }
                // Each later click appends a point at the click, so the previous floating point
                // stays put and becomes a fixed vertex. For example, three clicks leave four
                // points, the last one floating.
                if (this._isDrawRegion)
                {
                    double x, y;
                    //ZedGraph交互算法:
                    // 把鼠标点转换成曲线数据点坐标
                    _pane.ReverseTransform(_mouseStart, _tmpLine.IsX2Axis, _tmpLine.IsY2Axis, _tmpLine.YAxisIndex, out x, out y);
                    _tmpLine.AddPoint(x, y); // 增加一个数据点
                }
                _control.Refresh();
            }
            return true;
        }

        /// <summary>
        /// 检查是否能取消
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool CanDeactive(MouseEventArgs e)
        {
            // While a line is being drawn, only a double click or a non-left button ends it;
            // without a line, any event does.
            if (this._tmpLine != null)
            {
                return e.Clicks > 1 || e.Button != MouseButtons.Left;
            }
            return true;
        }

        /// <summary>
        /// deactive a tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ptMouse"></param>
        protected override bool OnDeactive(object sender, Point ptMouse)
        {
            if (this._tmpLine != null)
            {
                // More than three points means at least three fixed vertices plus the floating
                // one, which is removed. For example, 4 points keep a triangle, while 3 points
                // (two clicks) take the line off the pane.
                if (_tmpLine.Points.Count > 3)
                {
                    _tmpLine.RemovePoint(_tmpLine.Points.Count - 1);
                    _tmpLine.IsEditing = false;
                }
                else
                {
                    _pane.CurveList.Remove(_tmpLine);
                }
            }
            _isDrawRegion = false;
            _control.Refresh();
            return true;
        }

        /// <summary>
        /// 执行编辑操作
        /// </summary>
        protected override bool OnAction()
        {
            return true;
        }

        /// <summary>
        /// 绘制最后一条线
        /// </summary>
        /// <param name="ptMouse"></param>
        protected override void DrawRubble(Point ptMouse)
        {
            // Moves the floating last point to the mouse's data coordinates and repaints, which is
            // how the last edge follows the cursor.
            if (_tmpLine != null)
            {
                double x, y;
                _pane.ReverseTransform(ptMouse, _tmpLine.IsX2Axis, _tmpLine.IsY2Axis, _tmpLine.YAxisIndex, out x, out y);
                if (this._tmpLine.Points.Count > 0)
                {
                    _tmpLine.Points[_tmpLine.Points.Count - 1].X = x;
                    _tmpLine.Points[_tmpLine.Points.Count - 1].Y = y;
                    _control.Refresh();
                }
            }
        }

        protected override bool CanActive(Point ptMouse)
        {
            if (base.CanActive(ptMouse))
            {
                bool flag = true;
                if (_tmpLine != null)
                {
                    CurveItem curveItem;
                    int index;
                    double tmpX = 0;
                    // The floating point is moved to X = double.MaxValue so FindNearestPoint
                    // cannot match it, then restored; a click near any fixed vertex is then
                    // refused.
                    if (_tmpLine.NPts > 0)
                    {
                        tmpX = _tmpLine.Points[_tmpLine.NPts - 1].X;
                        _tmpLine.Points[_tmpLine.NPts - 1].X = double.MaxValue;
                    }
                    if (_pane.FindNearestPoint(ptMouse, _tmpLine, out curveItem, out index))
                    {
                        flag = false;
                    }
                    if (_tmpLine.NPts > 0)
                    {
                        _tmpLine.Points[_tmpLine.NPts - 1].X = tmpX;
                    }
                }
                this._isDrawRegion = true;
                return flag;
            }
            else
            {
                // When the base check fails, the tool still activates but with _isDrawRegion
                // false, so OnActive adds no point unless it creates a new line.
                this._isDrawRegion = false;
                return true;
            }
        }
    }
}
