/*
 * Holds one plotted sample with up to four component values, the legend symbol that marks it and a
 * row of descriptive field values, and draws it on a GraphPane as a marker with optional text
 * labels. A position comes from one of three mappings: plain X/Y axis scale, a TriagonalItem for
 * three components, or a SquareItem for four. Seven field entries are looked up in the data source
 * and cached. DrawTriagonal, DrawSquare and DrawCoord repeat that lookup while the JH entry is
 * still null, which covers instances built without fields or restored from a stream. DrawFont
 * draws the well and depth label box with a leader line and records the box in _tmpFontBound, so
 * DrawFont must run before PtInFont can report a hit.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using ZedGraph;

namespace ZedGraph
{
    /// <summary>
    /// 图例点
    /// </summary>
    [Serializable]
    public class LegendPoint : ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Component values of the point: X and Y feed every mapping, Z is added for the triangle
        /// mapping, and Z1 is used only by the square mapping.
        /// </summary>
        private double _x;
        private double _y;
        private double _z;
        private double _z1;
        private ZedGraph.Legends.LegendObj _legend;
        private ZedGraph.Legends.FieldValues _dataSource;
        private FontSpec _pointFont;
        private FontSpec _wellFont;
        private FontSpec _depthFont;
        private bool _isShowWell;
        private bool _isShowDepth;
        private bool _isShowLayerNO;
        private bool _isVisiable;
        private bool _showTriagonal;
        /// <summary>
        /// Label anchor in data coordinates. While it still equals (_x, _y), DrawTriagonal and
        /// DrawSquare treat the label as never placed and move the anchor to the mapped marker
        /// position.
        /// </summary>
        private PointD _fontLocation;
        private Fill _maskFill;
        private Border _maskBorder;

        /// <summary>
        /// Cached entries from _dataSource, filled by GetShowFields. The drawing and prompt code
        /// checks each one for null before using it.
        /// </summary>
        private ZedGraph.Legends.FieldValue _tmpFieldWell;
        private ZedGraph.Legends.FieldValue _tmpFieldCH;
        private ZedGraph.Legends.FieldValue _tmpFieldSD1;
        private ZedGraph.Legends.FieldValue _tmpFieldSD2;
        private ZedGraph.Legends.FieldValue _tmpFieldCW;
        private ZedGraph.Legends.FieldValue _tmpFIeldLJJSJL;
        private ZedGraph.Legends.FieldValue _tmpFieldSYJL;
        /// <summary>
        /// Pixel rectangle of the well/depth label as last drawn by DrawFont, or RectangleF.Empty
        /// when neither label line is shown; PtInFont hit-tests against it.
        /// </summary>
        public RectangleF _tmpFontBound;

        public Fill MaskFill
        {
            get { return _maskFill; }
            set { _maskFill = value; }
        }
        public Border MaskBorder
        {
            get { return _maskBorder; }
            set { _maskBorder = value; }
        }
        public PointD FontLocation
        {
            get { return _fontLocation; }
            set { _fontLocation = value; }
        }

        /// <summary>
        /// 数据点是否可见
        /// </summary>
        public bool IsVisiable
        {
            get { return _isVisiable; }
            set { _isVisiable = value; }
        }
        /// <summary>
        /// Switches on the well-name line of the label box; DrawFont and GetFontSize also need the
        /// JH entry to exist with a non-empty value.
        /// </summary>
        public bool IsShowWell
        {
            get { return _isShowWell; }
            set { _isShowWell = value; }
        }
        /// <summary>
        /// Switches on the depth line, which appears only when both the QSJS and ZZJS entries were
        /// found.
        /// </summary>
        public bool IsShowDepth
        {
            get { return _isShowDepth; }
            set { _isShowDepth = value; }
        }
        /// <summary>
        /// Controls the CH text drawn centred on the marker; it is on by default.
        /// </summary>
        public bool isShowLayerNO
        {
            get { return _isShowLayerNO; }
            set { _isShowLayerNO = value; }
        }

        /// <summary>
        /// When set, DrawTriagonal and DrawSquare also outline in red the polygon computed from the
        /// point's values.
        /// </summary>
        public bool IsShowTriagonal
        {
            get { return _showTriagonal; }
            set { _showTriagonal = value; }
        }

        public FontSpec DepthFont
        {
            get { return _depthFont; }
            set { _depthFont = value; }
        }
        public FontSpec WellFont
        {
            get { return _wellFont; }
            set { _wellFont = value; }
        }
        public FontSpec PointFont
        {
            get { return _pointFont; }
            set { _pointFont = value; }
        }
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }

        public double Z1
        {
            get { return _z1; }
            set { _z1 = value; }
        }
        public ZedGraph.Legends.LegendObj Legend
        {
            get { return _legend; }
            set { _legend = value; }
        }
        public ZedGraph.Legends.FieldValues DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Four-component form for the square mapping; Z1 is set after the three-component
        /// constructor has applied all defaults.
        /// </summary>
        public LegendPoint(double c2, double c3, double c4, double c5) : this(c2, c3, c4) { _z1 = c5; }
        /// <summary>
        /// Sets the defaults every other public constructor builds on. These are three 9-point bold
        /// fonts with fill and border hidden, the layer number shown, and the well and depth labels
        /// hidden. The point is visible, with a white mask fill and a black mask border of width 1.
        /// </summary>
        public LegendPoint(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
            _pointFont = new FontSpec();
            _wellFont = new FontSpec();
            _depthFont = new FontSpec();
            _pointFont.Fill.IsVisible = false;
            _pointFont.Border.IsVisible = false;
            _wellFont.Border.IsVisible = false;
            _wellFont.Fill.IsVisible = false;
            _depthFont.Fill.IsVisible = false;
            _depthFont.Border.IsVisible = false;
            _pointFont.Size = 9f;
            _wellFont.Size = 9f;
            _depthFont.Size = 9f;
            _wellFont.IsBold = true;
            _depthFont.IsBold = true;
            _pointFont.IsBold = true;
            _isShowLayerNO = true;
            _isShowDepth = false;
            _isShowWell = false;
            _isVisiable = true;
            // Starting the label anchor on the data point marks it as not yet placed for the
            // triangle and square draw methods.
            _fontLocation = new PointD(_x, _y);
            _maskBorder = new Border(Color.Black, 1);
            _maskFill = new Fill(Color.White);
        }

        /// <summary>
        /// 构造函数，根据给定的位置和兴趣点标识创建一个新的"图例点"
        /// </summary>
        /// <param name="x">数据点的X坐标</param>
        /// <param name="y">数据点的Y坐标</param>
        /// <param name="z">数据点的Z坐标</param>
        /// <param name="legend">数据点的Legend对象</param>
        /// <param name="ds">数据点的数据集</param>
        public LegendPoint(double x, double y, double z, double z1, Legends.LegendObj legend, Legends.FieldValues ds) : this(x, y, z, z1)
        {
            // GetShowFields reads from _dataSource, so it has to run after the field is assigned.
            _legend = legend;
            _dataSource = ds;
            GetShowFields();
        }

        /// <summary>
        /// The copy shares the same legend object but gets its own clone of the data source (when
        /// there is one), fonts, mask border and mask fill, and keeps the display settings.
        /// </summary>
        public LegendPoint(LegendPoint lp)
            : this(lp.X, lp.Y, lp.Z, lp.Z1, lp._legend, lp._dataSource == null ? null : (Legends.FieldValues)lp._dataSource.Clone())
        {
            // These assignments replace the defaults set by the chained constructors with clones
            // of the source's fonts and mask and copies of its flags. The cached field entries
            // were already looked up in the cloned data source by the chained call.
            _fontLocation = lp._fontLocation;
            _maskBorder = lp._maskBorder.Clone();
            _maskFill = lp._maskFill.Clone();
            _pointFont = lp._pointFont.Clone();
            _wellFont = lp._wellFont.Clone();
            _depthFont = lp._depthFont.Clone();
            _isShowWell = lp._isShowWell;
            _isShowDepth = lp._isShowDepth;
            _isShowLayerNO = lp._isShowLayerNO;
            _isVisiable = lp._isVisiable;
            _showTriagonal = lp._showTriagonal;
        }

        /// <summary>
        /// Looks up the seven named entries in _dataSource. With no data source the cached entries
        /// keep what they held before, which is null on a fresh instance.
        /// </summary>
        protected void GetShowFields()
        {
            if (_dataSource != null)
            {
                _tmpFieldCH = _dataSource.Find("CH");
                _tmpFieldWell = _dataSource.Find("JH");
                _tmpFieldSD1 = _dataSource.Find("QSJS");
                _tmpFieldSD2 = _dataSource.Find("ZZJS");
                _tmpFieldCW = _dataSource.Find("CW");
                _tmpFIeldLJJSJL = _dataSource.Find("LJJSJL");
                _tmpFieldSYJL = _dataSource.Find("SYJL");
            }
        }
        /// <summary>
        /// Places the point by X/Y axis scale and takes its legend from the first closed-step
        /// LineItem whose region contains it. If no curve contains the point, the legend stays null
        /// and the marker-drawing methods draw no marker or CH text.
        /// </summary>
        public LegendPoint(double x, double y, Graphics g, GraphPane pane, Legends.FieldValues ds)
            : this(x, y, 0)
        {
            LineItem li;
            // Curves are tested in CurveList order and the loop stops at the first hit, so where
            // regions overlap the earlier curve supplies the legend.
            foreach (CurveItem item in pane.CurveList)
            {
                if (item is LineItem)
                {
                    li = (LineItem)item;
                    if (li.Line.StepType == StepType.Closed)
                    {
                        PointF pt = pane.GeneralTransform(x, y, CoordType.AxisXYScale);
                        if (PointInRegion(pt, g, pane, li))
                        {
                            _legend = li.Legend;
                            break;
                        }
                    }
                }
            }
            _dataSource = ds;
            GetShowFields();
        }

        /// <summary>
        /// Rebuilds the curve's pixel points and tests the point against the spline they form, with
        /// the winding fill rule so overlapping loops still count as inside. Returns false when
        /// BuildPointsArray fails.
        /// </summary>
        public bool PointInRegion(PointF pt, Graphics g, GraphPane pane, LineItem line)
        {
            //  get the array of points for this line
            PointF[] points;
            int count;
            if (line.Line.BuildPointsArray(pane, line, out points, out count))
            {
                //  Create a GraphicsPath object and add the curve to the object
                using (System.Drawing.Drawing2D.GraphicsPath path =
                    new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding))
                {
                    // AddCurve is given count - 2 segments from index 0, so the spline runs
                    // through points 0 to count - 2. With count 5, three segments join points 0 to
                    // 3, and the fill test closes the figure back to point 0.
                    path.AddCurve(points, 0, count - 2, line.Line.SmoothTension);

                    //  Check to see if the point is within the region
                    if (path.IsVisible(pt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a three-component point to pixels. CalcValue turns the components into a PointPair,
        /// and MapTriangleValue places it using the given points. This overload maps any point; the
        /// next one maps this point's own X, Y, Z.
        /// </summary>
        public PointF TransformTriagonalPoint(GraphPane pane, TriagonalItem item, PointD point, PointF[] points)
        {
            PointPair pp = item.CalcValue(point.X, point.Y, point.Z);
            return item.MapTriangleValue(pane, pp, points);
        }

        public PointF TransformTriagonalPoint(GraphPane pane, TriagonalItem item, PointF[] points)
        {
            PointPair pp = item.CalcValue(_x, _y, _z);
            return item.MapTriangleValue(pane, pp, points);
        }

        /// <summary>
        /// Square counterpart of the triangle mapping, adding Z1 as the fourth component; the
        /// overload without a point argument uses this point's own values.
        /// </summary>
        public PointF TransformSquarePoint(GraphPane pane, SquareItem item, PointD point, PointF[] points)
        {
            PointPair pp = item.CalcValue(point.X, point.Y, point.Z, point.Z1);
            return item.MapSquareValue(pane, pp, points);
        }
        public PointF TransformSquarePoint(GraphPane pane, SquareItem item, PointF[] points)
        {
            PointPair pp = item.CalcValue(_x, _y, _z, _z1);
            return item.MapSquareValue(pane, pp, points);
        }
        /// <summary>
        /// Plain X/Y axis-scale mapping to pixels; Z and Z1 play no part.
        /// </summary>
        public PointF TransformCoordPoint(GraphPane pane, PointD point)
        {
            return pane.GeneralTransform(point.X, point.Y, CoordType.AxisXYScale);
        }
        public PointF TransformCoordPoint(GraphPane pane)
        {
            return pane.GeneralTransform(_x, _y, CoordType.AxisXYScale);
        }
        /// <summary>
        /// 在三角形内画该点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="item"></param>
        public void DrawTriagonal(Graphics g, GraphPane pane, TriagonalItem item, Pen ticP, PointF[] points, float scaleFactor)
        {
            // A hidden point draws neither marker, layer number nor outline.
            if (!IsVisiable) return;
            // The lookup is repeated here for instances whose data source was set through the
            // property or restored by deserialization. If the source has no JH entry, the lookup
            // runs again on every draw.
            if (_tmpFieldWell == null) { GetShowFields(); };
            if (_legend != null)
            {
                // The legend's forced size, multiplied by scaleFactor, is the box the CH text is
                // centred in.
                float forceWidth = _legend.ForceWidth;
                float forceHeight = _legend.ForceHeight;
                PointPair pp = item.CalcValue(_x, _y, _z);
                PointF pt = item.MapTriangleValue(pane, pp, points);
                // An anchor still equal to the data point has never been placed. It is moved to
                // the marker's mapped pixel position, converted back to axis-scale data
                // coordinates. After that it no longer matches (_x, _y), so later draws leave it
                // where a user or this step put it.
                if (_fontLocation.X == _x && _fontLocation.Y == _y)
                {
                    Double x, y;
                    pane.ReverseTransform(pt, out x, out y);
                    _fontLocation = new PointD(x, y);
                }
                // NaN pixel coordinates from the mapping skip the marker, the text and the
                // outline.
                if (!double.IsNaN(pt.X) && !double.IsNaN(pt.Y))
                {
                    _legend.Draw(g, pt.X, pt.Y, scaleFactor);
                    // The CH text is drawn only when the layer number is switched on and the entry
                    // exists with a non-empty value.
                    if (_isShowLayerNO && _tmpFieldCH != null)
                    {
                        if (_tmpFieldCH.Value != "")
                        {
                            _pointFont.Draw(g, pane, _tmpFieldCH.Value, pt.X, pt.Y, ZedGraph.AlignH.Center, ZedGraph.AlignV.Center, scaleFactor, new SizeF(forceWidth * scaleFactor, forceHeight * scaleFactor));
                        }
                    }


                    // The three values from CalcTriangleValue are mapped to pixels and joined in a
                    // closed outline: 0 to 1, 1 to 2 and 2 back to 0.
                    if (_showTriagonal)
                    {
                        PointPair[] vv = item.CalcTriangleValue(_x, _y, _z);
                        PointF[] ptf = item.MapTriangleValues(pane, vv, points);
                        // This sets the colour on the caller's pen, so the pen stays red after the
                        // method returns.
                        ticP.Color = Color.Red;
                        g.DrawLine(ticP, ptf[0], ptf[1]);
                        g.DrawLine(ticP, ptf[1], ptf[2]);
                        g.DrawLine(ticP, ptf[2], ptf[0]);
                    }
                }
            }
        }
        /// <summary>
        /// 在正方形内画该点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="item"></param>
        public void DrawSquare(Graphics g, GraphPane pane, SquareItem item, Pen ticP, PointF[] points, float scaleFactor)
        {
            // Follows the same steps as DrawTriagonal but uses the four-component square mapping
            // and a four-sided outline.
            if (!IsVisiable) return;
            if (_tmpFieldWell == null) { GetShowFields(); };
            if (_legend != null)
            {
                float forceWidth = _legend.ForceWidth;
                float forceHeight = _legend.ForceHeight;
                PointPair pp = item.CalcValue(_x, _y, _z, _z1);
                PointF pt = item.MapSquareValue(pane, pp, points);
                // Same never-placed test as the triangle case; Z1 only enters the mapped
                // position of the four-component square values.
                if (_fontLocation.X == _x && _fontLocation.Y == _y)
                {
                    Double x, y;
                    pane.ReverseTransform(pt, out x, out y);
                    _fontLocation = new PointD(x, y);
                }
                if (!double.IsNaN(pt.X) && !double.IsNaN(pt.Y))
                {
                    _legend.Draw(g, pt.X, pt.Y, scaleFactor);
                    if (_isShowLayerNO && _tmpFieldCH != null)
                    {
                        if (_tmpFieldCH.Value != "")
                        {
                            _pointFont.Draw(g, pane, _tmpFieldCH.Value, pt.X, pt.Y, ZedGraph.AlignH.Center, ZedGraph.AlignV.Center, scaleFactor, new SizeF(forceWidth * scaleFactor, forceHeight * scaleFactor));
                        }
                    }


                    // The four mapped values are joined 0 to 1, 1 to 2, 2 to 3 and 3 back to 0.
                    if (_showTriagonal)
                    {
                        PointPair[] vv = item.CalcSquareValue(_x, _y, _z, _z1);
                        PointF[] ptf = item.MapSquareValues(pane, vv, points);
                        ticP.Color = Color.Red;
                        g.DrawLine(ticP, ptf[0], ptf[1]);
                        g.DrawLine(ticP, ptf[1], ptf[2]);
                        g.DrawLine(ticP, ptf[2], ptf[3]);
                        g.DrawLine(ticP, ptf[3], ptf[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the mouse lies in the label rectangle recorded by the last DrawFont. It
        /// returns false whenever the freshly measured label size is zero in either direction, such
        /// as when no label line is enabled or the entries are missing.
        /// </summary>
        public bool PtInFont(Graphics g, PointF ptFontOrg, PointF ptMouse, float scaleFactor)
        {
            SizeF size = GetFontSize(g, scaleFactor);
            if (size.Width > 0 && size.Height > 0)
            {
                return _tmpFontBound.Contains(ptMouse);
            }
            else
                return false;
        }

        /// <summary>
        /// Measures the label box: the heights of the well and depth lines add up, and the width is
        /// the wider of the two. A 40 × 12 well line and a 60 × 12 depth line give 60 × 24; with
        /// neither line drawn the result is 0 × 0.
        /// </summary>
        public SizeF GetFontSize(Graphics g, float scaleFactor)
        {
            SizeF size = new SizeF(0, 0); ;
            SizeF size1;
            if (_isShowWell && _tmpFieldWell != null)
            {
                if (_tmpFieldWell.Value != String.Empty)
                {
                    size1 = g.MeasureString(_tmpFieldWell.Value, _wellFont.GetFont(scaleFactor));
                    size.Height += size1.Height;
                    size.Width = Math.Max(size.Width, size1.Width);
                }
            }
            if (_isShowDepth)
            {
                if (_tmpFieldSD1 != null && _tmpFieldSD2 != null)
                {
                    // The depth text is the two entries joined by a hyphen, the same string
                    // DrawFont prints.
                    size1 = g.MeasureString(String.Format("{0:0.00}-{1:0.00}", _tmpFieldSD1.Value, _tmpFieldSD2.Value), _depthFont.GetFont(scaleFactor));

                    size.Height += size1.Height;
                    size.Width = Math.Max(size.Width, size1.Width);
                }
            }
            return size;
        }

        /// <summary>
        /// A point without a legend has no marker, so its labels start at the label anchor itself.
        /// </summary>
        public void DrawFont(Graphics g, GraphPane pane, PointF pt, PointF ptFont, float scaleFactor)
        {
            if (!IsVisiable) return;
            // A NaN in either the marker point or the anchor skips all label drawing and leaves
            // _tmpFontBound as it was.
            if (float.IsNaN(ptFont.X) || float.IsNaN(ptFont.Y) || float.IsNaN(pt.X) || float.IsNaN(pt.Y))
                return;
            float forceWidth = _legend != null ? _legend.ForceWidth : 0;
            float forceHeight = _legend != null ? _legend.ForceHeight : 0;
            if (_isShowWell || _isShowDepth)
            {
                SizeF size = GetFontSize(g, scaleFactor);
                // The box starts half the scaled marker width to the right of the anchor. With
                // forceWidth 10, scaleFactor 1.2 and anchor X 100, it starts at X 106.
                _tmpFontBound = new RectangleF(ptFont.X + forceWidth / 2 * scaleFactor, ptFont.Y, size.Width, size.Height);
                // The mask fill goes down before the texts so they sit on a plain background, and
                // the border is drawn last so nothing covers it.
                _maskFill.Draw(g, _tmpFontBound);
                using (Pen pen = _maskBorder.GetPen(pane, scaleFactor))
                {
                    // The leader line runs from the marker to a midpoint of the label area
                    // measured from the anchor: the bottom edge when the marker is below, the top
                    // edge when above, the right edge when to the right, otherwise the left edge.
                    // With anchor (100, 50), size 60 × 24 and marker (120, 90), 90 > 74, so the
                    // line ends at (130, 74).
                    if (pt.Y > ptFont.Y + size.Height) { g.DrawLine(pen, pt, new PointF(ptFont.X + size.Width / 2, ptFont.Y + size.Height)); }
                    else if (pt.Y < ptFont.Y) { g.DrawLine(pen, pt, new PointF(ptFont.X + size.Width / 2, ptFont.Y)); }
                    else if (pt.X > ptFont.X + size.Width) { g.DrawLine(pen, pt, new PointF(ptFont.X + size.Width, ptFont.Y + size.Height / 2)); }
                    else { g.DrawLine(pen, pt, new PointF(ptFont.X, ptFont.Y + size.Height / 2)); }

                }
            }
            else
            {
                // No label is drawn, so the recorded box is emptied.
                _tmpFontBound = RectangleF.Empty;
            }
            if (_isShowWell && _tmpFieldWell != null)
            {
                if (_tmpFieldWell.Value != String.Empty)
                {
                    _wellFont.Draw(g, pane, _tmpFieldWell.Value, ptFont.X + forceWidth / 2 * scaleFactor, ptFont.Y,
                                        AlignH.Left, AlignV.Top, scaleFactor);
                }
            }
            if (_isShowDepth)
            {
                if (_tmpFieldSD1 != null && _tmpFieldSD2!=null)
                {
                    // The depth line sits under the well line, offset by the well text's height.
                    _depthFont.Draw(g, pane, String.Format("{0:0.00}-{1:0.00}", _tmpFieldSD1.Value,_tmpFieldSD2.Value),
                                                ptFont.X + forceWidth / 2 * scaleFactor, ptFont.Y + (_isShowWell && _tmpFieldWell != null ? _wellFont.MeasureString(g, _tmpFieldWell.Value, scaleFactor).Height : 0),
                                                AlignH.Left, AlignV.Top, scaleFactor);
                }
            }
            if (_isShowWell || _isShowDepth)
            {
                _maskBorder.Draw(g, pane, scaleFactor, _tmpFontBound);
            }
        }
        /// <summary>
        /// 直角坐标系上绘点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        public void DrawCoord(Graphics g, GraphPane pane, float scaleFactor)
        {
            // Draws the legend marker at the point's X/Y axis-scale position with the CH text
            // centred on it. Unlike the triangle and square methods, it neither moves the label
            // anchor nor checks for NaN.
            if (!IsVisiable) return;
            if (_tmpFieldWell == null) { GetShowFields(); };
            PointF pt = pane.GeneralTransform(_x, _y, CoordType.AxisXYScale);
            if (_legend != null)
            {
                float forceWidth = _legend.ForceWidth;
                float forceHeight = _legend.ForceHeight;
                _legend.Draw(g, pt.X, pt.Y, scaleFactor);
                if (_isShowLayerNO && _tmpFieldCH != null)
                {
                    if (_tmpFieldCH.Value != "")
                    {
                        _pointFont.Draw(g, pane, _tmpFieldCH.Value, pt.X, pt.Y, ZedGraph.AlignH.Center, ZedGraph.AlignV.Center, scaleFactor, new SizeF(forceWidth * scaleFactor, forceHeight * scaleFactor));
                    }
                }

            }
        }

        /// <summary>
        /// Builds a multi-line description from the cached entries, adding a \r\n-separated
        /// labelled line for each entry found. The two conclusion lines are also dropped when their
        /// values are empty. The coordinates close the text at four decimals, so x = 1.5 prints as
        /// 1.5000.
        /// </summary>
        public string GetPrompt()
        {
            string msg = "";
            if (_tmpFieldWell != null)
            {
                msg += ("井号：" + _tmpFieldWell.Value);
            }
            if (_tmpFieldCH != null)
            {
                msg += ("\r\n层号：" + _tmpFieldCH.Value);
            }
            if (_tmpFieldCW != null)
            {
                msg += ("\r\n层位：" + _tmpFieldCW.Value);
            }
            if (_tmpFieldSD1 != null && _tmpFieldSD2 != null)
            {
                msg += String.Format("\r\n深度段：{0:0.00}～{1:0.00}", _tmpFieldSD1.Value, _tmpFieldSD2.Value);
            }
            if (_tmpFIeldLJJSJL != null)
            {
                if (_tmpFIeldLJJSJL.Value != string.Empty)
                {
                    msg += ("\r\n录井解释结论：" + _tmpFIeldLJJSJL.Value);
                }
            }
            if (_tmpFieldSYJL != null)
            {
                if (_tmpFieldSYJL.Value != string.Empty)
                {
                    msg += ("\r\n试油结论：" + _tmpFieldSYJL.Value);
                }
            }
            msg += String.Format("\r\nx={0:0.0000} y={1:0.0000} z= {2:0.0000} z1={3:0.0000}", _x, _y, _z, _z1);
            return msg;
        }

        #region 实现ICloneable接口
        /// <summary>
        /// Returns a new LegendPoint built by the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new LegendPoint(this);
        }
        #endregion

        #region 可序列化实现函数
        /// <summary>
        /// Writes 17 named values whose keys must match those read by the deserialization
        /// constructor; the cached field entries and _tmpFontBound are not written.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("x", _x);
            info.AddValue("y", _y);
            info.AddValue("z", _z);
            info.AddValue("z1", _z1);
            info.AddValue("showtriagonal", _showTriagonal);
            info.AddValue("legend", _legend);
            info.AddValue("dataSource", _dataSource);
            info.AddValue("pointfont", _pointFont);
            info.AddValue("wellfont", _wellFont);
            info.AddValue("depthfont", _depthFont);
            info.AddValue("isshowwell", _isShowWell);
            info.AddValue("isshowdepth", _isShowDepth);
            info.AddValue("isshowlayerno", _isShowLayerNO);
            info.AddValue("isvisiable", _isVisiable);
            info.AddValue("fontlocation", _fontLocation);
            info.AddValue("maskfill", _maskFill);
            info.AddValue("maskborder", _maskBorder);
        }

        /// <summary>
        /// 反序列化构造函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private LegendPoint(SerializationInfo info, StreamingContext context)
        {
            // The cached field entries stay null here, and the marker-drawing methods look them up
            // on the first draw.
            _x = info.GetDouble("x");
            _y = info.GetDouble("y");
            _z = info.GetDouble("z");
            _legend = (Legends.LegendObj)info.GetValue("legend", typeof(Legends.LegendObj));
            _dataSource = (Legends.FieldValues)info.GetValue("dataSource", typeof(Legends.FieldValues));
            _pointFont = (FontSpec)info.GetValue("pointfont", typeof(FontSpec));
            _wellFont = (FontSpec)info.GetValue("wellfont", typeof(FontSpec));
            _depthFont = (FontSpec)info.GetValue("depthfont", typeof(FontSpec));
            _isShowWell = info.GetBoolean("isshowwell");
            _isShowDepth = info.GetBoolean("isshowdepth");
            _isShowLayerNO = info.GetBoolean("isshowlayerno");
            _isVisiable = info.GetBoolean("isvisiable");
            // Z1 and the helper-line flag are read when the stream holds them; streams saved
            // before they were written keep 0 and off.
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "z1") _z1 = info.GetDouble("z1");
                if (entry.Name == "showtriagonal") _showTriagonal = info.GetBoolean("showtriagonal");
            }
            // Font location and mask are read back when the stream holds them (the customised
            // core's FontSpec schema above 10). Otherwise they are rebuilt with the same defaults
            // as the main constructor.
            if (FontSpec.schema >= 10) // every stream of this library holds them (FontSpec schema 10 here, 11 in the customised core)
            {
                // This branch is chosen by the static FontSpec.schema value, not by checking which
                // keys the stream holds.
                _fontLocation = (PointD)info.GetValue("fontlocation", typeof(PointD));
                _maskBorder = (Border)info.GetValue("maskborder", typeof(Border));
                _maskFill = (Fill)info.GetValue("maskfill", typeof(Fill));
            }
            else
            {
                // Same values as the main constructor: the anchor sits on the data point, marking
                // it as not yet placed, with a white fill and a black border of width 1.
                _fontLocation = new PointD(_x, _y);
                _maskFill = new Fill(Color.White); ;
                _maskBorder = new Border(Color.Black, 1);
            }
        }
        #endregion
    }
}
