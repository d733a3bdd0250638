using System;
using System.Collections.Generic;

namespace ZedGraph
{
	[Serializable]
	public class DynFilteredPointList : IPointListEdit, System.ICloneable
	{
		#region fields
		private int _maxPts = -1;
		private int _minBoundIndex = -1;
		private int _maxBoundIndex = -1;
		private bool _isApplyHighLowLogic = true;
		private object _filtLockObject = new object();
		#endregion fields

		#region Constructors
		public DynFilteredPointList()
		{
			_x = new List<double>();
			_y = new List<double>();
			_filtdInds = new List<int>();
		}
		public DynFilteredPointList(List<double> x, List<double> y)
		{
			// The given lists are kept by reference, not copied.
			_x = x;
			_y = y;
			_filtdInds = new List<int>();
		}
		public DynFilteredPointList(DynFilteredPointList rhs)
		{
			// don't forget to cnage if fields are changed
			_x = new List<double>(rhs._x.GetRange(0, rhs._x.Count).ToArray());
			_y = new List<double>(rhs._y.GetRange(0, rhs._y.Count).ToArray());
			_filtdInds = new List<int>(rhs._filtdInds.GetRange(0, rhs._filtdInds.Count));
			_minBoundIndex = rhs._minBoundIndex;
			_maxBoundIndex = rhs._maxBoundIndex;
			_maxPts = rhs._maxPts;
			_isApplyHighLowLogic = rhs._isApplyHighLowLogic;
		}
		#endregion Constructors

		#region Properties
		public PointPair this[int index]
		{
			get
			{
				// FilterData rebuilds _filtdInds under the same lock, so a read never sees a
				// half-built list.
				lock( _filtLockObject )
				{
					double x = double.MaxValue;
					double y = double.MaxValue;
					if( index >= 0 && index < Count )
					{
						int index2 = _filtdInds[index];
						if( index2 < _x.Count )
						{
							x = _x[index2];
							y = _y[index2];
						}
					}
					return new PointPair( x, y, double.MaxValue, null );
				}
			}
			set
			{
				lock( _filtLockObject )
				{
					int pos = _x.BinarySearch( value.X );
					if( pos < 0 )
						pos = ~pos;
					if( pos <= _x.Count )
					{
						_x.Insert( pos, value.X );
						_y.Insert( pos, value.Y );
					}
				}
			}
		}
		public int Count
		{
			// Counts the filtered points only. The chart iterates these, not the raw samples.
			get { return _filtdInds.Count; }
		}
		public int UnFilteredCount
		{
			get { return _x.Count; }
		}
		public int MaxPts
		{
			get { return _maxPts; }
		}
		public bool IsApplyHighLowLogic
		{
			get { return _isApplyHighLowLogic; }
			set { _isApplyHighLowLogic = value; }
		}
		public int MinBoundIndex
		{
			get { return _minBoundIndex; }
		}
		public int MaxBoundIndex
		{
			get { return _maxBoundIndex; }
		}
		public List<double> UnFilteredX { get { return _x; } }
		public List<double> UnFilteredY { get { return _y; } }
		#endregion Properties

		#region Methods
		public virtual object Clone()
		{
			return new DynFilteredPointList( this );
		}
		/// <summary>
		/// Rebuilds the list of sample indices the chart draws for the x range [min, max], using at
		/// most about maxPts points. When filterOnlyNewData is true, segments already filtered are
		/// kept and only the tail is redone.
		/// </summary>
		public void FilterData( double min, double max, int maxPts, bool filterOnlyNewData )
		{
			lock( _filtLockObject )
			{
				_maxPts = maxPts;
				setMinMaxBoundIndex( min, max );
				// An empty or one-sample range returns early and leaves the previous filtered
				// indices as they are.
				if( _maxBoundIndex <= _minBoundIndex )
					return;
				if( !filterOnlyNewData )
					_filtdInds.Clear();
				int numDaatPts = _maxBoundIndex - _minBoundIndex + 1;
				if( _x.Count > 0 )
				{
					// A maxPts of -1 means no limit. With fewer samples than the limit, every
					// index in the range is used as is.
					if( numDaatPts < maxPts || maxPts == -1 ) // send whole unfiltered range
					{
						_filtdInds.Clear();
						for( int i = _minBoundIndex; i < _minBoundIndex + numDaatPts; ++i )
							_filtdInds.Add( i );
						return;
					}
				}
				// _maxPts tot pts per segment are sent - loop all data
				double dx = ( max - min ) * POINTS_PER_SEGMENT / this._maxPts;
				// Each segment spans dx in x and yields POINTS_PER_SEGMENT indices. For example,
				// min 0, max 100 and maxPts 40 give dx = 100*4/40 = 10, so about 10 segments of 4
				// points each.
				int index = _minBoundIndex;
				// The last segment may have grown since the last filter. Its four entries are
				// dropped, and filtering restarts just after the entry before them.
				if( filterOnlyNewData && _filtdInds.Count >= POINTS_PER_SEGMENT )
				{
					// reset/remove last segment min-max as a new one may start a segment
					for( int i = 0; i < POINTS_PER_SEGMENT; ++i )
						_filtdInds.RemoveAt( _filtdInds.Count - 1 );
					if( _filtdInds.Count > 0 )
						index = _filtdInds[_filtdInds.Count - 1] + 1;
				}
				while( index <= this._maxBoundIndex )
				{
					double nextSegmentStart = _x[index] + dx;
					if( _isApplyHighLowLogic )
					{
						_filtdInds.Add( index );
						// loop all data in this segment, save min-max indices
						int minIndex;
						int maxIndex;
						// Advances index past every sample whose x is below nextSegmentStart, so
						// index - 1 is the last sample of this segment. The segment always takes
						// at least one sample, because x < x + dx while dx > 0.
						getMinMaxIndices( ref index, nextSegmentStart, out minIndex, out maxIndex );
						// save fisrt/min/max/last index
						this.addMinMaxIndices( minIndex, maxIndex );
						// save last point in this segment
						_filtdInds.Add( index - 1 );
					}
					else
					{
						// Without high/low logic, samples are taken at evenly spaced x steps
						// instead of the extremes.
						for( int i = 1; i <= POINTS_PER_SEGMENT; ++i )
						{
							_filtdInds.Add( index ); // all otherwise min/max
							if( index >= _maxBoundIndex ) // if we hit the top
							{
								++index;
								break;
							}
							// get next index to add 25% up every segment - might have moved index forward noe if the org index was removed!
							this.moveIndexToXVal( ref index, nextSegmentStart + ( dx * i / POINTS_PER_SEGMENT ) );
						}
					}
				}
			}
		}
		public void Add( PointPair point )
		{
			this.Add( point.X, point.Y );
		}
		public void Add( double x, double y )
		{
			// Samples older than the last x are dropped. This keeps _x sorted, which every
			// BinarySearch here relies on.
			if( _x.Count > 0 && x < _x[_x.Count - 1] )
				return;
			_x.Add( x );
			// If adding y fails, the x just added is removed, so _x and _y keep equal lengths.
			try
			{
				_y.Add( y );
			}
			catch( Exception )
			{
				// revert add
				_x.RemoveAt( _x.Count - 1 );
				throw;
			}
			this._maxPts++;
		}
		public PointPair Remove()
		{
			if( _x.Count == 0 )
				return null;
			int last = _x.Count - 1;
			PointPair ret = new PointPair( _x[last], _y[last] );
			_x.RemoveAt( last );
			_y.RemoveAt( last );
			_filtdInds.RemoveAll( i => i == last );
			return ret;
		}
		public void RemoveAt( int index )
		{
			if( index >= _x.Count || index >= _x.Count || index < 0 )
				throw new ArgumentOutOfRangeException();
			_x.RemoveAt( index );
			_y.RemoveAt( index );
			// The filtered indices follow the samples: the removed one goes, later ones move down.
			_filtdInds.RemoveAll( i => i == index );
			for( int i = 0; i < _filtdInds.Count; ++i )
				if( _filtdInds[i] > index )
					--_filtdInds[i];
		}
		public void Clear()
		{
			_x.Clear();
			_y.Clear();
			_filtdInds.Clear();
			_maxPts = -1;
			_minBoundIndex = -1;
			_maxBoundIndex = -1;
		}
		#region private implement
		private void setMinMaxBoundIndex( double min, double max )
		{
			int minBoundIndex = _x.BinarySearch( min );
			int maxBoundIndex = _x.BinarySearch( max );
			if( minBoundIndex < 0 )
			{
				// if min is not found use index before
				if( minBoundIndex == -1 )
					minBoundIndex = 0;
				else
					minBoundIndex = ~( minBoundIndex + 1 );
			}
			if( maxBoundIndex < 0 )
				maxBoundIndex = ~maxBoundIndex;
			if( maxBoundIndex >= _x.Count && _x.Count > 0 )
				maxBoundIndex = _x.Count - 1;
			_minBoundIndex = minBoundIndex;
			_maxBoundIndex = maxBoundIndex;
		}
		private void getMinMaxIndices( ref int index, double nextSegmentStart, out int minIndex, out int maxIndex )
		{
			double minY = double.MaxValue;
			double maxY = double.MinValue;
			// original min and max to first value
			minIndex = maxIndex = index;
			// continue until next segment is hit
			while( _x[index] < nextSegmentStart )
			{
				double y = _y[index];
				if( y > maxY )
				{
					maxY = y;
					maxIndex = index;
				}
				if( y < minY )
				{
					minY = y;
					minIndex = index;
				}
				++index;
				if( index >= _x.Count ) // if we hit the top
					break;
				if( index >= _y.Count )
					return;
			}
		}
		/// <summary>
		/// Add min/max index in the right order in list
		/// </summary>
		private void addMinMaxIndices( int minIndex, int maxIndex )
		{
			// set min/max order to orginal point order
			if( minIndex < maxIndex )
			{
				_filtdInds.Add( minIndex );
				_filtdInds.Add( maxIndex );
			}
			else
			{
				_filtdInds.Add( maxIndex );
				_filtdInds.Add( minIndex );
			}
		}
		// find if possible
		private void moveIndexToXVal( ref int index, double xVal )
		{
			// find value else index after is returned
			int newIndex = _x.BinarySearch( xVal );
			if( newIndex < 0 )
				newIndex = ~newIndex;
			if( newIndex >= _x.Count && _x.Count > 0 )
				newIndex = _x.Count - 1;
			index = newIndex;
		}
		#endregion private implement
		#endregion Methods
		#region Data
		private const int POINTS_PER_SEGMENT = 4;
		/// <summary>
		/// Un-filtered point list of x-values.
		/// </summary>
		private List<double> _x;
		/// <summary>
		/// Un-filtered point list of y-values.
		/// </summary>
		private List<double> _y;
		/// <summary>
		/// Filtered indices of the x,y lists. This allow remove of clear functionality in filtered data with checking acual points again.
		/// </summary>
		private List<int> _filtdInds;
		#endregion Data
	}
}
