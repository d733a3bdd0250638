// Stand-in for OfficePickers.ColorPicker.ComboBoxColorPicker of the OfficePickers library (not
// served): a combo box that shows one colour and lets the user pick another. Only the members that
// frmPaneSettings calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
    public class ComboBoxColorPicker : ComboBox
    {
        private Color _color = Color.Black;

        public event EventHandler SelectedColorChanged;

        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color == value) return;
                _color = value;
                Invalidate();
                if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Opening the list asks for a colour instead.</summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            DroppedDown = false;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = _color;
                if (dlg.ShowDialog(this) == DialogResult.OK) Color = dlg.Color;
            }
        }

        /// <summary>Every item is drawn as a swatch of the current colour.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(-2, -2);
            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            using (SolidBrush b = new SolidBrush(_color)) e.Graphics.FillRectangle(b, r);
            e.Graphics.DrawRectangle(Pens.Black, r);
        }
    }
}
