using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using ZedGraph.Tools;

namespace ToolTests
{
    /// <summary>A control with one pane and a curve, driven by mouse events as a user would.</summary>
    public class ToolControl : ZedGraphControl
    {
        public ToolControl()
        {
            Size = new Size( 400, 300 );
            GraphPane.AddCurve( "c", new PointPairList( new double[] { 0, 5, 10 }, new double[] { 0, 10, 5 } ), Color.Blue );
            GraphPane.XAxis.Scale.Min = 0; GraphPane.XAxis.Scale.Max = 10;
            GraphPane.YAxis.Scale.Min = 0; GraphPane.YAxis.Scale.Max = 10;
            CreateControl();
            Redraw();
        }

        public void Redraw()
        {
            AxisChange();
            using ( Bitmap b = new Bitmap( Width, Height ) )
                DrawToBitmap( b, new Rectangle( 0, 0, Width, Height ) );
        }

        public Point Pix( double x, double y )
        {
            PointF p = GraphPane.GeneralTransform( x, y, CoordType.AxisXYScale );
            return Point.Round( p );
        }

        public void Down( Point p, int clicks = 1 ) { OnMouseDown( new MouseEventArgs( MouseButtons.Left, clicks, p.X, p.Y, 0 ) ); }
        public void Move( Point p ) { OnMouseMove( new MouseEventArgs( MouseButtons.Left, 0, p.X, p.Y, 0 ) ); }
        public void Up( Point p, int clicks = 1 ) { OnMouseUp( new MouseEventArgs( MouseButtons.Left, clicks, p.X, p.Y, 0 ) ); }

        public void Drag( Point from, Point to, int clicks = 1 )
        {
            Down( from, clicks );
            Move( new Point( ( from.X + to.X ) / 2, ( from.Y + to.Y ) / 2 ) );
            Move( to );
            Up( to, clicks );
        }
    }

    public class ToolsTests
    {
        [Fact]
        public void ZoomToolNarrowsTheScaleToTheDraggedBox()
        {
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = new ZoomTool( c );
                c.Drag( c.Pix( 2, 8 ), c.Pix( 6, 4 ) );
                Scale x = c.GraphPane.XAxis.Scale, y = c.GraphPane.YAxis.Scale;
                Assert.InRange( x.Min, 1.8, 2.2 ); Assert.InRange( x.Max, 5.8, 6.2 );
                Assert.InRange( y.Min, 3.8, 4.2 ); Assert.InRange( y.Max, 7.8, 8.2 );
                c.ZoomOut( c.GraphPane );
                Assert.Equal( 10, c.GraphPane.XAxis.Scale.Max, 3 );
            }
        }

        [Fact]
        public void MovePanelToolShiftsTheScale()
        {
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = new MovePanelTool( c );
                c.Drag( c.Pix( 5, 5 ), c.Pix( 3, 4 ) );
                Assert.InRange( c.GraphPane.XAxis.Scale.Min, 1.8, 2.2 );
                Assert.InRange( c.GraphPane.YAxis.Scale.Max, 10.8, 11.2 );
                Assert.Equal( Cursors.Hand, c.Cursor );
            }
        }
    }
}
