using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="GraphObj"/> that the packaged class lacks.
    /// </summary>
    public static class GraphObjMembers
    {
        private sealed class State
        {
            public bool IsSelected;
        }

        private static readonly ConditionalWeakTable<GraphObj, State> _states =
            new ConditionalWeakTable<GraphObj, State>();

        /// <summary>Half the size, in pixels, of the grips at an object's corners and ends.</summary>
        private const float GripSize = 5f;

        private static bool Near( PointF pt, PointF grip, float tol )
        {
            return System.Math.Abs( pt.X - grip.X ) <= tol && System.Math.Abs( pt.Y - grip.Y ) <= tol;
        }

        private static RectangleF Normalize( RectangleF r )
        {
            return RectangleF.FromLTRB( System.Math.Min( r.Left, r.Right ), System.Math.Min( r.Top, r.Bottom ),
                System.Math.Max( r.Left, r.Right ), System.Math.Max( r.Top, r.Bottom ) );
        }

        private static PointF[] PolyPixels( PolyObj poly, PaneBase pane )
        {
            PointF[] pix = new PointF[poly.Points.Length];
            for ( int i = 0; i < pix.Length; i++ )
                pix[i] = Location.Transform( pane, poly.Location.X + poly.Points[i].X,
                    poly.Location.Y + poly.Points[i].Y, poly.Location.CoordinateFrame );
            return pix;
        }

        extension( GraphObj obj )
        {
            /// <summary>Whether the object is selected (on a pane's <see cref="Selection"/>).</summary>
            public bool IsSelected
            {
                get { return _states.GetOrCreateValue( obj ).IsSelected; }
                set { _states.GetOrCreateValue( obj ).IsSelected = value; }
            }

            /// <summary>
            /// What a mouse press at <paramref name="pt"/> (pixels) does to the object: a grip of its
            /// box (in <see cref="ActionType"/> order, left top to right bottom), an end of a line, a
            /// vertex of a polygon (its index kept in _tmpIndex), the body, or nothing.
            /// </summary>
            public ActionType HitTest( PointF pt, PaneBase pane, Graphics g, float scaleFactor )
            {
                if ( obj is LegendListsObj legends )
                    return legends.HitTest( pt, pane, g, scaleFactor );
                float tol = GripSize * scaleFactor;
                if ( obj is PolyObj poly )
                {
                    PointF[] pix = PolyPixels( poly, pane );
                    for ( int i = 0; i < pix.Length; i++ )
                    {
                        if ( Near( pt, pix[i], tol ) )
                        {
                            poly._tmpIndex = i;
                            return ActionType.ModifyLeftTop;
                        }
                    }
                    if ( pix.Length < 2 )
                        return ActionType.None;
                    using ( GraphicsPath path = new GraphicsPath() )
                    using ( Pen pen = new Pen( Color.Black, 2 * tol ) )
                    {
                        path.AddLines( pix );
                        bool hit = poly.IsClosedFigure ? path.IsVisible( pt ) : path.IsOutlineVisible( pt, pen );
                        return hit ? ActionType.Body : ActionType.None;
                    }
                }
                PointF p1 = obj.Location.TransformTopLeft( pane );
                PointF p2 = obj.Location.TransformBottomRight( pane );
                if ( obj is LineObj )
                {
                    if ( Near( pt, p1, tol ) )
                        return ActionType.ModifyLeftTop;
                    if ( Near( pt, p2, tol ) )
                        return ActionType.ModifyRightBottom;
                }
                else if ( obj is BoxObj )
                {
                    float mx = ( p1.X + p2.X ) / 2, my = ( p1.Y + p2.Y ) / 2;
                    PointF[] grips = { p1, new PointF( mx, p1.Y ), new PointF( p2.X, p1.Y ),
                        new PointF( p1.X, my ), new PointF( p2.X, my ),
                        new PointF( p1.X, p2.Y ), new PointF( mx, p2.Y ), p2 };
                    for ( int i = 0; i < grips.Length; i++ )
                        if ( Near( pt, grips[i], tol ) )
                            return (ActionType)i;
                }
                return obj.PointInBox( pt, pane, g, scaleFactor ) ? ActionType.Body : ActionType.None;
            }

            /// <summary>
            /// True if the object's box (in pixels) overlaps <paramref name="rect"/>.
            /// </summary>
            public bool BoxInRect( RectangleF rect, PaneBase pane, Graphics g, float scaleFactor )
            {
                if ( obj is LegendListsObj legends )
                    return legends.BoxInRect( rect, pane, g, scaleFactor );
                RectangleF box = obj is PolyObj poly && poly.Points.Length > 0
                    ? BoundsOf( PolyPixels( poly, pane ) )
                    : Normalize( obj.Location.TransformRect( pane ) );
                box.Inflate( 1, 1 );
                return box.IntersectsWith( Normalize( rect ) );
            }
        }

        private static RectangleF BoundsOf( PointF[] pix )
        {
            using ( GraphicsPath path = new GraphicsPath() )
            {
                path.AddLines( pix );
                return path.GetBounds();
            }
        }

        extension( GraphObjList list )
        {
            /// <summary>
            /// The first object hit at <paramref name="pt"/> (its index in <paramref name="index"/>)
            /// and what the press does to it; <see cref="ActionType.None"/> if none is hit.
            /// </summary>
            public ActionType HitTestPoint( Point pt, GraphPane pane, Graphics g, float scaleFactor, out int index )
            {
                for ( index = 0; index < list.Count; index++ )
                {
                    ActionType action = list[index].HitTest( pt, pane, g, scaleFactor );
                    if ( action != ActionType.None )
                        return action;
                }
                index = -1;
                return ActionType.None;
            }
        }
    }
}
