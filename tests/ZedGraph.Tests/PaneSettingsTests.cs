/*
 * Checks the pane settings page. In the shared window, field edits apply at once to the pane last
 * clicked, leave the other pane unchanged and set the global pane defaults too; height and display
 * order also change the layout. Alone, edits wait for Save. Loading or saving a pane unchanged
 * alters neither the global border color nor the pane's height.
 */
using System.Drawing;
using System.Windows.Forms;
using OfficePickers.ColorPicker;
using Xunit;
using ZedGraph;

namespace FrmTests
{
    [Collection("frm windows")]
    public class PaneSettingsTests
    {
        [Fact]
        public void FieldsEditTheSelectedPaneAtOnce()
        {
            using (FrmChart c = new FrmChart())
            {
                frmPaneSettings page = Ui.Get<frmPaneSettings>(c.Window(), "mfrmPaneSettings");
                GraphPane pane = c.Pane(1), other = c.Pane(0);
                // Clicking inside the second pane makes it the pane the page edits.
                c.Click(c.Pix(1, 5, 5));

                // The one checkbox turns on both the major X grid and the minor Y grid, as the
                // next assertion checks.
                Ui.Press(page, "chkShowGridLines", "Click");
                Ui.Get<ComboBoxColorPicker>(page, "ccpBackgroundColor").Color = Color.Red;
                Ui.Get<ComboBoxColorPicker>(page, "ccpBorderColor").Color = Color.Blue;
                Assert.True(pane.XAxis.MajorGrid.IsVisible && pane.YAxis.MinorGrid.IsVisible);
                Assert.False(other.XAxis.MajorGrid.IsVisible);
                Assert.Equal(Color.Red, pane.Chart.Fill.Color);
                Assert.Equal(Color.Blue, pane.Border.Color);
                Assert.Equal(Color.Red, ZedGraphControl.GlobalPaneProperties.Chart.Fill.Color);

                float height = pane.Rect.Height, otherHeight = other.Rect.Height;
                // Shrinking the second pane by 60 pixels must grow the first by more than 30, as
                // the two rows share the form's height.
                Ui.Get<NumericUpDown>(page, "nudHeight").Value = (decimal)height - 60;
                Assert.True(pane.Rect.Height < height - 30);
                Assert.True(other.Rect.Height > otherHeight + 30);

                // Display order 0 moves the edited pane to the top of the list, and it stays the
                // current pane.
                Ui.Get<ComboBox>(page, "cboDisplayOrder").SelectedIndex = 0;
                Assert.Same(pane, c.Pane(0));
                Assert.Same(pane, c.Ctl.CurrentGraphPane);
                // the rows keep the heights set above
                Assert.True(c.Pane(1).Rect.Height < height - 30);
            }
        }

        [Fact]
        public void OnItsOwnThePageChangesThePaneOnlyOnSave()
        {
            using (FrmChart c = new FrmChart())
            {
                c.Click(c.Pix(0, 5, 5));
                using (frmPaneSettings page = new frmPaneSettings(c.Ctl))
                {
                    Ui.Press(page, "chkShowGridLines", "Click");
                    Ui.Get<ComboBoxColorPicker>(page, "ccpBackgroundColor").Color = Color.Green;
                    Assert.False(c.Pane(0).XAxis.MajorGrid.IsVisible);
                    Assert.NotEqual(Color.Green, c.Pane(0).Chart.Fill.Color);

                    Ui.Press(page, "btnSave", "Click");
                    Assert.True(c.Pane(0).XAxis.MajorGrid.IsVisible);
                    Assert.Equal(Color.Green, c.Pane(0).Chart.Fill.Color);
                    Assert.False(c.Pane(1).XAxis.MajorGrid.IsVisible);
                }
            }
        }

        [Fact]
        public void LoadingAPaneOrSavingItUnchangedLeavesThePanesAsTheyWere()
        {
            using (FrmChart c = new FrmChart())
            using (ZedGraphControl other = new ZedGraphControl())
            {
                c.Window();
                c.Click(c.Pix(0, 5, 5));
                // Opening the shared window for a second control must not overwrite the global
                // border color already set for the first.
                Color border = ZedGraphControl.GlobalPaneProperties.Border.Color;
                other.ShowPropertiesWindow();
                Assert.Equal(border, ZedGraphControl.GlobalPaneProperties.Border.Color);

                // A non-default inflate factor is set before the page loads, so an unchanged Save
                // must still leave the pane's height as it was.
                c.Pane(0).Border.InflateFactor = 2;
                float height = c.Pane(0).Rect.Height;
                using (frmPaneSettings page = new frmPaneSettings(c.Ctl))
                    Ui.Press(page, "btnSave", "Click");
                Assert.Equal(height, c.Pane(0).Rect.Height);
            }
        }
    }
}
