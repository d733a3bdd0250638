/*
 * Command that sets the shared pen or brush that later commands draw with.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 色线设置对象：（20-Par）<br>
	/// « 色号，色宽 «<br>
	///  <br>
	///  格式：<br>
	/// .pen 线的颜色 粗细<br>
	/// brush 填充色<br>
	///  </summary>
	public class CSetObjectCmd : CDrawCmd
	{
		
		public int	m_type;
		public float	m_w;
		public Color	m_color;

		public CSetObjectCmd(int type, float w, Color color)
		{
			m_type = type;
			m_w = w;
			m_color = color;
			
		}
		
		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			// Type 0 sets the pen colour and width; every other type sets the brush colour and
			// ignores m_w. A Transparent brush switches shapes to outline drawing.
			if (m_type == 0)
			{
				ShapeParser.g_cPen = m_color;
				ShapeParser.g_pen = new Pen(ShapeParser.g_cPen, m_w);			
			}
			else
			{
				ShapeParser.g_cBrush = m_color;
				ShapeParser.g_brush = new SolidBrush(ShapeParser.g_cBrush);
			}
		}
	}
}
