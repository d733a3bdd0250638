using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    /// <summary>
    /// A Collection Class for ClosedRegion, which defines a region bounded by edges and vertices
    /// </summary>
    [Serializable]
    public class CloseRegions : List<ClosedRegion>
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CloseRegions()
        {
        }

        #endregion

        #region Method

        /// <summary>
        /// check whether the CloseRegions contain the given ClosedRegion "r"
        /// </summary>
        /// <param name="r">ClosedRegion to be check</param>
        /// <returns>true if succeed, false otherwise</returns>
        public bool ContainRegion(ClosedRegion r)
        {
            // Only regions with more than two edges are compared; smaller ones can never match.
            foreach (ClosedRegion region in this)
            {
                if (region.EdgeList.Count > 2)
                {

                    if (region.Equals(r))
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        ///  fill all the ClosedRegion in CloseRegions
        /// </summary>
        /// <param name="g">graphic in GDI+ system</param>
        /// <param name="pane">GraphPane of ZedGraph to be filled</param>
        /// <param name="region">The GraphRegion in the GraphPane</param>
        /// <param name="scaleFactor">The scaleFactor can be found in graph</param>
        public bool FillRegions(Graphics g, GraphPane pane, GraphRegion region, float scaleFactor)
        {
            // Every region is painted in list order, so later regions draw over earlier ones where
            // they overlap; the return value is always false.
            foreach (ClosedRegion r in this)
            {
                r.FillRegion(g, pane, region, scaleFactor);
            }
            return false;
        }
        /// <summary>
        /// Get the two ClosedRegions "e" belonged to
        /// </summary>
        /// <param name="e">Edge to be checked</param>
        /// <returns>an array which contains two regions. if in the array[1] == array[0], 
        /// it's obvious that this edge direction is differenct from the both regions</returns>
        public ClosedRegion[] GetRegions(Edge e)
        {
            // Holds at most two regions, because an edge borders at most two closed areas.
            ClosedRegion[] regions = new ClosedRegion[2];
            int count = 0;
            foreach (ClosedRegion r in this)
            {
                if (r.EdgeList.Contains(e))
                {
                    regions[count++] = r;
                    // Returns as soon as the second region is found; the rest of the list is not
                    // searched.
                    if (count == 2)
                        return regions;
                }
            }
            // Null unless exactly two regions contain the edge; a single containing region is not
            // returned.
            return null;
        }
        #endregion
    }
}
