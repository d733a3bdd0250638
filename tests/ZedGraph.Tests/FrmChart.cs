using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;

namespace FrmTests
{
    /// <summary>A shown form holding a control with two panes, pressed as a user would.</summary>
    public sealed class FrmChart : IDisposable
    {
        public sealed class Control : ZedGraphControl
        {
            public void Down(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
            public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0)); }
            public void Up(Point p) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
        }

        public readonly Form Form = new Form { ClientSize = new Size(500, 400) };
        public readonly Control Ctl = new Control { Dock = DockStyle.Fill };

        public FrmChart()
        {
            Ctl.MasterPane.PaneList.Clear();
            for (int i = 0; i < 2; i++)
            {
                GraphPane pane = new GraphPane(new RectangleF(0, 0, 500, 200), "Pane " + i, "X", "Y");
                pane.AddCurve("data", new double[] { 0, 10 }, new double[] { 0, 10 }, Color.Blue);
                Ctl.MasterPane.Add(pane);
            }
            Form.Controls.Add(Ctl);
            Form.Show();
            using (Graphics g = Ctl.CreateGraphics())
            {
                Ctl.MasterPane.SetLayout(g, PaneLayout.SingleColumn);
                Ctl.MasterPane.AxisChange(g);
            }
        }

        public GraphPane Pane(int i) { return Ctl.MasterPane.PaneList[i]; }

        public Point Pix(int pane, double x, double y)
        {
            return Point.Round(Pane(pane).GeneralTransform(x, y, CoordType.AxisXYScale));
        }

        public void Click(Point p) { Ctl.Down(p); Ctl.Up(p); }

        public void Drag(Point from, Point to) { Ctl.Down(from); Ctl.Move(to); Ctl.Up(to); }

        /// <summary>The shared properties window, shown for this control.</summary>
        public frmProperties Window()
        {
            Ctl.ShowPropertiesWindow();
            // The window hands its toolbar's modes to each control it is shown for: start plain.
            Ctl.DrawMode = Ctl.DrawLine = Ctl.DrawMarker = false;
            return (frmProperties)typeof(ZedGraphControl).GetField("_propertiesWindow", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>Closes the chart and drops the shared properties window, so each test starts with a new one.</summary>
        public void Dispose()
        {
            Form.Dispose();
            FieldInfo shared = typeof(ZedGraphControl).GetField("_propertiesWindow", BindingFlags.NonPublic | BindingFlags.Static);
            ((Form)shared.GetValue(null))?.Dispose();
            shared.SetValue(null, null);
        }
    }

    /// <summary>Reaches a window's designer fields and raises their events.</summary>
    public static class Ui
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises the item's event <paramref name="evt"/> (Click, MouseUp, MouseEnter).</summary>
        public static void Raise(object item, string evt)
        {
            EventArgs e = evt == "MouseUp" ? new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) : EventArgs.Empty;
            MethodInfo on = item.GetType().GetMethod("On" + evt, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null);
            on.Invoke(item, new object[] { e });
        }

        public static void Press(object window, string button, string evt)
        {
            Raise(Get<object>(window, button), evt);
        }

        public static string SelectedTab(frmProperties window)
        {
            return Get<TabControl>(window, "tcToolProperties").SelectedTab.Text;
        }
    }
}
