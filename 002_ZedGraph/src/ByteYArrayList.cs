namespace ZedGraph
{
	using System;
	using System.Xml.Serialization;
	using System.Collections.Generic;

	/// <summary>
	/// ByteYArrayList: Provides an implementation of the IPointList interface that derives its
	/// double-precision values from a fixed Y-offset and an array of Byte values.
	/// </summary>
	public class ByteYArrayList : IPointList, ICloneable, IXYList
	{
		// the following variables are declared public for performance
		public int add;
		public List<double> x;
		public List<Byte> y;

		public virtual PointPair this[int index]
		{
			get
			{
				byte value = y[index];
				// A stored 255 is the marker for a missing point and reads back as negative
				// infinity. Any other byte is shifted by add, so with add 100 a stored 20 reads as
				// 120.
				return new PointPair(x[index], value == 255 ? double.NegativeInfinity : value + add);
			}
			set
			{
				// Each list is bounds-checked separately, so an index that is valid for only one
				// list writes only that list. An index that is valid for neither writes nothing
				// and throws nothing.
				if (index >= 0 && index < x.Count)
					x[index] = value.X;
				if (index >= 0 && index < y.Count)
				{
					if (double.IsNaN(value.Y))
						y[index] = 255;
					else
					{
						double tmp = value.Y - add;
						// Values that land outside 0..254 after the offset is removed become 255,
						// which makes them missing points. A fractional value is truncated toward
						// zero, so 120.9 with add 100 is stored as 20.
						y[index] = tmp > 254 || tmp < 0 ? (byte)255 : (byte)tmp;
					}
				}
			}
		}

		/// <summary>
		/// Returns the number of points in this <see cref="IPointList" />
		/// </summary>
		public virtual int Count
		{
			get
			{
				if (x == null || y == null)
					return 0;
				// The count is the shorter of the two lists, so a surplus x or y value is never
				// indexed.
				if (x.Count >= y.Count)
					return y.Count;
				return x.Count;
			}
		}

		public virtual void GetXY(int index, out double x, out double y)
		{
			x = this.x[index];
			byte value = this.y[index];
			// This decodes y in the same way as the indexer's getter. The two must change
			// together.
			y = value == 255 ? double.NegativeInfinity : value + add;
		}

		/// <summary>
		/// Returns a shallow copy of this <see cref="IPointList" />
		/// </summary>
		public object Clone()
		{
			// The copy shares the same x and y lists, so adding a point to either object shows up
			// in both.
			return MemberwiseClone();
		}

		public ByteYArrayList(int add)
		{
			this.add = add;
			x = new List<double>();
			y = new List<Byte>();
		}

		/// <summary>
		/// The raw byte is stored exactly as passed, with no offset removed. Passing 255 adds a
		/// missing point.
		/// </summary>
		public void Add(double x, Byte y)
		{
			this.x.Add(x);
			this.y.Add(y);
		}
	}
}
