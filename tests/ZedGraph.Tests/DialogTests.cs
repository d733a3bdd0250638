/*
 * Drives the chart's Windows Forms dialogs and property controls the way a user would. The Ui
 * helper reads their private control fields by reflection, sets values or clicks buttons, and the
 * tests then assert on the chart objects the dialog was given. Modal dialogs block the calling
 * test, so Ui.OnNextDialog arms a timer beforehand that acts on the next form to appear, from
 * inside the modal loop. Several controls are shown (Ui.Host or Show) before editing so their Load
 * handlers run. Edits reach the model on OK or on an explicit Update call, which is what most
 * assertions check.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using ZedGraph.Dialog;
using ZedGraph.Legends;

// Windows Forms under Mono runs one message loop: the dialogs' modal loops must not run beside
// other tests' controls on other threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DialogTests
{
    /// <summary>Reaches a dialog's own controls, as its user would through the screen.</summary>
    static class Ui
    {
        /// <summary>
        /// Walks from the runtime type up through its base types until a private instance field
        /// with that name is found. GetField with these flags does not return private fields
        /// declared on base types. A name found on no type runs past object and throws.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            for (Type t = owner.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
        }

        /// <summary>
        /// Clicks the named button field through PerformClick, so its Click handlers run on the
        /// test thread.
        /// </summary>
        public static void Click(object owner, string button) => Get<Button>(owner, button).PerformClick();

        /// <summary>Shows the control in a form, so its Load handlers run, and returns the form.</summary>
        public static Form Host(Control c)
        {
            // The form is sized with a 10-pixel margin around the control. DoEvents lets the show
            // and load messages be processed before the caller starts editing.
            Form f = new Form { ClientSize = new Size(c.Width + 10, c.Height + 10) };
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Acts on the next modal form that opens (a dialog or a message box), once it shows.</summary>
        public static void OnNextDialog(Action<Form> act)
        {
            // The count of open forms taken now is the baseline, so forms already open do not
            // trigger the action. Call this before the step that opens the dialog: ShowDialog
            // blocks until the dialog closes, and this WinForms timer still ticks every 50 ms
            // inside the modal loop on the UI thread. Once the count rises, the timer is stopped
            // and disposed before acting, so the action runs once, on the last form in OpenForms.
            // The action must close the form, or the blocked call never returns.
            int before = Application.OpenForms.Count;
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count <= before) return;
                t.Stop(); t.Dispose();
                act(Application.OpenForms[Application.OpenForms.Count - 1]);
            };
            t.Start();
        }
    }

    /// <summary>
    /// Each test builds a real model object, hands it to a dialog or control, edits that dialog's
    /// private controls, and checks what was written back.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void BorderPropertyControlWritesWidthStyleColorAndMode()
        {
            Border border = new Border(Color.Black, 1);
            Line line = new Line(Color.Green);
            // The control is used without being shown. Assigning Border loads it, and the later
            // Update calls write to whatever objects they are given.
            using (BorderPropertyControl c = new BorderPropertyControl())
            {
                c.Border = border;
                // Each editor is a private field of the control; the values set here reach the
                // model only through the UpdateBorder and UpdateLine calls below.
                Ui.Get<LineWidthCombo>(c, "cbLineWidth").LineWidth = 3;
                Ui.Get<LineStyleCombo>(c, "cbLineStyle").SelectedLineStyle = DashStyle.Dash;
                Ui.Get<ColorPicker>(c, "ultraColorPicker1").Color = Color.Red;
                // The mode is chosen by the item's displayed text; this is the item that the
                // IsSmooth assertion below expects.
                Ui.Get<ComboBox>(c, "cbLineMode").SelectedItem = "光滑";
                c.UpdateBorder(border);
                Assert.Equal(3f, border.Width);
                Assert.Equal(DashStyle.Dash, border.Style);
                Assert.Equal(Color.Red, border.Color);
                // Setting all lines keeps each line's own colour.
                c.UpdateLine(line, true);
                Assert.Equal(3f, line.Width);
                Assert.True(line.IsSmooth);
                Assert.Equal(Color.Green, line.Color);
            }
        }

        [Fact]
        public void FillPropertyControlLoadsAGradientAndWritesTheEditedOne()
        {
            // The red-to-blue fill at 30 degrees loads as a gradient, so its second colour and its
            // angle appear in the editors checked next.
            Line line = new Line { Fill = new Fill(Color.Red, Color.Blue, 30f) };
            using (FillPropertyControl c = new FillPropertyControl())
            {
                c.Line = line;
                Assert.Equal(Color.Blue, Ui.Get<ColorPicker>(c, "ultraColorPicker2").Color);
                Assert.Equal(30m, Ui.Get<NumericUpDown>(c, "numericAngle").Value);
                Ui.Get<ColorPicker>(c, "ultraColorPicker3").Color = Color.Lime;
                Ui.Get<NumericUpDown>(c, "numericAngle").Value = 45;
                // The track bar value becomes the alpha of the written colours: both Color1 and
                // Color3 come back with alpha 128.
                Ui.Get<TrackBar>(c, "trackBar1").Value = 128;
                Ui.Get<CheckBox>(c, "checkBox1").Checked = true;
                c.Update();
                Assert.Equal(Color.FromArgb(128, Color.Lime), line.Fill.Color3);
                Assert.Equal(Color.FromArgb(128, Color.Red), line.Fill.Color1);
                Assert.Equal(45f, line.Fill.Angle);
                Assert.True(line.Fill.IsVisible);
                // Without a second colour the fill is solid.
                Ui.Get<ColorPicker>(c, "ultraColorPicker2").Color = Color.Empty;
                Ui.Get<ColorPicker>(c, "ultraColorPicker3").Color = Color.Empty;
                // With both extra colours empty, the written fill keeps the alpha of 128 on the
                // remaining red.
                c.Update();
                Assert.Equal(FillType.Solid, line.Fill.Type);
                Assert.Equal(Color.FromArgb(128, Color.Red), line.Fill.Color);
            }
        }

        [Fact]
        public void ArrowControlWritesSizeAndLine()
        {
            ArrowObj arrow = new ArrowObj(Color.Black, 12, 0, 0, 1, 1);
            using (ArrowControl c = new ArrowControl())
            {
                c.Arrow = arrow;
                // numericUpDown1 becomes arrow.Size. The border editor nested in the arrow control
                // writes its colour and width to arrow.Line.
                Ui.Get<NumericUpDown>(c, "numericUpDown1").Value = 20;
                BorderPropertyControl border = Ui.Get<BorderPropertyControl>(c, "borderPropertyControl1");
                border.LineColor = Color.Red;
                border.LineWidth = 2;
                c.UpdateArrow(arrow);
                Assert.Equal(20f, arrow.Size);
                Assert.Equal(Color.Red, arrow.Line.Color);
                Assert.Equal(2f, arrow.Line.Width);
            }
        }

        [Fact]
        public void PolyPropertyControlWritesClosingBorderAndFill()
        {
            PolyObj poly = new PolyObj(new[] { new PointD(0, 0), new PointD(1, 0), new PointD(1, 1) }, Color.Black, Color.White);
            PolyPropertyControl c = new PolyPropertyControl();
            c.Border = poly.Border;
            c.Fill = poly.Fill;
            // Hosting runs the control's Load handlers before the checkboxes are changed.
            using (Form f = Ui.Host(c))
            {
                Ui.Get<CheckBox>(c, "checkBox1").Checked = true;
                BorderPropertyControl border = Ui.Get<BorderPropertyControl>(c, "borderPropertyControl1");
                border.LineWidth = 4;
                Ui.Get<ColorPicker>(Ui.Get<FillPropertyControl>(c, "fillPropertyControl1"), "ultraColorPicker1").Color = Color.Yellow;
                c.UpdatePoly(poly);
                Assert.True(poly.IsClosedFigure);
                Assert.Equal(4f, poly.Border.Width);
                Assert.Equal(Color.Yellow.ToArgb(), poly.Fill.Color.ToArgb());
                // An open figure keeps its border.
                Ui.Get<CheckBox>(c, "showBorder").Checked = false;
                // showBorder is cleared first, so the final assertion shows that unchecking
                // checkBox1 turns it back on.
                Ui.Get<CheckBox>(c, "checkBox1").Checked = false;
                Assert.True(Ui.Get<CheckBox>(c, "showBorder").Checked);
            }
        }

        [Fact]
        public void GraphPaneSetWritesChartFillBorderAndTitleFont()
        {
            // The chart fill is set to white so the value loaded into the picker can be checked.
            GraphPane pane = new GraphPane();
            pane.Chart.Fill = new Fill(Color.White);
            using (GraphPaneSet dlg = new GraphPaneSet())
            {
                // InitFromGraphPane copies the pane into the dialog's controls, as the white fill
                // in the picker shows. UpdateGraphPane writes them back to the chart fill, the
                // chart border and the title font.
                dlg.InitFromGraphPane(pane);
                FillPropertyControl fill = Ui.Get<FillPropertyControl>(dlg, "fillPropertyControl1");
                Assert.Equal(Color.White, Ui.Get<ColorPicker>(fill, "ultraColorPicker1").Color);
                Ui.Get<ColorPicker>(fill, "ultraColorPicker1").Color = Color.Beige;
                Ui.Get<BorderPropertyControl>(dlg, "borderPropertyControl1").LineWidth = 2;
                TextPropertyControl text = Ui.Get<TextPropertyControl>(dlg, "textPropertyControl1");
                Ui.Get<CheckBox>(text, "chkItalic").Checked = true;
                Ui.Get<NumericUpDown>(text, "numSize").Value = 20;
                Ui.Get<ColorPicker>(text, "colorPicker1").Color = Color.Navy;
                dlg.UpdateGraphPane(pane);
                Assert.Equal(Color.Beige.ToArgb(), pane.Chart.Fill.Color.ToArgb());
                Assert.Equal(2f, pane.Chart.Border.Width);
                Assert.True(pane.Title.FontSpec.IsItalic);
                Assert.Equal(20f, pane.Title.FontSpec.Size);
                Assert.Equal(Color.Navy, pane.Title.FontSpec.FontColor);
            }
        }

        [Fact]
        public void DashLineControlPreviewsTheDashes()
        {
            using (DashLineControl c = new DashLineControl())
            {
                // Setting the two lengths updates the DashLine the control previews, with no
                // Update call.
                c.DashOn = 4;
                c.DashOff = 2;
                Assert.Equal(4f, c.DashLine.DashOn);
                Assert.Equal(2f, c.DashLine.DashOff);
            }
        }

        [Fact]
        public void ToolTipFontDrawsInItsFontAndRefusesABalloon()
        {
            using (Form f = new Form())
            using (ToolTipFont tip = new ToolTipFont(new System.ComponentModel.Container()))
            {
                tip.Font = new Font(FontFamily.GenericSansSerif, 9);
                tip.SetToolTip(f, "x = 1, y = 2");
                // OnPopup is protected, so it is taken by reflection with its handler signature
                // (object, PopupEventArgs). It is invoked with a fresh PopupEventArgs whose 1x1
                // size the handler replaces.
                MethodInfo popup = typeof(ToolTipFont).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(PopupEventArgs) }, null);
                PopupEventArgs e = new PopupEventArgs(f, f, false, new Size(1, 1));
                popup.Invoke(tip, new object[] { tip, e });
                // The text "x = 1, y = 2" has 12 characters; the expected size is written as 12 *
                // 8 + 3 wide by 12 high.
                Assert.Equal(new Size(12 * 8 + 3, 12), e.ToolTipSize);
                tip.IsBalloon = true;
                // In balloon mode the handler throws, and reflection wraps that exception in
                // TargetInvocationException.
                Assert.Throws<TargetInvocationException>(() => popup.Invoke(tip, new object[] { tip, e }));
            }
        }
            [Fact]
        public void FontPickerPutsAChosenFontFirstAndReportsIt()
        {
            using (FontPicker picker = new FontPicker())
            {
                // The picker fills itself with fonts on construction. Choosing the last item must
                // raise ValueChanged and move that font name to index 0.
                Assert.True(picker.Items.Count > 2);
                bool changed = false;
                picker.ValueChanged += (s, e) => changed = true;
                string name = picker.Items[picker.Items.Count - 1].ToString();
                picker.SelectedIndex = picker.Items.Count - 1;
                Assert.True(changed);
                Assert.Equal(name, picker.Items[0]);
            }
        }

        [Fact]
        public void MyHScrollBarIgnoresTheWheel()
        {
            // A delta of -120 is one wheel notch. OnMouseWheel is protected, so it is invoked by
            // reflection, and the value must stay at 50.
            using (MyHScrollBar bar = new MyHScrollBar { Minimum = 0, Maximum = 100, Value = 50 })
            {
                typeof(MyHScrollBar).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120) });
                Assert.Equal(50, bar.Value);
            }
        }
            /// <summary>A control with one pane, the object on it and selected.</summary>
        static ZedGraphControl Selected(GraphObj obj, out Selection selection)
        {
            // The object is both added to the pane and put in the selection, so dialogs built from
            // the control and the selection edit that same instance. The caller disposes the
            // control.
            ZedGraphControl control = new ZedGraphControl { Size = new Size(400, 300) };
            control.GraphPane.GraphObjList.Add(obj);
            selection = new Selection();
            selection.GraphObjs.Add(obj);
            return control;
        }

        [Fact]
        public void EllipseSetWritesBorderDashesAndFillToTheSelectedBoxes()
        {
            EllipseObj ellipse = new EllipseObj(1, 1, 2, 2, Color.Black, Color.White);
            using (ZedGraphControl control = Selected(ellipse, out Selection selection))
            using (EllipseSet dlg = new EllipseSet(control.ResourceManager, selection))
            {
                // Show, rather than ShowDialog, keeps the dialog non-modal, so the test can edit
                // it and click OK without a timer.
                dlg.Show();
                // Picking the Custom line style must enable the dash editor. Its DashOn then
                // reaches ellipse.Border on OK.
                Ui.Get<LineStyleCombo>(Ui.Get<BorderPropertyControl>(dlg, "borderPropertyControl1"), "cbLineStyle").SelectedLineStyle = DashStyle.Custom;
                Assert.True(Ui.Get<DashLineControl>(dlg, "dashLineControl1").Enabled);
                Ui.Get<DashLineControl>(dlg, "dashLineControl1").DashOn = 5;
                Ui.Get<ColorPicker>(Ui.Get<FillPropertyControl>(dlg, "fillPropertyControl1"), "ultraColorPicker1").Color = Color.Pink;
                Ui.Click(dlg, "btnOk");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(DashStyle.Custom, ellipse.Border.Style);
                Assert.Equal(5f, ellipse.Border.DashOn);
                Assert.Equal(Color.Pink.ToArgb(), ellipse.Fill.Color.ToArgb());
            }
        }

        [Fact]
        public void FontSetWritesTheTextAndFont()
        {
            TextObj text = new TextObj("old", 1, 1);
            using (ZedGraphControl control = Selected(text, out Selection selection))
            using (FontSet dlg = new FontSet(control.ResourceManager, selection))
            {
                dlg.Show();
                // The text editor starts with the object's current text. OK writes the new text
                // and the bold flag back to the TextObj.
                TextPropertyControl c = Ui.Get<TextPropertyControl>(dlg, "textProperty");
                Assert.Equal("old", c.TextObjectText);
                c.TextObjectText = "new";
                Ui.Get<CheckBox>(c, "chkBold").Checked = true;
                Ui.Click(dlg, "btnOk");
                Assert.Equal("new", text.Text);
                Assert.True(text.FontSpec.IsBold);
            }
        }

        [Fact]
        public void TextPropertyControlWritesThePickedFamily()
        {
            TextPropertyControl c = new TextPropertyControl();
            using (Form f = Ui.Host(c))
            {
                c.FontSpec = new FontSpec();
                FontPicker picker = Ui.Get<FontPicker>(c, "fontPicker1");
                // The family is read from the item before it is selected, because FontPicker moves
                // a chosen font to the top of its list.
                string family = picker.Items[3].ToString();
                picker.SelectedIndex = 3;
                FontSpec written = new FontSpec();
                c.UpdateFont(written);
                Assert.Equal(family, written.Family);
            }
        }

        [Fact]
        public void ArrowSetWritesTheArrow()
        {
            ArrowObj arrow = new ArrowObj(Color.Black, 12, 0, 0, 1, 1);
            using (ZedGraphControl control = Selected(arrow, out Selection selection))
            using (ArrowSet dlg = new ArrowSet(control.ResourceManager, selection))
            {
                dlg.Show();
                // The size box lives in the arrow editor nested in ArrowSet; OK writes 30 to
                // arrow.Size.
                Ui.Get<NumericUpDown>(Ui.Get<ArrowControl>(dlg, "arrowControl"), "numericUpDown1").Value = 30;
                Ui.Click(dlg, "btnOk");
                Assert.Equal(30f, arrow.Size);
            }
        }

        [Fact]
        public void PolySetWritesThePolygon()
        {
            PolyObj poly = new PolyObj(new[] { new PointD(0, 0), new PointD(1, 0), new PointD(1, 1) }, Color.Black, Color.White);
            using (ZedGraphControl control = Selected(poly, out Selection selection))
            using (PolySet dlg = new PolySet(control.ResourceManager, selection))
            {
                dlg.Show();
                PolyPropertyControl c = Ui.Get<PolyPropertyControl>(dlg, "polyProperty");
                // Closing is set through the public IsCloseFigure property rather than the
                // checkbox. OK writes it to IsClosedFigure along with the border colour.
                c.IsCloseFigure = true;
                Ui.Get<BorderPropertyControl>(c, "borderPropertyControl1").LineColor = Color.Blue;
                Ui.Click(dlg, "btnOk");
                Assert.True(poly.IsClosedFigure);
                Assert.Equal(Color.Blue, poly.Border.Color);
            }
        }

        [Fact]
        public void LineObjDlgWritesTheLine()
        {
            LineObj line = new LineObj(Color.Black, 0, 0, 1, 1);
            using (ZedGraphControl control = Selected(line, out Selection selection))
            using (LineObjDlg dlg = new LineObjDlg(control.ResourceManager, selection))
            {
                dlg.Show();
                // Once the dialog is shown, the border editor holds the line's current colour.
                // Width and dash style go to line.Line on OK.
                BorderPropertyControl c = Ui.Get<BorderPropertyControl>(dlg, "borderProperty");
                Assert.Equal(Color.Black, c.LineColor);
                c.LineWidth = 5;
                c.LineStyle = DashStyle.Dot;
                Ui.Click(dlg, "btnOk");
                Assert.Equal(5f, line.Line.Width);
                Assert.Equal(DashStyle.Dot, line.Line.Style);
            }
        }

        [Fact]
        public void ValueRegionPropertyWritesOutlineAndFillOfTheSelectedCurves()
        {
            using (ZedGraphControl control = new ZedGraphControl())
            {
                LineItem region = control.GraphPane.AddCurve("r", new double[] { 0, 1, 1 }, new double[] { 0, 0, 1 }, Color.Black);
                Selection selection = new Selection();
                selection.Add(region);
                // This dialog takes the control's SymbolResource rather than its ResourceManager,
                // and a selection holding the curve itself. On OK the border width goes to the
                // curve's Line and the fill to Line.Fill.
                using (ValueRegionProperty dlg = new ValueRegionProperty(control.SymbolResource, selection))
                {
                    dlg.Show();
                    Ui.Get<BorderPropertyControl>(dlg, "borderProperty").LineWidth = 3;
                    FillPropertyControl fill = Ui.Get<FillPropertyControl>(dlg, "fillProperty");
                    Ui.Get<ColorPicker>(fill, "ultraColorPicker1").Color = Color.Orange;
                    Ui.Get<CheckBox>(fill, "checkBox1").Checked = true;
                    Ui.Click(dlg, "btnOk");
                    Assert.Equal(3f, region.Line.Width);
                    Assert.Equal(Color.Orange.ToArgb(), region.Line.Fill.Color.ToArgb());
                    Assert.True(region.Line.Fill.IsVisible);
                }
            }
        }
            [Fact]
        public void AxisPropertyLoadsAnAxisAndWritesItBack()
        {
            GraphPane pane = new GraphPane();
            Axis axis = pane.XAxis;
            axis.Scale.Min = 0; axis.Scale.Max = 10;
            axis.Title.Text = "Depth";
            AxisProperty c = new AxisProperty();
            using (Form f = Ui.Host(c))
            {
                // Assigning Axis fills the text boxes from the axis: the title, and a Max shown as
                // "10".
                c.Axis = axis;
                Assert.Equal("Depth", Ui.Get<TextBox>(c, "tbAxisName").Text);
                Assert.Equal("10", Ui.Get<TextBox>(c, "tbAxisMax").Text);
                Ui.Get<TextBox>(c, "tbAxisMin").Text = "2";
                Ui.Get<TextBox>(c, "tbAxisMax").Text = "8";
                Ui.Get<TextBox>(c, "tbFormat").Text = "0.00";
                // cbAutoScale is ticked, yet the limits typed above are expected to be written
                // with MinAuto and MaxAuto both false.
                Ui.Get<CheckBox>(c, "cbAutoScale").Checked = true;
                Ui.Get<CheckBox>(c, "chkShowMajorTic").Checked = false;
                // The tic direction is chosen by its item text; the assertions expect it to give
                // IsOutside without IsInside.
                Ui.Get<ComboBox>(c, "cbMajorTicDir").Text = "向外";
                Ui.Get<CheckBox>(c, "chkShowMajorGrid").Checked = true;
                Ui.Get<ColorPicker>(c, "colorMajorGrid").Color = Color.Red;
                c.FormulaControl.Formula = "JH";
                // UpdateAxis returns true when the entries are accepted, after which each value is
                // checked on the axis.
                Assert.True(c.UpdateAxis(axis));
                Assert.Equal(2, axis.Scale.Min);
                Assert.Equal(8, axis.Scale.Max);
                Assert.False(axis.Scale.MinAuto || axis.Scale.MaxAuto);
                Assert.Equal("0.00", axis.Scale.Format);
                Assert.False(axis.MajorTic.IsVisiable);
                Assert.True(axis.MajorTic.IsOutside && !axis.MajorTic.IsInside);
                Assert.True(axis.MajorGrid.IsVisible);
                Assert.Equal(Color.Red, axis.MajorGrid.Color);
                Assert.Equal("JH", axis.Formula);
                // A shown tic gets its colour back.
                axis.MajorTic.IsVisiable = true;
                Assert.Equal(Color.Black.ToArgb(), axis.MajorTic.Color.ToArgb());
            }
        }

        [Fact]
        public void AxisPropertyRefusesABadFormat()
        {
            Axis axis = new GraphPane().YAxis;
            AxisProperty c = new AxisProperty();
            using (Form f = Ui.Host(c))
            {
                c.Axis = axis;
                // "Z" is expected to be refused as a number format.
                Ui.Get<TextBox>(c, "tbFormat").Text = "Z";
                string message = null;
                // The timer is armed before UpdateAxis, which shows a modal message box and blocks
                // until the callback closes it. message stays null unless a form actually opened.
                Ui.OnNextDialog(box => { message = box.Text + box.Controls.Count; box.Close(); });
                Assert.False(c.UpdateAxis(axis));
                Assert.NotNull(message);
                // A refused update leaves the axis format as it was.
                Assert.NotEqual("Z", axis.Scale.Format);
            }
        }

        [Fact]
        public void AxisPropertyEditsTextLabelsInItsDialogAndShowsTheirFormulasAgain()
        {
            Axis axis = new GraphPane().XAxis;
            AxisProperty c = new AxisProperty();
            using (Form f = Ui.Host(c))
            {
                c.Axis = axis;
                // Choosing the text axis type by its item text enables the label setting button.
                Ui.Get<ComboBox>(c, "cbAxisType").Text = "文本";
                Button setting = Ui.Get<Button>(c, "btSetting");
                Assert.True(setting.Enabled);
                // The three rows test the label rules. A row with an empty label is dropped
                // together with its formula, and a row with no formula keeps its label, giving
                // Sand and Shale.
                Ui.OnNextDialog(dlg =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(dlg, "gridLabels");
                    grid.Rows.Add("Sand", "JH");
                    grid.Rows.Add("", "dropped");
                    grid.Rows.Add("Shale", null);
                    Ui.Click(dlg, "btOK");
                });
                // PerformClick blocks in the label dialog's modal loop until the callback clicks
                // its OK.
                setting.PerformClick();
                Assert.True(c.UpdateAxis(axis));
                Assert.Equal(AxisType.Text, axis.Type);
                Assert.Equal(new[] { "Sand", "Shale" }, axis.Scale.TextLabels);
            }
            // A new AxisProperty on the same axis must rebuild the grid from the axis alone, so
            // the first row shows JH as its formula again.
            AxisProperty reopened = new AxisProperty();
            using (Form f = Ui.Host(reopened))
            {
                reopened.Axis = axis;
                object shown = null;
                // The callback uses Close rather than OK, so reopening changes nothing on the
                // axis.
                Ui.OnNextDialog(dlg => { shown = Ui.Get<DataGridView>(dlg, "gridLabels").Rows[0].Cells[1].Value; dlg.Close(); });
                Ui.Click(reopened, "btSetting");
                Assert.Equal("JH", shown);
            }
        }

        [Fact]
        public void SetCoordWritesBothAxesOnOk()
        {
            using (ZedGraphControl control = new ZedGraphControl { Size = new Size(400, 300) })
            {
                GraphPane pane = control.GraphPane;
                Ui.OnNextDialog(dlg =>
                {
                    // The cast relies on the dialog's first two controls each hosting one
                    // AxisProperty page as their first child. Both pages get the same edits.
                    foreach (AxisProperty page in new[] { (AxisProperty)dlg.Controls[0].Controls[0], (AxisProperty)dlg.Controls[1].Controls[0] })
                    {
                        Ui.Get<CheckBox>(page, "cbAutoScale").Checked = true;
                        Ui.Get<TextBox>(page, "tbAxisMax").Text = "50";
                    }
                    Ui.Click(dlg, "btnOk");
                });
                // SetCoord shows the dialog modally and returns after the callback clicks OK, by
                // which time both axes are written.
                control.SetCoord(pane);
                Assert.Equal(50, pane.XAxis.Scale.Max);
                Assert.Equal(50, pane.YAxis.Scale.Max);
            }
        }

        [Fact]
        public void CurveItemSetDlgSetsOneCurveAndThenAll()
        {
            GraphPane pane = new GraphPane();
            LineItem a = pane.AddCurve("a", new double[] { 0, 1 }, new double[] { 0, 1 }, Color.Red);
            LineItem b = pane.AddCurve("b", new double[] { 0, 1 }, new double[] { 1, 0 }, Color.Blue);
            using (CurveItemSetDlg dlg = new CurveItemSetDlg())
            {
                // SetCurveList fills the list box from the pane's curves, one item per curve.
                dlg.SetCurveList(pane);
                dlg.Show();
                CurveItemListBox list = Ui.Get<CurveItemListBox>(dlg, "curveItemListBox1");
                Assert.Equal(2, list.Items.Count);
                // btSetting edits only the selected curve. Index 1 is b, and its name and symbol
                // come back changed on OK.
                list.SelectedIndex = 1;
                Ui.OnNextDialog(set =>
                {
                    Assert.Equal("b", Ui.Get<TextBox>(set, "tbName").Text);
                    Ui.Get<SymbolTypeCombo>(set, "symbolTypeCombo").SelectedType = SymbolType.Diamond;
                    Ui.Get<TextBox>(set, "tbName").Text = "b2";
                    Ui.Click(set, "btnOk");
                });
                Ui.Click(dlg, "btSetting");
                Assert.Equal(SymbolType.Diamond, b.Symbol.Type);
                Assert.Equal("b2", b.Label.Text);
                Ui.OnNextDialog(set =>
                {
                    Ui.Get<BorderPropertyControl>(set, "borderProperty").LineWidth = 4;
                    Ui.Click(set, "btnOk");
                });
                // button1 edits every curve at once: the width reaches both lines, while a keeps
                // its own colour and name.
                Ui.Click(dlg, "button1");
                Assert.Equal(4f, a.Line.Width);
                Assert.Equal(4f, b.Line.Width);
                Assert.Equal(Color.Red, a.Line.Color);
                Assert.Equal("a", a.Label.Text);
            }
        }

        /// <summary>
        /// A group legend named Rocks holds two leaf legends, whose element text is the shape
        /// formula.
        /// </summary>
        const string Library = "<LIB><LEGEND NAME='Rocks'><LEGEND NAME='Sand'>R100,100 B255.0.0 S30,30</LEGEND>" +
            "<LEGEND NAME='Shale'>R100,100 B0.0.255 C10,10</LEGEND></LEGEND></LIB>";

        [Fact]
        public void LegendSelectorPicksALegendFromTheLibrary()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Library);
            // LegendSelector builds its tree from the library element passed in.
            using (LegendSelector dlg = new LegendSelector(doc.DocumentElement))
            {
                dlg.Show();
                TreeView tree = Ui.Get<TreeView>(dlg, "treeView1");
                Assert.Equal("Rocks", tree.Nodes[0].Text);
                // Selecting the group's second child picks Shale. The colour chosen next is set as
                // ForcePen on both the returned legend and the preview.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Ui.Get<ColorPicker>(dlg, "ultraColorPicker1").Color = Color.Green;
                Ui.Click(dlg, "buttonOK");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                LegendObj legend = dlg.LegendObj;
                Assert.Equal("Shale", legend.Name);
                Assert.Equal("R100,100 B0.0.255 C10,10", legend.Formula);
                Assert.Equal(Color.Green, legend.ForcePen);
                Assert.Equal(Color.Green, Ui.Get<LegendShower>(dlg, "legendShower1").ForcePen);
            }
            // OK without a formula is refused.
            using (LegendSelector dlg = new LegendSelector(doc.DocumentElement))
            {
                dlg.Show();
                Ui.Click(dlg, "buttonOK");
                Assert.Equal(DialogResult.Cancel, dlg.DialogResult);
            }
        }

        [Fact]
        public void LegendListBoxAndComboLoadALegendFile()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Library);
            using (LegendListBox list = new LegendListBox("CW") { Size = new Size(200, 100) })
            using (LegendCombo combo = new LegendCombo())
            using (Form f = new Form())
            {
                f.Controls.Add(list);
                f.Controls.Add(combo);
                f.Show();
                // The list box reads the library from a stream and the combo from the parsed
                // element. In both, only the two leaf legends appear, not the Rocks group.
                list.LoadLegends(new MemoryStream(Encoding.UTF8.GetBytes(Library)), "LEGEND");
                combo.LoadLegends(doc.DocumentElement, "LEGEND");
                // DoEvents lets both controls process pending messages before their items are
                // read.
                Application.DoEvents();
                LegendList legends = list.GetLegends();
                Assert.Equal(new[] { "Sand", "Shale" }, new[] { legends[0].Name, legends[1].Name });
                Assert.Equal(2, combo.Items.Count);
                combo.SelectedIndex = 1;
                Assert.Equal("R100,100 B0.0.255 C10,10", combo.SelectedLegendObj.Formula);
                // An XPath that matches nothing keeps the list.
                list.LoadLegends(new MemoryStream(Encoding.UTF8.GetBytes(Library)), "NONE");
                Assert.Equal(2, list.Items.Count);
            }
        }

        [Fact]
        public void TextLegendSetDlgReturnsTheChosenSymbolAndBorder()
        {
            using (TextLegendSetDlg dlg = new TextLegendSetDlg())
            {
                dlg.Show();
                Ui.Get<SymbolTypeCombo>(dlg, "symbolTypeCombo1").SelectedIndex = 1;
                dlg.BorderProperty.LineWidth = 2;
                Ui.Click(dlg, "btOK");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // The chosen index is matched against the enum's names in declaration order, so
                // index 1 is the second name of SymbolType.
                Assert.Equal((SymbolType)Enum.Parse(typeof(SymbolType), Enum.GetNames(typeof(SymbolType))[1]), dlg.SymbolType);
                Border border = new Border();
                // BorderProperty writes its width into any Border given to UpdateBorder.
                dlg.BorderProperty.UpdateBorder(border);
                Assert.Equal(2f, border.Width);
            }
        }

        [Fact]
        public void LegendFilterDlgHidesAndDeletesThePointsOfALayer()
        {
            using (ZedGraphControl control = new ZedGraphControl())
            {
                GraphPane pane = control.GraphPane;
                // The three points carry the CW values S1, S2 and S1, so the filter list shows two
                // distinct values.
                foreach (string layer in new[] { "S1", "S2", "S1" })
                {
                    FieldValues ds = new FieldValues();
                    ds.Add("CW", new FieldValue("CW", layer));
                    // The record becomes the point's DataSource, which the filter and the final
                    // assertion read.
                    pane.PointList.Add(new LegendPoint(1, 2, 0, 0, null, ds));
                }
                using (LegendFilterDlg dlg = new LegendFilterDlg(control, pane))
                {
                    dlg.Show();
                    // Choosing the second field fills lvFilter with that field's values, and the
                    // test expects two of them.
                    Ui.Get<ComboBox>(dlg, "cbFields").SelectedIndex = 1;
                    ListView list = Ui.Get<ListView>(dlg, "lvFilter");
                    Assert.Equal(2, list.Items.Count);
                    // Unchecking the first value hides its points on OK and removes them on
                    // delete; the expected results show that this value is S1.
                    list.Items[0].Checked = false;
                    Button close = Ui.Get<Button>(dlg, "button1");
                    // A pass runs asynchronously and re-enables the close button (button1) when
                    // done. The loop condition reads (i < 200 && !close.Enabled) || i < 3. It
                    // waits up to 200 x 20 ms for close to come back, and it always pumps at least
                    // three times, so a pass that has not yet disabled close is not taken as
                    // finished.
                    void Run(string button)
                    {
                        Ui.Click(dlg, button);
                        Application.DoEvents();
                        for (int i = 0; i < 200 && !close.Enabled || i < 3; i++)
                        {
                            System.Threading.Thread.Sleep(20);
                            Application.DoEvents();
                        }
                    }
                    Run("btOK");
                    // Points 0 and 2 hold S1 and are hidden, while the S2 point stays visible.
                    Assert.Equal(new[] { false, true, false }, pane.PointList.ConvertAll(p => p.IsVisiable).ToArray());
                    Run("btDelData");
                    // Delete removes both S1 points, leaving only the S2 one.
                    Assert.Single(pane.PointList);
                    Assert.Equal("S2", pane.PointList[0].DataSource.Find("CW").Value);
                }
            }
        }
            /// <summary>
            /// Each selection kind is paired with the type name of the dialog that DialogOpener
            /// should open. The empty kind selects nothing and expects the general property dialog.
            /// </summary>
            public static TheoryData<string, string> Openings => new TheoryData<string, string>
        {
            { "text", "FontSet" }, { "arrow", "ArrowSet" }, { "poly", "PolySet" }, { "line", "LineObjDlg" },
            { "box", "EllipseSet" }, { "legends", "LegendListSet" }, { "region", "ValueRegionProperty" }, { "", "PropertySetDlg" },
        };

        [Theory]
        [MemberData(nameof(Openings))]
        public void DialogOpenerOpensTheDialogOfTheSelectedObject(string kind, string dialog)
        {
            using (ZedGraphControl control = new ZedGraphControl { Size = new Size(400, 300) })
            {
                GraphPane pane = control.GraphPane;
                Selection selection = new Selection();
                // The object type follows the kind; region and the empty kind add no GraphObj.
                GraphObj obj = kind == "text" ? new TextObj("t", 1, 1) : kind == "arrow" ? new ArrowObj(0, 0, 1, 1)
                    : kind == "poly" ? new PolyObj(new[] { new PointD(0, 0), new PointD(1, 1) }) : kind == "line" ? new LineObj(0, 0, 1, 1)
                    : kind == "box" ? new BoxObj(0, 1, 1, 1) : kind == "legends" ? new LegendListsObj(new RectangleF(0, 0, 50, 50)) : (GraphObj)null;
                if (obj != null)
                {
                    pane.GraphObjList.Add(obj);
                    selection.GraphObjs.Add(obj);
                }
                if (kind == "region")
                {
                    LineItem closed = pane.AddCurve("r", new double[] { 0, 1, 1 }, new double[] { 0, 0, 1 }, Color.Black);
                    // For the region kind, the selection holds a curve whose StepType is Closed.
                    closed.Line.StepType = StepType.Closed;
                    selection.Add(closed);
                }
                string opened = null;
                // This is armed before Open, which blocks while the dialog is modal. The callback
                // records the dialog's type name and clicks btnOk so that Open returns.
                Ui.OnNextDialog(dlg => { opened = dlg.GetType().Name; Ui.Click(dlg, "btnOk"); });
                DialogOpener.Open(control, pane, selection);
                Assert.Equal(dialog, opened);
            }
        }

        [Fact]
        public void LegendListSetWritesBorderFillAndFontOfTheLegendPanel()
        {
            LegendListsObj legends = new LegendListsObj(new RectangleF(0, 0, 50, 50));
            using (ZedGraphControl control = Selected(legends, out Selection selection))
            using (LegendListSet dlg = new LegendListSet(control.ResourceManager, selection))
            {
                dlg.Show();
                // The legend panel's border, fill and font editors are separate controls; OK
                // writes them to the LegendListsObj's Border, Fill and Font.
                Ui.Get<BorderPropertyControl>(dlg, "borderProperty").LineWidth = 3;
                Ui.Get<ColorPicker>(Ui.Get<FillPropertyControl>(dlg, "fillProperty"), "ultraColorPicker1").Color = Color.Khaki;
                Ui.Get<CheckBox>(Ui.Get<TextPropertyControl>(dlg, "textProperty"), "chkBold").Checked = true;
                Ui.Click(dlg, "btnOk");
                Assert.Equal(3f, legends.Border.Width);
                Assert.Equal(Color.Khaki.ToArgb(), legends.Fill.Color.ToArgb());
                Assert.True(legends.Font.IsBold);
            }
        }

        [Fact]
        public void AxisPropertyKeepsADateAxisAndRefusesAnEmptyRange()
        {
            Axis axis = new GraphPane().XAxis;
            axis.Type = AxisType.Date;
            AxisProperty c = new AxisProperty();
            using (Form f = Ui.Host(c))
            {
                c.Axis = axis;
                // An unchanged date axis passes validation and keeps its Date type.
                Assert.True(c.UpdateAxis(axis));
                Assert.Equal(AxisType.Date, axis.Type);
                // An empty Min must be refused with a message box. The title typed alongside is
                // expected to stay unwritten, so a refused update writes none of the entries.
                Ui.Get<TextBox>(c, "tbAxisMin").Text = "";
                Ui.Get<TextBox>(c, "tbAxisName").Text = "Depth";
                string message = null;
                Ui.OnNextDialog(box => { message = box.Text; box.Close(); });
                Assert.False(c.UpdateAxis(axis));
                Assert.NotNull(message);
                Assert.NotEqual("Depth", axis.Title.Text);
            }
        }

        [Fact]
        public void FillPropertyControlLoadsA180DegreeGradient()
        {
            using (FillPropertyControl c = new FillPropertyControl())
            {
                c.Line = new Line { Fill = new Fill(Color.Red, Color.Blue, 180f) };
                // NumericUpDown holds a decimal, hence the expected 180m.
                Assert.Equal(180m, Ui.Get<NumericUpDown>(c, "numericAngle").Value);
            }
        }

        [Fact]
        public void EllipseSetCancelLeavesTheBox()
        {
            // EllipseSet also accepts a BoxObj. The current width is kept to show that Cancel
            // leaves it in place after the editor was raised by 4.
            BoxObj box = new BoxObj(1, 1, 2, 2, Color.Black, Color.White);
            float width = box.Border.Width;
            using (ZedGraphControl control = Selected(box, out Selection selection))
            using (EllipseSet dlg = new EllipseSet(control.ResourceManager, selection))
            {
                dlg.Show();
                Ui.Get<BorderPropertyControl>(dlg, "borderPropertyControl1").LineWidth = width + 4;
                Ui.Click(dlg, "btnCancel");
                Assert.Equal(width, box.Border.Width);
            }
        }

        [Fact]
        public void CurveItemSetDlgSetsAllLinesBesideABar()
        {
            GraphPane pane = new GraphPane();
            // The bar comes before the line in the pane's curve list; setting all lines must still
            // reach the line item past it.
            pane.AddBar("bar", new double[] { 0, 1 }, new double[] { 1, 2 }, Color.Green);
            LineItem line = pane.AddCurve("a", new double[] { 0, 1 }, new double[] { 0, 1 }, Color.Red);
            using (CurveItemSetDlg dlg = new CurveItemSetDlg())
            {
                dlg.SetCurveList(pane);
                dlg.Show();
                Ui.Get<CurveItemListBox>(dlg, "curveItemListBox1").SelectedIndex = 0;
                Ui.OnNextDialog(set =>
                {
                    Ui.Get<BorderPropertyControl>(set, "borderProperty").LineWidth = 4;
                    Ui.Click(set, "btnOk");
                });
                Ui.Click(dlg, "button1");
                Assert.Equal(4f, line.Line.Width);
            }
        }

        [Fact]
        public void LegendFilterDlgRunsOnePassAtATimeAndDeletesOnTheUiThread()
        {
            using (ZedGraphControl control = new ZedGraphControl())
            {
                GraphPane pane = control.GraphPane;
                for (int i = 0; i < 3; i++)
                {
                    FieldValues ds = new FieldValues();
                    ds.Add("CW", new FieldValue("CW", "S1"));
                    pane.PointList.Add(new LegendPoint(1, 2, 0, 0, null, ds));
                }
                using (LegendFilterDlg dlg = new LegendFilterDlg(control, pane))
                {
                    dlg.Show();
                    Button close = Ui.Get<Button>(dlg, "button1");
                    // Pumps messages every 10 ms until the condition holds or 200 rounds have
                    // passed.
                    void Pump(Func<bool> until)
                    {
                        for (int i = 0; i < 200 && !until(); i++)
                        {
                            System.Threading.Thread.Sleep(10);
                            Application.DoEvents();
                        }
                    }
                    // With no field chosen the list is empty: the dialog can still be closed.
                    Ui.Click(dlg, "btOK");
                    Ui.Click(dlg, "btDelData");
                    int pumped = 0;
                    // The counter makes the condition true on its 21st check, so messages are
                    // pumped for 20 rounds, about 200 ms.
                    Pump(() => ++pumped > 20);
                    Assert.True(close.Enabled);
                    Ui.Get<ComboBox>(dlg, "cbFields").SelectedIndex = 1;
                    Ui.Get<ListView>(dlg, "lvFilter").Items[0].Checked = false;
                    Ui.Click(dlg, "btDelData");
                    // Waits until the first point is removed, so the delete pass is known to be
                    // under way.
                    Pump(() => pane.PointList.Count < 3);
                    // While a pass runs, both action buttons are disabled, so a second pass cannot
                    // start.
                    Assert.False(Ui.Get<Button>(dlg, "btOK").Enabled || Ui.Get<Button>(dlg, "btDelData").Enabled);
                    // A point goes only while the UI thread runs its messages.
                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                    int count = pane.PointList.Count;
                    // With no messages processed for 150 ms the count must not change. This shows
                    // the removals are carried by UI-thread messages rather than done by the
                    // worker itself.
                    System.Threading.Thread.Sleep(150);
                    Assert.Equal(count, pane.PointList.Count);
                    // Once pumping resumes, the pass finishes, re-enables close and leaves no
                    // point, since all three held the unchecked S1.
                    Pump(() => close.Enabled);
                    Assert.Empty(pane.PointList);
                }
            }
        }
    }
}
