extern alias ZedGraphCore;

namespace ZedGraph
{
    /// <summary>
    /// The customised chart control: the packaged ZedGraph 5.2.1 control with the members that
    /// this library's tools, dialogs and windows call.
    /// </summary>
    public class ZedGraphControl : ZedGraphCore::ZedGraph.ZedGraphControl
    {
    }
}
