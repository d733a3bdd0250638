/*
 * Base of the legend draw commands; Do here draws nothing.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 绘制命令的基类，默认不做任何绘制。
	/// </summary>
	public class CDrawCmd
	{
		public CDrawCmd()
		{
		}

		public virtual void Do(Graphics g, RectangleF rcCanvas)
		{
		}
	}
}
