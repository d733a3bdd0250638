/*
 * Edits the width, colour and dash style of one LineItem on a ZedGraphControl through three
 * controls, in one of two modes. With auto-update on, each control change is written to the line
 * at once and the chart control is refreshed. With it off, values wait in the controls until Save,
 * which raises mAllowSave, replays all three change handlers to copy every value into the line,
 * and then refreshes once. SetLine loads a line's values into the controls, while SelectionChange
 * only swaps the target line. The constructor or ControlChange supplies the control to refresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// Properties page for a line drawn on the chart (the line mode's curve): its width, colour
    /// and dash style. Sibling of <see cref="frmMarkerSettings"/>.
    /// </summary>
    public class frmLineSettings : System.Windows.Forms.Form, IPropertiesPage
    {
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Label lblColor;
        private OfficePickers.ColorPicker.ComboBoxColorPicker ccpColor;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.ComboBox cboStyle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        /// The chart control that is redrawn after the line changes.
        /// </summary>
        private ZedGraphControl mZedGraphControl = null;
        /// <summary>
        /// Stays null when the page was given no curve or a curve that is not a LineItem; every
        /// change handler then does nothing.
        /// </summary>
        private LineItem mLine = null;

        private bool mAutoUpdate = false;
        /// <summary>
        /// True only while btnSave_Click runs, so the handlers apply values even with auto-update
        /// off and leave the single refresh to the save.
        /// </summary>
        private bool mAllowSave = false;

        public frmLineSettings()
        {
            InitializeComponent();

            AcceptButton = btnSave;
            CancelButton = btnCancel;

            // Boxed DashStyle values, so cboStyle_SelectedIndexChanged can cast SelectedItem
            // straight back and SetLine can select the entry equal to the line's style.
            cboStyle.Items.AddRange(new object[] { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot });

            btnSave.Click += new EventHandler(btnSave_Click);
            nudWidth.ValueChanged += new EventHandler(nudWidth_ValueChanged);
            ccpColor.SelectedColorChanged += new EventHandler(ccpColor_SelectedColorChanged);
            cboStyle.SelectedIndexChanged += new EventHandler(cboStyle_SelectedIndexChanged);
        }

        public frmLineSettings(ZedGraphControl pZedGraphControl) : this()
        {
            mZedGraphControl = pZedGraphControl;
        }

        /// <summary>
        /// Makes the given line the one this page edits and shows its values.
        /// </summary>
        public void SetLine(GraphPane pCurrentPane, CurveItem pLine)
        {
            mLine = pLine as LineItem;
            if (mLine == null)
                return;
            // Setting the controls raises their change events, so in auto-update mode the same
            // values are written back to the line and the chart refreshes; the NumericUpDown only
            // accepts widths from 0 to 20.
            nudWidth.Value = (decimal)mLine.Line.Width;
            ccpColor.Color = mLine.Line.Color;
            cboStyle.SelectedItem = mLine.Line.Style;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            mAllowSave = true;
            // The handlers are called directly rather than through events, so all three values are
            // pushed even when no control changed.
            nudWidth_ValueChanged(this, EventArgs.Empty);
            ccpColor_SelectedColorChanged(this, EventArgs.Empty);
            cboStyle_SelectedIndexChanged(this, EventArgs.Empty);
            mAllowSave = false;
            if (mZedGraphControl != null)
                mZedGraphControl.Refresh();
        }

        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            // && binds tighter than ||, so this returns unless auto-update or saving is on, and
            // whenever no line is set.
            if (!mAutoUpdate && !mAllowSave || mLine == null)
                return;
            mLine.Line.Width = (float)nudWidth.Value;
            if (!mAllowSave) mZedGraphControl.Refresh();
        }

        private void ccpColor_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!mAutoUpdate && !mAllowSave || mLine == null)
                return;
            mLine.Line.Color = ccpColor.Color;
            if (!mAllowSave) mZedGraphControl.Refresh();
        }

        private void cboStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while no style is chosen, so there is nothing to cast.
            if (!mAutoUpdate && !mAllowSave || mLine == null || cboStyle.SelectedItem == null)
                return;
            mLine.Line.Style = (DashStyle)cboStyle.SelectedItem;
            if (!mAllowSave) mZedGraphControl.Refresh();
        }

        void IPropertiesPage.SelectionChange(CurveItem pSelectedCurveItem)
        {
            // A null curve clears the target; a non-null one is taken only when IsCustomLine is
            // true, and then becomes null unless it is a LineItem. Any other curve keeps the
            // previous target, and the controls are not reloaded.
            if (pSelectedCurveItem == null || pSelectedCurveItem.IsCustomLine)
                mLine = pSelectedCurveItem as LineItem;
        }
        void IPropertiesPage.PaneChange(GraphPane pSelectedPane)
        {
        }
        void IPropertiesPage.ControlChange(ZedGraphControl pZedGraphControl)
        {
            mZedGraphControl = pZedGraphControl;
        }
        void IPropertiesPage.DisplayControlButtons(bool pVisible)
        {
            btnSave.Visible = pVisible;
            btnCancel.Visible = pVisible;
        }
        void IPropertiesPage.SetAutoUpdate(bool pAutoUpdate)
        {
            // The Save and Cancel buttons are shown only when auto-update is off, because
            // otherwise edits are already applied.
            mAutoUpdate = pAutoUpdate;
            ((IPropertiesPage)this).DisplayControlButtons(!mAutoUpdate);
        }
        /// <summary>
        /// Each call toggles line drawing; switching it on also forces draw mode.
        /// </summary>
        void IPropertiesPage.InitializeProperties()
        {
            mZedGraphControl.DrawLine = !mZedGraphControl.DrawLine;
            // Turning DrawLine off leaves DrawMode as it is.
            if (mZedGraphControl.DrawLine && !mZedGraphControl.DrawMode)
                mZedGraphControl.DrawMode = true;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblWidth = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.lblColor = new System.Windows.Forms.Label();
            this.ccpColor = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cboStyle = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.SuspendLayout();
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(50, 11);
            this.lblWidth.Text = "Width";
            this.nudWidth.DecimalPlaces = 1;
            this.nudWidth.Maximum = 20;
            this.nudWidth.Location = new System.Drawing.Point(89, 8);
            this.nudWidth.Size = new System.Drawing.Size(100, 20);
            this.nudWidth.TabIndex = 0;
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(52, 37);
            this.lblColor.Text = "Color";
            this.ccpColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccpColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccpColor.ItemHeight = 16;
            this.ccpColor.Items.AddRange(new object[] { "Color" });
            this.ccpColor.Location = new System.Drawing.Point(89, 34);
            this.ccpColor.Size = new System.Drawing.Size(100, 22);
            this.ccpColor.TabIndex = 1;
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(53, 65);
            this.lblStyle.Text = "Style";
            this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle.Location = new System.Drawing.Point(89, 62);
            this.cboStyle.Size = new System.Drawing.Size(100, 21);
            this.cboStyle.TabIndex = 2;
            this.btnCancel.Location = new System.Drawing.Point(28, 92);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnSave.Location = new System.Drawing.Point(114, 92);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 120);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblWidth, this.nudWidth, this.lblColor, this.ccpColor, this.lblStyle, this.cboStyle, this.btnSave, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLineSettings";
            this.Text = "Line";
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
