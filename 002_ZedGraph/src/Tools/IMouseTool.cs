/*
 * Mouse tool contract: press gets a Graphics, point and pane, move gets point and pane, release
 * gets nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Tools
{
    public interface IMouseTool
    {
        bool OnMouseDown(Graphics g, PointF mousePt, GraphPane pane);
        bool OnMouseUp();
        bool OnMouseMove(PointF mousePt, GraphPane pane);
    }
}
