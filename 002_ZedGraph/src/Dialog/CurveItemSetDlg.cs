/*
 * A dialog that lists a GraphPane's curves in an owner-drawn CurveItemListBox and lets the user
 * edit the selected line through LineItemSetDlg, delete it from both the list and the pane, or
 * apply one set of line settings to every line. SetCurveList must run before the dialog is used,
 * because deletion goes through the stored pane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    public class CurveItemSetDlg : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btDel;
        private System.Windows.Forms.Button btSetting;
        private System.Windows.Forms.Button btInsert;
        private System.Windows.Forms.Button btClose;
        private CurveItemListBox curveItemListBox1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Null until SetCurveList runs; only btDel_Click reads it.
        /// </summary>
        private GraphPane _pane;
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btDel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btSetting = new System.Windows.Forms.Button();
            this.btInsert = new System.Windows.Forms.Button();
            this.curveItemListBox1 = new ZedGraph.Dialog.CurveItemListBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 293);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 33);
            this.panel1.TabIndex = 0;
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(371, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "关闭";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btDel);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.btSetting);
            this.panel2.Controls.Add(this.btInsert);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(363, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(88, 293);
            this.panel2.TabIndex = 1;
            // 
            // btDel
            // 
            this.btDel.Location = new System.Drawing.Point(3, 70);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(82, 23);
            this.btDel.TabIndex = 0;
            this.btDel.Text = "删除";
            this.btDel.UseVisualStyleBackColor = true;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(2, 99);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "设置全部...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btSettingAll_Click);
            // 
            // btSetting
            // 
            this.btSetting.Location = new System.Drawing.Point(3, 12);
            this.btSetting.Name = "btSetting";
            this.btSetting.Size = new System.Drawing.Size(82, 23);
            this.btSetting.TabIndex = 0;
            this.btSetting.Text = "设置...";
            this.btSetting.UseVisualStyleBackColor = true;
            this.btSetting.Click += new System.EventHandler(this.btSetting_Click);
            // 
            // btInsert
            // 
            this.btInsert.Location = new System.Drawing.Point(3, 41);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(82, 23);
            this.btInsert.TabIndex = 0;
            this.btInsert.Text = "添加";
            this.btInsert.UseVisualStyleBackColor = true;
            this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
            // 
            // curveItemListBox1
            // 
            this.curveItemListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveItemListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.curveItemListBox1.FormattingEnabled = true;
            this.curveItemListBox1.Location = new System.Drawing.Point(0, 0);
            this.curveItemListBox1.Name = "curveItemListBox1";
            this.curveItemListBox1.Size = new System.Drawing.Size(363, 293);
            this.curveItemListBox1.TabIndex = 2;
            // 
            // CurveItemSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 326);
            this.Controls.Add(this.curveItemListBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CurveItemSetDlg";
            this.Text = "曲线设置";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public CurveItemSetDlg()
        {
            InitializeComponent();
        }
        public void SetCurveList(GraphPane pane)
        {
            // The list box receives the pane's own CurveList, and the pane is kept so deletions
            // also reach it.
            curveItemListBox1.SetCurves(pane,pane.CurveList);
            _pane = pane;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
           // Closing always reports Cancel; edits made through the buttons are already written to
           // the curves.
           this.DialogResult= DialogResult.Cancel;
           this.Close();
        }

        private void btSetting_Click(object sender, EventArgs e)
        {
            // Only LineItem selections open the editor; any other curve type is ignored.
            if (curveItemListBox1.SelectedItem != null && curveItemListBox1.SelectedItem is LineItem)
            {
                LineItemSetDlg dlg = new LineItemSetDlg();
                dlg.InitFromLineItem((LineItem)curveItemListBox1.SelectedItem);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes back with false as the second argument, whereas the apply-to-all path
                    // passes true; Invalidate then repaints the owner-drawn list in the new style.
                    dlg.SaveToLineItem((LineItem)curveItemListBox1.SelectedItem, false);
                    curveItemListBox1.Invalidate();
                }
            }
        }

        private void btDel_Click(object sender, EventArgs e)
        {
            if (curveItemListBox1.SelectedItem != null && curveItemListBox1.SelectedItem is LineItem)
            {
                if (MessageBox.Show(this, "确认要删除所选曲线吗？", "确认", MessageBoxButtons.YesNo)
                        == DialogResult.Yes)
                {
                    // The curve leaves the pane first, while SelectedItem still refers to it;
                    // removing the list entry afterwards can change the selection.
                    _pane.CurveList.Remove((CurveItem)curveItemListBox1.SelectedItem);
                    curveItemListBox1.Items.Remove(curveItemListBox1.SelectedItem);
                }
            }
        }

        private void btInsert_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected line, or else the first curve if it is a line, seeds the dialog. With no
        /// such line the dialog opens with its own defaults. Only line curves are saved; other
        /// CurveItem types are left as they are.
        /// </summary>
        private void btSettingAll_Click(object sender, EventArgs e)
        {
            LineItemSetDlg dlg = new LineItemSetDlg();
            if (curveItemListBox1.SelectedItem is LineItem)
            {
                dlg.InitFromLineItem((LineItem)curveItemListBox1.SelectedItem);
            }
            else if (curveItemListBox1.Items.Count > 0 && curveItemListBox1.Items[0] is LineItem)
            {
                dlg.InitFromLineItem((LineItem)curveItemListBox1.Items[0]);
            }
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {

                foreach (CurveItem curve in curveItemListBox1.Items)
                {
                    if (curve is LineItem)
                        dlg.SaveToLineItem((LineItem)curve, true);
                }
                curveItemListBox1.Invalidate();
            }
        }




    }
}
