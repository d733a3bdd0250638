using System.Runtime.CompilerServices;
using ZedGraph.Legends;

namespace ZedGraph
{
    /// <summary>
    /// The customised core's LineItem members that 5.2.1 lacks; their state lives beside each item.
    /// </summary>
    public static class LineItemMembers
    {
        private class State
        {
            public bool IsAchieve;
            public FieldValues DataSource;
            public LegendObj Legend;
        }

        private static readonly ConditionalWeakTable<LineItem, State> _state = new ConditionalWeakTable<LineItem, State>();

        extension(LineItem line)
        {
            /// <summary>
            /// True for a curve of achieved data, false for one of explaining data.
            /// </summary>
            public bool IsAchieve
            {
                get { return _state.GetOrCreateValue(line).IsAchieve; }
                set { _state.GetOrCreateValue(line).IsAchieve = value; }
            }

            /// <summary>
            /// The record the curve was made from.
            /// </summary>
            public FieldValues DataSource
            {
                get { return _state.GetOrCreateValue(line).DataSource; }
                set { _state.GetOrCreateValue(line).DataSource = value; }
            }

            /// <summary>
            /// The legend of a region (a closed line), given to the points that fall in it.
            /// </summary>
            public LegendObj Legend
            {
                get { return _state.GetOrCreateValue(line).Legend; }
                set { _state.GetOrCreateValue(line).Legend = value; }
            }
        }

        #region Mouse tools
        private sealed class LabelState
        {
            public PointD FontLocation;
            public System.Drawing.RectangleF TmpFontBound;
        }

        private static readonly ConditionalWeakTable<LineItem, LabelState> _labelState = new ConditionalWeakTable<LineItem, LabelState>();

        extension(LineItem line)
        {
            /// <summary>
            /// Where the curve's label sits, in the pane's scale values; the label tool moves it.
            /// </summary>
            public PointD FontLocation
            {
                get { return _labelState.GetOrCreateValue(line).FontLocation; }
                set { _labelState.GetOrCreateValue(line).FontLocation = value; }
            }

            /// <summary>
            /// The pixel box the label was last drawn in.
            /// </summary>
            public System.Drawing.RectangleF _tmpFontBound
            {
                get { return _labelState.GetOrCreateValue(line).TmpFontBound; }
                set { _labelState.GetOrCreateValue(line).TmpFontBound = value; }
            }
        }
        #endregion
    }
}
