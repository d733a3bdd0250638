/*
 * Declares the click modes, custom curve and drawn-figure kinds, ruler kinds and editor interfaces
 * for graph objects, points and rulers, plus display names for the click modes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph
{
    public class ClickActionTool
    {
        /// <summary>
        /// Indexed by the integer value of ClickAction, so this order must match the enum;
        /// UserCurve (3) shows as "User Defined".
        /// </summary>
        public static string[] ClickActionToolName = new string[] { "None", "Zoom", "Statistics", "User Defined", "Draw" };

        private static string GetName(ClickAction action)
        {

            // A cast outside 0..4, such as (ClickAction)7, returns "Error" instead of an
            // out-of-range array access.
            if (((int)action < 0) || ((int)action >= ClickActionToolName.Length))
            {
                return "Error";
            }
            return ClickActionToolName[(int)action];
        }
    }

    public enum ClickAction
    {
        None,
        Zoom,
        Statistics,
        UserCurve,
        Draw,
    }

    public enum CustomCurveType
    {
        Line,
        Polygon,
    }

    public enum DrawFigure
    {
        None,
        Line,
        Arrow,
        Rectangle,
        Ellipse,
        Text,
    }

    public interface IGraphObjectEditor
    {
        DialogResult Edit(GraphObj obj);
    }

    public interface IPointEditor
    {
        DialogResult Edit(String title, PointPair pt, out PointPair newPt);
    }

    public interface IRulerEditor
    {
        DialogResult Edit(Scale scale, object ruler); // a Ruler (kept out of the build)
    }

    public enum RulerTypes
    {
        UserDefined,
        Programmatic
    }
}
