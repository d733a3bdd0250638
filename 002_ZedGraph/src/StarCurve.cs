using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph.Legends;
using System.Runtime.Serialization;

namespace ZedGraph
{
    /// <summary>
    /// 星形图中的一条曲线。
    /// </summary>
    [Serializable()]
    public class StarCurve : ISerializable
    {
        #region Constructors

        /// <summary>
        /// Default constructor for this object that does not supply any properties
        /// </summary>
        public StarCurve()
        {
            _points = new List<double>();
            _line = new Line(Color.Blue);

            _symbolType = SymbolType.Circle;
            _symbolColor = Color.Red;
        }

        #endregion

        #region Type of DataSource
        private FieldValues _dataSource;

        public FieldValues DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        #endregion

        #region Type of Points

        private List<double> _points;

        public List<double> Points
        {
            get { return _points; }
            set { _points = value; }
        }

        #endregion

        #region Type of LineStyle

        private Line _line;

        public Line LineStyle
        {
            get { return _line; }
            set { _line = value; }
        }

        #endregion

        #region Members for Enhanced Symbol instead of previous symbol
        /// <summary>
        /// 曲线节点类型
        /// </summary>
        private SymbolType _symbolType;

        /// <summary>
        /// 曲线节点类型
        /// 默认：圆形。
        /// </summary>
        public SymbolType SymbolType
        {
            get { return _symbolType; }
            set { _symbolType = value; }
        }

        /// <summary>
        /// 曲线节点颜色
        /// </summary>
        private Color _symbolColor;

        /// <summary>
        /// 曲线节点颜色
        /// 默认：红色
        /// </summary>
        public Color SymbolColor
        {
            get { return _symbolColor; }
            set { _symbolColor = value; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Stored under the key "schema2" so the deserializing constructor can tell which layout it
        /// is reading; raise it when the set of stored fields changes.
        /// </summary>
        public const int schema2 = 10;

        /// <summary>
        /// Draws one polyline through the curve's values, one vertex per axis in item.Coords, with
        /// a symbol marker at each vertex. Nothing is drawn when Points is null or holds fewer
        /// values than there are axes; extra values beyond the axis count are ignored.
        /// </summary>
        public void Draw(Graphics g, GraphPane pane, StarItem item, float scaleFactor) {
            if (_points == null)
            {
                return;
            }

            if (item.Coords.Count > _points.Count)
            {
                return;
            }

            // PointF.Empty marks "no previous vertex", so the first point gets only a marker. A
            // value off its axis (PointF.Empty) gets no segment into or out of it and no marker. A
            // later vertex that maps exactly to (0,0) is also treated as having no predecessor,
            // and no segment is drawn into it.
            PointF last = PointF.Empty;
            Pen pen = _line.GetPen(pane, scaleFactor);
            SolidBrush brush = new SolidBrush(_symbolColor);
            // The path is left open: there is no segment from the last axis back to the first.
            for (int i = 0; i < item.Coords.Count; i++)
            {
                StarCoordItem coord = item.Coords[i];
                
                double value = _points[i];

                tmp_Location = coord.ValueToScreen(value);
                if (last != PointF.Empty && tmp_Location != PointF.Empty)
                {
                    g.DrawLine(pen, last, tmp_Location);
                }
                last = tmp_Location;
                if (tmp_Location == PointF.Empty)
                    continue;

                // The marker box is a fixed 10x10 pixels centred on the vertex, e.g. a vertex at
                // (100,50) gives the box (95,45)-(105,55). The size does not follow scaleFactor;
                // only the shape path receives it.
                RectangleF rc = new RectangleF(tmp_Location.X - 5, tmp_Location.Y - 5, 10, 10);
                using (System.Drawing.Drawing2D.GraphicsPath path =LegendBorder.GetBorder(rc,scaleFactor, _symbolType))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// Holds the screen position of the most recent vertex drawn by Draw and is overwritten at
        /// each axis.
        /// </summary>
        public PointF tmp_Location;

        /// <summary>
        /// Reconstruct a <see cref="StarCurve"/> from the <see cref="SerializationInfo"/>.
        /// This is the deserialization constructor method for the object, called when a
        /// <see cref="StarCurve"/> is being deserialized from a stored data file.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized context information
        /// </param>
        protected StarCurve(SerializationInfo info, StreamingContext context) {
            // The schema value is read but every field is read unconditionally, so each key
            // written by GetObjectData must be present.
            int sch = info.GetInt32("schema2");

            _dataSource = (FieldValues)info.GetValue("datasource", typeof(FieldValues));
            _points = (List<double>)info.GetValue("points", typeof(List<double>));
            _line = (Line)info.GetValue("line", typeof(Line));

            _symbolColor = (Color)info.GetValue("symbolcolor", typeof(Color));
            _symbolType = (SymbolType)info.GetValue("symboltype", typeof(SymbolType));
        }


        /// <summary>
        /// Populate a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized context
        /// information</param>
        [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true )]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // The key names here must match the ones read in the deserializing constructor
            // exactly.
            info.AddValue("schema2", schema2);

            info.AddValue("datasource", this._dataSource);
            info.AddValue("points", this._points);
            info.AddValue("line", this._line);

            info.AddValue("symbolcolor", this._symbolColor);
            info.AddValue("symboltype", this._symbolType);
        }

        #endregion
    }
}
