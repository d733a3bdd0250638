namespace ZedGraph.Dialog
{
    partial class BorderPropertyControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbLineWidth = new LineWidthCombo();
            this.cbLineStyle = new LineStyleCombo();
            this.cbLineMode = new System.Windows.Forms.ComboBox();
            this.trkBTension = new System.Windows.Forms.TrackBar();
            this.ultraColorPicker1 = new ColorPicker();
            ((System.ComponentModel.ISupportInitialize)(this.trkBTension)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "线宽";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "线型";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "颜色";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "模式";
            // 
            // cbLineWidth
            // 
            this.cbLineWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbLineWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLineWidth.FormattingEnabled = true;
            this.cbLineWidth.LineWidth = 1;
            this.cbLineWidth.Location = new System.Drawing.Point(50, 6);
            this.cbLineWidth.Name = "cbLineWidth";
            this.cbLineWidth.Size = new System.Drawing.Size(159, 22);
            this.cbLineWidth.TabIndex = 1;
            this.cbLineWidth.SelectedIndexChanged += new System.EventHandler(this.cbLineWidth_SelectedIndexChanged);
            // 
            // cbLineStyle
            // 
            this.cbLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLineStyle.FormattingEnabled = true;
            this.cbLineStyle.Location = new System.Drawing.Point(50, 32);
            this.cbLineStyle.Name = "cbLineStyle";
            this.cbLineStyle.SelectedLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.cbLineStyle.Size = new System.Drawing.Size(159, 22);
            this.cbLineStyle.TabIndex = 2;
            this.cbLineStyle.SelectedIndexChanged += new System.EventHandler(this.cbLineStyle_SelectedIndexChanged);
            // 
            // cbLineMode
            // 
            this.cbLineMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLineMode.FormattingEnabled = true;
            this.cbLineMode.Items.AddRange(new object[] {
            "直线",
            "光滑"});
            this.cbLineMode.Location = new System.Drawing.Point(50, 85);
            this.cbLineMode.Name = "cbLineMode";
            this.cbLineMode.Size = new System.Drawing.Size(66, 20);
            this.cbLineMode.TabIndex = 4;
            this.cbLineMode.SelectedItem = "直线";
            this.cbLineMode.SelectedIndexChanged += new System.EventHandler(this.cbLineMode_SelectedIndexChanged);
            // 
            // trkBTension
            // 
            this.trkBTension.Location = new System.Drawing.Point(122, 82);
            this.trkBTension.Name = "trkBTension";
            this.trkBTension.Size = new System.Drawing.Size(87, 45);
            this.trkBTension.TabIndex = 5;
            this.trkBTension.Scroll += new System.EventHandler(this.trkBTension_Scroll);
            // 
            // ultraColorPicker1
            // 
            this.ultraColorPicker1.Location = new System.Drawing.Point(50, 58);
            this.ultraColorPicker1.Name = "ultraColorPicker1";
            this.ultraColorPicker1.Size = new System.Drawing.Size(159, 21);
            this.ultraColorPicker1.TabIndex = 6;
            this.ultraColorPicker1.Text = "Control";
            this.ultraColorPicker1.ColorChanged += new ColorChangedEventHandler(this.ultraColorPicker1_ColorChanged);
            // 
            // BorderPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraColorPicker1);
            this.Controls.Add(this.trkBTension);
            this.Controls.Add(this.cbLineMode);
            this.Controls.Add(this.cbLineStyle);
            this.Controls.Add(this.cbLineWidth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "BorderPropertyControl";
            this.Size = new System.Drawing.Size(220, 132);
            ((System.ComponentModel.ISupportInitialize)(this.trkBTension)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private LineWidthCombo cbLineWidth;
        private System.Windows.Forms.ComboBox cbLineMode;
        private System.Windows.Forms.TrackBar trkBTension;
        private ColorPicker ultraColorPicker1;
        private LineStyleCombo cbLineStyle;
    }
}
