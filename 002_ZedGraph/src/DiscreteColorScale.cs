using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// A scale that is drawn as a bar of discrete, fixed colors.
	/// </summary>
    [Serializable]
    public class DiscreteColorScale : Scale, ISerializable
    {
		/// <summary>
		/// Current schema value that defines the version of the serialized data
		/// </summary>
		public const int schema2 = 21;

        #region Default Structure

        /// <summary>
        /// A simple struct that defines the
        /// default property values for the <see cref="DiscreteColorScale"/> class.
        /// </summary>
        public struct Default
        {
            public static float BarColorWidth = 15.0f;
            public static float BarColorGap = 2.0f;
            /// <summary>
            /// Assigns the shared BinColors array itself, not a copy. Every scale built with the
            /// defaults holds this same array, so changing one of its elements changes the colors
            /// of all of them.
            /// </summary>
            public static Color[] Colors = BinColors;
        }

        #endregion
        private float _colorBarWidth = Default.BarColorWidth;
        private float _colorBarGap = Default.BarColorGap;

        private Color[] _colors = Default.Colors;

        #region Constructors
        /// <summary>
        /// The default constructor for this object
        /// </summary>
        /// <param name="owner">
        /// An <see cref="Axis"/> reference that defines the
        /// axis that owns this <see cref="Scale"/> object.
        /// </param>
        public DiscreteColorScale(Axis owner)
            : base(owner)
        {
            // Reads Default again at construction, so changes made to Default affect scales
            // created afterwards but not existing ones.
            _colorBarWidth = Default.BarColorWidth;
            _colorBarGap = Default.BarColorGap;

            _colors = Default.Colors;
        }

        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The <see cref="DiscreteColorScale"/> object from which to copy</param>
        /// <param name="owner"></param>
        public DiscreteColorScale(Scale rhs, Axis owner)
            : base(rhs, owner)
        {
            DiscreteColorScale dcs = rhs as DiscreteColorScale;
            if (dcs != null)
            {
                _colorBarWidth = dcs._colorBarWidth;
                _colorBarGap = dcs._colorBarGap;
                _colors = dcs._colors;
            }
        }
		/// <summary>
		/// Create a copy of this ValueHandler object
		/// </summary>
		/// <param name="owner">The Axis instance that is to be the parent of this Scale object</param>
		/// <returns>A deep copy of this object</returns>
		public override Scale Clone( Axis owner )
		{
			return new DiscreteColorScale( this, owner );
		}

		/// <summary>
		/// The current scale type. 
		/// </summary>
		public override AxisType Type
		{
			get { return AxisType.LinearColor; }
		}

		#endregion

		# region Properties

        /// <summary>
        /// The width of the color bar.
        /// </summary>
        public float ColorBarWidth
        {
            get { return _colorBarWidth; }
            set { _colorBarWidth = value; }
        }

        /// <summary>
        /// gap between color bar and scale labels.
        /// </summary>
        public float ColorBarGap
        {
            get { return _colorBarGap; }
            set { _colorBarGap = value; }
        }

        /// <summary>
        /// An array of <see cref="Color"/>s that will comprise the ColorScale.
        /// </summary>
        public Color[] Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }
		#endregion
        #region Rendering

        /// <summary>
        /// Render the scale to the specified <see cref="Graphics"/> device.
        /// </summary>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics
        /// to draw into the buffer drawing bitmap.  However, for PrintDocument,
        /// this may be a PrinterGraphic.
        /// </param>
        /// <param name="pane">
        /// The parent graph pane for this axis
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="GraphPane.CalcScaleFactor()"/> method, and is used to proportionally adjust font sizes,
        /// etc. according to changes in the size of the drawing.
        /// </param>
        /// <param name="shiftPos">
        /// The shift distance amount to position the scale away from the plot area.
        /// </param>
		internal void Draw(Graphics g, GraphPane pane, float scaleFactor, float shiftPos)
		{
            MajorTic majorTic = _ownerAxis._majorTic;
            double maxLabels = CalcMaxLabels(g, pane, scaleFactor);
            // The major step is recomputed on every draw from the number of labels that fit,
            // replacing whatever PickScale chose.
            _majorStep = CalcBoundedStepSize(_max - _min, maxLabels);
			float rightPix, topPix;
            GetTopRightPix(pane, out topPix, out rightPix);
			// Must run before the axis line is drawn: it adds the bar height to shiftPos, and that
			// shifted value places the axis segment, labels and title below the bar.
			DrawColorGradient(g, pane, rightPix, ref shiftPos);
            int nTics = CalcNumTics();
            double baseVal = CalcBaseTic();
            using (Pen pen = new Pen(_ownerAxis.Color, pane.ScaledPenWidth(majorTic._penWidth, scaleFactor)))
			{
				// Draw the axis segment

				if (_ownerAxis.IsAxisSegmentVisible)
					g.DrawLine(pen, 0.0f, shiftPos, rightPix, shiftPos);
			}
			DrawLabels(g, pane, baseVal, nTics, topPix, shiftPos - 10, scaleFactor);
			_ownerAxis.DrawTitle(g, pane, shiftPos, scaleFactor);

		}

		#endregion

        internal void DrawColorGradient(Graphics g, GraphPane pane, float rightPix, ref float shiftPos)
        {
            RectangleF colorBarRect = new RectangleF(
                       0, 0,
                       rightPix, ColorBarWidth);

            // The border is drawn first, so the bins filled afterwards paint over whatever part of
            // it they overlap.
            using (Pen borderPen = new Pen(Color.Black))
                g.DrawRectangle(borderPen, Rectangle.Round(colorBarRect));

            // The +1 is added before truncation, so the bins together always reach at least
            // rightPix. Example: rightPix 300 and 20 colors give 300/20 + 1 = 16, bins start at 0,
            // 16, ... 304 and the last one ends at 320.
            int ColorRectSize = (int)(rightPix / Colors.Length + 1);

            // An empty Colors array leaves only the border, because the loop body never runs.
            for (int i = 0; i < Colors.Length; i++)
            {
                int strt = i * ColorRectSize;
                using (SolidBrush gradBrush = new SolidBrush(Colors[i]))
                    g.FillRectangle(gradBrush, strt, 0, ColorRectSize, ColorBarWidth);
            }
            // Passed back by ref so the caller draws everything else below the bar.
            shiftPos += ColorBarWidth;
        }

		#region Value Handling
        /// <summary>
        /// Pick a nice rounded value for the Min, Max, and Major Step size.  If the user has
        /// set any of these values manually, then they will
        /// not be modified</summary>
        /// <param name="pane">A <see cref="GraphPane"/> object representing the <see cref="GraphPane"/> to which this axis belongs.</param>
        /// <param name="g">A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.</param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane"/> object using the
        /// <see cref="GraphPane.CalcScaleFactor()"/> method, and is used to proportionally adjust
        /// font sizes, etc. according to changes in the size of the drawing.
        /// </param>
        public override void PickScale(GraphPane pane, Graphics g, float scaleFactor)
        {
            base.PickScale(pane, g, scaleFactor);

            // special case handling for no data or one unique data point
            if ((_max - _min) < 1.0E-30)
            {
                // A range under 1e-30 is treated as a single value and widened by 20% of its
                // magnitude, or by 0.2 when it is zero. Example: min = max = 50 gives 40 to 60,
                // and min = max = 0 gives -0.2 to 0.2. Only limits left on auto move.
                if (_maxAuto)
                    _max += 0.2 * (_max == 0 ? 1 : Math.Abs(_max));
                if (_minAuto)
                    _min -= 0.2 * (_min == 0 ? 1 : Math.Abs(_min));
            }

            // if the lower limit is close below zero, set it equal to zero.
            if (_minAuto && _min > 0 && (_min / (_max - _min)) < Scale.Default.ZeroLever)
                _min = 0;
            // Mirror of the rule above for all-negative data: a max close below zero, relative to
            // the range, snaps to zero. Example: min -100 and max -5 give 5/95, about 0.053, and
            // the max becomes 0 if ZeroLever is above that.
            if (_maxAuto && _max < 0 && Math.Abs(_max / (_max - _min)) < Scale.Default.ZeroLever)
                _max = 0;

             if (_majorStepAuto)
             {
                 // Only XAxis and X2Axis use the X targets. Every other owner, including the Y
                 // axes, uses the Y targets.
                 double targetSteps = (_ownerAxis is XAxis || _ownerAxis is X2Axis) ?
                         Scale.Default.TargetXSteps : Scale.Default.TargetYSteps;
                 _majorStep = CalcStepSize(_max - _min, targetSteps);

                 if (_isPreventLabelOverlap)
                 {
                     double maxLabels = CalcMaxLabels(g, pane, scaleFactor);
                     // The step is only coarsened, never refined: it changes only when more labels
                     // would be needed than fit.
                     if (maxLabels < (_max - _min) / _majorStep)
                         _majorStep = CalcBoundedStepSize(_max - _min, maxLabels);
                 }
             }

             if (_minorStepAuto)
             {
                 // Derived from the final major step, so it must come after the overlap adjustment
                 // above.
                 _minorStep = CalcStepSize(_majorStep,
                         (_ownerAxis is XAxis || _ownerAxis is X2Axis) ?
                         Scale.Default.TargetMinorXSteps : Scale.Default.TargetMinorYSteps);
             }

            // Auto align the Min value to a rounded value
            if (_minAuto)
                _min = _min - MyMod(_min, _majorStep);
            // Auto align the Max value to a rounded value
            if (_maxAuto)
                _max = (MyMod(_max, _majorStep) == 0) ? _max : _max + _majorStep -
                     MyMod(_max, _majorStep);

            // Runs last so the magnitude reflects the rounded min, max and step. With MyMod(13, 5)
            // = 3, an auto min of 13 becomes 10 and an auto max of 13 becomes 15, while a max
            // already on a step is kept.
            SetScaleMag(_min, _max, _majorStep);
        }
		#endregion

        #region Serialization
        /// <summary>
        /// Constructor for deserializing objects
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
        /// </param>
        protected DiscreteColorScale(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
			// GetInt32 throws a SerializationException when the entry is missing, so data without
			// schema2 does not deserialize. The colour bar is stored from schema 21 on.
			if (info.GetInt32("schema2") >= 21)
			{
                _colorBarWidth = info.GetSingle("colorBarWidth");
                _colorBarGap = info.GetSingle("colorBarGap");
                _colors = (Color[])info.GetValue("colors", typeof(Color[]));
			}
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
        /// </param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
			// Written under the same key the deserializing constructor reads. Raise schema2 when
			// the stored data changes.
			info.AddValue("schema2", schema2);
            info.AddValue("colorBarWidth", _colorBarWidth);
            info.AddValue("colorBarGap", _colorBarGap);
            info.AddValue("colors", _colors);
        }
        #endregion
        /// <summary>
        /// An array of colors comprising the "BIN" color scale.
        /// </summary>
        public static readonly Color[] BinColors =
        {
            Color.FromArgb(255,   0,   0),
            Color.FromArgb(200,   0,   0),
            Color.FromArgb(128,  64,  64),
            Color.FromArgb(108,  79,  60),
            Color.FromArgb(138, 117,  72),
            Color.FromArgb(177, 147, 101),
            Color.FromArgb(223, 190,   0),
            Color.FromArgb(214, 231,   0),
            Color.FromArgb(192, 240,   0),
            Color.FromArgb(126, 240,   0),
            Color.FromArgb(89, 170,   0),
            Color.FromArgb(62, 177,   0),
            Color.FromArgb(34,  64,   0),
            Color.FromArgb(0, 0, 32),
            Color.FromArgb(23, 45, 87),
            Color.FromArgb(37, 70, 128),
            Color.FromArgb(56, 107, 192),
            Color.FromArgb(97, 139, 209),
            Color.FromArgb(148, 176, 224),
            Color.FromArgb(189, 207, 236)
        };
    }

    }
