using System;
using System.Windows.Forms;

namespace ZedGraph
{
	/// <summary>
	/// A derived Scale class that displays <see cref="TimeSpan"/> values on the scales.
	/// </summary>
	[Serializable]
	internal class TimeSpanScale : DateScale
	{
		static readonly private string[] PART_LABELS = new string[] { " d", " h", " m", " s" };
		#region Constructors
		/// <summary>
		/// Constructor that accepts the parent <see cref="Axis"/> instance
		/// </summary>
		/// <param name="parentAxis">A <see cref="Axis"/> instance that the scale belongs to,
		/// which can be the X2, Y, or Y2 axis, but should not be the X1 axis,
		/// because the X1 axis can only show <see cref="DateType">Date or Time</see>.
		/// </param>
		public TimeSpanScale( Axis parentAxis ) : base( parentAxis ) { }

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The Scale object from which to copy</param>
		public TimeSpanScale( Scale rhs ) : base( rhs ) { }
		#endregion
		
		#region Methods

		/// <summary>
		/// Make a label for this scale.  This method is used by AxisLabel.
		/// The value is shown as days, hours, minutes and seconds, from the
		/// largest to the smallest non-zero part.
		/// </summary>
		/// <param name="pane">
		/// The <see cref="GraphPane" /> to use for resolving reference type scales
		/// </param>
		/// <param name="index">
		/// The ordinal position of this label.  Prior to calling, because label creation is
		/// an iterative process.
		/// </param>
		/// <param name="dVal">The value used for the label.  Prior to calling, the
		/// actual axis value is converted (e.g., log scale) to a linear-based
		/// coordinate used by all of ZedGraph.
		/// </param>
		/// <param name="label">The formatted label string.</param>
		internal override void MakeLabel(GraphPane pane, int index, double dVal, out string label) 
		{
			// dVal is in days, so one day maps to TimeSpan.TicksPerDay ticks; 1.5 becomes 1 day 12
			// hours. Convert.ToInt64 rounds to the nearest tick rather than truncating.
			TimeSpan time = new TimeSpan(Convert.ToInt64(dVal*TimeSpan.TicksPerDay));

			int[] parts = new int[4] {
				time.Days,
				time.Hours,
				time.Minutes,
				time.Seconds + (time.Milliseconds > 500 ? 1 : 0)};

			// startIndex ends at the largest non-zero part and endIndex at the smallest; zero
			// parts between them are still printed, so 1 d 0 h 5 m gives "1 d 0 h 5 m".
			int startIndex = -1, endIndex = -1;
			for (int i = parts.Length-1; i >= 0; i--) {
				if (parts[i] > 0) startIndex = i;
			}

			for (int i = 0; i < parts.Length; i++) {
				if (parts[i] > 0) endIndex = i;
			}

			// Negative or sub-half-second values have no positive part and are labelled "0".
			if (startIndex < 0 || endIndex < 0) {
				label = "0";
				return;
			}

			label = "";
			for (int i = startIndex; i <= endIndex; i++ ) {
				label += parts[i] + PART_LABELS[i] + " ";
			}

			// Drops the trailing space added after the last part.
			label = label.Substring(0, label.Length-1);
		}
		#endregion
	}
}
