using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="Axis"/> that the packaged 5.2.1 lacks.
    /// </summary>
    public static class AxisMembers
    {
        #region Property dialogs
        private sealed class FormulaBox { public string Value; }

        private static readonly ConditionalWeakTable<Axis, FormulaBox> _formulas = new ConditionalWeakTable<Axis, FormulaBox>();

        extension(Axis axis)
        {
            /// <summary>The formula whose value the axis shows (edited in AxisProperty); null when none is set.</summary>
            public string Formula
            {
                get => _formulas.TryGetValue(axis, out FormulaBox f) ? f.Value : null;
                set => _formulas.GetOrCreateValue(axis).Value = value;
            }
        }
        #endregion
    }
}
