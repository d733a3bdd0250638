/*
 * Static plane-geometry helpers with no shared state: where two infinite lines meet, whether two
 * segments cross, and the distance from a point to a segment, which chains relation, perpendicular
 * and dist.
 */
using System;

namespace ZedGraph.Algorithm
{
    public class MathCalculate
    {
        /// <summary>
        /// Solves both line equations by Cramer's rule, so the point may lie off the segments;
        /// (0,0)-(2,2) and (0,2)-(2,0) give fm = -8, t1 = 0, t2 = 4, hence (1,1). Parallel lines
        /// make fm zero.
        /// </summary>
        public static PointPair GetCrossPoint(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            PointPair pnt = new PointPair();
            double dx1 = x2 - x1;
            double dy1 = y2 - y1;
            double dx2 = x4 - x3;
            double dy2 = y4 - y3;
            double fm = dy2 * dx1 - dy1 * dx2;
            double t1 = dx1 * y1 - dy1 * x1;
            double t2 = dx2 * y3 - dy2 * x3;
            pnt.X = (dx2 * t1 - dx1 * t2) / fm;
            pnt.Y = (dy2 * t1 - dy1 * t2) / fm;
            return pnt;
        }
        
        /// <summary>
        /// jy and jx are the meeting point's parameters along each segment; both in [0,1] means a
        /// crossing, endpoints included. Parallel or collinear segments (|fm| &lt; 1e-8) return
        /// false.
        /// </summary>
        public static bool Pllok(double X1, double Y1, double X2, double Y2, double X3, double Y3,
            double X4, double Y4)
        {
            double dx1 = X2 - X1;
            double dy1 = Y2 - Y1;
            double dx2 = X4 - X3;
            double dy2 = Y4 - Y3;

            double fm = dx1 * dy2 - dx2 * dy1;
            if (Math.Abs(fm) < 1e-8)
            {
                return false;
            }
            else
            {
                double jy = ((X3 - X1) * dy2 - (Y3 - Y1) * dx2) / fm;
                double jx = -((Y3 - Y1) * dx1 - (X3 - X1) * dy1) / fm;
                if ((jy >= 0) && (jy <= 1) && (jx >= 0) && (jx <= 1))
                {
                    //cross
                    return true;
                }
                else
                {
                    //not cross
                    return false;
                }
            }
        }

        public static double dist(PointD p1, PointD p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        public static double dotmultiply(PointD p1, PointD p2, PointD p0)
        {
            return ((p1.X - p0.X) * (p2.X - p0.X) + (p1.Y - p0.Y) * (p2.Y - p0.Y));
        }

        ////@p线段外一点
        ////@a,b线段的两个端点
        public static double relation(PointD p, PointD a, PointD b)
        {
            
            // Gives 0 at a, 1 at b, and a value outside [0,1] beyond the segment; a and b must
            // differ.
            return (dotmultiply(p, b, a) / (MathCalculate.dist(a, b) * dist(a, b)));
        }

        ////@p待求垂足的点
        ////@a,b线段的两个端点
        public static PointD perpendicular(PointD p, PointD a, PointD b)
        {
            double r = relation(p, a, b);
            PointD pc;

            pc = new PointD();
            // With a=(0,0), b=(4,0), p=(1,3), r is 0.25 and the foot is (1,0).
            pc.X = a.X + r * (b.X - a.X);
            pc.Y = a.Y + r * (b.Y - a.Y);
            return pc;
        }

        ////@a,b线段的两个端点，p为指定点或目标点
        public static double DistanceLine(PointD a, PointD b, PointD p, out int pos)
        {
            // pos is 1 when a is nearest, 3 when b is nearest and 2 for the interior foot; p=(5,1)
            // on (0,0)-(4,0) gives r = 1.25, pos 3 and distance sqrt(2).
            pos = 2;
            double r = relation(p, a, b);
            if (r < 0)
            {
                pos = 1;
                return MathCalculate.dist(p, a);
            }
            else if (r > 1)
            {
                pos = 3;
                return MathCalculate.dist(p, b);
            }
            PointD pp = MathCalculate.perpendicular(p, a, b);
            return MathCalculate.dist(p, pp);
        }

    }
}
