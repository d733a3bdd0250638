extern alias ZedGraphLib;
// Both the library and the packaged core hold ZedGraph.ZedGraphControl: bind the name to the library's.
global using ZedGraphControl = ZedGraphLib::ZedGraph.ZedGraphControl;
using System;
using System.Windows.Forms;

// The tests draw Graph.Demo through the sample's own (internal) classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZedGraph.Tests")]

namespace ZedGraphSample
{
    static class Program
    {
        /// <summary>
        /// Opens a window with a ZedGraphControl and draws Graph.Demo on it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "ZedGraphSample";
            form.ClientSize = new System.Drawing.Size(640, 480);
            ZedGraphControl zgc = new ZedGraphControl();
            zgc.Dock = DockStyle.Fill;
            form.Controls.Add(zgc);
            Graph.dataItem item = Graph.Demo();
            item.CreateGraph(zgc, item);
            Application.Run(form);
        }
    }
}
