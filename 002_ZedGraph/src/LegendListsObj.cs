using System;
using System.Collections.Generic;

namespace ZedGraph
{
    /// <summary>
    /// Serializable object that defines a
    /// rectangle with an optional border that can contain
    /// text
    /// any <see cref="FontSpec"/> formatted text can be included.
    /// </summary>
    [Serializable]
    public class LegendListsObj : GraphObj, System.Runtime.Serialization.ISerializable
    {
        #region Field
        /// <summary>
        /// Legend area in pane pixels. When empty, CalcRect replaces it with a 100-pixel-wide strip
        /// at the right of the client area.
        /// </summary>
        private System.Drawing.RectangleF _rect;
        private float _legendWidth = 15;
        private float _legendHeight = 15;
        private float _rowpadding = 1;
        private float _borderpadding = 5;
        private FontSpec _font;
        private Border _border;
        private Fill _fill;
        private LegendListsDockStyle _dockStyle;

        /// <summary>
        /// Handle rectangles, rebuilt by Draw only while the object is selected. HitTest returns a
        /// handle's list index cast to ActionType, so the order they are added in is significant.
        /// </summary>
        /// <summary>
        /// Current schema value that defines the version of the serialized file
        /// </summary>
        public const int schema2 = 16;

        private List<System.Drawing.RectangleF> _tmpStubs = new List<System.Drawing.RectangleF>();
        #endregion

        public float BorderPadding
        {
            get { return _borderpadding; }
            set { _borderpadding = value; }
        }

        public float RowPadding
        {
            get { return _rowpadding; }
            set { _rowpadding = value; }
        }

        public float LegendWidth
        {
            get { return _legendWidth; }
            set { _legendWidth = value; }
        }

        public float LegendHeight
        {
            get { return _legendHeight; }
            set { _legendHeight = value; }
        }

        public LegendListsDockStyle DockStyle
        {
            get { return _dockStyle; }
            set { _dockStyle = value; }
        }

        /// <summary>
        /// 填充类
        /// </summary>
        /// <value>The fill.</value>
        public Fill Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }
        /// <summary>
        /// 边框类
        /// </summary>
        /// <value>The border.</value>
        public Border Border
        {
            get { return _border; }
            set { _border = value; }
        }

        /// <summary>
        /// 字体
        /// </summary>
        /// <value>The font.</value>
        public FontSpec Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// 图例区域  
        /// </summary>
        /// <value>The rect.</value>
        public System.Drawing.RectangleF Rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        /// <summary>
        /// Default constructor that sets the rectangle border and fill
        /// to default values and the location to empty.
        /// </summary>
        public LegendListsObj()
        {
            _rect = System.Drawing.RectangleF.Empty;
            this._font = new FontSpec();
            _font.Border.IsVisible = false;
            this._border = new Border();
            this._fill = new Fill(System.Drawing.Color.White);
            _dockStyle = LegendListsDockStyle.Left;
        }

        /// <summary>
        /// Constructor that sets the rectangle to the specified value
        /// </summary>
        public LegendListsObj(System.Drawing.RectangleF rect)
        {
            _rect = rect;
            this._font = new FontSpec();
            _font.Border.IsVisible = false;
            this._border = new Border();
            this._fill = new Fill(System.Drawing.Color.White);
            _dockStyle = LegendListsDockStyle.Left;
        }

        /// <summary>
        /// Draws each entry of one legend list as a key box followed by its label, filling downward
        /// and wrapping to a new column. x and y are passed by ref so that the next list continues
        /// where this one stopped.
        /// </summary>
        private void DrawLegendLists(
            GraphPane pane,
            System.Drawing.Graphics g, 
            ZedGraph.Legends.LegendList list,
            ref float x,
            ref float y,
            float scaleFactor)
        {
            float maxWidth = 0;
            foreach (ZedGraph.Legends.LegendObj legend in list)
            {
                // The label's size, read below, is measured with the font and text of this Draw
                // call.
                this._font.Draw(g, pane, legend.Name, x + _legendWidth, y, AlignH.Left, AlignV.Top, scaleFactor);
                if (pane.IsCurveGraph)
                {
                    System.Drawing.Pen drawpen = new System.Drawing.Pen(legend.ForcePen, legend.LineWidth);
                    drawpen.DashStyle = legend.LineType;
                    g.DrawLine(drawpen, x, y + _legendHeight / 2, x + _legendWidth, y + _legendHeight / 2);
                }
                else
                {
                    legend.Draw(g, new System.Drawing.RectangleF(x, y, _legendWidth, _legendHeight), Legends.AlignV.Center, Legends.AlignH.Center, scaleFactor);
                }
                // Row height is the larger of the key height and the text height. For example, a
                // key of 15 and text of 12 give a row of 15.
                float maxHeight = Math.Max(_legendHeight, _font.MeasureString(g, legend.Name, scaleFactor).Height);
                maxWidth = Math.Max(_font.MeasureString(g, legend.Name, scaleFactor).Width, maxWidth);
                // Wraps when a second row would pass the bottom. With a row height of 15, a wrap
                // happens once y + 30 > Bottom.
                if (y + maxHeight + maxHeight > _rect.Bottom)
                {
                    y = _rect.Top + 5;
                    // The next column starts after the key, the widest label in this column, and a
                    // 5-pixel gap.
                    x = x + _legendWidth + maxWidth + 5;
                    maxWidth = 0;
                }
                else
                {
                    y = y + maxHeight + RowPadding;
                }
            }
        }

        /// <summary>
        /// Same column layout as DrawLegendLists, but one entry per curve, with the curve drawing
        /// its own key.
        /// </summary>
        private void DrawCurveLegend(
            GraphPane pane,
            System.Drawing.Graphics g,
            ref float x,
            ref float y,
            float scaleFactor)
        {
            float maxWidth = 0;
            foreach (CurveItem curve in pane.CurveList)
            {
                this._font.Draw(g, pane, curve.Label.Text, x + _legendWidth, y, AlignH.Left, AlignV.Top, scaleFactor);
                curve.DrawLegendKey(g, pane, new System.Drawing.RectangleF(x, y, _legendWidth, _legendHeight), scaleFactor);
                float maxHeight = Math.Max(_legendHeight, _font.MeasureString(g, curve.Label.Text, scaleFactor).Height);
                maxWidth = Math.Max(maxWidth, _font.MeasureString(g, curve.Label.Text, scaleFactor).Width);
                if (y + maxHeight + maxHeight > _rect.Bottom)
                {
                    y = _rect.Top + 5;
                    // maxWidth is not reset here, so each new column is spaced by the widest label
                    // seen so far in any column.
                    x = x + maxWidth + _legendWidth + 5;
                }
                else
                {
                    y = y + maxHeight + RowPadding;
                }
            }
        }

        /// <summary>
        /// Render this object to the specified device.
        /// </summary>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="pane">
        /// A reference to the <see cref="GraphPane"/> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.
        /// </param>
        public override void Draw( System.Drawing.Graphics g, PaneBase pane, float scaleFactor )
        {
            GraphPane p = (GraphPane)pane;
            System.Drawing.RectangleF rect = this._rect;
            
            // The fill is drawn before the border so the border stays visible on top of it.
            this._fill.Draw( g, rect );
            this._border.Draw(g, pane, scaleFactor, rect);

            // Saves the caller's clip so legend text that overflows the rectangle is cut off, and
            // the clip can be restored afterwards.
            System.Drawing.Region clipRegion = g.Clip.Clone();
            g.SetClip(rect, System.Drawing.Drawing2D.CombineMode.Replace);

            float x = rect.Left + 5;
            float y = rect.Top + 5;
            // A curve graph explained by points uses the curve list. Any other graph draws every
            // LegendList and then AchieveLegends, all in one continuous column flow.
            if (p.IsCurveGraph && p.ExplainType == ExplainType.Points)
            {
                DrawCurveLegend(p, g, ref x, ref y, 1);
            }
            else
            {
                foreach (ZedGraph.Legends.LegendList list in p.LegendLists)
                    DrawLegendLists(p, g, list, ref x, ref y, 1);
                DrawLegendLists(p, g, p.ZedControl.AchieveLegends, ref x, ref y, 1);
            }
            // The clip is restored before drawing handles, because handles overhang the rectangle
            // by 5 pixels.
            g.SetClip(clipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            if (this.IsSelected)
            {
                _tmpStubs.Clear();
                // 加入回调信息
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Left - 5, rect.Top - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Left + rect.Width / 2 - 5, rect.Top - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Right - 5, rect.Top - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Left - 5, rect.Top + rect.Height / 2 - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Right - 5, rect.Top + rect.Height / 2 - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Left - 5, rect.Bottom - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Left + rect.Width / 2 - 5, rect.Bottom - 5, 10, 10));
                _tmpStubs.Add(new System.Drawing.RectangleF(rect.Right - 5, rect.Bottom - 5, 10, 10));

                // 绘制回调点
                foreach (System.Drawing.RectangleF r in _tmpStubs)
                    Selection.Border.Draw(g, pane, scaleFactor, r);
            }
        }

        /// <summary>
        /// Returns a string representing the value of the <see cref="LegendListsObj"/> object.
        /// </summary>
        /// <param name="pane">
        /// A reference to the <see cref="GraphPane"/> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.
        /// </param>
        /// <param name="shape">
        /// The descriptor <see cref="GraphObj"/> that describes the the shape type for creating
        /// the HTML MAP AREA.
        /// </param>
        /// <param name="coords">
        /// The descriptor <see cref="GraphObj"/> that defines the coordinates for the
        /// HTML MAP AREA, based on the current graphic device (g) and scale factor.
        /// The format of this string is compatible with the HTML 4.0 specification
        /// for MAP AREAs.
        /// </param>
        public override void GetCoords(PaneBase pane, System.Drawing.Graphics g, float scaleFactor,
                        out string shape, out string coords)
        {
            // Coordinates are given as left,top,right,bottom, rounded to whole pixels.
            shape = "legendlist";
            coords = string.Format("{0:f0},{1:f0},{2:f0},{3:f0}",
                            this._rect.Left, this._rect.Top,
                            this._rect.Right, this._rect.Bottom);
        }
        
        #region 序列化

        /// <summary>
        /// The Serialization constructor is declared PROTECTED to allow classes
        /// which inherit from this class to also implement a
        /// deserialization constructor
        /// </summary>
        /// <param name="info">The SerializationInfo instance containing
        /// the information required to serialize the
        /// <see cref="LegendListsObj"/></param>
        /// <param name="context">The StreamingContext instance containing
        /// the source and destination of the serialized stream associated
        /// with the <see cref="LegendListsObj"/></param>
        protected LegendListsObj(System.Runtime.Serialization.SerializationInfo info,
                        System.Runtime.Serialization.StreamingContext context)
            : base( info, context )
        {
            this._rect = (System.Drawing.RectangleF)info.GetValue("rect",
                            typeof(System.Drawing.RectangleF));
            this._font = (FontSpec)info.GetValue("font", typeof(FontSpec));
            this._border = (Border)info.GetValue("border", typeof(Border));
            this._fill = (Fill)info.GetValue("fill", typeof(Fill));
            this._dockStyle = (LegendListsDockStyle)info.GetValue("dockstyle", typeof(LegendListsDockStyle));
            int _curSch = info.GetInt32("schema2");

            // Older streams lack these keys. In that case the field initializers keep the
            // defaults: 15 for width and height, and 1 for row padding.
            if (_curSch > 10)
            {
                _legendHeight = info.GetSingle("legendheight");
                _legendWidth = info.GetSingle("legendwidth");
            }
            if (_curSch > 15)
            {
                _rowpadding = info.GetSingle("rowpadding");
            }
        }
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                        System.Runtime.Serialization.StreamingContext context)
        {
            // Every key is always written, so newly saved data satisfies both schema checks in the
            // deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("schema2", schema2);
            info.AddValue("rect", this._rect);
            info.AddValue("font", this._font);
            info.AddValue("border", this._border);
            info.AddValue("fill", this._fill);
            info.AddValue("dockstyle", this._dockStyle);
            info.AddValue("legendwidth", _legendWidth);
            info.AddValue("legendheight", _legendHeight);
            info.AddValue("rowpadding", _rowpadding);
        }
        #endregion
        /// <summary>
        /// 计算图例位置
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="scaleFactor"></param>
        /// <param name="spaceL"></param>
        /// <param name="spaceR"></param>
        /// <param name="spaceT"></param>
        /// <param name="spaceB"></param>
        /// <param name="tChartRect"></param>
        public void CalcRect(System.Drawing.Graphics g,
            PaneBase pane,
            float scaleFactor,
            float spaceL,
            float spaceR,
            float spaceT,
            float spaceB,
            ref System.Drawing.RectangleF tChartRect)
        {
            // Places the legend in the client area and shrinks tChartRect by the space the legend
            // takes. spaceB is subtracted from the default height only.
            System.Drawing.RectangleF cRect = pane.CalcClientRect(g, scaleFactor);

            if (this._rect.IsEmpty)
            {
                _rect = new System.Drawing.RectangleF(cRect.Right - 100, cRect.Top, 100, cRect.Height - spaceB);
            }

            switch (_dockStyle)
            {
                // A floating legend keeps its own position and takes no space from the chart.
                case LegendListsDockStyle.Float:
                    break;
                // Docking left moves the chart right and narrows it by width plus padding. For
                // example, width 100 and padding 5 give X + 105 and Width - 105.
                case LegendListsDockStyle.Left:
                    this._rect.X = cRect.Left;
                    tChartRect.X += _rect.Width + _borderpadding;
                    tChartRect.Width -= _rect.Width + _borderpadding;
                    break;
                // Docking right only narrows the chart, because the legend sits past its right
                // edge.
                case LegendListsDockStyle.Right:
                    tChartRect.Width -= Rect.Width + _borderpadding;
                    this._rect.X = cRect.Right - Rect.Width;
                    break;
            }
        }

        /// <summary>
        /// Determine if the specified <see cref="PointF"/> lies inside
        /// this <see cref="LegendListsObj" />.
        /// </summary>
        /// <param name="pt">The screen coordinates of the point to be tested,
        /// in pixels</param>
        /// <param name="pane">
        /// A reference to the <see cref="GraphPane"/> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.
        /// </param>
        public override bool PointInBox( System.Drawing.PointF pt, PaneBase pane,
                        System.Drawing.Graphics g, float scaleFactor)
        {
            return _rect.Contains(pt);
        }

        public bool BoxInRect(System.Drawing.RectangleF rc, PaneBase pane,
                        System.Drawing.Graphics g, float scaleFactor)
        {
            System.Drawing.RectangleF intersection = _rect;
            // Any overlap counts, not only full containment.
            intersection.Intersect(rc);
            return !intersection.IsEmpty;
        }

        /// <summary>
        /// Determine if the specified <see cref="PointF"/> lies on a handle or inside
        /// this <see cref="LegendListsObj" />.  This
        /// method is intended to be called by <see cref="GraphObjList.FindClosest"/>
        /// or the <see cref="ZedGraphControl.GraphPane_MouseDownEvent"/>.
        /// </summary>
        /// <param name="pt">The screen coordinates of the point to be tested,
        /// in pixels</param>
        /// <param name="pane">
        /// A reference to the <see cref="GraphPane"/> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.
        /// </param>
        public ActionType HitTest(System.Drawing.PointF pt, PaneBase pane,
                                System.Drawing.Graphics g, float scaleFactor)
        {
            // Handles are tested before the body, so a point on a handle that also lies inside the
            // rectangle returns the handle action. The list stays empty until the object has been
            // drawn while selected.
            for (int i = 0; i < _tmpStubs.Count; i++)
            {
                if (_tmpStubs[i].Contains(pt)) return (ActionType)i;
            }
            if (_rect.Contains(pt)) return ActionType.Body;
            else return ActionType.None;
        }
    }
}
