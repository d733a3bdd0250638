using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using ZedGraph.Properties;

namespace ZedGraph
{
    /// <summary>
    /// Represents the heat map objects associated with a <see cref="GraphPane"/>.
    /// </summary>
    [Serializable]
    public class HeatMapObj : GraphObj, ICloneable, ISerializable
    {
        #region Properties
        /// <summary>
        /// For storing the points for heatMap
        /// </summary>
        protected List<HeatPoint> _heatPoints;

        /// <summary>
        /// For storing the min intensity for heatmap
        /// </summary>
        protected double _minIntensity;

        /// <summary>
        /// For storing the max intensity for heatmap
        /// </summary>
        protected double _maxIntensity;

        /// <summary>
        /// For storing the mid intensity for heatmap
        /// </summary>
        protected double _midIntensity;

        /// <summary>
        /// For storing the left point array
        /// </summary>
        protected PointF[] _lPoints;
        /// <summary>
        /// For storing the right point array
        /// </summary>
        protected PointF[] _rPoints;
        /// <summary>
        /// For storing the bottom point array
        /// </summary>
        protected PointF[] _bPoints;
        /// <summary>
        /// For storing the top point array
        /// </summary>
        protected List<PointF> _tPoints;

        /// <summary>
        /// For storing the clipping path
        /// </summary>
        protected GraphicsPath _clippingPath;

        /// <summary>
        /// For storing the clipping points
        /// </summary>
        protected PointF[] _clippingPoints;

        /// <summary>
        /// For storing the heatShading for heatmap
        /// </summary>
        protected Bitmap _heatShading;

        /// <summary>
        /// For storing the texture bitmap
        /// </summary>
        protected Bitmap _palette;        
        
        private Color _borderColor = Color.Black;
        
        /// <summary>
        /// For storing the label of minimum intensity
        /// </summary>
        protected FontSpec _minLabel;
        
        /// <summary>
        /// For storing the label of maximum intensity
        /// </summary>
        protected FontSpec _maxLabel;

        /// <summary>
        /// For storing the label of mid intensity
        /// </summary>
        protected FontSpec _midLabel;

        /// <summary>
        /// For storing the label of Title
        /// </summary>
        protected FontSpec _titleLabel;
        
        /// <summary>
        /// For storing the Border Pen
        /// </summary>
        protected Pen _pen = new Pen(Color.Black, 0);

        /// <summary>
        /// For storing the climbTolerance
        /// </summary>
        public double _climbTolerance = 1.5;

        /// <summary>
        /// For storing the HeatMapSizeFactor
        /// </summary>        
        public double SizeFactor = 30.0;

        /// <summary>
        /// The HeatPoints property contains a generic list of HeatPoint data to be displayed on the HeatMap,
        /// </summary>
        public List<HeatPoint> HeatPoints
        {
            get { return _heatPoints; }
            set { _heatPoints = value; }
        }

        /// <summary>
        /// Defaults to true. If true, intensities are scaled relative to the maximum intensity so that it maps to the
        /// top of the palette, and the legend shows the actual minimum, mid and maximum intensities.
        /// </summary>
        public bool ScaleMaxEfficiencyToMaxPalette
        {
            get { return _scaleMaxEfficiencyToMaxPalette; }
            set { _scaleMaxEfficiencyToMaxPalette = value; }
        }

        /// <summary>
        /// If true, intensities are normalised between the minimum and maximum intensity before being drawn.
        /// </summary>
        public bool CustomOverviewHeatmap
        {
            get { return _customOverviewHeatmap; }
            set { _customOverviewHeatmap = value; }
        }

        /// <summary>
        /// Backing field of <see cref="ScaleMaxEfficiencyToMaxPalette"/>.
        /// </summary>
        protected bool _scaleMaxEfficiencyToMaxPalette;
        /// <summary>
        /// Backing field of <see cref="CustomOverviewHeatmap"/>.
        /// </summary>
        public bool _customOverviewHeatmap;

        private eLegendPlacement LegendPlacement = eLegendPlacement.Right;

        public enum eLegendPlacement { Top, Right };

        /// <summary>
        /// Whether to show any elements related to the legend such as the gradient and associated labels.
        /// </summary>
        public bool ShowEfficiencyHeatmapLegend = true;

        /// <summary>
        /// Whether to display the legend title above the legend.
        /// </summary>
        public bool ShowLegendTitle;

        /// <summary>
        /// The percentage occupied by the legend along the height of the graph.
        /// </summary>
        public double EfficiencyLegendHeightPercentage = 100.0;

        /// <summary>
        /// The border size for the heatmap graph.
        /// </summary>
        private int _border;

        /// <summary>
        /// The smoothing mode used when drawing the border of the heatmap.
        /// </summary>
        public int BorderSmoothingType = (int)SmoothingMode.HighQuality;

        /// <summary>
        /// The width of the heatmap's legend's gradient block.
        /// </summary>
        public float HeatmapLegendWidth = 10;
        /// <summary>
        /// The padding from the heatmap's graphpane edges.
        /// </summary>
        public float HeatmapLegendPadding = 15;
        /// <summary>
        /// The title displayed above the efficiency legend.
        /// </summary>
        public string LegendTitleText = "Efficiency Legend";

        /// <summary>
        /// The heatmap graph's border size.
        /// </summary>
        public int Border
        {
            get { return _border; }
            set
            {
                _border = value;
                RebuildPen();
            }
        }

        /// <summary>
        /// The heatmap graph's border color.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                RebuildPen();
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor,
        /// This is used to create an instance of HeatMapObj.
        /// </summary>
        /// <param name="heatPoints">
        /// The IEnumerable generic list of HeatPointers that correspond to the point's X-coordinate, Y-coordinate
        /// and its intensity value. Intensity values are typically limited from 0->100.
        /// </param>
        /// <param name="palette">
        /// The Bitmap file that contains the palette that maps the context of the intensity to a color, with the
        /// left side representing the lowest boundary and the right side representing the highest boundary.
        /// </param>
        /// <param name="toleranceFactor">
        /// The factor required to calculate the maximum jump between the left and right gradients
        /// (as shown by the curve) at any point along the background's vertical height.
        /// </param>
        /// <param name="heatmapLegendWidth">
        /// The width of the heatmap's legend's color palette.
        /// </param>
        /// <param name="heatmapLegendPadding">
        /// The padding between the heatmap graph component and its legend component.
        /// </param>
        /// <param name="showLegendTitle">
        /// A boolean to indicate to the HeatMapObj whether to display the legend title or not.
        /// </param>
        /// <param name="legendTitle">
        /// A string that sets the name of the title to represent the legend palette.
        /// </param>
        public HeatMapObj(List<HeatPoint> heatPoints, Bitmap palette, double toleranceFactor = 1.5, float heatmapLegendWidth = 10, float heatmapLegendPadding = 15, bool showLegendTitle = false, string legendTitle = "Efficiency Legend")
        {
            _palette = palette;
            _climbTolerance = toleranceFactor;
            HeatmapLegendWidth = heatmapLegendWidth;
            HeatmapLegendPadding = heatmapLegendPadding;
            ShowLegendTitle = showLegendTitle;
            LegendTitleText = legendTitle;         

            Initialise(heatPoints);
        }        

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HeatMapObj(List<HeatPoint> heatPoints)
        {
            Initialise(heatPoints);
        }

        /// <summary>
        /// Called by the constructors to initiate the variable values through its referencing of the heatPoints.
        /// </summary>
        /// <param name="heatPoints">
        /// The HeatPoint container that must be referenced to generate the necessary graph properties, such as
        /// minimum, maximum, mid value calculations.
        /// </param>
        private void Initialise(List<HeatPoint> heatPoints)
        {          
            HeatPoints = heatPoints;
            _scaleMaxEfficiencyToMaxPalette = true;                    

            // All three labels share one FontSpec instance, so a change to any of them changes the
            // min, mid and max labels together.
            _minLabel = _midLabel = _maxLabel = new FontSpec("Arial", 9, Color.Black, false, false, false, Color.Transparent, Brushes.Transparent, FillType.None);
            _titleLabel = new FontSpec("Arial", 9, Color.Black, true, false, false, Color.Transparent, Brushes.Transparent, FillType.None);

            _minLabel.Border.IsVisible = false;
            _maxLabel.Border.IsVisible = false;

            // Only non-negative X, Y and intensity values take part in the extents; a negative
            // value is skipped rather than widening the range, and with no non-negative value the
            // min stays at Double.MaxValue.
            double minX = Double.MaxValue, minY = Double.MaxValue, maxX = Double.MinValue, maxY = Double.MinValue;

            _minIntensity = Double.MaxValue;
            _maxIntensity = Double.MinValue;

            List<double> totalCurves = new List<double>();

            List<double[]> tR = new List<double[]>(); List<double> tD = new List<double>();

            #region metrics
            for (int i = 0; i < heatPoints.Count; i++)
            {
                if (minX > heatPoints[i].X && heatPoints[i].X >= 0) { minX = heatPoints[i].X;}
                if (minY > heatPoints[i].Y && heatPoints[i].Y >= 0) { minY = heatPoints[i].Y; }
                if (_minIntensity > heatPoints[i].Intensity && heatPoints[i].Intensity >= 0) {_minIntensity = heatPoints[i].Intensity;}

                if (maxX < heatPoints[i].X && heatPoints[i].X >= 0) { maxX = heatPoints[i].X; }
                if (maxY < heatPoints[i].Y && heatPoints[i].Y >= 0) { maxY = heatPoints[i].Y; }
                if (_maxIntensity < heatPoints[i].Intensity && heatPoints[i].Intensity >= 0) {_maxIntensity = heatPoints[i].Intensity;}

                // Curves are identified by Ref in the order they first appear among
                // non-interpolated points; interpolated points never add a curve.
                if (!heatPoints[i].Interpolated && !totalCurves.Contains(heatPoints[i].Ref))
                {
                    totalCurves.Add(heatPoints[i].Ref);
                }
            }            
            // The mid intensity is the intensity of the middle element in list order, not a median
            // of sorted values; for 7 points it is the one at index 3. An empty list throws here.
            _midIntensity = heatPoints[(heatPoints.Count - 1) / 2].Intensity;
            #endregion
            #region Setting boundaries
            // The left edge is the curve with Ref 0 and the right edge is the last curve found, so
            // the points are expected to contain a curve with Ref 0 and at least one
            // non-interpolated point.
            _lPoints = heatPoints.Where(hp => hp.Ref == 0 && !hp.Interpolated).Select(hp => new PointF((float)hp.X, (float)hp.Y)).ToArray();            
            _rPoints = heatPoints.Where(hp => hp.Ref == totalCurves[totalCurves.Count-1] && !hp.Interpolated).Select(hp => new PointF((float)hp.X, (float)hp.Y)).ToArray();

            _bPoints = new PointF[totalCurves.Count];

            _tPoints = new List<PointF>();

            // Curves are walked from last to first so the top edge is collected from right to
            // left; it is reversed later to run left to right in the outline.
            for (int i = totalCurves.Count - 1; i >= 0; i--)
            {
                HeatPoint[] curvePoints = heatPoints.Where(hp => hp.Ref == totalCurves[i] && !hp.Interpolated).ToArray();

                // The first point of each curve becomes a bottom vertex, indexed by curve
                // position, so bottom vertices keep curve order even though the loop runs
                // backwards.
                _bPoints[i] = new PointF((float)curvePoints[0].X, (float)curvePoints[0].Y);

                #region CLIMB TOLERANCE

                // The climb check skips the first and last curves, since the step to the next
                // curve needs a next curve and the edge curves already form the sides.
                if (i < totalCurves.Count - 1 && i > 0)
                {
                    // Both averages are taken before the current step is added, so each step is
                    // compared against the steps that came before it. The first average is
                    // computed but not used in the test below.
                    double prevCurveExpectedAverage = Math.Abs(CalculateAverage(tR));
                    double curveExpectedAverage = Math.Abs(CalculateAverage(tD));

                    HeatPoint[] nextCurvePoints = heatPoints.Where(hp => hp.Ref == totalCurves[0+i+1] && !hp.Interpolated).ToArray();

                    // The step between the end points of this curve and the next is kept both as a
                    // vector and as a length. The vector of the previous step is reused when the
                    // jump is too large.
                    tR.Add(new double[2] { curvePoints[curvePoints.Length - 1].X - nextCurvePoints[nextCurvePoints.Length - 1].X, curvePoints[curvePoints.Length - 1].Y - nextCurvePoints[nextCurvePoints.Length - 1].Y });
                    tD.Add(GetDistance(curvePoints[curvePoints.Length - 1], nextCurvePoints[nextCurvePoints.Length - 1]));

                    // A step longer than the running average times the tolerance counts as a jump.
                    // With an average of 10 and a tolerance of 1.5, a step of 16 triggers it and a
                    // step of 14 does not. At least two steps must be recorded before any jump is
                    // detected.
                    if (tR.Count > 1 && Math.Abs(tD[tD.Count - 1]) > curveExpectedAverage*_climbTolerance)
                    {
                        // On a jump, the top edge is rebuilt by projecting the previous step back
                        // from the next curve's end point. Any crossing of that projected segment
                        // with this curve's segments, along with the curve points not above the
                        // projected start, is added to the top edge.
                        PointF adjustedStartPoint = new PointF((float)(nextCurvePoints[nextCurvePoints.Length - 1].X + tR[tR.Count - 2][0]), (float)(nextCurvePoints[nextCurvePoints.Length - 1].Y + tR[tR.Count - 2][1]));

                        for (int j = 0; j < curvePoints.Length; j++)
                        {
                            if (j < curvePoints.Length - 1)
                            {
                                PointF intersectionPoint = FindLineIntersection(adjustedStartPoint, new PointF((float)nextCurvePoints[nextCurvePoints.Length - 1].X, (float)nextCurvePoints[nextCurvePoints.Length - 1].Y), new PointF((float)curvePoints[j].X, (float)curvePoints[j].Y), new PointF((float)curvePoints[j + 1].X, (float)curvePoints[j + 1].Y), 10);
                                // FindLineIntersection returns (-1, -1) when there is no crossing,
                                // so that value is used as the "none" marker.
                                if(intersectionPoint.X != -1 && intersectionPoint.Y != -1)
                                    _tPoints.Add(intersectionPoint);
                            }
                            if (!(adjustedStartPoint.Y > curvePoints[j].Y))
                                _tPoints.Add(new PointF((float)curvePoints[j].X, (float)curvePoints[j].Y));                         
                        }
                    }
                }

                #endregion

                _tPoints.Add(new PointF((float)curvePoints[curvePoints.Length - 1].X, (float)curvePoints[curvePoints.Length - 1].Y));
            }            

            // The outline runs up the left curve, across the top from left to right, down the
            // reversed right curve and back along the bottom. The concatenation order decides the
            // polygon winding and must stay in this sequence.
            _clippingPoints = _lPoints.Concat(_tPoints.ToArray().Reverse()).Concat(_rPoints.Reverse()).Concat(_bPoints.Reverse()).ToArray();

            // The location spans the non-negative data extents, anchored at the top-left (minX,
            // maxY) in axis scale coordinates.
            _location = new Location(minX, maxY, maxX-minX, maxY-minY, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);          
            #endregion
        }        
        

        /// <summary>
        /// Intersects segment start1–end1 with segment start2–end2 and returns (-1, -1) when they
        /// are parallel or do not cross. The tolerance is a percentage; a value of 10 lets r and s
        /// reach slightly past the range 0 to 1.
        /// </summary>
        public PointF FindLineIntersection(PointF start1, PointF end1, PointF start2, PointF end2, double tolerance)
        {
            double denom = ((end1.X - start1.X) * (end2.Y - start2.Y)) - ((end1.Y - start1.Y) * (end2.X - start2.X));

            //  AB & CD are parallel
            if (denom == 0)
            {
                //  Get out, don't even look at numerators
                return new PointF(-1, -1);
            }
            double numer = ((start1.Y - start2.Y) * (end2.X - start2.X)) - ((start1.X - start2.X) * (end2.Y - start2.Y));
            double numer2 = ((start1.Y - start2.Y) * (end1.X - start1.X)) - ((start1.X - start2.X) * (end1.Y - start1.Y));

            // r and s are the fractional positions of the crossing along the first and second
            // segment.
            double r = numer / denom;
            double s = numer2 / denom;

            //  Percentage tolerance mitigates floating point discrepancies, including AB & CD coinciding
            double t = tolerance / 100;
            if ((r * (1 + t) < 0) || (r * (1 - t) > 1) || (s * (1 + t) < 0) || (s * (1 - t) > 1))
            {
                //  Lines don't cross
                return new PointF(-1, -1);
            }
            double ix = start1.X + (r * (end1.X - start1.X));
            double iy = start1.Y + (r * (end1.Y - start1.Y));
            return new PointF(){X=(float)(ix) , Y=(float)(iy)};
        }

        public double GetDistance(HeatPoint point1, HeatPoint point2)
        {
            return Math.Sqrt((point1.X - point2.X) * (point1.X - point2.X) + (point1.Y - point2.Y) * (point1.Y - point2.Y));
        }        

        public double CalculateAverage(List<double[]> tR)
        {
            // Averages the second component, Y, of each stored step vector and returns 0 when the
            // list is empty.
            return (tR.Count == 0) ? 0 : tR.Average(t => t[1]);
        }

        public double CalculateAverage(List<double> tD)
        {
            return (tD.Count == 0) ? 0 : tD.Average(t => t);
        }

        /// <summary>
        /// The Default Constructor
        /// </summary>
        public HeatMapObj() : base(0, 0, 1, 1)
        {
        }

        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The <see cref="HeatMapObj"/> object from which to copy</param>
        public HeatMapObj(HeatMapObj rhs) : base(rhs)
        {
            // The point list and the outline arrays are shared with the source object, not copied;
            // the labels are copied.
            this.HeatPoints = rhs.HeatPoints;
            _minIntensity = rhs._minIntensity; _maxIntensity = rhs._maxIntensity; _midIntensity = rhs._midIntensity;
            _lPoints = rhs._lPoints; _rPoints = rhs._rPoints; _bPoints = rhs._bPoints; _tPoints = rhs._tPoints; _clippingPoints = rhs._clippingPoints;
            _minLabel = _midLabel = _maxLabel = rhs._minLabel.Clone();
            _titleLabel = rhs._titleLabel.Clone();
            _palette = rhs._palette; _climbTolerance = rhs._climbTolerance; SizeFactor = rhs.SizeFactor;
            _scaleMaxEfficiencyToMaxPalette = rhs._scaleMaxEfficiencyToMaxPalette; _customOverviewHeatmap = rhs._customOverviewHeatmap;
            ShowEfficiencyHeatmapLegend = rhs.ShowEfficiencyHeatmapLegend; ShowLegendTitle = rhs.ShowLegendTitle; LegendTitleText = rhs.LegendTitleText;
            EfficiencyLegendHeightPercentage = rhs.EfficiencyLegendHeightPercentage; HeatmapLegendWidth = rhs.HeatmapLegendWidth; HeatmapLegendPadding = rhs.HeatmapLegendPadding;
            _borderColor = rhs._borderColor; Border = rhs.Border; BorderSmoothingType = rhs.BorderSmoothingType;
        }

        /// <summary>
        /// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
        /// calling the typed version of <see cref="Clone" />
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        object ICloneable.Clone() { return this.Clone(); }

        /// <summary>
        /// Typesafe, deep-copy clone method.
        /// </summary>
        /// <returns>A new, independent copy of this class</returns>
        public new HeatMapObj Clone() { return new HeatMapObj(this); }
        #endregion

        #region Serialization
        /// <summary>
        /// The Class Constructor used for deserialization
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext" /> instance that contains the serialized data
        /// </param>
        protected HeatMapObj(SerializationInfo info, StreamingContext context): base(info, context)
        {           
            // Data of schema 10 and before holds the points alone.
            int sch2 = info.GetInt32("schema2");      
            _heatPoints =(List<HeatPoint>)info.GetValue("heatPoints", typeof(List<HeatPoint>));
            if (sch2 >= 11)
            {
                _minIntensity = info.GetDouble("minIntensity"); _maxIntensity = info.GetDouble("maxIntensity"); _midIntensity = info.GetDouble("midIntensity");
                _lPoints = (PointF[])info.GetValue("lPoints", typeof(PointF[])); _rPoints = (PointF[])info.GetValue("rPoints", typeof(PointF[]));
                _bPoints = (PointF[])info.GetValue("bPoints", typeof(PointF[])); _tPoints = (List<PointF>)info.GetValue("tPoints", typeof(List<PointF>));
                _clippingPoints = (PointF[])info.GetValue("clippingPoints", typeof(PointF[]));
                _minLabel = _midLabel = _maxLabel = (FontSpec)info.GetValue("label", typeof(FontSpec));
                _titleLabel = (FontSpec)info.GetValue("titleLabel", typeof(FontSpec));
                _palette = (Bitmap)info.GetValue("palette", typeof(Bitmap)); _climbTolerance = info.GetDouble("climbTolerance"); SizeFactor = info.GetDouble("sizeFactor");
                _scaleMaxEfficiencyToMaxPalette = info.GetBoolean("scaleMax"); _customOverviewHeatmap = info.GetBoolean("customOverview");
                ShowEfficiencyHeatmapLegend = info.GetBoolean("showLegend"); ShowLegendTitle = info.GetBoolean("showLegendTitle"); LegendTitleText = info.GetString("legendTitle");
                EfficiencyLegendHeightPercentage = info.GetDouble("legendHeight"); HeatmapLegendWidth = info.GetSingle("legendWidth"); HeatmapLegendPadding = info.GetSingle("legendPadding");
                _borderColor = (Color)info.GetValue("borderColor", typeof(Color)); Border = info.GetInt32("border"); BorderSmoothingType = info.GetInt32("borderSmoothing");
            }
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo" /> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> instance that defines the serialized data</param>
        /// <param name="context">A <see cref="StreamingContext" /> instance that contains the serialized data</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            base.GetObjectData(info, context);
            info.AddValue("schema2", schema2);
            info.AddValue("heatPoints", _heatPoints);         
            info.AddValue("minIntensity", _minIntensity); info.AddValue("maxIntensity", _maxIntensity); info.AddValue("midIntensity", _midIntensity);
            info.AddValue("lPoints", _lPoints); info.AddValue("rPoints", _rPoints); info.AddValue("bPoints", _bPoints); info.AddValue("tPoints", _tPoints);
            info.AddValue("clippingPoints", _clippingPoints);
            info.AddValue("label", _minLabel);
            info.AddValue("titleLabel", _titleLabel);
            info.AddValue("palette", _palette); info.AddValue("climbTolerance", _climbTolerance); info.AddValue("sizeFactor", SizeFactor);
            info.AddValue("scaleMax", _scaleMaxEfficiencyToMaxPalette); info.AddValue("customOverview", _customOverviewHeatmap);
            info.AddValue("showLegend", ShowEfficiencyHeatmapLegend); info.AddValue("showLegendTitle", ShowLegendTitle); info.AddValue("legendTitle", LegendTitleText);
            info.AddValue("legendHeight", EfficiencyLegendHeightPercentage); info.AddValue("legendWidth", HeatmapLegendWidth); info.AddValue("legendPadding", HeatmapLegendPadding);
            info.AddValue("borderColor", _borderColor); info.AddValue("border", _border); info.AddValue("borderSmoothing", BorderSmoothingType);
        }

        /// <summary>
        /// Current schema value that defines the version of the serialized file
        /// </summary>
        public const int schema2 = 11;
        #endregion  

        private void RebuildPen()
        {
            // A new Pen is built each time; the width follows the Border property in pixels.
            _pen = new Pen(_borderColor, _border);          
        }        

        /// <summary>
        /// Draws the heatmap object to the specified <see cref="Graphics" /> device using
        /// the scale defined by <see cref="ZedGraph.GraphObj.Location" />.
        /// </summary>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="pane">
        /// A reference to the <see cref="PaneBase" /> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane" /> object using the
        /// <see cref="PaneBase.CalcScaleFactor" /> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.
        /// </param>
        public override void Draw(Graphics g, PaneBase pane, float scaleFactor)
        {
            // The object's rectangle is clipped to the pane expanded by 20 pixels on each side,
            // which keeps the bitmap size bounded when zoomed in.
            RectangleF graphRect = _location.TransformRect(pane);

            RectangleF imageSpace = pane.Rect;
            imageSpace.Inflate(20, 20);           

            graphRect.Intersect(imageSpace);

            // This skips drawing when the rectangle still has huge coordinates, is less than a
            // pixel wide or high (the object lies outside the pane), or there are no points.
            // Without this check, the bitmap and the transforms could be given unusable sizes.
            if (Math.Abs(graphRect.Left) < 1e5 && Math.Abs(graphRect.Top) < 1e5 &&
                      Math.Abs(graphRect.Right) < 1e5 && Math.Abs(graphRect.Bottom) < 1e5 && HeatPoints.Count > 0 &&
                      (int)graphRect.Width > 0 && (int)graphRect.Height > 0)
            {
                // The shaded bitmap is cached and rebuilt only after InvalidateBitmap, so changes
                // to the points, size or scale need that call to take effect.
                if (_heatShading == null)
                {
                    List<HeatPoint> aHeatPoints = new List<HeatPoint>();                    

                    // Cubic scaling maps the maximum intensity to 255 and compresses low values.
                    // With a max of 100, an intensity of 50 gives 255 × 0.125, about 32.
                    double denom = 255 / Math.Pow(_maxIntensity, 3);
                    for (int i = 0; i < HeatPoints.Count; i++)
                    {
                        HeatPoint originalPoint = HeatPoints[i];

                        PointF point = ((GraphPane)pane).GeneralTransform(originalPoint.X, originalPoint.Y, CoordType.AxisXYScale);                        

                        if (_customOverviewHeatmap)
                        {
                            // This normalises against a floor 10 above the minimum and clamps the
                            // result to 1–100. With a min of 20, a max of 80 and a point of 55,
                            // the result is (55−30)/(80−30)×100 = 50.
                            double normalFactor = ((originalPoint.Intensity - (_minIntensity + 10)) / (_maxIntensity - (_minIntensity + 10)))*100;
                            if (normalFactor < 1) { normalFactor = 1; }
                            if (normalFactor > 100) { normalFactor = 100; }
                            
                            // The normalised value runs to 100, so max scaling maps 100 to 255.
                            // Without max scaling, intensity 0–100 is mapped linearly to about
                            // 0–250, and values above 99.85 are snapped to 255.
                            double adjustedIntensity = _scaleMaxEfficiencyToMaxPalette?(255 * Math.Pow(normalFactor / 100, 3)):((normalFactor > (double)(99.85)) ? 255 : (2.5 * normalFactor));                                                        
                            // Zero is raised to 1 so that the grey value becomes 254 and not 255,
                            // which the palette map renders as transparent.
                            if(adjustedIntensity == 0) { adjustedIntensity = 1.0; }

                            // Grey values are inverted so a higher intensity draws darker. Point
                            // coordinates are shifted to be relative to the bitmap's top-left
                            // corner.
                            aHeatPoints.Add(new HeatPoint(
                                point.X - graphRect.X,
                                point.Y - graphRect.Top,
                                255 - adjustedIntensity, originalPoint.Ref, originalPoint.Interpolated));
                        }
                        else
                        {
                            double adjustedIntensity = _scaleMaxEfficiencyToMaxPalette?(denom * Math.Pow(originalPoint.Intensity, 3)):(2.55 * originalPoint.Intensity);
                            if (adjustedIntensity == 0) { adjustedIntensity = 1.0; }

                            aHeatPoints.Add(new HeatPoint(
                               point.X - graphRect.X,
                               point.Y - graphRect.Top,
                               255 - adjustedIntensity, originalPoint.Ref, originalPoint.Interpolated));
                        }
                    }                                        

                    _heatShading = new Bitmap((int)graphRect.Width, (int)graphRect.Height);
                    // The outline is copied so that the transform into bitmap pixels does not
                    // overwrite the stored axis coordinates.
                    PointF[] adjustedClippingPoints = _clippingPoints.Clone() as PointF[];
                    
                    for (int j = 0; j < adjustedClippingPoints.Length; j++)
                    {
                        PointF originalPoint = adjustedClippingPoints[j];

                        adjustedClippingPoints[j] = ((GraphPane)pane).GeneralTransform((double)originalPoint.X, (double)originalPoint.Y, CoordType.AxisXYScale);
                       
                        adjustedClippingPoints[j].X = (float)(adjustedClippingPoints[j].X - graphRect.X);
                        adjustedClippingPoints[j].Y = (float)(adjustedClippingPoints[j].Y - graphRect.Top);
                    }

                    // The grey mask must be drawn before colouring, because Colorize maps each
                    // grey level to a palette colour.
                    CreateIntensityMask(_heatShading, aHeatPoints, (GraphPane)pane, adjustedClippingPoints);
                    _heatShading = (Bitmap)Colorize(_heatShading, 200, adjustedClippingPoints);

                    g.DrawImage(_heatShading, graphRect);
                }
                else
                {
                    g.DrawImage(_heatShading, graphRect);
                }
                if (_palette == null && ShowEfficiencyHeatmapLegend)
                {
                    _palette = Resources.image3;
                }
                if (_palette != null && ShowEfficiencyHeatmapLegend)
                {
                    GraphPane graphPane = (GraphPane)pane;
                    int _legendWidth = (int)(HeatmapLegendWidth*scaleFactor);
                    // A non-positive percentage falls back to the full chart height.
                    int _legendHeight = (int)(graphPane.Chart.Rect.Height * ((EfficiencyLegendHeightPercentage > 0) ? EfficiencyLegendHeightPercentage/100 : 1));
                    float _legendPadding = HeatmapLegendPadding*scaleFactor;
                    float _location_y = graphPane.Chart.Rect.Y+_legendPadding;
                    float _location_x = graphPane.Chart.Rect.X + graphPane.Chart.Rect.Width - _legendPadding;
                    if (ShowLegendTitle)
                    {
                        // Leaves 20 pixels above the colour bar for the title.
                        _location_y += 20;
                    }
                    // This three-point DrawImage form gives the top-left, bottom-left and
                    // top-right corners, so the palette's left-to-right axis runs along the bar
                    // with its left edge at the top. The bar extends leftward from the chart's
                    // right edge minus the padding.
                    System.Drawing.Point[] paletteDestinationPoints = {
                        new System.Drawing.Point(
                            (int)_location_x,
                            (int)_location_y),
                        new System.Drawing.Point(
                            (int)_location_x,
                            (int)_legendHeight + (int)_location_y-(int)_legendPadding*2),
                        new System.Drawing.Point(
                            (int)_location_x-_legendWidth,
                            (int)_location_y)
                        };
                    g.DrawImage(_palette, paletteDestinationPoints);
                    if (ShowLegendTitle)
                    {
                        _titleLabel.Draw(g, pane,
                            LegendTitleText,
                            _location_x, _location_y - 20,
                            AlignH.Right, AlignV.Top,
                            scaleFactor);
                    }
                    // Without max scaling, the legend shows the fixed values 0, 50 and 100 in
                    // place of the data values.
                    _minLabel.Draw(g, pane,
                        string.Format("{0:N0}%", (_scaleMaxEfficiencyToMaxPalette) ? _minIntensity : 0),
                        _location_x - _legendWidth - _legendPadding / 2, _location_y - _legendPadding + _legendHeight - _legendPadding * 2,
                        AlignH.Right, AlignV.Top,
                        scaleFactor);
                    _midLabel.Draw(g, pane,
                       string.Format("{0:N0}%", (_scaleMaxEfficiencyToMaxPalette) ? _midIntensity : 50),
                       _location_x - _legendWidth - _legendPadding / 2, ((_location_y - _legendPadding + _legendHeight - _legendPadding * 2) / 2),
                       AlignH.Right, AlignV.Top,
                       scaleFactor);
                    _maxLabel.Draw(g, pane,
                       string.Format("{0:N0}%", (_scaleMaxEfficiencyToMaxPalette) ? _maxIntensity : 100),
                       _location_x - _legendWidth - _legendPadding / 2, _location_y,
                       AlignH.Right, AlignV.Top,
                       scaleFactor);
                }
            }
        }
        /// <summary>
        /// Method to mark the Bitmap as dirty, thus causing it to be redrawn.
        /// </summary>
        public void InvalidateBitmap()
        {
            if (_heatShading != null)
            {
                _heatShading.Dispose();
                _heatShading = null;
            }
        }

        private Bitmap CreateIntensityMask(Bitmap bSurface, List<HeatPoint> aHeatPoints, GraphPane pane, PointF[] clipping)
        {
            // The Graphics object created here is not disposed in this method.
            Graphics Canvas = Graphics.FromImage((Image)bSurface);

            // Start off with white all over - the grey level of each spot decides its intensity
            Canvas.Clear(Color.White);

            // Cycle through the list of spots drawing them in to the mask in varying shades of grey -
            // the darker the shade, the higher value for that spot
            double sizeD = pane.Rect.Width / SizeFactor;
            double sizeH = pane.Rect.Height / SizeFactor;
            _clippingPath = new GraphicsPath();
            _clippingPath.AddPolygon(clipping);
            Canvas.SetClip(_clippingPath);
            // draw outer graph first and then on top the inner graphs
            foreach (HeatPoint HeatPoint in from h in aHeatPoints orderby h.Intensity descending select h)            
            {
                DrawHeatPoint(Canvas, HeatPoint, (int)sizeD, (int)sizeH);
            }
            return bSurface;
        }

        // Helper method to draw a filled spot for a heat point
        private void DrawHeatPoint(System.Drawing.Graphics Canvas, HeatPoint HeatPoint, Int32 width, Int32 height)
        {
            // The intensity is cast to byte, so it must already be in the range 0–255; the values
            // prepared in Draw fall within that range.
            Canvas.FillEllipse(new SolidBrush(Color.FromArgb(255, (byte)HeatPoint.Intensity, (byte)HeatPoint.Intensity, (byte)HeatPoint.Intensity)), new Rectangle((int)HeatPoint.X - width, (int)HeatPoint.Y - height, width * 2, height * 2));
        }

        private double ConvertDegreesToRadians(double degrees)
        {
            return (((Math.PI) / 180) * degrees);
        }

        public Bitmap Colorize(Bitmap Mask, Byte Alpha, PointF[] clipping)
        {
            Bitmap output = new Bitmap(Mask.Width, Mask.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(output);
            g.Clear(Color.Transparent);            

            // Define an index palette that maps each grey level of the mask to a palette color
            ColorMap[] map = CreatePaletteIndex(Alpha);

            // Now we create some image attributes so that we can use that palette
            ImageAttributes att = new ImageAttributes();
            att.SetRemapTable(map);

            // Draw Mask based on ImageAttributes
            g.DrawImage(
                Mask,
                new Rectangle(0, 0, Mask.Width, Mask.Height),
                0,                  // x-coordinate of the portion of the source image to draw. 
                0,                  // y-coordinate of the portion of the source image to draw. 
                Mask.Width,                   // width of the portion of the source image to draw. 
                Mask.Height,                 // height of the portion of the source image to draw. 
                GraphicsUnit.Pixel, // units of measure 
                att);               // ImageAttributes to use

            if (_border > 0)
            {
                SmoothingMode oldSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = (SmoothingMode)BorderSmoothingType;
                g.DrawLines(_pen, clipping);
                g.SmoothingMode = oldSmoothingMode;
            }

            return output;
        }

        private ColorMap[] CreatePaletteIndex(byte Alpha)
        {
            Bitmap palette = _palette != null ? _palette : Resources.image3;

            // One entry is made per grey level. Grey level i takes the colour of the top row's
            // column at i/256 of the palette's width, so the palette may be of any width.
            ColorMap[] colorMap = new ColorMap[256];
            for (int i = 0; i < colorMap.Length; i++)
            {
                colorMap[i] = new ColorMap();
                colorMap[i].OldColor = Color.FromArgb(i, i, i);
                colorMap[i].NewColor = Color.FromArgb(Alpha, palette.GetPixel(i * palette.Width / 256, 0));            
            }
            // Pure white, the cleared background and anything outside the clip, is mapped to
            // transparent.
            colorMap[255].NewColor = Color.Transparent;
            return colorMap;
        }
        /// <summary>
        /// Determine if the specified point lies within the 
        /// clickable bounds of this <see cref="GraphObj" />.
        /// </summary>
        /// <param name="pt">The screen point, in pixel coordinates.</param>
        /// <param name="pane">
        /// A reference to the <see cref="PaneBase" /> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="g">
        /// A graphics device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects relative to the
        /// normal <see cref="GraphPane" /> display.  This scale factor is calculated by the
        /// <see cref="PaneBase.CalcScaleFactor" /> method.  The scale factor represents a linear
        /// multiple to be applied to font sizes, symbol sizes, etc.
        /// </param>
        /// <returns>True if the point lies in
        /// the bounding box, otherwise false.
        /// </returns>
        public override bool PointInBox(PointF pt, PaneBase pane, Graphics g, float scaleFactor)
        {
            // Both the base test and the transformed rectangle must contain the point.
            if (!base.PointInBox(pt, pane, g, scaleFactor))
                return false;

            RectangleF graphRect = this._location.TransformRect(pane);

            return graphRect.Contains(pt);
        }

        /// <summary>
        /// Gets the HTML Area Map coordinates for this <see cref="GraphObj" />.
        /// </summary>
        /// <param name="pane">
        /// A reference to the <see cref="PaneBase" /> object that is the parent or
        /// owner of this object.
        /// </param>
        /// <param name="g">
        /// A graphics device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be used for rendering objects relative to the
        /// normal <see cref="GraphPane" /> display.  This scale factor is calculated by the
        /// <see cref="PaneBase.CalcScaleFactor" /> method.  The scale factor represents a linear
        /// multiple to be applied to font sizes, symbol sizes, etc.
        /// </param>
        /// <param name="shape">Returns the area map HTML Area Tag AREA="SHAPE" attribute.</param>
        /// <param name="coords">Returns the area map HTML Area Tag COORDS="x,y,..." attribute.</param>
        public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor,
                                        out string shape, out string coords)
        {
            RectangleF rect = this._location.TransformRect(pane);
            shape = "rect";
            coords = string.Format("{0:f0},{1:f0},{2:f0},{3:f0}", rect.Left, rect.Top, rect.Right, rect.Bottom);
        }
    }
}
