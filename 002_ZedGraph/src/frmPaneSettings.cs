/*
 * Edits the chosen pane of a ZedGraphControl's MasterPane: its display order, height, grid lines,
 * background fill color and border color. SetGraphControl finds the first pane flagged IsSelected
 * and passes it, with its 1-based position, to SetGraphPane, which loads that pane's values into
 * the controls. Each control's change handler writes back to the graph only when mAutoUpdate (live
 * mode) or mAllowSave (during Save) is true. Grid and color edits also go into the shared
 * ZedGraphControl.GlobalPaneProperties. The IPropertiesPage members let a host swap the control or
 * pane and switch between live updating and the Save/Cancel buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace ZedGraph
{
  /// <summary>
  /// Summary description for frmPaneSettings.
  /// </summary>
  public class frmPaneSettings : System.Windows.Forms.Form, IPropertiesPage
  {
    /// <summary>
    /// Set by SetGraphControl; every handler and Save read the pane list through it.
    /// </summary>
    private ZedGraphControl mZedGraphControl = null;
    /// <summary>
    /// Pane whose values the controls show and the grid, color and height handlers write to; null
    /// when no pane is selected.
    /// </summary>
    private ZedGraph.GraphPane mSelectedGraphPane = null;
    /// <summary>
    /// When true, each control edit is applied at once; SetGraphPane clears it while loading and
    /// then restores it.
    /// </summary>
    private bool mAutoUpdate = false;
    /// <summary>
    /// True only inside btnSave_Click, so handlers apply even in manual mode and skip their own
    /// Refresh, leaving one Refresh for Save.
    /// </summary>
    private bool mAllowSave = false;
    private System.Windows.Forms.Label lblDisplayOrder;
    private ComboBox cboDisplayOrder;
    private NumericUpDown nudHeight;
    private CheckBox chkShowGridLines;
    private System.Windows.Forms.Label lblHeight;
    private System.Windows.Forms.Label lblBackgroundColor;
    private Button btnSave;
    private Button btnCancel;
    private OfficePickers.ColorPicker.ComboBoxColorPicker ccpBackgroundColor;
    private System.Windows.Forms.Label lblBorderColor;
    private OfficePickers.ColorPicker.ComboBoxColorPicker ccpBorderColor;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public frmPaneSettings()
    {
      InitializeComponent();

      // DropDownList limits the choice to the listed positions 1..pane count.
      cboDisplayOrder.DropDownStyle = ComboBoxStyle.DropDownList;

      this.AcceptButton = btnSave;
      this.CancelButton = btnCancel;

      // Wired after InitializeComponent; with both flags false, these handlers do nothing until
      // SetAutoUpdate(true) or Save.
      cboDisplayOrder.SelectedIndexChanged += new System.EventHandler(cboDisplayOrder_SelectedIndexChanged);
      nudHeight.ValueChanged += new System.EventHandler(nudHeight_ValueChanged);
      chkShowGridLines.CheckStateChanged += new System.EventHandler(chkShowGridLines_CheckStateChanged);
      ccpBackgroundColor.SelectedColorChanged += new EventHandler(ccpBackgroundColor_SelectedColorChanged);
      ccpBorderColor.SelectedColorChanged += new EventHandler(ccpBorderColor_SelectedColorChanged);
    }

    public frmPaneSettings(ZedGraphControl pZedGraphControl)
      : this()
    {
      SetGraphControl(pZedGraphControl);
    }

    /// <summary>
    /// If no pane is selected, null and -1 are passed so the controls reset; with a null control or
    /// an empty pane list, the controls keep their old values.
    /// </summary>
    public void SetGraphControl(ZedGraphControl pZedGraphControl)
    {
      GraphPane vGraphPane = null;
      mZedGraphControl = pZedGraphControl;
      int iDisplayOrderIndex = -1;

      if (mZedGraphControl != null)
      {

        if (mZedGraphControl.MasterPane.PaneList.Count > 0)
        {
          for (int i = 0; i < mZedGraphControl.MasterPane.PaneList.Count; i++)
          {
            if (mZedGraphControl.MasterPane.PaneList[i].IsSelected)
            {
              // 1-based to match the combo items, e.g. panes [A, B, C] with B selected gives 2.
              iDisplayOrderIndex = i + 1;
              vGraphPane = (GraphPane)mZedGraphControl.MasterPane.PaneList[i];
              break;
            }
          }
          SetGraphPane(vGraphPane, iDisplayOrderIndex);
        }
      }
    }

    private void SetGraphPane(GraphPane pGraphPane, int pDisplayOrderIndex)
    {
      mSelectedGraphPane = pGraphPane;
      int pDisplayOrderIndexTemp = pDisplayOrderIndex;
      // Loading the pane's values into the controls must not write them back to the graph.
      bool vAutoUpdate = mAutoUpdate;
      mAutoUpdate = false;

      // The height loaded below must fall within this range to be assigned to Value.
      nudHeight.Minimum = 0;
      nudHeight.Maximum = 5000;
      // Cleared first so a null pane leaves the box unchecked.
      chkShowGridLines.Checked = false;

      cboDisplayOrder.Items.Clear();
      for (int pDisplayOrder = 1; pDisplayOrder <= mZedGraphControl.MasterPane.PaneList.Count; pDisplayOrder++)
      {
        cboDisplayOrder.Items.Add(pDisplayOrder);
        // PaneChange passes -1, so the position is found by equality, e.g. a match at list index 2
        // gives display order 3.
        if (pDisplayOrderIndexTemp == -1)
        {
          if ((pGraphPane != null) && (pGraphPane.Equals((GraphPane)mZedGraphControl.MasterPane.PaneList[pDisplayOrder - 1]))) pDisplayOrderIndexTemp = pDisplayOrder;
        }
      }

      if (mSelectedGraphPane != null)
      {
        // Inflate grows each side by the scaled border inflation, so a Rect height of 200 with
        // inflate 1.5 shows 203.
        RectangleF vRect = new RectangleF(mSelectedGraphPane.Rect.Location, mSelectedGraphPane.Rect.Size);
        float inflate = (float)(mSelectedGraphPane.Border.InflateFactor * mSelectedGraphPane.CalcScaleFactor());
        vRect.Inflate(inflate, inflate);
        // A negative height leaves the previous value in place.
        if (vRect.Height >= 0) nudHeight.Value = decimal.Parse(vRect.Height.ToString());

        chkShowGridLines.Checked = mSelectedGraphPane.XAxis.MajorGrid.IsVisible;
        ccpBorderColor.Color = mSelectedGraphPane.Border.Color;
        ccpBackgroundColor.Color = mSelectedGraphPane.Chart.Fill.Color;
        
        // Converts the 1-based display order back to a 0-based combo index.
        if (pDisplayOrderIndexTemp >= 0) cboDisplayOrder.SelectedIndex = pDisplayOrderIndexTemp - 1;
        else cboDisplayOrder.SelectedIndex = -1;

      }
      else
      {
        ccpBorderColor.Color = Color.Empty;
        ccpBackgroundColor.Color = Color.White;
      }
      mAutoUpdate = vAutoUpdate;
    }

    #region Events

    /// <summary>
    /// Moves the pane flagged IsSelected, not mSelectedGraphPane, to the chosen position: a pane at
    /// position 3 moved to 1 is removed and re-added at index 0.
    /// </summary>
    private void cboDisplayOrder_SelectedIndexChanged(object sender, EventArgs e)
    {

      // Same gate as every handler: nothing applies unless in live mode or inside Save.
      if (!mAutoUpdate && !mAllowSave) return;

      int iDisplayOrderIndex = -1;
      GraphPane vGraphPane = null;

      for (int i = 0; i < mZedGraphControl.MasterPane.PaneList.Count; i++)
      {
        if (mZedGraphControl.MasterPane.PaneList[i].IsSelected)
        {
          iDisplayOrderIndex = i + 1;
          vGraphPane = (GraphPane)mZedGraphControl.MasterPane.PaneList[i];
          break;
        }
      }
      // No selected pane means there is nothing to move.
      if (iDisplayOrderIndex == -1) return;

      if ((cboDisplayOrder.SelectedIndex >= 0) && (cboDisplayOrder.SelectedIndex + 1 != iDisplayOrderIndex))
      {
        mZedGraphControl.RemoveGraphPane(vGraphPane);
        mZedGraphControl.AddGraphPane(vGraphPane, cboDisplayOrder.SelectedIndex);

        // Recomputes pane rectangles for the new order.
        mZedGraphControl.MasterPane.ReSize(this.CreateGraphics());
        // Inside Save, the final Refresh in btnSave_Click repaints instead.
        if (!mAllowSave) mZedGraphControl.Refresh();
      }
    }

    private void nudHeight_ValueChanged(object sender, EventArgs e)
    {

      if (!mAutoUpdate && !mAllowSave) return;

      if (mSelectedGraphPane != null)
      {
        // The shown height includes the scaled border inflation on each side, as SetGraphPane loads it.
        float inflate = (float)(mSelectedGraphPane.Border.InflateFactor * mSelectedGraphPane.CalcScaleFactor());
        if (nudHeight.Value != decimal.Parse((mSelectedGraphPane.Rect.Height + 2 * inflate).ToString()))
        {

          // Old minus new height, shared among the other panes: with 3 panes, 300 set to 240 gives
          // 60 / 2 = 30 added to each other pane.
          decimal vHeightDifference = decimal.Parse((mSelectedGraphPane.Rect.Height + 2 * inflate).ToString()) - nudHeight.Value;
          if (mZedGraphControl.MasterPane.PaneList.Count > 1) vHeightDifference = vHeightDifference / (mZedGraphControl.MasterPane.PaneList.Count - 1);

          // Running top edge, so panes stack from 0 in list order.
          float vPaneTop = 0;
          int[] iRowSizingArray = new int[mZedGraphControl.MasterPane.PaneList.Count];
          float[] fRowSizingArray = new float[mZedGraphControl.MasterPane.PaneList.Count];
          for (int i = 0; i < mZedGraphControl.MasterPane.PaneList.Count; i++)
          {
            GraphPane pGraphPane = mZedGraphControl.MasterPane.PaneList[i];
            RectangleF vRect = new RectangleF(pGraphPane.Rect.Location, pGraphPane.Rect.Size);
            // The selected pane gets the entered height minus the inflation on both sides; the
            // others grow or shrink by their share.
            if (pGraphPane.IsSelected) vRect = new RectangleF(new PointF(vRect.X, vPaneTop), new SizeF(pGraphPane.Rect.Width, float.Parse(nudHeight.Value.ToString()) - 2 * inflate));
            else vRect = new RectangleF(new PointF(vRect.X, vPaneTop), new SizeF(pGraphPane.Rect.Width, pGraphPane.Rect.Height + float.Parse(vHeightDifference.ToString())));
            vPaneTop += vRect.Height;
            pGraphPane.ReSize(this.CreateGraphics(), vRect);

            // One entry per pane, with its new height as its proportion, for SetLayout below.
            iRowSizingArray[i] = 1;
            fRowSizingArray[i] = vRect.Height;
          }

          if (!mAllowSave)
          {
            mZedGraphControl.Refresh();
          }
          mZedGraphControl.MasterPane.SetLayout(mZedGraphControl.CreateGraphics(), true, iRowSizingArray, fRowSizingArray);
        }
      }
    }

    /// <summary>
    /// One checkbox drives major and minor grids on both axes, globally and on the selected pane,
    /// though loading reads only the X major grid.
    /// </summary>
    private void chkShowGridLines_CheckStateChanged(object sender, EventArgs e)
    {

      if (!mAutoUpdate && !mAllowSave) return;

      // The global defaults change even when no pane is selected.
      ZedGraphControl.GlobalPaneProperties.XAxis.MajorGrid.IsVisible = chkShowGridLines.Checked;
      ZedGraphControl.GlobalPaneProperties.XAxis.MinorGrid.IsVisible = chkShowGridLines.Checked;
      ZedGraphControl.GlobalPaneProperties.YAxis.MajorGrid.IsVisible = chkShowGridLines.Checked;
      ZedGraphControl.GlobalPaneProperties.YAxis.MinorGrid.IsVisible = chkShowGridLines.Checked;

      if (mSelectedGraphPane != null)
      {
        mSelectedGraphPane.XAxis.MajorGrid.IsVisible = ZedGraphControl.GlobalPaneProperties.XAxis.MajorGrid.IsVisible;
        mSelectedGraphPane.XAxis.MinorGrid.IsVisible = ZedGraphControl.GlobalPaneProperties.XAxis.MinorGrid.IsVisible;
        mSelectedGraphPane.YAxis.MajorGrid.IsVisible = ZedGraphControl.GlobalPaneProperties.YAxis.MajorGrid.IsVisible;
        mSelectedGraphPane.YAxis.MinorGrid.IsVisible = ZedGraphControl.GlobalPaneProperties.YAxis.MinorGrid.IsVisible;
        if (!mAllowSave) mZedGraphControl.Refresh();

      }
    }

    private void ccpBackgroundColor_SelectedColorChanged(object sender, EventArgs e)
    {

      if (!mAutoUpdate && !mAllowSave) return;

      ZedGraphControl.GlobalPaneProperties.Chart.Fill.Color = ccpBackgroundColor.Color;
      if (mSelectedGraphPane != null)
      {
        // Writes and refreshes only when the color actually differs.
        if (!ccpBackgroundColor.Color.Equals(mSelectedGraphPane.Chart.Fill.Color))
        {
          mSelectedGraphPane.Chart.Fill.Color = ZedGraphControl.GlobalPaneProperties.Chart.Fill.Color;
          if (!mAllowSave) mZedGraphControl.Refresh();
        }
      }
    }

    private void ccpBorderColor_SelectedColorChanged(object sender, EventArgs e)
    {

      if (!mAutoUpdate && !mAllowSave) return;

      ZedGraphControl.GlobalPaneProperties.Border.Color = ccpBorderColor.Color;
      if (mSelectedGraphPane != null)
      {
        // Skips the write and refresh when the border already has this color.
        if (!ccpBorderColor.Color.Equals(mSelectedGraphPane.Border.Color))
        {
          mSelectedGraphPane.Border.Color = ZedGraphControl.GlobalPaneProperties.Border.Color;
          if (!mAllowSave) mZedGraphControl.Refresh();

        }

      }
    }

    /// <summary>
    /// Replays every handler with mAllowSave set, applying all control values at once, with display
    /// order last, after the others have written to the panes.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {

      mAllowSave = true;
      nudHeight_ValueChanged(this, EventArgs.Empty);
      chkShowGridLines_CheckStateChanged(this, EventArgs.Empty);
      ccpBorderColor_SelectedColorChanged(this, EventArgs.Empty);
      ccpBackgroundColor_SelectedColorChanged(this, EventArgs.Empty);
      cboDisplayOrder_SelectedIndexChanged(this, EventArgs.Empty);
      // Cleared before the single Refresh so later edits again follow mAutoUpdate.
      mAllowSave = false;


      if (mZedGraphControl != null)
      {
        mZedGraphControl.Refresh();
      }
    }

    /// <summary>
    /// Writes nothing; edits not yet saved are never applied.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region IPropertiesPage Members

    /// <summary>
    /// Curve selection has no bearing on pane settings.
    /// </summary>
    void IPropertiesPage.SelectionChange(CurveItem pSelectedCurveItem)
    {
    }

    void IPropertiesPage.ControlChange(ZedGraphControl pZedGraphControl)
    {
      // Reloads when either control is null or their hash codes differ.
      if ((pZedGraphControl == null) || (mZedGraphControl == null) || (!mZedGraphControl.GetHashCode().Equals(pZedGraphControl.GetHashCode())))
        SetGraphControl(pZedGraphControl);
    }

    void IPropertiesPage.PaneChange(GraphPane pSelectedPane)
    {
      // Passes -1 so SetGraphPane finds the pane's position by equality.
      if ((pSelectedPane == null) || (mSelectedGraphPane == null) || (!mSelectedGraphPane.Equals(pSelectedPane)))
        SetGraphPane(pSelectedPane, -1);
    }

    void IPropertiesPage.DisplayControlButtons(bool pVisible)
    {
      // Both buttons are shown or hidden together.
      btnSave.Visible = pVisible;
      btnCancel.Visible = pVisible;
    }

    void IPropertiesPage.SetAutoUpdate(bool pAutoUpdate)
    {
      // Live mode hides Save/Cancel; manual mode shows them.
      mAutoUpdate = pAutoUpdate;
      ((IPropertiesPage)this).DisplayControlButtons(!mAutoUpdate);
    }

    void IPropertiesPage.InitializeProperties()
    {

      // Does nothing while the control has no live parent form.
      if ((mZedGraphControl.ParentForm == null) || (mZedGraphControl.ParentForm.IsDisposed)) return;
      mZedGraphControl.AddGraphPane(true);
    }

    #endregion

    #region Designer Generated Code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit Dispose, not during finalization.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblDisplayOrder = new System.Windows.Forms.Label();
      this.cboDisplayOrder = new System.Windows.Forms.ComboBox();
      this.nudHeight = new System.Windows.Forms.NumericUpDown();
      this.chkShowGridLines = new System.Windows.Forms.CheckBox();
      this.lblHeight = new System.Windows.Forms.Label();
      this.lblBackgroundColor = new System.Windows.Forms.Label();
      this.btnSave = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.ccpBackgroundColor = new OfficePickers.ColorPicker.ComboBoxColorPicker();
      this.lblBorderColor = new System.Windows.Forms.Label();
      this.ccpBorderColor = new OfficePickers.ColorPicker.ComboBoxColorPicker();
      ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
      this.SuspendLayout();
      // 
      // lblDisplayOrder
      // 
      this.lblDisplayOrder.AutoSize = true;
      this.lblDisplayOrder.Location = new System.Drawing.Point(20, 13);
      this.lblDisplayOrder.Name = "lblDisplayOrder";
      this.lblDisplayOrder.Size = new System.Drawing.Size(70, 13);
      this.lblDisplayOrder.TabIndex = 0;
      this.lblDisplayOrder.Text = "Display Order";
      // 
      // cboDisplayOrder
      // 
      this.cboDisplayOrder.FormattingEnabled = true;
      this.cboDisplayOrder.Location = new System.Drawing.Point(105, 9);
      this.cboDisplayOrder.Name = "cboDisplayOrder";
      this.cboDisplayOrder.Size = new System.Drawing.Size(65, 21);
      this.cboDisplayOrder.TabIndex = 1;
      // 
      // nudHeight
      // 
      this.nudHeight.Location = new System.Drawing.Point(105, 36);
      this.nudHeight.Name = "nudHeight";
      this.nudHeight.Size = new System.Drawing.Size(65, 20);
      this.nudHeight.TabIndex = 3;
      // 
      // chkShowGridLines
      // 
      this.chkShowGridLines.AutoSize = true;
      this.chkShowGridLines.Location = new System.Drawing.Point(11, 62);
      this.chkShowGridLines.Name = "chkShowGridLines";
      this.chkShowGridLines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.chkShowGridLines.Size = new System.Drawing.Size(109, 17);
      this.chkShowGridLines.TabIndex = 4;
      this.chkShowGridLines.Text = "Show Grid Lines  ";
      this.chkShowGridLines.UseVisualStyleBackColor = true;
      // 
      // lblHeight
      // 
      this.lblHeight.AutoSize = true;
      this.lblHeight.Location = new System.Drawing.Point(52, 39);
      this.lblHeight.Name = "lblHeight";
      this.lblHeight.Size = new System.Drawing.Size(38, 13);
      this.lblHeight.TabIndex = 2;
      this.lblHeight.Text = "Height";
      // 
      // lblBackgroundColor
      // 
      this.lblBackgroundColor.AutoSize = true;
      this.lblBackgroundColor.Location = new System.Drawing.Point(8, 91);
      this.lblBackgroundColor.Name = "lblBackgroundColor";
      this.lblBackgroundColor.Size = new System.Drawing.Size(92, 13);
      this.lblBackgroundColor.TabIndex = 5;
      this.lblBackgroundColor.Text = "Background Color";
      // 
      // btnSave
      // 
      this.btnSave.Location = new System.Drawing.Point(97, 141);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 9;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(17, 141);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // ccpBackgroundColor
      // 
      this.ccpBackgroundColor.Color = System.Drawing.Color.Black;
      this.ccpBackgroundColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.ccpBackgroundColor.DropDownHeight = 1;
      this.ccpBackgroundColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ccpBackgroundColor.DropDownWidth = 1;
      this.ccpBackgroundColor.IntegralHeight = false;
      this.ccpBackgroundColor.ItemHeight = 16;
      this.ccpBackgroundColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
      this.ccpBackgroundColor.Location = new System.Drawing.Point(106, 85);
      this.ccpBackgroundColor.Name = "ccpBackgroundColor";
      this.ccpBackgroundColor.Size = new System.Drawing.Size(64, 22);
      this.ccpBackgroundColor.TabIndex = 6;
      // 
      // lblBorderColor
      // 
      this.lblBorderColor.AutoSize = true;
      this.lblBorderColor.Location = new System.Drawing.Point(35, 116);
      this.lblBorderColor.Name = "lblBorderColor";
      this.lblBorderColor.Size = new System.Drawing.Size(65, 13);
      this.lblBorderColor.TabIndex = 7;
      this.lblBorderColor.Text = "Border Color";
      // 
      // ccpBorderColor
      // 
      this.ccpBorderColor.Color = System.Drawing.Color.Black;
      this.ccpBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.ccpBorderColor.DropDownHeight = 1;
      this.ccpBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ccpBorderColor.DropDownWidth = 1;
      this.ccpBorderColor.IntegralHeight = false;
      this.ccpBorderColor.ItemHeight = 16;
      this.ccpBorderColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
      this.ccpBorderColor.Location = new System.Drawing.Point(105, 113);
      this.ccpBorderColor.Name = "ccpBorderColor";
      this.ccpBorderColor.Size = new System.Drawing.Size(64, 22);
      this.ccpBorderColor.TabIndex = 8;
      // 
      // frmPaneSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(184, 173);
      this.Controls.Add(this.ccpBorderColor);
      this.Controls.Add(this.ccpBackgroundColor);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblBorderColor);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.lblBackgroundColor);
      this.Controls.Add(this.chkShowGridLines);
      this.Controls.Add(this.nudHeight);
      this.Controls.Add(this.cboDisplayOrder);
      this.Controls.Add(this.lblHeight);
      this.Controls.Add(this.lblDisplayOrder);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPaneSettings";
      this.Text = "Pane";
      ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
