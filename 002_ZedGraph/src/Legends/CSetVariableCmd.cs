/*
 * Command that changes shared parser state, chosen by m_type; types other than 0 to 8 do nothing.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 设置变量 
	///  .pos x, y
	///  .size w, h
	///  .x a
	///  .y a
	///  .var a n
	///  .inc a n
	///  .direction n
	///	 .push
	///	 .pop
	/// </summary>
	public class CSetVariableCmd : CDrawCmd
	{
		public int		m_type;
		public float	m_a;
		public float	m_b;
		public CSetVariableCmd(int type, float a, float b)
		{
			m_type = type;
			m_a = a;
			m_b = b;
		}
		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			// 0 sets the position, 1 the canvas size, 2 and 3 move x or y by m_a, and 6 sets the
			// direction from m_a truncated to an int.
			switch(m_type)
			{	
			case 0:
				ShapeParser.g_x = m_a;
				ShapeParser.g_y = m_b;
				break;
			case 1:
				ShapeParser.g_canvas.Width  = m_a;
				ShapeParser.g_canvas.Height = m_b;
				break;
			case 2:
				ShapeParser.g_x += m_a;
				break;
			case 3:
				ShapeParser.g_y += m_a;
				break;
			case 4:
				// The variable index is m_a truncated to an int, so 2.9 addresses slot 2.
				ShapeParser.g_var[(int)m_a] = m_b;
				break;
			case 5:
				ShapeParser.g_var[(int)m_a] += m_b;
				break;
			case 6:
				ShapeParser.g_dir = (int)m_a;
				break;
			case 7:
				// Push and pop save and restore only the Graphics state; the shared position, pen
				// and brush are not restored.
				System.Drawing.Drawing2D.GraphicsState tmpState = g.Save();
				ShapeParser.g_savepoint.Push(tmpState);
				break;
			case 8:
				// A pop with nothing saved is ignored.
				if(ShapeParser.g_savepoint.Count >0)
				{
					tmpState = (System.Drawing.Drawing2D.GraphicsState)ShapeParser.g_savepoint.Pop();
					g.Restore(tmpState);
				}
				break;

			}
		}
		
	}
}
