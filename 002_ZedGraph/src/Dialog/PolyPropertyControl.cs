/*
 * Editor panel for a polygon's border, fill and closed flag, built from a border editor, a fill
 * editor and two check boxes. Edited values live in _border and _line until UpdatePoly copies them
 * onto a PolyObj. The Load handler binds the child editors, which the designer code leaves null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    public class PolyPropertyControl : UserControl
    {
        public PolyPropertyControl()
        {
            // These objects exist before the designer code runs, so Border and Fill have objects
            // to work on before Load binds them to the editors.
            _line = new Line();
            _border = new Border();
            _fill = new Fill();            
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region windows generated

        FillPropertyControl fillPropertyControl1;
        BorderPropertyControl borderPropertyControl1;
        GroupBox groupBox1;
        GroupBox groupBox2;
        CheckBox showBorder;
        CheckBox checkBox1;
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.showBorder = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.checkBox1 = new CheckBox();
            this.fillPropertyControl1 = new FillPropertyControl();
            this.borderPropertyControl1 = new BorderPropertyControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.showBorder);
            this.groupBox1.Controls.Add(this.borderPropertyControl1);
            this.groupBox1.Location = new System.Drawing.Point(3, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 167);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "边框";
            // 
            // showBorder
            // 
            this.showBorder.AutoSize = true;
            this.showBorder.Checked = true;
            this.showBorder.CheckState = CheckState.Checked;
            this.showBorder.Location = new System.Drawing.Point(6, 20);
            this.showBorder.Name = "showBorder";
            this.showBorder.Size = new System.Drawing.Size(48, 16);
            this.showBorder.TabIndex = 4;
            this.showBorder.Text = "边框";
            this.showBorder.UseVisualStyleBackColor = true;
            this.showBorder.CheckedChanged += new System.EventHandler(this.showBorder_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fillPropertyControl1);
            this.groupBox2.Location = new System.Drawing.Point(239, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 167);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "填充";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(9, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 16);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "是否闭合";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // fillPropertyControl1
            // 
            this.fillPropertyControl1.Fill = null;
            this.fillPropertyControl1.Line = null;
            this.fillPropertyControl1.Location = new System.Drawing.Point(6, 20);
            this.fillPropertyControl1.Name = "fillPropertyControl1";
            this.fillPropertyControl1.Size = new System.Drawing.Size(189, 131);
            this.fillPropertyControl1.TabIndex = 0;
            // 
            // borderPropertyControl1
            // 
            this.borderPropertyControl1.Border = null;
            this.borderPropertyControl1.Line = null;
            this.borderPropertyControl1.Location = new System.Drawing.Point(6, 42);
            this.borderPropertyControl1.Name = "borderPropertyControl1";
            this.borderPropertyControl1.Size = new System.Drawing.Size(220, 122);
            this.borderPropertyControl1.TabIndex = 1;
            // 
            // PolyPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PolyPropertyControl";
            this.Size = new System.Drawing.Size(444, 205);
            this.Load += new System.EventHandler(this.PolyPropertyControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components=null;
        #endregion

        #region data source

        public Border Border
        {
            get
            {
                // Reading Border first pulls the editor's current state into _border, so callers
                // get what the user has entered.
                borderPropertyControl1.UpdateBorder(_border);
                return _border;
            }
            set
            {
                _border = value;
                borderPropertyControl1.Border = _border;
            }
        }

        public Fill Fill
        {
            get
            {
                return _line.Fill;
            }

            set
            {
                _line.Fill = value;
                fillPropertyControl1.Fill = _line.Fill;
            }
        }

        public bool IsCloseFigure
        {
            get
            {
                return checkBox1.Checked;
            }
            set
            {
                checkBox1.Checked = value;
            }
        }

        public void UpdatePoly(PolyObj Polygon)
        {
            // Assigns the shared _border to the polygon, so the polygon and this control then hold
            // the same Border object. The fill is read back through the fill editor, whose Line is
            // _line after Load.
            Polygon.Border = this.Border;
            borderPropertyControl1.UpdateBorder(Polygon.Border);
            _line.Fill = Polygon.Fill;
            Polygon.IsClosedFigure = checkBox1.Checked;
            fillPropertyControl1.Update();
            Polygon.Fill = fillPropertyControl1.Line.Fill;
        }

        #endregion

        #region events

        Border _border;
        Line _line;
        Fill _fill;

        private void showBorder_CheckedChanged(object sender, EventArgs e)
        {
            // Goes through the Border getter, so pending edits are pulled in before IsVisible
            // changes.
            if (showBorder.Checked)
            {
                this.Border.IsVisible = true;
                borderPropertyControl1.Enabled = true;
            }
            else
            {
                this.Border.IsVisible = false;
                borderPropertyControl1.Enabled = false;
            }
        }

        private void PolyPropertyControl_Load(object sender, EventArgs e)
        {
            fillPropertyControl1.Line = _line;
            borderPropertyControl1.Border = _border;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // An open figure must keep its border: unchecking forces showBorder on, which through
            // its own handler makes the border visible, and then locks it.
            if (checkBox1.Checked)
            {
                showBorder.Enabled = true;
            }
            else
            {
                showBorder.Checked = true;
                showBorder.Enabled = false;
            }
        }

        #endregion
    }
}
