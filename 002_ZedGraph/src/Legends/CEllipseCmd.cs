/*
 * Draws a shape centred on the current shared position, chosen by m_type: 0 a circle, 1 a
 * triangle, 2 a rectangle, 3 an ellipse. Any other type draws nothing. m_x2 and m_y2 are
 * half-extents in logical units, mapped to the canvas through the ShapeParser helpers. Each shape
 * is filled with the current brush unless the brush colour is Transparent, in which case only its
 * outline is drawn with the current pen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 30-Par：圆（30，2，.。。。）
	/// 16-Par：椭圆（16，2....）
	/// 20-Par：矩形（20，2....）
	/// 绘制一个圆
	/// 格式：
	///	.Circle r
	/// r:圆的半径
	///  </summary>
	public class CEllipseCmd : CDrawCmd
	{
		public float m_x2;
		public float m_y2;
		public int m_type;
		public CEllipseCmd(int type, float x2, float y2)
		{
			m_type = type;
			m_x2 = x2;
			m_y2 = y2;
		}
		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			if (m_type == 0 || m_type == 3)
			{
				float x = m_x2;
				float y = m_y2;
				if (m_type == 0)
				{
					// For a circle, a mapped diameter under 4 replaces the half-extent with 4 /
					// g_scalex, or 4 / g_scaley for the height, so tiny circles stay visible.
					if (ShapeParser.MapW(m_x2 * 2) < 4)
					{
						x = 4 / ShapeParser.g_scalex;
					}
					if (ShapeParser.MapH(m_y2 * 2) < 4)
					{
						y = 4 / ShapeParser.g_scaley;
					}
				}
				// Box centred on the position; for example, position (10,10) with half-extents 3
				// and 2 spans logical x 7 to 13 and y 8 to 12 before mapping.
				RectangleF rcDest = new RectangleF(ShapeParser.MapX(ShapeParser.g_x - x, rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y - y, rcCanvas),
					ShapeParser.MapW(x * 2),
					ShapeParser.MapH(y * 2));
				if (m_type == 0)
				{
					// A circle is squared by cutting the longer side down to the shorter one while
					// keeping the top-left corner, so it sits in that corner of the original box.
					if (rcDest.Width != rcDest.Height)
					{
						rcDest.Width = Math.Min(rcDest.Width, rcDest.Height);
						rcDest.Height = rcDest.Width;
					}
				}
				if (ShapeParser.g_cBrush == Color.Transparent)
				{
					g.DrawEllipse(ShapeParser.g_pen,
					rcDest);
				}
				else
				{
					g.FillEllipse(ShapeParser.g_brush,
					rcDest);
				}
			}
			else if (m_type == 1)
			{
				// Triangle whose base is at yl + h/2 and whose apex is at yl - h/2; both its width
				// and height come from m_x2, so m_y2 is not read here.
				float xl = ShapeParser.MapX(ShapeParser.g_x, rcCanvas);
				float yl = ShapeParser.MapY(ShapeParser.g_y, rcCanvas);
				float w = ShapeParser.MapW(m_x2);
				float h = ShapeParser.MapH(m_x2);
				if (ShapeParser.g_cBrush != Color.Transparent)
				{
					GraphicsPath gp = new GraphicsPath();
					gp.StartFigure();
					gp.AddLine(xl - w / 2, yl + h / 2, xl + w / 2, yl + h / 2);
					gp.AddLine(xl + w / 2, yl + h / 2, xl, yl - h / 2);
					gp.AddLine(xl, yl - h / 2, xl - w / 2, yl + h / 2);
					gp.CloseFigure();
					g.FillPath(ShapeParser.g_brush, gp);
				}
				else
				{
					g.DrawLine(ShapeParser.g_pen, xl - w / 2, yl + h / 2, xl + w / 2, yl + h / 2);
					g.DrawLine(ShapeParser.g_pen, xl + w / 2, yl + h / 2, xl, yl - h / 2);
					g.DrawLine(ShapeParser.g_pen, xl, yl - h / 2, xl - w / 2, yl + h / 2);

				}
			}
			else if (m_type == 2)
			{
				// Rectangle uses the same centred box as the ellipse, without the minimum size or
				// squaring.
				if (ShapeParser.g_cBrush == Color.Transparent)
				{
					g.DrawRectangle(ShapeParser.g_pen,
					ShapeParser.MapX(ShapeParser.g_x - m_x2, rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y - m_y2, rcCanvas),
					ShapeParser.MapW(m_x2 * 2),
					ShapeParser.MapH(m_y2 * 2));
				}
				else
				{
					g.FillRectangle(ShapeParser.g_brush,
											ShapeParser.MapX(ShapeParser.g_x - m_x2, rcCanvas),
											ShapeParser.MapY(ShapeParser.g_y - m_y2, rcCanvas),
											ShapeParser.MapW(m_x2 * 2),
											ShapeParser.MapH(m_y2 * 2));
				}
			}
		}
	}
}
