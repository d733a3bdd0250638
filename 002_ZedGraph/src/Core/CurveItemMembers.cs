using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// Members of the customised core's <see cref="CurveItem"/> that the packaged 5.2.1 lacks.
    /// </summary>
    public static class CurveItemMembers
    {
        #region zg-frm
        /// <summary>What kind of drawn curve a curve is: the control's line or marker, or an indicator.</summary>
        private sealed class CustomKind { public bool Line, Marker, Indicator; }

        private static readonly ConditionalWeakTable<CurveItem, CustomKind> _customKinds = new ConditionalWeakTable<CurveItem, CustomKind>();

        extension(CurveItem curve)
        {
            /// <summary>The curve was drawn by the user (a line, marker or indicator), not plotted from data.</summary>
            public bool IsCustom => curve.IsCustomLine || curve.IsCustomMarker || curve.IsCustomIndicator;

            /// <summary>A line drawn with the control's line mode.</summary>
            public bool IsCustomLine
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Line;
                set => _customKinds.GetOrCreateValue(curve).Line = value;
            }

            /// <summary>A marker placed with the control's marker mode; its Tag holds its label (a TextObj).</summary>
            public bool IsCustomMarker
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Marker;
                set => _customKinds.GetOrCreateValue(curve).Marker = value;
            }

            /// <summary>A curve drawn by an application's own tool page (the properties window's first page).</summary>
            public bool IsCustomIndicator
            {
                get => _customKinds.TryGetValue(curve, out CustomKind k) && k.Indicator;
                set => _customKinds.GetOrCreateValue(curve).Indicator = value;
            }
        }
        #endregion
    }
}
