/*
 * Draws a pie slice centred on the current position. m_param must hold at least four values: the
 * half-width, the half-height, and then the start and sweep angles in degrees.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 30-Par：圆（30，2，.。。。。）
	/// 16-Par：椭圆（16，2....）
	/// 20-Par：矩形（20，2....）
	/// 绘制一个圆
	/// 格式：
	///	.Circle r
	/// r:圆的半径
	///  </summary>
	public class CPieCmd : CDrawCmd
	{
		public float[] m_param;
		public CPieCmd(float[] param)
		{
			m_param = param;
		}

		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			// Fill and outline are independent: each is skipped when its colour is Transparent or
			// Empty, so a slice may get both, one or neither.
			if (ShapeParser.g_cBrush != Color.Transparent
				&& ShapeParser.g_cBrush != Color.Empty)
			{
				g.FillPie(ShapeParser.g_brush,
					ShapeParser.MapX(ShapeParser.g_x - m_param[0], rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y - m_param[1], rcCanvas),
					ShapeParser.MapW(m_param[0]* 2),
					ShapeParser.MapH(m_param[1]* 2),
					m_param[2], m_param[3]);
			}

			if (ShapeParser.g_cPen != Color.Transparent
				&& ShapeParser.g_cPen != Color.Empty)
			{
				g.DrawPie(ShapeParser.g_pen,
					ShapeParser.MapX(ShapeParser.g_x - m_param[0], rcCanvas),
					ShapeParser.MapY(ShapeParser.g_y - m_param[1], rcCanvas),
					ShapeParser.MapW(m_param[0]* 2),
					ShapeParser.MapH(m_param[1]* 2),
					 m_param[2], m_param[3]);

			}	
		}
	}
}
