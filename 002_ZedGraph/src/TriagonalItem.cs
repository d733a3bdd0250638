/*
 * Draws a ternary diagram as a curve item: an equilateral triangle whose base runs from _min to
 * _max on the X axis, with three labelled, ticked sides and a dashed grid. Draw takes the screen
 * vertices from GetVertexPoints, which maps only the two base points of the TrianglePoints list
 * and builds the apex from the base width. It then draws each side in a translated and rotated
 * frame and finally the grid. CalcTriangleValue and CalcValue turn three component values into
 * points in the data plane, and MapTriangleValue(s) convert such points to the screen, taking Y as
 * a fraction of the triangle's screen height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph {
    /// <summary>
    /// 三角形相图类, inherits from <see cref="CurveItem" />
    /// </summary>
    [Serializable]
    public class TriagonalItem : LineItem {
        private Line _border;
        private Line _majorTicLine;
        private Line _gridLine;
        private Fill _fill;
        /// <summary>
        /// Data range of the base. The constructors build the base vertices from it, and the Y
        /// mapping divides by its width, so _max must differ from _min.
        /// </summary>
        private double _min;
        private double _max;
        /// <summary>
        /// Spacing of the ticks and grid lines, in data units; it must be positive, since DrawGrid
        /// keeps adding it until it reaches the range width.
        /// </summary>
        private double _majorTic;
        private FontSpec _fontSpec;

        /// <summary>
        /// Each label supplies the text drawn beside one side: _formula1 on the base, _formula2 on
        /// the side from the right base vertex to the apex, and _formula3 on the side from the apex
        /// back to the left vertex.
        /// </summary>
        private TextLabel _formula1;
        private TextLabel _formula2;
        private TextLabel _formula3;

        /// <summary>
        /// 网格线,默认绿色,
        /// </summary>
        public Line GridLine {
            get { return _gridLine; }
            set { _gridLine = value; }
        }

        /// <summary>
        /// 主刻度线,默认黑色
        /// </summary>
        public Line MajorTicLine {
            get { return _majorTicLine; }
            set { _majorTicLine = value; }
        }

        /// <summary>
        /// 坐标轴上文字的字体设置
        /// </summary>
        public FontSpec FontSpec {
            get { return _fontSpec; }
            set { _fontSpec = value; }
        }

        /// <summary>
        /// 区域填充色
        /// </summary>
        /// <remarks>
        /// 使用此属性访问此对象的 <see cref="Fill"/> 属性。
        /// </remarks>
        /// <value>
        /// <para> 类型 : <see cref="Fill"/> 类 </para>
        /// <para> 默认值 : <see cref="Color.White"/> </para>
        /// </value>

        public Fill Fill {
            get { return _fill; }
            set { _fill = value; }
        }

        /// <summary>
        /// 边界,默认黑色,宽度为3
        /// </summary>
        public Line Border {
            get { return _border; }
            set { _border = value; }
        }

        /// <summary>
        /// 刻度，设定为固定间隔，默认为5
        /// </summary>
        public double MajorTic {
            get { return _majorTic; }
            set { _majorTic = value; }
        }

        /// <summary>
        /// 第一条边对应量
        /// </summary>
        public TextLabel Formula1 {
            get { return _formula1; }
            set { _formula1 = value; }
        }

        /// <summary>
        /// 第二条边对应量
        /// </summary>
        public TextLabel Formula2 {
            get { return _formula2; }
            set { _formula2 = value; }
        }

        /// <summary>
        /// 第三条边对应量
        /// </summary>
        public TextLabel Formula3 {
            get { return _formula3; }
            set { _formula3 = value; }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double Max {
            // Changing Max or Min later does not move the stored vertices, which are built from
            // the range only in the constructors.
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public double Min {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// 将实际坐标值(<see cref="PointPair.X" />, <see cref="PointPair.Y" />)
        /// 映射为屏幕坐标值 <see cref="PointF" />
        /// </summary>
        /// <param name="pane">制图板</param>
        /// <param name="p">当前数据点</param>
        /// <param name="i">数据点序列的索引值，数据点当前所在的位置</param>
        /// <returns></returns>
        public bool MapPoint(GraphPane pane, PointPair p, int i, out PointF pt) {
            // Transforms X and Y through the item's own axes with index i. An invalid point, or
            // one more than a million pixels off in either direction, leaves pt as PointF.Empty
            // and returns false.
            pt = PointF.Empty;

            if (p.IsInvalid)
                return false;

            Axis xAxis = GetXAxis( pane );
            float x = xAxis.Scale.Transform(this.IsOverrideOrdinal, i, p.X);

            Axis yAxis = GetYAxis( pane );
            float y = yAxis.Scale.Transform(this.IsOverrideOrdinal, i, p.Y);

            if (x < -1e6f || y < -1e6f || x > 1e6f || y > 1e6f)
                return false;

            pt = new PointF( x, y );
            return true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TriagonalItem(double minX, double maxX) : base(string.Empty) {
            // The vertex list holds (minX, 0), (maxX, 0) and the apex above the midpoint; for 0 to
            // 100 the apex is (50, 86.6).
            _points = new TrianglePoints(minX, maxX);

            _border = new Line(Color.Black);
            _border.Width = 3f;
            _majorTicLine = new Line(Color.Black);
            _majorTicLine.Width = 1f;
            _gridLine = new Line(Color.LightGreen);
            _gridLine.Width = 1f;
            _gridLine.Style = DashStyle.Dash;
            _fill = new Fill(Color.White);
            _min = minX;
            _max = maxX;
            // Text is drawn without border or fill; its angle is reset to 0 before each side,
            // inside that side's rotated frame.
            _fontSpec = new FontSpec("仿宋", 12, Color.Black, false, false, false, Color.Transparent, ZedGraph.FontSpec.Default.FillBrush, FillType.None);
            _fontSpec.Border.IsVisible = false;
            _majorTic = 5;

            // The expression strings here end in a factor of 100; the parameterless constructor
            // and the deserializing defaults use the same labels without it.
            _formula1 = new TextLabel("C3/∑C", "QCSJB.C3GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)*100");
            _formula3 = new TextLabel("C2/∑C", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)*100");
            _formula2 = new TextLabel("C4/∑C", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)*100");
        }

        /// <summary>
        /// Takes the first two crossings from CalcTriangleValue and crosses the line from vs[0] to
        /// (_max, 0) with the line from vs[1] to (_min, 0). When the three values add up to the
        /// range width, all three crossings coincide and that point is returned; on 0 to 100 with
        /// each value 33.33 it is (50, 28.87).
        /// </summary>
        public PointPair CalcValue(double x1, double x2, double x3) {
            PointPair[] vs = CalcTriangleValue(x1, x2, x3);
            return Algorithm.MathCalculate.GetCrossPoint(vs[0].X, vs[0].Y, _max, 0, vs[1].X, vs[1].Y, _min, 0);
        }

        /// <summary>
        /// SIN60 holds √3, about 1.732, so heights are written as value * SIN60 / 2: a distance of
        /// 50 along a side rises 43.3. COS60 is 0.5.
        /// </summary>
        public static double SIN60 = Math.Sqrt(3);
        public static double COS60 = 0.5;

        /// <summary>
        /// 给定一组三角坐标量，返回三角形三边的切线交点
        /// </summary>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="x3"></param>
        /// <returns></returns>
        public PointPair[] CalcTriangleValue(double x1, double x2, double x3) {
            // Builds three lines, each parallel to one side. Through v and v1 runs a horizontal at
            // height x3 * √3 / 2. Through v2 and v3 runs a line of slope -√3 crossing the base at
            // _min + len - x1, and through v4 and v5 a line of slope √3 crossing it at _min + x2.
            // vs[0] crosses the horizontal with the first slanted line, vs[1] with the second, and
            // vs[2] the two slanted lines. On 0 to 100 with x1 = x2 = x3 = 50 they are (25, 43.3),
            // (75, 43.3) and (50, 0).
            PointPair[] vs = new PointPair[3];
            double len = _max - _min;

            PointD v = new PointD(x3 / 2 + _min, x3 * SIN60 / 2);
            PointD v1 = new PointD(_max, x3 * SIN60 / 2);
            PointD v2 = new PointD((len - x1) / 2 + _min, (len - x1) * SIN60 / 2);
            PointD v3 = new PointD((len - x1) + _min, 0);
            PointD v4 = new PointD(x2 + _min, 0);
            PointD v5 = new PointD(_max - (len - x2) / 2, (len - x2) * SIN60 / 2);

            vs[0] = Algorithm.MathCalculate.GetCrossPoint(v.X, v.Y, v1.X, v1.Y, v2.X, v2.Y, v3.X, v3.Y);
            vs[1] = Algorithm.MathCalculate.GetCrossPoint(v.X, v.Y, v1.X, v1.Y, v4.X, v4.Y, v5.X, v5.Y);
            vs[2] = Algorithm.MathCalculate.GetCrossPoint(v4.X, v4.Y, v5.X, v5.Y, v2.X, v2.Y, v3.X, v3.Y);

            return vs;
        }

        /// <summary>
        /// 根据图像的三个顶点坐标，将每个实际的二维坐标(PointPair.X, PointPair.Y)换算成图像上的坐标值（PointF）
        /// 不包含最上面的点
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="vs"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public PointF[] MapTriangleValues(GraphPane pane, PointPair[] vs, PointF[] points) {
            // The result matches vs in length. MapPoint supplies each X, and each Y is replaced as
            // in MapTriangleValue, so the Y axis scale plays no part. points needs the left base
            // vertex at index 0 and the apex at index 2.
            PointF[] pfs = new PointF[vs.Length];
            for (int i = 0; i < vs.Length; i++) {
                MapPoint(pane, vs[i], 0, out pfs[i]);
                float dy = points[2].Y - points[0].Y;
                pfs[i].Y = points[0].Y + (float)(dy * (vs[i].Y * 2 / SIN60 / (_max - _min)));
            }
            return pfs;
        }

        /// <summary>
        /// 根据图像的三个顶点坐标，将实际的二维坐标(PointPair.X, PointPair.Y)换算成图像上的坐标值（PointF）
        /// 不包含最上面的点
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="v"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public PointF MapTriangleValue(GraphPane pane, PointPair v, PointF[] points) {
            // Y is taken as a fraction of the triangle's height: y * 2 / √3 / (_max - _min) is 0
            // on the base and 1 at height (_max - _min) * √3 / 2. That fraction is then placed
            // between points[0].Y and points[2].Y. On 0 to 100, y = 43.3 gives 0.5, halfway up the
            // screen triangle.
            PointF pf;
            MapPoint(pane, v, 0, out pf);
            float dy = points[2].Y - points[0].Y;
            pf.Y = points[0].Y + (float)(dy * (v.Y * 2 / SIN60 / (_max - _min)));
            return pf;
        }

        #region ISerializable 成员

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public TriagonalItem() : this(0, 100) {
            // Builds the 0 to 100 item and replaces the three labels with the variants whose
            // expressions lack the factor of 100.
            _formula1 = new TextLabel("C3/∑C", "QCSJB.C3GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");
            _formula3 = new TextLabel("C2/∑C", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");
            _formula2 = new TextLabel("C4/∑C", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");
        }

        /// <summary>
        /// 重设坐标轴
        /// </summary>
        /// <param name="pane"></param>
        public void ResetCoord(GraphPane pane) {
            // Makes both axes linear and fixes their limits: X to the item's range, and Y from 0
            // to _max * 2 / √3, which for 0 to 100 is about 115.5.
            pane.XAxis.Type = AxisType.Linear;
            pane.YAxis.Type = AxisType.Linear;
            pane.XAxis.Scale.MaxAuto = false;
            pane.XAxis.Scale.MinAuto = false;
            pane.XAxis.Scale.Min = _min;
            pane.XAxis.Scale.Max = _max;
            pane.YAxis.Scale.MaxAuto = false;
            pane.YAxis.Scale.MinAuto = false;
            pane.YAxis.Scale.Min = 0;
            pane.YAxis.Scale.Max = _max * 2 / Math.Sqrt(3);
        }

        /// <summary>
        /// TriagonalItem 类的特殊构造函数 (用于可序列化操作).
        /// </summary>
        /// <param name="info">反序列化所需的序列化信息.</param>
        /// <param name="context">反序列化所需的流的上下文.</param>
        protected TriagonalItem(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // The vertex list is not read from the stream but rebuilt from the restored range
            // below, and missing labels fall back to the parameterless constructor's variants.
            _border = (Line)info.GetValue("border", typeof(Line));
            _majorTicLine = (Line)info.GetValue("majorTicLine", typeof(Line));
            _fill = (Fill)info.GetValue("fill", typeof(Fill));
            _fontSpec = (FontSpec)info.GetValue("fontSpec", typeof(FontSpec));
            _min = info.GetDouble("min");
            _max = info.GetDouble("max");
            _majorTic = info.GetDouble("majorTic");

            _formula1 = (TextLabel)info.GetValue("formula1", typeof(TextLabel));
            _formula2 = (TextLabel)info.GetValue("formula2", typeof(TextLabel));
            _formula3 = (TextLabel)info.GetValue("formula3", typeof(TextLabel));

            if (_formula1 == null) _formula1 = new TextLabel("C3/∑C", "QCSJB.C3GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");
            if (_formula3 == null) _formula3 = new TextLabel("C2/∑C", "QCSJB.C2GZIZ/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");
            if (_formula2 == null) _formula2 = new TextLabel("C4/∑C", "(QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)/(QCSJB.C1GZIZ+QCSJB.C2GZIZ+QCSJB.C3GZIZ+QCSJB.IC4GZIZ+QCSJB.NC4GZIZ)");

            _points = new TrianglePoints(_min, _max);

            // Streams whose curve schema is below this core's hold no grid line, so the default
            // dashed light-green line is built instead.
            if (info.GetInt32("schema") >= CurveItem.schema) {
                _gridLine = (Line)info.GetValue("gridline", typeof(Line));
            } else {
                _gridLine = new Line(Color.LightGreen);
                _gridLine.Width = 1f;
                _gridLine.Style = DashStyle.Dash;
            }
        }

        /// <summary>
        /// TriagonalItem 类的可序列化方法 (用于实现 <see cref="ISerializable" /> 接口).
        /// </summary>
        /// <param name="info">序列化所需的序列化信息.</param>
        /// <param name="context">序列化所需的流的上下文.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Key names written here must match those read by the deserializing constructor, which
            // reads the grid line only when the stored schema check passes.
            base.GetObjectData(info, context);
            info.AddValue("border", _border);
            info.AddValue("majorTicLine", _majorTicLine);
            info.AddValue("fill", _fill);
            info.AddValue("min", _min);
            info.AddValue("max", _max);
            info.AddValue("majorTic", _majorTic);
            info.AddValue("fontSpec", _fontSpec);
            info.AddValue("formula1", _formula1);
            info.AddValue("formula2", _formula2);
            info.AddValue("formula3", _formula3);
            info.AddValue("gridline", _gridLine);
        }

        #endregion
        #region // 绘图

        /// <summary>
        /// 按照间隔均匀设定图像的各个顶点的屏幕坐标值
        /// </summary>
        /// <param name="pane"></param>
        /// <returns></returns>
        public bool GetVertexPoints( GraphPane pane, out PointF[] points, int pos, float scaleFactor ) {
            // Only the two base vertices are mapped. The apex sits above their midpoint at √3
            // times half the base width in pixels, so the triangle is equilateral on screen
            // whatever the Y scale. A base from (100, 400) to (300, 400) puts the apex at (200,
            // 226.8). The result is always true.
            points=new PointF[3];

            MapPoint( pane, _points[0], 0, out points[0] );
            MapPoint( pane, _points[1], 0, out points[1] );

            float dx=(points[1].X-points[0].X)/2;
            float y=points[0].Y-(float)Math.Sqrt( 3 )*dx;
            points[2].Y=y;
            points[2].X=points[0].X+dx;
            return true;
        }

        /// <summary>
        /// 绘制刻度
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="p"></param>
        /// <param name="pts"></param>
        /// <param name="scaleFactor"></param>
        public void DrawTic( Graphics g, GraphPane pane, Pen p, float scaleFactor,float minx,float maxx, bool isInside) {
            // Tick spacing in pixels is the screen X of _min + _majorTic minus minx, the left base
            // vertex. With range 0 to 100, a tick of 5 and a base from 100 to 300 pixels, ticPos
            // is 110 and xs is 10. Ticks are then drawn at local x 10, 20, … 190, each from y 10
            // to -10 across the side, so the loop stops one step before the far vertex.
            Axis axis = GetXAxis( pane );
            float ticPos = axis.Scale.Transform( this.IsOverrideOrdinal, 0, _min + _majorTic );
            float xs = ticPos - minx;
            if (isInside) {
                for (float x = xs; x <= maxx - minx - xs; x = x + xs)
                    g.DrawLine(p, x, 10, x, -10);
            } else {
                for (float x = xs; x <= maxx - minx - xs; x = x + xs)
                    g.DrawLine(p, x, 10, x, -10);
            }
        }

        /// <summary>
        /// 绘制刻度线
        /// </summary>
        public void DrawLine( Graphics g, GraphPane pane, Pen p, float scaleFactor, float w, bool isInside ) {
            // Draws the side along the local X axis from 0 to w and labels its start with _max and
            // its end with _min, both without decimals. isInside puts the text above the line
            // instead of below it; every caller here passes false.
            g.DrawLine( p, 0, 0, w, 0 );
            _fontSpec.Angle = 0;
            if (isInside) {
                _fontSpec.Draw( g, pane, _max.ToString( "0" ), 0, 0, AlignH.Left, AlignV.Bottom, scaleFactor );
                _fontSpec.Draw( g, pane, _min.ToString( "0" ), w, 0, AlignH.Right, AlignV.Bottom, scaleFactor );
            } else {
                _fontSpec.Draw( g, pane, _max.ToString( "0" ), 0, 0, AlignH.Left, AlignV.Top, scaleFactor );
                _fontSpec.Draw( g, pane, _min.ToString( "0" ), w, 0, AlignH.Right, AlignV.Top, scaleFactor );
            }
        }

        /// <summary>
        /// 绘制边1,即第1,2顶点间的边
        /// </summary>
        public void DrawLine1( Graphics g, GraphPane pane, Pen p, Pen ticP, PointF[] points, float scaleFactor ) {
            // The translation is prepended, so the local origin is vertex 0 within the current
            // transform. Ticks, end values and the label are drawn in that frame, and the saved
            // transform is restored at the end.
            Matrix matrix = g.Transform;
            Matrix matrix1=g.Transform.Clone();
            matrix1.Translate( points[0].X, points[0].Y, MatrixOrder.Prepend );
            g.Transform=matrix1;
            DrawLine( g, pane, p, scaleFactor, points[1].X-points[0].X,false);
            DrawTic(g, pane, ticP, scaleFactor, points[0].X, points[1].X, false);
            _fontSpec.Draw(g, pane, _formula1.Label, (points[1].X - points[0].X) / 2, 5, AlignH.Center, AlignV.Top, scaleFactor);
            g.Transform= matrix;
        }

        /// <summary>
        /// 绘制边2，即第2，3顶点间的边
        /// </summary>
        public void DrawLine2( Graphics g, GraphPane pane, Pen p, Pen ticP, PointF[] points, float scaleFactor ) {
            // The frame starts at the right base vertex and is turned -120 degrees, so local X
            // runs up and left to the apex and local +Y points out of the triangle, where the
            // label at y 5 lands. The base width serves as the side length because the triangle is
            // equilateral.
            Matrix matrix=g.Transform;
            Matrix matrix1=g.Transform.Clone();
            matrix1.Translate( points[1].X, points[1].Y, MatrixOrder.Prepend );
            matrix1.Rotate( -120, MatrixOrder.Prepend );
            g.Transform=matrix1;
            DrawLine( g, pane, p, scaleFactor, points[1].X-points[0].X,false);
            DrawTic(g, pane, ticP, scaleFactor, points[0].X, points[1].X, false);
            _fontSpec.Draw(g, pane, _formula2.Label, (points[1].X - points[0].X) / 2, 5, AlignH.Center, AlignV.Top, scaleFactor);
            g.Transform=matrix;
        }

        /// <summary>
        /// 绘制边3，即第3，1顶点间的边
        /// </summary>
        public void DrawLine3( Graphics g, GraphPane pane, Pen p, Pen ticP, PointF[] points, float scaleFactor ) {
            // Starts at the apex, turned 120 degrees so local X runs down and left to vertex 0,
            // with local +Y again pointing outward.
            Matrix matrix=g.Transform;
            Matrix matrix1=g.Transform.Clone();
            matrix1.Translate( points[2].X, points[2].Y, MatrixOrder.Prepend );
            matrix1.Rotate( 120, MatrixOrder.Prepend );
            g.Transform=matrix1;
            DrawLine( g, pane, p, scaleFactor, points[1].X-points[0].X,false);
            DrawTic(g, pane, ticP, scaleFactor, points[0].X, points[1].X, false);
            _fontSpec.Draw(g, pane, _formula3.Label, (points[1].X - points[0].X) / 2, 5, AlignH.Center, AlignV.Top, scaleFactor);
            g.Transform=matrix;
        }
        #endregion

        /// <summary>
        /// 绘制图像的基本外轮廓
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="pos"></param>
        /// <param name="scaleFactor"></param>
        public override void Draw( Graphics g, GraphPane pane, int pos, float scaleFactor ) {
            // The labels and, on a wide chart, the apex lie outside the chart rectangle, to which the
            // pane clips the curves: the triangle draws over the whole pane, then gives the clip back.
            Region clip = g.Clip;
            g.SetClip( pane.Rect );
            PointF[] points;
            // Sides are drawn before the grid, and both pens are disposed once all four calls
            // finish.
            if (GetVertexPoints( pane, out points, pos, scaleFactor )) {
                using (Pen pen=_border.GetPen( pane, scaleFactor ))
                using (Pen pen2 = _majorTicLine.GetPen(pane, scaleFactor)) {
                    DrawLine1( g, pane, pen, pen2, points, scaleFactor );
                    DrawLine2( g, pane, pen, pen2, points, scaleFactor );
                    DrawLine3( g, pane, pen, pen2, points, scaleFactor );
                    DrawGrid( g, pane, points, scaleFactor );
                }
            }
            g.Clip = clip;
        }

        /// <summary>
        /// 绘制图像的网格线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="points"></param>
        /// <param name="scaleFactor"></param>
        private void DrawGrid(Graphics g,GraphPane pane,PointF[] points,float scaleFactor) {
            // Each step draws the three grid lines for one tick value, x counted from _min; the
            // loop runs below the range width so the border itself is not redrawn.
            for (double x = _majorTic; x < _max - _min; x += _majorTic) {
                // For x = 20 on 0 to 100: pt1 = (10, 17.32) on the left side, pt2 = (20, 0) on the
                // base, pt3 = (90, 17.32) its mirror on the right side, and pt4 = (60, 69.28) on
                // the right side at distance 80 from its base vertex.
                PointPair pt1 = new PointPair(_min + x * COS60, x * SIN60 / 2);
                PointF ptf1 = MapTriangleValue(pane, pt1, points);
                PointPair pt2 = new PointPair(_min + x, 0);
                PointF ptf2 = MapTriangleValue(pane, pt2, points);
                PointPair pt3 = new PointPair(_min + _max - pt1.X, pt1.Y);
                PointF ptf3 = MapTriangleValue(pane, pt3, points);
                PointPair pt4 = new PointPair(_max - (_max - _min - x) * COS60, (_max - _min - x) * SIN60 / 2);
                PointF ptf4 = MapTriangleValue(pane, pt4, points);

                // pt1 to pt2 runs parallel to the right side, pt1 to pt3 parallel to the base, and
                // pt2 to pt4 parallel to the left side.
                _gridLine.DrawSegment(g, pane, ptf1.X, ptf1.Y, ptf2.X, ptf2.Y, scaleFactor);
                _gridLine.DrawSegment(g, pane, ptf1.X, ptf1.Y, ptf3.X, ptf3.Y, scaleFactor);
                _gridLine.DrawSegment(g, pane, ptf2.X, ptf2.Y, ptf4.X, ptf4.Y, scaleFactor);
            }
        }

        #region 其它实现或重写的方法

        /// <summary>
        /// Draws nothing, so the item shows no legend key.
        /// </summary>
        public override void DrawLegendKey( Graphics g, GraphPane pane, RectangleF rect, float scaleFactor ) {

        }

        /// <summary>
        /// 传回指定索引处的值，语句在tooltip中显示
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="i"></param>
        /// <param name="coords"></param>
        /// <returns></returns>
        public override bool GetCoords( GraphPane pane, int i, out string coords ) {
            // Returns true with the same fixed text for every index.
            coords = "continue....";
            return true;
        }
        #endregion
    }
}
