namespace ZedGraph.Dialog
{
    partial class LegendSelector
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbLegendName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLegendType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericLegendHeight = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numberLegendWidth = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.colorBorderBk = new ZedGraph.Dialog.ColorPicker();
            this.label6 = new System.Windows.Forms.Label();
            this.symbolTypeCombo1 = new ZedGraph.Dialog.SymbolTypeCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFormula = new System.Windows.Forms.TextBox();
            this.ultraColorPicker2 = new ZedGraph.Dialog.ColorPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.ultraColorPicker1 = new ZedGraph.Dialog.ColorPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.legendShower1 = new ZedGraph.Dialog.LegendShower();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLegendHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberLegendWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(193, 386);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(193, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 386);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.legendShower1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(196, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 386);
            this.panel1.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbLegendName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbLegendType);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericLegendHeight);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.numberLegendWidth);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.colorBorderBk);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.symbolTypeCombo1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbFormula);
            this.groupBox1.Controls.Add(this.ultraColorPicker2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ultraColorPicker1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(334, 259);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "属性";
            // 
            // tbLegendName
            // 
            this.tbLegendName.Location = new System.Drawing.Point(72, 17);
            this.tbLegendName.Name = "tbLegendName";
            this.tbLegendName.Size = new System.Drawing.Size(256, 21);
            this.tbLegendName.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "图例名称";
            // 
            // cbLegendType
            // 
            this.cbLegendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLegendType.FormattingEnabled = true;
            this.cbLegendType.Location = new System.Drawing.Point(72, 155);
            this.cbLegendType.Name = "cbLegendType";
            this.cbLegendType.Size = new System.Drawing.Size(256, 20);
            this.cbLegendType.TabIndex = 16;
            this.cbLegendType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "图例类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "图例公式";
            // 
            // numericLegendHeight
            // 
            this.numericLegendHeight.Location = new System.Drawing.Point(238, 231);
            this.numericLegendHeight.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericLegendHeight.Name = "numericLegendHeight";
            this.numericLegendHeight.Size = new System.Drawing.Size(90, 21);
            this.numericLegendHeight.TabIndex = 14;
            this.numericLegendHeight.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(172, 233);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "高度(毫米)";
            // 
            // numberLegendWidth
            // 
            this.numberLegendWidth.Location = new System.Drawing.Point(72, 231);
            this.numberLegendWidth.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numberLegendWidth.Name = "numberLegendWidth";
            this.numberLegendWidth.Size = new System.Drawing.Size(90, 21);
            this.numberLegendWidth.TabIndex = 12;
            this.numberLegendWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 233);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "宽度(毫米)";
            // 
            // colorBorderBk
            // 
            this.colorBorderBk.BackColor = System.Drawing.SystemColors.Window;
            this.colorBorderBk.Color = System.Drawing.SystemColors.Control;
            this.colorBorderBk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.colorBorderBk.Location = new System.Drawing.Point(72, 73);
            this.colorBorderBk.Name = "colorBorderBk";
            this.colorBorderBk.Size = new System.Drawing.Size(256, 21);
            this.colorBorderBk.TabIndex = 10;
            this.colorBorderBk.Text = "Control";
            this.colorBorderBk.Color = System.Drawing.SystemColors.Control;
            this.colorBorderBk.ColorChanged += new Dialog.ColorChangedEventHandler(this.colorBorderBk_ColorChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "轮廓背景";
            // 
            // symbolTypeCombo1
            // 
            this.symbolTypeCombo1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.symbolTypeCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symbolTypeCombo1.FormattingEnabled = true;
            this.symbolTypeCombo1.Location = new System.Drawing.Point(72, 44);
            this.symbolTypeCombo1.Name = "symbolTypeCombo1";
            this.symbolTypeCombo1.SelectedType = ZedGraph.SymbolType.Square;
            this.symbolTypeCombo1.Size = new System.Drawing.Size(256, 22);
            this.symbolTypeCombo1.TabIndex = 8;
            this.symbolTypeCombo1.SelectedIndexChanged += new System.EventHandler(this.symbolTypeCombo1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "轮廓";
            // 
            // tbFormula
            // 
            this.tbFormula.Location = new System.Drawing.Point(72, 181);
            this.tbFormula.Multiline = true;
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.Size = new System.Drawing.Size(256, 44);
            this.tbFormula.TabIndex = 6;
            // 
            // ultraColorPicker2
            // 
            this.ultraColorPicker2.BackColor = System.Drawing.SystemColors.Window;
            this.ultraColorPicker2.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraColorPicker2.Location = new System.Drawing.Point(72, 129);
            this.ultraColorPicker2.Name = "ultraColorPicker2";
            this.ultraColorPicker2.Size = new System.Drawing.Size(256, 21);
            this.ultraColorPicker2.TabIndex = 3;
            this.ultraColorPicker2.Text = "Control";
            this.ultraColorPicker2.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker2.ColorChanged += new Dialog.ColorChangedEventHandler(this.ultraColorPicker2_ColorChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "填充颜色";
            // 
            // ultraColorPicker1
            // 
            this.ultraColorPicker1.BackColor = System.Drawing.SystemColors.Window;
            this.ultraColorPicker1.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraColorPicker1.Location = new System.Drawing.Point(72, 102);
            this.ultraColorPicker1.Name = "ultraColorPicker1";
            this.ultraColorPicker1.Size = new System.Drawing.Size(256, 21);
            this.ultraColorPicker1.TabIndex = 1;
            this.ultraColorPicker1.Text = "Control";
            this.ultraColorPicker1.Color = System.Drawing.SystemColors.Control;
            this.ultraColorPicker1.ColorChanged += new Dialog.ColorChangedEventHandler(this.ultraColorPicker1_ColorChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "画笔颜色";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(265, 351);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(184, 351);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确认";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // legendShower1
            // 
            this.legendShower1.BorderBackColor = System.Drawing.Color.Empty;
            this.legendShower1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.legendShower1.Dock = System.Windows.Forms.DockStyle.Top;
            this.legendShower1.ForceBrush = System.Drawing.Color.Empty;
            this.legendShower1.ForcePen = System.Drawing.Color.Empty;
            this.legendShower1.Formula = "";
            this.legendShower1.LegendName = "legendShower1";
            this.legendShower1.Location = new System.Drawing.Point(0, 0);
            this.legendShower1.Name = "legendShower1";
            this.legendShower1.Size = new System.Drawing.Size(352, 80);
            this.legendShower1.SymbolType = ZedGraph.SymbolType.Square;
            this.legendShower1.TabIndex = 0;
            // 
            // LegendSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 386);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView1);
            this.Name = "LegendSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LegendSelector";
            this.Load += new System.EventHandler(this.LegendSelector_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLegendHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberLegendWidth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private ZedGraph.Dialog.LegendShower legendShower1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private ColorPicker ultraColorPicker2;
        private System.Windows.Forms.Label label2;
        private ColorPicker ultraColorPicker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFormula;
        private System.Windows.Forms.Label label5;
        private SymbolTypeCombo symbolTypeCombo1;
        private ColorPicker colorBorderBk;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericLegendHeight;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numberLegendWidth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbLegendType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbLegendName;
        private System.Windows.Forms.Label label3;
    }
}
