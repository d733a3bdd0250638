using System.Drawing.Drawing2D;

namespace ZedGraph
{
	/// <summary>
	/// An enum type that represents the selective display of the symbols of a
	/// <see cref="LineItem"/>.
	/// </summary>
	public enum SymbolShownCount
    {
		/// <summary>
		/// Show symbols for all points
		/// </summary>
		All,
		/// <summary>
		/// Show only the symbol at the first or start point
		/// </summary>
		Start,
		/// <summary>
		/// Show only the symbol at the last or ending point
		/// </summary>
		End,
		/// <summary>
		/// Show the symbols at the start and the end
		/// </summary>
		StartAndEnd

    }

    
}
