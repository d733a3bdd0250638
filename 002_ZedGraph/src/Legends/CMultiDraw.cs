/*
 * Polyline command: points holds the vertices after the start point, and Do draws from the current
 * shared position through all of them.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph.Legends
{
	 /// <summary>
	/// Lineto，多线绘制命令对象<br>
	///  » n1 n2 … ­( »n1 n2 … )
	///  <br>
	///  格式：
	/// »n1 n2 … ­( »n1 n2 … )<br>
	/// n1n2为坐标系的坐标值。最初的«n1 n2之间需要添加«符号Lineto对象就可以生成多线。<br>
	///  </summary>
	public class CMultiDraw : CDrawCmd
	{
		public int m_type;
		public ArrayList points;
		public CMultiDraw(int type)
		{
			m_type = type;
			points = new ArrayList();
		}
		// 调入时图座标转换并描画多线
		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			// 座標変換
			if (points != null)
			{
				// The current position is inserted into the stored list itself, so each call to Do
				// adds one more leading point.
				points.Insert(0, new PointF(ShapeParser.g_x, ShapeParser.g_y));
				PointF[] point = (PointF[])points.ToArray(typeof(PointF));
				for(int i = 0; i < point.Length; i++)
				{
					point[i] = ShapeParser.MapPoint(point[i], rcCanvas);
				}
				

				// A transparent brush gives an open outline with the pen; otherwise the path is
				// filled, and FillPath closes it from the last point back to the first.
				if (ShapeParser.g_cBrush == Color.Transparent)
				{
					g.DrawLines(ShapeParser.g_pen, point);
				}
				else
				{
					GraphicsPath path = new GraphicsPath();
					path.AddLines(point);
					g.FillPath(ShapeParser.g_brush, path);
				}
			}
		}
	}
}
