/*
 * Checks the line settings page in two setups. Hosted in the shared properties window, each field
 * change applies at once to the line just drawn. Built alone on the control, edits wait for the
 * Save button.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OfficePickers.ColorPicker;
using Xunit;
using ZedGraph;

namespace FrmTests
{
    [Collection("frm windows")]
    public class LineSettingsTests
    {
        [Fact]
        public void FieldsEditTheSelectedLine()
        {
            using (FrmChart c = new FrmChart())
            {
                frmLineSettings page = Ui.Get<frmLineSettings>(c.Window(), "mfrmLineSettings");
                c.Ctl.DrawMode = c.Ctl.DrawLine = true;
                // A drag from data point (1,1) to (9,3) in the first pane draws a line, which the
                // control then holds as its selection.
                c.Drag(c.Pix(0, 1, 1), c.Pix(0, 9, 3));
                LineItem line = (LineItem)c.Ctl.Selection[0];

                Ui.Get<NumericUpDown>(page, "nudWidth").Value = 3;
                Ui.Get<ComboBoxColorPicker>(page, "ccpColor").Color = Color.Green;
                Ui.Get<ComboBox>(page, "cboStyle").SelectedItem = DashStyle.Dash;
                Assert.Equal(3f, line.Line.Width);
                Assert.Equal(Color.Green, line.Line.Color);
                Assert.Equal(DashStyle.Dash, line.Line.Style);
            }
        }

        [Fact]
        public void OnItsOwnThePageChangesTheLineOnlyOnSaveAndIgnoresDataCurves()
        {
            using (FrmChart c = new FrmChart())
            using (frmLineSettings page = new frmLineSettings(c.Ctl))
            {
                LineItem line = c.Pane(0).AddCurve("", new double[] { 0, 1 }, new double[] { 0, 1 }, Color.Black);
                line.IsCustomLine = true;
                // The line is marked custom and given to the page; the next selection of a data
                // curve from the second pane must leave it in place.
                page.SetLine(c.Pane(0), line);
                ((IPropertiesPage)page).SelectionChange(c.Pane(1).CurveList[0]);
                Ui.Get<NumericUpDown>(page, "nudWidth").Value = 5;
                Assert.NotEqual(5f, line.Line.Width);
                // The width typed above reaches the line only when Save is pressed.
                Ui.Press(page, "btnSave", "Click");
                Assert.Equal(5f, line.Line.Width);
            }
        }
    }
}
