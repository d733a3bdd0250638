using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace ZedGraph
{
    /// <summary>
    /// Creates the outline path of a custom symbol
    /// </summary>
    /// <param name="g">The graphic device object to be drawn into</param>
    /// <param name="pane">The parent graph pane</param>
    /// <returns>The <see cref="GraphicsPath"/> describing the symbol</returns>
    public delegate GraphicsPath CreateSymbolPath(Graphics g, GraphPane pane);
}
