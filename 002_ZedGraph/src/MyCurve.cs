namespace ZedGraph
{
	/// <summary>
	/// Summary description for MyCurve.
	/// </summary>
	public class MyCurve
	{
		/// <summary>
		/// This starts null; no constructor fills it, so assign it before reading.
		/// </summary>
		public  double[] realtimeValue = null;
		public  string CurveName;
		public  MyCurve()
		{
		}
	}
}
