using System;
using System.Drawing;

namespace ZedGraph
{
	/// <summary>
	/// A class that encapsulates a selected range, along with the controls to
	/// edit that range.
	/// </summary>
	public class RangeSelection
	{
		#region Private Fields
		private PointF _pt1;

		/// <summary>
		/// The upper left corner of the selected range, in screen coordinates
		/// </summary>
		/// <value>A <see cref="PointF"/> struct</value>
		public PointF Pt1
		{
			get { return _pt1; }
			// Ignored when not editable; otherwise the two points are swapped if needed so Pt1
			// stays on the left.
			set
			{
				if ( IsEditable )
				{
					// A value to the right of Pt2 makes the old Pt2 the new Pt1; e.g. Pt1=10,
					// Pt2=50, setting 80 gives 50 and 80.
					if ( value.X > _pt2.X )
					{
						_pt1 = _pt2;
						_pt2 = value;
					}
					else
						_pt1 = value;
				}
			}
		}

		private PointF _pt2;

		/// <summary>
		/// The opposite corner of the selected range, in screen coordinates
		/// </summary>
		/// <value>A <see cref="PointF"/> struct</value>
		public PointF Pt2
		{
			get { return _pt2; }
			set
			{
				if ( IsEditable )
				{
					// Mirror of Pt1: a value left of Pt1 moves Pt1 over to Pt2 and takes its
					// place.
					if ( value.X < _pt1.X )
					{
						_pt2 = _pt1;
						_pt1 = value;
					}
					else
						_pt2 = value;
				}
			}
		}

		private Color _backColor;

		/// <summary>
		/// The color of the area of the selected range
		/// </summary>
		/// <value>A <see cref="Color"/> object</value>
		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		private bool _isVisible;

		/// <summary>
		/// Determines if the range selection is visible or not
		/// </summary>
		/// <value>true for visible, false for not visible</value>
		public bool IsVisible
		{
			get { return _isVisible; }
			set { _isVisible = value; }
		}

		private bool _isEditable;

		/// <summary>
		/// Determines if the range selction can be changed by the operating user. 
		/// </summary>
		/// <value>true for editable, false for not changeable</value>
		public bool IsEditable
		{
			get { return _isEditable; }
			set { _isEditable = value; }
		}

		/// <summary>
		/// Gets the bounding <see cref="RectangleF"/> for the area of the
		/// selected range, in screen coordinates.
		/// </summary>
		public RectangleF RectF
		{
			get
			{
				// Height is the whole pane's height rather than the chart's; Draw clips it to the
				// chart rectangle.
				return new RectangleF( _pt1, new SizeF( Math.Abs( _pt2.X - _pt1.X ), _parentPane.Rect.Height ) );
			}
			set
			{
				// The setter rounds to whole pixels and goes through Rect, so the Pt1/Pt2 ordering
				// rules and the editable check apply.
				this.Rect = Rectangle.Round( value );
			}
		}

		private GraphPane _parentPane;

		/// <summary>
		/// Gets the parent <see cref="GraphPane"/> reference
		/// </summary>
		public GraphPane GraphPane
		{
			get { return _parentPane; }
		}
		private Symbol _symbol;

		/// <summary>
		/// Gets or sets the <see cref="Symbol"/> used to draw the range sliders.
		/// </summary>
		public Symbol SliderSymbol
		{
			get { return _symbol; }
			set { _symbol = value; }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Default constructor for the RangeSelection.
		/// </summary>
		public RangeSelection( GraphPane pane ) : this( pane, new PointF(), new PointF(), Color.FromArgb( 200,
				Color.SteelBlue ) )
		{
		}

		/// <summary>
		/// Constructor for the RangeSelection that specifies the pane, the corner
		/// points and the color of the selected range.
		/// </summary>
		public RangeSelection( GraphPane pane, PointF pt1, PointF pt2, Color color )
		{
			// Starts editable and hidden; while IsEditable is false, the Pt1, Pt2, Rect and RectF
			// setters change nothing.
			_isEditable = true;
			_parentPane = pane;
			_pt1 = pt1;
			_pt2 = pt2;
			_backColor = color;
			_isVisible = false;


			_symbol = new Symbol( SymbolType.Triangle, color );
			_symbol.Fill = new Fill( Color.DarkBlue );
			// Slider defaults are set here; RangeSlider sets up a symbol with the same style on
			// its own.
			_symbol.Size = 15;
			_symbol.Border = new Border( Color.DarkGray, 1 );
			_symbol.IsAntiAlias = true;
		}

		/// <summary>
		/// Gets the bounding <see cref="Rectangle"/> for the area of the
		/// selected range, in screen coordinates.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				PointF pt1 = new PointF( this._pt1.X, this._pt1.Y );
				PointF pt2 = new PointF( this._pt2.X, this._pt2.Y );
				// X values are put in order here too, since the fields can be set directly through
				// the constructor without sorting.
				pt1.X = Math.Min( this._pt1.X, this._pt2.X );
				pt2.X = Math.Max( this._pt1.X, this._pt2.X );

				Point cPt1 = Point.Round( pt1 );
				Point cPt2 = Point.Round( pt2 );
				// Top is fixed at 5 pixels whatever the points' Y values; only the X span comes
				// from the points.
				return new Rectangle( cPt1.X, 5,
										Convert.ToInt32( Math.Abs( cPt2.X - cPt1.X ) ),
										Convert.ToInt32( this._parentPane.Rect.Height ) );
			}
			set
			{
				// The old Pt2 is dropped first, so the Pt1 setter never swaps it in; setting Pt1
				// before Pt2 then lets the swap logic keep them in order for any width.
				if ( IsEditable )
					this._pt2 = new PointF( (float)value.X, (float)value.Y );
				this.Pt1 = new PointF( (float)value.X, (float)value.Y );
				this.Pt2 = new PointF( (float)( value.X + value.Width ),
											(float)( value.Y + value.Height ) );
			}
		}
		#endregion
		/// <summary>
		/// Draw the RangeSelection object
		/// This method is normally only
		/// called by the Draw method of the parent ObjList collection object.
		/// </summary>
		public void DrawSliders( Graphics g, float scaleFactor )
		{
			if ( this._isVisible )
			{
				Rectangle rect = Rect;

				// The sliders sit 36 pixels above the bottom of the range, at each edge; the tag
				// point carries the edge's X value.
				_symbol.DrawSymbol( g, _parentPane, rect.Left, rect.Bottom - 36, scaleFactor, false, new PointPair( Pt1XValue, 0 ) );
				_symbol.DrawSymbol( g, _parentPane, rect.Right, rect.Bottom - 36, scaleFactor, false, new PointPair( Pt2XValue, 0 ) );
			}
		}

		/// <summary>
		/// Draw the <see cref="RangeSelection" /> object
		/// This method is normally only
		/// called by the Draw method of the parent ObjList collection object.
		/// </summary>
		public void Draw( Graphics g, float scaleFactor )
		{
			if ( this._isVisible )
			{
				// The clip set here stays on the Graphics after the method returns.
				RectangleF chartRect = _parentPane.CalcChartRect( g );
				g.SetClip( chartRect );

				// The brush is created for each draw and not disposed.
				g.FillRectangle( new SolidBrush( _backColor ), Rect );
			}
		}

		/// <summary>
		/// Gets the <see cref="Pt1"/> X value expressed in X Axis user scale units.
		/// </summary>
		public double Pt1XValue
		{
			get
			{
				if ( _parentPane != null )
				{
					double x;
					double y;
					try
					{
						// Any exception from the reverse transform returns NaN, as does having no
						// parent pane.
						_parentPane.ReverseTransform( this._pt1, out x, out y );
					}
					catch
					{
						return double.NaN;
					}
					return x;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// Gets the <see cref="Pt2"/> X value expressed in X Axis user scale units.
		/// </summary>
		public double Pt2XValue
		{
			get
			{
				if ( _parentPane != null )
				{
					double x;
					double y;
					try
					{
						_parentPane.ReverseTransform( this._pt2, out x, out y );
					}
					catch
					{
						return double.NaN;
					}
					return x;
				}
				return double.NaN;
			}
		}


		/// <summary>
		/// Gets a <see cref="TimeSpan"/> object representing the time span
		/// of this range selection.
		/// </summary>
		public TimeSpan TimeSpan
		{
			get
			{
				// The span is Pt2 minus Pt1, read as XDate values; only meaningful when the X axis
				// uses date units.
				DateTime time1 = XDate.XLDateToDateTime( this.Pt2XValue );
				return new TimeSpan( ( time1.Ticks - XDate.XLDateToDateTime( Pt1XValue ).Ticks ) );
			}
		}

		/// <summary>
		/// Returns a string representation of this RangeSelection, which is always empty.
		/// </summary>
		/// <returns>an empty string</returns>
		public override string ToString()
		{
			return string.Empty;
		}
	}
}
