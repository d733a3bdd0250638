/*
 * Horizontal scroll bar whose mouse-wheel handling does nothing.
 */
using System.Windows.Forms;
namespace ZedGraph
{
    public class MyHScrollBar:HScrollBar
    { 
        /// <summary>
        /// Omitting the base call means the MouseWheel event is not raised here.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }
    }
}
