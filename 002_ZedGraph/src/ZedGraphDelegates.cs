using System;
using System.Drawing;

namespace ZedGraph {
    /// <summary>
    /// A delegate that's used to activate tootips from an external source
    /// </summary>
    /// <remarks>
    /// This delegate, when implemented by a class will allow ZedGRaph to activate tooltips
    /// from external sources.  Normal tooltip activation in ZedGraph happens when the mouse
    /// hovers over a region on the GraphPane.  However, in complex cases, this behavior
    /// is not desireable.  Instead, you may wish to leave mouse behavior alone, but manually
    /// activate and deactive tooltips via some other stimuli.  If you have ZedGraph implement
    /// this delegate and you also implement <see cref="DeactivateGraphToolTipDelegate"/>, you will be able
    /// to handle interaction with the tooltip via the external stimuli
    /// </remarks>
    /// <param name="sender">The ZedGraphControl that owns this tooltip instance</param>
    /// <param name="location">The point at which the tooltip will be displayed</param>
    /// <param name="tag">An object that contains data for the tooltip (this object will be passed to
    /// <see cref="ZedGraphControl.GetToolTipText"/> to obtain the tooltip text</param>
    /// <param name="area">The rectangle around which the mouse must move to deactivate the
    /// tooltip</param>
    public delegate void ActivateGraphToolTipDelegate(ZedGraphControl sender, Point location, object tag, RectangleF area);

    /// <summary>
    /// A delegate used to deactivate tootips from an external source
    /// </summary>
    /// <remarks>This delegate, when implemented by a class will allow ZedGraph to deactivate tooltips
    /// from external sources.  Normal tooltip deactivation in ZedGraph happens when the mouse
    /// hovers over a region on the GraphPane that does not generate a tooltip.  However, in complex cases, this behavior
    /// is not desireable.  Instead, you may wish to leave mouse behavior alone, but manually
    /// activate and deactive tooltips via some other stimuli.  If you have ZedGraph implement
    /// this delegate and you also implement <see cref="ActivateGraphToolTipDelegate"/>, you will be able
    /// to handle interaction with the tooltip via the external stimuli.</remarks>
    public delegate void DeactivateGraphToolTipDelegate();

    /// <summary>
    /// A delegate used to report a scale data rendering error.
    /// </summary>
    /// <remarks>
    /// ZedGraph performs a lot of value scaling adjustments in the process of rendering
    /// graph objects on the screen.  On occasion, this procedure can throw a 
    /// <see cref="System.OverflowException"/> when an incorrectly range is set
    /// for a debug build -- the zero-picth correction causes and axis to be
    /// incorrectly set to span the range from "+Infinity to -Infinity".
    /// This only happens in debug builds.  Release builds will ignore the overflow,
    /// and the plotted data will exceed the panel borders.  This delegate allows you
    /// to handle the reporting of the error like you want -- you can implement it to
    /// ignore the error completely, or you can print out a message to the console, or
    /// whatever you like.
    /// </remarks>
    /// <param name="sender">The handler instance that threw the exception</param>
    public delegate void HandleDataRenderingErrorDelegate( object sender );
}
