namespace ZedGraph.Dialog
{
    public partial class FillPropertyControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericAngle = new System.Windows.Forms.NumericUpDown();
            this.ultraColorPicker1 = new ColorPicker();
            this.ultraColorPicker2 = new ColorPicker();
            this.ultraColorPicker3 = new ColorPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "颜色1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "颜色2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "颜色3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "填充角度";
            // 
            // numericAngle
            // 
            this.numericAngle.DecimalPlaces = 1;
            this.numericAngle.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericAngle.Location = new System.Drawing.Point(65, 80);
            this.numericAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numericAngle.Name = "numericAngle";
            this.numericAngle.Size = new System.Drawing.Size(120, 21);
            this.numericAngle.TabIndex = 2;
            this.numericAngle.ValueChanged += new System.EventHandler(this.numericAngle_ValueChanged);
            // 
            // ultraColorPicker1
            // 
            this.ultraColorPicker1.BackColor = System.Drawing.SystemColors.Window;
            this.ultraColorPicker1.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraColorPicker1.Location = new System.Drawing.Point(65, 17);
            this.ultraColorPicker1.Name = "ultraColorPicker1";
            this.ultraColorPicker1.Size = new System.Drawing.Size(121, 21);
            this.ultraColorPicker1.TabIndex = 3;
            this.ultraColorPicker1.Text = "Control";
            this.ultraColorPicker1.ColorChanged += new ColorChangedEventHandler(this.ultraColorPicker1_ColorChanged);
            // 
            // ultraColorPicker2
            // 
            this.ultraColorPicker2.BackColor = System.Drawing.SystemColors.Window;
            this.ultraColorPicker2.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraColorPicker2.Location = new System.Drawing.Point(65, 38);
            this.ultraColorPicker2.Name = "ultraColorPicker2";
            this.ultraColorPicker2.Size = new System.Drawing.Size(121, 21);
            this.ultraColorPicker2.TabIndex = 4;
            this.ultraColorPicker2.Text = "Control";
            this.ultraColorPicker2.ColorChanged += new ColorChangedEventHandler(this.ultraColorPicker2_ColorChanged);
            // 
            // ultraColorPicker3
            // 
            this.ultraColorPicker3.BackColor = System.Drawing.SystemColors.Window;
            this.ultraColorPicker3.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraColorPicker3.Location = new System.Drawing.Point(65, 59);
            this.ultraColorPicker3.Name = "ultraColorPicker3";
            this.ultraColorPicker3.Size = new System.Drawing.Size(121, 21);
            this.ultraColorPicker3.TabIndex = 5;
            this.ultraColorPicker3.Text = "Control";
            this.ultraColorPicker3.ColorChanged += new ColorChangedEventHandler(this.ultraColorPicker3_ColorChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "透明度";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(65, 111);
            this.trackBar1.Maximum = 255;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(104, 45);
            this.trackBar1.SmallChange = 17;
            this.trackBar1.TabIndex = 7;
            this.trackBar1.TickFrequency = 17;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(8, 1);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 16);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "显示填充色";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FillPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ultraColorPicker3);
            this.Controls.Add(this.ultraColorPicker2);
            this.Controls.Add(this.ultraColorPicker1);
            this.Controls.Add(this.numericAngle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "FillPropertyControl";
            this.Size = new System.Drawing.Size(189, 145);
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
