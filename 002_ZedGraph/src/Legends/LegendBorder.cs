/*
 * Builds a GraphicsPath outlining a legend symbol of the given type, centred in rect and sized as
 * scaleFactor times the shorter side of rect. Closed shapes are traced as one figure of joined
 * lines whose last line ends at the first point, while the cross shapes use StartFigure to keep
 * their two strokes apart. A type with no case returns an empty path; a new path is created on
 * every call and is not disposed here.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ZedGraph.Legends
{
    public class LegendBorder
    {
        public static GraphicsPath GetBorder(RectangleF rect, float scaleFactor, SymbolType type)
        {
            // Example: a 40 by 20 rect with scaleFactor 0.5 gives size 20, legendSize 10, halfsize
            // 5 and halfsize1 6; open strokes use halfsize1 to end one unit past the half size at
            // their lower or right end.
            float size = Math.Min(rect.Width, rect.Height);
            float legendSize = (float)(size * scaleFactor);
            float halfsize = legendSize / 2.0f;
            float halfsize1 = halfsize + 1;
            
            // Calculate the center of the legend item area
            float centerX = rect.Left + rect.Width / 2.0f;
            float centerY = rect.Top + rect.Height / 2.0f;
            GraphicsPath path = new GraphicsPath();

            switch (type)
            {
                // A raw enum value with no named member here, drawn as a slanted four-sided shape
                // whose top edge runs from the centre rightwards and bottom edge from the left
                // side to the centre.
                case (SymbolType)13: // Parallelogram: a value past 5.2.1's SymbolType.None
                    path.AddLine(centerX, centerY - halfsize, centerX + halfsize, centerY - halfsize);
                    path.AddLine(centerX + halfsize, centerY - halfsize, centerX, centerY + halfsize);
                    path.AddLine(centerX, centerY + halfsize, centerX - halfsize, centerY + halfsize);
                    path.AddLine(centerX - halfsize, centerY + halfsize, centerX, centerY - halfsize);
                    break;
                case SymbolType.Square:
                    path.AddLine(centerX - halfsize, centerY - halfsize, centerX + halfsize, centerY - halfsize);
                    path.AddLine(centerX + halfsize, centerY - halfsize, centerX + halfsize, centerY + halfsize);
                    path.AddLine(centerX + halfsize, centerY + halfsize, centerX - halfsize, centerY + halfsize);
                    path.AddLine(centerX - halfsize, centerY + halfsize, centerX - halfsize, centerY - halfsize);
                    break;
                case SymbolType.Diamond:
                    path.AddLine(centerX, centerY - halfsize, centerX + halfsize, centerY);
                    path.AddLine(centerX + halfsize, centerY, centerX, centerY + halfsize);
                    path.AddLine(centerX, centerY + halfsize, centerX - halfsize, centerY);
                    path.AddLine(centerX - halfsize, centerY, centerX, centerY - halfsize);
                    break;
                case SymbolType.Triangle:
                    path.AddLine(centerX, centerY - halfsize, centerX + halfsize, centerY + halfsize);
                    path.AddLine(centerX + halfsize, centerY + halfsize, centerX - halfsize, centerY + halfsize);
                    path.AddLine(centerX - halfsize, centerY + halfsize, centerX, centerY - halfsize);
                    break;
                case SymbolType.Circle:
                    // AddEllipse takes the bounding box's top-left corner and size, so the
                    // diameter is legendSize.
                    path.AddEllipse(centerX - halfsize, centerY - halfsize, legendSize, legendSize);
                    break;
                case SymbolType.XCross:
                    path.AddLine(centerX - halfsize, centerY - halfsize, centerX + halfsize1, centerY + halfsize1);

                    // Without StartFigure the path would join the end of the first diagonal to the
                    // start of the second.
                    path.StartFigure();
                    path.AddLine(centerX + halfsize, centerY - halfsize, centerX - halfsize1, centerY + halfsize1);
                    break;
                case SymbolType.Plus:
                    path.AddLine(centerX, centerY - halfsize, centerX, centerY + halfsize1);

                    path.StartFigure();
                    path.AddLine(centerX - halfsize, centerY, centerX + halfsize1, centerY);
                    break;
                case SymbolType.Star:
                    // Five outer points at radius halfsize alternate with five inner points at
                    // half that radius. Outer points sit at the top, 18° above horizontal on each
                    // side and 54° below it on each side, since cos(0.4π) equals sin(0.1π). Inner
                    // points pt7, pt8 and pt9 lie on the axes right, below and left, and pt6 and
                    // pt10 at 36° above horizontal.
                    float f1 = halfsize;
                    float f2 = halfsize / 2.0f;
                    PointF pt1 = new PointF(centerX, centerY - f1);
                    PointF pt2 = new PointF(centerX + f1 * (float)Math.Cos((float)(0.1 * Math.PI)), centerY - f1 * (float)Math.Cos((float)(0.4 * Math.PI))); // 0.1 * PI = 18 degree
                    PointF pt3 = new PointF(centerX + f1 * (float)Math.Cos((float)(0.3 * Math.PI)), centerY + f1 * (float)Math.Cos((float)(0.2 * Math.PI)));
                    PointF pt4 = new PointF(centerX - f1 * (float)Math.Cos((float)(0.3 * Math.PI)), centerY + f1 * (float)Math.Cos((float)(0.2 * Math.PI)));
                    PointF pt5 = new PointF(centerX - f1 * (float)Math.Cos((float)(0.1 * Math.PI)), centerY - f1 * (float)Math.Cos((float)(0.4 * Math.PI)));
                    PointF pt6 = new PointF(centerX + f2 * (float)Math.Cos((float)(0.2 * Math.PI)), centerY - f2 * (float)Math.Cos((float)(0.3 * Math.PI)));
                    PointF pt7 = new PointF(centerX + f2, centerY);
                    PointF pt8 = new PointF(centerX, centerY + f2);
                    PointF pt9 = new PointF(centerX - f2, centerY);
                    PointF pt10 = new PointF(centerX - f2 * (float)Math.Cos((float)(0.2 * Math.PI)), centerY - f2 * (float)Math.Cos((float)(0.3 * Math.PI)));

                    // Lines alternate outer and inner points and the last returns to pt1, closing
                    // the outline.
                    path.AddLine(pt1, pt6);
                    path.AddLine(pt6, pt2);
                    path.AddLine(pt2, pt7);
                    path.AddLine(pt7, pt3);
                    path.AddLine(pt3, pt8);
                    path.AddLine(pt8, pt4);
                    path.AddLine(pt4, pt9);
                    path.AddLine(pt9, pt5);
                    path.AddLine(pt5, pt10);
                    path.AddLine(pt10, pt1);
                    break;
                // Triangle mirrored vertically, with the apex at the bottom centre.
                case SymbolType.TriangleDown:
                    path.AddLine(centerX, centerY + halfsize, centerX + halfsize, centerY - halfsize);
                    path.AddLine(centerX + halfsize, centerY - halfsize, centerX - halfsize, centerY - halfsize);
                    path.AddLine(centerX - halfsize, centerY - halfsize, centerX, centerY + halfsize);
                    break;
                case SymbolType.HDash:
                    path.AddLine(centerX - halfsize, centerY, centerX + halfsize1, centerY);
                    break;
                case SymbolType.VDash:
                    path.AddLine(centerX, centerY - halfsize, centerX, centerY + halfsize1);
                    break;
            }
            return path;
        }
    }
}
