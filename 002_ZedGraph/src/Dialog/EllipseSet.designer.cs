namespace ZedGraph.Dialog
{
    partial class EllipseSet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.borderPropertyControl1 = new ZedGraph.Dialog.BorderPropertyControl();
            this.fillPropertyControl1 = new ZedGraph.Dialog.FillPropertyControl();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dashLineControl1 = new ZedGraph.Dialog.DashLineControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderPropertyControl1
            // 
            this.borderPropertyControl1.Border = null;
            this.borderPropertyControl1.Line = null;
            this.borderPropertyControl1.LineColor = System.Drawing.SystemColors.Control;
            this.borderPropertyControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.borderPropertyControl1.LineWidth = 1F;
            this.borderPropertyControl1.Location = new System.Drawing.Point(6, 20);
            this.borderPropertyControl1.Name = "borderPropertyControl1";
            this.borderPropertyControl1.Size = new System.Drawing.Size(220, 132);
            this.borderPropertyControl1.TabIndex = 0;
            this.borderPropertyControl1.ValueChanged += new System.EventHandler(this.borderPropertyControl1_ValueChanged);
            // 
            // fillPropertyControl1
            // 
            this.fillPropertyControl1.Fill = null;
            this.fillPropertyControl1.Line = null;
            this.fillPropertyControl1.Location = new System.Drawing.Point(6, 20);
            this.fillPropertyControl1.Name = "fillPropertyControl1";
            this.fillPropertyControl1.Size = new System.Drawing.Size(189, 131);
            this.fillPropertyControl1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(314, 204);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(395, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dashLineControl1
            // 
            this.dashLineControl1.DashOff = 0F;
            this.dashLineControl1.DashOn = 0F;
            this.dashLineControl1.Location = new System.Drawing.Point(7, 158);
            this.dashLineControl1.Name = "dashLineControl1";
            this.dashLineControl1.Size = new System.Drawing.Size(220, 23);
            this.dashLineControl1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.borderPropertyControl1);
            this.groupBox1.Controls.Add(this.dashLineControl1);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 187);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "边框设置";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fillPropertyControl1);
            this.groupBox2.Location = new System.Drawing.Point(251, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(218, 186);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "填充设置";
            // 
            // EllipseSet
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 239);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EllipseSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图板设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BorderPropertyControl borderPropertyControl1;
        private FillPropertyControl fillPropertyControl1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DashLineControl dashLineControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
