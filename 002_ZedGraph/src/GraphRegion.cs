/*
 * Keeps an undirected graph of Vertex objects joined by Edge objects inside a LineItem, and
 * derives closed regions from it for drawing, filling and hit testing. Vertices live in the
 * VertexList held in _points. Edges are reached only through each vertex's Edges collection. Draw,
 * GetEdge, MakePath and GetRegions clear the IsVisited flags and then walk the graph depth-first,
 * either from List[0] or from each vertex in list order. Editing calls such as AddEdge, SplitEdge,
 * SplitRegions and CombinRegions keep the cached _regions in step with the edges, and Draw fills
 * those regions before stroking the edges over them.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using ZedGraph.Algorithm;

#endregion

namespace ZedGraph
{
    #region Class GraphRegion
	/// <summary>
	/// A GraphRegion data object, which implements the CurveItem to hold
    /// a collection of <see cref="PointPair" /> values to define a graph area.
    /// </summary>
	[Serializable]
	public class GraphRegion : LineItem ,ISerializable
	{
	    
       
        #region Fields
        /// <summary>
        /// Tension passed to DrawCurve and AddCurve for every edge; the constructor sets 0.6.
        /// </summary>
        float _smoothTension;
        /// <summary>
        /// Cache of closed regions; it stays null until SplitRegions builds it with GetRegions, and
        /// Draw fills regions only when it is non-null.
        /// </summary>
        private CloseRegions _regions;
        /// <summary>
        /// Only stored, exposed and serialized here; nothing in this class reads it for drawing or
        /// hit testing.
        /// </summary>
        private ClosedRegion _selectedRegion;
        #endregion
       #region Serialization

		/// <summary>
		/// Writes the base LineItem state first, then the tension, the vertex list, the region
		/// cache and the selected region, under the keys that the deserializing constructor reads
		/// back.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("smoothTension", _smoothTension);
			// The packaged CurveItem saves the points as a copy in a PointPairList, so the
			// vertices are saved as they are.
			info.AddValue("vertices", this.List);
			info.AddValue("regions", _regions);
			info.AddValue("selectedRegion", _selectedRegion);
		}

		/// <summary>
		/// The base constructor restores the LineItem state first; _points is then replaced by the
		/// saved VertexList so that the List cast keeps working. The keys must match those written
		/// in GetObjectData.
		/// </summary>
		protected GraphRegion(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_smoothTension = info.GetSingle("smoothTension");
			_points = (VertexList)info.GetValue("vertices", typeof(VertexList));
			_regions = (CloseRegions)info.GetValue("regions", typeof(CloseRegions));
			_selectedRegion = (ClosedRegion)info.GetValue("selectedRegion", typeof(ClosedRegion));
		}

       #endregion
       #region Properties
       /// <summary>
       /// 选择的区域
       /// </summary>
       public ClosedRegion SelectedRegion
       {
           get{ return _selectedRegion;}
           set{ _selectedRegion = value;}
       }
       /// <summary>
       /// 曲线的圆滑情况
       /// </summary>
       public float SmoothTension
       {
           get{ return _smoothTension; }
           set{ _smoothTension = value;}
       }
       /// <summary>
       /// 区域上的符号
       /// </summary>
       public Symbol Symbol
       {
           get{ return _symbol; }
           set{ _symbol = value;}
       }
       #endregion

        /// <summary>
        /// Typed view of _points; the cast holds because both constructors put a VertexList there.
        /// </summary>
        public VertexList List
        {
            get { return (VertexList)_points; }
        }
        /// <summary>
        /// 根据鼠标的位置去判断鼠标下是否有顶点
        /// </summary>
        public Vertex GetVertex(GraphPane pane, PointF ptMouse)
        {
            PointF tmp;
            // A press outside the plot rectangle never hits a vertex, even where a symbol drawn at
            // the chart border overhangs it.
            if (!pane.Chart.Rect.Contains(ptMouse))
            {
                return null;
            }
            foreach (Vertex vertex1 in this.List)
            {
                // Each vertex passes its own Index, which AddEdge set to its list position, as the
                // ordinal used by axes that override ordinals.
                if (this.MapPoint(pane, vertex1.Point, vertex1.Index, out tmp))
                {
                    // The hit box is centred on the corner and reaches 6 scaled pixels each way,
                    // or half the symbol size when a symbol is set. Example: scale 1 and symbol
                    // size 10 give a box from 5 px up and left to 5 px down and right.
                    float size = 6f * pane.CalcScaleFactor();
                    if (this._symbol != null)
                    {
                        size = (this._symbol.Size * pane.CalcScaleFactor()) / 2f;
                    }
                    RectangleF ef = new RectangleF(tmp.X - size, tmp.Y - size, 2 * size, 2 * size);
                    if (ef.Contains(ptMouse))
                    {
                        return vertex1;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据鼠标的位置判断鼠标下是否有线
        /// </summary>
        public Edge GetEdge(GraphPane pane, PointF ptMouse)
        {
            // Flags are cleared so that the depth-first search below tests each reachable edge
            // once.
            this.SetEdgeVisited(false);
            if (this.List.Count > 0)
            {
                float scaleFactor = pane.CalcScaleFactor();
                // The hit tolerance is the width of the pen the edges are drawn with, at the same
                // scale factor.
                using (Pen p = this._line.GetPen(pane, scaleFactor))
                {
                    // Only edges reachable from the first vertex are searched.
                    return this.GetEdge(pane, ptMouse, this.List[0], p, scaleFactor);
                }
            }
            return null;
        }
        /// <summary>
        /// Depth-first walk: each unvisited edge of v is marked and tested against the mouse; on a
        /// miss the walk continues from its other end, so the first hit in walk order is returned.
        /// </summary>
        private Edge GetEdge(GraphPane pane, PointF ptMouse, Vertex v, Pen p, float scaleFactor)
        {
            foreach (Edge edge in v.Edges)
            {
                PointF[] arrLines;
                int count;
                Edge edge2;
                if (edge.IsVisited)
                {
                    continue;
                }
                edge.IsVisited = true;
                //根据线的属性生成线点集，曲线根据平滑度设置计算出线点
                if (this.GetEdgeLinePoints(pane, v, edge.GetOtherVertex(v), scaleFactor, out arrLines, out count))
                {
                    // Builds a thin closed shape and tests the mouse against its outline drawn
                    // with p. Example: an edge from (0,0) to (100,0) gives lines (100,0)→(0,0),
                    // (100,0)→(110,0) and (110,0)→(10,0), and the figure is then closed.
                    GraphicsPath path = new GraphicsPath();
                    // The try/finally disposes the path on every exit, including the early return
                    // on a hit.
                    try
                    {
                        for (int i = 1; i < count; i++)
                        {
                            path.AddLine(arrLines[i], arrLines[i - 1]);
                        }
                        if (count > 0)
                        {
                            path.AddLine(new PointF(arrLines[count - 1].X, arrLines[count - 1].Y), new PointF(arrLines[count - 1].X + 10f, arrLines[count - 1].Y));
                            path.AddLine(new PointF(arrLines[count - 1].X + 10f, arrLines[count - 1].Y), new PointF(arrLines[0].X + 10f, arrLines[0].Y));
                            path.CloseFigure();
                        }
                        if (path.IsOutlineVisible(ptMouse, p))
                        {
                            return edge;
                        }
                    }
                    finally
                    {
                        if (path != null)
                        {
                            path.Dispose();
                        }
                    }
                }
                // The walk recurses into the other end even when that edge's points failed to map,
                // so edges beyond an off-screen point are still tested.
                if ((edge2 = this.GetEdge(pane, ptMouse, edge.GetOtherVertex(v), p, scaleFactor)) != null)
                {
                    return edge2;
                }
            }
            return null;
        }
        /// <summary>
        /// 将发生修改的边分裂成两个小边
        /// </summary>
        public void SplitEdge(Edge oldE, Vertex v)
        {
            // Removal without cascade keeps both old end vertices even if each is left with one
            // edge; v is then joined to each of them.
            this.RemoveEdge(oldE, false);
            Edge e;
            this.AddEdge(oldE.Vertex1, v,out e);
            Edge edge2;
            this.AddEdge(oldE.Vertex2, v,out edge2);
            // v becomes fixed only when both ends were fixed, for example a point inserted on a
            // side of the starting rectangle.
            if (oldE.Vertex1.IsFixVertex && oldE.Vertex2.IsFixVertex)
            {
                v.IsFixVertex = true;
            }
            // Each region's EdgeList is an ordered ring. Walking it from StartVertex tracks the
            // vertex at which the walk reaches each edge, so the two replacement edges can be
            // inserted in ring order.
            foreach (ClosedRegion region in this._regions)
            {
                Vertex startVertex = region.StartVertex;
                int index = 0;
                while (index < region.EdgeList.Count)
                {
                    if (oldE == region.EdgeList[index])
                    {
                        break;
                    }
                    startVertex = region.EdgeList[index].GetOtherVertex(startVertex);
                    index++;
                }
                if ((index >= 0) && (index < region.EdgeList.Count))
                {
                    // Example: ring [a, oldE, c] with oldE reached at Vertex1 becomes [a, e,
                    // edge2, c]; reached at Vertex2 it becomes [a, edge2, e, c]. Regions without
                    // oldE end the walk with index equal to Count and are left unchanged.
                    if (startVertex == oldE.Vertex1)
                    {
                        region.EdgeList[index] = edge2;
                        region.EdgeList.Insert(index, e);
                    }
                    else
                    {
                        region.EdgeList[index] = e;
                        region.EdgeList.Insert(index, edge2);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the edge's screen points in arrLines, with count telling how many entries are
        /// used; the input list holds v1 then v2. Example: both ends map, giving count 2 and true;
        /// if either end fails to map, the result is false.
        /// </summary>
        public bool GetEdgeLinePoints(GraphPane pane, Vertex v1, Vertex v2, float scaleFactor,out PointF[] arrLines, out int count)
        {
            PointPairList objList = new PointPairList();
            objList.Insert(0, v1.Point);
            objList.Add(v2.Point);
            PointPairList list2 = objList;
            if (objList.Count > 2)
            {
                list2 = new PointPairList();
                SmoothCurve.SPLine(objList, list2, 5, 1);
            }
            if (list2.Count >= 2)
            {
                arrLines = new PointF[list2.Count];
                count = 0;
                PointF ef;
                for (int i = 0; i < list2.Count; i++)
                {
                    // Points whose screen position fails to map are skipped, so count can be lower
                    // than the array length; an edge with fewer than two mapped points is not drawn.
                    if (this.MapPoint(pane, list2[i], 0, out ef))
                    {
                        arrLines[count++] = ef;
                    }
                }
                return count >= 2;
            }
            count = 0;
            arrLines = null;
            return false;
        }

        /// <summary>
        /// Depth-first drawing over the edges reachable from v. It relies on the caller having
        /// cleared IsVisited, since marked edges are skipped. Each edge is drawn once as a curve
        /// with count-1 segments through its mapped points.
        /// </summary>
        protected void DrawEdge(Graphics g, GraphPane pane, Pen p, Vertex v, float scaleFactor)
        {
            PointF[] arrLines;
            int count;
            foreach (Edge edge in v.Edges)
            {
                if (edge.IsVisited)
                {
                    continue;
                }
                edge.IsVisited = true;
                if (this.GetEdgeLinePoints(pane, v, edge.GetOtherVertex(v), scaleFactor, out arrLines, out count))
                {
                  g.DrawCurve(p, arrLines, 0, count - 1, (float) this.SmoothTension);
                }

                DrawEdge(g, pane, p, edge.GetOtherVertex(v), scaleFactor);
            }
        }

        /// <summary>
        /// Maps a data point to pixels using this curve's axes, with i as the ordinal index.
        /// Invalid points, and results beyond ±1,000,000 px on either axis, return false with pt
        /// left empty; for example, an x that transforms to 2,000,000 px is rejected.
        /// </summary>
        public bool MapPoint(GraphPane pane, PointPair p, int i, out PointF pt)
        {
            pt = PointF.Empty;
            if (p.IsInvalid)
            {
                return false;
            }
            Axis xAxis = this.GetXAxis(pane);
            float x = xAxis.Scale.Transform(this.IsOverrideOrdinal, i, p.X);
            Axis yAxis = this.GetYAxis(pane);
            float y = yAxis.Scale.Transform(this.IsOverrideOrdinal, i, p.Y);
            if (((x < -1000000f) || (y < -1000000f)) || ((x > 1000000f) || (y > 1000000f)))
            {
                return false;
            }
            pt = new PointF(x, y);
            return true;
        }

        #region Constructors

		/// <overloads>
		/// Constructors for the <see cref="GraphRegion" /> object
		/// </overloads>
		/// <summary>
		/// Default constructor that sets all <see cref="GraphRegion" /> properties to
		/// default values.
		/// </summary>
		public GraphRegion() : base( string.Empty )
		{
            _symbol = null;
            // _points must be a VertexList because List, SetEdgeVisited and GetRegions cast it.
            _points = new VertexList();
            _smoothTension = 0.6F;
  
            _line = new Line();
            _regions = null;
            _selectedRegion = null;
		}

        #endregion

		#region Edge and vertex add and remove
		/// <summary>
		/// 从列表中删除一个节点
		/// </summary>
		/// <param name="v"></param>
        public void RemoveVertex(Vertex v)
        {
            ((VertexList)_points).Remove(v);
        }
		/// <summary>
		/// 从列表中删除一个边，如果形成环，则一致向外删除
		/// </summary>
		/// <param name="e"></param>
        public void RemoveEdge(Edge e,out Vertex v1,out Vertex v2)
        {
            // e is removed through Vertex1's RemoveEdge. The two loops then prune dangling chains:
            // while an end vertex has exactly one edge left, that vertex is dropped from the list,
            // the walk moves to the neighbour across that edge, and the edge is removed there.
            e.Vertex1.RemoveEdge(e);
            v1 = e.Vertex1;             //startPoint
            v2 = e.Vertex2;             //lastPoint
            Edge edge;
            // Example: in the chain P–Q–R, where R has three edges, removing e leaves P with only
            // its edge to Q. P is dropped, then Q once it is left with one edge, and the walk
            // stops at R. v1 and v2 return the vertices where pruning stopped, and a vertex left
            // with zero edges stays in the list.
            while ((v1.Edges.Count == 1))
            {
                edge = v1.Edges[0];
                RemoveVertex(v1);
                v1 = edge.GetOtherVertex(v1);
                v1.RemoveEdge(edge);
            }
            //LastPoint
            while ((v2.Edges.Count == 1))
            {
                edge = v2.Edges[0];
                RemoveVertex(v2);
                v2 = edge.GetOtherVertex(v2);
                v2.RemoveEdge(edge);
            }
        }

        /// <summary>
        /// When bCascade is true, this prunes in the same way but writes the stopping vertices back
        /// into e.Vertex1 and e.Vertex2, so e no longer names its original ends afterwards. With
        /// false only the edge is removed, which SplitEdge and SplitRegions rely on.
        /// </summary>
        public void RemoveEdge(Edge e ,bool bCascade)
        {
            e.Vertex1.RemoveEdge(e);

            if (bCascade)
            {
                //删除这个边界带来的其他边界关联
                Edge edge2;
                while ((e.Vertex1.Edges.Count == 1))
                {
                    edge2 = e.Vertex1.Edges[0];
                    RemoveVertex(e.Vertex1);      //startPoint
                    e.Vertex1 = edge2.GetOtherVertex(e.Vertex1);
                    e.Vertex1.RemoveEdge(edge2);
                }
                //EndPoint
                while ((e.Vertex2.Edges.Count == 1))
                {
                    edge2 = e.Vertex2.Edges[0];
                    RemoveVertex(e.Vertex2);    //LastPoint
                    e.Vertex2 = edge2.GetOtherVertex(e.Vertex2);
                    e.Vertex2.RemoveEdge(edge2);
                }
            }
        }
		/// <summary>
		/// 在列表中增加一条边
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <param name="e"></param>
		/// <returns></returns>
        public bool AddEdge(Vertex v1, Vertex v2, out Edge e)
        {
            // v1.AddEdge decides whether the edge is new. Only then are missing vertices appended,
            // each with Index set to its list position for MapPoint. On false nothing is added
            // here, and DrawGraphTool treats a non-null e as the edge already joining the two.
            if (v1.AddEdge(v2, out e))
            {
                if (!this.List.Contains(v1))
                {
                    this.List.Add(v1);
                    v1.Index = List.Count - 1;
                }
                if (!this.List.Contains(v2))
                {
                    this.List.Add(v2);
                    v2.Index = List.Count - 1;
                }
                return true;
            }
            return false;
        }
		/// <summary>
		/// 根据边分裂出两个新的区域
		/// </summary>
		/// <param name="e"></param>
        public void SplitRegions(Edge e)
        {
            // With no cached regions, every closed region is rebuilt from the graph; this is also
            // what happens for a null e at first setup. With a non-empty cache and a null e,
            // nothing changes.
            if ((this._regions == null) || (this._regions.Count == 0))
            {
                this._regions = this.GetRegions();
            }
            else if (e != null)
            {
                bool flag = false;
                foreach (ClosedRegion region in this._regions)
                {
                    // The first region holding both endpoints is cut along e. Its ring is walked
                    // from StartVertex to e.Vertex1. Edges from there up to e.Vertex2, plus e,
                    // form one new region; the remaining edges back to e.Vertex1, plus e, form the
                    // other. The two new regions replace the original.
                    if ((region.EdgeList.Contains(e.Vertex1) != null) && (region.EdgeList.Contains(e.Vertex2) != null))
                    {
                        ClosedRegion item = new ClosedRegion(e.Vertex1);
                        ClosedRegion region3 = new ClosedRegion(e.Vertex2);
                        int index = 0;
                        Vertex vertex = region.StartVertex;
                        while (index < region.EdgeList.Count)
                        {
                            vertex = region.EdgeList[index].GetOtherVertex(vertex);
                            if (vertex == e.Vertex1)
                            {
                                do
                                {
                                    index++;
                                    index = index % (region.EdgeList.Count);
                                    vertex = region.EdgeList[index].GetOtherVertex(vertex);
                                    item.EdgeList.Add(region.EdgeList[index]);
                                }
                                while (vertex != e.Vertex2);
                                item.EdgeList.Add(e);
                                index++;
                                index = index % (region.EdgeList.Count);
                                vertex = region.EdgeList[index].GetOtherVertex(vertex);
                                do
                                {
                                    region3.EdgeList.Add(region.EdgeList[index]);
                                    index++;
                                    index = index % (region.EdgeList.Count);
                                    vertex = region.EdgeList[index].GetOtherVertex(vertex);
                                }
                                while (vertex != e.Vertex1);
                                region3.EdgeList.Add(region.EdgeList[index]);
                                region3.EdgeList.Add(e);
                                // The loop is left right after the collection changes, so
                                // enumeration does not continue over it.
                                this._regions.Remove(region);
                                this._regions.Add(item);
                                this._regions.Add(region3);
                                break;
                            }
                            index++;
                        }
                        flag = true;
                        break;
                    }
                }
                // If no region contains both endpoints, the new edge is removed again without
                // cascading.
                if (!flag)
                {
                    this.RemoveEdge(e, false);
                }
            }
        }
		#endregion
		//// <summary>Build close region(全局,优化)
		//// </summary>Build close region cache
		public CloseRegions GetRegions()
		{
            // Rebuilds all closed regions. For each vertex in list order, every unvisited edge
            // seeds a depth-first search for a ring back to that vertex. Rings that FindRegion
            // accepts and that report IsClose are kept.
            CloseRegions regions = new CloseRegions();
			this.SetEdgeVisited(false);
			foreach (Vertex vertex in (VertexList)this._points)
			{
				foreach (Edge edge in vertex.Edges)
				{
					Edge curEdge = edge;
					if (!curEdge.IsVisited)
					{
						ClosedRegion region = new ClosedRegion(vertex);
						region.EdgeList.Add(curEdge);
						if (this.FindRegion(vertex, vertex, curEdge, region, regions) && region.IsClose)
						{
							regions.Add(region);
						}
					}
				}
				// Once a vertex is processed, all its edges are marked, so later searches neither
				// start with nor extend along them, because FindRegion also skips marked edges.
				foreach (Edge edge2 in vertex.Edges)
				{
					Edge edge3 = edge2;
					edge3.IsVisited = true;
				}
			}
			return regions;
		}
		/// <summary>Find region. Resource dfs, for region all edge in region are visited.局部
		/// </summary>Find a region
		/// <param name="firstV"></param>
		/// <param name="startV"></param>
		/// <param name="e"></param>
		/// <param name="region"></param>
		/// <param name="regions"></param>
		/// <returns></returns>
		protected bool FindRegion(Vertex firstV, Vertex startV, Edge e, ClosedRegion region, CloseRegions regions)
		{
			// Extends the path from the far end of e, skipping visited edges and the direct way
			// back to startV.
			Vertex vertex = e.GetOtherVertex(startV);
			foreach (Edge edge in vertex.Edges)
			{
				if (!edge.IsVisited && edge.GetOtherVertex(vertex) != startV)
				{
					// A non-null FindEdge means the next vertex is already on the path. If that
					// vertex is firstV the ring is closed, and it is kept only when regions does
					// not already hold an equal ring; any other repeat makes this branch fail.
					Edge edge2 = region.FindEdge(edge.GetOtherVertex(vertex), vertex);
					if (edge2 != null)
					{
						if (edge.GetOtherVertex(vertex) == firstV)
						{
							region.EdgeList.Add(edge);
							if (!regions.ContainRegion(region))
							{
								return true;
							}
							region.EdgeList.Remove(edge);
						}
						else
						{
							return false;
						}
					}
					else
					{
						// Otherwise the edge is pushed and the search recurses; on failure the
						// edge is popped again, backtracking to try the next edge.
						region.EdgeList.Add(edge);
						if (!this.FindRegion(firstV, vertex, edge, region, regions))
						{
							region.EdgeList.Remove(edge);
						}
						else
						{
							return true;
						}
					}
				}
			}
			return false;
		}
        /// <summary>Set edge visited
		/// </summary>
		public void SetEdgeVisited(bool isVisited)
		{
			// Sets the flag on every edge of every listed vertex. Traversals need this reset
			// first, or they skip edges marked by an earlier walk.
			foreach (Vertex vertex in (VertexList)this._points)
			{
				foreach (Edge edge in vertex.Edges)
				{
					edge.IsVisited = isVisited;
				}
			}
		}
		/// <summary>
		/// 绘制区域：填充闭合区域，绘制所有边，编辑或选中时绘制顶点符号
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pane"></param>
		/// <param name="pos"></param>
		/// <param name="scaleFactor"></param>
        public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor)
        {
			// Flags are cleared before the edge walk. Fills are painted first, so edges and then
			// symbols are drawn over them, and only edges reachable from List[0] are stroked.
			this.SetEdgeVisited(false);
            if (this.List.Count > 0)
            {
                if (this._regions != null)
                {
                    this._regions.FillRegions(g, pane, this, scaleFactor);
                }
                using (Pen pen = this._line.GetPen(pane, scaleFactor))
                {
                    this.DrawEdge(g, pane, pen, this.List[0], scaleFactor);
                }
            }
            if (this._symbol != null)
            {
                // Vertex symbols appear only while the curve is being edited or is selected.
                if (this.IsEditing || base.IsSelected)
                {
                    this._symbol.Draw(g, pane, this, scaleFactor, this._isSelected);
                }
            }
        }
        /// <summary>
		/// 绘制图例的键值
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pane"></param>
		/// <param name="rect"></param>
		/// <param name="scaleFactor"></param>
		public override void DrawLegendKey(Graphics g, GraphPane pane, RectangleF rect, float scaleFactor)
        {
            float y = rect.Top + (rect.Height / 2f);
        }
		/// <summary>
		/// 获取数据点在图上的屏幕坐标
		/// </summary>
		public override bool GetCoords(GraphPane pane, int i, out string coords)
        {
            // Returns false for an out-of-range i, for invalid points, and for points whose pixel
            // position lies outside the chart rectangle.
            coords = string.Empty;
            if ((i < 0) || (i >= this._points.Count))
            {
                return false;
            }
            PointPair pair = this._points[i];
            if (pair.IsInvalid)
            {
                return false;
            }
            double x;
            double y;
			double curZ;
			ValueHandler valueHandler = new ValueHandler(pane, false);
			valueHandler.GetValues(this, i, out x, out curZ, out y);
            Axis yAxis = this.GetYAxis(pane);
            Axis xAxis = this.GetXAxis(pane);
            PointF tmpPF = new PointF(xAxis.Scale.Transform(this._isOverrideOrdinal, i, x), yAxis.Scale.Transform(this._isOverrideOrdinal, i, y));
            if (!pane.Chart.Rect.Contains(tmpPF))
            {
                return false;
            }
            // The pixel position is written twice as whole numbers; for example, X 120.4 and Y
            // 45.6 give "120,46,120,46".
            coords = string.Format("{0:f0},{1:f0},{2:f0},{3:f0}", new object[] { tmpPF.X, tmpPF.Y, tmpPF.X, tmpPF.Y });
            return true;
        }

        /// <summary>
        /// Adds the curve through the first <paramref name="count"/> points to the path. The
        /// points are copied to an array of their own because libgdiplus (Mono) refuses the
        /// offset form of AddCurve for a two-point curve, which every edge is.
        /// </summary>
        internal static void AddCurve(GraphicsPath path, PointF[] points, int count, float tension)
        {
            PointF[] curve = new PointF[count];
            Array.Copy(points, curve, count);
            path.AddCurve(curve, tension);
        }

        /// <summary>
        /// Path counterpart of the Graphics DrawEdge: the same depth-first walk adds each edge's
        /// curve and then starts a new figure, so edges are not joined into one figure.
        /// </summary>
        protected void DrawEdge(GraphicsPath path, GraphPane pane, Vertex v, float scaleFactor)
        {
			foreach (Edge edge in v.Edges)
			{
				if (!edge.IsVisited)
				{
					edge.IsVisited = true;
                    PointF[] arrLines;
                    int count;
                    if (this.GetEdgeLinePoints(pane, v, edge.GetOtherVertex(v), scaleFactor, out arrLines, out count))
                    {
                        AddCurve(path, arrLines, count, this.SmoothTension);
                        path.StartFigure();
                    }
					this.DrawEdge(path, pane, edge.GetOtherVertex(v), scaleFactor);
				}
			}
		
		}
        /// <summary>
        /// Vertices are tested before edges. A hit on either reports HitBorder; anything else
        /// reports HitNothing.
        /// </summary>
        public HitType HitTest(GraphPane pane, PointF ptMouse)
        {
			if (this.GetVertex(pane, ptMouse) != null)
			{
				return HitType.HitBorder;
			}
            if (this.GetEdge(pane, ptMouse) != null)
            {
                return HitType.HitBorder;
            }
            return HitType.HitNothing;
        }
        public GraphicsPath MakePath(GraphPane pane, out Pen pen)
        {
			// Flags are reset inline here rather than through SetEdgeVisited, with the same
			// effect.
			foreach (Vertex vertexOfPoints in this.List)
			{
				foreach (Edge edge in vertexOfPoints.Edges)
				{
					edge.IsVisited = false;
				}
			}
			if (this.List.Count > 0)
            {
                // The pen and path are new objects that this class does not keep, and both are
                // null when the vertex list is empty. The pen is black whatever the line settings
                // are.
                pen = new Pen(Color.Black);
                GraphicsPath path = new GraphicsPath();
				DrawEdge(path, pane, this.List[0], pane.CalcScaleFactor());
				return path;
            }
            pen = null;
            return null;
        }

        internal void CombinRegions(Edge e, Vertex v1, Vertex v2)
        {
            // GetRegions(e) is expected to return the two regions sharing e, read as elements 0
            // and 1; when it returns null nothing changes.
            ClosedRegion[] clsRegs = this._regions.GetRegions(e);
            // The merged ring starts at v1. The first region contributes its boundary from v1 to
            // v2, the second its boundary from v2 back to v1, and the merged ring replaces both.
            ClosedRegion clsRegNew = new ClosedRegion(v1);
            if(clsRegs != null)
            {
                this.AddRegion(clsRegs[0], v1, v2, clsRegNew);
                this.AddRegion(clsRegs[1], v2, v1, clsRegNew);
                this._regions.Remove(clsRegs[0]);
                this._regions.Remove(clsRegs[1]);
                this._regions.Add(clsRegNew);
            }
        }

        /// <summary>
        /// Finds vertex1 by walking the ring from StartVertex, then copies edges into destRegion
        /// until vertex2 is reached. It copies backwards when the next vertex is vertex2 or has no
        /// edges left, and forwards otherwise.
        /// </summary>
        private void AddRegion(ClosedRegion closedRegion, Vertex vertex1, Vertex vertex2, ClosedRegion destRegion)
        {
            Vertex vertex = closedRegion.StartVertex;
            for (int index = 0; index < closedRegion.EdgeList.Count; ++index)
            {
                if (vertex == vertex1)
                {
                    vertex = closedRegion.EdgeList[index].GetOtherVertex(vertex);
                    if (vertex == vertex2 || vertex.Edges.Count == 0)
                    {
                        vertex = vertex1;
                        do
                        {
                            --index;
                            if (index < 0)
                                index = closedRegion.EdgeList.Count - 1;
                            // Copying stops at the first edge touching a vertex that has no edges
                            // left.
                            if (closedRegion.EdgeList[index].Vertex2.Edges.Count == 0 || closedRegion.EdgeList[index].Vertex1.Edges.Count == 0)
                            {
                                return;
                            }
                            destRegion.EdgeList.Add(closedRegion.EdgeList[index]);
                            vertex = closedRegion.EdgeList[index].GetOtherVertex(vertex);
                        }
                        while (vertex != vertex2);
                    }
                    else if (vertex.Edges.Count != 0)
                    {
                        do
                        {
                            if (closedRegion.EdgeList[index].Vertex2.Edges.Count == 0 || closedRegion.EdgeList[index].Vertex1.Edges.Count == 0)
                            {
                                return;
                            }

                            destRegion.EdgeList.Add(closedRegion.EdgeList[index]);
                            ++index;
                            index %= closedRegion.EdgeList.Count;
                            vertex = closedRegion.EdgeList[index].GetOtherVertex(vertex);
                        }
                        while (vertex != vertex2);
                        destRegion.EdgeList.Add(closedRegion.EdgeList[index]);
                    }
                    // Returns after the first match of vertex1; a ring without vertex1 adds
                    // nothing.
                    return;
                }
                vertex = closedRegion.EdgeList[index].GetOtherVertex(vertex);
            }
        }

        /// <summary>
        /// Returns the first cached region whose PointInRegion holds for pointF, or null when none
        /// does.
        /// </summary>
        internal ClosedRegion GetRegion(GraphRegion region, GraphPane pane, float scaleFactor, PointF pointF)
        {
            foreach (ClosedRegion item in this._regions)
            {
                if (item.PointInRegion(region, pane, scaleFactor, pointF))
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
