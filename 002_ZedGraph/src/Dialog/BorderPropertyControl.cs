/*
 * Lets a user edit the width, dash style and color of a chart Border or Line, and also the
 * straight or smooth mode of a Line, through the child controls built in InitializeComponent.
 * Assigning the Line or Border property copies that object's values into the controls. UpdateLine
 * and UpdateBorder copy the controls' current values back onto whichever object is passed in.
 * Changes in the child controls are forwarded through the single ValueChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ZedGraph.Dialog
{
    public partial class BorderPropertyControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The Line last assigned; its getter hands it back as is, without writing control values
        /// onto it.
        /// </summary>
        private Line _line;
        /// <summary>
        /// The Border last assigned; unlike _line, the Border getter writes the current control
        /// values onto it before returning it.
        /// </summary>
        private Border _border;

        public BorderPropertyControl()
        {
            InitializeComponent();
        }
        
        public void UpdateBorder(Border border)
        {
            if (border != null)
            {
                border.Width = cbLineWidth.LineWidth;
                border.Style = cbLineStyle.SelectedLineStyle;
                border.Color = ultraColorPicker1.Color;
            }
        }

        /// <summary>
        /// When isSetAll is true the line's color is left alone, so width, style and mode can be
        /// applied across several lines while each keeps its own color.
        /// </summary>
        public void UpdateLine(Line line, bool isSetAll)
        {
            if (line != null)
            {
                line.Width = cbLineWidth.LineWidth;
                line.Style = cbLineStyle.SelectedLineStyle;
                if (!isSetAll)
                {
                    line.Color = ultraColorPicker1.Color;
                }
                // Smoothing is on only when the selected text equals the second mode item. Any
                // other selection gives a straight line. SelectedItem must be non-null here; the
                // designer starts it at the first item.
                line.IsSmooth = (cbLineMode.SelectedItem.ToString() == "光滑");
            }
        }
        public void UpdateLine(Line line)
        {
            if (line != null)
            {
                line.Width = cbLineWidth.LineWidth;
                line.Style = cbLineStyle.SelectedLineStyle;
                line.Color = ultraColorPicker1.Color;

                line.IsSmooth = (cbLineMode.SelectedItem.ToString() == "光滑");
            }
        }

        /// <summary>
        /// A LineBase gets only width, style and color, because this overload has no smoothing
        /// step.
        /// </summary>
        public void UpdateLine(LineBase line)
        {
            if (line != null)
            {
                line.Width = cbLineWidth.LineWidth;
                line.Style = cbLineStyle.SelectedLineStyle;
                line.Color = ultraColorPicker1.Color;
            }
        }

        public Line Line
        {
            get
            {
                return _line;
            }
            set
            {

                // Reassigning the same instance skips the reload, so values already edited in the
                // controls survive. Assigning null clears the field but leaves the controls
                // showing the old values.
                if (_line != value)
                {
                    _line = value;
                    if (_line != null)
                    {
                        cbLineWidth.LineWidth = value.Width;
                        cbLineStyle.SelectedLineStyle = value.Style;
                        ultraColorPicker1.Color = value.Color;
                        // Maps IsSmooth onto one of the two mode items, so UpdateLine's text
                        // comparison reads back the same setting.
                        cbLineMode.SelectedItem = value.IsSmooth ? "光滑" : "直线";
                    }                   
                }
            }
        }

        public Border Border
        {
            get
            {
                // Each read of Border overwrites the stored border with the current control values
                // before returning it.
                UpdateBorder(_border);
                return _border;
            }
            set
            {
                if (_border != value)
                {
                    _border = value;
                    if (_border != null)
                    {
                        cbLineWidth.LineWidth = value.Width;
                        cbLineStyle.SelectedLineStyle = value.Style;
                        ultraColorPicker1.Color = value.Color;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the width combo directly and does not touch _line or _border.
        /// </summary>
        public float LineWidth
        {
            get
            {
                return cbLineWidth.LineWidth;
            }
            set
            {
                cbLineWidth.LineWidth = value;
            }
        }
        public DashStyle LineStyle
        {
            get
            {
                return cbLineStyle.SelectedLineStyle;
            }
            set
            {
                cbLineStyle.SelectedLineStyle = value;
            }
        }

        public Color LineColor
        {
            get
            {
                return ultraColorPicker1.Color;
            }
            set
            {
                ultraColorPicker1.Color = value;
            }
        }

        /// <summary>
        /// Forwards the child control's own sender and event args. For color changes e is a
        /// ColorChangedEventArgs, so handlers should not assume one sender or args type.
        /// </summary>
        [Bindable(true)]
        [Description("控件值改变时引发")]
        [Category("Events")]
        public event EventHandler ValueChanged;
        private void cbLineWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        private void cbLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }
        private void ultraColorPicker1_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        private void cbLineMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        private void trkBTension_Scroll(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        } 
    }
}
