using System.Drawing;
using System.Windows.Forms;


namespace ZedGraph.Tools
{
	/// <summary>
	/// Summary description for MovePanelTool.
	/// </summary>
	public class MovePanelTool : GraphTool
	{
        private bool _isEnableHPan = true;
        private bool _isEnableVPan = true;

		/// <summary>
		/// Default Constructor. Contsruting <see cref="GraphTool"/>
		/// </summary>
		/// <param name="control"></param>
		public MovePanelTool(ZedGraphControl control) : base(control)
		{
			
		}

		/// <summary>
		/// Active MovePanelTool and save ZoomState
		/// </summary>
		/// <returns></returns>
		protected override bool OnActive()
		{
			// Saves the zoom state before panning starts, so the pan can be undone as one step.
			_control.ZoomStateSave(_pane, ZoomState.StateType.Pan);
            return true;
		}

		/// <summary>
		/// Complete panning when the mouse click in different client area from action area 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ptMouse"></param>
		/// <returns></returns>
		protected override bool OnDeactive(object sender, Point ptMouse)
		{
			if(_pane != null)
			{
				// Finishes the pan on the control, with its own bookkeeping, only when a pane was
				// in use.
				_control.HandlePanFinish(_pane);
			}
			return true;
		}
		/// <summary>
		/// set cursor to hand
		/// </summary>
		/// <param name="ptMouse"></param>
		protected override void SetCursor(Point ptMouse)
		{
			_control.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Complete a action when mouse click
		/// </summary>
		/// <returns></returns>
		protected override bool OnAction()
		{
		    return true;
		}

		/// <summary>
		/// Pan the graph while the mouse moves.
		/// </summary>
		/// <param name="ptMouse"></param>
		protected override void DrawRubble(Point ptMouse)
		{
            if (_pane != null)
                HandlePanDrag(ptMouse);
		}

        public bool IsEnableHPan
        {
            get { return _isEnableHPan; }
            set { _isEnableHPan = value; }
        }

        public bool IsEnableVPan
        {
            get { return _isEnableVPan; }
            set { _isEnableVPan = value; }
        }

        /// <summary>
        /// Pan graph controled according to the mouse movement
        /// </summary>
        /// <param name="mousePt"></param>
        private void HandlePanDrag(Point mousePt)
        {
            //x axis
            double startX, endX, start2X, end2X;
            double[] startyList, endyList;
            double[] start2yList, end2yList;

            // Both points are converted to data coordinates on every axis. The pan is the
            // difference from the last mouse position, not from where the drag began, so
            // _mouseRecent must be updated after each step.
            _pane.ReverseTransform(_mouseRecent,out startX,out start2X,out startyList,out start2yList);
            _pane.ReverseTransform(mousePt,out endX,out end2X,out endyList,out end2yList);
            _mouseRecent = mousePt;

            if (_isEnableHPan)
            {
                //x axis
                _control.PanScale(_pane.XAxis, startX, endX);
                // The X2 axis gets its own delta because its scale can differ from the X axis.
                _control.PanScale(_pane.X2Axis, start2X, end2X);

                _control.SetScroll(_control.ScrollBarH, _pane.XAxis, _control.ScrollMinX, _control.ScrollMaxX);
                
            }
            
            if (_isEnableVPan)
            {
                //y axis
                for (int i = 0; i < startyList.Length; i++)
                    _control.PanScale(_pane.YAxisList[i], startyList[i], endyList[i]);

                for (int i = 0; i < start2yList.Length; i++)
                    _control.PanScale(_pane.Y2AxisList[i], start2yList[i], end2yList[i]);


                // Only the primary Y axis drives the vertical scroll bar.
                _control.SetScroll(_control.ScrollBarV, _pane.YAxis, _control.ScrollMinY, _control.ScrollMaxY);
            }
            // Linked panes follow before the redraw, so all panes are refreshed in the same step.
            _control.ApplyToAllPanes(_pane);
            //redraw correctly
            _control.Refresh();
        }

	}
}
