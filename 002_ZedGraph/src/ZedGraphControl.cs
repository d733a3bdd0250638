extern alias ZedGraphCore;

using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph.Tools;

namespace ZedGraph
{
    /// <summary>
    /// The customised chart control: the packaged ZedGraph 5.2.1 control with the members that
    /// this library's tools, dialogs and windows call.
    /// </summary>
    public class ZedGraphControl : ZedGraphCore::ZedGraph.ZedGraphControl
    {
        #region Mouse tools
        private GraphTool _tool;

        /// <summary>
        /// The current mouse tool: while one is set, the mouse events go to it (with the pane under
        /// the mouse) instead of the packaged control's own zoom, pan and select handling.
        /// </summary>
        public GraphTool Tool
        {
            get { return _tool; }
            set
            {
                if ( _tool != null && _tool != value )
                    _tool.Dispose();
                _tool = value;
            }
        }

        /// <summary>
        /// A mouse tool such as <see cref="MoveLegendLabelTool"/>; it gets the mouse events before
        /// <see cref="Tool"/>, which gets those it does not handle.
        /// </summary>
        public IMouseTool MouseTool { get; set; }

        public ZedGraphControl()
        {
            typeof( ZedGraphCore::ZedGraph.ZedGraphControl ).GetField( "_selection",
                BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( this, new GraphSelection() );
        }

        /// <summary>The packaged control's selection, whose ClearSelection also clears the graph objects.</summary>
        public new GraphSelection Selection
        {
            get { return (GraphSelection)base.Selection; }
        }

        private GraphPane PaneAt( Point pt )
        {
            GraphPane pane = MasterPane.FindPane( pt );
            if ( pane != null )
                pane.ZedControl = this;
            return pane;
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            foreach ( GraphPane pane in MasterPane.PaneList )
            {
                pane.ZedControl = this;
                if ( pane.CurveList.Exists( c => c is LineItem line && ( line.IsLabelPlaced || line.Line.StepType == StepType.Closed ) ) )
                    GraphPaneMembers.JoinDrawing( pane );
            }
            base.OnPaint( e );
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            SelectGraphPaneAt( e.Location );
            GraphPane pane = PaneAt( e.Location );
            if ( MouseTool != null && pane != null )
            {
                using ( Graphics g = CreateGraphics() )
                    if ( MouseTool.OnMouseDown( g, e.Location, pane ) )
                        return;
            }
            if ( _tool == null )
                base.OnMouseDown( e );
            else if ( pane != null )
                _tool.OnMouseDown( this, this, pane, e );
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            GraphPane pane = PaneAt( e.Location );
            if ( MouseTool != null && pane != null && MouseTool.OnMouseMove( e.Location, pane ) )
                return;
            if ( _tool == null )
                base.OnMouseMove( e );
            else if ( pane != null || _tool.IsActive )
                _tool.OnMouseMove( this, this, pane, e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            if ( MouseTool != null && MouseTool.OnMouseUp() )
                return;
            if ( _tool == null )
                base.OnMouseUp( e );
            else
                _tool.OnEndAction( this, e );
        }

        // The packaged control keeps these helpers private; the tools call them through the public
        // forms below.
        private object CallCore( string name, params object[] args )
        {
            MethodInfo m = typeof( ZedGraphCore::ZedGraph.ZedGraphControl ).GetMethod( name,
                BindingFlags.Instance | BindingFlags.NonPublic );
            try
            {
                return m.Invoke( this, args );
            }
            catch ( TargetInvocationException ex )
            {
                throw ex.InnerException;
            }
        }

        private object CoreField( string name )
        {
            return typeof( ZedGraphCore::ZedGraph.ZedGraphControl ).GetField( name,
                BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( this );
        }

        /// <summary>The screen rectangle spanned by two client points.</summary>
        public Rectangle CalcScreenRect( Point point1, Point point2 )
        {
            return new Rectangle( PointToScreen( point1 ),
                new Size( point2.X - point1.X, point2.Y - point1.Y ) );
        }

        /// <summary>The mouse point clamped into <paramref name="rect"/>.</summary>
        public PointF BoundPointToRect( Point mousePt, RectangleF rect )
        {
            return (PointF)CallCore( "BoundPointToRect", mousePt, rect );
        }

        public ScrollBar ScrollBarH
        {
            get { return (ScrollBar)CoreField( "hScrollBar1" ); }
        }

        public ScrollBar ScrollBarV
        {
            get { return (ScrollBar)CoreField( "vScrollBar1" ); }
        }

        public void SetScroll( ScrollBar scrollBar, Axis axis, double scrollMin, double scrollMax )
        {
            CallCore( "SetScroll", scrollBar, axis, scrollMin, scrollMax );
        }

        public ZoomState ZoomStateSave( GraphPane primaryPane, ZoomState.StateType type )
        {
            return (ZoomState)CallCore( "ZoomStateSave", primaryPane, type );
        }

        public void ZoomStatePush( GraphPane primaryPane )
        {
            CallCore( "ZoomStatePush", primaryPane );
        }

        public void ApplyToAllPanes( GraphPane primaryPane )
        {
            CallCore( "ApplyToAllPanes", primaryPane );
        }

        /// <summary>Ends a pan on <paramref name="pane"/>: pushes the zoom state saved when it began.</summary>
        public void HandlePanFinish( GraphPane pane )
        {
            typeof( ZedGraphCore::ZedGraph.ZedGraphControl ).GetField( "_dragPane",
                BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( this, pane );
            CallCore( "HandlePanFinish" );
        }

        private Legends.LegendList _achieveLegends = new Legends.LegendList();

        /// <summary>The legends of the achieved data, shown by the panes' legend panels after their own lists.</summary>
        public Legends.LegendList AchieveLegends
        {
            get { return _achieveLegends; }
        }

        public new void PanScale( Axis axis, double startVal, double endVal )
        {
            base.PanScale( axis, startVal, endVal );
        }
        #endregion

        #region Tool box and properties window
        /// <summary>Kinds of curve the user draws: a line, or a marker with a label.</summary>
        public enum CurveType { Line, Marker }

        public delegate void PaneChangeHandler(GraphPane pGraphPane);

        /// <summary>Raised when another pane becomes the current (selected) one.</summary>
        public event PaneChangeHandler PaneChange;

        /// <summary>Grid, colour and size settings that new panes take (edited by the pane page).</summary>
        public static GraphPane GlobalPaneProperties { get; } = new GraphPane();

        /// <summary>The marker that new markers copy: its symbol, and in its Tag their label (a TextObj).</summary>
        public static CurveItem GlobalMarkerProperties { get; } = NewGlobalMarker();

        private static frmProperties _propertiesWindow;
        private static ZedGraphControl _propertiesWindowControl;

        private bool _drawMode, _drawLine, _drawMarker, _zoomMode, _panMode;

        /// <summary>Drawing mode: with DrawLine or DrawMarker set, a press on a pane draws a line or a marker.</summary>
        public bool DrawMode { get { return _drawMode; } set { _drawMode = value; ApplyModes(); } }

        /// <summary>Lines are drawn in draw mode (clears DrawMarker).</summary>
        public bool DrawLine
        {
            get { return _drawLine; }
            set { _drawLine = value; if (value) _drawMarker = false; ApplyModes(); }
        }

        /// <summary>Markers are placed in draw mode (clears DrawLine).</summary>
        public bool DrawMarker
        {
            get { return _drawMarker; }
            set { _drawMarker = value; if (value) _drawLine = false; ApplyModes(); }
        }

        /// <summary>A drag zooms to the dragged rectangle; turning it on turns vertical zoom on again until a caller turns it off.</summary>
        public bool ZoomMode { get { return _zoomMode; } set { _zoomMode = value; if (value) IsEnableVZoom = true; ApplyModes(); } }

        /// <summary>A drag moves the graph.</summary>
        public bool PanMode { get { return _panMode; } set { _panMode = value; ApplyModes(); } }

        /// <summary>The selected pane (<see cref="GraphPaneMembers"/> IsSelected), or null.</summary>
        public GraphPane CurrentGraphPane
        {
            get
            {
                foreach (GraphPane pane in MasterPane.PaneList)
                    if (pane.IsSelected) return pane;
                return null;
            }
        }

        /// <summary>Sets the tool that the modes ask for; pan wins over zoom, zoom over drawing.</summary>
        private void ApplyModes()
        {
            GraphTool tool = Tool;
            if (_panMode) { if (!(tool is MovePanelTool)) Tool = new MovePanelTool(this); }
            else if (_zoomMode) { if (!(tool is ZoomTool)) Tool = new ZoomTool(this); }
            else if (_drawMode && (_drawLine || _drawMarker))
            {
                CurveType type = _drawLine ? CurveType.Line : CurveType.Marker;
                if (!(tool is CustomCurveTool c && c.Type == type)) Tool = new CustomCurveTool(this, type);
            }
            else if (tool is MovePanelTool || tool is ZoomTool || tool is CustomCurveTool) Tool = null;
        }

        public bool IsPropertiesWindowOpen()
        {
            return _propertiesWindow != null && _propertiesWindow.Visible && _propertiesWindowControl == this;
        }

        /// <summary>Shows the properties window (one for all controls), bound to this control.</summary>
        public void ShowPropertiesWindow()
        {
            if (_propertiesWindow == null)
                _propertiesWindow = new frmProperties(this);
            else if (_propertiesWindowControl != this)
                _propertiesWindow.SetZedGraphControl(this);
            _propertiesWindowControl = this;
            _propertiesWindow.Show();
        }

        public void ShowTabPage(Type pPageType)
        {
            ShowTabPage(pPageType, false);
        }

        public void ShowTabPage(Type pPageType, bool pInitializeProp)
        {
            if (_propertiesWindow != null)
                _propertiesWindow.ShowTabPage(pPageType, pInitializeProp);
        }

        /// <summary>Adds a page (a Form implementing IPropertiesPage) to the properties window.</summary>
        public static void AddToPropertiesWindow(Form pForm, Image pImage)
        {
            _propertiesWindow.AddToPropertiesWindow(pForm, pImage);
        }

        /// <summary>Adds a pane made from <see cref="GlobalPaneProperties"/> below the others.</summary>
        public void AddGraphPane(bool pSelect)
        {
            GraphPane pane = new GraphPane(GlobalPaneProperties);
            MasterPane.Add(pane);
            LayoutPanes();
            if (pSelect) SelectGraphPane(pane);
        }

        /// <summary>Puts the pane at the given place in the pane list and redraws; the caller lays the panes out.</summary>
        public void AddGraphPane(GraphPane pGraphPane, int pIndex)
        {
            MasterPane.PaneList.Insert(pIndex, pGraphPane);
            Invalidate();
        }

        public void RemoveGraphPane(GraphPane pGraphPane)
        {
            MasterPane.PaneList.Remove(pGraphPane);
            Invalidate();
        }

        /// <summary>Removes the current pane; the pane that takes its place becomes current.</summary>
        public void RemoveGraphPane()
        {
            GraphPane pane = CurrentGraphPane;
            if (pane == null) return;
            int index = MasterPane.PaneList.IndexOf(pane);
            pane.IsSelected = false;
            RemoveGraphPane(pane);
            LayoutPanes();
            if (MasterPane.PaneList.Count > 0)
                SelectGraphPane(MasterPane.PaneList[Math.Min(index, MasterPane.PaneList.Count - 1)]);
        }

        /// <summary>Removes the selected lines or markers (with their labels) from their panes.</summary>
        public void RemoveSelectedCurves(CurveType pCurveType)
        {
            foreach (CurveItem curve in Selection.ToArray())
            {
                if (pCurveType == CurveType.Line ? !curve.IsCustomLine : !curve.IsCustomMarker) continue;
                foreach (GraphPane pane in MasterPane.PaneList)
                    if (pane.CurveList.Remove(curve) && curve.Tag is GraphObj label)
                        pane.GraphObjList.Remove(label);
            }
            Selection.ClearSelection(MasterPane);
            Refresh();
        }

        /// <summary>Makes the pane under a press the current pane (called by OnMouseDown).</summary>
        private void SelectGraphPaneAt(Point pPoint)
        {
            GraphPane pane = MasterPane.FindPane(pPoint);
            if (pane != null && !pane.IsSelected) SelectGraphPane(pane);
        }

        private void SelectGraphPane(GraphPane pGraphPane)
        {
            foreach (GraphPane pane in MasterPane.PaneList)
                pane.IsSelected = pane == pGraphPane;
            if (PaneChange != null) PaneChange(pGraphPane);
        }

        /// <summary>Stacks the panes in one column.</summary>
        private void LayoutPanes()
        {
            using (Graphics g = CreateGraphics())
            {
                MasterPane.SetLayout(g, PaneLayout.SingleColumn);
                MasterPane.AxisChange(g);
            }
            Invalidate();
        }

        private static CurveItem NewGlobalMarker()
        {
            LineItem marker = new LineItem("Marker", new PointPairList(), Color.Red, SymbolType.Triangle);
            marker.Line.IsVisible = false;
            TextObj label = new TextObj("Marker", 0, 0, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
            label.FontSpec.Border.IsVisible = false;
            marker.Tag = label;
            return marker;
        }

        /// <summary>
        /// Adds a line from start to end, or a marker at start copied from
        /// <see cref="GlobalMarkerProperties"/> with a copy of its label, and selects it.
        /// </summary>
        private void AddCustomCurve(GraphPane pPane, CurveType pType, PointF pStart, PointF pEnd)
        {
            double x1, y1, x2, y2;
            pPane.ReverseTransform(pStart, out x1, out y1);
            pPane.ReverseTransform(pEnd, out x2, out y2);
            LineItem curve;
            if (pType == CurveType.Line)
            {
                curve = pPane.AddCurve("", new[] { x1, x2 }, new[] { y1, y2 }, Color.Black, SymbolType.None);
                curve.IsCustomLine = true;
            }
            else
            {
                LineItem global = (LineItem)GlobalMarkerProperties;
                curve = pPane.AddCurve("", new[] { x1 }, new[] { y1 }, global.Color, global.Symbol.Type);
                curve.Line.IsVisible = false;
                TextObj label = new TextObj((TextObj)global.Tag);
                label.Location = new Location(x1, y1, CoordType.AxisXYScale, label.Location.AlignH, label.Location.AlignV);
                pPane.GraphObjList.Add(label);
                curve.Tag = label;
                curve.IsCustomMarker = true;
            }
            curve.Label.IsVisible = false;
            Selection.Select(MasterPane, curve);
            Refresh();
        }

        /// <summary>
        /// The tool of the line and marker modes: a drag draws a line, a click places a marker; a
        /// press on a drawn line or marker selects it instead.
        /// </summary>
        private sealed class CustomCurveTool : GraphTool
        {
            public readonly CurveType Type;
            private bool _onCustomCurve;

            public CustomCurveTool(ZedGraphControl control, CurveType type) : base(control)
            {
                Type = type;
            }

            protected override void MouseDown(MouseEventArgs e)
            {
                CurveItem curve = null;
                int index;
                _onCustomCurve = _pane != null && _pane.FindNearestPoint(e.Location, out curve, out index) && curve.IsCustom;
                if (_onCustomCurve) _control.Selection.Select(_control.MasterPane, curve);
            }

            protected override bool CanActive(Point ptMouse) { return _pane != null && !_onCustomCurve; }
            protected override bool OnActive() { return true; }
            protected override bool OnAction() { return true; }

            protected override void DrawRubble(Point ptMouse)
            {
                if (Type != CurveType.Line) return;
                ControlPaint.DrawReversibleLine(_control.PointToScreen(_mouseStart), _control.PointToScreen(_mouseRecent), _control.BackColor);
                _mouseRecent = Point.Round(_control.BoundPointToRect(ptMouse, _pane.Chart.Rect));
                ControlPaint.DrawReversibleLine(_control.PointToScreen(_mouseStart), _control.PointToScreen(_mouseRecent), _control.BackColor);
            }

            protected override bool OnDeactive(object sender, Point ptMouse)
            {
                if (Type == CurveType.Marker || _mouseRecent != _mouseStart)
                    _control.AddCustomCurve(_pane, Type, _mouseStart, _mouseRecent);
                return true;
            }
        }
        #endregion

        #region Property dialogs
        private System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// The control's resources (the packaged control's locale strings), handed to the property
        /// dialogs that DialogOpener opens.
        /// </summary>
        public System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ( _resourceManager == null )
                    _resourceManager = new System.Resources.ResourceManager( "ZedGraph.ZedGraph.ZedGraphLocale",
                        typeof( ZedGraphCore::ZedGraph.ZedGraphControl ).Assembly );
                return _resourceManager;
            }
        }

        /// <summary>
        /// The resources handed to the value-region dialog: the same as <see cref="ResourceManager"/>.
        /// </summary>
        public System.Resources.ResourceManager SymbolResource
        {
            get { return ResourceManager; }
        }

        /// <summary>
        /// Opens the pane's coordinate settings: an axis page for the X and the Y axis. OK writes
        /// them to the axes and redraws; an entry an axis page refuses opens the dialog again.
        /// </summary>
        public void SetCoord( GraphPane pane )
        {
            ZedGraph.Dialog.AxisProperty xAxis = new ZedGraph.Dialog.AxisProperty { Text = "X 轴" };
            ZedGraph.Dialog.AxisProperty yAxis = new ZedGraph.Dialog.AxisProperty { Text = "Y 轴" };
            xAxis.Axis = pane.XAxis;
            yAxis.Axis = pane.YAxis;
            using ( ZedGraph.Dialog.PropertySetDlg dlg = new ZedGraph.Dialog.PropertySetDlg( ResourceManager, null, "坐标设置", xAxis, yAxis ) )
            {
                while ( dlg.ShowDialog( this ) == DialogResult.OK )
                {
                    if ( xAxis.UpdateAxis( pane.XAxis ) && yAxis.UpdateAxis( pane.YAxis ) )
                    {
                        AxisChange();
                        Invalidate();
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
