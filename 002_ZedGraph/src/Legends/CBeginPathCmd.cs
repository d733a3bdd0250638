/*
 * Draw command that only stores a type number; its Do draws nothing and leaves the shared drawing
 * state unchanged.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ZedGraph.Legends
{
    public class CBeginPathCmd : CDrawCmd
    {
        public int m_type;
        public CBeginPathCmd(int type)
        {
            m_type = type;
        }
        public override void Do(Graphics g, RectangleF rcCanvas)
        {
        }

    }
}
