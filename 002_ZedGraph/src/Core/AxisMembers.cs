using System;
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

        private sealed class TextLabelsBox { public TextLabel[] Value; }

        private static readonly ConditionalWeakTable<Axis, TextLabelsBox> _textLabels = new ConditionalWeakTable<Axis, TextLabelsBox>();

        extension(Axis axis)
        {
            /// <summary>The formula whose value the axis shows (edited in AxisProperty); null when none is set.</summary>
            public string Formula
            {
                get => _formulas.TryGetValue(axis, out FormulaBox f) ? f.Value : null;
                set => _formulas.GetOrCreateValue(axis).Value = value;
            }

            /// <summary>
            /// The text labels with their formulas (edited in TextAxisSetDlg). Setting them also sets
            /// the packaged Scale.TextLabels to their texts, which the axis shows; an axis whose labels
            /// were never set here gives those texts with no formulas.
            /// </summary>
            public TextLabel[] TextLabels
            {
                get => _textLabels.TryGetValue(axis, out TextLabelsBox t) ? t.Value
                    : axis.Scale.TextLabels == null ? null : Array.ConvertAll(axis.Scale.TextLabels, s => new TextLabel(s, null));
                set
                {
                    _textLabels.GetOrCreateValue(axis).Value = value;
                    axis.Scale.TextLabels = Array.ConvertAll(value, t => t.Label);
                }
            }
        }
        #endregion
    }
}
