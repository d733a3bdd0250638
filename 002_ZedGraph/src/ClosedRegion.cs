using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph{
    /// <summary>
    /// ClosedRegion defines a region which constructed by edge and vertex
    /// </summary>
    [Serializable]
    public class ClosedRegion : ISerializable
    {
        #region Fields
        /// <summary>
        /// EdgeList contains all the edges
        /// </summary>
        private EdgeList _edgeList;
        /// <summary>
        /// The start vertex which forms the region
        /// </summary>
        private Vertex _startVertex;
        /// <summary>
        /// The region of this fill
        /// </summary>
        private Fill _fill;
        /// <summary>
        /// The selected state, TRUE if this region is selected
        /// </summary>
        private bool _isSelected;

        #endregion

        #region Properties

        /// <summary>
        /// True if this ClosedRegion is selected
        /// </summary>
        public bool IsSelected
        {
            // Selection state is not written by GetObjectData, so a deserialized region starts
            // unselected.
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Get the Fill of this ClosedRegions<br />
        /// </summary>
        public Fill Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        /// <summary>
        /// Get the EdgeList of this ClosedRegion. 
        /// </summary>
        /// <value> all the edges in this ClosedRegion </value>
        public EdgeList EdgeList
        {
            get { return _edgeList; }
            set { _edgeList = value; }
        }
        /// <summary>
        /// The start vertex of this ClosedRegion
        /// </summary>
        /// <value> the start vertex </value>
        public Vertex StartVertex
        {
            get { return _startVertex; }
            set { _startVertex = value; }
        }
                 
        #endregion


        #region ISerializable Members

        /// <summary>
        /// Serializes only the edges, start vertex and fill; IsSelected is left out.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context)
        {
            info.AddValue( "edgeList", _edgeList );
            info.AddValue( "startVertex", _startVertex );
            info.AddValue( "fill", _fill );

        }

        // The special constructor is used to deserialize values. 
        protected ClosedRegion(SerializationInfo info, StreamingContext context)
        {          
            _edgeList = (EdgeList)info.GetValue( "edgeList", typeof( EdgeList ) );
            _startVertex = (Vertex)info.GetValue( "startVertex", typeof( Vertex ) );
            _fill = (Fill)info.GetValue( "fill", typeof( Fill ) );

        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="startVertex">The start vertex</param>
        public ClosedRegion(Vertex startVertex)
		{
            _startVertex = startVertex;
            _edgeList = new EdgeList();
            // A new region gets a transparent fill, so it is invisible until a fill is assigned.
            _fill = new Fill( Color.Transparent );
            _isSelected = false;
        }

        /// <summary>
        /// True if this ClosedRegion is closed
        /// </summary>
        public bool IsClose 
        { 
            get 
            { 
                // At least three edges are needed to enclose an area.
                if( _edgeList!= null && _edgeList.Count > 2)
                {
                    // Closed when the first edge meets the last edge at one of the last edge's
                    // endpoints, which relies on Edge.Equals accepting a Vertex.
                    if(_edgeList[0].Equals( _edgeList[_edgeList.Count-1].Vertex1) ||
                         _edgeList[0].Equals(_edgeList[_edgeList.Count-1].Vertex2))
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The hash uses object identity while Equals compares contents, so equal regions may hash
        /// differently in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode ();
        }
        /// <summary>
        /// Two regions are equal when they have the same start vertex and the same edges, either in
        /// the same order or in reverse order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is ClosedRegion)
            {
                ClosedRegion r = (ClosedRegion)obj;

                if( r.StartVertex != _startVertex )
                    return false;
                if(r.EdgeList.Count != _edgeList.Count )
                    return false;
                // Same first edge: compare the remaining edges pairwise in the same order.
                if( _edgeList[0] == r.EdgeList[0])
                {
                    for(int i=1; i < _edgeList.Count; i++)
                    {
                        if( _edgeList[i] != r.EdgeList[i])
                            return false;
                    }
                    return true;
                }
                // Otherwise, if the other region's first edge is this region's last edge, walk
                // this list backwards; with 4 edges, i = 1 pairs with index 2.
                if( r.EdgeList[0] == _edgeList[_edgeList.Count-1])
                {
                    for(int i=1; i < _edgeList.Count; i++)
                    {
                        if( r.EdgeList[i] != _edgeList[_edgeList.Count -i - 1])
                            return false;
                    }
                    return true;
                }
                return false;
    
            }
            else
                return base.Equals (obj);
        }
        /// <summary>
        /// find the edge belonged to the given vertex v and the edge is different from the exang;e "exclude",
        /// then we know the current ClosedRegion is defined by edge and vertex
        /// </summary>
        /// <param name="v">a vertex which this ClosedRegion may contain</param>
        /// <param name="exclude">this edge shouldn't be counted</param>
        /// <returns>the edge conisits of the vertex, null if ERROR</returns>
        public Edge FindEdge(Vertex v, Vertex exclude)
        {
            Edge e = _edgeList.Contains(v,exclude);
                return e;
  
        }

        /// <summary>
        /// check whether the given the mouse position falls in this ClosedRegion
        /// </summary>
        /// <param name="region">GraphRegion in ZedGraph</param>
        /// <param name="pane">GraphPane in ZedGraph</param>
        /// <param name="scaleFactor">The scale factor of given graph</param>
        /// <param name="ptMouse"> The mouse position in graph </param>
        /// <returns>true if the mouse falls in this ClosedRegion</returns>
        public bool PointInRegion(GraphRegion region,GraphPane pane, float scaleFactor,PointF ptMouse)
        {
            // Rebuilds the outline in the same way as FillRegion, so hit-testing matches what is
            // painted.
            using (GraphicsPath region1 = new GraphicsPath())
            {
                // Edges are walked starting from the start vertex, and each step moves to the far
                // end of the current edge; the edge list must therefore be ordered as a chain.
                Vertex vertex = _startVertex;

                foreach (Edge e in this._edgeList)
                {
                    PointF[] curve1;
                    int extraPoint;


                    // Edges that yield no points are skipped but still advance the walk.
                    if (region.GetEdgeLinePoints(pane, vertex, e.GetOtherVertex(vertex), scaleFactor, out curve1, out extraPoint))
                    {
                        // Only the first extraPoint points are used as the curve, with the
                        // region's smoothing tension.
                        GraphRegion.AddCurve(region1, curve1, extraPoint, region.SmoothTension);
                    }
                    vertex = e.GetOtherVertex(vertex);
                     
                }

                // IsVisible tests the point against the path's fill area, in the same coordinates
                // the curves were built in.
                return region1.IsVisible(ptMouse);
            }
        }
        /// <summary>
        /// Fill the ClosedRegion in the given graph
        /// </summary>
        /// <param name="g">Graphic object in GDI+ system</param>
        /// <param name="pane">GraphPane in ZedGraph</param>
        /// <param name="region">GraphRegion in ZedGraph</param>
        /// <param name="scaleFactor">The scale factor of given graph</param>
        public void FillRegion(Graphics g, GraphPane pane, GraphRegion region, float scaleFactor)
        {
            // Selected regions are not filled here.
            if (!_isSelected)
            {
                using (GraphicsPath curFilledRegion = new GraphicsPath())
                {
                    Vertex vertex = _startVertex;

                    foreach (Edge e in this._edgeList)
                    {
                        PointF[] curve1;
                        int extraPoint;

                        if (region.GetEdgeLinePoints(pane, vertex, e.GetOtherVertex(vertex), scaleFactor, out curve1, out extraPoint))
                        {
                            GraphRegion.AddCurve(curFilledRegion, curve1, extraPoint, region.SmoothTension);
                        }
                        vertex = e.GetOtherVertex(vertex);

                    }
                    // The brush is sized to the path bounds so gradient fills span the whole
                    // region.
                    Brush brush = this._fill.MakeBrush(curFilledRegion.GetBounds());
                    using (brush)
                    {
                        g.FillPath(brush, curFilledRegion);
                    }
                }

            }
        }



        #endregion
    }
}
