using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// List-view item whose text is the display caption (the list-view twin of CustomTreeNode).
    /// </summary>
    public class CustomListViewItem : ListViewItem
    {
        public CustomListViewItem(string text) : base(text)
        {
        }
    }
}
