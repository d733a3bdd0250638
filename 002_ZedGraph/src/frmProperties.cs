/*
 * Provides a topmost tool window for a ZedGraphControl: a toolbar of drawing and pane actions
 * above a tab control that hosts settings forms as tab pages. The form subscribes to the control's
 * selection and pane-change events and reacts by picking the matching tab and handing the selected
 * object or the new pane to that page. Hosted pages are kept in parallel lists indexed alike, and
 * every one is cast to IPropertiesPage when it is added, switched or notified. The three built-in
 * settings pages exist only after Load, so handlers check for null or an empty list before using
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// Closing only hides the window, so one instance can be shown again and moved to another
    /// control through SetZedGraphControl.
    /// </summary>
    public class frmProperties : Form
    {
        /// <summary>
        /// The toolbar is hidden by the private constructor, but its height still sets the expand
        /// and collapse sizes in tsbToolDetails_MouseEnter.
        /// </summary>
        private ToolStrip tsDrawing;
        private ToolStripButton tsbDrawMode;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Holds one tab per hosted form; its ImageList is imgList, so icons added in
        /// AddToPropertiesWindow grow imgList itself.
        /// </summary>
        private TabControl tcToolProperties;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbToolDetails;
        private ImageList imgList;
        private ToolStripButton tsbNormalMode;
        private ToolStripButton tsbAddGraphPane;
        private ToolStripButton tsbRemoveGraphPane;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbLine;
        private ToolStripButton tsbRemoveCurve;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbMarker;
        private ToolStripButton tsbRemoveMarker;

        #region Ctor & Init

        /// <summary>
        /// The control that every handler reads and writes; it is null only inside the private
        /// constructor.
        /// </summary>
        ZedGraphControl _ZedGraphControl = null;

        /// <summary>
        /// Builds the designer layout and makes a close request hide the window rather than dispose
        /// it; the public constructor chains to this one.
        /// </summary>
        private frmProperties()
        {
            InitializeComponent();

            this.FormClosing += new FormClosingEventHandler(frmProperties_FormClosing);
            this.TopMost = true;
            this.tsDrawing.Visible = false;
        }

        /// <summary>
        /// These three lists are appended together in AddToPropertiesWindow, so index i in each
        /// refers to the same hosted page; ShowTabPage relies on that alignment.
        /// </summary>
        List<Form> mDynamicPropertiesForms = new List<Form>();
        List<Image> mDynamicIcons = new List<Image>();
        List<TabPage> mDynamicTabPage = new List<TabPage>();

        /// <summary>
        /// Null until Load creates them, which is why the pane handlers test mfrmPaneSettings
        /// before use.
        /// </summary>
        frmPaneSettings mfrmPaneSettings = null;
        frmLineSettings mfrmLineSettings = null;
        frmMarkerSettings mfrmMarkerSettings = null;

        /// <summary>
        /// Initiate the drawing toolbox.
        /// </summary>
        /// <param name="pZedGraphControl"></param>
        public frmProperties(ZedGraphControl pZedGraphControl)
            : this()
        {
            // The handlers below are attached to MouseEnter rather than Click, so each toolbar
            // action runs when the pointer moves onto its button.
            _ZedGraphControl = pZedGraphControl;

            _ZedGraphControl.Selection.SelectionChangedEvent += new EventHandler(Selection_SelectionChangedEvent);
            _ZedGraphControl.PaneChange += new ZedGraphControl.PaneChangeHandler(ZedGraphControl_PaneChange);

            // The two mode buttons act as a pair: exactly one of them is checked, mirroring
            // DrawMode on the control.
            this.tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            this.tsbNormalMode.Checked = !_ZedGraphControl.DrawMode;

            this.tsbNormalMode.MouseEnter += new EventHandler(tsbDrawMode_MouseEnter);
            this.tsbDrawMode.MouseEnter += new EventHandler(tsbDrawMode_MouseEnter);
            this.tsbLine.MouseEnter += new EventHandler(tsbLine_MouseEnter);
            this.tsbAddGraphPane.MouseEnter += new EventHandler(tsbAddGraphPane_MouseEnter);
            this.tsbRemoveGraphPane.MouseEnter += new EventHandler(tsbRemoveGraphPane_MouseEnter);
            this.tsbRemoveCurve.MouseEnter += new EventHandler(tsbRemoveCurve_MouseEnter);
            this.tsbMarker.MouseEnter += new EventHandler(tsbMarker_MouseEnter);
            this.tsbRemoveMarker.MouseEnter += new EventHandler(tsbRemoveMarker_MouseEnter);
            this.tsbToolDetails.MouseEnter += new EventHandler(tsbToolDetails_MouseEnter);

            this.tsbDrawMode.PerformClick();

            this.Load += new EventHandler(frmProperties_Load);
        }

        /// <summary>
        /// Moves the window to another control. Handlers come off the old control before the field
        /// changes; removal with a new delegate works because delegates compare equal by target and
        /// method. The new control then receives the toolbar's draw, line and marker states, the
        /// global pane settings are refreshed from its current pane, and each hosted page is told
        /// of the change. A hosted form that does not implement IPropertiesPage throws
        /// InvalidCastException at the cast.
        /// </summary>
        public void SetZedGraphControl(ZedGraphControl pZedGraphControl)
        {
            _ZedGraphControl.Selection.SelectionChangedEvent -= new EventHandler(Selection_SelectionChangedEvent);
            _ZedGraphControl.PaneChange -= new ZedGraphControl.PaneChangeHandler(ZedGraphControl_PaneChange);
            _ZedGraphControl = pZedGraphControl;
            _ZedGraphControl.Selection.SelectionChangedEvent += new EventHandler(Selection_SelectionChangedEvent);
            _ZedGraphControl.PaneChange += new ZedGraphControl.PaneChangeHandler(ZedGraphControl_PaneChange);
            _ZedGraphControl.DrawMode = tsbDrawMode.Checked;
            _ZedGraphControl.DrawLine = tsbLine.Checked;
            _ZedGraphControl.DrawMarker = tsbMarker.Checked;
            ZedGraphControl_PaneChange(_ZedGraphControl.CurrentGraphPane);
            if (mDynamicPropertiesForms.Count > 0)
            {
                for (int i = 0; i < mDynamicPropertiesForms.Count; i++)
                {
                    IPropertiesPage fModel = (IPropertiesPage)mDynamicPropertiesForms[i];
                    fModel.ControlChange(_ZedGraphControl);
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Creates the pane, line and marker pages with icons from imgList: index 3 is keyed
        /// Pane.png, 1 Line.png and 2 Marker.png in InitializeComponent.
        /// </summary>
        private void frmProperties_Load(object sender, EventArgs e)
        {
            mfrmPaneSettings = new frmPaneSettings(_ZedGraphControl);
            ZedGraphControl.AddToPropertiesWindow(mfrmPaneSettings, imgList.Images[3]);
            mfrmLineSettings = new frmLineSettings(_ZedGraphControl);
            ZedGraphControl.AddToPropertiesWindow(mfrmLineSettings, imgList.Images[1]);
            mfrmMarkerSettings = new frmMarkerSettings(_ZedGraphControl);
            ZedGraphControl.AddToPropertiesWindow(mfrmMarkerSettings, imgList.Images[2]);
            mfrmPaneSettings.SetGraphControl(_ZedGraphControl);
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the instance and its hosted pages alive; draw mode
        /// is switched off so the control stops drawing while the window is hidden.
        /// </summary>
        private void frmProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            _ZedGraphControl.DrawMode = false;
            e.Cancel = true;
            this.Hide();
        }

        #region Selection Events

        /// <summary>
        /// Only the first selected item decides which page opens. Line, marker and indicator
        /// selections each show a page and pass that item on; the indicator case always uses the
        /// first hosted page. An empty selection instead syncs the line and marker buttons from the
        /// control and sends null to the first page.
        /// </summary>
        private void Selection_SelectionChangedEvent(object sender, EventArgs e)
        {
            if (_ZedGraphControl.Selection.Count > 0)
            {
                if (_ZedGraphControl.Selection[0].IsCustom)
                {
                    // Avoid toolbar questioning
                    _ZedGraphControl.ParentForm.Focus();
                    if (_ZedGraphControl.Selection[0].IsCustomLine)
                    {
                        ShowTabPage(typeof(frmLineSettings));
                        mfrmLineSettings.SetLine(_ZedGraphControl.CurrentGraphPane, _ZedGraphControl.Selection[0]);
                    }

                    else if (_ZedGraphControl.Selection[0].IsCustomMarker)
                    {
                        _ZedGraphControl.ShowTabPage(typeof(frmMarkerSettings));
                        mfrmMarkerSettings.SetMarker(_ZedGraphControl.CurrentGraphPane, _ZedGraphControl.Selection[0]);
                    }
                    else if (_ZedGraphControl.Selection[0].IsCustomIndicator)
                    {
                        _ZedGraphControl.ShowTabPage(mDynamicPropertiesForms[0].GetType());
                        ((IPropertiesPage)mDynamicPropertiesForms[0]).SelectionChange(_ZedGraphControl.Selection[0]);
                    }
                }
            }
            else
            {
                this.tsbLine.Checked = _ZedGraphControl.DrawLine;
                this.tsbMarker.Checked = _ZedGraphControl.DrawMarker;
                // Before Load there are no hosted pages to tell.
                if (mDynamicPropertiesForms.Count > 0)
                    ((IPropertiesPage)mDynamicPropertiesForms[0]).SelectionChange(null);
            }
        }
        #endregion

        #region Pane Events

        /// <summary>
        /// Copies the new pane's rectangle, four grid visibilities, chart fill colour and border
        /// colour into the shared GlobalPaneProperties, then refreshes the pane settings page and
        /// brings it forward if Load has already run.
        /// </summary>
        private void ZedGraphControl_PaneChange(GraphPane pGraphPane)
        {
            #region Update global pane properties
            if (pGraphPane != null)
            {
                // Save global settings
                ZedGraphControl.GlobalPaneProperties.Rect = new RectangleF(pGraphPane.Rect.Location, pGraphPane.Rect.Size);
                ZedGraphControl.GlobalPaneProperties.XAxis.MajorGrid.IsVisible = pGraphPane.XAxis.MajorGrid.IsVisible;
                ZedGraphControl.GlobalPaneProperties.XAxis.MinorGrid.IsVisible = pGraphPane.XAxis.MinorGrid.IsVisible;
                ZedGraphControl.GlobalPaneProperties.YAxis.MajorGrid.IsVisible = pGraphPane.YAxis.MajorGrid.IsVisible;
                ZedGraphControl.GlobalPaneProperties.YAxis.MinorGrid.IsVisible = pGraphPane.YAxis.MinorGrid.IsVisible;
                ZedGraphControl.GlobalPaneProperties.Chart.Fill.Color = pGraphPane.Chart.Fill.Color;
                ZedGraphControl.GlobalPaneProperties.Border.Color = pGraphPane.Border.Color;
            }
            #endregion
            if (mfrmPaneSettings != null)
            {
                mfrmPaneSettings.SetGraphControl(_ZedGraphControl);
                _ZedGraphControl.ShowTabPage(typeof(frmPaneSettings));
            }
        }
        #endregion

        #region ToolStrip Events

        /// <summary>
        /// Shared by the normal and draw buttons, so entering either one flips DrawMode, and both
        /// buttons are then reset from the new value.
        /// </summary>
        private void tsbDrawMode_MouseEnter(object sender, EventArgs e)
        {
            this._ZedGraphControl.DrawMode = !_ZedGraphControl.DrawMode;
            this.tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            this.tsbNormalMode.Checked = !_ZedGraphControl.DrawMode;
        }

        /// <summary>
        /// After a pane is added, the pane settings page is rebound to the control so it shows the
        /// current pane.
        /// </summary>
        private void tsbAddGraphPane_MouseEnter(object sender, EventArgs e)
        {
            this._ZedGraphControl.AddGraphPane(true);
            if (mfrmPaneSettings != null)
            {
                mfrmPaneSettings.SetGraphControl(_ZedGraphControl);
                _ZedGraphControl.ShowTabPage(typeof(frmPaneSettings));
            }
        }

        private void tsbRemoveGraphPane_MouseEnter(object sender, EventArgs e)
        {
            this._ZedGraphControl.RemoveGraphPane();
            if (mfrmPaneSettings != null)
            {
                mfrmPaneSettings.SetGraphControl(_ZedGraphControl);
                _ZedGraphControl.ShowTabPage(typeof(frmPaneSettings));
            }
        }

        /// <summary>
        /// Flips DrawLine. Turning it on unchecks the marker button and forces draw mode on, but
        /// DrawMarker on the control is left as it is. The line tab is shown in both directions.
        /// </summary>
        private void tsbLine_MouseEnter(object sender, EventArgs e)
        {
            this._ZedGraphControl.DrawLine = !_ZedGraphControl.DrawLine;
            tsbLine.Checked = _ZedGraphControl.DrawLine;
            if (_ZedGraphControl.DrawLine)
            {
                tsbMarker.Checked = false;
                if (!_ZedGraphControl.DrawMode)
                    _ZedGraphControl.DrawMode = true;
                tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            }
            ShowTabPage(typeof(frmLineSettings));
        }

        private void tsbRemoveCurve_MouseEnter(object sender, EventArgs e)
        {
            _ZedGraphControl.RemoveSelectedCurves(ZedGraphControl.CurveType.Line);
        }

        /// <summary>
        /// Mirror of the line handler: turning DrawMarker on unchecks the line button and forces
        /// draw mode on.
        /// </summary>
        private void tsbMarker_MouseEnter(object sender, EventArgs e)
        {
            this._ZedGraphControl.DrawMarker = !_ZedGraphControl.DrawMarker;
            tsbMarker.Checked = _ZedGraphControl.DrawMarker;
            if (_ZedGraphControl.DrawMarker)
            {
                tsbLine.Checked = false;
                if (!_ZedGraphControl.DrawMode)
                    _ZedGraphControl.DrawMode = true;
                tsbDrawMode.Checked = _ZedGraphControl.DrawMode;
            }
            ShowTabPage(typeof(frmMarkerSettings));
        }

        private void tsbRemoveMarker_MouseEnter(object sender, EventArgs e)
        {
            _ZedGraphControl.RemoveSelectedCurves(ZedGraphControl.CurveType.Marker);
        }

        /// <summary>
        /// The button text doubles as state: with a 25-pixel toolbar, "&gt;&gt;" grows the window
        /// to 250 pixels and "&lt;&lt;" shrinks it back to 50; any other text changes nothing.
        /// </summary>
        private void tsbToolDetails_MouseEnter(object sender, EventArgs e)
        {
            if (tsbToolDetails.Text.Equals(">>"))
            {
                this.Height = tsDrawing.Height * 10;
                tsbToolDetails.Text = "<<";
            }
            else if (tsbToolDetails.Text.Equals("<<"))
            {
                this.Height = tsDrawing.Height * 2;
                tsbToolDetails.Text = ">>";
            }
        }
        #endregion
        #endregion

        #region Properties windows

        /// <summary>
        /// Shows a forms.
        /// </summary>
        /// <param name="pPageType"></param>
        public void ShowTabPage(Type pPageType)
        {
            ShowTabPage(pPageType, false);
        }

        /// <summary>
        /// Shows a forms.
        /// </summary>
        /// <param name="pPageType"></param>
        /// <param name="pInitializeProp"></param>
        public void ShowTabPage(Type pPageType, bool pInitializeProp)
        {
            for (int i = 0; i < mDynamicPropertiesForms.Count; i++)
            {
                if (mDynamicPropertiesForms[i].GetType() == pPageType)
                {
                    if (pInitializeProp)
                        ((IPropertiesPage)mDynamicTabPage[i].Controls[0]).InitializeProperties();
                    tcToolProperties.SelectTab(mDynamicTabPage[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Turns a top-level form into a child control that fills a new tab; TopLevel must be false
        /// before a Form can be added to another control's Controls. The form's caption moves to
        /// the tab text and its own caption and border are cleared. The form must implement
        /// IPropertiesPage or the SetAutoUpdate cast throws after the tab has already been added.
        /// </summary>
        public void AddToPropertiesWindow(Form pForm, Image pImage)
        {
            pForm.Dock = DockStyle.Fill;
            pForm.TopLevel = false;

            string s = pForm.Text;
            pForm.Text = "";
            pForm.ControlBox = false;
            pForm.FormBorderStyle = FormBorderStyle.None;
            mDynamicPropertiesForms.Add(pForm);
            mDynamicIcons.Add(pImage);
            if (pImage != null)
                tcToolProperties.ImageList.Images.Add(pImage);
            // Index of the last image: with a non-null pImage this is the icon just added; with
            // null it reuses the previous last icon, or -1 if the list is empty.
            int idx = tcToolProperties.ImageList.Images.Count - 1;

            TabPage oTabPg = new TabPage(s);
            oTabPg.Controls.Add(pForm);
            oTabPg.ImageIndex = idx;
            tcToolProperties.TabPages.Add(oTabPg);
            pForm.Show();
            ((IPropertiesPage)pForm).SetAutoUpdate(true);

            // Add teh ToolStripItem
            tsDrawing.Items.Remove(tsbToolDetails);
            // tsbToolDetails is taken out and put back so it always stays the last toolbar item;
            // the new item's Tag links it to its tab page for ToolStripItem_Click.
            ToolStripItem ti = tsDrawing.Items.Add("", pImage, new EventHandler(ToolStripItem_Click));
            ti.Tag = oTabPg;
            tsDrawing.Items.Add(tsbToolDetails);
            mDynamicTabPage.Add(oTabPg);
        }

        /// <summary>
        /// Selects the tab stored in the clicked item's Tag; if the item is a button, its checked
        /// state flips on each click.
        /// </summary>
        void ToolStripItem_Click(object sender, EventArgs e)
        {
            ToolStripItem tiSender = sender as ToolStripItem;
            TabPage tpSelectedTab = tiSender.Tag as TabPage;
            tcToolProperties.SelectTab(tpSelectedTab);

            if (tiSender is ToolStripButton)
                ((ToolStripButton)tiSender).Checked = !((ToolStripButton)tiSender).Checked;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the tab control fills the area below the 25-pixel toolbar in a 283 by
        /// 260 client area, and three of the toolbar buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProperties));
            this.tsDrawing = new System.Windows.Forms.ToolStrip();
            this.tsbNormalMode = new System.Windows.Forms.ToolStripButton();
            this.tsbDrawMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToolDetails = new System.Windows.Forms.ToolStripButton();
            this.tcToolProperties = new System.Windows.Forms.TabControl();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.tsbRemoveMarker = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbMarker = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveCurve = new System.Windows.Forms.ToolStripButton();
            this.tsbLine = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveGraphPane = new System.Windows.Forms.ToolStripButton();
            this.tsbAddGraphPane = new System.Windows.Forms.ToolStripButton();
            this.tsDrawing.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDrawing
            // 
            this.tsDrawing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNormalMode,
            this.tsbDrawMode,
            this.toolStripSeparator1,
            this.tsbAddGraphPane,
            this.tsbRemoveGraphPane,
            this.toolStripSeparator2,
            this.tsbLine,
            this.tsbRemoveCurve,
            this.toolStripSeparator3,
            this.tsbMarker,
            this.tsbRemoveMarker,
            this.toolStripSeparator4,
            this.tsbToolDetails});
            this.tsDrawing.Location = new System.Drawing.Point(0, 0);
            this.tsDrawing.Name = "tsDrawing";
            this.tsDrawing.Size = new System.Drawing.Size(283, 25);
            this.tsDrawing.TabIndex = 0;
            // 
            // tsbNormalMode
            // 
            this.tsbNormalMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNormalMode.Image = global::ZedGraph.Properties.Resources.Cursor;
            this.tsbNormalMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNormalMode.Name = "tsbNormalMode";
            this.tsbNormalMode.Size = new System.Drawing.Size(23, 22);
            this.tsbNormalMode.Text = "toolStripButton1";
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbToolDetails
            // 
            this.tsbToolDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbToolDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolDetails.Name = "tsbToolDetails";
            this.tsbToolDetails.Size = new System.Drawing.Size(27, 22);
            this.tsbToolDetails.Text = ">>";
            // 
            // tcToolProperties
            // 
            this.tcToolProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcToolProperties.ImageList = this.imgList;
            this.tcToolProperties.Location = new System.Drawing.Point(0, 25);
            this.tcToolProperties.Name = "tcToolProperties";
            this.tcToolProperties.SelectedIndex = 0;
            this.tcToolProperties.Size = new System.Drawing.Size(283, 235);
            this.tcToolProperties.TabIndex = 0;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "Drawing.png");
            this.imgList.Images.SetKeyName(1, "Line.png");
            this.imgList.Images.SetKeyName(2, "Marker.png");
            this.imgList.Images.SetKeyName(3, "Pane.png");
            this.imgList.Images.SetKeyName(4, "Pencil.png");
            // 
            // tsbRemoveMarker
            // 
            this.tsbRemoveMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveMarker.Image = global::ZedGraph.Properties.Resources.MarkerRemove;
            this.tsbRemoveMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveMarker.Name = "tsbRemoveMarker";
            this.tsbRemoveMarker.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveMarker.Text = "-Marker";
            this.tsbRemoveMarker.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbMarker
            // 
            this.tsbMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMarker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsbMarker.Image = global::ZedGraph.Properties.Resources.Marker;
            this.tsbMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMarker.Name = "tsbMarker";
            this.tsbMarker.Size = new System.Drawing.Size(23, 22);
            this.tsbMarker.Text = "+Marker";
            // 
            // tsbRemoveCurve
            // 
            this.tsbRemoveCurve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveCurve.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemoveCurve.Image")));
            this.tsbRemoveCurve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveCurve.Name = "tsbRemoveCurve";
            this.tsbRemoveCurve.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveCurve.Text = "-Line";
            this.tsbRemoveCurve.Visible = false;
            // 
            // tsbLine
            // 
            this.tsbLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLine.Image = global::ZedGraph.Properties.Resources.Line;
            this.tsbLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLine.Name = "tsbLine";
            this.tsbLine.Size = new System.Drawing.Size(23, 22);
            this.tsbLine.Text = "Line";
            // 
            // tsbRemoveGraphPane
            // 
            this.tsbRemoveGraphPane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveGraphPane.Image = global::ZedGraph.Properties.Resources.PaneRemove;
            this.tsbRemoveGraphPane.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveGraphPane.Name = "tsbRemoveGraphPane";
            this.tsbRemoveGraphPane.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveGraphPane.Text = "-Pane";
            this.tsbRemoveGraphPane.Visible = false;
            // 
            // tsbAddGraphPane
            // 
            this.tsbAddGraphPane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddGraphPane.Image = global::ZedGraph.Properties.Resources.Pane;
            this.tsbAddGraphPane.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGraphPane.Name = "tsbAddGraphPane";
            this.tsbAddGraphPane.Size = new System.Drawing.Size(23, 22);
            this.tsbAddGraphPane.Text = "+Pane";
            // 
            // frmProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 260);
            this.Controls.Add(this.tcToolProperties);
            this.Controls.Add(this.tsDrawing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Properties";
            this.TopMost = true;
            this.tsDrawing.ResumeLayout(false);
            this.tsDrawing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
