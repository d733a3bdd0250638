using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// Summary description for UserItem.
	/// </summary>
	[Serializable]
	public class UserItem : LineItem, ICloneable, ISerializable
	{
		/// <summary>
		/// Used only when the curve renders as a custom curve type; copied by the copy constructor
		/// and written to the serialized stream with the symbol and line.
		/// </summary>
		protected CustomCurveType _customCurveType;
		/// <summary>
		/// Target of the guide line; it is never copied by the copy constructor or serialized, so
		/// clones and deserialized items start with no guide point.
		/// </summary>
		protected PointPair _guidePoint;
		/// <summary>
		/// Not copied or serialized either; a clone or a deserialized item starts with the guide
		/// line hidden.
		/// </summary>
		protected bool _showGuideLine;

		/// <summary>
		/// Gets or sets the curve type when this <see cref="UserItem"/> is rendering as
		/// a custom curve type (<see cref="LineType.Custom"/>).
		/// </summary>
		public CustomCurveType CurveType
		{
			get { return _customCurveType; }
			set { _customCurveType = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="PointPair"/> type value that provides a guide
		/// line that is drawn between the last point in the Points cllection and
		/// the final guide point.s
		/// </summary>
		public PointPair GuidePoint
		{
			get { return _guidePoint; }
			set { _guidePoint = value; }
		}

		/// <summary>
		/// Gets or sets the flag that determines whether or not the guide line
		/// is to be displayed.
		/// </summary>
		public bool ShowGuideLine
		{
			get { return _showGuideLine; }
			set { _showGuideLine = value; }
		}

		#region Z Distortion Methods

		/// <summary>
		/// Z values count for this curve only when the symbol fill is a gradient by Z; otherwise
		/// they are left out of the pane's Z handling.
		/// </summary>
		internal override bool IsZIncluded( GraphPane pane )
		{
			// implement the Z values because we can have a ColorZ gradient fill
			if ( this.Symbol.Fill.Type == FillType.GradientByZ )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Always reports the X values as independent, whatever the pane's axis setup is.
		/// </summary>
		internal override bool IsXIndependent( GraphPane pane )
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Flag indicating whether this UserItem is an enclosed surface (if
		/// <see cref="CustomPolygon" />).  This really just means that the first
		/// and last <see cref="Points"/> data points are equal.
		/// </summary>
		public bool IsEnclosureSurface
		{
			get
			{
				// Fewer than four points never counts as an enclosure, so a closed triangle (three
				// corners plus the repeated start) returns false.
				if ( this.Points != null && this.Points.Count > 3 )
				{
					// Any index that reports an intersection disqualifies the whole shape before
					// the end points are compared.
					for (int i=0; i<this.Points.Count; i++)
					{
						if ( ZedGraphControl.Intersect( this.Points, i ) )
							return false;
					}
					PointPair lp = (PointPair)this.Points[0];
					PointPair fp = (PointPair)this.Points[this.Points.Count - 1];

					// Enclosed means the first and last points compare equal by the control's
					// point comparison, not by reference.
					return ZedGraphControl.PointPairEquals( ref lp, ref fp );
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Default constructor that initializes the <see cref="UserItem"/> object.
		/// </summary>
		/// <param name="label">The label string that will be used as the curve's legend key entry
		/// (see <see cref="CurveItem.Label" />)</param>
		public UserItem( string label ) :
			base( label )
		{
			// Fresh symbol and line replace whatever the base constructor made, so this item never
			// shares them with another object.
			_symbol = new Symbol();
			_line = new Line();
		}

		/// <summary>
		/// Constructor that initializes the <see cref="UserItem"/> object with
		/// the specified data values.
		/// </summary>
		/// <param name="label">The label string that will be used as the curve's legend key entry
		/// (see <see cref="CurveItem.Label" />)</param>
		/// <param name="x">An array of double precision values that define the independent (X axis)
		/// values for this curve</param>
		/// <param name="y">An array of double precision values that define the dependent (Y axis)
		/// values for this curve</param>
		/// <param name="color">The color to be used for the <see cref="Line"/> and <see cref="Symbol"/>
		/// </param>
		/// <param name="symbolType">A symbol type from the
		/// <see cref="ZedGraph.SymbolType"/> enum</param>
		/// <param name="lineWidth">The width, in points, for this <see cref="Line"/> item.</param>
		public UserItem(string label, double[] x, double[] y,
						Color color, SymbolType symbolType,
						float lineWidth )
					: this( label, new PointPairList( x, y ),
									color, symbolType, lineWidth )
		{
		}

		/// <overload>Constructor that initializes the <see cref="UserItem"/>
		/// object with the specified data values.</overload>
		/// <summary>
		/// This version of the Constructor allows you to specify
		/// the color and symbol type for the second
		/// <see cref="UserItem"/>.
		/// It will generate a list of <see cref="PointPair"/>
		/// objects from the x and y double arrays.
		/// All scaling and line drawing will be
		/// performed in user scale units.
		/// Therefore, data for this
		/// <see cref="UserItem"/> will normally
		/// be independent of the range of the axes.
		/// </summary>
		/// <param name="label">The label string that will be used as the curve's legend key entry
		/// (see <see cref="CurveItem.Label" />)</param>
		/// <param name="x">An array of double precision values that define the independent (X axis)
		/// values for this curve</param>
		/// <param name="y">An array of double precision values that define the dependent (Y axis)
		/// values for this curve</param>
		/// <param name="color">The color to be used for the <see cref="Line"/> and <see cref="Symbol"/>
		/// </param>
		/// <param name="symbolType">A symbol type from the
		/// <see cref="ZedGraph.SymbolType"/> enum</param>
		public UserItem(string label, double[] x, double[] y,
						Color color, SymbolType symbolType )
			: this( label, new PointPairList( x, y ),
						color, symbolType )
		{
		}

		/// <summary>
		/// This version of the Constructor allows you to specify
		/// the color, symbol type ,and line width for this
		/// <see cref="UserItem"/>.
		/// It uses an <see cref="IPointList" /> to store the X and Y data values.
		/// </summary>
		/// <param name="label">The label string that will be used as the curve's legend key entry
		/// (see <see cref="CurveItem.Label" />)</param>
		/// <param name="points">An IPointList of double precision 
		/// values that define the X and Y values for this curve</param>
		/// <param name="color">The color to be used for the <see cref="Line"/> and <see cref="Symbol"/>
		/// </param>
		/// <param name="symbolType">A symbol type from the
		/// <see cref="ZedGraph.SymbolType"/> enum</param>
		/// <param name="lineWidth">The width, in points, for this <see cref="Line"/> item.</param>
		public UserItem(string label, IPointList points,
					Color color, SymbolType symbolType,
					float lineWidth ) :
					base( label, points, color, symbolType, lineWidth )
		{
		}

		/// <summary>
		/// This version of the Constructor allows you to specify
		/// the color and symbol type for the second
		/// <see cref="UserItem"/>.
		/// It uses
		/// an <see cref="IPointList" /> (such as a <see cref="PointPairList"/>) to store the X
		/// and Y data values.
		/// All scaling and line drawing will be
		/// performed in user scale units.
		/// Therefore, data for this
		/// <see cref="UserItem"/> will normally
		/// be independent of the range of the axes.
		/// </summary>
		/// <param name="label">The label string that will be used as the curve's legend key entry
		/// (see <see cref="CurveItem.Label" />)</param>
		/// <param name="points">An IPointList of double precision 
		/// values that define the X and Y values for this curve</param>
		/// <param name="color">The color to be used for the <see cref="Line"/> and <see cref="Symbol"/>
		/// </param>
		/// <param name="symbolType">A symbol type from the
		/// <see cref="ZedGraph.SymbolType"/> enum</param>
		public UserItem(string label, IPointList points,
					Color color, SymbolType symbolType ) :
					this ( label, points, color, symbolType, LineBase.Default.Width )
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The UserItem object from which to copy</param>
		public UserItem( UserItem rhs ) : base( rhs )
		{
			// The symbol and line are rebuilt from the source instead of shared, so changing a
			// clone's styling leaves the original unchanged.
			_symbol = new Symbol( rhs.Symbol );
			_line = new Line( rhs.Line );
			// Only the curve type is copied among the fields this class adds; the guide point and
			// guide flag are left at their defaults.
			_customCurveType = rhs.CurveType;
		}

		/// <summary>
		/// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
		/// calling the typed version of <see cref="Clone" />
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public UserItem Clone()
		{
			return new UserItem( this );
		}

		#region Serialization
		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected UserItem( SerializationInfo info, StreamingContext context ) :
						base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			info.GetInt32( "schema2" );

			// These reads must match the keys written in GetObjectData; renaming a key on one side
			// breaks reading of existing streams.
			_symbol = (Symbol)info.GetValue( "symbol", typeof( Symbol ) );
			_line = (Line)info.GetValue( "line", typeof( Line ) );
			_customCurveType = (CustomCurveType)info.GetValue( "curveType",
								typeof( CustomCurveType ) );
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			// The schema number is written after the base data and read back, but its value is not
			// checked on load.
			info.AddValue( "schema2", 10 );
			info.AddValue( "symbol", _symbol );
			info.AddValue( "line", _line );
			info.AddValue( "curveType", _customCurveType );
		}
		#endregion
		/// <summary>
		/// Draw a curve that connects the defined <see cref="UserItem" /> points.
		/// </summary>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.args.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="pos">
		/// The zero-based ordinal position of this curve within the curves
		/// collection of the owneg <see cref="PaneBase.CurveList"/>.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		public override void Draw( Graphics g, GraphPane pane, int pos, float scaleFactor )
		{
			// A hidden item draws nothing at all, not even its guide line.
			if ( this.IsVisible)
			{
				// The line is drawn before the symbols so the symbols sit on top of it.
				this.Line.Draw( g, pane, this, scaleFactor );
				this.Symbol.Draw( g, pane, this, scaleFactor, this.IsSelected );

				// The guide line needs a point to start from: with an empty point list, or no
				// guide point set, it is skipped even when shown.
				if ( this._showGuideLine && this._guidePoint != null && this.Points.Count > 0 )
				{
					// The pen comes from the curve's own line settings, so the guide line matches
					// the curve's colour and width; it is disposed after one segment.
					using ( Pen pen = this.Line.GetPen( pane, scaleFactor ) )
					{
						// Both ends are mapped from axis scale values to pixels, so the guide
						// point must be given in the same X/Y scale units as the data.
						PointF pt1 = pane.GeneralTransform( (PointF)this.Points[this.Points.Count - 1], CoordType.AxisXYScale );
						PointF pt2 = pane.GeneralTransform( (PointF)this._guidePoint, CoordType.AxisXYScale );

						g.DrawLine( pen, pt1.X, pt1.Y, pt2.X, pt2.Y );
					}
				}
			}
		}

		/// <summary>
		/// Render this <see cref="UserItem" /> object to the specified
		/// <see cref="Graphics"/> device as a legend entry.
		/// </summary>
		/// <param name="g">
		///	A graphic device object to be drawn into.  This is normally e.args.Graphics from the
		///	PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="rect">The bounding rectangle for the symbol area of the
		/// legend.</param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		public override void DrawLegendKey( Graphics g, GraphPane pane,
					RectangleF rect, float scaleFactor )
		{
			// Centre of the legend key box, truncated to whole pixels; for a box at left 10 with
			// width 25 the symbol goes at x = 22.
			int pos = (int)( rect.Left + rect.Width / 2 );
			int yPos = (int)( rect.Top + rect.Height / 2 );

			// Fill first, then the line across the middle, then the symbol, so each layer covers
			// the one before it.
			_line.Fill.Draw( g, rect );
			_line.DrawSegment( g, pane, rect.Left, yPos, rect.Right, yPos, scaleFactor );
			_symbol.DrawSymbol( g, pane, pos, yPos, scaleFactor, false, null );
		}

		/// <summary>
		/// Update the color and symbol type to be unique for this particular
		/// <see cref="UserItem" />.
		/// </summary>
		/// <param name="rotator"> A reference to the <see cref="ColorSymbolRotator" /> class used
		/// to control rotation of colors and symbol types.
		/// </param>
		/// <seealso cref="PaneBase.CurveList" />
		public override void MakeUnique( ColorSymbolRotator rotator )
		{
			// Each call moves the rotator on, so curves made unique in turn get different colours
			// and symbol types.
			this.Color = rotator.NextColor;
			this.Symbol.Type = rotator.NextSymbol;
		}

		/// <summary>
		/// Get the X,Y point values that correspond the the specified
		/// screen coordinates for a particular <see cref="GraphPane"/> at
		/// an ordinal data point position.  This method also provides the output
		/// as a tab-delimited string suitable for putting to the Windows Forms
		/// screen tip text (see <see cref="ZedGraphControl.IsShowPointValues" /> and
		/// <see cref="ZedGraphControl.PointValueFormat" />).
		/// </summary>
		/// <param name="pane">The <see cref="GraphPane"/> object representing the current chart
		/// (perhaps from calling <see cref="ZedGraphControl.GraphPane" />).</param>
		/// <param name="i">The ordinal number of the <see cref="BarItem"/> within the CurveList
		/// collection of the pane (e.g., <see cref="GraphPane.CurveList" />).
		/// </param>
		/// <param name="coords">The output string, in tab-delimited format with the screen tip
		/// information: X-value, Y-value, Selected Object Tag (if tagged) </param>
		/// <returns>true if the mouse point is indeed within the bounds of the specified
		/// <see cref="CurveItem" />, false otherwise</returns>
		public override bool GetCoords( GraphPane pane, int i, out string coords )
		{
			coords = string.Empty;
			// An out-of-range index returns false with an empty string instead of throwing.
			if ( i < 0 || i >= this._points.Count )
				return false;

			PointPair pt = this._points[i];
			if ( pt.IsInvalid )
				return false;

			double xVal;
			double yVal;
			double lowVal;
			ValueHandler valueHandler = new ValueHandler( pane, false );
			// The value handler resolves stacking and base values, so the Y used here may differ
			// from the raw point's Y.
			valueHandler.GetValues( this, i, out xVal, out lowVal, out yVal );

			Axis yAxis = this.GetYAxis( pane );
			Axis xAxis = this.GetXAxis( pane );

			// The ordinal flag lets the index replace the X value on ordinal scales.
			PointF projectedPt = new PointF( xAxis.Scale.Transform( this._isOverrideOrdinal, i, xVal ),
							yAxis.Scale.Transform( this._isOverrideOrdinal, i, yVal ) );

			// Adjust symbol size for pane scaling
			float scaleFactor = this._symbol.Size * pane.CalcScaleFactor();

			// abort if this point is off the scale
			RectangleF chartRect = pane.Chart.Rect;
			// Points whose pixel position lies outside the chart rectangle give no hot spot.
			if ( !chartRect.Contains( projectedPt ) )
				return false;

			// Output is a pixel box "left,top,right,bottom" around the point, not the X,Y values;
			// with the point at (100,50) and a size of 14 it is "86,36,114,64".
			coords = string.Format( "{0:f0},{1:f0},{2:f0},{3:f0}",
				projectedPt.X - scaleFactor,
				projectedPt.Y - scaleFactor,
				projectedPt.X + scaleFactor,
				projectedPt.Y + scaleFactor );

			return true;
		}
	}
}
