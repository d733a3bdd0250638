/*
 * A serializable list of star-chart curves that draws each curve in list order onto the same item,
 * so later curves paint over earlier ones.
 */
using System;
using System.Collections.Generic;

namespace ZedGraph
{
    [Serializable()]
    public class StarCurves : List<StarCurve>
    {
        public StarCurves() { }

        public void Draw(System.Drawing.Graphics g, GraphPane pane,StarItem item, float scaleFactor) {
            foreach (StarCurve curve in this)
            {
                curve.Draw(g,  pane, item, scaleFactor);
            }
        }
    }
}
