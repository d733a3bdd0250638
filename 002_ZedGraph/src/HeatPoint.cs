/*
 * Holds one heat-map sample: its X and Y position, its intensity, the curve number it belongs to,
 * and whether it was interpolated.
 */
using System;

namespace ZedGraph
{
    [Serializable]
    public class HeatPoint
    {
        public double X;
        public double Y;
        public double Intensity;
        public int Ref;
        /// <summary>
        /// Interpolated points still get shaded, but the heat map leaves them out when it builds
        /// its outline from each curve's points.
        /// </summary>
        public bool Interpolated;

        public HeatPoint(double iX, double iY, double bIntensity, int refCurve, bool interpolated)
        {
            this.X = iX;
            this.Y = iY;
            this.Intensity = bIntensity;
            this.Ref = refCurve;
            this.Interpolated = interpolated;
        }
    }
}
