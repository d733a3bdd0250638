using System;
using System.Collections.Generic;

namespace ZedGraph
{
    /// <summary>
    /// EdgeList contains edges in a ZedGraph
    /// </summary>
    [Serializable]
    public class EdgeList : List<Edge> 
    {
        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public EdgeList()
        {
        }

        /// <summary>
        /// Find an edge in this EdgeList that contains the given vertex "v" 
        /// and doesn't contain the given vertex "exclude".<br />
        /// </summary>
        /// <param name="v">Vertex to be check</param>
        /// <param name="exclude">the vertex which is viewed as not exist </param>
        /// <returns>the found edge, null otherwise</returns>
        public Edge Contains(Vertex v, Vertex exclude)
        {
            // Returns the first edge touching v whose endpoints are both different from exclude;
            // order of the list decides among several.
            foreach (Edge e in this)
            {
                // Edge.Equals with a Vertex is used as the test for "this edge has v as an
                // endpoint".
                if (e.Equals(v) && (e.Vertex1 != exclude) && (e.Vertex2 != exclude))
                {
                    return e;
                }
            }

            return null;
        }
        /// <summary>
        /// Find an edge in this EdgeList that contains the given vertex "v".<br />
        /// </summary>
        /// <param name="v">Vertex to be check</param>
        /// <returns>the found edge, null otherwise</returns>
        public Edge Contains(Vertex v)
        {
            foreach (Edge e in this)
            {
                if (e.Equals(v))
                {
                    return e;
                }
            }

            return null;
        }
        /// <summary>
        /// Remove the first edge in this EdgeList that contains the given vertex "v". <br />
        /// </summary>
        /// <param name="v">the vertex whose edge is removed</param>
        public void Remove(Vertex v)
        {
            // Leaving the loop right after removing keeps the enumerator from running on a
            // modified list; only one edge is removed.
            foreach (Edge e in this)
            {
                if (e.Equals(v))
                {
                    this.Remove(e);
                    break;
                }
            }

        }

        #endregion
    }
}
