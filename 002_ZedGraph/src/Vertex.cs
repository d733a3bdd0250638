using System;
using System.Runtime.Serialization;
using System.Xml;

namespace ZedGraph
{
    /// <summary>
    ///  define a vertex containning all the edges
    /// </summary>
    [Serializable]
    public class Vertex:ISerializable
    {
        #region Fields
        /// <summary>
        /// EdgeList contain all the edges contains this vertex
        /// </summary>
        private EdgeList _edges;
        /// <summary>
        /// The position in the graph
        /// </summary>
        private PointPair _point;
        /// <summary>
        /// A static value used to defin the index value. Every vertex
        /// has a index, when a new Vertex created, the static VALUE
        /// 'i' increase 1
        /// </summary>
        private static int __i=0;
        /// <summary>
        /// Mark the index of this vertex, every time create a new vertex
        /// the index value increase 1
        /// </summary>
        private int _index;
        /// <summary>
        /// A Mark whether this vertex is a fix vertex or not
        /// </summary>
        private bool _isFixVertex;
        #endregion

        #region ISerializable Members

        /// <summary>
        /// The static counter is serialized as well, so deserializing a vertex sets it to the value
        /// saved with that vertex.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            info.AddValue( "i", __i );
            info.AddValue( "edges", _edges );
            info.AddValue( "point", _point );
            info.AddValue( "index",_index );
            info.AddValue( "isFixVertex",_isFixVertex );
            
        }

        // The special constructor is used to deserialize values. 
        protected Vertex (SerializationInfo info, StreamingContext context)
        {
            // Restores the shared counter; the last vertex deserialized decides the next index
            // handed out.
            __i = info.GetInt32( "i" );
            // Reset the property value using the GetValue method.
            _edges = (EdgeList)info.GetValue( "edges", typeof( EdgeList ) );
            _point = (PointPair)info.GetValue( "point", typeof( PointPair ) );
            _index = info.GetInt32( "index" );
            _isFixVertex = info.GetBoolean( "isFixVertex" );
        }
           #endregion

        #region ISerializable Support
        /// <summary>
        /// Writes only the counter, index and fix flag; the point and edges are not included in the
        /// XML.
        /// </summary>
        public XmlElement SaveToXml(XmlNode parent)
        {
            XmlElement elem = parent.OwnerDocument.CreateElement("VERTEX");
            parent.AppendChild( elem );
            elem.SetAttribute( "I", __i.ToString() );
            elem.SetAttribute( "INDEX", _index.ToString() );
            elem.SetAttribute( "ISFIXVERTEX", _isFixVertex.ToString() );
           
           return elem;
        
        }
        #endregion

        #region Properties
        /// <summary>
        /// True if this vertex is a fix vertex
        /// </summary>
        public bool IsFixVertex
        {
            get { return _isFixVertex; }
            set { _isFixVertex = value; }
        }
        /// <summary>
        /// get the index of this vertex
        /// </summary>
        /// <value> return the index </value>
        public int Index
        { 
            get{ return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// get the EdgeList contains all the edges related this Vertex
        /// </summary>
        /// <value> return the EdgeList </value>
        public EdgeList Edges
        {
            get{ return _edges; }
            set { _edges = value; }
        }
        /// <summary>
        /// Get the PointPair of this Vertex
        /// </summary>
        /// <value> return the PointPair of this vertex</value>
        public PointPair Point
        { 
            get{ return _point;}
            set{ _point = value;}
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Vertex()
        {
 
            // Every constructor chains here, so each vertex gets a fresh edge list and the next
            // index.
            _edges = new EdgeList();
            // Post-increment: the first vertex gets 0, the next 1, and so on.
            Index=  __i++;
            _isFixVertex = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">PointPair of this vertex</param>
        public Vertex( PointPair p ):this()
        { 
            _point = p;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">PointPair of this vertex</param>
        /// <param name="isFixVertex">The state of this vertex, if fixVertex</param>
        public Vertex( PointPair p ,bool isFixVertex):this(p)
        { 
            _isFixVertex = isFixVertex;
        }


        /// <summary>
        /// Add edge with another vertex "v", the edge defined by this vertex and another vertex "v".<br />
        /// </summary>
        /// <param name="v">The given vertex, this the this vertex and the given vertex defined a edge</param>
        /// <param name="e">if succeed exe is the Edge add into EdgeList(in Vertex), else return the edge of this vertex defined</param>
        /// <returns>true if succeed</returns>
        public bool AddEdge(Vertex v, out Edge e)
        {
            // An existing edge to v is reused instead of adding a duplicate; in that case e is the
            // existing edge and the result is false.
            e = _edges.Contains( v );
            if( e == null)
            {
                PointPairList pList = new PointPairList();
                // A new edge starts with an empty point list.
                e = new Edge(this,v);
                e.Points = pList;
                // The edge is registered on both endpoints so that either vertex can find it.
                _edges.Add( e );
                v.Edges.Add( e );
                return true;
            }
            return false;   
        }
        /// <summary>
        /// remove the edge defined by this vertex and another vertex "v"
        /// </summary>
        /// <param name="v">the vertex used to define the edge along with this vertex </param>
        public void RemoveEdge(Vertex v)
        {
            // Removes from both sides; each list removes the first edge that touches the other
            // vertex.
            _edges.Remove( v );
            v.Edges.Remove(this);
        }
        /// <summary>
        /// remove the edge from the EdgeList and the edge is also removed from the other vertex
        /// </summary>
        /// <param name="e">the edge to be removed </param>
        public void RemoveEdge(Edge e)
        {
            _edges.Remove( e );
            // Removes the edge from this vertex and from its other endpoint, keeping both edge
            // lists consistent.
            e.GetOtherVertex( this ).Edges.Remove( e );
        }
    }
}
