/*
 * Tests the interactive tools of a ZedGraph control by feeding it synthetic mouse gestures and
 * checking the pane afterwards. ToolControl builds a 400×300 control with one curve and both axes
 * fixed to 0..10. It sends left-button events straight to the control's
 * OnMouseDown/OnMouseMove/OnMouseUp handlers. Pix converts scale values to pixels, so every
 * gesture is written in data units. Each test sets Tool (or MouseTool), performs clicks, drags or
 * double clicks, and asserts on the scales, GraphObjList, Selection, curves or region network.
 * Redraw is called after scales or objects change, so Pix and the tools' hit tests use the current
 * layout.
 */
using System;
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
        /// <summary>
        /// Builds the shared fixture: curve "c" through (0,0), (5,10), (10,5), then a window handle
        /// from CreateControl so DrawToBitmap can paint, then one Redraw so the pane rectangles
        /// exist before any Pix call.
        /// </summary>
        public ToolControl()
        {
            // The 400-pixel width is why the gap test's x = 200 falls in the horizontal middle of
            // the control.
            Size = new Size( 400, 300 );
            GraphPane.AddCurve( "c", new PointPairList( new double[] { 0, 5, 10 }, new double[] { 0, 10, 5 } ), Color.Blue );
            // Fixing both ranges to 0..10 is what every tolerance in the tests is measured
            // against.
            GraphPane.XAxis.Scale.Min = 0; GraphPane.XAxis.Scale.Max = 10;
            GraphPane.YAxis.Scale.Min = 0; GraphPane.YAxis.Scale.Max = 10;
            CreateControl();
            Redraw();
        }

        /// <summary>
        /// AxisChange recomputes the scales, and painting into a throwaway bitmap runs the full
        /// draw path. That fills in layout and cached bounds, such as _tmpFontBound, that the tools
        /// and assertions read.
        /// </summary>
        public void Redraw()
        {
            AxisChange();
            using ( Bitmap b = new Bitmap( Width, Height ) )
                DrawToBitmap( b, new Rectangle( 0, 0, Width, Height ) );
        }

        /// <summary>
        /// Maps scale values to client pixels through the pane's current layout, rounding to the
        /// nearest pixel. With both axes at 0..10, Pix(5,5) lands in the middle of the chart
        /// rectangle. The rounding is why the scale assertions allow about ±0.2 units.
        /// </summary>
        public Point Pix( double x, double y )
        {
            PointF p = GraphPane.GeneralTransform( x, y, CoordType.AxisXYScale );
            return Point.Round( p );
        }

        /// <summary>
        /// Each helper calls the protected handler directly, bypassing the message queue. All
        /// events use the left button, and Move always reports zero clicks.
        /// </summary>
        public void Down( Point p, int clicks = 1 ) { OnMouseDown( new MouseEventArgs( MouseButtons.Left, clicks, p.X, p.Y, 0 ) ); }
        public void Move( Point p ) { OnMouseMove( new MouseEventArgs( MouseButtons.Left, 0, p.X, p.Y, 0 ) ); }
        public void Up( Point p, int clicks = 1 ) { OnMouseUp( new MouseEventArgs( MouseButtons.Left, clicks, p.X, p.Y, 0 ) ); }

        /// <summary>
        /// A press and release at one point with no move in between; the draw tests rely on this
        /// adding no object.
        /// </summary>
        public void Click( Point p ) { Down( p ); Up( p ); }

        /// <summary>What the system sends for a double click.</summary>
        public void DoubleClick( Point p ) { Down( p ); Up( p ); Down( p, 2 ); Up( p, 2 ); }

        /// <summary>
        /// Sends one intermediate move at the integer midpoint before the final move. For example,
        /// from (100,50) to (201,150) the middle move is (150,100). The clicks count goes to both
        /// press and release, so a drag can begin as the second press of a double click.
        /// </summary>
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
            // The drag box in scale units is (2,8) to (6,4). After the drag, X should span 2..6
            // and Y 4..8. ZoomOut then returns X to its earlier maximum of 10.
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = new ZoomTool( c );
                c.Drag( c.Pix( 2, 8 ), c.Pix( 6, 4 ) );
                Scale x = c.GraphPane.XAxis.Scale, y = c.GraphPane.YAxis.Scale;
                Assert.InRange( x.Min, 1.8, 2.2 ); Assert.InRange( x.Max, 5.8, 6.2 );
                Assert.InRange( y.Min, 3.8, 4.2 ); Assert.InRange( y.Max, 7.8, 8.2 );
                c.ZoomOut( c.GraphPane );
                Assert.Equal( 10, c.GraphPane.XAxis.Scale.Max, 3 );
                // With vertical zoom off the drag narrows X alone.
                c.IsEnableVZoom = false;
                // With IsEnableVZoom off, this second drag narrows X to about 2..6 while the Y
                // maximum stays at 10.
                c.Drag( c.Pix( 2, 8 ), c.Pix( 6, 4 ) );
                Assert.InRange( c.GraphPane.XAxis.Scale.Max, 5.8, 6.2 );
                Assert.Equal( 10, c.GraphPane.YAxis.Scale.Max, 3 );
            }
        }

        /// <summary>
        /// A panel drag moves the content with the mouse, so the scale shifts the opposite way.
        /// Dragging from (5,5) to (3,4) moves the view 2 units right and 1 unit up, giving X min 0
        /// → 2 and Y max 10 → 11. The cursor is expected to be the hand afterwards.
        /// </summary>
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
    
        [Fact]
        public void SelectToolPicksObjectsByClickAndByBox()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // With a negative height the box reaches down from y = 9 to y = 7 and covers x
                // 1..3, so the click at (2,8) lands inside it. The text at (7,8) lies outside it.
                BoxObj box = new BoxObj( 1, 9, 2, -2 );
                TextObj text = new TextObj( "t", 7, 8 );
                c.GraphPane.GraphObjList.Add( box );
                c.GraphPane.GraphObjList.Add( text );
                c.Redraw();
                c.Tool = new SelectTool( c );

                c.Click( c.Pix( 2, 8 ) );
                Assert.Equal( new GraphObj[] { box }, c.Selection.GraphObjs );
                Assert.True( box.IsSelected );

                // The box (0.5,9.5)–(9,6) encloses both objects, so the already selected box stays
                // selected and the text joins it.
                c.Drag( c.Pix( 0.5, 9.5 ), c.Pix( 9, 6 ) );
                Assert.Equal( 2, c.Selection.GraphObjs.Count );
                Assert.True( text.IsSelected );

                // a box over empty space selects none, and deselects what was selected
                c.Drag( c.Pix( 4, 4 ), c.Pix( 6, 2 ) );
                Assert.Empty( c.Selection.GraphObjs );
                Assert.False( box.IsSelected );

                // so does a click on empty space
                c.Click( c.Pix( 2, 8 ) );
                // The click at (2,8) first reselects the box, then the click at (8,2) on empty
                // space must clear it again.
                c.Click( c.Pix( 8, 2 ) );
                Assert.Empty( c.Selection.GraphObjs );
                Assert.False( box.IsSelected );
            }
        }

        [Fact]
        public void APressOverNoPaneGoesToNoTool()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // Adds a second pane to the master pane, and Redraw lays both out.
                c.AddGraphPane( false );
                c.Redraw();
                // a zoom drag begun in the gap between the panes zooms neither
                c.Tool = new ZoomTool( c );
                GraphPane top = c.MasterPane.PaneList[0];
                // Takes the point halfway between the bottom of the first pane and the top of the
                // second, at x = 200. The drag starts there and ends inside the first pane, whose
                // X maximum must stay 10.
                Point gap = new Point( 200, (int)( top.Rect.Bottom + c.MasterPane.PaneList[1].Rect.Top ) / 2 );
                c.Drag( gap, c.Pix( 6, 4 ) );
                Assert.Equal( 10, top.XAxis.Scale.Max, 3 );
            }
        }

        [Fact]
        public void SelectToolPicksTheClosedRegionUnderThePress()
        {
            using ( ToolControl c = new ToolControl() )
            {
                GraphRegion region = BuildSplitNetwork( c );
                c.Tool = new SelectTool( c );
                // Builds the network and presses at (8,8), which lies above the diagonal from
                // (0,10) to (10,0) because x + y = 16 > 10. The picked region must contain (6,9),
                // where 6 + 9 = 15. It must not contain (2,2), where 2 + 2 = 4. The selection
                // lasts only while the button is down, so the release clears IsSelected.
                c.Down( c.Pix( 8, 8 ) );
                ClosedRegion picked = region.SelectedRegion;
                Assert.True( picked.IsSelected );
                Assert.True( picked.PointInRegion( region, c.GraphPane, 1, c.Pix( 6, 9 ) ) );
                Assert.False( picked.PointInRegion( region, c.GraphPane, 1, c.Pix( 2, 2 ) ) );
                c.Up( c.Pix( 8, 8 ) );
                Assert.False( picked.IsSelected );
            }
        }

        /// <summary>
        /// Draws a region network with the graph tool: the first click makes the frame on the axes,
        /// then (with the frame inside the view) two corners joined by a diagonal split it in two.
        /// </summary>
        private static GraphRegion BuildSplitNetwork( ToolControl c )
        {
            // The first click anywhere in the pane makes a four-vertex frame network, which
            // becomes the pane's first curve. After the range is widened to -1..11, Redraw must
            // run so that Pix places the frame corners at 0 and 10 correctly. The chord then
            // starts with a click on one corner and ends with a double click on the opposite
            // corner.
            c.Tool = new DrawGraphTool( c );
            c.Click( c.Pix( 5, 5 ) );
            GraphRegion region = c.GraphPane.GetLineRegion();
            Assert.Equal( 4, region.List.Count );
            Assert.Same( region, c.GraphPane.CurveList[0] );
            c.GraphPane.XAxis.Scale.Min = c.GraphPane.YAxis.Scale.Min = -1;
            c.GraphPane.XAxis.Scale.Max = c.GraphPane.YAxis.Scale.Max = 11;
            c.Redraw();
            c.Click( c.Pix( 0, 10 ) );
            c.DoubleClick( c.Pix( 10, 0 ) );
            return region;
        }

        [Fact]
        public void DrawGraphToolBuildsAndSplitsARegionNetwork()
        {
            using ( ToolControl c = new ToolControl() )
            {
                GraphRegion region = BuildSplitNetwork( c );
                Assert.True( region.IsEditing );
                // After the split, the (0,10) corner has its two frame edges plus the diagonal.
                // The test reads Edges[2] as the diagonal, whose far end, the (10,0) corner, must
                // also have 3 edges: 3 + 2 = 5.
                Vertex corner = region.GetVertex( c.GraphPane, c.Pix( 0, 10 ) );
                Assert.Equal( 3, corner.Edges.Count );
                Assert.Equal( 5, corner.Edges[2].GetOtherVertex( corner ).Edges.Count + 2 );

                // joining the same corners again removes the diagonal and merges the two regions
                c.Click( c.Pix( 0, 10 ) );
                c.DoubleClick( c.Pix( 10, 0 ) );
                // Redrawing the same chord takes the diagonal away, leaving the corner with its
                // two frame edges. A press at (8,8) must then select one region that also contains
                // (2,2) and is bounded by the four frame edges.
                Assert.Equal( 2, corner.Edges.Count );
                c.Tool = new SelectTool( c );
                c.Down( c.Pix( 8, 8 ) );
                Assert.True( region.SelectedRegion.PointInRegion( region, c.GraphPane, 1, c.Pix( 2, 2 ) ) );
                Assert.Equal( 4, region.SelectedRegion.EdgeList.Count );
            }
        }

        [Fact]
        public void DragPointToolMovesInsertsAndDeletesPoints()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // Curve "d" runs through (1,1), (3,5), (5,1) and (7,5). The first click at (3,5)
                // only puts it into editing, and the following drag moves point 1 to about (4,6).
                LineItem curve = c.GraphPane.AddCurve( "d", new double[] { 1, 3, 5, 7 }, new double[] { 1, 5, 1, 5 }, Color.Red );
                c.Redraw();
                c.Tool = new DragPointTool( c );

                // the first press picks the curve, the next drags its point
                c.Click( c.Pix( 3, 5 ) );
                Assert.True( curve.IsEditing );
                c.Drag( c.Pix( 3, 5 ), c.Pix( 4, 6 ) );
                Assert.InRange( curve.Points[1].X, 3.8, 4.2 );
                Assert.InRange( curve.Points[1].Y, 5.8, 6.2 );

                // a double click beside a segment inserts a point there
                c.DoubleClick( c.Pix( 6, 3 ) );
                // (6,3) is the midpoint of the segment from (5,1) to (7,5), so the new point goes
                // in at index 3. The points are then (1,1), (4,6), (5,1), (6,3), (7,5).
                Assert.Equal( 5, curve.Points.Count );
                Assert.InRange( curve.Points[3].X, 5.8, 6.2 );

                // a double click on a point deletes it; under three points the curve goes
                c.DoubleClick( c.Pix( 1, 1 ) );
                // the double click ends the action: a move after it drags no point
                c.Move( c.Pix( 5, 3 ) );
                // Deleting (1,1) leaves 4 points with (4,6) first. The stray move must not have
                // dragged anything. The next two double clicks delete (4,6) and then (6,3),
                // leaving 2 points, so the curve is removed from CurveList.
                Assert.Equal( 4, curve.Points.Count );
                Assert.InRange( curve.Points[0].X, 3.8, 4.2 );
                c.DoubleClick( c.Pix( 4, 6 ) );
                c.DoubleClick( c.Pix( 6, 3 ) );
                Assert.DoesNotContain( curve, c.GraphPane.CurveList );
            }
        }
    
        /// <summary>
        /// Each row pairs a tool factory with the object type it should create. A factory is used
        /// so the test can make a fresh tool bound to the control it is given.
        /// </summary>
        public static TheoryData<Func<ZedGraphControl, GraphTool>, Type> DrawTools = new TheoryData<Func<ZedGraphControl, GraphTool>, Type>
        {
            { c => new DrawBoxTool( c ), typeof( BoxObj ) },
            { c => new DrawEllipseTool( c ), typeof( EllipseObj ) },
            { c => new DrawLineTool( c ), typeof( LineObj ) },
            { c => new DrawArrowTool( c ), typeof( ArrowObj ) },
            { c => new DrawTextTool( c ), typeof( TextObj ) },
        };

        [Theory]
        [MemberData( nameof( DrawTools ) )]
        public void DrawToolAddsItsObjectWhereDragged( Func<ZedGraphControl, GraphTool> make, Type type )
        {
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = make( c );
                // Dragging from (2,8) to (6,4) should place the object at (2,8) with width 4 and
                // height -4, the height being negative because Y decreases along the drag. The new
                // object must also be the only selection.
                c.Drag( c.Pix( 2, 8 ), c.Pix( 6, 4 ) );
                GraphObj obj = Assert.Single( c.GraphPane.GraphObjList );
                Assert.IsType( type, obj );
                Assert.InRange( obj.Location.X, 1.9, 2.1 );
                Assert.InRange( obj.Location.Y, 7.9, 8.1 );
                Assert.True( obj.IsSelected );
                Assert.Same( obj, Assert.Single( c.Selection.GraphObjs ) );
                if ( !( obj is TextObj ) )
                {
                    Assert.InRange( obj.Location.Width, 3.9, 4.1 );
                    Assert.InRange( obj.Location.Height, -4.1, -3.9 );
                    // the end grip of the selected object resizes it
                    c.Redraw();
                    // The drag starts on the end grip at (6,4) and goes to (8,2). The origin stays
                    // at (2,8) while width and height grow to 6 and -6, and no second object is
                    // added.
                    c.Drag( c.Pix( 6, 4 ), c.Pix( 8, 2 ) );
                    Assert.Single( c.GraphPane.GraphObjList );
                    Assert.InRange( obj.Location.Width, 5.9, 6.1 );
                    Assert.InRange( obj.Location.Height, -6.1, -5.9 );
                }
                // a click with no drag adds nothing
                c.Tool = make( c );
                // A fresh tool gets only a click at (9,1), which must leave the list at one
                // object.
                c.Click( c.Pix( 9, 1 ) );
                Assert.Single( c.GraphPane.GraphObjList );
            }
        }

        [Fact]
        public void DrawPolyToolAddsAVertexPerClickUntilADoubleClick()
        {
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = new DrawPolyTool( c );
                // The drag presses at (2,8) and releases at (6,4). The move and release at (8,8)
                // carry the figure on, and the double click at (8,8) finishes it. The result is
                // three points, the last at x = 8.
                c.Drag( c.Pix( 2, 8 ), c.Pix( 6, 4 ) );
                c.Move( c.Pix( 8, 8 ) );
                c.Up( c.Pix( 8, 8 ) );
                c.DoubleClick( c.Pix( 8, 8 ) );
                PolyObj poly = Assert.IsType<PolyObj>( Assert.Single( c.GraphPane.GraphObjList ) );
                Assert.Equal( 3, poly.Points.Length );
                Assert.InRange( poly.Points[2].X, 7.9, 8.1 );

                // a new figure with under three points is dropped at the double click
                c.Tool = new DrawPolyTool( c );
                // This figure only reaches (1,1) and (3,3) before the double click, so it is
                // discarded and the list still holds only the first polygon.
                c.Drag( c.Pix( 1, 1 ), c.Pix( 3, 3 ) );
                c.DoubleClick( c.Pix( 3, 3 ) );
                Assert.Single( c.GraphPane.GraphObjList );
            }
        }

        [Fact]
        public void DrawGraphObjToolSwitchesToTheToolOfTheObjectPressedAndMovesIt()
        {
            using ( ToolControl c = new ToolControl() )
            {
                LineObj line = new LineObj( 1, 1, 4, 4 );
                c.GraphPane.GraphObjList.Add( line );
                c.Redraw();
                c.Tool = new DrawGraphObjTool( c );
                // The press at (2,2) lies on the line from (1,1) to (4,4), so the tool hands over
                // to a DrawLineTool. The drag offset of (+1,+3) then moves the line to (2,4) while
                // its width stays 3.
                c.Drag( c.Pix( 2, 2 ), c.Pix( 3, 5 ) );
                Assert.IsType<DrawLineTool>( c.Tool );
                Assert.True( line.IsSelected );
                Assert.InRange( line.Location.X, 1.9, 2.1 );
                Assert.InRange( line.Location.Y, 3.9, 4.1 );
                Assert.Equal( 3, line.Location.Width, 6 );
                // a press on empty space deselects it
                c.Click( c.Pix( 8, 8 ) );
                Assert.False( line.IsSelected );
            }
        }

        [Fact]
        public void SelectionToolAddsTheObjectsInTheDraggedBox()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // The inside box covers x 1..2 and y 8..9, within the dragged area x 0.5..4 and y
                // 6..9.5. The outside box covers x 7..8 and y 2..3, outside that area. Selecting
                // must not add to or remove from GraphObjList, which keeps both boxes.
                BoxObj inside = new BoxObj( 1, 9, 1, -1 ), outside = new BoxObj( 7, 3, 1, -1 );
                c.GraphPane.GraphObjList.Add( inside );
                c.GraphPane.GraphObjList.Add( outside );
                c.Redraw();
                c.Tool = new SelectionTool( c );
                c.Drag( c.Pix( 0.5, 9.5 ), c.Pix( 4, 6 ) );
                Assert.Same( inside, Assert.Single( c.Selection.GraphObjs ) );
                Assert.False( outside.IsSelected );
                Assert.Equal( 2, c.GraphPane.GraphObjList.Count );
            }
        }

        [Fact]
        public void LegendListsToolMovesTheLegendPanel()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // The legend panel rectangle is in plain pixels, so this gesture uses raw points
                // rather than Pix. The press at (120,80) falls inside (100,60,80,50). The
                // (+30,-10) drag should give the tool the legend panel and move the rectangle to
                // (130,50) at unchanged size.
                LegendListsObj legends = new LegendListsObj( new RectangleF( 100, 60, 80, 50 ) );
                c.GraphPane.LegendObjects = legends;
                c.Tool = new DrawGraphObjTool( c );
                c.Drag( new Point( 120, 80 ), new Point( 150, 70 ) );
                Assert.IsType<DrawLegendListsTool>( c.Tool );
                Assert.Equal( new RectangleF( 130, 50, 80, 50 ), legends.Rect );
            }
        }

        [Fact]
        public void DrawRegionToolAddsAClosedRegion()
        {
            using ( ToolControl c = new ToolControl() )
            {
                c.Tool = new DrawRegionTool( c );
                // Corners are added by one click each at (2,2), (8,2) and (8,8); the double click
                // at (2,8) adds the last corner and closes the region. The finished region is a
                // closed four-point LineItem with a legend, whose label refers back to it, and it
                // is no longer in editing.
                c.Click( c.Pix( 2, 2 ) );
                foreach ( Point p in new[] { c.Pix( 8, 2 ), c.Pix( 8, 8 ) } )
                {
                    c.Move( p );
                    c.Click( p );
                }
                c.Move( c.Pix( 2, 8 ) );
                c.DoubleClick( c.Pix( 2, 8 ) );
                LineItem region = Assert.IsType<LineItem>( c.GraphPane.CurveList[0] );
                Assert.Equal( 4, region.Points.Count );
                Assert.InRange( region.Points[3].Y, 7.9, 8.1 );
                Assert.Equal( StepType.Closed, region.Line.StepType );
                Assert.Same( region, region.Line.Label.ValueRegion );
                Assert.NotNull( region.Legend );
                Assert.False( region.IsEditing );
                // drawn closed: filled out past the edge from the last corner back to the first, not down to the axis
                c.Redraw();
                Bitmap image = c.GraphPane.GetImage();
                // (1.5,5) lies half a unit outside the closing edge at x = 2 and must show the
                // green-dominant fill. (5,0.5) lies between the bottom edge at y = 2 and the X
                // axis and must stay white. The failure message prints the sampled colour.
                Point inside = c.Pix( 1.5, 5 ), below = c.Pix( 5, 0.5 );
                Color fill = image.GetPixel( inside.X, inside.Y );
                Assert.True( fill.G > fill.R + 40, fill.ToString() );
                Assert.Equal( Color.White.ToArgb(), image.GetPixel( below.X, below.Y ).ToArgb() );
            }
        }

        [Fact]
        public void MoveLegendLabelToolMovesTheLabel()
        {
            using ( ToolControl c = new ToolControl() )
            {
                LineItem line = c.GraphPane.AddCurve( "d", new double[] { 1, 2 }, new double[] { 1, 2 }, Color.Red );
                // FontLocation is in scale units. After Redraw the cached label bound must start
                // at Pix(2,8) and have a positive width, which is what the move tool hits.
                line.FontLocation = new PointD( 2, 8 );
                c.Redraw();
                Assert.Equal( c.Pix( 2, 8 ), Point.Round( line._tmpFontBound.Location ) );
                Assert.True( line._tmpFontBound.Width > 0 );
                // This tool is set through MouseTool, not Tool. Dragging by (+3,-2) should move
                // FontLocation to (5,6), and the next Redraw moves the cached bound with it.
                c.MouseTool = new MoveLegendLabelTool( line );
                c.Drag( c.Pix( 2, 8 ), c.Pix( 5, 6 ) );
                Assert.InRange( line.FontLocation.X, 4.9, 5.1 );
                Assert.InRange( line.FontLocation.Y, 5.9, 6.1 );
                c.Redraw();
                Assert.Equal( c.Pix( 5, 6 ), Point.Round( line._tmpFontBound.Location ) );
            }
        }
    
        [Fact]
        public void ARegionNetworkAndALegendPanelSurviveABinarySave()
        {
            using ( ToolControl c = new ToolControl() )
            {
                GraphRegion region = BuildSplitNetwork( c );
                region.SmoothTension = 0.3f;
                c.GraphPane.GraphObjList.Add( new LegendListsObj( new RectangleF( 1, 2, 30, 40 ) ) { LegendWidth = 22, RowPadding = 3 } );
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // Round-trips the whole pane through an in-memory BinaryFormatter stream. The
                // stream position is rewound to 0 before deserializing.
                f.Serialize( ms, c.GraphPane );
                ms.Position = 0;
                GraphPane copy = (GraphPane)f.Deserialize( ms );
                GraphRegion r2 = copy.GetLineRegion();
                Assert.Equal( 4, r2.List.Count );
                Assert.Equal( 0.3f, r2.SmoothTension );
                // List[1] has 3 edges, so it is one of the diagonal's corners. Following an edge
                // to its other vertex and back must return the same copied vertex object, so the
                // copied edges point to the copied vertices.
                Assert.Equal( 3, r2.List[1].Edges.Count );
                Assert.Same( r2.List[1], r2.List[1].Edges[0].GetOtherVertex( r2.List[1].Edges[0].GetOtherVertex( r2.List[1] ) ) );
                LegendListsObj l2 = Assert.IsType<LegendListsObj>( copy.GraphObjList[0] );
                Assert.Equal( new RectangleF( 1, 2, 30, 40 ), l2.Rect );
                Assert.Equal( 22, l2.LegendWidth );
                Assert.Equal( 3, l2.RowPadding );
            }
        }

        [Fact]
        public void DragPointToolInsertsBesideAnInnerSegment()
        {
            using ( ToolControl c = new ToolControl() )
            {
                // The curve traces (1,1), (5,1), (5,5), (1,5). The click at (5,5) starts editing
                // it. The double click at (3,0.8) is 0.2 below the first segment, so the new point
                // goes in at index 1 with x ≈ 3.
                LineItem curve = c.GraphPane.AddCurve( "d", new double[] { 1, 5, 5, 1 }, new double[] { 1, 1, 5, 5 }, Color.Red );
                c.Redraw();
                c.Tool = new DragPointTool( c );
                c.Click( c.Pix( 5, 5 ) );
                c.DoubleClick( c.Pix( 3, 0.8 ) );
                Assert.Equal( 5, curve.Points.Count );
                Assert.InRange( curve.Points[1].X, 2.8, 3.2 );
            }
        }

        [Fact]
        public void ARegionNetworkFindsACornerAroundItAndDrawsWhenZoomedFarIn()
        {
            using ( ToolControl c = new ToolControl() )
            {
                GraphRegion region = BuildSplitNetwork( c );
                // Offsets the probe diagonally from the (0,10) corner by d pixels on each axis,
                // and GetVertex must still find that corner.
                float d = 3 * c.GraphPane.CalcScaleFactor();  // within half the corner symbol (size 7)
                PointF corner = c.GraphPane.GeneralTransform( 0, 10, CoordType.AxisXYScale );
                Assert.NotNull( region.GetVertex( c.GraphPane, new PointF( corner.X + d, corner.Y + d ) ) );
                c.GraphPane.XAxis.Scale.Min = 4.99999;  // every corner maps beyond a million pixels
                c.GraphPane.XAxis.Scale.Max = 5.00001;
                // With X spanning only 0.00002 around 5, rendering must complete without throwing;
                // the image is disposed at once.
                c.GraphPane.GetImage().Dispose();
            }
        }
    }
}
