using System.Resources;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Legend panel dialog: border, fill and font of every selected legend panel.
    /// </summary>
    public class LegendListSet : PropertySetDlg
    {
        private BorderPropertyControl borderProperty;
        private FillPropertyControl fillProperty;
        private TextPropertyControl textProperty;

        /// <summary>
        /// Only its Fill is used: it carries the panel's fill to the fill control and back.
        /// </summary>
        private Line _line = new Line();

        public LegendListSet(ResourceManager resource, Selection selection)
            : this(resource, selection, new BorderPropertyControl { Text = "边框设置" },
                new FillPropertyControl { Text = "填充设置" }, new TextPropertyControl { Text = "字体" })
        {
        }

        private LegendListSet(ResourceManager resource, Selection selection, BorderPropertyControl border,
            FillPropertyControl fill, TextPropertyControl text)
            : base(resource, selection, "图例设置", border, fill, text)
        {
            borderProperty = border;
            fillProperty = fill;
            textProperty = text;
            LegendListsObj first = First<LegendListsObj>();
            if (first != null)
            {
                borderProperty.Border = first.Border;
                _line.Fill = first.Fill;
                fillProperty.Line = _line;
                textProperty.FontSpec = first.Font;
            }
        }

        protected override void Apply()
        {
            fillProperty.Update();
            ForEach<LegendListsObj>(o =>
            {
                borderProperty.UpdateBorder(o.Border);
                o.Fill = _line.Fill;
                textProperty.UpdateFont(o.Font);
            });
        }
    }
}
