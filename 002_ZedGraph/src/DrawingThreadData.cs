#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace ZedGraph
{
	/// <summary>
	/// Simple struct for holding drawing data
	/// </summary>
	public struct DrawingThreadData
	{
		/// <summary>
		/// Struct copies share these references, not the objects they point to.
		/// </summary>
		public System.Drawing.Graphics _g;
		public ZedGraph.MasterPane _masterPane;
	}
}
