/*
 * Declares one- and two-argument numeric function delegates, and an interface that sets up a
 * control's pane and maps a data object to four coordinates and a legend.
 */
using System.Drawing.Drawing2D; 
using ZedGraph;
using Algorithm = ZedGraph.Algorithm;

namespace ZedGraph.Algorithm
{
	public delegate double Val1EH(double val);
	public delegate double Val2EH(double v1, double v2);

    #region policyagent
    public interface PolicyAgent
    {
        bool SetGraphPane(ZedGraphControl contol, GraphPane pane);
        bool CalculateXYZ(object data, out double x, out double y, out double z, out double z1);
        bool GetLegend(object data, out ZedGraph.Legends.LegendObj legend);
    }
    #endregion

}
