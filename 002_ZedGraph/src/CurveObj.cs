using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// A Graphics element that displays a curve.
	/// </summary>
	/// <remarks>
	/// Note that this object is different from a "Curve", which is an item that
	/// displays a collection of (x,y) data.  This <see cref="CurveObj" /> is
	/// simply a graphical object that you can display anywhere on the graph,
	/// held by the <see cref="GraphObjList" />.
	/// </remarks>
	[Serializable]
	public class CurveObj : GraphObj, ICloneable, ISerializable
	{
		/// <summary>
		/// Offsets added to the location's X and Y when drawn, all in the location's coordinate
		/// frame.
		/// </summary>
		private PointD[] _points;

		/// <summary>
		/// Gets or sets the curve coordinates of <see cref="PointD"/>'s for this <see cref="CurveObj" />, using pane coordinates.
		/// </summary>
		/// <value>An array of <see cref="PointD"/> structs</value>
		public PointD[] Points
		{
			get { return this._points; }
			set { this._points = value; }
		}

		/// <summary>
		/// Passed straight to DrawCurve; 0 gives straight segments between points.
		/// </summary>
		private float _tension = 0.5F;

		/// <summary>
		/// Gets or sets the tension for this <see cref="CurveObj" />
		/// </summary>
		/// <value>
		/// A value between 0.0F and 1.0F that controls the smoothing factor,
		/// or tension. 0.0F results in no smoothing between points, where
		/// 1.0F results in the maximum smoothing. Values in between will
		/// cause the smoothing factor to be interpolated linearly.
		/// </value>
		public float Tension
		{
			get { return this._tension; }
			set { this._tension = value; }
		}

		/// <summary>
		/// Accesses the line (edge) properties of this <see cref="CurveObj" />.
		/// </summary>
		protected LineBase _line;

		/// <summary>
		/// Accesses the line (edge) properties of this <see cref="CurveObj" />.
		/// </summary>
		public LineBase Line
		{
			get { return this._line; }
			set { this._line = value; }
		}

		/// <summary>
		/// This constructor takes a <see cref="CurveObj" /> as a parameter.
		/// </summary>
		/// <returns>
		/// A <see cref="CurveObj" /> object
		/// </returns>
		public CurveObj( PointD[] points ) :
						base( 0, 0, 1, 1 )
		{
			// The array is kept by reference, so later changes to it by the caller show on the
			// next draw.
			this._line = new LineBase( Color.Black );
			this._points = points;
		}

		/// <summary>
		/// This constructor takes a <see cref="CurveObj" />, <see cref="PointD" /> array,
		/// and a color as a parameter and returns the <see cref="CurveObj" /> object created.
		/// </summary>
		/// <returns>
		/// A <see cref="CurveObj" /> object
		/// </returns>
		public CurveObj( PointD[] points, Color color ) :
						base( 0, 0, 1, 1 )
		{
			this._line = new LineBase( color );
			this._points = points;
		}

		/// <summary>
		/// This constructor takes a <see cref="PointD" /> and tension array and returns the newly
		/// created and initialized <see cref="CurveObj" /> object.
		/// </summary>
		/// <returns>
		/// A <see cref="CurveObj"/> object
		/// </returns>
		public CurveObj( PointD[] points, float tension ) :
						base( 0, 0, 1, 1 )
		{
			this._points = points;
			this._tension = tension;
			this._line = new LineBase( Color.Black );
		}

		/// <summary>
		/// This constructor takes a <see cref="PointD" />, tension, and color array and returns the newly
		/// created and initialized <see cref="CurveObj" /> object.
		/// </summary>
		/// <returns>
		/// A <see cref="CurveObj"/> object
		/// </returns>
		public CurveObj( PointD[] points, float tension, Color color ) :
						base( 0, 0, 1, 1 )
		{
			this._points = points;
			this._tension = tension;
			this._line = new LineBase( color );
		}

		/// <summary>
		/// This is the default constructor for <see cref="CurveObj" />
		/// </summary>
		/// <returns>
		/// A <see cref="CurveObj" /> object
		/// </returns>
		public CurveObj() :
						this( new PointD[0] )
		{
		}

		/// <summary>
		/// A Copy constructor
		/// </summary>
		/// <param name="rhs">A <see cref="CurveObj" /> object from which to copy</param>
		public CurveObj( CurveObj rhs )
						: base( rhs )
		{
			// The array itself is copied; PointD values are structs, so the clone shares no point
			// storage.
			this._points = rhs._points == null ? null : (PointD[])rhs._points.Clone();
			this._tension = rhs._tension;
			this._line = rhs._line == null ? null : new LineBase( rhs._line );
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Make a deep-copy clone of this object
		/// </summary>
		public CurveObj Clone()
		{
			return new CurveObj( this );
		}

		#region Serialization
		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema3 = 2;

		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected CurveObj( SerializationInfo info, StreamingContext context )
						: base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			int sch = info.GetInt32( "schema3" );

			this._points = (PointD[])info.GetValue( "points", typeof( PointD[] ) );
			this._tension = info.GetSingle( "tension" );
			// Streams of schema 1 hold no line, so they get the default black line.
			this._line = sch >= 2 ? (LineBase)info.GetValue( "line", typeof( LineBase ) ) : new LineBase( Color.Black );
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
			info.AddValue( "schema3", schema3 );
			info.AddValue( "points", this._points );
			info.AddValue( "tension", Tension );
			info.AddValue( "line", this._line );
		}
		#endregion

		/// <summary>
		/// Draw this object
		/// </summary>
		/// <param name="g">Graphics object to add the <see cref="CurveObj" /> to</param>
		/// <param name="pane">Reference to the <see cref="GraphPane"/> object</param>
		/// <param name="scaleFactor">scale factor for displaying this object</param>
		public override void Draw( Graphics g, PaneBase pane, float scaleFactor )
		{
			// DrawCurve needs at least two points, so null or single-point arrays draw nothing.
			if ( this._points != null && this._points.Length > 1 )
			{
				System.Collections.Generic.List<PointF> ptPairs = new System.Collections.Generic.List<PointF>();

				foreach ( PointD pair in this._points )
				{
					// Each point is offset by the location before transforming, so moving the
					// location moves the whole curve.
					PointF tmpPt = Location.Transform( pane, pair.X + this._location.X, pair.Y + this._location.Y, this._location.CoordinateFrame );
					ptPairs.Add( tmpPt );
				}

				using ( Pen penLine1 = this._line.GetPen( pane, scaleFactor ) )
				{
					// These smoothing settings stay on the Graphics after drawing and affect later
					// drawing on it.
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.DrawCurve( penLine1, ptPairs.ToArray(), this._tension );
				}
			}
		}

		/// <summary>
		/// Determine if the <see cref="PointF" /> lies within the clickable range of this curve.
		/// </summary>
		/// <returns>
		/// true if the point lies in teh clickable range, otherwise, false.
		/// </returns>
		public override bool PointInBox( PointF pt, PaneBase pane, Graphics g, float scaleFactor )
		{
			if ( this._points != null && this._points.Length > 1 )
			{
				// Hit testing uses only the base bounding box, not the curve's path.
				if ( !base.PointInBox( pt, pane, g, scaleFactor ) )
					return false;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Get a tab-delimited string with information about this
		/// <see cref="CurveObj" />, for use as a screen tip when the mouse point
		/// is within the clickable range of this <see cref="CurveObj" />.
		/// </summary>
		/// <returns>
		/// A string with point information for the screen tip.
		/// </returns>
		public override void GetCoords( PaneBase pane, Graphics g, float scaleFactor, out string shape, out string coords )
		{
			StringBuilder sb = new StringBuilder();

			// A null points array makes this throw; Draw and PointInBox check for null but this
			// method does not.
			foreach ( PointD pair in this._points )
			{
				PointF tmpPt = Location.Transform( pane, pair.X + this._location.X, pair.Y + this._location.Y, this._location.CoordinateFrame );
				// Every pair ends with a comma, so the coordinate list also ends with a trailing
				// comma.
				sb.AppendFormat( "{0:f0},{1:f0},", tmpPt.X, tmpPt.Y );
			}
			shape = "curve";
			coords = sb.ToString();
		}
	}
}
