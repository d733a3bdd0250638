using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using ZedGraph;


namespace ZedGraph
{
	/// <summary>
	/// Summary description for LinearLogScale.
	/// </summary>
	/// 
	[ Serializable ]
	internal class LinearLogScale : Scale, ISerializable
    {
        public override AxisType Type 
        {
		    get 
            { 
                return AxisType.LinearLog; 
            }
        }

		/// <summary>
		/// Values at or below zero have no logarithm and are ignored, so the old limit stays.
		/// </summary>
		public override double Min 
		{
			get { return _min; }
            set { if ( value > 0 )
                    _min = value; }
		}
		public override double Max 
		{
			get { return _max; }
            set { if ( value > 0 )
                    _max = value; }
		}
				
		public LinearLogScale(Axis owner) : base( owner )
		{
		}
		
		public LinearLogScale(Scale rhs, Axis owner ) : base( rhs, owner )
		{
		}
		
		public override Scale Clone( Axis owner )
		{
			return new LinearLogScale( this, owner );
		}
		
		public override void SetupScaleData( GraphPane pane, Axis axis )
		{
			base.SetupScaleData( pane, axis );
			// Caches the limits in log10 space.
			_minLinTemp = Linearize( _min );
			_maxLinTemp = Linearize( _max );
		}
		
		public override double Linearize( double val )
		{
			return Scale.SafeLog( val );
		}

		public override double DeLinearize( double val )
		{
			return Math.Pow( 10, val );
		}

		/// <summary>
		/// Tic values are exponents: base 1 with step 1 gives 1, 2, 3, which are 10, 100, 1000.
		/// </summary>
		internal override double CalcMajorTicValue( double baseVal, double tic )
		{
			return baseVal + (double) tic * CyclesPerStep;
		}

		internal override double CalcMinorTicValue( double baseVal, int iTic )
		{
			return baseVal + (double) _minorStep * iTic;
		}
		
		internal override int CalcMinorStart( double baseVal )
		{
			return -8;	// to account for vanishly small values
		}
						
		internal override double CalcBaseTic()
		{
			if ( _baseTic != PointPair.Missing )
                return _baseTic;
			else
			{
				// The offset keeps an exact power of ten on itself despite rounding: min 100 gives
				// log 2 and ceiling 2, not 3.
				return System.Math.Ceiling( Scale.SafeLog(_min) - 0.00000001 );
			}
		}
		
		internal override int CalcNumTics()
		{
			int numTic = 1;
			// One tic per major step of decades, plus the first: 0.1 to 1000 with step 1 gives 5,
			// clamped to 1..1000.
			numTic = (int) ( ( Scale.SafeLog(_max) - Scale.SafeLog(_min) ) / CyclesPerStep ) + 1;
			if ( numTic < 1 )
				numTic = 1;
            else if ( numTic > 1000 )
                numTic = 1000;

			return numTic;
		}
		
		private double CyclesPerStep
		{
			get { return _majorStep; }
		}
		
		public override void PickScale( GraphPane pane, Graphics g, float scaleFactor )
		{
			// Runs the base first, so its auto step is then replaced by one decade.
			base.PickScale( pane, g, scaleFactor );
			// if the user hasn't changed the stepsize, then pick a reasonable default
			if ( _majorStepAuto )
				_majorStep = 1;
			_mag = 0;

			// CurveItem has bad data, so set arbitrary defaults
			if ( _min <= 0.0 && _max <= 0.0 )
			{
				_min = 1;
				_max = 10;
			}
			else if ( _min <= 0.0 )
			{
				// No higher than the max, so a max below 0.1 keeps the range upright; a min equal
				// to the max is widened below.
				_min = Math.Min( 0.1, _max );
			}
			else if ( _max <= 0.0 )
			{
				_max = _min * 100.0;
			}

			// A near-empty range widens only at ends that are set automatically.
			if ( ( _max - _min ) < 1e-20 )
			{
				if ( _maxAuto )
					_max = _max * 2;
				if ( _minAuto )
					_min = _min / 2;
			}
		
			
			if ( _minorStepAuto )
				_minorStep = Scale.CalcStepSize( _majorStep, 9 );
			
		
			// Automatic limits round out to whole decades, so 35 becomes 10 and 420 becomes 1000.
			// This needs the positive limits forced above, since Log10 gives NaN or -Infinity at
			// or below zero.
			if ( _minAuto )
				_min = Math.Pow( 10.0, Math.Floor( Math.Log10( _min ) ) );
			if ( _maxAuto )
				_max = Math.Pow( 10.0, Math.Ceiling( Math.Log10( _max ) ) );
		}

		/// <summary>
		/// dVal is an exponent. With _isUseTenPower, 3 prints as "3", and otherwise it prints as
		/// 1000 in _format.
		/// </summary>
		internal override string MakeLabel( GraphPane pane, int index, double dVal )
		{
			if ( _format == null )
				_format = Scale.Default.Format;

			if ( _isUseTenPower )
				return string.Format( "{0:F0}", dVal );
 			else
			    return Math.Pow(10.0, dVal).ToString(_format);
		}
		#region Serialization
		/// <summary>
        /// Current schema value that defines the version of the serialized file
        /// </summary>
        public const int schema2 = 10;

        /// <summary>
        /// Constructor for deserializing objects
        /// </summary>
		protected LinearLogScale( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// GetInt32 throws SerializationException when "schema2" is absent, so the data must
			// come from GetObjectData below.
			int sch = info.GetInt32( "schema2" );
		}
		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "schema2", schema2 );
		}
		#endregion
	}
}
