/*
 * A tree node that shows zwm as its text and carries a table name, column name and link field,
 * plus an attachable LegendList.
 */
using System.Windows.Forms;
using ZedGraph.Legends;

namespace ZedGraph.Dialog
{
    public class CustomTreeNode:TreeNode
    {
        public string _zdm = "";
        public string _bm = "";
        public string _fcbzd = "";

        public LegendList ObjLegends;

        public CustomTreeNode(string bm, string fcbzd, string zwm, string zdm) : base(zwm)
        {
            _zdm = zdm;
            _bm = bm;
            _fcbzd = fcbzd;
        }
    }
}
