using System;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Event arguments used when the color indicator is changed.
    /// This is an application specific class that indicates the new
    /// color of the ColorControl.  An instance of this class is passed
    /// to event handlers that are called when the color
    /// changes.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Color is a struct, so the value captured here cannot be changed through these arguments
        /// afterwards.
        /// </summary>
        private System.Drawing.Color color;
        /// <summary>
        /// Constructor for the ColorChangedEventArgs class.  This initializes
        /// the event object to the specified type.
        /// </summary>
        public ColorChangedEventArgs(System.Drawing.Color color)
        {
            this.color = color;
        }
        /// <summary>
        /// This field simply gets a new color indicator.
        /// </summary>
        public System.Drawing.Color Color { get { return color; } }
    }
}
