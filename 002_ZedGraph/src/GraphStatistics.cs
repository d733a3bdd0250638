using ZedGraph;   // Graph Component
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZedGraph {
    /// <summary>Encapsulates statistic calculations for graph.
    /// </summary>
    public class GraphStatistics {
        #region Delegates

        /// <summary>
        /// Graph FT options have changed event.
        /// </summary>
        public event EventHandler FtOptionsChanged;

        #endregion

        #region Window function type

        /// <summary>
        /// Specifies a signal window function that can be applied
        /// to the input signal before the fourier transform.
        /// </summary>
        /// <remarks>A window function controls the shape of the waveform at the boundaries,
        /// which can reduce the loss of information.
        /// See <see href="http://www.polyu.edu.hk/am/vibrationreport.asp#win"/></remarks>
        public enum SignalWindowFuncType {
            /// <summary>No signal window function used.</summary>
            None,
            /// <summary>Use Hann window function.</summary>
            Hann,
            /// <summary>Use Hamming window function.</summary>
            Hamming,
            /// <summary>Use Blackman window function.</summary>
            Blackman,
            /// <summary>Use Triangle window function.</summary>
            Triangle,
            /// <summary>Use Tukey function with 25% taper level.</summary>
            Tukey25
        }
        #endregion 

        #region Structures

        /// <summary>
        /// Encapsulates statistic information for a single signal
        /// within the selected range on the graph.
        /// </summary>
        public struct StatisticVar {
            /// <summary>Statistic information title. usually the curve name.</summary>
            public string title;
            /// <summary>
            /// The first y axis sample value within range.
            /// </summary>
            public double value1;
            /// <summary>
            /// The last y axis sample value within range.
            /// </summary>
            public double value2;
            /// <summary>
            /// Change of the value within the selected range.
            /// </summary>
            public double variation;
            /// <summary>
            /// RoC (Rate Of Change) within the selected range.
            /// </summary>
            /// <remarks>Calculated as (value1-value2)/seconds</remarks>
            public double rateOfChange;
            /// <summary>
            /// Minimum value within the selected range.
            /// </summary>
            public double min;
            /// <summary>
            /// Maximum value within the selected range.
            /// </summary>
            public double max;
            /// <summary>
            /// Average mean value within the selected range.
            /// </summary>
            public double mean;
            /// <summary>
            /// Standard deviation value within the selected range.
            /// </summary>
            public double sDev;
            /// <summary>
            /// Contains calculated Fourier transform data.
            /// </summary>
            public Complex[] fourier;
            /// <summary>
            /// FFT sample size, must be power of 2.
            /// Zero padding is required to reach the power of 2 requirement
            /// if sample size differs from the 2^x sample size.
            /// </summary>
            public int samples;
            /// <summary>
            /// Volume balance. Used to calculate % value average for a group
            /// of items whose curve titles differ only by the last digit (1, 2 or 3).
            /// </summary>
            public double balance;

            /// <summary>
            /// Initialize StatisticVar variable with graph y axis values.
            /// </summary>
            /// <param name="v1">First graph y axis value.</param>
            /// <param name="v2">Last graph y axis value.</param>
            /// <param name="n">FFT sample size. Used to optimize calculation speed.</param>
            public StatisticVar(double v1, double v2, int n) {
                // A struct constructor must assign every field. Values not computed yet start as
                // NaN so unset results are distinguishable from zero.
                this.value1 = v1;
                this.value2 = v2;
                this.title = string.Empty;
                this.variation = double.NaN;
                this.rateOfChange = double.NaN;
                this.min = double.NaN;
                this.max = double.NaN;
                this.mean = double.NaN;
                this.sDev = double.NaN;
                this.samples = n;
                // One Complex slot per valid sample.
                this.fourier = new Complex[this.samples];
                this.balance = double.NaN;
            }
        }

        /// <summary>
        /// Copy contents of Fourier options.
        /// </summary>
        public struct FourierChartOptions {
            /// <summary>
            /// Specifies a signal window function that can be applied
            /// to the input signal before the fourier transform.
            /// </summary>
            public GraphStatistics.SignalWindowFuncType windowType;
            /// <summary>
            /// Remove linear trend line during Fast Fourier Transform.
            /// </summary>
            public bool removeLinearTrend;
            /// <summary>
            /// Subtract mean value during Fast Fourier Transform.
            /// </summary>
            public bool subtractMean;
            /// <summary>
            /// Is zero padding required to reach the power of 2 sample size?
            /// </summary>
            public bool zeroPadding;

            /// <summary>
            /// Create a new copy of Fourier options.
            /// </summary>
            /// <param name="opt"></param>
            public FourierChartOptions(FourierChartOptions opt) {
                this.windowType = opt.windowType;
                this.removeLinearTrend = opt.removeLinearTrend;
                this.subtractMean = opt.subtractMean;
                this.zeroPadding = opt.zeroPadding;
            }

            /// <summary>Determines whether the specified Object is equal to the current Object.</summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(Object obj) {
                // The argument must be a boxed FourierChartOptions; any other type throws
                // InvalidCastException, and null throws NullReferenceException.
                FourierChartOptions to = (FourierChartOptions)obj;

                /* 'Is' operator can't be used because "GraphStatistics.FourierChartOptions" is a value type. */
                return ((this.windowType == to.windowType) &&
                         (this.zeroPadding == to.zeroPadding) &&
                         (this.subtractMean == to.subtractMean) &&
                         (this.removeLinearTrend == to.removeLinearTrend));
            }
            /// <summary>Serves as a hash function for a particular type.</summary>
            /// <returns></returns>
            public override int GetHashCode() {
                return base.GetHashCode();
            }
        }

        #endregion

        #region Private Fields

        double _x1, _x2;
        ZedGraphControl _graph;
        RangeSelection _range;
        FourierChartOptions _ftOptions;

        /// <summary>
        /// int.MaxValue is the "none found" marker used by CalculateStatistics.
        /// </summary>
        int _nSamples = int.MaxValue;
        Dictionary<CurveItem, StatisticVar> _statistics = new Dictionary<CurveItem, StatisticVar>();

        #endregion

        #region  Constructor

        /// <summary>Constructor for GraphStatistics class.</summary>
        /// <param name="zedGraph">ZedGraphControl instance handle.</param>
        public GraphStatistics(ZedGraphControl zedGraph)
            : this(zedGraph, null) {
        }

        /// <summary>Constructor for GraphStatistics class.</summary>
        /// <param name="zedGraph">ZedGraphControl instance handle.</param>
        /// <param name="range">Graph selection range class instance handle.</param>
        public GraphStatistics(ZedGraphControl zedGraph, RangeSelection range) {
            this._graph = zedGraph;
            this._range = range;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Dictionary that contains the calculated statistics per curve.
        /// </summary>
        public Dictionary<CurveItem, StatisticVar> Statistics {
            get { return this._statistics; }
        }

        /// <summary>
        /// A ZedGraphControl instance.
        /// </summary>
        public ZedGraphControl Graph {
            get { return this._graph; }
        }

        /// <summary>
        /// A RangeSelection instance.
        /// </summary>
        public RangeSelection RangeSelection {
            get { return this._range; }
            set { this._range = value; }
        }

        /// <summary>
        /// Store Fourier transform calculation settings.
        /// </summary>
        public FourierChartOptions FTOptions
        {
            get { return this._ftOptions; }
            set {
                // The event fires only when a field actually changes; assigning equal options is
                // silent.
                if ( !this._ftOptions.Equals( value ) ) {
                    this._ftOptions = value;

                    if ( this.FtOptionsChanged != null ) {
                        this.FtOptionsChanged( this, System.EventArgs.Empty );
                    }
                }
            }
        }

        /// <summary>
        /// Number of calculated FFT samples from calculated curves.
        /// </summary>
        /// <remarks>Contains the smallest valid sample count of the calculated curves.</remarks>
        public int NSamples {
            get { return _nSamples; }
        }

        /// <summary>
        /// Overloaded. Returns an empty string.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            return string.Empty;
        }
        #endregion

        #region Public Methods

        #region Methods for calculating statistics

        /// <summary>Get valid y values into a one dimensional array.
        /// </summary>
        /// <param name="pane">Graph Pane instance handle.</param>
        /// <param name="curve">Curve instance handle.</param>
        /// <param name="values">List of Y axis valid values as output.</param>
        /// <returns>Number of values in the values array.</returns>
        public int GetYValidValues(GraphPane pane, CurveItem curve, out double[] values) {
            List<PointPair> pointPairs = this.GetValidPoints(pane, curve);
            int n = pointPairs.Count;

            values = new double[n];

            for (int i = 0; i < n; i++) {
                // Stick items keep their value in Z; this must match the choice in GetValidPoints.
                if (curve is StickItem) {
                    values[i] = pointPairs[i].Z;
                }
                else {
                    values[i] = pointPairs[i].Y;
                }
            }
            return n;
        }

        /// <summary>
        /// Get valid X values into a one dimensional array.
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="curve"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public int GetXValidValues(GraphPane pane, CurveItem curve, out double[] values) {
            List<PointPair> pointPairs = this.GetValidPoints(pane, curve);
            int n = pointPairs.Count;

            values = new double[n];

            for (int i = 0; i < n; i++) {
                values[i] = pointPairs[i].X;
            }
            return n;
        }

        /// <summary>
        /// Get valid sample points within range.
        /// </summary>
        /// <param name="pane">GraphPane instance handle.</param>
        /// <param name="curve">CurveItem instance handle.</param>
        /// <returns>Point pair array within selected range.</returns>
        private List<PointPair> GetValidPoints(GraphPane pane, CurveItem curve) {
            IPointList points = curve.Points;
            List<PointPair> pointPairs = new List<PointPair>();
            ValueHandler valueHandler = new ValueHandler(pane, false);
            Scale scaleX = curve.GetXAxis(pane).Scale;
            Scale scaleY = curve.GetYAxis(pane).Scale;
            bool logX = scaleX.IsLog;
            bool logY = scaleY.IsLog;
            bool ordinal = scaleX.IsAnyOrdinal;

            /* fallback to the default range. */
            double min = scaleX.Min;
            double max = scaleX.Max;
            double yMin = scaleY.Min;
            double yMax = scaleY.Max;

            // Check for only values within the range
            double x;
            double y;
            double minValue;
            int nCount = points.Count;

            if ( this.RangeSelection != null ) {
                double x1, x2, y1, y2;

                // Converts the selection's pixel points to user coordinates; only the x values
                // bound the range.
                pane.ReverseTransform( this._range.Pt1, out x1, out y1 );
                pane.ReverseTransform( this._range.Pt2, out x2, out y2 );

                min = x1;
                max = x2;
            }

            // Convert from log if necessary
            for (int i = 0; i < nCount; i++) {
                // For stacked lines, y is the running stack total from ValueHandler rather than
                // the raw point value.
                if (pane.LineType == LineType.Stack) {
                    // x is the independent value, y is the stack total
                    valueHandler.GetValues(curve, i, out x, out minValue, out y);
                }
                else {
                    x = points[i].X;

                    if (curve is StickItem) {
                        y = points[i].Z;
                    }
                    else {
                        y = points[i].Y;
                    }
                }

                // A point must be finite and not Missing, positive on any log axis, and inside the
                // x range. Ordinal axes skip the range test because their x values are positions,
                // not user values.
                if (x != PointPair.Missing
                    && y != PointPair.Missing
                    && !Double.IsNaN(x)
                    && !Double.IsNaN(y)
                    && !Double.IsInfinity(x)
                    && !Double.IsInfinity(y)
                    && (x > 0 || !logX)
                    && (!logY || y > 0)
                    && (ordinal || x >= min && x <= max)) {
                    pointPairs.Add(points[i]);
                }
            }
            return pointPairs;
        }

        /// <summary>Calculate statistics for a single curve or multiple curves.</summary>
        public void CalculateStatistics() {
            this._statistics.Clear();

            try {
                double[] yValidValues;
                double[] xValidValues;

                GraphPane pane = this._graph.GraphPane;
                int curveCount = pane.CurveList.Count;
                Dictionary<string, double[]> dictGroup = new Dictionary<string, double[]>();

                // int.MaxValue marks "no curve had valid samples yet". The finally block relies on
                // this to clear the results and report 0.
                this._nSamples = int.MaxValue;

                for (int i = 0; i < curveCount; i++) {
                    CurveItem curve = pane.CurveList[i];

                    int ySamples = GetYValidValues(pane, curve, out yValidValues);
                    int xSamples = GetXValidValues(pane, curve, out xValidValues);
                    // Both counts come from the same filtered points, so they are equal; the
                    // minimum guards the indexing below.
                    int samples = Math.Min(ySamples, xSamples);

                    if (samples > 0) {
                        // _x1 takes the last valid x and _x2 the first, so the X delta is last
                        // minus first. Each curve with samples overwrites them, so they follow the
                        // last such curve in the list.
                        this._x1 = xValidValues[samples - 1];
                        this._x2 = xValidValues[0];

                        if (yValidValues != null && samples > 0) {
                            StatisticVar stat = new StatisticVar(yValidValues[0],
                                yValidValues[samples - 1], samples);

                            stat.title = curve.Label.Text;
                            stat.min = GraphStatistics.Min(yValidValues);
                            stat.max = GraphStatistics.Max(yValidValues);
                            stat.variation = stat.value2 - stat.value1;
                            stat.sDev = GraphStatistics.StdDev(yValidValues);
                            stat.mean = GraphStatistics.Mean(yValidValues);
                            stat.rateOfChange = GraphStatistics.RoC(xValidValues, yValidValues, curve.GetXAxis(pane).Scale.IsDate);

                            /* if this is a grouped item eg.
                             *      I_1
                             *      I_2
                             *      I_3
                             *      (_x are the three phases)
                             */
                            if ( curve.Label.Text.EndsWith( "1" ) || curve.Label.Text.EndsWith( "2" ) || curve.Label.Text.EndsWith( "3" ) ) {
                                // remove the last char (the phase number)
                                string name = curve.Label.Text.Substring( 0, curve.Label.Text.Length - 1 );

                                if ( !dictGroup.ContainsKey( name ) ) {
                                    // Slot 0 counts the curves in the group and slot 1 sums their
                                    // means; both feed the balance average below.
                                    dictGroup.Add( name, new double[] { 1, stat.mean } );
                                }
                                else {
                                    // add the group sample to the total number of items
                                    dictGroup[name][0] += 1;

                                    // add the new mean to the total of items and sum for group
                                    dictGroup[name][1] += stat.mean;
                                }
                            }

                            _statistics.Add(curve, stat);
                        }

                        if (_nSamples == int.MaxValue) {
                            _nSamples = samples;
                        }
                        else {
                            // get the smaller sample size
                            _nSamples = (samples < _nSamples) ? samples : _nSamples;
                        }
                    }
                }

                // Calculate the group average for balance
                foreach (string key in dictGroup.Keys) {
                    for (int i = 1; i <= 3; i++) {
                        // Rebuilds each phase label from the group name and suffix 1 to 3, so
                        // absent phases are skipped through the null check.
                        CurveItem item = pane.CurveList[key + i];

                        if (item == null)
                            continue;

                        // The indexer throws when a labelled curve got no statistics, for example
                        // one with no valid samples. The empty catch then ends the balance pass,
                        // leaving the remaining balances NaN.
                        StatisticVar var = _statistics[item];
                        // balance = this item mean value / the group mean average
                        var.balance = 100.0 * _statistics[item].mean / (dictGroup[key][1] / dictGroup[key][0]);

                        // StatisticVar is a value type, so `var` is a copy; without storing it
                        // back the balance would be lost.
                        _statistics[item] = var;
                    }
                }

            }
            catch {
            }
            finally {
                // This also runs after a swallowed exception. Unless some curve produced samples,
                // callers get an empty dictionary and NSamples of 0 rather than partial data.
                if (this._nSamples == int.MaxValue) {
                    this._statistics.Clear();
                    this._nSamples = 0;
                }
            }
        }

        /// <summary>
        /// Get X1 double as a string using the format provided.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string GetX1AsString(string format) {
            try {
                Axis x = this._graph.GraphPane.XAxis;

                // Date axes hold XDate values, so they are converted to DateTime before
                // formatting.
                if (x.Scale.IsDate)
                    return XDate.XLDateToDateTime(this._x1).ToString(format);
                else
                    return this._x1.ToString(format);
            }catch (Exception ) {
                throw;
            }
        }

        /// <summary>
        /// Get X2 double as a string using the format provided.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string GetX2AsString(string format) {
            try {
                Axis x = this._graph.GraphPane.XAxis;

                if (x.Scale.IsDate)
                    return XDate.XLDateToDateTime(this._x2).ToString(format);
                else
                    return this._x2.ToString(format);
            }catch (Exception ) {
                throw;
            }
        }

        /// <summary>
        /// Get XDelta (X1-X2) double as a string using the format provided.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string GetXDeltaAsString(string format) {
            try {
                Axis x = this._graph.GraphPane.XAxis;
                // Builds a composite format such as "{0:F2}", so a delta of 90 seconds prints as
                // 90.00. Braces inside format would break the pattern.
                string s = "{0:" + format + "}";

                if (x.Scale.IsDate) {
                    DateTime t = XDate.XLDateToDateTime(this._x1);
                    // Date axes report the delta in seconds, not as a date.
                    TimeSpan ts = new TimeSpan(t.Ticks - XDate.XLDateToDateTime(this._x2).Ticks);

                    return string.Format(s, ts.TotalSeconds);
                }
                else
                    return string.Format(s, (this._x1 - this._x2));
            }catch (Exception ) {
                throw;
            }
        }
        /// <summary>Return RoC (Rate Of Change).</summary>
        /// <param name="xValues">An array of X values.</param>
        /// <param name="yValues">An array of Y values.</param>
        /// <param name="isDate">X values are dates?</param>
        /// <returns>RoC value.</returns>
        public static double RoC(double[] xValues, double[] yValues, bool isDate) {
            // Unequal lengths return NaN. An exception, such as on empty arrays, is swallowed and
            // returns 0.
            if (xValues.Length != yValues.Length)
                return double.NaN;

            double roc = 0;

            try {
                if (isDate) {
                    TimeSpan ts = new TimeSpan(XDate.XLDateToDateTime(xValues[0]).Ticks - 
                                               XDate.XLDateToDateTime(xValues[xValues.Length-1]).Ticks);

                    // Slope between the first and last samples in y units per second. Identical
                    // end times divide by zero and give Infinity or NaN instead of throwing.
                    roc = (yValues[0] - yValues[xValues.Length - 1]) / ts.TotalSeconds;
                }
                else {
                    // First minus last over first minus last equals last minus first over last
                    // minus first, e.g. points (0,2) and (4,10) give 2.
                    roc = (yValues[0] - yValues[xValues.Length - 1]) /
                        (xValues[0] - xValues[xValues.Length - 1]);
                }
            }
            catch {
            }
            return roc;
        }

        /// <summary>Returns StdDev for an array of values.</summary>
        /// <param name="values">Double type array values.</param>
        /// <returns>StdDev value.</returns>
        public static Double StdDev(double[] values) {
            double sum = 0;
            double sqrsum = 0;

            for (int i = 0; i < values.Length; i++) {
                sum += values[i];
                sqrsum += Math.Pow(values[i], 2);
            }

            // Sample (n-1) standard deviation from running sums. For values 1, 2 and 3, sum 6 and
            // squares 14 give (42-36)/(3*2) = 1, so the result is 1. A single value gives 0/0,
            // which is NaN.
            double r1 = values.Length * sqrsum - Math.Pow(sum, 2);
            double r2 = (double)values.Length;

            return Math.Sqrt(r1 / (r2 * (r2 - 1.0)));
        }

        /// <summary>Returns Mean of an array of values.</summary>
        /// <param name="values">Double type array values.</param>
        /// <returns>Mean value.</returns>
        public static Double Mean(double[] values) {
            double n = 0.0;
            Double item;

            foreach (Double d in values) {
                item = d;
                n += item;
            }

            // An empty array gives 0/0, which is NaN.
            return n / values.Length;
        }

        /// <summary>Returns Min value of an array.</summary>
        /// <param name="values">Double type array values.</param>
        /// <returns>Min value.</returns>
        public static Double Min(double[] values) {
            // Needs at least one value; an empty array throws IndexOutOfRangeException.
            double low = values[0];
            Double item;

            foreach (Double d in values) {
                item = d;
                low = Math.Min(item, low);
            }

            return low;
        }

        /// <summary>Returns Max value of an array.</summary>
        /// <param name="values">Double type array values.</param>
        /// <returns>Max value.</returns>
        public static Double Max(double[] values) {
            // Needs at least one value; an empty array throws IndexOutOfRangeException.
            double high = values[0];
            Double item;

            foreach (Double d in values) {
                item = d;
                high = Math.Max(item, high);
            }

            return high;
        }

        #endregion

        #region Methods for calculating Fourier transform

        /// <summary>
        /// Discrete Fourier Transform.
        /// </summary>
        /// <param name="Xr">Real part of the input array.</param>
        /// <param name="Xi">Imaginary part of the input array.</param>
        /// <param name="N">DFT size.</param>
        /// <returns>Returns Complex DFT result array or null.</returns>
        public static Complex[] DFT(double[] Xr, double[] Xi, int N) {
            // Only the first N inputs are used. N may be smaller than the arrays, but unequal real
            // and imaginary lengths or a larger N return null.
            if (Xr.Length != Xi.Length || N > Xr.Length) {
                return null;
            }

            double cos, sin;
            double[] Yr = new double[N];
            double[] Yi = new double[N];
            Complex[] complex = new Complex[N];
            // Each bin sums all N inputs, so the cost grows with N squared; FFT is the faster path
            // for large sizes.
            double t = 2.0 * Math.PI / N;

            for (int k = 0; k < N; k++) {
                Yr[k] = 0.0; Yi[k] = 0.0;

                for (int i = 0; i < N; i++) {
                    cos = Math.Cos(t * k * i);
                    sin = Math.Sin(t * k * i);
                    Yr[k] += Xr[i] * cos - Xi[i] * sin;
                    Yi[k] += Xi[i] * cos + Xr[i] * sin;
                }
            }

            for (int i = 0; i < N; i++) {
                complex[i].real = Yr[i];
                complex[i].imag = Yi[i];
            }

            return complex;
        }

        /// <summary>
        /// Fast Fourier Transform algorithm.
        /// </summary>
        /// <remarks>
        /// Uses an FFT algorithm optimized for 2^N sample count.
        /// If sample count is not 2^N, it will be increased/decreased to next 2^N value
        /// depending which one is closer to the current sample count. Default is that
        /// sample count increase towards to next higher 2^N sample count.
        /// Zero padding is used to increase sample count if needed. This will give the
        /// same FFT results as DFT because zero padding doesn't change the final FFT.
        /// </remarks>
        /// <param name="xr">Real part of the input array.</param>
        /// <param name="xi">Imaginary part of the input array.</param>
        /// <param name="n">DFT size.</param>
        /// <param name="roundUp">Specifies whether next higher 2^N sample size should be used.</param>
        /// <returns>Fourier transform result or null if an error occured.</returns>
        public static Complex[] FFT(double[] xr, double[] xi, int n, bool roundUp) {
            /* Get closest sample size to 2^x */
            double[] xin, yin;
            uint l;
            int H2 = n, XN = n;

            // For 1000 samples, rounding up pads to 1024 with 24 zeros, and rounding down keeps
            // only the first 512 samples.
            if (!IsPowOf2(H2)) {
                H2 = ((roundUp) ? RoundUpPowOf2(n) : RoundDownPowOf2(n));
            }

            xin = new double[H2]; yin = new double[H2];

            // The new arrays start at zero, so copying only n values leaves the padding zeros in
            // place. When n exceeds H2, the input is cut to H2 values.
            if (n <= H2) {
                XN = n;
                System.Array.Copy(xr, xin, n);
                System.Array.Copy(xi, yin, n);
            }
            else if (n > H2) { XN = H2; }

            System.Array.Copy(xr, xin, XN);
            System.Array.Copy(xi, yin, XN);

            l = Lg((uint)H2);
            Fft(xin, yin, (int)l, 1);

            // The result length is H2, not n, so callers must size later loops from the returned
            // array.
            Complex[] rt = new Complex[H2];
            for (int i = 0; i < H2; i++) {
                rt[i] = new Complex(xin[i], yin[i]);
            }
            return rt;
        }

        /// <summary>
        /// This routine performs a shuffling to the indices to facilitate the calculation of the
        /// forward and inverse discrete Fourier Transforms with a radix 2 FFT algorithm.
        /// The original index is reversed in respect to the bits of an index and the index is
        /// returned with the indexes bits reversed.
        /// </summary>
        /// <remarks>See <see href="http://mathworld.wolfram.com/BitReversed.html"/></remarks>
        /// <param name="i">A signal index that needs to be reversed.</param>
        /// <param name="WordLength">Bit length of samples to be shuffled (bit reversal is later performed to these.)</param>
        /// <returns>Index with its bits in reverse order.</returns>
        static uint ShuffleIndex(uint i, int WordLength) {
            // Reverses the low WordLength bits, e.g. with WordLength 3, 1 (001) becomes 4 (100)
            // and 6 (110) becomes 3 (011).
            uint j = 0;
            uint uc;
            for (uc = 0; uc < WordLength; uc++) {
                j <<= 1;
                if ((i & 0x1) != 0)
                    j += 1;
                i >>= 1;
            }
            return j;
        }

        static void Shuffle2Arr(double[] a, double[] b, int bitlength) {
            uint ui, uj, array_size;
            double tmp;
            int word_length = bitlength;

            // array_size becomes 2^bitlength; bitlength 3 gives 8 entries.
            array_size = 1;
            do {
                array_size *= 2;
                bitlength--;
            } while (bitlength > 0);

            for (ui = 0; ui < array_size; ui++) {
                uj = ShuffleIndex(ui, word_length);
                // Swapping only when uj > ui exchanges each pair once; a second swap at the
                // mirrored index would undo it.
                if (uj > ui) {
                    tmp = a[ui]; a[ui] = a[uj]; a[uj] = tmp;
                    tmp = b[ui]; b[ui] = b[uj]; b[uj] = tmp;
                }
            }
        }

        static void Fft(double[] Re, double[] Im, int Pwr, int Dir) {
            int log_size, N2, Index, Offset, ucInt;
            double TR, TI, WR_BASE, WI_BASE, TMP;

            // Inputs must be in bit-reversed order before the in-place radix-2 butterflies, so the
            // result comes out in natural order.
            Shuffle2Arr(Re, Im, Pwr);

            log_size = Pwr;
            N2 = 1;
            do {
                N2 *= 2;
                log_size--;
            } while (log_size > 0);

            Offset = (Dir < 1) ? 14 : 0; // Cos or -Cos

            Index = 1; // start with 2 point dft

            while (Index < N2) {
                ucInt = 2 * Index;             //  'number of samples' within block
                // Entry k of the tables is the base rotation for blocks of 2^(k+1) samples. Offset
                // rises by one per stage, so a forward transform of 2^Pwr samples reads entries 0
                // to Pwr-1.
                WR_BASE = CosArray[Offset];    //  rotation twiddlers
                WI_BASE = SinArray[Offset];

                double WR_tmp = 1.0;
                double WI_tmp = 0.0;
                // Each m is one twiddle position within a block. The inner loop applies it to the
                // same position in every block, stepping by the block size ucInt.
                for (int m = 0; m <= (Index - 1); m++) {
                    int ui = m;
                    do {
                        int lgth = ui + Index;             // lgth is the other sample index

                        TR = 1.0 * WR_tmp * Re[lgth] - 1.0 * WI_tmp * Im[lgth];
                        TI = 1.0 * WR_tmp * Im[lgth] + 1.0 * WI_tmp * Re[lgth];
                        Re[lgth] = Re[ui] - TR;
                        Re[ui] = Re[ui] + TR;
                        Im[lgth] = Im[ui] - TI;
                        Im[ui] = Im[ui] + TI;

                        ui += ucInt;
                    } while (ui <= N2 - 1);

                    // WR_tmp is overwritten before the imaginary part is updated, so its old value
                    // is kept here for the complex multiply W = W * W_BASE.
                    TMP = WR_tmp;

                    WR_tmp = WR_tmp * WR_BASE - WI_tmp * WI_BASE;
                    WI_tmp = WI_tmp * WR_BASE + TMP * WI_BASE;
                }
                Index *= 2;
                Offset += 1;
            }

            if (Dir <= 0) { // Inverse FFT
                // The inverse transform is scaled by 1/N2, so a forward then inverse pass returns
                // the input.
                double rev_N2 = 1.0 / N2;
                for (int i = 0; i <= (N2 - 1);i++ ) {
                    Re[i] = rev_N2 * (Re[i]);
                    Im[i] = rev_N2 * (Im[i]);
                }
            }
        }

        /// <summary>
        /// Remove the mean value of the signal waveform.
        /// </summary>
        /// <param name="data">Input signal data to be removed the mean value from.</param>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool RemoveMean(ref double[] data) {
            double sum = 0;
            int n = data.Length;
            double item;

            foreach (double d in data) {
                item = d;
                sum += item;
            }

            // Empty data divides by zero, giving NaN, and the loop then changes nothing. The
            // method always returns true.
            sum /= n;

            for (int i = 0; i < n; i++) {
                data[i] = data[i] - sum;
            }

            return true;
        }

        /// <summary>
        /// Remove linear trend line from the created waveform.
        /// </summary>
        /// <param name="data">A signal data whose linear trend line should be removed.</param>
        /// <param name="fit">A fitted vector of the trend line.</param>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool RemoveTrendLine(ref double[] data, double[] fit) {
            // Only the overlapping length is detrended; any extra data values are left as they
            // are.
            int len = ((data.Length < fit.Length) ? data.Length : fit.Length);

            for (int i = 0; i < len; i++) {
                data[i] = data[i] - fit[i];
            }

            return true;
        }

        /// <summary>Apply the window function on signal.</summary>
        /// <param name="data">Input data for the window. (eg. fourier.re)</param>
        /// <param name="windowType">Defines which window function is used. Eg. Triangle.</param>
        /// <param name="arg">If special parameter should be given to the called function.</param>
        public static void ApplyWindow(ref double[] data, SignalWindowFuncType windowType, object arg) {

            // None and any unlisted type leave the data unchanged.
            switch (windowType) {
                case SignalWindowFuncType.Hann:
                    Hanning(ref data);
                    break;
                case SignalWindowFuncType.Hamming:
                    Hamming(ref data);
                    break;
                case SignalWindowFuncType.Blackman:
                    Blackman(ref data);
                    break;
                case SignalWindowFuncType.Triangle:
                    Triangle(ref data);
                    break;
                case SignalWindowFuncType.Tukey25:
                    Tukey(ref data, .25);
                    break;
            }

        }

        /// <summary>Hann window function.</summary>
        /// <param name="data">Reference to window items.</param>
        public static void Hanning(ref double[] data) {
            int n = data.Length;
            for (int i = 0; i < n; i++) {
                // Dividing by n rather than n-1 gives the periodic form, e.g. n = 4 gives weights
                // 0, 0.5, 1 and 0.5.
                double y = 0.5 * (1.0 - Math.Cos(2.0 * Math.PI * (double)i / (double)n));
                data[i] = data[i] * (y);
            }
        }

        /// <summary>Hamming window function.</summary>
        /// <param name="data">Reference to window items.</param>
        public static void Hamming(ref double[] data) {
            int n = data.Length;
            for (int k = 0; k < n; k++) {
                // Dividing by n-1 makes the first and last weights equal, both 0.08.
                double y = 0.54 - 0.46 * Math.Cos(2.0 * Math.PI * k / (n - 1));
                data[k] = data[k] * (y);
            }
        }

        /// <summary>Blackman window function.</summary>
        /// <param name="data">Reference to window items.</param>
        public static void Blackman(ref double[] data) {
            int N = data.Length;
            double temp = 2 * Math.PI / (N - 1);
            double temp2 = 2 * temp;
            for (int n = 0; n < N; n++) {
                data[n] *= 0.42 - 0.50 * Math.Cos(n * temp) + 0.08 * Math.Cos(n * temp2);
            }
        }

        /// <summary>Rectangle window.</summary>
        /// <param name="data">Reference to window items.</param>
        public static void Rectangle(ref double[] data) {
            int n = data.Length;
            for (int k = 0; k < n; k++)
                data[k] = data[k] * (1);
        }

        /// <summary>Triangle window.</summary>
        /// <param name="data">Reference to window items.</param>
        public static void Triangle(ref double[] data) {
            int N = data.Length;
            double x = 2.0 / ((double)N);
            double temp = N / 2.0;
            double temp2 = ((double)(N - 1)) / 2.0;

            for (int n = 0; n < N; n++) {
                // The ends are never zero, e.g. N = 4 gives weights 0.25, 0.75, 0.75 and 0.25.
                data[n] *= x * (temp - Math.Abs(n - temp2));
            }
        }

        /// <summary>
        /// The Tukey function with the default of 25 percent taper;
        /// this helps reduce spectral leakage at the boundaries.
        /// </summary>
        /// <param name="data">The windowed data.</param>
        /// <param name="taper">Scale factor</param>
        public static void Tukey(ref double[] data, double taper) {
            int sampleCount = data.Length;
            // Uses the natural logarithm, e.g. 1024 samples with 0.25 taper gives ln(256) ≈ 5.55,
            // rounded to 6. Empty data makes the log -Infinity, and Convert.ToInt32 throws
            // OverflowException.
            int aIndex = Convert.ToInt32(Math.Log(sampleCount * taper));

            // Too few samples for the computed index leave the data unchanged.
            if (aIndex >= (sampleCount - 1))
                return;

            double x = (1.0 / (double)((sampleCount - aIndex) - 1.0)) * 3.14159265359;

            for (int i = aIndex+1; i < (sampleCount - 1); i++) {
                double window = (.5 * (1.0 + (Math.Cos((double)(i - aIndex) * x))));
                data[i + 1] *= window;
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>Check if value is power of 2.</summary>
        /// <param name="n">N.</param>
        /// <returns>Whether it is a power of 2.</returns>
        public static bool IsPowOf2(int n) {
            // Clearing the lowest set bit leaves zero only for powers of two, and for 0 itself,
            // which also returns true.
            return (n & (n - 1)) == 0;
        }

        /// <summary>
        /// Round sample count up to next higher 2^N.
        /// </summary>
        /// <param name="n">Current sample count.</param>
        /// <returns>Next higher 2^N sample count.</returns>
        public static int RoundUpPowOf2(int n) {
            // 1000 gives log2 ≈ 9.97, which rounds up to 1024.
            double temp = Math.Log((double)n, 2.0);
            return (int)Math.Pow(2, Math.Ceiling( temp ));
        }

        /// <summary>
        /// Round sample count down to next lower 2^N.
        /// </summary>
        /// <param name="n">Current sample count.</param>
        /// <returns>Next lower 2^N sample count.</returns>
        public static int RoundDownPowOf2(int n) {
            // The cast truncates the log, so 1000 gives 2^9 = 512.
            int temp = (int)Math.Log((double)n, 2.0);
            return 1 << temp;
        }

        /// <summary>Calculate dB.</summary>
        /// <param name="magnitude">Double value.</param>
        /// <param name="reference">Double reference value. Usually 1.</param>
        /// <returns>Value in dB.</returns>
        public static double GetdB(double magnitude, double reference) {
            // A reference within ±5e-323 of zero returns 1 instead of dividing by it.
            if (reference >= -5e-323 && reference <= 5e-323)
                return 1d;
            else
                return 10 * Math.Log10(magnitude / reference);
        }

        /// <summary>Convert decibels (dB) to magnitude.</summary>
        /// <param name="dB">The dB value to be converted.</param>
        /// <returns>Decibel value</returns>
        public static double GetMagnitude(double dB) {
            // Inverse of GetdB with reference 1, e.g. 20 dB gives 100.
            return Math.Pow(10, dB / 10);
        }

        /// <summary>
        /// Fast, integer log base 2 algorithm.
        /// </summary>
        /// <param name="x">Current 'value' in sample array.</param>
        /// <returns></returns>
        public static uint Lg(uint x) {
            // Returns floor(log2 x) by narrowing in halves, e.g. 1024 gives 10 and 1000 gives 9.
            // Zero returns 0, the same as 1, so callers can't tell the two apart.
            uint r; /* r will be lg(v) */

            if (x == 0) {
                return 0;
            }

            r = 0;
            if ((x & 0xFFFF0000) != 0) { x >>= 16; r += 16; }
            if ((x & 0x0000FF00) != 0) { x >>= 8; r += 8; }
            if ((x & 0x000000F0) != 0) { x >>= 4; r += 4; }
            if ((x & 0x0000000c) != 0) { x >>= 2; r += 2; }
            if ((x & 0x00000002) != 0) { r += 1; }

            return r;
        }
        #endregion
        #endregion
        #region Values closest to zero
        /// <summary>
        /// Cos(x) values after x between -180 .. 180 degrees.
        /// </summary>
        private static double[] CosArray = { -1.0, 0.0, +0.70710678118655,
                                           +0.92387953251129, 0.98078528040323,
                                           0.9951847266722, 0.99879545620517,
                                           0.9996988186962, 0.99992470183915,
                                           0.9999811752826, 0.99999529380958,
                                           0.9999988234517, 0.99999970586288,
                                           0.99999992646572, 0.99999998161643,
                                           0.99999999540411, 0.99999999885103,
                                           0.99999999971276, 0.99999999992819,
                                           0.99999999998205, -1.0, 0.0,
                                           +0.70710678118655, +0.92387953251129,
                                           0.98078528040323, 0.9951847266722, 0.99879545620517,
                                           0.9996988186962, 0.99992470183915,
                                           0.9999811752826, 0.99999529380958,
                                           0.9999988234517, 0.99999970586288,
                                           0.99999992646572, 0.99999998161643,
                                           0.99999999540411, 0.99999999885103,
                                           0.99999999971276, 0.99999999992819,
                                           0.99999999998205}; // ' between -180 .. 180 degree

        /// <summary>
        /// Sin(x) values after x between -180 .. 180 degrees.
        /// </summary>
        private static double[] SinArray = {0.0, -1.0, -0.70710678118655, -0.38268343236509,
                                          -0.19509032201613, -0.09801714032956,
                                          -0.04906767432742, -0.02454122852291,
                                          -0.01227153828572, -0.00613588464915,
                                          -0.00306795676297, -0.00153398018628,
                                          -0.00076699031874, -0.00038349518757,
                                          -0.00019174759731, -9.58737991E-05,
                                          -4.79368996E-05, -2.396844981E-05,
                                          -1.198422491E-05, -5.99211245E-06,
                                          0.0, 1.0, 0.70710678118655, 0.38268343236509,
                                          0.19509032201613, 0.09801714032956,
                                          0.04906767432742, 0.02454122852291,
                                          0.01227153828572, 0.00613588464915,
                                          0.00306795676297, 0.00153398018628,
                                          0.00076699031874, 0.00038349518757,
                                          0.00019174759731, 9.58737991E-05,
                                          4.79368996E-05, 2.396844981E-05,
                                          1.198422491E-05, 5.99211245E-06
                                   };
        #endregion
    }
}
