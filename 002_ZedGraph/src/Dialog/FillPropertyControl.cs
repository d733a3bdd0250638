/*
 * Edits a gradient or solid fill through three color pickers, an angle spin box, an opacity track
 * bar and a visibility check box. Assigning Line or Fill loads that fill's values into these
 * controls. Update then writes a new Fill built from the controls onto the bound Line, while the
 * Fill getter returns a fresh Fill built the same way. How many pickers hold a color decides the
 * fill kind, and the track bar's value becomes the alpha of every color. Each control's change
 * handler forwards to ValueChanged, so a host can react to every edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZedGraph.Dialog
{
    using Label = System.Windows.Forms.Label;

	/// <summary>
	///渐变色面板
	/// </summary>
	public partial  class FillPropertyControl : System.Windows.Forms.UserControl
	{
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private NumericUpDown numericAngle;
        private ColorPicker ultraColorPicker1;
        private ColorPicker ultraColorPicker2;
        private ColorPicker ultraColorPicker3;
        private Label label1;
        private TrackBar trackBar1;
        private CheckBox checkBox1;

		/// <summary>
		/// 当控制值改变时发生事件
		/// </summary>
		[Bindable(true),Category("Events"),Description("控件值改变时引发")]
		public event System.EventHandler ValueChanged;
        public FillPropertyControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing while no Line is bound. The third picker is checked first: a color there
        /// gives a three-color gradient, otherwise a color in the second picker gives a two-color
        /// gradient, otherwise the first color alone gives a solid fill. Color.FromArgb(alpha,
        /// color) keeps each picker's RGB and swaps in the track bar's alpha. For example, with the
        /// track bar at 128 and the pickers set to white, red and Empty, the result is a
        /// white-to-red gradient at half opacity along numericAngle.
        /// </summary>
        public void Update()
        {
            if (this.Line != null)
            {
                if (ultraColorPicker3.Color != Color.Empty)
                {
                    Color col1=Color.FromArgb(trackBar1.Value,ultraColorPicker1.Color);
                    Color col2 = Color.FromArgb(trackBar1.Value, ultraColorPicker2.Color);
                    Color col3 = Color.FromArgb(trackBar1.Value, ultraColorPicker3.Color);
                    this.Line.Fill = new Fill(col1,col2, col3, Convert.ToSingle(numericAngle.Value));
                }else
                if (ultraColorPicker2.Color != Color.Empty)
                {
                    Color col1 = Color.FromArgb(trackBar1.Value, ultraColorPicker1.Color);
                    Color col2 = Color.FromArgb(trackBar1.Value, ultraColorPicker2.Color);       
                    this.Line.Fill = new Fill(col1, col2, Convert.ToSingle(numericAngle.Value));
                }else
                {    
                 
                    Color col1 = Color.FromArgb(trackBar1.Value, ultraColorPicker1.Color);
                    this.Line.Fill = new Fill(col1);
                }
                // Visibility is set only after the Fill is replaced, because each branch above
                // builds a new object.
                this.Line.Fill.IsVisible = checkBox1.Checked;
            }
        }
        Line _line;

        public Line Line
        {
            get
            {
                return _line;
            }
            set
            {
                // This is a reference comparison, so reassigning the same Line does not reload the
                // controls and misses any changes made to it elsewhere.
                if (_line != value)
                {
                    _line = value;
                    if (_line != null)
                    {
                       // Setting these controls can raise their change events, and through them
                       // ValueChanged, while the values load.
                       checkBox1.Checked= _line.Fill.IsVisible;
                       ultraColorPicker1.Color = _line.Fill.Color1;
                       ultraColorPicker2.Color = _line.Fill.Color2; 
                       ultraColorPicker3.Color = _line.Fill.Color3;
                       // Opacity comes from the first color's alpha alone; the alpha values of the
                       // second and third colors are not shown.
                       trackBar1.Value = ultraColorPicker1.Color.A;
                       // numericAngle takes -360 to 360 degrees.
                       numericAngle.Value = (decimal)_line.Fill.Angle;
                    }
                }
            }
        }

        /// <summary>
        /// Only used to detect a repeated assignment in the setter; the getter never returns it.
        /// </summary>
        Fill _fill;

        public Fill Fill
        {
            get
            {
                // Each read builds a new Fill from the controls, checking the pickers in the same
                // order as Update. Changing the returned object therefore does not change the
                // control.
                Fill fill = new Fill();
                if (ultraColorPicker3.Color != Color.Empty)
                {
                    Color col1 = Color.FromArgb(trackBar1.Value, ultraColorPicker1.Color);
                    Color col2 = Color.FromArgb(trackBar1.Value, ultraColorPicker2.Color);
                    Color col3 = Color.FromArgb(trackBar1.Value, ultraColorPicker3.Color);
                    fill = new Fill(col1, col2, col3, Convert.ToSingle(numericAngle.Value));
                }
                else
                    if (ultraColorPicker2.Color != Color.Empty)
                    {
                        Color col1 = Color.FromArgb(trackBar1.Value, ultraColorPicker1.Color);
                        Color col2 = Color.FromArgb(trackBar1.Value, ultraColorPicker2.Color);
                      
                        fill = new Fill(col1, col2, Convert.ToSingle(numericAngle.Value));
                    }
                    else
                    {
                        Color col1 = Color.FromArgb(trackBar1.Value, ultraColorPicker1.Color);
                        fill = new Fill(col1);
                    }
                fill.IsVisible = checkBox1.Checked;
                return fill;
            }
            set
            {
                if (_fill != value)
                {
                    _fill = value;
                    if (_fill != null)
                    {
                        checkBox1.Checked = _fill.IsVisible;
                        ultraColorPicker1.Color = _fill.Color1;
                        ultraColorPicker2.Color = _fill.Color2;
                        ultraColorPicker3.Color = _fill.Color3;
                        trackBar1.Value = ultraColorPicker1.Color.A;
                        numericAngle.Value = (decimal)_fill.Angle;
                    }
                }
            }
        }

        #region 事件

        /// <summary>
        /// Each handler below only passes its sender and arguments on to ValueChanged, and only
        /// when a subscriber exists.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        private void ultraColorPicker1_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        private void ultraColorPicker2_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        private void ultraColorPicker3_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        private void numericAngle_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        #endregion

	}
}
