using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="CurveItem"/> that the packaged 5.2.1 lacks.
    /// </summary>
    public static class CurveItemMembers
    {
        #region Tool box and properties window
        /// <summary>What kind of drawn curve a curve is: the control's line or marker, or an indicator.</summary>
        private sealed class CustomKind { public bool Line, Marker, Indicator; }

        private static readonly ConditionalWeakTable<CurveItem, CustomKind> _customKinds = new ConditionalWeakTable<CurveItem, CustomKind>();

        extension(CurveItem curve)
        {
            /// <summary>The curve was drawn by the user (a line, marker or indicator), not plotted from data.</summary>
            public bool IsCustom => curve.IsCustomLine || curve.IsCustomMarker || curve.IsCustomIndicator;

            /// <summary>A line drawn with the control's line mode.</summary>
            public bool IsCustomLine
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Line;
                set => _customKinds.GetOrCreateValue(curve).Line = value;
            }

            /// <summary>A marker placed with the control's marker mode; its Tag holds its label (a TextObj).</summary>
            public bool IsCustomMarker
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Marker;
                set => _customKinds.GetOrCreateValue(curve).Marker = value;
            }

            /// <summary>A curve drawn by an application's own tool page (the properties window's first page).</summary>
            public bool IsCustomIndicator
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Indicator;
                set => _customKinds.GetOrCreateValue(curve).Indicator = value;
            }
        }
        #endregion

        #region Mouse tools
        private sealed class EditState { public bool IsEditing; }

        private static readonly ConditionalWeakTable<CurveItem, EditState> _editStates = new ConditionalWeakTable<CurveItem, EditState>();

        extension( CurveItem curve )
        {
            /// <summary>The curve is being edited by a mouse tool (its points can be dragged).</summary>
            public bool IsEditing
            {
                get { return _editStates.TryGetValue( curve, out EditState s ) && s.IsEditing; }
                set { _editStates.GetOrCreateValue( curve ).IsEditing = value; }
            }

            /// <summary>
            /// Whether <paramref name="ptMouse"/> (pixels) lies on the curve's line; a
            /// <see cref="GraphRegion"/> answers for itself.
            /// </summary>
            public HitType HitTest( GraphPane pane, PointF ptMouse )
            {
                if ( curve is GraphRegion region )
                    return region.HitTest( pane, ptMouse );
                Pen pen;
                using ( GraphicsPath path = curve.MakePath( pane, out pen ) )
                {
                    if ( path == null )
                        return HitType.HitNothing;
                    using ( pen )
                    {
                        pen.Width = System.Math.Max( pen.Width, 2 * (float)GraphPane.Default.NearestTol );
                        return path.IsOutlineVisible( ptMouse, pen ) ? HitType.HitBorder : HitType.HitNothing;
                    }
                }
            }

            /// <summary>
            /// The curve's line as a path in pixels, with the pen it is drawn with; a
            /// <see cref="GraphRegion"/> makes its own.
            /// </summary>
            public GraphicsPath MakePath( GraphPane pane, out Pen pen )
            {
                if ( curve is GraphRegion region )
                    return region.MakePath( pane, out pen );
                pen = null;
                if ( curve.Points == null || curve.Points.Count == 0 )
                    return null;
                Scale xScale = curve.GetXAxis( pane ).Scale, yScale = curve.GetYAxis( pane ).Scale;
                GraphicsPath path = new GraphicsPath();
                PointF last = PointF.Empty;
                for ( int i = 0; i < curve.Points.Count; i++ )
                {
                    PointPair p = curve.Points[i];
                    if ( p.IsInvalid )
                        continue;
                    PointF pt = new PointF( xScale.Transform( curve.IsOverrideOrdinal, i, p.X ),
                        yScale.Transform( curve.IsOverrideOrdinal, i, p.Y ) );
                    path.AddLine( i == 0 ? pt : last, pt );
                    last = pt;
                }
                LineItem line = curve as LineItem;
                pen = line != null ? line.Line.GetPen( pane, pane.CalcScaleFactor() ) : new Pen( curve.Color );
                return path;
            }
        }
        #endregion
    }
}
