/*
 * A fixed tool-window dialog for editing a graph pane's chart fill, chart border and title font.
 * InitFromGraphPane copies the pane's current values into three property-editor controls. The OK
 * and Cancel buttons only set DialogResult and close the form. UpdateGraphPane then writes the
 * edited values back. The fill travels through the shared line field: it is loaded into line.Fill,
 * edited by the fill control through that object, and copied back from line.Fill to the chart.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Summary description for GraphPaneSet.
    /// </summary>
    public class GraphPaneSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holder whose Fill property is shared with the fill control, since that control edits a
        /// Line rather than a Fill directly.
        /// </summary>
        private Line line = new Line();
        #region Controls

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGuise;
        private System.Windows.Forms.TabPage tabPageTitle;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private BorderPropertyControl borderPropertyControl1;
        private FillPropertyControl fillPropertyControl1;
        private TextPropertyControl textPropertyControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;

        #endregion

        #region Constructor

        public GraphPaneSet()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #region Windows Form Designer
        /// <summary>
        /// Builds two tabs, one holding fill and border editors and one holding a text editor, plus
        /// the OK and Cancel buttons anchored to the bottom-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphPaneSet));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGuise = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.borderPropertyControl1 = new ZedGraph.Dialog.BorderPropertyControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fillPropertyControl1 = new ZedGraph.Dialog.FillPropertyControl();
            this.tabPageTitle = new System.Windows.Forms.TabPage();
            this.textPropertyControl1 = new ZedGraph.Dialog.TextPropertyControl();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageGuise.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageGuise);
            this.tabControl1.Controls.Add(this.tabPageTitle);
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(251, 334);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageGuise
            // 
            this.tabPageGuise.Controls.Add(this.groupBox2);
            this.tabPageGuise.Controls.Add(this.groupBox1);
            this.tabPageGuise.Location = new System.Drawing.Point(4, 21);
            this.tabPageGuise.Name = "tabPageGuise";
            this.tabPageGuise.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGuise.Size = new System.Drawing.Size(243, 309);
            this.tabPageGuise.TabIndex = 0;
            this.tabPageGuise.Text = "外观";
            this.tabPageGuise.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.borderPropertyControl1);
            this.groupBox2.Location = new System.Drawing.Point(3, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(229, 138);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "边框";
            // 
            // borderPropertyControl1
            // 
            this.borderPropertyControl1.Border = null;
            this.borderPropertyControl1.Line = null;
            this.borderPropertyControl1.LineColor = System.Drawing.SystemColors.Control;
            this.borderPropertyControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.borderPropertyControl1.LineWidth = 1F;
            this.borderPropertyControl1.Location = new System.Drawing.Point(6, 9);
            this.borderPropertyControl1.Name = "borderPropertyControl1";
            this.borderPropertyControl1.Size = new System.Drawing.Size(220, 132);
            this.borderPropertyControl1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fillPropertyControl1);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 164);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "填充色";
            // 
            // fillPropertyControl1
            // 
            this.fillPropertyControl1.Fill = null;
            this.fillPropertyControl1.Line = null;
            this.fillPropertyControl1.Location = new System.Drawing.Point(6, 16);
            this.fillPropertyControl1.Name = "fillPropertyControl1";
            this.fillPropertyControl1.Size = new System.Drawing.Size(197, 145);
            this.fillPropertyControl1.TabIndex = 0;
            // 
            // tabPageTitle
            // 
            this.tabPageTitle.Controls.Add(this.textPropertyControl1);
            this.tabPageTitle.Location = new System.Drawing.Point(4, 21);
            this.tabPageTitle.Name = "tabPageTitle";
            this.tabPageTitle.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTitle.Size = new System.Drawing.Size(243, 309);
            this.tabPageTitle.TabIndex = 1;
            this.tabPageTitle.Text = "标题";
            this.tabPageTitle.UseVisualStyleBackColor = true;
            // 
            // textPropertyControl1
            // 
            this.textPropertyControl1.Location = new System.Drawing.Point(3, 3);
            this.textPropertyControl1.Name = "textPropertyControl1";
            this.textPropertyControl1.Size = new System.Drawing.Size(238, 303);
            this.textPropertyControl1.TabIndex = 0;
            this.textPropertyControl1.TextObjectText = "";
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(108, 341);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(58, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(181, 341);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(58, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // GraphPaneSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 368);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GraphPaneSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图板设置";
            this.tabControl1.ResumeLayout(false);
            this.tabPageGuise.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPageTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region	Buttons
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Setting DialogResult before Close lets a ShowDialog caller read OK and decide whether to
        /// call UpdateGraphPane.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Update

        /// <summary>
        /// 从 GraphPane 读取当前设置。
        /// </summary>
        /// <param name="pane">当前 GraphPane 对象</param>
        public void InitFromGraphPane(GraphPane pane)
        {
            // A null pane leaves every editor at its designer defaults. Each part is loaded only
            // when its source is non-null; the fill is loaded only when pane.Fill is set, but the
            // value copied is the chart's fill.
            if (pane != null)
            {
                if (pane.Chart.Border != null)
                {
                    borderPropertyControl1.Border = pane.Chart.Border;
                }
                if (pane.Fill != null)
                {
                    line.Fill = pane.Chart.Fill;
                    fillPropertyControl1.Line = line;
                }

                if (pane.Title.FontSpec != null)
                {
                    textPropertyControl1.FontSpec = pane.Title.FontSpec;
                }
            }
        }

        /// <summary>
        /// 将本对话框的属性值更改到 GraphPane 对象中。
        /// </summary>
        /// <param name="pane">当前 GraphPane 对象</param>
        public void UpdateGraphPane(GraphPane pane)
        {
            // Requires a non-null pane. The fill control's Update must run first so that line.Fill
            // holds the edited value before it is copied to the chart.
            fillPropertyControl1.Update();
            pane.Chart.Fill = line.Fill;
            borderPropertyControl1.UpdateBorder(pane.Chart.Border);
            textPropertyControl1.UpdateFont(pane.Title.FontSpec);
        }
        #endregion
    }
}
