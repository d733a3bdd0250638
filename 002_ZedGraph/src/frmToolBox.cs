/*
 * Two Windows Forms windows that drive the interaction state of a ZedGraphControl. The toolbox
 * window keeps the control's DrawMode, ZoomMode and PanMode flags in step with a strip of check
 * buttons. Each built-in button handler first sets the flags on the control, then copies them onto
 * the buttons. Custom tool buttons added at run time open a page of the control's properties
 * window and switch to draw mode. The marker settings page edits the label TextObj stored in a
 * curve's Tag, taking its defaults from the TextObj in ZedGraphControl.GlobalMarkerProperties.Tag.
 * It gets the selected curve, pane and control through IPropertiesPage calls, and either writes
 * edits live when auto update is on or writes them on Save.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZedGraph
{
	/// <summary>
	/// Tools window for switching the interaction mode of a <see cref="ZedGraphControl"/>.
	/// </summary>
	public class frmToolBox : System.Windows.Forms.Form
    {
        private ToolStrip tsDrawing;
        private ToolStripButton tsbDrawMode;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbNormalMode;
        private ToolStripButton tsbZoom;
        private ToolStripButton tsbVZoom;
        private ToolStripButton tsbPan;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;
		/// <summary>
		/// Every handler reads and writes this control's flags without a null check, so it must be
		/// set before any button is pressed.
		/// </summary>
		private ZedGraphControl _ZedGraphControl = null;
        /// <summary>
        /// Holds the buttons added by AddToToolsWindow; ClearSelections and SetMode walk only this
        /// list, never the built-in buttons. It is created only in the parameterized constructor.
        /// </summary>
        private List<ToolStripItem> mDynamicToolStripItems = null;

        /// <summary>
        /// Set while a built-in button handler runs and cleared at its end; a handler entered while
        /// it is set returns at once, and ToolStripItem_Click does too.
        /// </summary>
        private bool mMouseDown = false;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmToolBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
        /// Constructor that takes the parent <see cref="ZedGraphControl"/> as a parameter.
		/// </summary>
        /// <param name="pZedGraphControl">
        /// A reference to the <see cref="ZedGraphControl"/> control that is currently active.
        /// </param>
        public frmToolBox(ZedGraphControl pZedGraphControl) : this()
        {
            _ZedGraphControl = pZedGraphControl;
            // Starts in normal mode, so the two check marks set next agree with the control.
            _ZedGraphControl.DrawMode = false;

            tsbNormalMode.Checked = !_ZedGraphControl.DrawMode;
            tsbDrawMode.Checked = _ZedGraphControl.DrawMode;

            // Normal and Draw share one handler, which tells them apart by sender.
            tsbNormalMode.MouseUp += new MouseEventHandler(tsbDrawMode_MouseUp);
            tsbDrawMode.MouseUp += new MouseEventHandler(tsbDrawMode_MouseUp);
            tsbZoom.MouseUp += new MouseEventHandler(tsbZoom_MouseUp);
            tsbVZoom.MouseUp += new MouseEventHandler(tsbVZoom_MouseUp);
            tsbPan.MouseUp += new MouseEventHandler(tsbPan_MouseUp);

            // Closing becomes hiding, so this window instance survives and can be shown again.
            FormClosing += new FormClosingEventHandler(frmToolBox_FormClosing);

            mDynamicToolStripItems = new List<ToolStripItem>();
        }
        /// <summary>
        /// Draw turns DrawMode on and opens the properties window if it is closed; Normal turns
        /// DrawMode off. Either way zoom and pan are cleared, every built-in button is re-checked
        /// from the result, and custom buttons are unchecked.
        /// </summary>
        private void tsbDrawMode_MouseUp(object sender, MouseEventArgs e)
        {
            if (mMouseDown)
                return;

            mMouseDown = true;
            if (sender.Equals(tsbDrawMode))
            {
                _ZedGraphControl.DrawMode = true;

                if(!_ZedGraphControl.IsPropertiesWindowOpen())
                    _ZedGraphControl.ShowPropertiesWindow();
            }
            else
                _ZedGraphControl.DrawMode = false;

            // Set opposite modes off.
            _ZedGraphControl.ZoomMode = false;
            _ZedGraphControl.PanMode = false;

            tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            tsbNormalMode.Checked = !_ZedGraphControl.DrawMode;
            tsbZoom.Checked = false;
            tsbVZoom.Checked = false;
            tsbPan.Checked = false;

            ClearSelections();
            tsDrawing.Refresh();
            mMouseDown = false;
        }
        private void tsbZoom_MouseUp(object sender, MouseEventArgs e)
        {
            if (mMouseDown)
                return;

            mMouseDown = true;
           // Zoom turns off only when it was on with IsEnableVZoom true; any other prior state
           // turns it on. E.g. ZoomMode true and IsEnableVZoom false give !(true & false) = true,
           // so coming from VZoom keeps zoom on and moves the check here. IsEnableVZoom is left
           // unchanged.
           _ZedGraphControl.ZoomMode = !(_ZedGraphControl.ZoomMode & _ZedGraphControl.IsEnableVZoom);
           _ZedGraphControl.PanMode = false;
           _ZedGraphControl.DrawMode = false;
            tsbZoom.Checked = _ZedGraphControl.ZoomMode;
            tsbVZoom.Checked = false;
            tsbNormalMode.Checked = !_ZedGraphControl.ZoomMode;
            tsbDrawMode.Checked = false;
            tsbPan.Checked = false;

            ClearSelections();
            mMouseDown = false;
        }
        private void tsbVZoom_MouseUp(object sender, MouseEventArgs e)
        {
            if (mMouseDown)
                return;
            
            mMouseDown = true;
            // Zoom turns off only when it was on with IsEnableVZoom false. E.g. ZoomMode true and
            // IsEnableVZoom true give !(true & false) = true, so zoom stays on. IsEnableVZoom is
            // then forced false.
            _ZedGraphControl.ZoomMode = !(_ZedGraphControl.ZoomMode & !_ZedGraphControl.IsEnableVZoom);
            _ZedGraphControl.IsEnableVZoom = false;
            _ZedGraphControl.PanMode = false;
            _ZedGraphControl.DrawMode = false;
            tsbZoom.Checked = false;
            tsbVZoom.Checked = _ZedGraphControl.ZoomMode;
            tsbNormalMode.Checked = !_ZedGraphControl.ZoomMode;
            tsbDrawMode.Checked = false;
            tsbPan.Checked = false;

            ClearSelections();
            mMouseDown = false;
       }
       private void tsbPan_MouseUp(object sender, MouseEventArgs e)
        {
            if (mMouseDown)
                return;

            mMouseDown = true;

           _ZedGraphControl.ZoomMode = false;
           // Pan toggles; Normal shows checked whenever pan ends up off.
           _ZedGraphControl.PanMode = !_ZedGraphControl.PanMode;
           _ZedGraphControl.DrawMode = false;
            tsbZoom.Checked = false;
            tsbVZoom.Checked = false;
            tsbNormalMode.Checked = !_ZedGraphControl.PanMode;
            tsbDrawMode.Checked = false;
            tsbPan.Checked = _ZedGraphControl.PanMode;

            ClearSelections();
            mMouseDown = false;

        }
        /// <summary>
        /// Sets the active <see cref="ZedGraphControl"/> the properties pages are redirected to.
        /// </summary>
        /// <param name="pZedGraphControl">
        /// A reference to the <see cref="ZedGraphControl"/> control that is currently active.
        /// </param>
        public void SetZedGraphControl(ZedGraphControl pZedGraphControl)
        {
            // Each call adds another SelectionChangedEvent handler and removes none. Unlike the
            // constructor, it leaves DrawMode and the button checks as they are.
            _ZedGraphControl = pZedGraphControl;

            _ZedGraphControl.Selection.SelectionChangedEvent += new EventHandler(Selection_SelectionChangedEvent);
        }
        /// <summary>
        /// Any selection change on the graph unchecks the custom tool buttons.
        /// </summary>
        private void Selection_SelectionChangedEvent(object sender, EventArgs e)
        {
            ClearSelections();
        }
        /// <summary>
        /// Adds a custom drawing tool to the tools window.
        /// </summary>
        /// <param name="pForm">Form with custom drawing tool implementation.
        /// Form should implement interface IPropertiesPage.</param>
        /// <param name="pImage">Image displayed for the drawing tool.</param>
        public void AddToToolsWindow(Form pForm, Image pImage)
        {
            // Items.Add with text, image and handler creates a ToolStripButton, which the cast
            // below relies on. Tag keeps the form's Type so the click handler can ask the control
            // for the matching tab page.
            ToolStripItem tsItem = tsDrawing.Items.Add("", pImage, new EventHandler(ToolStripItem_Click));
            tsItem.Tag = pForm.GetType();
            ((ToolStripButton)tsItem).CheckOnClick = true;
            mDynamicToolStripItems.Add(tsItem);
        }
        /// <summary>
        /// Handles the Click-Events of the dynamically created Toolstrip items.
        /// </summary>
        private void ToolStripItem_Click(object sender, EventArgs e)
        {
            // Returns while a built-in handler runs; this handler never sets the flag itself.
            if (mMouseDown)
                return;
            if (!_ZedGraphControl.IsPropertiesWindowOpen())
               _ZedGraphControl.ShowPropertiesWindow();
            
            ToolStripItem lItem = sender as ToolStripItem;
            Type lType = lItem.Tag as Type;
            // Brings forward the properties page whose type matches the Type stored in Tag.
            _ZedGraphControl.ShowTabPage(lType, true);

            // Unchecks every custom button, the clicked one included; the clicked one is checked
            // again at the end.
            ClearSelections();
            
            _ZedGraphControl.DrawMode = true;
            _ZedGraphControl.ZoomMode = false;
            _ZedGraphControl.PanMode = false;

            tsbNormalMode.Checked = !_ZedGraphControl.DrawMode;
            tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            tsbZoom.Checked = _ZedGraphControl.ZoomMode;
            tsbVZoom.Checked = _ZedGraphControl.ZoomMode;
            tsbZoom.Checked = _ZedGraphControl.ZoomMode;
            tsbPan.Checked = _ZedGraphControl.PanMode;

            // Traced: ClearSelections left Checked false and DrawMode was set true above, so
            // !false & true = true, and only the clicked tool ends up checked.
            if (lItem is ToolStripButton)
            {
                if (!_ZedGraphControl.DrawMode)
                    ((ToolStripButton)lItem).Checked = false;
                else
                    ((ToolStripButton)lItem).Checked = !((ToolStripButton)lItem).Checked & _ZedGraphControl.DrawMode;
            }
            tsDrawing.Refresh();
        }
        private void frmToolBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiding the window also leaves draw mode.
            _ZedGraphControl.DrawMode = false;
            e.Cancel = true;
            Hide();
        }
        /// <summary>
        /// Clears selection in tools window.
        /// </summary>
        public void ClearSelections()
        {
            // Only buttons from AddToToolsWindow are reset; the built-in mode buttons are set by
            // their own handlers.
            for (int i = 0; i < mDynamicToolStripItems.Count; i++)
            {
                if (mDynamicToolStripItems[i] is ToolStripButton)
                   ((ToolStripButton)mDynamicToolStripItems[i]).CheckState = CheckState.Unchecked;
            }
        }
        /// <summary>
        /// Checks whether drawmode is select in tools window.
        /// </summary>
        public bool IsDrawMode()
        {
           // Reports the button's check mark, not the control's DrawMode flag; the two agree only
           // while every mode change goes through this window or SetMode.
           return tsbDrawMode.Checked;
        }
        /// <summary>
        /// Ensures consistency between DrawMode in tools window and ZedGraphControl object.
        /// </summary>
        /// <param name="pDrawMode">Flag indicating,whether drawingmode is active.</param>
        public void SetMode(bool pDrawMode)
        {
            // Turning draw mode on also clears zoom and pan on the control and on their buttons.
            // Turning it off changes only the buttons and leaves the control's flags as the caller
            // set them.
            tsbDrawMode.Checked = pDrawMode;
            tsbNormalMode.Checked = !pDrawMode;
            if(pDrawMode)
            {
                tsbNormalMode.Checked = false;
                _ZedGraphControl.ZoomMode = false;
                _ZedGraphControl.PanMode = false;
                tsbZoom.Checked = false;
                tsbVZoom.Checked = false;
                tsbPan.Checked = false;
                bool lItemChecked = false;
                for (int i = 0; i < mDynamicToolStripItems.Count; i++)
                {
                    if (mDynamicToolStripItems[i] is ToolStripButton)
                    {
                        if (((ToolStripButton)mDynamicToolStripItems[i]).CheckState == CheckState.Checked)
                        {
                            lItemChecked = true;
                            break;
                        }
                    }
                }
                if (!lItemChecked)
                    tsbDrawMode.Checked = true;
            }
            else
            {
                if (!tsbZoom.Checked && !tsbVZoom.Checked && !tsbPan.Checked)
                    tsbNormalMode.Checked = true;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the strip in display order: Normal, Zoom, VZoom, Pan, two separators, Draw,
		/// separator. AddToToolsWindow appends custom buttons after these. Zoom and VZoom share one
		/// image, and the form is a topmost fixed tool window kept out of the taskbar.
		/// </summary>
		private void InitializeComponent()
		{
            this.tsDrawing = new System.Windows.Forms.ToolStrip();
            this.tsbNormalMode = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbVZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDrawMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDrawing.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDrawing
            // 
            this.tsDrawing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNormalMode,
            this.tsbZoom,
            this.tsbVZoom,
            this.tsbPan,
            this.toolStripSeparator3,
            this.toolStripSeparator2,
            this.tsbDrawMode,
            this.toolStripSeparator1});
            this.tsDrawing.Location = new System.Drawing.Point(0, 0);
            this.tsDrawing.Name = "tsDrawing";
            this.tsDrawing.Size = new System.Drawing.Size(295, 25);
            this.tsDrawing.TabIndex = 1;
            // 
            // tsbNormalMode
            // 
            this.tsbNormalMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNormalMode.Image = global::ZedGraph.Properties.Resources.Cursor;
            this.tsbNormalMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNormalMode.Name = "tsbNormalMode";
            this.tsbNormalMode.Size = new System.Drawing.Size(23, 22);
            this.tsbNormalMode.Text = "NormalMode";
            // 
            // tsbZoom
            // 
            this.tsbZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom.Image = global::ZedGraph.Properties.Resources.Zoom;
            this.tsbZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoom.Name = "tsbZoom";
            this.tsbZoom.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbVZoom
            // 
            this.tsbVZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbVZoom.Image = global::ZedGraph.Properties.Resources.Zoom;
            this.tsbVZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbVZoom.Name = "tsbVZoom";
            this.tsbVZoom.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbPan
            // 
            this.tsbPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPan.Image = global::ZedGraph.Properties.Resources.Pan;
            this.tsbPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPan.Name = "tsbPan";
            this.tsbPan.Size = new System.Drawing.Size(23, 22);
            this.tsbPan.Text = "Pan";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDrawMode
            // 
            this.tsbDrawMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDrawMode.Image = global::ZedGraph.Properties.Resources.Pencil;
            this.tsbDrawMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDrawMode.Name = "tsbDrawMode";
            this.tsbDrawMode.Size = new System.Drawing.Size(23, 22);
            this.tsbDrawMode.Text = "Draw";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // frmToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 24);
            this.Controls.Add(this.tsDrawing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmToolBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ToolBox";
            this.TopMost = true;
            this.tsDrawing.ResumeLayout(false);
            this.tsDrawing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

	}

    /// <summary>
	/// Properties page for the label of a custom marker.
	/// </summary>
	public class frmMarkerSettings : System.Windows.Forms.Form, IPropertiesPage
	{
		private System.Windows.Forms.CheckBox chkDisplayText;
		private System.Windows.Forms.Label lblLabel;
		private System.Windows.Forms.TextBox txtLabel;
		
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

        private ZedGraphControl mZedGraphControl = null;
        private PaneBase mCurrentPane = null;
        /// <summary>
        /// Marker whose Tag TextObj is edited; null until SetMarker, or a SelectionChange with null
        /// or a custom marker, sets it.
        /// </summary>
        private CurveItem mMarker = null;

        /// <summary>
        /// While both flags are false, the field change handlers return at once; when either flag
        /// is set, edits are written through immediately.
        /// </summary>
        private bool mAutoUpdate = false;
        private bool mAllowSave = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmMarkerSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FormBorderStyle = FormBorderStyle.FixedSingle;

			AcceptButton = btnSave;
			CancelButton = btnCancel;

			//add control handlers
			btnSave.Click += new EventHandler(btnSave_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
            chkDisplayText.CheckStateChanged += new EventHandler(chkDisplayText_CheckStateChanged);
            txtLabel.TextChanged += new EventHandler(txtLabel_TextChanged);
            
            // The handlers are already attached, but both update flags are still false, so loading
            // the defaults writes nothing back. GlobalMarkerProperties.Tag must hold a TextObj or
            // the cast throws.
            txtLabel.Text = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).Text;
            chkDisplayText.Checked = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).IsVisible;
		}
		/// <summary>
        /// Constructor that takes the parent <see cref="ZedGraphControl"/> as a parameter.
		/// </summary>
        /// <param name="pZedGraphControl">
        /// A reference to the <see cref="ZedGraphControl"/> control that is currently active.
        /// </param>
        public frmMarkerSettings(ZedGraphControl pZedGraphControl) : this()
        {
            mZedGraphControl = pZedGraphControl;
        }
        public frmMarkerSettings(ZedGraphControl pZedGraphControl, GraphPane pCurrentPane, CurveItem pMarker)
            : this()
        {
            mZedGraphControl = pZedGraphControl;
            SetMarker(pCurrentPane, pMarker);
        }
        /// <summary>
        /// pMarker must be non-null, and its Tag, when set, must be a TextObj. A marker with no Tag
        /// leaves the fields showing their previous values.
        /// </summary>
        public void SetMarker(GraphPane pCurrentPane, CurveItem pMarker)
        {
            mCurrentPane = pCurrentPane;
            mMarker = pMarker;
            if (mMarker.Tag != null)
            {
                TextObj lTextObj = mMarker.Tag as TextObj;
                txtLabel.Text = lTextObj.Text;
                chkDisplayText.Checked = lTextObj.IsVisible;
            }
          }

		/// <summary>
		/// Event handler for Cancel button being clicked
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Event handler for Save button being clicked
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
            TextObj lTextObj = null;
            // With no marker chosen there is nothing to save.
            if (mMarker == null)
                return;

            // A marker without a label gets a new TextObj; an existing label is changed in place
            // and is not added to the pane again. Save does not refresh the graph.
            if (mMarker.Tag == null)
            {
                lTextObj = new TextObj();
            }
            else
                lTextObj = mMarker.Tag as TextObj;
            lTextObj.IsVisible = chkDisplayText.Checked;
            // Saved text is trimmed, unlike the live copy in txtLabel_TextChanged.
            lTextObj.Text = txtLabel.Text.Trim();
            if (mMarker.Tag == null)
            {
                mMarker.Tag = lTextObj;
                // Places the new label at the marker's first point in axis scale coordinates,
                // keeping the new TextObj's default alignment. This needs at least one point and a
                // non-null current pane.
                lTextObj.Location = new Location(mMarker.Points[0].X, mMarker.Points[0].Y, CoordType.AxisXYScale, lTextObj.Location.AlignH, lTextObj.Location.AlignV);
                mCurrentPane.GraphObjList.Add(lTextObj);
            }
        }

        /// <summary>
        /// Writes the check to the global marker label first, then to the selected marker's own
        /// label if it is a custom marker that has one. The graph redraws only while mAllowSave is
        /// false, e.g. auto update on with mAllowSave off gives an immediate Refresh.
        /// </summary>
        private void chkDisplayText_CheckStateChanged(object sender, EventArgs e)
        {
            if (!mAutoUpdate && !mAllowSave)
                return;
           ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).IsVisible = chkDisplayText.Checked;
           if (mMarker != null)
           {
               if (mMarker.IsCustomMarker && mMarker.Tag != null)
               {
                   ((TextObj)mMarker.Tag).IsVisible = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).IsVisible; 
                   if(!mAllowSave) mZedGraphControl.Refresh();
               }
           }
        }
        /// <summary>
        /// Follows the same path as the check box handler, for the label text, and copies the text
        /// untrimmed.
        /// </summary>
        private void txtLabel_TextChanged(object sender, EventArgs e)
        {
            if (!mAutoUpdate && !mAllowSave)
                return;
            ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).Text = txtLabel.Text;
            if (mMarker != null)
            {
                if (mMarker.IsCustomMarker && mMarker.Tag != null)
                {
                    ((TextObj)mMarker.Tag).Text = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).Text;
                    if(!mAllowSave) mZedGraphControl.Refresh();
                }
            }
        }
        /// <summary>
        /// Only null or a custom marker replaces mMarker. Selecting an ordinary curve keeps the
        /// previous marker, so edits still go to it.
        /// </summary>
        void IPropertiesPage.SelectionChange(CurveItem pSelectedCurveItem)
        {
            if(pSelectedCurveItem == null || pSelectedCurveItem.IsCustomMarker)
              mMarker = pSelectedCurveItem;
        }
        void IPropertiesPage.PaneChange(GraphPane pSelectedPane)
        {
            mCurrentPane = pSelectedPane;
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
        /// <summary>
        /// Auto update hides Save and Cancel, because edits are then written as they are made.
        /// </summary>
        void IPropertiesPage.SetAutoUpdate(bool pAutoUpdate)
        {
            mAutoUpdate = pAutoUpdate;
            ((IPropertiesPage)this).DisplayControlButtons(!mAutoUpdate);
        }
        /// <summary>
        /// Reloads the fields from the global label, then flips DrawMarker, so each call toggles
        /// marker drawing; when it ends up on, draw mode is switched on too. mZedGraphControl must
        /// already be set.
        /// </summary>
        void IPropertiesPage.InitializeProperties()
        {
            txtLabel.Text = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).Text;
            chkDisplayText.Checked = ((TextObj)ZedGraphControl.GlobalMarkerProperties.Tag).IsVisible;
            mZedGraphControl.DrawMarker = !mZedGraphControl.DrawMarker;
                if (mZedGraphControl.DrawMarker)
                {
                    if (!mZedGraphControl.DrawMode)
                        mZedGraphControl.DrawMode = true;
                }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Save has a lower TabIndex than Cancel, so tabbing reaches Save first even though it sits
		/// to the right. The check box is right-to-left, so its box comes after the text.
		/// </summary>
		private void InitializeComponent()
		{
            this.chkDisplayText = new System.Windows.Forms.CheckBox();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkDisplayText
            // 
            this.chkDisplayText.AutoSize = true;
            this.chkDisplayText.Location = new System.Drawing.Point(19, 8);
            this.chkDisplayText.Margin = new System.Windows.Forms.Padding(0);
            this.chkDisplayText.Name = "chkDisplayText";
            this.chkDisplayText.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDisplayText.Size = new System.Drawing.Size(84, 17);
            this.chkDisplayText.TabIndex = 0;
            this.chkDisplayText.Text = "Display Text";
            this.chkDisplayText.UseVisualStyleBackColor = true;
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(50, 31);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(33, 13);
            this.lblLabel.TabIndex = 1;
            this.lblLabel.Text = "Label";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(89, 28);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(100, 20);
            this.txtLabel.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(28, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(114, 58);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // frmMarkerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 86);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.chkDisplayText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarkerSettings";
            this.Text = "Marker";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
	
}
