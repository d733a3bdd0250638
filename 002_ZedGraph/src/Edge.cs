using System;

namespace ZedGraph
{
    /// <summary>
    /// An edge of a <see cref="GraphRegion"/> network: the link between two vertices.
    /// </summary>
    [Serializable]
    public class Edge
    {
        private Vertex _vertex1;
        private Vertex _vertex2;
        private bool _isVisited;
        private PointPairList _points;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="v1">The first end</param>
        /// <param name="v2">The second end</param>
        public Edge( Vertex v1, Vertex v2 )
        {
            _vertex1 = v1;
            _vertex2 = v2;
        }

        /// <summary>The first end of the edge</summary>
        public Vertex Vertex1
        {
            get { return _vertex1; }
            set { _vertex1 = value; }
        }

        /// <summary>The second end of the edge</summary>
        public Vertex Vertex2
        {
            get { return _vertex2; }
            set { _vertex2 = value; }
        }

        /// <summary>Marks the edge as passed by a walk over the network</summary>
        public bool IsVisited
        {
            get { return _isVisited; }
            set { _isVisited = value; }
        }

        /// <summary>The points between the two ends</summary>
        public PointPairList Points
        {
            get { return _points; }
            set { _points = value; }
        }

        /// <summary>
        /// The end of this edge that is not <paramref name="v"/>.
        /// </summary>
        public Vertex GetOtherVertex( Vertex v )
        {
            return v == _vertex1 ? _vertex2 : _vertex1;
        }

        /// <summary>
        /// True if <paramref name="v"/> is one of the ends of this edge.
        /// </summary>
        public bool Equals( Vertex v )
        {
            return v == _vertex1 || v == _vertex2;
        }
    }
}
