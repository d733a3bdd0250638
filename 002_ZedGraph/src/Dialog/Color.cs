using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZedGraph.Dialog
{
	/// <summary>
	/// DotNet style colors enumeration.
	/// </summary>
	public enum ColorSortOrder
	{
		/// <summary>
		/// Colours are sorted alphabetically by name.
		/// </summary>
		Name,
		/// <summary>
		/// Colours are ordered by brightness.
		/// </summary>
		Brightness,
		/// <summary>
		/// Colours are ordered by hue angle.
		/// </summary>
		Hue,
		/// <summary>
		/// Colours are ordered by saturation.
		/// </summary>
		Saturation,
		/// <summary>
		/// Colours are ordered by their distance from a reference colour.
		/// </summary>
		Distance,
		/// <summary>
		/// The source order is kept as it is.
		/// </summary>
		Unsorted,
	}

	/// <summary>
	/// The numeric values do not follow RGB order: blue is 1 and green is 2. Code that converts an
	/// int to this type must use these values.
	/// </summary>
	public enum ZAxis
    {
        red = 0,
        blue = 1,
        green = 2
    }

    /// <summary>
    /// This returns true when a legend was applied to the item for the given pane.
    /// </summary>
    public delegate bool AutoSetLegendEventHandler(CustomListViewItem clvi, GraphPane pane);

    /// <summary>
    /// Represents the method that will handle the ColorChanged event of the <see cref="ColorChangedEventArgs"/>.
    /// </summary>
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);


    /// <summary>
    /// This is raised when a colour panel closes. It is internal to this assembly.
    /// </summary>
    internal delegate void ColorPanelClosingEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// This chooses which palette supplies the colours.
    /// </summary>
    public enum ColorSet
    {
        System,
        Web,
        Custom
    };
}
