using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// A named formula entry: the caption (FormulaName) and the formula text, with the tables whose
    /// fields the formula may name.
    /// </summary>
    public class FormulaControl : UserControl
    {
        private System.Windows.Forms.Label lbName;
        private TextBox tbFormula;
        private SimplyTables _availableTables;

        public FormulaControl()
        {
            lbName = new System.Windows.Forms.Label();
            tbFormula = new TextBox();
            SuspendLayout();
            lbName.AutoSize = true;
            lbName.Location = new Point(0, 4);
            tbFormula.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            tbFormula.Location = new Point(64, 0);
            tbFormula.Size = new Size(180, 21);
            Controls.Add(lbName);
            Controls.Add(tbFormula);
            Name = "FormulaControl";
            Size = new Size(244, 22);
            ResumeLayout(false);
            PerformLayout();
        }

        public string Formula
        {
            get { return tbFormula.Text; }
            set { tbFormula.Text = value; }
        }

        public string FormulaName
        {
            get { return lbName.Text; }
            set { lbName.Text = value; }
        }

        /// <summary>
        /// The tables whose fields the formula may use; null when none are given.
        /// </summary>
        public SimplyTables AvailableTables
        {
            get { return _availableTables; }
            set { _availableTables = value; }
        }
    }
}
