using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Colour editor: shows the chosen colour as a swatch with its name, and opens a colour panel
    /// on a click. Color.cs and ColorChangedEventArgs.cs hold its support types.
    /// </summary>
    public class ColorPicker : Control
    {
        private Color _color = Color.Empty;
        private bool _displayColorName = true;

        public ColorPicker()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Size = new Size(121, 21);
        }

        /// <summary>
        /// Raised when Color changes, from code or from the colour panel.
        /// </summary>
        [Category("Events")]
        public event ColorChangedEventHandler ColorChanged;

        [Category("Appearance")]
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color != value)
                {
                    _color = value;
                    Text = _color.IsEmpty ? string.Empty : _color.Name;
                    Invalidate();
                    if (ColorChanged != null)
                        ColorChanged(this, new ColorChangedEventArgs(_color));
                }
            }
        }

        /// <summary>
        /// The text shown beside the swatch.
        /// </summary>
        [Browsable(false)]
        public string _Text
        {
            get { return Text; }
            set { Text = value; }
        }

        [DefaultValue(true)]
        public bool DisplayColorName
        {
            get { return _displayColorName; }
            set { _displayColorName = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.AnyColor = true;
                dlg.FullOpen = true;
                dlg.Color = _color;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    Color = dlg.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            using (Brush back = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
                e.Graphics.FillRectangle(back, rc);
            Rectangle swatch = new Rectangle(rc.X + 2, rc.Y + 2, _displayColorName ? 24 : rc.Width - 5, rc.Height - 5);
            if (!_color.IsEmpty)
            {
                using (Brush b = new SolidBrush(_color))
                    e.Graphics.FillRectangle(b, swatch);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, swatch);
            if (_displayColorName)
            {
                Rectangle rcText = new Rectangle(swatch.Right + 4, rc.Y, rc.Width - swatch.Right - 4, rc.Height);
                TextRenderer.DrawText(e.Graphics, Text, Font, rcText, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            ControlPaint.DrawBorder3D(e.Graphics, rc, Border3DStyle.SunkenOuter);
        }
    }
}
