/*
 * Draws one line with the current pen; the shared position is read but never moved.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	public class CLineCmd : CDrawCmd
	{
		public float m_x2;
		public float m_y2;
		public int m_type;
		public CLineCmd(int type, float x2, float y2)
		{
			m_type = type;
			m_x2 = x2;
			m_y2 = y2;
		}
		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			// Type 0 draws a segment centred on the position, from (g_x − x2, g_y − y2) to (g_x +
			// x2, g_y + y2). Every other type draws from the position to the absolute point (x2,
			// y2).
			if (m_type == 0)
			{
				g.DrawLine(ShapeParser.g_pen,
					ShapeParser.MapX(ShapeParser.g_x - m_x2, rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y - m_y2, rcCanvas),
					ShapeParser.MapX(ShapeParser.g_x + m_x2, rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y + m_y2, rcCanvas));
			}
			else
			{
				g.DrawLine(ShapeParser.g_pen,
					ShapeParser.MapX(ShapeParser.g_x, rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y, rcCanvas),
					ShapeParser.MapX(m_x2, rcCanvas),
					ShapeParser.MapY(m_y2, rcCanvas));
			}
		}
	}
}
