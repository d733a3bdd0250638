using System;
using System.Collections.Generic;
using System.Xml;

namespace ZedGraph {
    /// <summary>
    /// 三角点集合提供类, inherits from <see cref="IPointListEdit" />, which is
    /// the abstract interface for <see cref="PointPair" /> data collections.
    /// </summary>
    public class TrianglePoints : IPointListEdit, ICloneable {
        /// <summary>
        /// 内部三点集合存储
        /// </summary>
        PointPair[] _points;

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public TrianglePoints() {
            _points = new PointPair[] { new PointPair(), new PointPair(), new PointPair() };
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        public TrianglePoints(double minX,double maxX):this() {
            _points[0]=new PointPair(minX, 0);
            _points[1]=new PointPair(maxX, 0);
            // Apex at the midpoint of the base and side·√3/2 above it. Example: range 0..100 gives
            // (50, 86.6).
            _points[2]=new PointPair(minX+(maxX - minX) / 2, (maxX-minX) * Math.Sqrt(3) / 2);
        }

        /// <summary>
        /// 特殊构造函数.  属于 ICloneable 接口的方法.
        /// </summary>
        /// <remarks>
        /// <para>
        /// 由于避免在客户端发生不希望的修改，所以本函数创造一个 指定的 <see cref="TrianglePoints"/> 列表对应的 新的列表.
        /// </para>
        /// <para>
        /// 所有的拷贝以此函数为基础.  Any class derived from <see cref="IPointList" /> much maintain
        /// this copy constructor so that <see cref="Clone" /> works for the class.
        /// This usually just consists of calling the appropriate copy constructor
        /// for the base class and encapsulated objects of
        /// the derived class.
        /// </para>
        /// </remarks>
        /// <param name="points">The points to be copied.  Note that this
        /// parameter cannot be null.</param>
        /// <seealso cref="Clone" />
        public TrianglePoints(PointPair[] points) : this() {
            // Copies each PointPair, so the clone shares none with the source list; points must
            // hold at most three entries.
            for (int i = 0; i < points.Length; i++)
                _points[i] = new PointPair(points[i]);
        }

        /// <summary>
        /// 传回数据点列表中点的数量
        /// </summary>
        public int Count {
            // Reports two points so that only the base vertices count as data; the apex stays
            // reachable by index 2.
            get { return 2; }
        }

        #region ICloneable 成员

        /// <summary>
        /// 自定义的 <see cref="TrianglePoints"/> 的拷贝函数.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This makes a new <see cref="TrianglePoints"/> based on the current
        /// points in the list.  This uses the
        /// <see cref="TrianglePoints(PointPair[])"/> copy constructor.
        /// </para>
        /// </remarks>
        /// <returns>Returns a new <see cref="IPointList" />.  Note that the underlying
        /// object is a <see cref="TrianglePoints"/>.  You can cast the object as a 
        /// <see cref="TrianglePoints"/>, or as an <see cref="IPointList" /></returns>
        public object Clone() {
            TrianglePoints newTrianglePoints = new TrianglePoints(this._points);
            return newTrianglePoints;
        }

        #endregion

        /// <summary>
        /// 传回 <see cref="PointPair" /> 的索引值
        /// </summary>
        /// <param name="index">Zero-based value of the specified
        /// <see cref="PointPair" /></param>
        /// <returns>The <see cref="PointPair" />value reference</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// 当索引小于 0 或大于 <see cref="IPointList.Count"/> 时，将发生此异常
        /// </exception>
        public PointPair this[int index] {
            get {
                return _points[index];
            }
            set {
                // Only the X of the two base vertices can be changed; writes to index 2 are
                // silently dropped, and the apex is not moved when a base vertex changes.
                if (index < 2) {
                    _points[index].X = value.X;
                }
            }
        }

        #region 无用的方法
        /// <summary>
        /// Add a new <see cref="PointPair" /> to the end of the
        /// <see cref="IPointList" />
        /// </summary>
        /// <param name="point">The point to be added.</param>
        public void Add(PointPair point) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Add a new <see cref="PointPair" /> to the end of the <see cref="IPointList" />
        /// given a specified X,Y coordinate.
        /// </summary>
        /// <param name="x">The X value for the new point.</param>
        /// <param name="y">The Y value for the new point.</param>
        public void Add(double x, double y) {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Removes the <see cref="PointPair" /> item at the specified 
        /// zero-based index number.
        /// </summary>
        /// <remarks>三角点集合的点数固定，不能移除点。
        /// </remarks>
        /// <param name="index">Zero-based index of th item to be removed.</param>
        public void RemoveAt(int index) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Removes all <see cref="PointPair" /> items from this <see cref="IPointList" />.
        /// </summary>
        /// <remarks>
        /// 三角点集合的点数固定，不能清除点。
        /// </remarks>
        public void Clear() {
            throw new Exception("The method or operation is not implemented.");
        }        
        #endregion

        #region XML Serialization
        /// <summary>
        /// 将数据点列表保存到XML中
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public XmlElement SaveToXml(XmlNode parent) {
            // Writes an empty element; the points are rebuilt from the range instead.
            XmlElement dataNode = parent.OwnerDocument.CreateElement("DATASOURCEPOINTLIST");

            return dataNode;
        }

        /// <summary>
        /// 读取数据点列表
        /// </summary>
        /// <param name="xn"></param>
        /// <returns></returns>
        public bool LoadFromXml(XmlNode xn) {
            return true;
        }
        #endregion
    }
}
