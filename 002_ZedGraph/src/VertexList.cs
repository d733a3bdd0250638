using System;
using System.Collections.Generic;
using System.Xml;

namespace ZedGraph
{
    /// <summary>
    /// VertifiedList contain all the vertices with the order of creation
    /// </summary>
    [Serializable]
    public class VertexList : List<Vertex>, IPointListEdit, System.ICloneable
    {
        #region ISerializable Support
        /// <summary>
        /// Writes an empty element, as the other point lists do, and attaches it to the parent.
        /// </summary>
        public XmlElement SaveToXml(XmlNode parent)
        {
            XmlElement elem = parent.OwnerDocument.CreateElement("DATASOURCEPOINTLIST");
            parent.AppendChild(elem);
            return elem;
        } 
        
        /// <summary>
        /// Reads nothing and always reports success.
        /// </summary>
        public bool LoadFromXml(XmlNode xn)
        {
            return true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public VertexList()
        {
            
        }

        /// <summary>
        /// Copy is shallow: both lists share the same Vertex objects.
        /// </summary>
        public VertexList(VertexList vl)
        {
            AddRange(vl);
        }

        /// <summary>
        /// Indexer to access the <see cref="PointPair"/> of the specified <see cref="Vertex"/> object by its
        /// ordinal position in the list.
        /// </summary>
        /// <param name="index">The ordinal position (zero-based) in the list of the
        /// <see cref="Vertex"/> object.
        /// </param>
        /// <returns>The <see cref="PointPair"/> of the <see cref="Vertex"/> at the specified position.
        /// </returns>
        PointPair IPointListEdit.this[int index]
        {
            // Editable point access goes straight to the vertex, so writing here moves the vertex
            // seen by every edge.
            get { return this[index].Point; }
            set { this[index].Point = value; }
        }

        /// <summary>
        /// Add a new <see cref="PointPair"/> to the list, given the specified X and Y values.
        /// </summary>
        /// <param name="point">The <see cref="PointPair"/> object to be added to the list.
        /// </param>
        void IPointListEdit.Add(PointPair point)
        {
            // Points cannot be added through the interface, because a vertex needs edges as well
            // as a point.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Add a new <see cref="Vertex"/> to the list, given the specified X and Y values.
        /// </summary>
        /// <param name="x">The X value of the <see cref="PointPair"/> to be added.</param>
        /// <param name="y">The Y value of the <see cref="PointPair"/> to be added.</param>
        void IPointListEdit.Add(double x, double y)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Remove a single <see cref="Vertex"/> object that is specified by its ordinal
        /// index.
        /// </summary>
        /// <param name="index">The ordinal position (zero-based) of the
        /// <see cref="Vertex"/> object that is to be removed.</param>
        void IPointListEdit.RemoveAt(int index)
        {
            // Removing a vertex also drops its edges and any vertices that are left with no edges.
            Vertex v = this[index];

            // delete all edges defined by this vertex and another vertex
            for (int i = v.Edges.Count - 1; i >= 0; i--)
            {
                // Removal is done from the neighbour's side, which also clears the edge from
                // v.Edges.
                v.Edges[i].GetOtherVertex(v).RemoveEdge(v);
            }

            // remove the vertex  
            this.RemoveAt(index);

            // remove vertex which belongs to nothing
            for (int i = Count - 1; i >= 0; i--)
            {
                // Backwards again so that removals do not shift indices still to be visited; any
                // isolated vertex is dropped, not only former neighbours.
                if (this[i].Edges.Count == 0)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Remove all <see cref="PointPair"/> objects from the <see cref="IPointList"/>
        /// </summary>
        void IPointListEdit.Clear()
        {
            // Clears only this list; the vertices' edge lists are left as they are.
            this.Clear();
        }

        /// <summary>
        /// Indexer to access the specified <see cref="PointPair"/> object by its
        /// ordinal position in the list.  This indexer is read-only.  Use the
        /// Add() and Insert() methods to add <see cref="PointPair"/> items to
        /// the list.
        /// </summary>
        /// <param name="index">The ordinal position (zero-based) in the list of the
        /// <see cref="PointPair"/> object to be returned.
        /// </param>
        /// <returns>The <see cref="PointPair"/> object at the specified position.
        /// </returns>
        PointPair IPointList.this[int index]
        {
            get { return this[index].Point; }
        }

        /// <summary>
        /// Property method to return the number of <see cref="PointPair"/> items in
        /// the list.
        /// </summary>
        int IPointList.Count
        {
            get { return this.Count; }
        }

        object System.ICloneable.Clone()
        {
            // Clone uses the copy constructor, so the clone shares Vertex instances with the
            // original.
            return new VertexList(this);
        }

        #endregion
    }
}
