/*
 * Pairs a RangeSelection with a slider position and the Symbol used to draw that slider.
 */
using System.Drawing;

namespace ZedGraph
{
	public class RangeSlider
	{
		#region Private Fields

		private RangeSelection _rangeSelection;
        private float _pt;
		Symbol _symbol;

		#endregion

		#region Constructors

		public RangeSlider( RangeSelection rangeSel, float pt ) : this(rangeSel, pt, null)
		{
			// Runs after the chained constructor has stored a null symbol, so this size-15 dark
			// blue triangle replaces it as the default.
			_symbol = new Symbol( SymbolType.Triangle, Color.DarkBlue );
			_symbol.Fill = new Fill( Color.DarkBlue );
			_symbol.Size = 15;
			_symbol.Border = new Border( Color.DarkGray, 1 );
			_symbol.IsAntiAlias = true;

		}

        public RangeSlider( RangeSelection rangeSel, float pt, Symbol symbol)
		{
			_rangeSelection = rangeSel;
            _pt = pt;
			_symbol = symbol;
		}

		#endregion

		#region RangeSlider Methods

		public bool HandleDrag( Point mousePt )
		{
			return true;
		}

		#endregion
	}
}
