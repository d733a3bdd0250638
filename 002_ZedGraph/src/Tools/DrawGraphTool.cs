/*
 * Edits a GraphRegion with the mouse: activation clicks create, connect and split the graph, while
 * mouse moves track the edge under the cursor. The first activation reuses the pane's region, or
 * creates one as a rectangle over the current axis ranges. Later activations work on shared
 * fields: _selectedVertex is the last vertex picked, and _clickedEdge is the edge that DrawRubble
 * or CanActive found under the mouse, so a click there inserts a vertex into that edge. Joining
 * two vertices adds an edge and splits a region; joining two vertices that are already connected
 * removes that edge and merges the regions on either side.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace ZedGraph.Tools
{
    /// <summary>
    /// 绘制无方向图形的工具类
    /// </summary>
    public class DrawGraphTool : GraphTool
    {
        /// <summary>
        /// Null until the first activation, then the region that every later click edits.
        /// </summary>
        private GraphRegion _graphRegion;
        private Vertex _selectedVertex;
        private Vertex _virtualVertex;
        /// <summary>
        /// Edge under the mouse as last found by DrawRubble or CanActive; OnActive consumes it and
        /// clears it after splitting.
        /// </summary>
        private Edge _clickedEdge;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DrawGraphTool(ZedGraphControl control)
            : base(control)
        {
        }

        /// <summary>
        /// 激活图形的编辑状态
        /// </summary>
        protected override bool OnActive()
        {
            if (_graphRegion == null)
            {
                // An existing region on the pane is reused as it stands.
                _graphRegion = _pane.GetLineRegion();
                if (_graphRegion != null)
                {
                }
                else
                {
                    // 绘制最外围的一个四边形
                    _graphRegion = new GraphRegion();
                    _graphRegion.Symbol = new Symbol(SymbolType.Square, Color.Blue);
                    _pane.CurveList.AddHead(_graphRegion);
                    _graphRegion.IsEditing = true;

                    double x, y;
                    _pane.ReverseTransform(_mouseStart, _graphRegion.IsX2Axis, _graphRegion.IsY2Axis, _graphRegion.YAxisIndex, out x, out y);

                    // Corners at the current axis minima and maxima, each created with the flag
                    // true and joined in the order v1–v2–v3–v4–v1, so the four edges form one
                    // ring.
                    Vertex v1 = new Vertex(new PointPair(_pane.XAxis.Scale.Min, _pane.YAxis.Scale.Min), true);
                    Vertex v2 = new Vertex(new PointPair(_pane.XAxis.Scale.Min, _pane.YAxis.Scale.Max), true);
                    Vertex v3 = new Vertex(new PointPair(_pane.XAxis.Scale.Max, _pane.YAxis.Scale.Max), true);
                    Vertex v4 = new Vertex(new PointPair(_pane.XAxis.Scale.Max, _pane.YAxis.Scale.Min), true);
                    Edge tmpEdge;
                    _graphRegion.AddEdge(v1, v2, out tmpEdge);
                    _graphRegion.AddEdge(v2, v3, out tmpEdge);
                    _graphRegion.AddEdge(v3, v4, out tmpEdge);
                    _graphRegion.AddEdge(v4, v1, out tmpEdge);
                    // With no cached regions this builds the region list, with the rectangle as
                    // its one closed region.
                    _graphRegion.SplitRegions(null);
                }
                return false;
            }
            else
            {
                Vertex tmpVertex;
                if (this._selectedVertex != null)
                {
                    // With a vertex selected, clicking another vertex joins the two, and a new
                    // edge splits the region it cuts.
                    tmpVertex = _graphRegion.GetVertex(_pane, this._mouseStart);
                    if (tmpVertex != null)
                    {
                        if (tmpVertex != this._selectedVertex)
                        {
                            Edge edge;
                            if (this._graphRegion.AddEdge(_selectedVertex, tmpVertex, out edge))
                            {
                                _graphRegion.SplitRegions(edge);
                            }
                            else
                            {
                                // 如果已经有重复边，可能要删除
                                if (edge != null)
                                {
                                    // AddEdge refused but returned an edge, so the two vertices
                                    // are already joined. That edge is removed with pruning, and
                                    // the regions on both sides are merged at the vertices where
                                    // pruning stopped.
                                    Vertex v1, v2;
                                    _graphRegion.RemoveEdge(edge, out v1, out v2);
                                    _graphRegion.CombinRegions(edge, v1, v2);
                                }
                            }
                        }
                        // The clicked vertex becomes the selection, so successive clicks lay out a
                        // chain of edges.
                        _selectedVertex = tmpVertex;
                        _control.Refresh();
                    }
                    else
                    {
                        // A click away from any vertex acts only when the mouse is over an edge. A
                        // vertex is created at the click's data coordinates, inserted into that
                        // edge, joined to the selected vertex, and then selected.
                        double x, y;
                        _pane.ReverseTransform(_mouseStart, _graphRegion.IsX2Axis, _graphRegion.IsY2Axis, _graphRegion.YAxisIndex, out x, out y);
                        tmpVertex = new Vertex(new PointPair(x, y));
                        if (_clickedEdge != null)
                        {
                            _graphRegion.SplitEdge(_clickedEdge, tmpVertex);
                            Edge edge;
                            if (_graphRegion.AddEdge(_selectedVertex, tmpVertex, out edge))
                            {
                                _graphRegion.SplitRegions(edge);
                            }
                            this._clickedEdge = null;
                            _control.Refresh();
                            this._selectedVertex = tmpVertex;
                        }
                    }
                }
                else if (_clickedEdge != null)
                {
                    // With nothing selected, clicking an edge inserts a vertex there unless a
                    // vertex already sits under the mouse; either way that vertex becomes the
                    // selection.
                    tmpVertex = _graphRegion.GetVertex(_pane, this._mouseStart);
                    if (tmpVertex == null)
                    {
                        double x, y;
                        _pane.ReverseTransform(_mouseStart, _graphRegion.IsX2Axis, _graphRegion.IsY2Axis, _graphRegion.YAxisIndex, out x, out y);
                        tmpVertex = new Vertex(new PointPair(x, y));
                        _graphRegion.SplitEdge(_clickedEdge, tmpVertex);
                        _clickedEdge = null;
                    }
                    this._selectedVertex = tmpVertex;
                    _control.Refresh();
                }
                else
                {
                    // Otherwise the vertex under the mouse, or null, becomes the selection.
                    this._selectedVertex = _graphRegion.GetVertex(_pane, this._mouseStart);
                }
                return true;
            }
        }

        protected override bool CanDeactive(MouseEventArgs e)
        {
            // A double click or any non-left button ends the tool.
            return e.Clicks > 1 || e.Button != MouseButtons.Left;
        }

        /// <summary>
        /// deactive a tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ptMouse"></param>
        protected override bool OnDeactive(object sender, Point ptMouse)
        {
            // Clearing the selection means the next session starts with no pending connection.
            this._selectedVertex = null;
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

        private Rectangle GetDragHandler(Point pt)
        {
            // A 20 by 20 px square centred on pt; for example, (50,50) gives a square from (40,40)
            // to (60,60).
            return new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
        }

        protected override void DrawRubble(Point ptMouse)
        {
            // Reversible drawing inverts pixels, so drawing the same line and frame twice erases
            // them. The first block redraws the previous rubber line, and the handle if an edge
            // was under the mouse, to remove them. The second block draws them again after the
            // edge hit test is redone at the clamped mouse position. Positions are clamped to the
            // chart rectangle and converted to screen coordinates, which ControlPaint expects.
            Point ptMouseStart = Point.Round(_control.BoundPointToRect(_mouseStart, _pane.Chart.Rect));
            Point ptMouseRecent = Point.Round(_control.BoundPointToRect(_mouseRecent, _pane.Chart.Rect));
            ptMouseStart = _control.PointToScreen(ptMouseStart);
            ptMouseRecent = _control.PointToScreen(ptMouseRecent);

            if (_clickedEdge != null)
            {
                ControlPaint.DrawReversibleLine(ptMouseStart, ptMouseRecent, Color.Yellow);
                ControlPaint.DrawReversibleFrame(GetDragHandler(ptMouseRecent), Color.Yellow, System.Windows.Forms.FrameStyle.Thick);
            }
            else
            {
                // Without an edge under the mouse, the line is drawn in the control's back colour.
                ControlPaint.DrawReversibleLine(ptMouseStart, ptMouseRecent, _control.BackColor);
            }

            _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));
            ptMouseRecent = _control.PointToScreen(_mouseRecent);
            _clickedEdge = this._graphRegion.GetEdge(_pane, _mouseRecent);
            if (_clickedEdge != null)
            {
                ControlPaint.DrawReversibleLine(ptMouseStart, ptMouseRecent, Color.Yellow);
                ControlPaint.DrawReversibleFrame(GetDragHandler(ptMouseRecent), Color.Yellow, System.Windows.Forms.FrameStyle.Thick);
            }
            else
            {
                ControlPaint.DrawReversibleLine(ptMouseStart, ptMouseRecent, _control.BackColor);
            }
        }

        protected override void SetCursor(Point ptMouse)
        {
            _control.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        protected override bool CanActive(Point ptMouse)
        {
            // With no region yet, any press activates the tool so that OnActive can create one.
            if (this._graphRegion == null)
            {
                return true; //如果没有，总是创建新图形
            }
            else
            {
                Point ptMouseStart = Point.Round(_control.BoundPointToRect(this._mouseStart, _pane.Chart.Rect));
                Point ptMouseRecent = Point.Round(_control.BoundPointToRect(this._mouseRecent, _pane.Chart.Rect));
                ptMouseStart = _control.PointToScreen(ptMouseStart);
                ptMouseRecent = _control.PointToScreen(ptMouseRecent);
                if (this._clickedEdge != null)
                {
                    // Erases the handle drawn on the previous call before the hover state changes.
                    ControlPaint.DrawReversibleFrame(GetDragHandler(ptMouseRecent), Color.Yellow, System.Windows.Forms.FrameStyle.Thick);
                }
                _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));

                ptMouseRecent = _control.PointToScreen(_mouseRecent);
                // A vertex under the mouse takes precedence over an edge and clears the remembered
                // edge; a press over empty space is refused.
                Vertex vertex = this._graphRegion.GetVertex(_pane, this._mouseRecent);
                if (vertex != null)
                {
                    this._clickedEdge = null;
                    return true;
                }
                else
                {
                    this._clickedEdge = this._graphRegion.GetEdge(_pane, this._mouseRecent);
                    if (this._clickedEdge != null)
                    {
                        ControlPaint.DrawReversibleFrame(GetDragHandler(ptMouseRecent), Color.Yellow, System.Windows.Forms.FrameStyle.Thick);
                        return true;
                    }
                    return false;
                }
            }
        }
    }
}
