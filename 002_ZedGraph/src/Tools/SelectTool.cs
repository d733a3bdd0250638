/*
 * Rubber-band selection tool for a ZedGraphControl. At drag start it highlights the closed line
 * region under the starting point, and while dragging DrawRubble redraws a dashed inverted frame
 * kept inside the chart area. On release HandleSelectionFinish chooses between box and click
 * selection, then the region highlight is cleared. A box selects the graph objects and curves
 * inside it; a click selects the first graph object hit, or else the nearest curve. Holding
 * exactly the control's SelectAppendModifierKeys adds to the selection instead of replacing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

namespace ZedGraph.Tools
{

	/// <summary>
	/// A mouse tool that selects graph objects, curves and closed regions
	/// by a click or by a dragged selection box.
	/// </summary>
	public class SelectTool : GraphTool
	{
		/// <summary>
		/// Region set fetched from the pane at drag start; OnDeactive uses it to clear the
		/// highlight that OnActive set.
		/// </summary>
		private GraphRegion _regions;

		/// <summary>
		/// Standard constructor that takes the parent control as a parameter.
		/// </summary>
		/// <param name="control">The parent <see cref="ZedGraphControl"/> that owns this tool.</param>
		public SelectTool( ZedGraphControl control ) : base( control )
		{
		}

		/// <summary>
		/// Handler for the start of a drag: selects the closed region under the starting mouse point.
		/// </summary>
		protected override bool OnActive()
		{
            // The previous SelectedRegion is unflagged before the new hit is flagged, so this step
            // leaves at most the newly hit region flagged. A miss stores null and nothing stays
            // highlighted.
            _regions = _pane.GetLineRegion();
            if (_regions != null)
            {
                ClosedRegion region = _regions.GetRegion(_regions, _pane, _pane.CalcScaleFactor(), _mouseStart);

                if (_regions.SelectedRegion != null)
                {
                    _regions.SelectedRegion.IsSelected = false;
                }
                if (region != null)
                {
                    region.IsSelected = true;
                }
                _regions.SelectedRegion = region;
                _control.Refresh();
            }
			return true;
		}

        /// <summary>
        /// Runs the selection first and then drops the region highlight, so the highlight shows
        /// only while the drag lasts.
        /// </summary>
        protected override bool OnDeactive(object sender, Point ptMouse)
        {
            HandleSelectionFinish(sender, ptMouse);
            if (_regions != null && _regions.SelectedRegion != null)
            {
                _regions.SelectedRegion.IsSelected = false;
            }
            _control.Refresh();
            return true;
        }

		protected override bool OnAction()
		{
			return true;
		}

		protected override void DrawRubble( Point ptMouse )
		{
			// DrawReversibleFrame inverts screen pixels, so drawing the previous frame again
			// erases it before the new one is drawn. The two calls must stay paired or stale
			// dashes remain on screen.
			Rectangle rect = _control.CalcScreenRect( _mouseStart, _mouseRecent );			
			
			// Draw the box from the starting point to the current mouse position
			ControlPaint.DrawReversibleFrame( rect, _control.BackColor, FrameStyle.Dashed );

			// The current mouse point is kept inside the chart rectangle, so the frame never
			// leaves the plot area.
			_mouseRecent = Point.Round( _control.BoundPointToRect( ptMouse , _pane.Chart.Rect ) );
			rect = _control.CalcScreenRect( _mouseStart, _mouseRecent );

			ControlPaint.DrawReversibleFrame( rect, _control.BackColor, FrameStyle.Dashed );
		}

		private void HandleSelectionFinish( object sender, Point ptMouse )
		{
			PointF pt2 = _control.BoundPointToRect( ptMouse, _pane.Chart.Rect );
			PointF pt = _control.BoundPointToRect( ptMouse, _pane.Rect );
			Point client = ((Control)sender).PointToScreen( Point.Round( pt ) );

			RectangleF rect = new RectangleF( _mouseStart,
				new Size( _mouseRecent.X - _mouseStart.X, _mouseRecent.Y - _mouseStart.Y ) );

			// Movement of more than 4 pixels in both X and Y counts as a box drag. Anything else
			// is treated as a click at the release point, including a drag of 50 pixels across and
			// 2 down.
			if ( Math.Abs( pt2.X - _mouseStart.X ) > 4 && Math.Abs( pt2.Y - _mouseStart.Y ) > 4 )
			{
				using ( Graphics g = _control.CreateGraphics() )
				{
					GraphObjList list = new GraphObjList();
					// Objects that BoxInRect accepts for the frame are selected first. The curve
					// selection below replaces them unless the append keys are held.
					foreach ( GraphObj box in _pane.GraphObjList )
						if ( box.BoxInRect( rect, _pane, g, 1.0F ) )
							list.Add( box );

					_control.Selection.Select( _control.MasterPane, list );

					PointF offset = ((Control)sender).PointToClient(
						new Point( Convert.ToInt32( _pane.Rect.X ), Convert.ToInt32( _pane.Rect.Y ) ) );

					double x1, x2, y1, y2;
					double[] y1_ary, y2_ary, y21_ary, y22_ary;

					// Both frame corners are converted back to scale values so the curve search
					// works in the same units as the data.
					_pane.ReverseTransform( _mouseStart, out x1, out x2, out y1_ary, out y21_ary );
					_pane.ReverseTransform( pt2, out y1, out y2, out y2_ary, out y22_ary );

					CurveList findCurve = new CurveList();//在选择框内的曲线

					double xmin = Math.Min( x1, y1 );//反射坐标下的矩形
					double xmax = Math.Max( x1, y1 );
					double ymax = 0;
					double ymin = 0;

					//Y1坐标轴和Y21坐标轴下的最大值和最小值
					for ( int i = 0; i < y1_ary.Length; i++ )
					{
						ymin = Math.Min( y1_ary[i], y2_ary[i] );
						ymax = Math.Max( y1_ary[i], y2_ary[i] );
					}

					//Y2坐标轴和Y22坐标轴下的最大值和最小值
					for ( int i = 0; i < y21_ary.Length; i++ )
					{
						ymin = Math.Min( ymin, y22_ary[i] );
						ymin = Math.Min( y21_ary[i], ymin );
						ymax = Math.Max( ymax, y22_ary[i] );
						ymax = Math.Max( y21_ary[i], ymax );
					}

					//反射坐标下的矩形
					double d1 = xmax - xmin;
					double d2 = ymin - ymax;
					RectangleF rect1 = new RectangleF( ( float )xmin, ( float )ymax, ( float )d1, ( float )d2 );

					//得到反射坐标下的点
					_pane.FindContainedObjects( rect1, g, out findCurve );

					// The modifier test is an exact equality, so holding an extra modifier key
					// replaces the selection rather than appending to it.
					if ( Control.ModifierKeys == _control.SelectAppendModifierKeys )
						_control.Selection.AddToSelection( _control.MasterPane, findCurve );
					else
						_control.Selection.Select( _control.MasterPane, findCurve );
				}
			}
			else
			{
				using ( Graphics g = _control.CreateGraphics() )
				{
					bool alreadySelected = false;

					// Check to see if the click point is within the focus object's hit area.
					foreach ( GraphObj box in _pane.GraphObjList )
					{
						// Graph objects are tested in list order and the first one containing the
						// click is selected.
						if ( box.PointInBox( pt, _pane, g, 1.0F ) )
						{
							alreadySelected = true;
							if ( Control.ModifierKeys == _control.SelectAppendModifierKeys )
								_control.Selection.AddToSelection( _control.MasterPane, box );
							else
								_control.Selection.Select( _control.MasterPane, box );
							break;
						}
					}

					// When no graph object was hit, the selection is cleared and the nearest pane
					// object is searched. Only a CurveItem with a point index of 0 or more is
					// selected; anything else leaves the selection empty.
					if ( !alreadySelected )
					{
						// Clear the selection and prepare for another one
						_control.Selection.ClearSelection( _control.MasterPane, true );

						// Now attempt to get a new selection
						GraphPane nearestPane;
						object nearestObj;
						int index;
						if ( _control.MasterPane.FindNearestPaneObject( pt, g,
							out nearestPane, out nearestObj, out index ) )
						{
							if ( nearestObj is CurveItem && index >= 0 )
							{
								if ( Control.ModifierKeys == _control.SelectAppendModifierKeys )
									_control.Selection.AddToSelection( _control.MasterPane, nearestObj as CurveItem );
								else
									_control.Selection.Select( _control.MasterPane, nearestObj as CurveItem );
							}
							else
								_control.Selection.ClearSelection( _control.MasterPane, false );

							// Force a redraw
							_control.Refresh();
						}
						else
						{
							_control.Selection.ClearSelection( _control.MasterPane, false );
						}
					}
				}
			}
		}
	}
}
