using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// A <see cref="Axis"/> class that used the <see cref="LinearColorScale" /> class 
	/// to render the X axis as a <see cref="LinearColorScale" />.
	/// </summary>
	[Serializable]
	public class ColorAxis : Axis, ICloneable, ISerializable
	{
		#region Defaults
		/// <summary>
		/// A simple struct that defines the
		/// default property values for the <see cref="ColorAxis"/> class.
		/// </summary>
		public struct Default
		{
			/// <summary>
			/// The default <see cref="ColorAxis"/> value.
			/// </summary>
			/// <value>Default value is false</value>
			public static bool IsVisible = false;
			/// <summary>
			/// The default <see cref="ColorAxis"/> value.
			/// </summary>
			/// <value>Default value is true</value>
			public static bool IsZeroLine = true;
		}
		#endregion

		/// <summary>
		/// The <see cref="Scale"/> that defines the functional scale range and other
		/// scaling properties.
		/// </summary>
		/// <value>A <see cref="LinearColorScale"/> object instance</value>
		/// <seealso cref="Scale.Format">Scale.Format</seealso>
		/// <seealso cref="Scale.IsLog">Scale.IsLog</seealso>
		/// <seealso cref="Scale.IsReverse">Scale.IsReverse</seealso>
		/// <seealso cref="Scale.Max">Scale.Max</seealso>
		/// <seealso cref="Scale.Min">Scale.Min</seealso>
		public new LinearColorScale Scale
		{
			// Returns null if the scale has been replaced by one that is not a LinearColorScale.
			get { return _scale as LinearColorScale; }
		}
		#region Constructors

		/// <summary>
		/// Default constructor.  It creates a default instance of the
		/// <see cref="ColorAxis"/> class.
		/// </summary>
		
		/// <seealso cref="Axis.Axis(string)"/>
		/// <seealso cref="Axis.Axis()"/>
		public ColorAxis() : this( "Color Axis" ) { }

		/// <summary>
		/// This constructor overload can be used to specify the axis title
		/// text for the axis.
		/// </summary>
		
		/// <param name="title"> The axis title string.
		/// </param>
		/// <seealso cref="Axis.Axis(string)"/>
		/// <seealso cref="Axis.Axis()"/>
		public ColorAxis( string title ) : base( title )
		{
			// Hidden by default; it has to be made visible before Draw renders anything.
			_isVisible = ColorAxis.Default.IsVisible;
			_majorGrid._isZeroLine = ColorAxis.Default.IsZeroLine;
			// Tics are kept on the outer side only, away from the colour bar.
			_majorTic.IsOpposite = false;
			_minorTic.IsOpposite = false;
			_majorTic.IsInside = false;
			_minorTic.IsInside = false;

			// The color scale replaces the scale the base constructor created; the font settings
			// below apply to this new object.
			_scale = new LinearColorScale( this );
			// The labels are turned by -90 degrees to cancel the -90 rotation in
			// SetTransformMatrix.
			_scale._fontSpec.Angle = -90;
			_scale.MajorStepAuto = true;
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="ColorAxis"/> object from which to copy</param>
		public ColorAxis( ColorAxis rhs )
			: base( rhs )
		{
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
		public new ColorAxis Clone()
		{
			return new ColorAxis( this );
		}
		#endregion
		#region Serialization

		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema2 = 10;

		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected ColorAxis( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			info.GetInt32( "schema2" );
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
			// The key must match the one read in the deserializing constructor.
			info.AddValue( "schema2", schema2 );
		}

		#endregion

		/// <summary>
		/// Setup the transform matrix so that this <see cref="ColorAxis" /> is drawn
		/// vertically along the right edge of the chart rectangle.
		/// </summary>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.args.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		public override void SetTransformMatrix( Graphics g, GraphPane pane,
							float scaleFactor )
		{
			// Origin moves to the chart's bottom-right corner and then turns -90 degrees, so the
			// axis runs upward along the right edge.
			g.TranslateTransform( pane.Chart._rect.Right, pane.Chart._rect.Bottom );
			g.RotateTransform( -90 );
		}

		/// <summary>
		/// Determine if this <see cref="ColorAxis" /> is the independent axis.
		/// </summary>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <returns>Always false, since a <see cref="ColorAxis" /> is never the independent axis</returns>
		internal override bool IsPrimary( GraphPane pane )
		{
			// Because this always returns false, CalcTotalShift always takes the secondary-axis
			// path.
			return false;
		}

		/// <summary>
		/// Calculate the amount of vertical shift (in pixels) that should be
		/// applied when drawing a second X axis.
		/// </summary>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <returns>The amount of pixels to shift at 100% scaleFactor.
		/// </returns>
		internal override float CalcCrossShift( GraphPane pane )
		{
			// The cross value is worked out even when it is not used, because cross positioning is
			// automatic.
			double targetVal = this.EffectiveCrossValue( pane );

			// With a fixed cross value the shift is the distance from the X axis's maximum pixel
			// to that value's pixel; automatic crossing gives no shift.
			if ( !this._crossAuto )
				return pane.XAxis.Scale.Transform( targetVal ) - pane.XAxis.Scale._maxPix;
			else
				return 0;
		}

		/// <summary>
		/// Get a reference to the "cross" axis.
		/// </summary>
		/// <remarks>
		/// For <see cref="ColorAxis"/>, the cross axis is always the x axis.
		/// </remarks>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <returns>The cross axis object</returns>
		/// <seealso cref="Axis.CrossAuto"></seealso>
		/// <seealso cref="Axis.CrossAxis"></seealso>
		/// <seealso cref="Axis.CrossTarget"></seealso>
		public override Axis GetCrossAxis( GraphPane pane )
		{
			// Always the pane's X axis; CalcCrossShift measures against the same axis.
			return pane.XAxis;
		}

		/// <summary>
		/// Render the <see cref="ColorAxis" /> to the specified <see cref="Graphics" /> device, in-between
		/// the <see cref="GraphPane.Border"/> and the <see cref="Chart"/> rectangle.
		/// </summary>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.args.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		/// <param name="shiftPos">
		/// The vertical pixel location of this axis, assuming a normal axis position.
		/// </param>
		public void Draw( Graphics g, GraphPane pane, float scaleFactor, float shiftPos )
		{
			// The transform is saved before it is changed, because SetTransformMatrix turns the
			// whole Graphics object.
			System.Drawing.Drawing2D.Matrix saveMatrix = g.Transform;

			// Scale data is set up even when the axis is hidden, so later transforms on this scale
			// still work.
			this._scale.SetupScaleData( pane, this );

			if ( this._isVisible )
			{
				this.SetTransformMatrix( g, pane, scaleFactor );

				// This must run after the transform is set, since shiftPos is then measured in the
				// rotated frame.
				shiftPos = this.CalcTotalShift( pane, scaleFactor, shiftPos );

				LinearColorScale lcs = this._scale as LinearColorScale;
				if ( lcs != null )
					lcs.Draw( g, pane, scaleFactor, shiftPos );

				// The transform is put back only inside the visible branch, which is also the only
				// branch that changes it.
				g.Transform = saveMatrix;
			}
		}

		/// <summary>
		/// Calculate the space required for this <see cref="ColorAxis" />.
		/// </summary>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.args.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		/// <param name="fixedSpace">An output parameter that returns the size, in pixels,
		/// of the space occupied by the non-scaled elements (spaces that are fixed
		/// to their actual sizes).
		/// </param>
		/// <returns>The width, in pixels </returns>
		public float CalcSpace( Graphics g, GraphPane pane, float scaleFactor, out float fixedSpace )
		{
			// Result is stored in _tmpSpace, which CalcTotalShift reads when labels are inside;
			// call this before Draw.
			this._tmpSpace = base.CalcSpace( g, pane, scaleFactor, out fixedSpace );

			LinearColorScale scale = _scale as LinearColorScale;

			if ( scale != null )
				this._tmpSpace += scale.ColorBarWidth + scale.ColorBarGap;

			return this._tmpSpace;
		}

		/// <summary>
		/// Modify the specified scaling factor to account for the space taken by
		/// the <see cref="ColorAxis" /> labels, the axis tics, the axis gap, and the axis title.
		/// </summary>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="GraphPane"/> object using the
		/// <see cref="GraphPane.PaneBase.CalcScaleFactor"/> method, and is used to
		/// proportionally adjust font sizes, etc. according to the actual size of
		/// the graph.
		/// </param>
		/// <param name="shiftPos">
		/// The pixel position of the axis divided by the scaleFactor.  Thus, a value
		/// of 10 pixels would represent 20 pixels at 200% zoom and 5 pixels at 50% zoom.
		/// </param>
		/// <returns>
		/// A modified scaleFactor that considers the space occupied by the axis and
		/// its components.
		/// </returns>
		private float CalcTotalShift( GraphPane pane, float scaleFactor, float shiftPos )
		{
			// IsPrimary is always false here, so this branch always runs.
			if ( !this.IsPrimary( pane ) )
			{
				// A cross-shifted axis starts from zero and takes its whole position from
				// CalcCrossShift below.
				if ( this.IsCrossShifted( pane ) )
					shiftPos = 0;
				else
				{
					float scaledTic = _majorTic.ScaledTic( scaleFactor );

					if ( this._scale._isLabelsInside )
					{
						// When labels are inside, the axis moves past the whole reserved space,
						// less one tic length if any tic points outward.
						shiftPos += _tmpSpace;
						if ( _majorTic.IsOutside || _majorTic._isCrossOutside ||
							_minorTic.IsOutside || _minorTic._isCrossOutside )
							shiftPos -= scaledTic;
					}
					else
					{
						// When labels are outside, the axis sits one scaled gap away and moves out
						// one more tic length when tics point inward.
						shiftPos += this.AxisGap * scaleFactor;
						if ( _majorTic.IsInside || _majorTic._isCrossInside ||
							_minorTic.IsInside || _minorTic._isCrossInside )
							shiftPos += scaledTic;
					}
				}
			}

			// The cross shift is added on every path, including after a cross-shifted reset to
			// zero.
			float crossShift = this.CalcCrossShift( pane );
			shiftPos += crossShift;

			return shiftPos;
		}
	}
}
