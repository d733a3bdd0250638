using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Combo box of the dash styles, each item drawn as a sample line (beside LineWidthCombo).
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class LineStyleCombo : ComboBox
    {
        public LineStyleCombo() : base()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.Items.Clear();
            foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
            {
                this.Items.Add(style);
            }
            this.SelectedIndex = 0;
        }

        public DashStyle SelectedLineStyle
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    return (DashStyle)this.SelectedItem;
                }
                return DashStyle.Solid;
            }
            set { this.SelectedItem = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index != -1)
            {
                Rectangle rc = e.Bounds;
                bool focus = (e.State & DrawItemState.Focus) != 0;
                using (Pen pen = new Pen(focus ? SystemColors.HighlightText : Color.Black, 2))
                {
                    DashStyle style = (DashStyle)this.Items[e.Index];
                    // A custom style has no pattern of its own; show it as dash-dot so it differs
                    // from Solid.
                    if (style == DashStyle.Custom)
                        pen.DashPattern = new float[] { 4, 1, 1, 1 };
                    else
                        pen.DashStyle = style;
                    int y = rc.Top + rc.Height / 2;
                    e.Graphics.DrawLine(pen, rc.Left + 3, y, rc.Left + 60, y);
                }
                Rectangle rcText = new Rectangle(rc.Left + 66, rc.Top, rc.Width - 66, rc.Height);
                TextRenderer.DrawText(e.Graphics, this.Items[e.Index].ToString(), Font, rcText,
                    focus ? SystemColors.HighlightText : SystemColors.WindowText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            SizeF textSize = e.Graphics.MeasureString(Items[e.Index].ToString(), Font);
            e.ItemHeight = (int)textSize.Height + 5;
            e.ItemWidth = (int)textSize.Width + 66;
        }
    }
}
