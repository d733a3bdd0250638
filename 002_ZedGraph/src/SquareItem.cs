using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ZedGraph.Algorithm;

namespace ZedGraph
{
	/// <summary>
	/// Square object
	/// </summary>
	[Serializable]
    public class SquareItem : LineItem, ISerializable
    {
		private Line		_border;
        private Line _majorTicLine;
        private Line _gridLine;
		private Fill		_fill;
        private double _min;
        private double _max;
        private double _majorTic;
        private FontSpec _fontSpec;
        private TextLabel _formulaLeft;
        private TextLabel _formulaTop;
        private TextLabel _formulaRight;
        private TextLabel _formulaBottom;
        /// <summary>
        /// 网格线
        /// </summary>
        public Line GridLine
        {
            get { return _gridLine; }
            set { _gridLine = value; }
        }
        /// <summary>
        /// 主刻度线
        /// </summary>
        public Line MajorTicLine
        {
            get { return _majorTicLine; }
            set { _majorTicLine = value; }
        }
        /// <summary>
        /// 坐标字体
        /// </summary>
        public FontSpec FontSpec
        {
            get { return _fontSpec; }
            set { _fontSpec = value; }
        }
		/// <summary>
		/// Fill class that should be used to fill (make solid color) this curve
		/// </summary>
        public Fill Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }
		/// <summary>
		/// 边线
		/// </summary>
        public Line Border
        {
            get { return _border; }
            set { _border = value; }
        }
        /// <summary>
        /// 刻度步长
        /// </summary>
        public double MajorTic
        {
            get { return _majorTic; }
            set { _majorTic = value; }
        }
        /// <summary>
        /// 左边坐标
        /// </summary>
        public TextLabel FormulaLeft
        {
            get { return _formulaLeft; }
            set { _formulaLeft = value; }
        }
        /// <summary>
        /// 顶部坐标
        /// </summary>
        public TextLabel FormulaTop
        {
            get { return _formulaTop; }
            set { _formulaTop = value; }
        }
        /// <summary>
        /// 右边坐标
        /// </summary>
        public TextLabel FormulaRight
        {
            get { return _formulaRight; }
            set { _formulaRight = value; }
        }
        /// <summary>
        /// 下边坐标
        /// </summary>
        public TextLabel FormulaBottom
        {
            get { return _formulaBottom; }
            set { _formulaBottom = value; }
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }
        /// <summary>
        /// Map the data value into screen coordinates.
        /// </summary>
        /// <remarks>
        /// If the point is invalid, then the mapping returns false.  Otherwise,
        /// the point in pixel coordinates is stored in the <see cref="PointF"/> parameter.
        /// </remarks>
        /// <param name="pane">
        /// The <see cref="GraphPane"/> to use for scale information necessary for the
        /// transform
        /// </param>
        /// <param name="p">The data point in user scale units to be transformed</param>
        /// <param name="i">The ordinal position of the point in the Points array</param>
        /// <param name="pt">The output location in screen pixel coordinate units</param>
        /// <returns>true if the point was valid (i.e., not an "Invalid" point), false
        /// otherwise</returns>
		public bool MapPoint( GraphPane pane, PointPair p, int i,
								out PointF pt )
		{
			pt = PointF.Empty;

			if ( p.IsInvalid )
				return false;

			// The X and Y axes are resolved separately, so a point maps correctly only when both
			// axes share the same range, which ResetCoord arranges.
			Axis xAxis = GetXAxis( pane );
			float x = xAxis.Scale.Transform( IsOverrideOrdinal, i, p.X );
            Axis yAxis = GetYAxis(pane);
            float y = yAxis.Scale.Transform(IsOverrideOrdinal, i, p.Y);

            // Pixel values beyond one million either way are treated as unmappable, and pt stays
            // PointF.Empty.
            if (x < -1e6F || y < -1e6F || x > 1e6F || y > 1e6F)
				return false;
				
			pt = new PointF( x, y );
			return true;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
        /// <param name="minX">X轴最小值</param>
        /// <param name="maxX">X轴最大值</param>
		public SquareItem( double minX, double maxX )
            : base(string.Empty)
		{
            // The square's data corners come from minX and maxX on both axes, so the plot area is
            // always square in data units.
            _points = new SquarePoints(minX, maxX);

			_border = new Line( Color.Black );
            _border.Width = 3.0F;

            _majorTicLine = new Line(Color.Black);
            _majorTicLine.Width = 1.0F;

            _gridLine = new Line(Color.LightGreen);
            _gridLine.Width = 1.0F;
            _gridLine.Style = DashStyle.Dash;

			_fill = new Fill( Color.White );

            _min = minX;
            _max = maxX;

            // Scale labels use a borderless 12 point font with no fill behind the text.
            _fontSpec = new FontSpec("仿宋", 12.0F, Color.Black, false, false, false, Color.Transparent, FontSpec.Default.FillBrush, FillType.None);
            _fontSpec.Border.IsVisible = false;

            _majorTic = 5.0;

            // Each side label pairs a short component name with a percentage formula over the sum
            // of all components.
            _formulaLeft = new TextLabel("C2", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");

            _formulaBottom = new TextLabel("C3", "QCSJB.C3GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");

            _formulaRight = new TextLabel("C4", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");

            _formulaTop = new TextLabel("C5", "(QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
		}
        /// <summary>
        /// 正方形的该方法处理大三角形的计算
        /// </summary>
        public PointPair CalcValue(double left, double bottom, double right, double top)
        {
            PointPair[] vs = this.CalcSquareValue(left, bottom, right, top);

            // The result is where the diagonal p[0]–p[2] crosses the diagonal p[1]–p[3] of the
            // inner rectangle built by CalcSquareValue.
            return MathCalculate.GetCrossPoint(vs[0].X, vs[0].Y, vs[2].X, vs[2].Y, vs[1].X, vs[1].Y, vs[3].X, vs[3].Y);
        }
        /// <summary>
        /// 计算正方形四个边界点的坐标值
        /// </summary>
        public PointPair[] CalcSquareValue(double left, double bottom, double right, double top)
        {
            PointPair[] p = new PointPair[4];
            // The length len is computed here but not used later in this method.
            double len = _max - _min;

            //定义左边线端点
            PointD l_p1 = new PointD(_min, _max - (left - _min));
            PointD l_p2 = new PointD(_max, _max - (left - _min));
            //定义底边线端点
            PointD b_p1 = new PointD(bottom, _min);
            PointD b_p2 = new PointD(bottom, _max);
            //定义右边线端点
            PointD r_p1 = new PointD(_min, right);
            PointD r_p2 = new PointD(_max, right);
            //定义顶边线端点
            PointD t_p1 = new PointD(_max - (top - _min), _min);
            PointD t_p2 = new PointD(_max - (top - _min), _max);

            // p[0] is where the left line meets the bottom line, p[1] left and top, p[2] right and
            // top, and p[3] right and bottom. CalcValue relies on this order.
            p[0] = MathCalculate.GetCrossPoint(l_p1.X, l_p1.Y, l_p2.X, l_p2.Y,
                                b_p1.X, b_p1.Y, b_p2.X, b_p2.Y);

            p[1] = MathCalculate.GetCrossPoint(l_p1.X, l_p1.Y, l_p2.X, l_p2.Y,
                                t_p1.X, t_p1.Y, t_p2.X, t_p2.Y);

            p[2] = MathCalculate.GetCrossPoint(r_p1.X, r_p1.Y, r_p2.X, r_p2.Y,
                                t_p1.X, t_p1.Y, t_p2.X, t_p2.Y);

            p[3] = MathCalculate.GetCrossPoint(r_p1.X, r_p1.Y, r_p2.X, r_p2.Y,
                                b_p1.X, b_p1.Y, b_p2.X, b_p2.Y);

            return p;
        }
        /// <summary>
        /// 将值点转成图像上的坐标点
        /// </summary>
        public PointF[] MapSquareValues(GraphPane pane, PointPair[] vs, PointF[] points)
        {
            PointF[] pts = new PointF[vs.Length];

            for (int i = 0; i < vs.Length; i++)
            {
                // The bool result is ignored. An invalid or off-screen value leaves PointF.Empty
                // in its slot.
                MapPoint(pane, vs[i], 0, out pts[i]);
            }

            return pts;
        }
        /// <summary>
        /// 将值点转成图像上的坐标点
        /// </summary>
        public PointF MapSquareValue(GraphPane pane, PointPair v, PointF[] points)
        {
            PointF pt;
            MapPoint(pane, v, 0, out pt);
            return pt;
        }
		/// <summary>
		/// 构造函数
		/// </summary>
        public SquareItem()
            : base(string.Empty)
		{
            // This constructor sets only the four labels. Border, lines, fill, font and points
            // stay null, and Min, Max and MajorTic stay 0, until they are assigned.
            _formulaLeft = new TextLabel("C2", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            _formulaTop = new TextLabel("C3", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            _formulaRight = new TextLabel("C4", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            _formulaBottom = new TextLabel("C5", "(QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
        }
        /// <summary>
        /// 置正方形坐标
        /// </summary>
        /// <param name="pane"></param>
        public void ResetCoord(GraphPane pane)
        {
            // Both axes get the same fixed linear range, so one data unit is the same length on X
            // and Y apart from the pane's pixel aspect.
            pane.XAxis.Type = AxisType.Linear;
            pane.YAxis.Type = AxisType.Linear;

            pane.XAxis.Scale.MaxAuto = false;
            pane.XAxis.Scale.MinAuto = false;
            pane.XAxis.Scale.Min = _min;
            pane.XAxis.Scale.Max = _max;

            pane.YAxis.Scale.MaxAuto = false;
            pane.YAxis.Scale.MinAuto = false;
            pane.YAxis.Scale.Min = _min;
            pane.YAxis.Scale.Max = _max;
        }
		#region Serialization
		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">
		/// A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">
		/// A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected SquareItem( SerializationInfo info, StreamingContext context ) :
				base( info, context )
		{
			_border = (Line) info.GetValue( "border", typeof(Line) );
            _majorTicLine = (Line)info.GetValue("majorTicLine", typeof(Line));
            _fill = ( Fill ) info.GetValue( "fill", typeof( Fill ) );
            _fontSpec = (FontSpec)info.GetValue("fontSpec", typeof(FontSpec));
            _min = info.GetDouble("min");
            _max = info.GetDouble("max");
            _majorTic = info.GetDouble("majorTic");
            _formulaLeft = (TextLabel)info.GetValue("formulaLeft", typeof(TextLabel));
            _formulaTop = (TextLabel)info.GetValue("formulaTop", typeof(TextLabel));
            _formulaRight = (TextLabel)info.GetValue("formulaRight", typeof(TextLabel));
            _formulaBottom = (TextLabel)info.GetValue("formulaBottom", typeof(TextLabel));
            // Streams from before the grid line (curve schema below this core's) have no
            // "gridline" entry. For those, the grid line is rebuilt with the same defaults the main
            // constructor uses.
            if (info.GetInt32("schema") >= CurveItem.schema)
            {
                _gridLine = (Line)info.GetValue("gridline", typeof(Line));
            }
            else
            {
                _gridLine = new Line(Color.LightGreen);
                _gridLine.Width = 1.0F;
                _gridLine.Style = DashStyle.Dash;
            }

            // Any side label that is missing after deserialization falls back to the same defaults
            // as the parameterless constructor.
            if (_formulaLeft == null) _formulaLeft = new TextLabel("C2", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            if (_formulaTop == null) _formulaTop = new TextLabel("C3", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            if (_formulaRight == null) _formulaRight = new TextLabel("C4", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");
            if (_formulaBottom == null) _formulaBottom = new TextLabel("C5", "(QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ+QCSJB.IC5GZIZ+QCSJB.NC5GZIZ)*100");

            // The corner points are not serialized. They are rebuilt from min and max, so
            // deserialization must read those two values first.
            _points = new SquarePoints(_min, _max);
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			info.AddValue( "border", _border );
            info.AddValue("majorTicLine", _majorTicLine);
            info.AddValue( "fill", _fill );
            info.AddValue("min", _min);
            info.AddValue("max", _max);
            info.AddValue("majorTic", _majorTic);
            info.AddValue("fontSpec", _fontSpec);
            info.AddValue("formulaLeft", _formulaLeft);
            info.AddValue("formulaTop", _formulaTop);
            info.AddValue("formulaRight", _formulaRight);
            info.AddValue("formulaBottom", _formulaBottom);
            info.AddValue("gridline", _gridLine);
        }
		#endregion
		


        public bool GetVertexPoints(GraphPane pane, out PointF[] points, int pos, float scaleFactor)
        {
            points = new PointF[4];

            // The corners go clockwise from the top-left data corner (min, max): top-right, then
            // bottom-right, then bottom-left. Draw and the label layout depend on this order.
            MapPoint(pane, _points[0], 0, out points[0]);
            MapPoint(pane, _points[1], 0, out points[1]);
            MapPoint(pane, _points[2], 0, out points[2]);
            MapPoint(pane, _points[3], 0, out points[3]);

            // This always returns true, even when a corner fails to map.
            return true;
        }
        public static double SIN60 = Math.Sqrt(3);
        public static double COS60 = 0.5;
	    public override void Draw( Graphics g, GraphPane pane, int pos, float scaleFactor )
		{
            // The value and side labels lie outside the chart rectangle, to which the pane clips the
            // curves: the square draws over the whole pane, then gives the clip back.
            Region clip = g.Clip;
            g.SetClip(pane.Rect);
            PointF[] points;
            if (GetVertexPoints(pane, out points, pos, scaleFactor))
            {
                // 正方形的边线
                using (Pen pen = _border.GetPen(pane, scaleFactor))
                {
                    // 刻度线
                    using (Pen ticP = _majorTicLine.GetPen(pane, scaleFactor))
                    {
                        // The four sides connect consecutive corners and close back to corner 0.
                        g.DrawLine(pen, points[0], points[1]);
                        g.DrawLine(pen, points[1], points[2]);
                        g.DrawLine(pen, points[2], points[3]);
                        g.DrawLine(pen, points[3], points[0]);

                        // 绘制网格
                        DrawGrid(g, ticP, pane, points, scaleFactor);
                    }
                }
            }
            g.Clip = clip;
        }
        private void DrawGrid(Graphics g, Pen ticP, GraphPane pane, PointF[] points, float scaleFactor)
        {
            double min;

            // Interior grid lines start one step in from the edge and stop before _max, so they
            // never redraw over the border. A MajorTic of 0 or less would make this loop run
            // forever.
            min = _min + _majorTic;

            for (; min < _max; min += _majorTic)
            {
                PointPair pp0 = new PointPair(min, _min);
                PointF p0 = MapSquareValue(pane, pp0, points);

                PointPair pp1 = new PointPair(min, _max);
                PointF p1 = MapSquareValue(pane, pp1, points);

                PointPair pp2 = new PointPair(_min, min);
                PointF p2 = MapSquareValue(pane, pp2, points);

                PointPair pp3 = new PointPair(_max, min);
                PointF p3 = MapSquareValue(pane, pp3, points);

                //绘制网格线 
                _gridLine.DrawSegment(g, pane, p0.X, p0.Y, p1.X, p1.Y, scaleFactor);
                _gridLine.DrawSegment(g, pane, p3.X, p3.Y, p2.X, p2.Y, scaleFactor);
                //绘制刻度.
                g.DrawLine(ticP, p0.X, p0.Y, p0.X, p0.Y - 10);
                g.DrawLine(ticP, p1.X, p1.Y, p1.X, p1.Y + 10);
                //绘制刻度
                g.DrawLine(ticP, p2.X, p2.Y, p2.X + 10, p2.Y);
                g.DrawLine(ticP, p3.X, p3.Y, p3.X - 10, p3.Y);
            }

            min = _min;

            AlignH left = AlignH.Center;
            AlignH right = AlignH.Center;

            AlignV bottomV = AlignV.Center;
            AlignV topV = AlignV.Center;

            // The label loop includes both ends. Because it uses floating-point steps, the final
            // label appears only if the running sum lands exactly on _max. For example, a step of
            // 5 from 0 reaches 100 exactly.
            for (; min <= _max; min += _majorTic)
            {
                PointPair pp0 = new PointPair(min, _min);
                PointF p0 = MapSquareValue(pane, pp0, points);

                PointPair pp1 = new PointPair(min, _max);
                PointF p1 = MapSquareValue(pane, pp1, points);

                PointPair pp2 = new PointPair(_min, min);
                PointF p2 = MapSquareValue(pane, pp2, points);

                PointPair pp3 = new PointPair(_max, min);
                PointF p3 = MapSquareValue(pane, pp3, points);

                left = AlignH.Center;
                right = AlignH.Center;

                bottomV = AlignV.Center;
                topV = AlignV.Center;

                 // Labels at the two ends are aligned away from the corner, so that labels meeting
                 // at a shared corner do not overlap.
                 if (min == _min)//第一个坐标需要右对齐和左对齐
                {
                    left = AlignH.Right;
                    right = AlignH.Left;

                    bottomV = AlignV.Top;
                    topV = AlignV.Bottom;
                }
                else if (min == _max)//最后一个坐标需要左对齐和右对齐
                {
                    left = AlignH.Left;
                    right = AlignH.Right;

                    bottomV = AlignV.Bottom;
                    topV = AlignV.Top;
                }

                //绘制值.
                _fontSpec.Draw(g, pane, min.ToString("0.00"), p0.X, p0.Y, right, AlignV.Top, scaleFactor);
                // Top-edge labels are placed at an X offset of p3.X - (p1.X - p2.X). In an
                // unrotated square this equals p1.X and mirrors the value order.
                _fontSpec.Draw(g, pane, min.ToString("0.00"), p3.X - (p1.X - p2.X), p1.Y, left, AlignV.Bottom, scaleFactor);

                //绘制值
                _fontSpec.Draw(g, pane, min.ToString("0.00"), p3.X, p3.Y, AlignH.Left, topV, scaleFactor);
                _fontSpec.Draw(g, pane, min.ToString("0.00"), p2.X, p1.Y - (p2.Y - p0.Y), AlignH.Right, bottomV, scaleFactor);
            }

            //绘制图例 
            SizeF size = _fontSpec.MeasureString(g, (min - _majorTic).ToString("0.00"), scaleFactor); // the last value label drawn
            _fontSpec.Draw(g, pane, _formulaLeft.Label, points[0].X - size.Width, points[0].Y + (points[3].Y - points[0].Y) / 2, AlignH.Right, AlignV.Center, scaleFactor);
            _fontSpec.Draw(g, pane, _formulaRight.Label, points[1].X + size.Width, points[0].Y + (points[3].Y - points[0].Y) / 2, AlignH.Left, AlignV.Center, scaleFactor);
            _fontSpec.Draw(g, pane, _formulaTop.Label, points[0].X + (points[1].X - points[0].X) / 2, points[0].Y - size.Height, AlignH.Center, AlignV.Bottom, scaleFactor);
            _fontSpec.Draw(g, pane, _formulaBottom.Label, points[0].X + (points[1].X - points[0].X) / 2, points[2].Y + size.Height, AlignH.Center, AlignV.Top, scaleFactor);
        }

		public override void DrawLegendKey( Graphics g, GraphPane pane, RectangleF rect, float scaleFactor )
		{
		}

		#region Value Handlers

		#region Required Overrides

		/// <summary>
		/// Get the X, Y, and Size values at the specified index position.
		/// </summary>
		/// <param name="pane">
		/// The <see cref="GraphPane"/> of interest
		/// </param>
		/// <param name="i">
		/// The ordinal position of this point in the <see cref="IPointList"/>
		/// </param>
		/// <param name="coords">
		/// An output string containing the X, Y, and Size value information formatted nicely for
		/// putting into a ToolTip or Legend.
		/// </param>
		/// <returns>
		/// true if the returned information is valid: if the calling method should use the information.
		/// </returns>
		public override bool GetCoords( GraphPane pane, int i, out string coords )
		{
			coords = "continue....";
			return true;
		}
		#endregion
		#endregion
	}
}
