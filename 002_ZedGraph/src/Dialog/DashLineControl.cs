using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Dash editor: the on and off lengths of a dashed line, with a ShowLineControl (DashLine)
    /// previewing the line. Both lengths above zero give a dashed line, otherwise it is solid.
    /// </summary>
    public class DashLineControl : UserControl
    {
        private System.Windows.Forms.Label labelOn;
        private NumericUpDown numDashOn;
        private System.Windows.Forms.Label labelOff;
        private NumericUpDown numDashOff;
        private ShowLineControl dashLine;

        public DashLineControl()
        {
            labelOn = new System.Windows.Forms.Label();
            numDashOn = new NumericUpDown();
            labelOff = new System.Windows.Forms.Label();
            numDashOff = new NumericUpDown();
            dashLine = new ShowLineControl();
            SuspendLayout();
            labelOn.AutoSize = true;
            labelOn.Location = new Point(0, 5);
            labelOn.Text = "实";
            numDashOn.DecimalPlaces = 1;
            numDashOn.Location = new Point(16, 1);
            numDashOn.Size = new Size(44, 21);
            numDashOn.ValueChanged += new EventHandler(numDash_ValueChanged);
            labelOff.AutoSize = true;
            labelOff.Location = new Point(62, 5);
            labelOff.Text = "虚";
            numDashOff.DecimalPlaces = 1;
            numDashOff.Location = new Point(78, 1);
            numDashOff.Size = new Size(44, 21);
            numDashOff.ValueChanged += new EventHandler(numDash_ValueChanged);
            dashLine.Location = new Point(126, 1);
            dashLine.Size = new Size(90, 21);
            dashLine.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            dashLine.PenWidth = 1;
            Controls.Add(labelOn);
            Controls.Add(numDashOn);
            Controls.Add(labelOff);
            Controls.Add(numDashOff);
            Controls.Add(dashLine);
            Name = "DashLineControl";
            Size = new Size(220, 23);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The preview line; callers set its colour and width.
        /// </summary>
        public ShowLineControl DashLine
        {
            get { return dashLine; }
        }

        public float DashOn
        {
            get { return (float)numDashOn.Value; }
            set { numDashOn.Value = (decimal)value; }
        }

        public float DashOff
        {
            get { return (float)numDashOff.Value; }
            set { numDashOff.Value = (decimal)value; }
        }

        private void numDash_ValueChanged(object sender, EventArgs e)
        {
            dashLine.DashOn = DashOn;
            dashLine.DashOff = DashOff;
            dashLine.Invalidate();
        }
    }
}
