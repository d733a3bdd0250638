using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace ZedGraph.Tools
{
	/// <summary>
	/// Base class for interactive tools used on a <see cref="ZedGraphControl"/>.
	/// </summary>
	public abstract class GraphTool : IDisposable
	{
		/// <summary>
		/// Create a new <see cref="GraphTool"/> for the specified <see cref="ZedGraphControl"/>.
		/// </summary>
		/// <param name="control">A <see cref="ZedGraphControl"/> to display the tool on</param>
		public GraphTool( ZedGraphControl control )
		{
			_control = control;
		}
		/// <summary>
		/// Start the tool action
		/// </summary>
		/// <returns>true if the tool will actived, false otherwise</returns>
		protected abstract bool	OnActive( );
		/// <summary>
		/// Stop the tool action.
		/// </summary>
		/// <returns>true if the tool will deactived, false otherwise</returns>
		protected abstract bool	OnDeactive( object sender, Point ptMouse );

		/// <summary>
		/// Run the tool action
		/// </summary>
		/// <returns>true if the tool in actived state, false otherwise</returns>
		protected abstract bool	OnAction( );
		/// <summary>
		/// Draw the rubble of the tool.
		/// </summary>
		/// <param name="ptMouse">The mouse point</param>
		protected abstract void DrawRubble( Point ptMouse );

		/// <summary>
		/// Start the active state of the tool 
		/// </summary>
		public virtual void OnMouseDown( object sender, ZedGraphControl control, GraphPane pane, MouseEventArgs e )
		{
			Point ptMouse = new Point( e.X, e.Y );

			_pane = pane;
			_control = control;

			// This hook runs on every press, even when CanActive then refuses, so subclasses can
			// read the event first.
			MouseDown( e );

			if ( CanActive( ptMouse ) )
			{
				// Both points are set before OnActive so that it can read them.
				_mouseStart = ptMouse;
				_mouseRecent = ptMouse;
				// OnActive decides whether the tool starts. If it refuses, OnDeactive still runs
				// so the subclass can undo any partial setup, and its result is ignored.
				isActive = OnActive( );
				if ( !isActive )
				{
					OnDeactive( sender, ptMouse );
				}
				else
				{
					// set the cursor for the control display
					SetCursor( ptMouse );
				}
			}
		}

		/// <summary>
		/// Tool will handle the mouse move event for itself
		/// </summary>
		public virtual void OnMouseMove( object sender, ZedGraphControl control, GraphPane pane, MouseEventArgs e )
		{
			Point ptMouse = new Point( e.X, e.Y );

			if ( isActive )
			{
				if ( OnAction( ) )
				{
					DrawRubble( ptMouse );
				}
				else
				{
					// The flag is cleared before OnDeactive, so a failed OnAction always ends the
					// tool, whatever OnDeactive returns.
					isActive = false;
					OnDeactive( sender, ptMouse );
				}

				// set the cursor for the control display
				SetCursor( ptMouse );
			}
			else
			{
				// Pane and control are refreshed only while idle, so an active tool keeps the pane
				// it started on.
				_pane = pane;
				_control = control;

				// With no control there is nothing to set a cursor on.
				if ( _control != null )
				{
					if ( CanActive( ptMouse ) )
					{
						SetCursor( ptMouse );
					}
					else
					{
						// Outside the area where the tool can start, the cursor falls back to the
						// default.
						_control.Cursor = Cursors.Default;
					}
				}
			}
		}

		/// <summary>
		/// End active state of the tool 
		/// </summary>
		public virtual void OnEndAction( object sender, MouseEventArgs e )
		{
			// The && chain stops early, so OnDeactive runs only when the tool is active and
			// CanDeactive agrees. If OnDeactive returns false, the tool stays active and keeps
			// handling moves.
			if ( isActive && CanDeactive( e ) && OnDeactive( sender, new Point( e.X, e.Y ) ) )
			{
				isActive = false;
			}
		}

		/// <summary>
		/// Handle the mouse down event before the tool is activated.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void MouseDown( MouseEventArgs e )
		{
		}
		/// <summary>
		/// To predict whether the tool can be active at the mouse point.
		/// </summary>
		/// <param name="ptMouse"></param>
		/// <returns></returns>
		protected virtual bool CanActive( Point ptMouse )
		{
			return true;
		}
		/// <summary>
		/// To predict whether the tool can be deactivated on mouse up.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected virtual bool CanDeactive( MouseEventArgs e )
		{
			return true;
		}
		/// <summary>
		///  To set the mouse cursor
		/// </summary>
		/// <param name="ptMouse"></param>
		protected virtual void SetCursor( Point ptMouse )
		{
		}

		#region Members
		/// <summary>
		/// Start place of the mouse
		/// </summary>
		protected Point			_mouseStart;
		/// <summary>
		/// Recent place of the mouse
		/// </summary>
		protected Point			_mouseRecent;
		/// <summary>
		/// Tool is actived or not
		/// </summary>
		protected bool			isActive = false;	
		/// <summary>
		/// The GraphPane that tool is currently being used after
		/// </summary>
		protected GraphPane		_pane = null;		
		/// <summary>
		/// The control that the tool is displayed on
		/// </summary>
		protected ZedGraphControl _control = null;
		#endregion

		#region Properties
		/// <summary>
		/// Tool is actived or not.
		/// </summary>
		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		/// <summary>
		/// The GraphPane that tool is currently being used after
		/// </summary>
		protected GraphPane GraphPane
		{
			get { return _pane; }
			set { _pane = value; }
		}
		#endregion

		/// <summary>
		/// To free the tool resource
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
