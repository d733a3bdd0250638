/*
 * Checks the tool box: its buttons switch the control between zoom, vertical zoom, pan, draw and
 * normal modes, each with the matching tool. A page registered with it gets a button that shows
 * its tab and starts drawing. Closing the box hides it rather than disposing it, and turns draw
 * mode off.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using ZedGraph.Tools;

namespace FrmTests
{
    [Collection("frm windows")]
    public class ToolBoxTests
    {
        [Fact]
        public void ButtonsSwitchTheModesAndTheirTools()
        {
            using (FrmChart c = new FrmChart())
            using (frmToolBox box = new frmToolBox(c.Ctl))
            {
                Ui.Press(box, "tsbZoom", "MouseUp");
                Assert.True(c.Ctl.ZoomMode);
                Assert.IsType<ZoomTool>(c.Ctl.Tool);

                // Vertical zoom keeps zoom mode but sets IsEnableVZoom false; pressing zoom again
                // restores it.
                Ui.Press(box, "tsbVZoom", "MouseUp");
                Assert.True(c.Ctl.ZoomMode);
                Assert.False(c.Ctl.IsEnableVZoom);
                Assert.True(Ui.Get<ToolStripButton>(box, "tsbVZoom").Checked);
                Ui.Press(box, "tsbZoom", "MouseUp");
                Assert.True(c.Ctl.ZoomMode && c.Ctl.IsEnableVZoom);

                c.Ctl.IsEnableVZoom = false;  // as UC_Graph sets it
                // Pan turns zoom mode off and picks the move tool; pressing it a second time
                // returns to normal mode with no tool and checks the normal button.
                Ui.Press(box, "tsbPan", "MouseUp");
                Assert.False(c.Ctl.ZoomMode || c.Ctl.IsEnableVZoom);
                Assert.IsType<MovePanelTool>(c.Ctl.Tool);
                Ui.Press(box, "tsbPan", "MouseUp");
                Assert.False(c.Ctl.PanMode);
                Assert.Null(c.Ctl.Tool);
                Assert.True(Ui.Get<ToolStripButton>(box, "tsbNormalMode").Checked);

                // Draw mode also opens the properties window.
                Ui.Press(box, "tsbDrawMode", "MouseUp");
                Assert.True(c.Ctl.DrawMode);
                Assert.True(c.Ctl.IsPropertiesWindowOpen());

                Ui.Press(box, "tsbNormalMode", "MouseUp");
                Assert.False(c.Ctl.DrawMode);
                Assert.True(box.IsDrawMode() == false);
            }
        }

        [Fact]
        public void ARegisteredPageShowsAndStartsItsDrawing()
        {
            using (FrmChart c = new FrmChart())
            using (frmToolBox box = new frmToolBox(c.Ctl))
            {
                frmProperties window = c.Window();
                c.Ctl.DrawMarker = false;
                // The new page's button is appended last to the drawing strip, so it is taken at
                // index Count - 1.
                box.AddToToolsWindow(new frmMarkerSettings(c.Ctl), new Bitmap(16, 16));
                ToolStripItem item = Ui.Get<ToolStrip>(box, "tsDrawing").Items[Ui.Get<ToolStrip>(box, "tsDrawing").Items.Count - 1];

                Ui.Raise(item, "Click");

                Assert.Equal("Marker", Ui.SelectedTab(window));
                Assert.True(c.Ctl.DrawMode && c.Ctl.DrawMarker);
                Assert.True(((ToolStripButton)item).Checked);
                // A click in draw marker mode adds one custom marker whose label is in the pane's
                // object list.
                c.Click(c.Pix(0, 5, 5));
                CurveItem marker = Assert.Single(c.Pane(0).CurveList, k => k.IsCustomMarker);
                Assert.Contains((TextObj)marker.Tag, c.Pane(0).GraphObjList);
            }
        }

        [Fact]
        public void ClosingHidesTheBoxAndLeavesDrawMode()
        {
            using (FrmChart c = new FrmChart())
            using (frmToolBox box = new frmToolBox(c.Ctl))
            {
                box.Show();
                c.Ctl.DrawMode = true;
                box.Close();
                Assert.False(box.IsDisposed || box.Visible);
                Assert.False(c.Ctl.DrawMode);
            }
        }
    }
}
