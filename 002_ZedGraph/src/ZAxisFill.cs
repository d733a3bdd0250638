using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ZedGraph
{
	/// <summary>
	/// This is a derived class from <see cref="Fill"/> that sets the color gradiant
	/// based on a discrete bin color scale called <see cref="DiscreteColorScale"/>
	/// and a Z axis range. As such, it can be used to color the symbols in a curve
	/// based on a color scale keyed to the Z axis range.  To use this class, you
	/// must set the <see cref="ValueHandling"/> to "ValueX". Then set the Z range
	/// using the constructor or methods of this class.
	/// </summary>
	public class ZAxisFill : Fill
	{
		#region Private Fields
		private double _min;
		private double _max;
		private double _binsPerValueUnit;
		/// <summary>
		/// The twenty-colour palette, which the Bin10 case thins to ten colours.
		/// </summary>
		private Color[] _colors = DiscreteColorScale.BinColors;
		#endregion

		#region Constructors

		/// <summary>
		/// Create a new ZAxisFill class with the specified bin colors and the z range.
		/// </summary>
		/// <param name="bins">the number of color bins to use</param>
		/// <param name="min">the minimum value of the z range</param>
		/// <param name="max">the maximum value of the z range</param>
		public ZAxisFill( ColorBins bins, double min, double max )
		{
			// Cleared so that only the bin colour from GetGradientColor decides the fill.
			SecondaryValueGradientColor = Color.Empty;

			_min = min;
			_max = max;

			if ( bins == ColorBins.Bin10 )
			{
				// Every second colour of the twenty-colour palette is taken, so the ten-colour
				// scale still spans the whole palette from first to last hue.
				_colors = new Color[] { 
					_colors[ 0],
					_colors[ 2],
					_colors[ 4],
					_colors[ 6],
					_colors[ 8],
					_colors[10],
					_colors[12],
					_colors[14],
					_colors[16],
					_colors[18] };
			}

			// Bands are equal width: with 10 colours over 0..50, each colour covers 5 units. If
			// max equals min the division gives infinity or NaN, so every value falls to an end
			// colour.
			_binsPerValueUnit = _colors.Length / ( _max - _min );
		}

		#endregion

		/// <summary>
		/// Determine the gradient color associated with a given data value.
		/// </summary>
		/// <remarks>
		/// This method is overridden in the <see cref="ZAxisFill"/> class.
		/// </remarks>
		/// <param name="value">the value on the surface axis</param>
		/// <returns>a <see cref="Color"/> that corresponds to the gradient color at "value"
		/// for the xy plane</returns>
		protected override Color GetGradientColor( double value )
		{
			// The cast truncates toward zero, so values just below min still give bin 0. Values
			// above max are clamped to the last colour.
			int bin = (int)( _binsPerValueUnit * ( value - _min ) );
			if ( bin < 0 )
				bin = 0;
			else if ( bin >= _colors.Length )
				bin = _colors.Length - 1;

			return _colors[bin];
		}

		#region Local Enum

		/// <summary>
		/// A simple enum to define preselected <see cref="DiscreteColorScale"/>
		/// sizes.
		/// </summary>
		public enum ColorBins
		{
			/// <summary>
			/// A 10 bin color scale.
			/// </summary>
			Bin10,
			/// <summary>
			/// A 20 bin color scale.
			/// </summary>
			bin20
		}

		#endregion
	}
}
