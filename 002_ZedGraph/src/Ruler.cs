using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace ZedGraph
{
    [Serializable]
    public class Ruler : ICloneable, ISerializable, IDisposable
    {
        public const int Gap = 10;

        /// <summary>
        /// Current schema value that defines the version of the serialized file
        /// </summary>
        public const int schema2 = 10;

        #region Fields
        private double _value;

        private bool _isVisible = true;
        private Symbol _symbol;
        private Scale _ownerScale;
        private LineBase _line;
        private bool _showLine = true;
        private bool _editable = true;
        private string _tooltipTitle = string.Empty;

        private RulerTypes _rulerType;

        // Label data:
        private bool _labelVisible;
        private Font _labelFont = 
            new Font( FontFamily.GenericSansSerif, 9.75f );
        private int _labelGap = 2;
        private Color _labelForeColor = Color.Black;
        private Color _labelBackColor = Color.Transparent;
        private Border _labelBorder = new Border(Color.Black, 1.0f);

        public object Tag;
        
        #endregion

        #region Properties

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }
   
        public Symbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        public LineBase Line
        {
            get { return _line; }
            set { _line = value; }
        }

        public Color Color
        {
            get { return _line.Color; }
            set { _line.Color = _symbol.Fill.Color = value; }
        }
        
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }
        
        public bool ShowLine
        {
            get { return _showLine; }
            set { _showLine = value; }
        }

        public RulerTypes RulerType
        {
            get { return _rulerType; }
            set { _rulerType = value; }
        }

        /// <summary>
        /// Text used as the <see cref="Ruler"/> label.
        /// </summary>
        public string TooltipTitle
        {
            get { return _tooltipTitle; }
            set { _tooltipTitle = value;  }
        }

        /// <summary>
        /// Indicates whether the <see cref="Ruler"/> label is drawn.
        /// </summary>
        public bool IsLabelVisible
        {
            get { return _labelVisible; }
            set { _labelVisible = value; }
        }

        /// <summary>
        /// Font used to draw the <see cref="Ruler"/> label.
        /// </summary>
        public Font LabelFont
        {
            get { return _labelFont; }
            set { _labelFont = value; }
        }

        /// <summary>
        /// Gap between ruler label and axis.
        /// </summary>
        public int LabelGap
        {
            get { return _labelGap; }
            set { _labelGap = value; }
        }

        /// <summary>
        /// Font color to used for the <see cref="Ruler"/> label.
        /// </summary>
        public Color LabelForeColor
        {
            get { return _labelForeColor; }
            set { _labelForeColor = value; }
        }

        /// <summary>
        /// Background color to the used behind the <see cref="Ruler"/>
        /// label.  Set to <see cref="Color.Transparent"/> for no background
        /// color (the default).
        /// </summary>
        public Color LabelBackColor
        {
            get { return _labelBackColor; }
            set { _labelBackColor = value; }
        }

        public Border LabelBorder
        {
            get { return _labelBorder; }
            set { _labelBorder = value; }
        }
        #endregion

        #region Constructors
        public Ruler( double value, Scale scale )
            : this( value, scale, Color.Gray )
        {
        }

        public Ruler( double value, Scale scale, Color color )
            : this( value, scale, SymbolType.Triangle, color )
        {
        }

        public Ruler( double value, Scale scale, SymbolType symbolType,
                    Color color )
        {
            this._value = value;
            this._line = new LineBase();
            this._line.Color = color;
            this._symbol = new Symbol( symbolType, color );
            this._symbol.Fill = new Fill( color );
            this._symbol.Size = 17f;
            this._symbol.Border = new Border( Color.DarkGray, 1.0f );
            this._symbol.IsAntiAlias = true;
            this._ownerScale = scale;
        }

        public Ruler( double value, Scale scale, SymbolType symbolType,
            Color color, Color borderColor, float symbolSize, float lineWidth,
            float borderSize, bool editable, bool showLine )
        {
            this._value = value;
            this._line = new LineBase();
            this._line.Color = color;
            this._line.Width = lineWidth;
            this._symbol = new Symbol( symbolType, color );
            this._symbol.Fill = new Fill( color );
            // With a transparent fill there is no color for the line. When the line is shown and
            // the border is visible, the border color is used for the line instead.
            if ( showLine && color == Color.Transparent &&
                                borderColor != Color.Transparent )
            {
                this._line.Color = borderColor;
            }
            this._symbol.Size = symbolSize;
            this._symbol.Border = new Border( borderColor, borderSize );
            this._symbol.IsAntiAlias = true;
            this._ownerScale = scale;
            this._editable = editable;
            this._showLine = showLine;
        }
      
        public Ruler( Ruler rhs )
        {
            this._isVisible = rhs.IsVisible;
            this._value = rhs.Value;
            // The symbol and line are deep copied, so changing the copy leaves the source alone.
            // The owner scale, label font and label border are shared with the source.
            this._symbol = new Symbol( rhs.Symbol );
            this._line = new LineBase( rhs.Line );
            this._ownerScale = rhs._ownerScale;
            this._editable = rhs.Editable;
            this._showLine = rhs.ShowLine;
            this._rulerType = rhs._rulerType;
            this._tooltipTitle = rhs._tooltipTitle;
            this._labelBackColor = rhs._labelBackColor;
            this._labelBorder = rhs._labelBorder;
            this._labelFont = rhs._labelFont;
            this._labelForeColor = rhs._labelForeColor;
            this._labelGap = rhs._labelGap;
            this._labelVisible = rhs._labelVisible;
            // Only a Tag that implements ICloneable is copied; any other Tag object is shared
            // between both rulers.
            if ( rhs.Tag is ICloneable )
                Tag = ((ICloneable)rhs.Tag).Clone();
            else
                Tag = rhs.Tag;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Typical Create-Only-From-Serialization-Constructor for serializable objects.
        /// </summary>
        /// <param name="info">Container of serialization information.</param>
        /// <param name="context">Container of serialization context.</param>
        protected Ruler( SerializationInfo info, StreamingContext context )
        {
            // The schema 2 value is not used right now, but left in the code
            // as a sample.  This just serves as a version for any future changes.
            int sch = info.GetInt32( "schema2" );
            // Only these fields are read back. After deserialization the label settings and Tag
            // keep their field defaults, because GetObjectData never writes them.
            _value = info.GetDouble( "value" );
            _isVisible = info.GetBoolean( "isVisible" );
            _symbol = (Symbol)info.GetValue( "symbol", typeof(Symbol) );
            _ownerScale = (Scale)info.GetValue( "ownerScale", typeof(Scale) );
            _line = (LineBase)info.GetValue( "line", typeof(LineBase) );
            _showLine = info.GetBoolean( "showLine" );
            _editable = info.GetBoolean( "editable" );
            _tooltipTitle = info.GetString( "tooltipTitle" );
            _rulerType = (RulerTypes)info.GetValue( "rulerType", typeof(RulerTypes) );
        }

        /// <summary>
        /// Populate the SerializationInfo with data needed to serialize the target object.
        /// </summary>
        /// <param name="info">Container of serialization information.</param>
        /// <param name="context">Container of serialization context.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The keys written here must match the names read in the serialization constructor
            // exactly.
            info.AddValue( "schema2", schema2 );
            info.AddValue( "value", _value );
            info.AddValue( "isVisible", _isVisible );
            info.AddValue( "symbol", _symbol );
            info.AddValue( "ownerScale", _ownerScale );
            info.AddValue( "line", _line );
            info.AddValue( "showLine", _showLine );
            info.AddValue( "editable", _editable );
            info.AddValue( "tooltipTitle", _tooltipTitle );
            info.AddValue( "rulerType", _rulerType );
            // Note: the Tag object is not serialized and is therefore not preserved
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new Ruler( this );
        }

        #endregion

        #region Methods
        public void Draw( Graphics g, GraphPane pane, float scaleFactor )
        {
            // Without an owner scale there is no way to turn the value into a pixel, so nothing is
            // drawn.
            if ( !_isVisible || _ownerScale == null )
                return;
            float pos;
            float length;
            RectangleF rect = pane.Chart.Rect;

            pos = _ownerScale.Transform( _value );
            length = rect.Height;

            // On an X axis the symbol sits at the value along the axis and 5 pixels below the
            // chart height. On any other axis it sits 5 pixels in from the left, at the value's
            // pixel.
            if ( _ownerScale._ownerAxis is XAxis ||
                            _ownerScale._ownerAxis is X2Axis )
            {
                _symbol.DrawSymbol( g, pane, Convert.ToInt32( pos ),
                            Convert.ToInt32( length + 5 ), scaleFactor, false,
                            new PointPair( _value, 0 ) );
            }
            else
            {
                _symbol.DrawSymbol( g, pane, Convert.ToInt32( 5 ),
                            Convert.ToInt32( pos ), scaleFactor, false,
                            new PointPair( 0, _value ) );
            }
        }

        public int GetPtIdx( GraphPane pane )
        {
            return ZedGraphControl.GetCursorXIdx( pane, this._value );
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }

    [Serializable]
    public class RulerList : List<Ruler>, ICloneable
    {
        #region constructors
        public RulerList()
        {
        }

        /// <summary>
        /// Each ruler is cloned, so the new list owns its own ruler instances and not the source's.
        /// </summary>
        public RulerList( RulerList rhs )
        {
            foreach ( Ruler ruler in rhs )
                this.Add( (Ruler)ruler.Clone() );
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public RulerList Clone()
        {
            return new RulerList( this );
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the <see cref="Ruler"/> at the specified index in the
        /// <see cref="RulerList"/> by its tag.  Note that the tag value must be
        /// type string.  If there is more than one <see cref="Ruler"/> instance
        /// with a matching tag string, then only the first one is returned.
        /// </summary>
        /// <param name="tag">The tag to search for</param>
        /// <returns>The first <see cref="Ruler"/> instance with the specified tag</returns>
        public Ruler this[string tag]
        {
            get
            {
                int idx = this.IndexOfTag( tag );
                if ( idx >= 0 )
                    return this[ idx ];
                else
                    return null;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Determine if there is a <see cref="Ruler"/> member with the specified tag.
        /// </summary>
        /// <param name="tag">The tag value that the search for.</param>
        /// <returns>A zero-based index indicating the <see cref="Ruler"/> member
        /// number that contains the specified tag, or -1 if no such member exists.
        /// </returns>
        public int IndexOfTag( string tag )
        {
            int i = 0;
            foreach ( Ruler ruler in this )
            {
                // The match ignores case and only looks at string tags. A Tag of any other type
                // never matches.
                if ( ruler.Tag is string && string.Compare( (string)ruler.Tag, tag, true ) == 0 )
                    return i;
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Move the <see cref="Ruler"/> relatively the specified index.
        /// </summary>
        /// <remarks>This method could be used to move the <see cref="Ruler"/>
        /// such that it gets drawn over or under other <see cref="Ruler"/> items.
        /// In other words, this method changes the Z-order placement of the
        /// <see cref="Ruler"/> in the list.
        /// </remarks>
        /// <param name="index">The zero-based index to retrieve.</param>
        /// <param name="relativePos">The relative amount to move the <see cref="Ruler"/>.
        /// Negative values move the <see cref="Ruler"/> closer to the end of the list.
        /// Positive values move the <see cref="Ruler"/> closer to the beginning of
        /// the list. </param>
        /// <returns>The new absolute index of the <see cref="Ruler"/>.</returns>
        public int Move( int index, int relativePos )
        {
            // An index outside the list returns -1 and leaves the list unchanged.
            if ( index < 0 || index >= this.Count )
                return -1;

            Ruler ruler = this[ index ];
            this.RemoveAt( index );

            // The target is computed after the removal, so it counts positions in the shortened
            // list. It is then clamped to the range 0 to Count: in a list of 5, moving index 1 by
            // +10 places the ruler last at index 4, and moving it by -3 places it at 0.
            index += relativePos;

            if ( index < 0 )
                index = 0;
            if ( index > this.Count )
                index = this.Count;

            Insert( index, ruler );

            return index;
        }

        /// <summary>
        /// Draws all elements of the list.
        /// </summary>
        /// <param name="g">
        /// A graphic device object to be drawn into. This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method.
        /// </param>
        public void Draw( Graphics g, PaneBase pane, Scale scale, float topPix, float rightPix,
                            float shiftPos, float scaleFactor )
        {
            Ruler ruler;

            // Rulers are drawn from the end of the list back to the start, so the first ruler in
            // the list is painted last and ends up on top. Move relies on this order to change
            // which ruler is drawn over another.
            for ( int i = this.Count - 1; i >= 0; i-- )
            {
                ruler = this[ i ];
                // A NaN value marks a ruler with no position, so it is skipped. Only a GraphPane
                // can be drawn into, because DrawSymbol needs one.
                if ( ruler.IsVisible && !double.IsNaN( ruler.Value ) &&
                                pane is GraphPane )
                {
                    bool inverse = false;
                    GraphPane gPane = (GraphPane)pane;

                    // xVal is the same value as ruler.Value; on a log scale it is passed to
                    // Transform instead of LocalTransform.
                    double xVal = ruler.Value;

                    // A negative local pixel skips the whole ruler, symbol and label alike, so a
                    // value outside the drawn side of the scale produces nothing.
                    float pix = scale.LocalTransform( ruler.Value );
                    inverse = scale._ownerAxis is Y2Axis;
                    if ( pix >= 0 )
                    {
                        if ( scale is LogScale )
                        {
                            pix = scale.Transform( xVal );
                            if ( inverse )
                            {
                                RectangleF cRect = g.ClipBounds;
                                pix = cRect.Width - pix;
                            }
                            pix += g.ClipBounds.X;
                        }

                        // iMajor is the offset across the axis, shiftPos plus the fixed Gap. With
                        // shiftPos 12 the symbol sits at 22. iMinor is the position along the
                        // axis.
                        int iMajor = Convert.ToInt32( shiftPos + Ruler.Gap );
                        int iMinor = Convert.ToInt32( pix );

                        ruler.Symbol.DrawSymbol( g, gPane, iMinor, iMajor, scaleFactor, false,
                                new PointPair( 0, ruler.Value ) );

                        // Draw the label -- only for valid values
                        if ( ruler.IsLabelVisible )
                        {
                            string label = ruler.TooltipTitle;
                            Font labelFont = ruler.LabelFont;
                            SizeF labelSize = g.MeasureString( label, labelFont );

                            // The label is laid out in a frame rotated by 270 degrees. Every later
                            // rotation must cancel out to zero so the Graphics transform is left
                            // as it was found. Here 270, then -180 and 180 or -360 and 360, then
                            // 90 add up to 360.
                            g.RotateTransform( 270.0F );
                            Rectangle labelRect = new Rectangle( iMajor, iMinor + 1,
                                (int)labelSize.Width, (int)labelSize.Height );

                            // establish an inflated rect to frame the text
                            Rectangle frameRect = new Rectangle( labelRect.X - 1,
                                labelRect.Y - 1, labelRect.Width + 4,
                                labelRect.Height + 4 );

                            // fill in background AFTER rotatate
                            if ( ruler.LabelBackColor != Color.Transparent )
                            {
                                g.FillRectangle( new SolidBrush( ruler.LabelBackColor ),
                                            frameRect );
                            }

                            // draw a border around the text
                            if ( ruler.LabelBorder.IsVisible )
                            {
                                using ( Pen pen = new Pen( ruler.LabelBorder.Color, ruler.LabelBorder.Width ) )
                                {
                                    // Draw the box around the text
                                    g.DrawRectangle( pen, frameRect );
                                }
                            }
                            // Draw the text
                            if ( inverse )
                            {
                                // For the Y2 axis the text is turned a further half circle and
                                // placed at the negated far corner of labelRect, so it reads from
                                // the opposite side of the axis. The next rotation undoes the half
                                // turn before the final 90 degrees.
                                g.RotateTransform( -180.0F );
                                g.DrawString( label, labelFont,
                                    new SolidBrush( ruler.LabelForeColor ),
                                    (float)(-labelRect.X - labelRect.Width),
                                    (float)(-labelRect.Height - labelRect.Y),
                                    new StringFormat( StringFormatFlags.FitBlackBox ) );
                                g.RotateTransform( 180.0F );
                            }
                            else
                            {
                                // A full turn leaves the drawing direction unchanged; the pair of
                                // full turns keeps the total rotation balanced with the other
                                // branch.
                                g.RotateTransform( -360.0F );
                                g.DrawString( label, labelFont,
                                    new SolidBrush( ruler.LabelForeColor ),
                                    labelRect,
                                    new StringFormat( StringFormatFlags.FitBlackBox ) );
                                g.RotateTransform( 360.0F );
                            }
                            // This closes the 270 degree rotation opened above, so rulers drawn
                            // later start from the original transform.
                            g.RotateTransform( 90.0F );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="Ruler"/> at the specified mouse point.
        /// </summary>
        /// <param name="mousePt">The screen point for the mouse, in pixels.</param>
        /// <param name="pane">A reference to the <see cref="GraphPane"/> that
        /// contains the <see cref="Ruler"/> list.</param>
        /// <param name="g">A graphic device object to be drawn into. This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.</param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="PaneBase.CalcScaleFactor"/> method.
        /// </param>
        /// <param name="index">An <see cref="int"/> value that returns the
        /// zero-based index number of the <see cref="Ruler"/> that was newly
        /// selected.  If no point was selected, this value is returned as -1.
        /// </param>
        /// <returns>true if a <see cref="Ruler"/> was found at the specified position,
        /// false otherwise.
        /// </returns>
        public bool FindPoint( PointF mousePt, PaneBase pane, Graphics g, float scaleFactor,
                                out int index )
        {
            index = -1;

            if ( index >= 0 )
                return true;
            
            return false;
        }
        #endregion
    }
}
