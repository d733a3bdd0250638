namespace ZedGraph
{
	/// <summary>
	/// A point list that hands out a point's coordinates without building a PointPair.
	/// </summary>
	public interface IXYList
	{
		void GetXY(int index, out double x, out double y);
	}
}
