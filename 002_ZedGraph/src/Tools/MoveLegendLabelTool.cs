using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Tools
{
    /// <summary>
    /// Drag tool for one label: either a legend point or a line item, chosen by constructor; the
    /// other stays null.
    /// </summary>
    public class MoveLegendLabelTool : IMouseTool
    {

        private LegendPoint _legendPoint = null;
        private LineItem _lineItem = null;

        /// <summary>
        /// Record the object that represents the mouse down point
        /// </summary>
        private Point _mouseStart;

        /// <summary>
        /// Record the object that represents the mouse current point while dragging, used for
        /// tracking while mouse moves
        /// </summary>
        private Point _mouseCurrent;

        /// <summary>
        /// Current Dragging state, to identifiy if there is dragging 
        /// </summary>
        private bool _isDragging = false;

        /// <summary>
        /// Record the graph pane
        /// </summary>
        private GraphPane _pane;

        public MoveLegendLabelTool(LegendPoint lp)
        {
            _legendPoint = lp;
            _isDragging = false;
        }

        public MoveLegendLabelTool(LineItem li)
        {
            _lineItem = li;
            _isDragging = false;
        }
    
        /// <summary>
        /// To respond to the MouseDown Event for all the tools, it records the start point. 
        /// </summary>
        /// <param name="g">Graphics object that belongs to a certain GraphPane</param>
        /// <param name="pane"></param>
        /// <param name="mousePt"></param>
        /// <returns>true if handled, false if not</returns>
        public bool OnMouseDown(Graphics g, PointF mousePt, GraphPane pane)
        {
            //record the start position of the mouse
            _mouseCurrent = new Point((int)mousePt.X, (int)mousePt.Y);
            // Start and current begin equal so an immediate mouse-up moves the label by zero.
            _mouseStart = new Point((int)mousePt.X, (int)mousePt.Y);

            _isDragging = true;

            // The pane from mouse-down is kept because OnMouseUp receives no pane argument.
            _pane = pane;

            Console.WriteLine("MouseDown");
            return true;
        }


        /// <summary>
        /// To respond the MouseUp Event for all the tools, it moves the label location by the
        /// distance the mouse was dragged, measured in the pane's scale.
        /// </summary>
        /// <returns>true if handled, false if not</returns>
        public bool OnMouseUp()
        {
            // Mouse-up without a prior mouse-down does nothing and reports unhandled.
            if (_isDragging)
            {
                double tmpXCurrent;
                double tmpYCurrent;

                // Uses the last bounded position from OnMouseMove, not the release point, so the
                // final drop matches the last frame drawn.
                _pane.ReverseTransform((PointF)_mouseCurrent, out tmpXCurrent, out tmpYCurrent);

                double tmpXStart;
                double tmpYStart;

                _pane.ReverseTransform((PointF)_mouseStart, out tmpXStart, out tmpYStart);

                Scale xScale = _pane.XAxis.Scale;
                Scale yScale = _pane.YAxis.Scale;

                double labelX;
                double labelY;

                if (_legendPoint != null)
                {
                    // The offset is added in linearized space so log and other non-linear scales
                    // move by the dragged screen distance; on a linear scale this is a plain sum,
                    // e.g. 5 + (12 - 10) = 7.
                    labelX = xScale.DeLinearize(xScale.Linearize(_legendPoint.FontLocation.X) + xScale.Linearize(tmpXCurrent) - xScale.Linearize(tmpXStart));
                    labelY = yScale.DeLinearize(yScale.Linearize(_legendPoint.FontLocation.Y) + yScale.Linearize(tmpYCurrent) - yScale.Linearize(tmpYStart));

                    _legendPoint.FontLocation = new PointD(labelX, labelY);
                }
                else
                {
                    labelX = xScale.DeLinearize(xScale.Linearize(_lineItem.FontLocation.X) + xScale.Linearize(tmpXCurrent) - xScale.Linearize(tmpXStart));
                    labelY = yScale.DeLinearize(yScale.Linearize(_lineItem.FontLocation.Y) + yScale.Linearize(tmpYCurrent) - yScale.Linearize(tmpYStart));

                    _lineItem.FontLocation = new PointD(labelX, labelY);
                }

                // Cleared after moving so a second mouse-up cannot apply the offset again.
                _isDragging = false;

                return true;
            }

            return false;

        }

        /// <summary>
        /// This method responds whenever the mouse moves in the canvas defined in GraphPane.
        /// It redraws the two dotted rectangle to the viewing position of user based on the current
        /// mouse point.
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public bool OnMouseMove(PointF mousePt, GraphPane pane)
        {
            // Reversible frames are XOR-drawn: drawing the same rectangle twice erases it, so each
            // move first redraws the previous frame, then draws the new one.
            if (_isDragging)
            {

                //draw a dotted reversible frame based on the original rectangle's location
                //but offset the location to (current mouse location - original mouse location)

                Rectangle oldRect;

                if (_legendPoint != null)
                {
                    oldRect = new Rectangle((int)_legendPoint._tmpFontBound.X, (int)_legendPoint._tmpFontBound.Y, (int)_legendPoint._tmpFontBound.Width, (int)_legendPoint._tmpFontBound.Height);
                }
                else
                {
                    oldRect = new Rectangle((int)_lineItem._tmpFontBound.X, (int)_lineItem._tmpFontBound.Y, (int)_lineItem._tmpFontBound.Width, (int)_lineItem._tmpFontBound.Height);
                }


                Rectangle dragRect = oldRect;
                // Uses the current position before it is updated, reproducing the frame drawn on
                // the previous move so this call erases it.
                dragRect.Offset(_mouseCurrent.X - _mouseStart.X, _mouseCurrent.Y - _mouseStart.Y);

                //convert the rectangle represented by (Location, longest X, longest Y) to 
                //((actual window location based on XScale), longest X, longest Y) 
                //because the coordinate in the struct PointPair is always based on 
                //the screen's origin, need to convert to the client/window's origin.
                dragRect = pane.ZedControl.CalcScreenRect(new Point(dragRect.X, dragRect.Y), new Point(dragRect.Right, dragRect.Bottom));
                ControlPaint.DrawReversibleFrame(dragRect, pane.ZedControl.BackColor, FrameStyle.Dashed);
                _mouseCurrent = new Point((int)mousePt.X, (int)mousePt.Y);
                // The position is clamped to the chart rectangle so the label cannot be dragged
                // outside the plot area.
                _mouseCurrent = Point.Round(pane.ZedControl.BoundPointToRect(_mouseCurrent, _pane.Chart.Rect));

                Rectangle oldRect1 = oldRect;
                oldRect1.Offset(_mouseCurrent.X - _mouseStart.X, _mouseCurrent.Y - _mouseStart.Y);
                // Reversible frames use screen coordinates, so the client rectangle is converted
                // before drawing.
                oldRect1 = pane.ZedControl.CalcScreenRect(new Point(oldRect1.X, oldRect1.Y), new Point(oldRect1.Right, oldRect1.Bottom));
                ControlPaint.DrawReversibleFrame(oldRect1, pane.ZedControl.BackColor, FrameStyle.Dashed);

                return true;
            }

            return false;
        }
    }
}
