using System.Drawing;
using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="MinorTic"/> (and so <see cref="MajorTic"/>) that
    /// the packaged 5.2.1 lacks.
    /// </summary>
    public static class MinorTicMembers
    {
        #region Property dialogs
        private sealed class ColorBox { public Color Value; }

        /// <summary>The colour a hidden tic had, given back when it is shown again.</summary>
        private static readonly ConditionalWeakTable<MinorTic, ColorBox> _hiddenColors = new ConditionalWeakTable<MinorTic, ColorBox>();

        extension(MinorTic tic)
        {
            /// <summary>
            /// Whether the tics are drawn. A hidden tic keeps its direction and size and is drawn
            /// in a transparent colour; showing it again restores its colour.
            /// </summary>
            public bool IsVisiable
            {
                get => tic.Color.A != 0;
                set
                {
                    if (value == tic.IsVisiable)
                        return;
                    if (value)
                    {
                        tic.Color = _hiddenColors.TryGetValue(tic, out ColorBox c) ? c.Value : Color.Black;
                        _hiddenColors.Remove(tic);
                    }
                    else
                    {
                        _hiddenColors.GetOrCreateValue(tic).Value = tic.Color;
                        tic.Color = Color.Transparent;
                    }
                }
            }
        }
        #endregion
    }
}
