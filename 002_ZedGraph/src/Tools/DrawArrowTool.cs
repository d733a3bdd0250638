using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Tools
{
	/// <summary>
	/// DrawArrawTool Class. This is a class used with <see cref="ZedGraph.ZedGraphControl" />
	/// to select a newly-drawn <see cref="ZedGraph.ArrowObj" /> and interactively resize it with the mouse.
	/// </summary>
	public class DrawArrowTool : DrawGraphObjTool
	{
		/// <summary>
		/// Constructor that sets up the selection drawing and
		/// stores a reference to the associated control and its GraphPane
		/// </summary>
		/// <param name="control">A ZedGraphControl object to which this tool instance is
		/// bound.</param>
		public DrawArrowTool(ZedGraphControl control)
			: base(control)
		{
		}


		/// <summary>
		/// Change the <see cref="ArrowObj.Location"/> when the object is moved by the user (via mouse).
		/// </summary>
		/// <param name="startXValue">The previous location of the left edge
		/// of the <see cref="ArrowObj"/>, in user scale units</param>
		/// <param name="startYValue">The previous location of the bottom
		/// edge of the <see cref="ArrowObj"/>, in user scale units</param>
		/// <param name="endXValue">The new location of the left edge
		/// of the <see cref="ArrowObj"/>, in user scale units</param>
		/// <param name="endYValue">The new location of the bottom
		/// edge of the <see cref="ArrowObj"/>, in user scale units</param>
		/// <param name="type">An <see cref="ActionType"/> enum describing how the object
		/// is being changed.</param>
		public override void ChangeSize( double startXValue, double startYValue,
						double endXValue, double endYValue, ActionType type )
		{
			// Nothing happens when no object is selected; ChangeSize runs only after ApplyItem has
			// created and selected an arrow.
			if ( _selectedObj != null )
			{
				ArrowObj box = (ArrowObj) _selectedObj;

				switch ( type )
				{
					// Dragging the end point keeps the start at Location.X/Y and stores the end as
					// a width and height offset, so X=2, end 5 gives Width 3.
					case ActionType.ModifyRightBottom:
						box.Location.Width = endXValue - box.Location.X;
						box.Location.Height = endYValue - box.Location.Y;
						break;
					// Width and height grow by the distance the start moved before the start
					// itself is moved, so the far end stays fixed; reversing these steps would
					// measure against the new start.
					case ActionType.ModifyLeftTop:
						box.Location.Width += box.Location.X - endXValue;
						box.Location.Height += box.Location.Y - endYValue;
						box.Location.X = endXValue;
						box.Location.Y = endYValue;
						break;
				}

				// The control is redrawn so the resized arrow shows at once.
				_control.Invalidate();
			}
		}


		/// <summary>
		/// Draw a "rubber band" of the <see cref="ArrowObj"/> shape that shows the user
		/// what the ultimate size of the <see cref="ArrowObj"/> object will be.
		/// </summary>
		/// <param name="ptMouse">The current mouse location.</param>
		protected override void DrawRubble( Point ptMouse )
		{
			// The rubber band is drawn only while a new arrow is being dragged, not while an
			// existing one is resized.
			if ( _actionType == ActionType.New )
			{
				// Reversible lines use screen coordinates, so both mouse points are converted from
				// control coordinates first.
				Point screenStart = _control.PointToScreen( _mouseStart );
				Point screenRecent = _control.PointToScreen( _mouseRecent );
				// Drawing the same reversible line a second time erases it, so the old line is
				// drawn again at its old end before the end point moves.
				ControlPaint.DrawReversibleLine( screenStart, screenRecent, _control.BackColor );
				// The end point is clamped to the chart rectangle so the band never leaves the
				// plot area.
				_mouseRecent = Point.Round( _control.BoundPointToRect( ptMouse, _pane.Chart.Rect ) );
				screenRecent = _control.PointToScreen( _mouseRecent );
				ControlPaint.DrawReversibleLine( screenStart, screenRecent, _control.BackColor );
			}
		}


		/// <summary>
		/// Apply the item to the graph if it was changed
		/// </summary>
		/// <param name="startXValue">The starting X coordinate of the new item, in user scale
		/// units</param>
		/// <param name="startYValue">The starting Y coordinate of the new item, in user scale
		/// units</param>
		/// <param name="endXValue">The ending X coordinate of the new item, in user scale
		/// units</param>
		/// <param name="endYValue">The ending Y coordinate of the new item, in user scale
		/// units</param>
		public override void ApplyItem( double startXValue, double startYValue,
										double endXValue, double endYValue )
		{
			switch ( _actionType )
			{
				case ActionType.New:       // Totally New Box
					// A click with no drag gives equal start and end points and creates no arrow.
					if ( startXValue != endXValue || startYValue != endYValue )
					{
						ArrowObj box = new ArrowObj( startXValue, startYValue, endXValue, endYValue );
						// New arrows are placed behind the axis in the draw order.
						box.ZOrder = ZOrder.D_BehindAxis;
						_pane.GraphObjList.Add( box );
						_selectedObj = box;
						_selectedObj.IsSelected = true;
						// The new arrow becomes the selected object, which lets later ChangeSize
						// calls resize it.
						_control.Selection.Select( _control.MasterPane, box );
					}
					break;
			}
		}
	}
}
