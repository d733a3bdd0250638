using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Tools
{
	/// <summary>
	/// A derived <see cref="ZedGraph.Tools.DrawGraphObjTool"/> class specialized for the selection tool.
	/// It provides for all the functionality of <see cref="ZedGraph.Tools.DrawGraphObjTool"/>, and further
	/// selects all <see cref="GraphObj"/> objects overlapping a rectangular area defined by the mouse drag.
	/// </summary>
	public class SelectionTool : DrawGraphObjTool
	{
		/// <summary>
		/// Constructor for the <see cref="SelectionTool"/> object.  Adding new objects
		/// is disabled for this tool.
		/// </summary>
		public SelectionTool( ZedGraphControl control ) : base( control )
		{
			// This tool only selects objects and never creates new ones.
			_canAddNew = false;
		}

		/// <summary>
		/// Clean up actions from mouse drag action, and add all overlapping
		/// <see cref="GraphObj"/> objects to the <see cref="ZedGraphControl.Selection"/> collection.
		/// </summary>
		/// <param name="sender">A reference to the <see cref="ZedGraphControl"/>
		/// object that generated this event.</param>
		/// <param name="e">A <see cref="MouseEventArgs"/> object that describes the
		/// mouse's position, button states for this event.</param>
		public override void OnEndAction( object sender, MouseEventArgs e )
		{
			if ( _pane != null )
			{
				_mouseRecent = new Point( e.X, e.Y );
				// Both corners are clamped to the chart rectangle, so a drag that goes outside the
				// chart still only selects within it.
				PointF startMouse = _control.BoundPointToRect( _mouseStart, _pane.Chart.Rect );
				PointF endMouse = _control.BoundPointToRect( _mouseRecent, _pane.Chart.Rect);
				// The size can come out negative when the drag runs up or to the left; BoxInRect
				// receives it as given.
				RectangleF rect = new RectangleF( startMouse,
						new SizeF( endMouse.X - startMouse.X, endMouse.Y - startMouse.Y ) );
				using ( Graphics g = _control.CreateGraphics() )
				{
					// Matches are gathered first and then added in a single call, which keeps the
					// pane's object list unchanged during the loop.
					GraphObjList selList = new GraphObjList();
					foreach ( GraphObj go in _pane.GraphObjList )
					{
						if ( go.BoxInRect( rect, _pane, g, 1f ) )
							selList.Add( go );
					}
					_control.Selection.AddToSelection( _control.MasterPane, selList );
				}
			}
			// The action is reset and the control repainted even when there is no pane, so the
			// drag rectangle is always cleared.
			_actionType = ActionType.None;
	
			_control.Invalidate();
		}
	}
}
