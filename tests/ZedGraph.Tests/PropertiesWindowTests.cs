/*
 * Checks the shared properties window: its three tabs, toolbar buttons that add and remove panes
 * or draw a line or marker and remove it, and a selected tab that follows what is drawn. Removing
 * lines spares markers, and the buttons resync when the selection is cleared before the window
 * loads.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace FrmTests
{
    [Collection("frm windows")]
    public class PropertiesWindowTests
    {
        [Fact]
        public void OpensWithItsPagesAndAddsAndRemovesPanes()
        {
            using (FrmChart c = new FrmChart())
            {
                frmProperties window = c.Window();
                Assert.True(c.Ctl.IsPropertiesWindowOpen());
                Assert.Equal(new[] { "Pane", "Line", "Marker" },
                    Ui.Get<TabControl>(window, "tcToolProperties").TabPages.Cast<TabPage>().Select(t => t.Text));

                // The added pane becomes the third and current pane, and the Pane tab shows it at
                // display order 2.
                Ui.Press(window, "tsbAddGraphPane", "MouseEnter");
                Assert.Equal(3, c.Ctl.MasterPane.PaneList.Count);
                Assert.Same(c.Pane(2), c.Ctl.CurrentGraphPane);
                Assert.Equal("Pane", Ui.SelectedTab(window));
                Assert.Equal(2, Ui.Get<ComboBox>(Ui.Get<frmPaneSettings>(window, "mfrmPaneSettings"), "cboDisplayOrder").SelectedIndex);

                GraphPane first = c.Pane(0);
                // Clicking the first pane makes it current, so the remove button deletes that pane
                // and the one after it becomes current.
                c.Click(c.Pix(0, 5, 5));
                Assert.Same(first, c.Ctl.CurrentGraphPane);
                Ui.Press(window, "tsbRemoveGraphPane", "MouseEnter");
                Assert.DoesNotContain(first, c.Ctl.MasterPane.PaneList);
                Assert.Same(c.Pane(0), c.Ctl.CurrentGraphPane);
            }
        }

        [Theory]
        [InlineData("tsbLine", "tsbRemoveCurve", "Line")]
        [InlineData("tsbMarker", "tsbRemoveMarker", "Marker")]
        public void DrawsTheSelectedKindOfCurveAndRemovesIt(string drawButton, string removeButton, string page)
        {
            using (FrmChart c = new FrmChart())
            {
                frmProperties window = c.Window();
                Ui.Press(window, drawButton, "MouseEnter");
                Assert.True(c.Ctl.DrawMode);
                Assert.Equal(page, Ui.SelectedTab(window));

                // Dragging from (2,2) to (8,4) in the second pane gives a line of two points or a
                // marker of one point, both starting at X 2.
                c.Drag(c.Pix(1, 2, 2), c.Pix(1, 8, 4));
                CurveItem drawn = Assert.Single(c.Pane(1).CurveList, k => k.IsCustom);
                Assert.Equal(page == "Line" ? 2 : 1, drawn.Points.Count);
                Assert.Equal(2, drawn.Points[0].X, 0);
                Assert.Same(drawn, Assert.Single(c.Ctl.Selection));
                Assert.Equal(page, Ui.SelectedTab(window));

                // Removing must take the drawn curve and any label it added, leaving only the data
                // curve.
                Ui.Press(window, removeButton, "MouseEnter");
                Assert.DoesNotContain(drawn, c.Pane(1).CurveList);
                Assert.Empty(c.Pane(1).GraphObjList);
                Assert.Single(c.Pane(1).CurveList);
            }
        }

        [Fact]
        public void RemovingLinesKeepsSelectedMarkers()
        {
            using (FrmChart c = new FrmChart())
            {
                frmProperties window = c.Window();
                c.Ctl.DrawMode = c.Ctl.DrawMarker = true;
                c.Click(c.Pix(0, 5, 5));
                // Remove line is pressed while only a marker is selected, and the marker must
                // survive.
                Ui.Press(window, "tsbRemoveCurve", "MouseEnter");
                Assert.Single(c.Pane(0).CurveList, k => k.IsCustomMarker);
            }
        }

        [Fact]
        public void ClearingTheSelectionBeforeTheWindowLoadsResyncsItsButtons()
        {
            using (FrmChart c = new FrmChart())
            using (frmProperties window = new frmProperties(c.Ctl))
            {
                c.Ctl.DrawLine = true;
                // The window exists but was never shown; clearing the selection must still check
                // the Line button from the control's DrawLine mode.
                c.Ctl.Selection.ClearSelection(c.Ctl.MasterPane);
                Assert.True(Ui.Get<ToolStripButton>(window, "tsbLine").Checked);
            }
        }
    }
}
