/*
 * Checks the marker settings page. In the shared window, its fields edit both the label of a
 * marker just placed and the global marker defaults. Alone, Save attaches one label to an
 * unlabelled curve. It adds nothing without a marker, and with auto update it makes no label for a
 * curve whose Tag is null. Tests that change the global label text put it back in a finally block,
 * since the defaults are static and outlive the test.
 */
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace FrmTests
{
    [Collection("frm windows")]
    public class MarkerSettingsTests
    {
        [Fact]
        public void FieldsEditTheSelectedMarkersLabel()
        {
            using (FrmChart c = new FrmChart())
            {
                frmProperties window = c.Window();
                frmMarkerSettings page = Ui.Get<frmMarkerSettings>(window, "mfrmMarkerSettings");
                // A new marker's label starts with the text of the global marker label, so that
                // text is kept to compare and later restore.
                TextObj global = (TextObj)ZedGraphControl.GlobalMarkerProperties.Tag;
                string text = global.Text;
                c.Ctl.DrawMode = c.Ctl.DrawMarker = true;
                c.Click(c.Pix(0, 3, 3));
                TextObj label = (TextObj)c.Ctl.Selection[0].Tag;
                Assert.Equal(text, label.Text);
                Assert.Equal("Marker", Ui.SelectedTab(window));
                try
                {
                    Ui.Get<TextBox>(page, "txtLabel").Text = "Peak";
                    // Clicking the checkbox toggles it and hides the label; the last assertion
                    // shows the page writes the shared default as well as this marker's label.
                    Ui.Press(page, "chkDisplayText", "Click");
                    Assert.Equal("Peak", label.Text);
                    Assert.False(label.IsVisible);
                    Assert.Equal("Peak", global.Text);
                }
                finally
                {
                    Ui.Get<TextBox>(page, "txtLabel").Text = text;
                    // Clicks again only if still unchecked, so the checkbox ends checked whatever
                    // state the test left it in.
                    if (!Ui.Get<CheckBox>(page, "chkDisplayText").Checked) Ui.Press(page, "chkDisplayText", "Click");
                }
            }
        }

        [Fact]
        public void SaveGivesAnUnlabelledCurveOneLabelAtItsPoint()
        {
            using (FrmChart c = new FrmChart())
            {
                CurveItem curve = c.Pane(0).CurveList[0];
                using (frmMarkerSettings page = new frmMarkerSettings(c.Ctl, c.Pane(0), curve))
                {
                    Ui.Get<TextBox>(page, "txtLabel").Text = " Start ";
                    // Saving twice must still leave one label, trimmed of its spaces and placed in
                    // axis scale coordinates at the Y of the curve's first point.
                    Ui.Press(page, "btnSave", "Click");
                    Ui.Press(page, "btnSave", "Click");
                    TextObj label = (TextObj)Assert.Single(c.Pane(0).GraphObjList);
                    Assert.Same(label, curve.Tag);
                    Assert.Equal("Start", label.Text);
                    Assert.Equal(CoordType.AxisXYScale, label.Location.CoordinateFrame);
                    Assert.Equal(curve.Points[0].Y, label.Location.Y);
                }
            }
        }

        [Fact]
        public void ThePageTakesNoMarkerOrAnUnlabelledOne()
        {
            using (FrmChart c = new FrmChart())
            using (frmMarkerSettings page = new frmMarkerSettings(c.Ctl))
            {
                IPropertiesPage p = page;
                CurveItem curve = c.Pane(0).CurveList[0];
                curve.IsCustomMarker = true;
                // With no pane or curve given, Save must add nothing; once PaneChange and
                // SelectionChange name a custom-marker curve, Save adds that curve's one label.
                Ui.Press(page, "btnSave", "Click");
                p.PaneChange(c.Pane(0));
                p.SelectionChange(curve);
                Ui.Press(page, "btnSave", "Click");
                Assert.Same(curve.Tag, Assert.Single(c.Pane(0).GraphObjList));

                // With the curve's Tag cleared and auto update on, edits to the fields must not
                // create a label for it.
                curve.Tag = null;
                p.SetAutoUpdate(true);
                string text = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).Text;
                try
                {
                    Ui.Get<TextBox>(page, "txtLabel").Text = "Peak";
                    Ui.Press(page, "chkDisplayText", "Click");
                    Assert.Null(curve.Tag);
                }
                finally
                {
                    Ui.Get<TextBox>(page, "txtLabel").Text = text;
                    if (!Ui.Get<CheckBox>(page, "chkDisplayText").Checked) Ui.Press(page, "chkDisplayText", "Click");
                }
            }
        }
    }
}
