/*
 * Owner-drawn tooltip that paints its text in a caller-supplied font, on a single line and
 * centered. Popup sets the size and Draw paints the tip, and both throw if Font was never set, so
 * Font must be assigned before the tip appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZedGraph
{
    public class ToolTipFont : ToolTip
    {
        private PointPair _pointPair;
        private Font _font = null;

        public ToolTipFont(IContainer cont) : base(cont)
        {
            UseAnimation = false;
            UseFading = false;
            OwnerDraw = true;
            Draw += new DrawToolTipEventHandler(OnDraw);
            Popup += new PopupEventHandler(OnPopup);
        }

        public Font Font
        {
            set { _font = value; }
        }

        public PointPair PointPair
        {
            get { return _pointPair; }
            set { _pointPair = value; }
        }

        private void OnPopup(object sender, PopupEventArgs e)
        {
            if (IsBalloon)
            {
                throw new Exception("The class MyTooltip does not support balloon tooltips.");
            }
            if (_font == null)
            {
                throw new Exception("Font is null");
            }

            // The size ignores the font: 8 pixels per character plus 3 wide, 12 high, so a
            // 10-character text gives 83 by 12.
            e.ToolTipSize = new Size(GetToolTip(e.AssociatedControl).Length * 8 + 3, 12);
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            if (_font == null)
            {
                throw new Exception("Font is null");
            }
            // Copies the incoming args but swaps in _font and this tooltip's colors, so the Draw
            // calls below use them.
            DrawToolTipEventArgs args = new DrawToolTipEventArgs(e.Graphics, e.AssociatedWindow, e.AssociatedControl, e.Bounds, e.ToolTipText, BackColor, ForeColor, _font);
            args.DrawBackground();
            args.DrawBorder();
            args.DrawText(TextFormatFlags.HorizontalCenter
                            | TextFormatFlags.SingleLine
                            | TextFormatFlags.VerticalCenter);
        }
    }

}
