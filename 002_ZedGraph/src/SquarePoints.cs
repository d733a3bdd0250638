using System;
using System.Xml;

namespace ZedGraph
{
    /// <summary>
    /// This is a fixed four-corner point list. It cannot grow or shrink: every Add, RemoveAt and
    /// Clear call throws.
    /// </summary>
    public class SquarePoints : IPointListEdit, ICloneable
    {
        private PointPair[] _points;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SquarePoints()
        {
            _points = new PointPair[] { new PointPair(), new PointPair(), new PointPair(), new PointPair() };
        }

        public SquarePoints(double minX, double maxX)
            : this()
        {
            _points[0] = new PointPair(minX, maxX);
            _points[1] = new PointPair(maxX, maxX);
            _points[2] = new PointPair(maxX, minX);
            _points[3] = new PointPair(minX, minX);
        }

        public SquarePoints(PointPair[] points)
            : this()
        {
            // Each point is copied, so the new list shares no PointPair objects with the source
            // array. The source array must contain no more than four entries.
            for (int i = 0; i < points.Length; i++)
                _points[i] = new PointPair(points[i]);
        }

        public int Count
        {
            // Count reports 2, even though four corners are stored and drawing reads all four
            // directly through the indexer.
            get { return 2; }
        }
        /// <summary>
        /// This is an explicit clone method to use to create a deeply-cloned
        /// duplicate of this <see cref="SquarePoints"/>, including all the list members and values
        /// </summary>
        /// <remarks>
        /// In .NET, unlike C++, this is not normally created as a virtual, because in
        /// a true .NET language, you can always use the generic <see cref="ICloneable.Clone"/>
        /// method, which is virtual.
        /// </remarks>
        /// <returns>A new duplicate of this <see cref="SquarePoints"/></returns>
        public object Clone()
        {
            return new SquarePoints(_points);
        }
        /// <summary>
        /// Indexer access the <see cref="PointPair"/> at the specified index
        /// </summary>
        /// <param name="index">The zero-based index position of the point to be access</param>
        /// <returns>The <see cref="PointPair"/> specified at the specified index position</returns>
        public PointPair this[int index]
        {
            get { return _points[index]; }
            set 
            {
                // Writes to indices 2 and 3 are silently ignored. For indices 0 and 1, only X is
                // changed on the existing point, and Y is kept.
                if (index < 2)
                {
                    _points[index].X = value.X;   
                }
            }
        }
        public void Add(PointPair point)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Add(double x, double y)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveAt(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public XmlElement SaveToXml(XmlNode parent)
        {
            // Only an empty element is written, because the corners are rebuilt from the item's
            // Min and Max.
            XmlElement dsNode = parent.OwnerDocument.CreateElement("DATASOURCEPOINTLIST");

            return dsNode;
        }

        public bool LoadFromXml(XmlNode xn)
        {
            return true;
        }
    }
}
