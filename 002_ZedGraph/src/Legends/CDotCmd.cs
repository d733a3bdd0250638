/*
 * Command that marks the current shared drawing position with a dot whose size is m_r.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 绘制一个点<br>
	/// egg.Dot 1 画一个宽为 1 的点：
	/// 格式：
	///	.Dot width
	/// width:各种动作的宽
	///  </summary>
	public class CDotCmd : CDrawCmd
	{
		float m_r;
		public CDotCmd(float r)
		{
			m_r = r;
		}

		public override void Do(Graphics g, RectangleF rcCanvas)
		{
	
			// Both ends of the line are the current position mapped into the canvas. A new pen in
			// the current pen colour with width m_r is used instead of the stored g_pen.
			g.DrawLine(new Pen(ShapeParser.g_cPen, m_r), ShapeParser.MapX(ShapeParser.g_x, rcCanvas), ShapeParser.MapY(ShapeParser.g_y, rcCanvas), ShapeParser.MapX(ShapeParser.g_x, rcCanvas), ShapeParser.MapY(ShapeParser.g_y, rcCanvas));
		}
		
	}
}
