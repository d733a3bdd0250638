using System;

namespace ZedGraph
{
    /// <summary>
    /// Use this argument to request a custom mouse cursor value display.
    /// This is done by registering a handler with <see cref="ZedGraphControl.CursorValueEvent"/>.
    /// This handler will be called whenever the mouse hovers over a supported chart element.
    /// Note that this is for left mouse cursor hovering, not a left mouse click.
    /// The handler will be called when the chart item is eqauals not only within the bounding
    /// rectangle of the element, but also equals the minimum distance from the mouse to the element.
    /// For example, within 8 pixels of any <see cref="CurveItem"/> symbol or line, or -
    /// within 8 pixels of any <see cref="ArrowItem"/>, etc.
    /// </summary>
    public class CursorValueEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// This read-only member holds the curve name for the current cursor value
        /// straight from the CurveItem.Label.Text.  For example, curveItem.Label.Text.
        /// </summary>
        public string CurveName { get; private set; }

        /// <summary>
        /// This string holds the formatted cursor X value ZG
        /// will display. Set it to an empty string ("") to suppress the value. Or,
        /// set it as you wish to customize the output.
        /// </summary>
        public string XStrValue { get; set; }
        /// <summary>
        /// This string holds the formatted cursor Y value ZG
        /// will display. Set it to an empty string ("") to suppress the value. Or,
        /// set it as you wish to customize the output.
        /// </summary>
        public string YStrValue { get; set; }
        /// <summary>
        /// This string holds the formatted cursor Z value ZG
        /// will display. Set it to an empty string ("") to suppress the value. Or,
        /// set it as you wish to customize the output.
        /// </summary>
        public string ZStrValue { get; set; }
        #endregion

        /// <summary>
        /// This constructor supposed to be called by ZG itself
        /// </summary>
        /// <param name="name"> The string passed in as <see cref="CurveName"/> </param>
        /// <param name="xValue"> The string passed in as <see cref="XStrValue"/> </param>
        /// <param name="yValue"> The string passed in as <see cref="YStrValue"/> </param>
        /// <param name="zValue"> The string passed in as <see cref="ZStrValue"/> </param>
        public CursorValueEventArgs(string name, string xValue, string yValue, string zValue)
        {
            // CurveName has a private setter, so it is fixed once constructed. The three value
            // strings stay writable so a handler can replace them.
            CurveName = name;

            // Stored exactly as passed, with no check, so a null or empty value reaches the
            // handler unchanged.
            XStrValue = xValue;
            YStrValue = yValue;
            ZStrValue = zValue;
        }
    }
}
