extern alias ZedGraphCore;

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
        #region zg-tools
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

        private GraphPane PaneAt( Point pt )
        {
            return MasterPane.FindPane( pt ) ?? GraphPane;
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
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
            else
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

        public new void PanScale( Axis axis, double startVal, double endVal )
        {
            base.PanScale( axis, startVal, endVal );
        }
        #endregion
    }
}
