using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
    /// <summary>
    /// 星形比较坐标点，分量1。保存星形比较一个坐标分量的点，中央为最小值，最大的坐标点为MaxRange。
    /// </summary>
    [Serializable]
    public class StarCoordItem : ISerializable
    {
        /// <summary>
        /// Version number written with each serialized item; the label is read from schema 11 on.
        /// </summary>
        public const int schema2 = 11;

        private Label _label;
        private double _maxRange, _minRange;
        private double _angle;
        private string _formula;
        /// <summary>
        /// Spoke endpoints from the last Draw; ValueToScreen reads them, so Draw must run first.
        /// </summary>
        public PointF tmp_ptStart; //临时用，用于计算刻度
        public PointF tmp_ptEnd;

        public string Formula { get { return _formula; } set { _formula = value; } }

        /// <summary>
        /// Maximum range of coordinates for spoke.
        /// </summary>
        public double MaxRange { get { return _maxRange; } set { _maxRange = value; } }

        /// <summary>
        /// Minimum range of values for spoke
        /// </summary>
        public double MinRange { get { return _minRange; } set { _minRange = value; } }

        /// <summary>
        /// Angle of spoke.
        /// </summary>
        public double Angle { get { return _angle; } set { _angle = value; } }

        /// <summary>
        /// Coordinate Label.
        /// </summary>
        public Label CoordLabel { get {return _label;} set {_label = value;} }
			
        /// <summary>
        /// 创建一个点。
        /// </summary>
        /// <param name="label">点描述</param>
        /// <param name="maxRange">点的值域最大值</param>
        /// <param name="angle">与X轴的最夹角</param>
        public StarCoordItem(string label, double maxRange, double angle, string formula)
        {
            _label      = new Label(label,new FontSpec());
            _maxRange   = maxRange;
            _minRange   = 0;
            _angle      = angle;
            _formula    = formula;
        }

        #region Serialization

        /// <summary>
        /// Serialize Constructor
        /// </summary>
        protected StarCoordItem(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
        {
            // The schema value is just a file version parameter.  You can use it to make future versions
            // backwards compatible as new member variables are added to classes
            int sch = info.GetInt32("schema2");

            _maxRange = info.GetDouble("maxrange");
            _minRange = info.GetDouble("minrange");
            _angle    = info.GetDouble("angle");
            _formula  = info.GetString("formula");
            if (sch >= 11)
                _label = (Label)info.GetValue("label", typeof(Label));
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)] public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The schema value is just a file version parameter.  You can use it to make future versions
            // backwards compatible as new member variables are added to classes
            info.AddValue("schema2", schema2);

            info.AddValue("maxrange", _maxRange);
            info.AddValue("minrange", _minRange);
            info.AddValue("angle", _angle);
            info.AddValue("formula", _formula);
            info.AddValue("label", _label);
        }
        #endregion

        public void Draw(Graphics g, PaneBase pane,float scaleFactor, PointF ptLocation, float coordLen)
        {

            // Angle is in degrees counter-clockwise from the X axis; screen Y grows downward,
            // hence the subtraction below. At 30 degrees and length 100, the end lies 86.6 right
            // and 50 up.
            float rangeLen = coordLen *(float)Math.Cos(_angle * ( Math.PI / 180.0));
            float offsetLen = coordLen * (float)Math.Sin(_angle * (Math.PI / 180.0));
            
            tmp_ptStart = new PointF(ptLocation.X, ptLocation.Y);
            tmp_ptEnd = new PointF(ptLocation.X+rangeLen, ptLocation.Y - offsetLen);
            g.DrawLine(new Pen(Color.Black, 2), tmp_ptStart, tmp_ptEnd);

            // Alignment pushes the label away from the spoke end into the spoke's quadrant: right
            // and up for 0 to 90, left and up to 180, left and down to 270, right and down beyond.
            AlignH al = AlignH.Right;
            AlignV av = AlignV.Bottom;
            if (_angle <= 90)
            {
                al = AlignH.Left;
            }
            else if(_angle <= 180)
            {
            }
            else if (_angle <= 270)
            {
                av = AlignV.Top;
            }
            else
            {
                al = AlignH.Left;
                av = AlignV.Top;
            }
    
            // The label shows the axis name with the maximum value beneath it.
            _label.FontSpec.Draw(g, pane,string.Format("{0}\r\n{1}",_label.Text,_maxRange), ptLocation.X + rangeLen, ptLocation.Y - offsetLen, al, av, scaleFactor);
        }

        public PointF ValueToScreen(double value)
        {
            // Values beyond either bound yield PointF.Empty instead of a point.
            if (value >= _minRange && value <= _maxRange)
            {
                float rx = tmp_ptStart.X - tmp_ptEnd.X;
                float ry = tmp_ptStart.Y - tmp_ptEnd.Y;
                float rLen = (float)Math.Sqrt(rx * rx + ry * ry);

                // Distance is the value's share of the span above the minimum, which lies at the
                // centre: with span 100 to 200 on a 100-pixel spoke, a value of 150 lies 50 pixels
                // out.
                float valueLen = rLen * ((float)((value - _minRange) / (_maxRange - _minRange)));
                


                float valueRangeLen = valueLen *
                (float)Math.Cos(_angle * (Math.PI / 180.0));
                float valueOffsetLen = valueLen *
                (float)Math.Sin(_angle * (Math.PI / 180.0));

                return new PointF(tmp_ptStart.X + valueRangeLen, tmp_ptStart.Y - valueOffsetLen);
            }
            else
            {
                return PointF.Empty;
            }
        }
    }

        /// <summary>
    /// A collection class containing a list of <see cref="StarCoordItem"/> objects
    /// representing the spokes of a star chart
    /// </summary>
    [Serializable]
    public class StarCoordItems : List<StarCoordItem>
    {
		#region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public StarCoordItems()
        {
        }
        #endregion

        public void Draw(Graphics g, PaneBase pane, float scaleFactor, RectangleF rect)
        {
            // Spokes start at the rectangle's centre and reach the inscribed circle; a 200 by 100
            // rect gives radius 50.
            PointF ptCenter = new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2));
            float coordLen = Math.Min(rect.Width, rect.Height) / 2.0f;//半径
            float coordLen2 = coordLen / 2.0f;
            Pen DashPen = new Pen(Color.Black, 1);
            DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Dashed rings mark the full radius and half of it.
            g.DrawEllipse(DashPen,ptCenter.X-coordLen,ptCenter.Y-coordLen, coordLen * 2, coordLen * 2);
            g.DrawEllipse(DashPen,ptCenter.X-coordLen2,ptCenter.Y-coordLen2,coordLen2*2,coordLen2*2);

            foreach (StarCoordItem item in this)
            {
                // Each item's Draw also records its spoke endpoints, so ValueToScreen is valid
                // only after this runs.
                item.Draw(g, pane, scaleFactor, ptCenter, coordLen);
            }
        }
    }
}
