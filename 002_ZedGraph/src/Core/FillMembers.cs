using System.Drawing;
using System.Reflection;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="Fill"/> that the packaged 5.2.1 lacks: the
    /// gradient's colours and angle, which 5.2.1 keeps in private fields.
    /// </summary>
    public static class FillMembers
    {
        #region Property dialogs
        private static readonly FieldInfo _colorList = typeof(Fill).GetField("_colorList", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo _angle = typeof(Fill).GetField("_angle", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>The fill's colour <paramref name="index"/>: a gradient's stop, or the solid colour as colour 1; Color.Empty when the fill has no such colour.</summary>
        private static Color GetColor(Fill fill, int index)
        {
            Color[] colors = (Color[])_colorList.GetValue(fill);
            if (colors != null)
                return index < colors.Length ? colors[index] : Color.Empty;
            return index == 0 ? fill.Color : Color.Empty;
        }

        extension(Fill fill)
        {
            public Color Color1 => GetColor(fill, 0);

            public Color Color2 => GetColor(fill, 1);

            public Color Color3 => GetColor(fill, 2);

            /// <summary>The gradient's angle in degrees (0 for a solid fill).</summary>
            public float Angle => (float)_angle.GetValue(fill);
        }
        #endregion
    }
}
