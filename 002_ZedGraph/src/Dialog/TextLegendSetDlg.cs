/*
 * Dialog for choosing a legend symbol shape and border settings. After it closes with OK or
 * Cancel, the caller reads SymbolType and BorderProperty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
	using Label = System.Windows.Forms.Label;

	/// <summary>
	/// 设置图例。
	/// </summary>
	public class TextLegendSetDlg : Form
	{
		private Label label1;
		private SymbolTypeCombo symbolTypeCombo1;
		private GroupBox groupBox1;
		private BorderPropertyControl borderPropertyControl1;
		private Button btOK;
		private Button btCancel;
		private System.ComponentModel.IContainer components = null;

		public TextLegendSetDlg()
		{
			InitializeComponent();
			symbolTypeCombo1.Init();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			symbolTypeCombo1 = new SymbolTypeCombo();
			groupBox1 = new GroupBox();
			borderPropertyControl1 = new BorderPropertyControl();
			btOK = new Button();
			btCancel = new Button();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 13);
			label1.Name = "label1";
			label1.Size = new Size(53, 12);
			label1.TabIndex = 0;
			label1.Text = "图例形状";
			// 
			// symbolTypeCombo1
			// 
			symbolTypeCombo1.DrawMode = DrawMode.OwnerDrawVariable;
			symbolTypeCombo1.FormattingEnabled = true;
			symbolTypeCombo1.Location = new Point(71, 10);
			symbolTypeCombo1.Name = "symbolTypeCombo1";
			symbolTypeCombo1.SelectedType = ZedGraph.SymbolType.None;
			symbolTypeCombo1.Size = new Size(174, 22);
			symbolTypeCombo1.TabIndex = 1;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(borderPropertyControl1);
			groupBox1.Location = new Point(14, 38);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(231, 148);
			groupBox1.TabIndex = 2;
			groupBox1.TabStop = false;
			groupBox1.Text = "边框设置";
			// 
			// borderPropertyControl1
			// 
			borderPropertyControl1.Border = null;
			borderPropertyControl1.Line = null;
			borderPropertyControl1.Location = new Point(5, 20);
			borderPropertyControl1.Name = "borderPropertyControl1";
			borderPropertyControl1.Size = new Size(223, 119);
			borderPropertyControl1.TabIndex = 3;
			// 
			// btOK
			// 
			btOK.Location = new Point(87, 192);
			btOK.Name = "btOK";
			btOK.Size = new Size(75, 23);
			btOK.TabIndex = 3;
			btOK.Text = "确认";
			btOK.UseVisualStyleBackColor = true;
			btOK.Click += new EventHandler(btOK_Click);
			// 
			// btCancel
			// 
			btCancel.Location = new Point(168, 191);
			btCancel.Name = "btCancel";
			btCancel.Size = new Size(75, 23);
			btCancel.TabIndex = 4;
			btCancel.Text = "取消";
			btCancel.UseVisualStyleBackColor = true;
			btCancel.Click += new EventHandler(btCancel_Click);
			// 
			// TextLegendSetDlg
			// 
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(250, 220);
			Controls.Add(btCancel);
			Controls.Add(btOK);
			Controls.Add(groupBox1);
			Controls.Add(symbolTypeCombo1);
			Controls.Add(label1);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "TextLegendSetDlg";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "文本坐标设置";
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Reads and writes go straight to the combo, so a value set before the dialog is shown
        /// becomes the initial selection.
        /// </summary>
        public SymbolType SymbolType
        {
            get { return symbolTypeCombo1.SelectedType; }
            set { symbolTypeCombo1.SelectedType = value; }
        }
        /// <summary>
        /// Returns the live control itself, whose Border and Line start out null, so callers set
        /// and read border values on it directly.
        /// </summary>
        public BorderPropertyControl BorderProperty
        { get { return borderPropertyControl1; } }


	}
}
