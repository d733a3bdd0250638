/*
 * Edits one ZedGraph axis through a panel of WinForms controls. The write-only Axis property
 * copies an axis's type, range, format, title, formula, tic and grid settings into the controls.
 * UpdateAxis checks the range and format text, writes the controls back to an axis, and returns
 * false if a check fails. The grid color and width pickers push their values into the dash line
 * previews, and UpdateAxis reads grid color and width from those previews, so the previews are the
 * state the two share. Text labels are held in _textLabels from loading, through the settings
 * dialog, to UpdateAxis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    using Label = System.Windows.Forms.Label;

    /// <summary>
    /// Axis settings panel: the Axis property loads it and UpdateAxis saves it.
    /// </summary>
    public class AxisProperty : UserControl
    {
        /// <summary>
        /// Labels for a text axis, taken from the loaded axis or from the settings dialog on OK. It
        /// may be null, and then UpdateAxis leaves the axis labels as they are.
        /// </summary>
        private TextLabel[] _textLabels;

        private Label label1;
        private ComboBox cbAxisType;
        private CheckBox chkShowMajorTic;
        private CheckBox chkShowMinorTic;
        private CheckBox chkShowMajorScale;
        private CheckBox chkShowMinorGrid;
        private Label label2;
        private GroupBox groupBox1;
        private LineWidthCombo lineWidthMinGrid;
        private LineWidthCombo lineWidthMajorGrid;
        private CheckBox chkShowMajorGrid;
        private FormulaControl formulaControl1;
        private ColorPicker colorMajorGrid;
        private ColorPicker colorMinorGrid;
        private DashLineControl dashLineMinorGrid;
        private DashLineControl dashLineMajorGrid;
        private Label label3;
        private Label label4;
        private NumericUpDown numberMinorTicLen;
        private ComboBox cbMinorTicDir;
        private ComboBox cbMajorTicDir;
        private NumericUpDown numberMajorTicLen;
        private Label label5;
        private Label label7;
        private TextBox tbAxisMin;
        private TextBox tbAxisMax;
        private Label label8;
        private TextBox tbAxisName;
        private Button btSetting;
        private CheckBox cbAutoScale;
        private Label label6;
        private TextBox tbFormat;
        private Label label9;

        private IContainer components = null;

        public AxisProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the controls into the axis. Returns false and shows a message if the range or the
        /// label format string is invalid.
        /// </summary>
        public bool UpdateAxis(Axis axis)
        {
            // Both bounds are parsed before anything is written, so a bad range leaves the axis
            // untouched; for example "0" and "abc" return false at once.
            double min, max;
            if (!double.TryParse(tbAxisMin.Text, out min) || !double.TryParse(tbAxisMax.Text, out max))
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的坐标轴范围");
                return false;
            }
            // A type the combo does not list (e.g. Date) leaves it empty, and the axis keeps it.
            if (cbAxisType.SelectedIndex >= 0)
            {
                axis.Type = this.AxisType;
            }
            if (this.AxisType == ZedGraph.AxisType.Text)
            {
                if (_textLabels != null)
                {
                    axis.TextLabels = _textLabels;
                }
            }

            // Formatting a sample value throws FormatException for an invalid format string. For
            // example, "0.00" passes and "Z" fails. By then Type and the text labels have already
            // been written to the axis.
            try
            {
                float aa;
                aa = 1;
                aa.ToString(tbFormat.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的格式串");
                return false;
                
            }

            // Set to false on every call that passes validation, since no control edits this
            // setting.
            axis.Scale.IsUseTenPower = false;

            axis.Scale.IsVisible = IsShowMajorScale;
            axis.MinorTic.IsVisiable  = IsShowMinorTic;
            axis.MajorTic.IsVisiable = IsShowMajorTic;
            axis.MinorGrid.IsVisible = IsShowMinorGrid;
            axis.MajorGrid.IsVisible = IsShowMajorGrid;

            // Grid style comes from the dash line previews, not the color and width pickers; the
            // picker handlers below keep the previews current.
            axis.MinorGrid.DashOn = this.dashLineMinorGrid.DashLine.DashOn;
            axis.MinorGrid.DashOff = this.dashLineMinorGrid.DashLine.DashOff;
            axis.MinorGrid.PenWidth = this.dashLineMinorGrid.DashLine.PenWidth;
            axis.MinorGrid.Color = this.dashLineMinorGrid.DashLine.LineColor;

            axis.MajorGrid.DashOn = this.dashLineMajorGrid.DashLine.DashOn;
            axis.MajorGrid.DashOff = this.dashLineMajorGrid.DashLine.DashOff;
            axis.MajorGrid.PenWidth = this.dashLineMajorGrid.DashLine.PenWidth;
            axis.MajorGrid.Color = this.dashLineMajorGrid.DashLine.LineColor;

            axis.MajorTic.Size = (float)(float)numberMajorTicLen.Value;
            axis.MinorTic.Size = (float)(float)numberMinorTicLen.Value;

            SetDirByString(axis.MajorTic, cbMajorTicDir.Text);
            SetDirByString(axis.MinorTic, cbMinorTicDir.Text);

            // Parsed above with the current culture, the same culture the loader's ToString used.
            axis.Scale.Min = min;
            axis.Scale.Max = max;
            axis.Formula = formulaControl1.Formula;

            axis.Title.Text = tbAxisName.Text;
            // Only a string that formatted the float 1 without throwing gets this far.
            axis.Scale.Format = tbFormat.Text;

            // The check box means a custom range, so checking it turns auto scaling off at both
            // ends: checked gives MinAuto = MaxAuto = false, which keeps the Min and Max written
            // above.
            axis.Scale.MinAuto = axis.Scale.MaxAuto = !cbAutoScale.Checked;

            return true;
        }

        /// <summary>
        /// Clears both flags, then sets them from the combo text. The combined string sets both
        /// flags, and each of the other two known strings sets one. Any other text, including
        /// empty, sets inside only.
        /// </summary>
        private void SetDirByString(MinorTic tic, string v)
        {
            tic.IsOutside = false;
            tic.IsInside = false;

            if (v == "向内外")
            {
                tic.IsOutside = true;
                tic.IsInside = true;
            }
            else if (v == "向内")
            {
                tic.IsInside = true;
            }
            else if (v == "向外")
            {
                tic.IsOutside = true;
            }
            else
            {
                tic.IsInside = true;
            }
        }

        /// <summary>
        /// Reverse of SetDirByString. A tic with neither flag set also maps to the inside-only
        /// string, so loading and then saving such a tic turns IsInside on.
        /// </summary>
        private string DirToString(MinorTic tic)
        {
            if (tic.IsInside && tic.IsOutside)
            {
                return "向内外";
            }
            else if (tic.IsInside)
            {
                return "向内";
            }
            else if (tic.IsOutside)
            {
                return "向外";
            }
            else
            {
                return "向内";
            }
        }

        /// <summary>
        /// Write-only; it is the reverse of UpdateAxis, so a caller sets Axis first and calls
        /// UpdateAxis to save. NumericUpDown.Value throws ArgumentOutOfRangeException for a tic
        /// size outside the control's Minimum and Maximum, which InitializeComponent leaves at the
        /// defaults of 0 and 100.
        /// </summary>
        public Axis Axis
        {
            set
            {
                // On the DropDownList combo, setting the text selects the matching item, which
                // raises SelectedIndexChanged and enables or disables btSetting.
                this.AxisType = value.Type;
                IsShowMinorTic = value.MinorTic.IsVisiable;
                IsShowMajorScale = value.Scale.IsVisible;
                IsShowMajorTic = value.MajorTic.IsVisiable;
                IsShowMinorGrid = value.MinorGrid.IsVisible;
                IsShowMajorGrid = value.MajorGrid.IsVisible;

                numberMajorTicLen.Value = (decimal)(float)value.MajorTic.Size;
                numberMinorTicLen.Value = (decimal)(float)value.MinorTic.Size;

                cbMajorTicDir.Text = DirToString(value.MajorTic);
                cbMinorTicDir.Text = DirToString(value.MinorTic);

                this.dashLineMinorGrid.DashOn = value.MinorGrid.DashOn;
                this.dashLineMinorGrid.DashOff = value.MinorGrid.DashOff;
                this.dashLineMinorGrid.DashLine.LineColor = value.MinorGrid.Color;
                this.dashLineMinorGrid.DashLine.PenWidth = value.MinorGrid.PenWidth;

                this.dashLineMajorGrid.DashOn = value.MajorGrid.DashOn;
                this.dashLineMajorGrid.DashOff = value.MajorGrid.DashOff;
                this.dashLineMajorGrid.DashLine.LineColor = value.MajorGrid.Color;
                this.dashLineMajorGrid.DashLine.PenWidth = value.MajorGrid.PenWidth;

                colorMinorGrid.Color = value.MinorGrid.Color;
                lineWidthMinGrid.LineWidth = value.MinorGrid.PenWidth;

                colorMajorGrid.Color = value.MajorGrid.Color;
                lineWidthMajorGrid.LineWidth = value.MajorGrid.PenWidth;

                // CheckedChanged fires only when Checked actually changes, so both handlers are
                // called directly. This sets the grid controls' enabled state even when the loaded
                // visibility equals the check boxes' current state.
                chkShowMajorGrid_CheckedChanged(null, null);
                chkShowMinorGrid_CheckedChanged(null, null);

                tbAxisMax.Text = value.Scale.Max.ToString();
                tbAxisMin.Text = value.Scale.Min.ToString();
                tbFormat.Text = value.Scale.Format;

                tbAxisName.Text = value.Title.Text;
                formulaControl1.Formula = value.Formula;

                // Only MinAuto decides the check box; MaxAuto is not read here, and UpdateAxis
                // later gives both the same value.
                cbAutoScale.Checked = !value.Scale.MinAuto;
                // The array is stored as given; it reaches an axis again only through UpdateAxis
                // on a text axis.
                _textLabels = value.TextLabels;
            }
        }

        public bool IsShowMajorGrid
        {
            get { return chkShowMajorGrid.Checked; }
            set { chkShowMajorGrid.Checked = value; }
        }

        public bool IsShowMinorGrid
        {
            get { return chkShowMinorGrid.Checked; }
            set { chkShowMinorGrid.Checked = value; }
        }

        public bool IsShowMajorScale
        {
            get { return chkShowMajorScale.Checked; }
            set { chkShowMajorScale.Checked = value; }
        }

        public bool IsShowMajorTic
        {
            get { return chkShowMajorTic.Checked; }
            set { chkShowMajorTic.Checked = value; }
        }

        public bool IsShowMinorTic
        {
            get { return chkShowMinorTic.Checked; }
            set { chkShowMinorTic.Checked = value; }
        }

        /// <summary>
        /// Maps combo text to a type. Any text other than the linear and text items reads as Log,
        /// including the empty text left by an unlisted type, which is why UpdateAxis checks
        /// SelectedIndex before assigning.
        /// </summary>
        public AxisType AxisType
        {
            get
            {
                if (cbAxisType.Text == "线性")
                {
                    return ZedGraph.AxisType.Linear;
                }
                else if (cbAxisType.Text == "文本")
                {
                    return ZedGraph.AxisType.Text;
                }
                else
                {
                    return ZedGraph.AxisType.Log;
                }
            }
            // A type outside these three leaves the combo text unchanged.
            set
            {
                if (value == ZedGraph.AxisType.Linear)
                {
                    cbAxisType.Text = "线性";
                }
                else if (value == ZedGraph.AxisType.Log)
                {
                    cbAxisType.Text = "对数";
                }
                else if (value == ZedGraph.AxisType.Text)
                {
                    cbAxisType.Text = "文本";
                }
            }
        }

        /// <summary>
        /// btSetting_Click reads AvailableTables from this control, so the tables assigned here are
        /// the ones the settings dialog receives.
        /// </summary>
        public FormulaControl FormulaControl
        {
            get { return this.formulaControl1; }
        }

        /// <summary>
        /// The grid color, width and dash controls can be used only while their grid is shown.
        /// </summary>
        private void chkShowMinorGrid_CheckedChanged(object sender, EventArgs e)
        {
            colorMinorGrid.Enabled = chkShowMinorGrid.Checked;
            lineWidthMinGrid.Enabled = chkShowMinorGrid.Checked;
            dashLineMinorGrid.Enabled = chkShowMinorGrid.Checked;
        }

        private void chkShowMajorGrid_CheckedChanged(object sender, EventArgs e)
        {
            colorMajorGrid.Enabled = chkShowMajorGrid.Checked;
            lineWidthMajorGrid.Enabled = chkShowMajorGrid.Checked;
            dashLineMajorGrid.Enabled = chkShowMajorGrid.Checked;
       }

        /// <summary>
        /// Updates the minor grid preview and repaints it. UpdateAxis reads the grid color from
        /// that preview, so this is how a picked color reaches the axis.
        /// </summary>
        private void colorMinorGrid_ColorChanged(object sender, ColorChangedEventArgs e)
        {
           dashLineMinorGrid.DashLine.LineColor = colorMinorGrid.Color;
           dashLineMinorGrid.DashLine.Invalidate();
        }

        private void colorMajorGrid_ColorChanged(object sender, ColorChangedEventArgs e)
        {
          dashLineMajorGrid.DashLine.LineColor = colorMajorGrid.Color;
          dashLineMajorGrid.DashLine.Invalidate();
        }

        /// <summary>
        /// Pen width takes the same path: the preview's value is what UpdateAxis writes to the
        /// axis.
        /// </summary>
        private void lineWidthMinGrid_TextChanged(object sender, EventArgs e)
        {
            dashLineMinorGrid.DashLine.PenWidth = lineWidthMinGrid.LineWidth;
            dashLineMinorGrid.DashLine.Invalidate();
        }

        private void lineWidthMajorGrid_TextChanged(object sender, EventArgs e)
        {
           dashLineMajorGrid.DashLine.PenWidth = lineWidthMajorGrid.LineWidth;
            dashLineMajorGrid.DashLine.Invalidate();
        }

        /// <summary>
        /// The text label settings button works only for a text axis.
        /// </summary>
        private void cbAxisType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.AxisType == ZedGraph.AxisType.Text)
            {
                btSetting.Enabled = true;
            }
            else
            {
                btSetting.Enabled = false;
            }
        }

        /// <summary>
        /// Passes the current labels and the formula control's tables to the dialog. The labels are
        /// replaced only on OK, so Cancel keeps the previous ones.
        /// </summary>
        private void btSetting_Click(object sender, EventArgs e)
        {
            TextAxisSetDlg dlg = new TextAxisSetDlg();
            dlg.TextLabels = this._textLabels;
            dlg.AvailableTables = this.FormulaControl.AvailableTables;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _textLabels = dlg.TextLabels;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their event handlers. The axis type and tic
        /// direction combos use DropDownList, so their text is one of the listed items or empty.
        /// btSetting starts disabled until a text type is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbAxisType = new System.Windows.Forms.ComboBox();
            this.chkShowMajorTic = new System.Windows.Forms.CheckBox();
            this.chkShowMinorTic = new System.Windows.Forms.CheckBox();
            this.chkShowMajorScale = new System.Windows.Forms.CheckBox();
            this.chkShowMinorGrid = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dashLineMinorGrid = new DashLineControl();
            this.dashLineMajorGrid = new DashLineControl();
            this.colorMajorGrid = new ColorPicker();
            this.colorMinorGrid = new ColorPicker();
            this.lineWidthMinGrid = new LineWidthCombo();
            this.lineWidthMajorGrid = new LineWidthCombo();
            this.chkShowMajorGrid = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numberMinorTicLen = new System.Windows.Forms.NumericUpDown();
            this.cbMinorTicDir = new System.Windows.Forms.ComboBox();
            this.cbMajorTicDir = new System.Windows.Forms.ComboBox();
            this.numberMajorTicLen = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.formulaControl1 = new FormulaControl();
            this.tbAxisMin = new System.Windows.Forms.TextBox();
            this.tbAxisMax = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbAxisName = new System.Windows.Forms.TextBox();
            this.btSetting = new System.Windows.Forms.Button();
            this.cbAutoScale = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFormat = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberMinorTicLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberMajorTicLen)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "坐标轴类型";
            // 
            // cbAxisType
            // 
            this.cbAxisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAxisType.FormattingEnabled = true;
            this.cbAxisType.Items.AddRange(new object[] {
            "线性",
            "对数",
            "文本"});
            this.cbAxisType.Location = new System.Drawing.Point(74, 6);
            this.cbAxisType.Name = "cbAxisType";
            this.cbAxisType.Size = new System.Drawing.Size(95, 20);
            this.cbAxisType.TabIndex = 1;
            this.cbAxisType.SelectedIndexChanged += new System.EventHandler(this.cbAxisType_SelectedIndexChanged);
            // 
            // chkShowMajorTic
            // 
            this.chkShowMajorTic.AutoSize = true;
            this.chkShowMajorTic.Location = new System.Drawing.Point(5, 126);
            this.chkShowMajorTic.Name = "chkShowMajorTic";
            this.chkShowMajorTic.Size = new System.Drawing.Size(84, 16);
            this.chkShowMajorTic.TabIndex = 2;
            this.chkShowMajorTic.Text = "显示主刻度";
            this.chkShowMajorTic.UseVisualStyleBackColor = true;
            // 
            // chkShowMinorTic
            // 
            this.chkShowMinorTic.AutoSize = true;
            this.chkShowMinorTic.Location = new System.Drawing.Point(85, 126);
            this.chkShowMinorTic.Name = "chkShowMinorTic";
            this.chkShowMinorTic.Size = new System.Drawing.Size(84, 16);
            this.chkShowMinorTic.TabIndex = 2;
            this.chkShowMinorTic.Text = "显示小刻度";
            this.chkShowMinorTic.UseVisualStyleBackColor = true;
            // 
            // chkShowMajorScale
            // 
            this.chkShowMajorScale.AutoSize = true;
            this.chkShowMajorScale.Location = new System.Drawing.Point(175, 126);
            this.chkShowMajorScale.Name = "chkShowMajorScale";
            this.chkShowMajorScale.Size = new System.Drawing.Size(84, 16);
            this.chkShowMajorScale.TabIndex = 2;
            this.chkShowMajorScale.Text = "显示刻度值";
            this.chkShowMajorScale.UseVisualStyleBackColor = true;
            // 
            // chkShowMinorGrid
            // 
            this.chkShowMinorGrid.AutoSize = true;
            this.chkShowMinorGrid.Location = new System.Drawing.Point(6, 20);
            this.chkShowMinorGrid.Name = "chkShowMinorGrid";
            this.chkShowMinorGrid.Size = new System.Drawing.Size(108, 16);
            this.chkShowMinorGrid.TabIndex = 2;
            this.chkShowMinorGrid.Text = "显示小刻度网格";
            this.chkShowMinorGrid.UseVisualStyleBackColor = true;
            this.chkShowMinorGrid.CheckedChanged += new System.EventHandler(this.chkShowMinorGrid_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "主刻度长度";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dashLineMinorGrid);
            this.groupBox1.Controls.Add(this.dashLineMajorGrid);
            this.groupBox1.Controls.Add(this.colorMajorGrid);
            this.groupBox1.Controls.Add(this.colorMinorGrid);
            this.groupBox1.Controls.Add(this.lineWidthMinGrid);
            this.groupBox1.Controls.Add(this.lineWidthMajorGrid);
            this.groupBox1.Controls.Add(this.chkShowMajorGrid);
            this.groupBox1.Controls.Add(this.chkShowMinorGrid);
            this.groupBox1.Location = new System.Drawing.Point(5, 148);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 177);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "网格设置";
            // 
            // dashLineMinorGrid
            // 
            this.dashLineMinorGrid.DashOff = 0F;
            this.dashLineMinorGrid.DashOn = 0F;
            this.dashLineMinorGrid.Location = new System.Drawing.Point(6, 70);
            this.dashLineMinorGrid.Name = "dashLineMinorGrid";
            this.dashLineMinorGrid.Size = new System.Drawing.Size(232, 23);
            this.dashLineMinorGrid.TabIndex = 10;
            // 
            // dashLineMajorGrid
            // 
            this.dashLineMajorGrid.DashOff = 0F;
            this.dashLineMajorGrid.DashOn = 0F;
            this.dashLineMajorGrid.Location = new System.Drawing.Point(6, 151);
            this.dashLineMajorGrid.Name = "dashLineMajorGrid";
            this.dashLineMajorGrid.Size = new System.Drawing.Size(232, 23);
            this.dashLineMajorGrid.TabIndex = 10;
            // 
            // colorMajorGrid
            // 
            this.colorMajorGrid._Text = "Control";
            this.colorMajorGrid.BackColor = System.Drawing.SystemColors.Window;
            this.colorMajorGrid.Color = System.Drawing.SystemColors.Control;
            this.colorMajorGrid.DisplayColorName = true;
            this.colorMajorGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.colorMajorGrid.Location = new System.Drawing.Point(129, 98);
            this.colorMajorGrid.Name = "colorMajorGrid";
            this.colorMajorGrid.Size = new System.Drawing.Size(109, 20);
            this.colorMajorGrid.TabIndex = 9;
            this.colorMajorGrid.ColorChanged += new ColorChangedEventHandler(this.colorMajorGrid_ColorChanged);
            // 
            // colorMinorGrid
            // 
            this.colorMinorGrid._Text = "Control";
            this.colorMinorGrid.BackColor = System.Drawing.SystemColors.Window;
            this.colorMinorGrid.Color = System.Drawing.SystemColors.Control;
            this.colorMinorGrid.DisplayColorName = true;
            this.colorMinorGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.colorMinorGrid.Location = new System.Drawing.Point(129, 15);
            this.colorMinorGrid.Name = "colorMinorGrid";
            this.colorMinorGrid.Size = new System.Drawing.Size(109, 20);
            this.colorMinorGrid.TabIndex = 9;
            this.colorMinorGrid.ColorChanged += new ColorChangedEventHandler(this.colorMinorGrid_ColorChanged);
            // 
            // lineWidthMinGrid
            // 
            this.lineWidthMinGrid.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lineWidthMinGrid.FormattingEnabled = true;
            this.lineWidthMinGrid.Items.AddRange(new object[] {
            1F,
            2F,
            3F,
            4F,
            5F,
            6F,
            7F,
            8F,
            9F,
            10F,
            11F,
            12F,
            13F,
            14F,
            15F,
            16F,
            17F,
            18F,
            19F,
            1F,
            2F,
            3F,
            4F,
            5F,
            6F,
            7F,
            8F,
            9F,
            10F,
            11F,
            12F,
            13F,
            14F,
            15F,
            16F,
            17F,
            18F,
            19F});
            this.lineWidthMinGrid.LineWidth = 1F;
            this.lineWidthMinGrid.Location = new System.Drawing.Point(129, 42);
            this.lineWidthMinGrid.Name = "lineWidthMinGrid";
            this.lineWidthMinGrid.Size = new System.Drawing.Size(109, 22);
            this.lineWidthMinGrid.TabIndex = 8;
            this.lineWidthMinGrid.TextChanged += new System.EventHandler(this.lineWidthMinGrid_TextChanged);
            // 
            // lineWidthMajorGrid
            // 
            this.lineWidthMajorGrid.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lineWidthMajorGrid.FormattingEnabled = true;
            this.lineWidthMajorGrid.Items.AddRange(new object[] {
            1F,
            2F,
            3F,
            4F,
            5F,
            6F,
            7F,
            8F,
            9F,
            10F,
            11F,
            12F,
            13F,
            14F,
            15F,
            16F,
            17F,
            18F,
            19F,
            1F,
            2F,
            3F,
            4F,
            5F,
            6F,
            7F,
            8F,
            9F,
            10F,
            11F,
            12F,
            13F,
            14F,
            15F,
            16F,
            17F,
            18F,
            19F,
            1F,
            2F,
            3F,
            4F,
            5F,
            6F,
            7F,
            8F,
            9F,
            10F,
            11F,
            12F,
            13F,
            14F,
            15F,
            16F,
            17F,
            18F,
            19F});
            this.lineWidthMajorGrid.LineWidth = 1F;
            this.lineWidthMajorGrid.Location = new System.Drawing.Point(129, 125);
            this.lineWidthMajorGrid.Name = "lineWidthMajorGrid";
            this.lineWidthMajorGrid.Size = new System.Drawing.Size(109, 22);
            this.lineWidthMajorGrid.TabIndex = 8;
            this.lineWidthMajorGrid.TextChanged += new System.EventHandler(this.lineWidthMajorGrid_TextChanged);
            // 
            // chkShowMajorGrid
            // 
            this.chkShowMajorGrid.AutoSize = true;
            this.chkShowMajorGrid.Location = new System.Drawing.Point(6, 97);
            this.chkShowMajorGrid.Name = "chkShowMajorGrid";
            this.chkShowMajorGrid.Size = new System.Drawing.Size(108, 16);
            this.chkShowMajorGrid.TabIndex = 6;
            this.chkShowMajorGrid.Text = "显示大刻度网格";
            this.chkShowMajorGrid.UseVisualStyleBackColor = true;
            this.chkShowMajorGrid.CheckedChanged += new System.EventHandler(this.chkShowMajorGrid_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(132, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "方向";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "小刻度长度";
            // 
            // numberMinorTicLen
            // 
            this.numberMinorTicLen.Location = new System.Drawing.Point(75, 81);
            this.numberMinorTicLen.Name = "numberMinorTicLen";
            this.numberMinorTicLen.Size = new System.Drawing.Size(51, 21);
            this.numberMinorTicLen.TabIndex = 8;
            // 
            // cbMinorTicDir
            // 
            this.cbMinorTicDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMinorTicDir.FormattingEnabled = true;
            this.cbMinorTicDir.Items.AddRange(new object[] {
            "向内",
            "向外",
            "向内外"});
            this.cbMinorTicDir.Location = new System.Drawing.Point(175, 82);
            this.cbMinorTicDir.Name = "cbMinorTicDir";
            this.cbMinorTicDir.Size = new System.Drawing.Size(68, 20);
            this.cbMinorTicDir.TabIndex = 9;
            // 
            // cbMajorTicDir
            // 
            this.cbMajorTicDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMajorTicDir.FormattingEnabled = true;
            this.cbMajorTicDir.Items.AddRange(new object[] {
            "向内",
            "向外",
            "向内外"});
            this.cbMajorTicDir.Location = new System.Drawing.Point(175, 55);
            this.cbMajorTicDir.Name = "cbMajorTicDir";
            this.cbMajorTicDir.Size = new System.Drawing.Size(68, 20);
            this.cbMajorTicDir.TabIndex = 12;
            // 
            // numberMajorTicLen
            // 
            this.numberMajorTicLen.Location = new System.Drawing.Point(75, 54);
            this.numberMajorTicLen.Name = "numberMajorTicLen";
            this.numberMajorTicLen.Size = new System.Drawing.Size(51, 21);
            this.numberMajorTicLen.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(132, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "方向";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(181, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "-";
            // 
            // formulaControl1
            // 
            this.formulaControl1.AvailableTables = null;
            this.formulaControl1.Formula = "";
            this.formulaControl1.FormulaName = "坐标轴公式";
            this.formulaControl1.Location = new System.Drawing.Point(5, 331);
            this.formulaControl1.Name = "formulaControl1";
            this.formulaControl1.Size = new System.Drawing.Size(244, 22);
            this.formulaControl1.TabIndex = 6;
            // 
            // tbAxisMin
            // 
            this.tbAxisMin.Location = new System.Drawing.Point(124, 29);
            this.tbAxisMin.Name = "tbAxisMin";
            this.tbAxisMin.Size = new System.Drawing.Size(51, 21);
            this.tbAxisMin.TabIndex = 15;
            // 
            // tbAxisMax
            // 
            this.tbAxisMax.Location = new System.Drawing.Point(198, 30);
            this.tbAxisMax.Name = "tbAxisMax";
            this.tbAxisMax.Size = new System.Drawing.Size(47, 21);
            this.tbAxisMax.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 366);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "坐标轴名称";
            // 
            // tbAxisName
            // 
            this.tbAxisName.Location = new System.Drawing.Point(69, 363);
            this.tbAxisName.Name = "tbAxisName";
            this.tbAxisName.Size = new System.Drawing.Size(180, 21);
            this.tbAxisName.TabIndex = 17;
            // 
            // btSetting
            // 
            this.btSetting.Enabled = false;
            this.btSetting.Location = new System.Drawing.Point(175, 4);
            this.btSetting.Name = "btSetting";
            this.btSetting.Size = new System.Drawing.Size(68, 23);
            this.btSetting.TabIndex = 18;
            this.btSetting.Text = "设置";
            this.btSetting.UseVisualStyleBackColor = true;
            this.btSetting.Click += new System.EventHandler(this.btSetting_Click);
            // 
            // cbAutoScale
            // 
            this.cbAutoScale.AutoSize = true;
            this.cbAutoScale.Location = new System.Drawing.Point(5, 33);
            this.cbAutoScale.Name = "cbAutoScale";
            this.cbAutoScale.Size = new System.Drawing.Size(120, 16);
            this.cbAutoScale.TabIndex = 19;
            this.cbAutoScale.Text = "自定义坐标轴范围";
            this.cbAutoScale.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "刻度格式";
            // 
            // tbFormat
            // 
            this.tbFormat.Location = new System.Drawing.Point(74, 105);
            this.tbFormat.Name = "tbFormat";
            this.tbFormat.Size = new System.Drawing.Size(51, 21);
            this.tbFormat.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(132, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(117, 18);
            this.label9.TabIndex = 0;
            this.label9.Text = "g|0.00|0.000,...";
            // 
            // AxisProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAutoScale);
            this.Controls.Add(this.btSetting);
            this.Controls.Add(this.tbAxisName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbAxisMax);
            this.Controls.Add(this.tbFormat);
            this.Controls.Add(this.tbAxisMin);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbMajorTicDir);
            this.Controls.Add(this.numberMajorTicLen);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbMinorTicDir);
            this.Controls.Add(this.numberMinorTicLen);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.formulaControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkShowMajorScale);
            this.Controls.Add(this.chkShowMinorTic);
            this.Controls.Add(this.chkShowMajorTic);
            this.Controls.Add(this.cbAxisType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "AxisProperty";
            this.Size = new System.Drawing.Size(257, 394);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberMinorTicLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberMajorTicLen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
