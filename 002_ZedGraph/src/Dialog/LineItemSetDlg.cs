using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Line curve dialog: the line (width, style, colour, smoothing), the symbol (type and size)
    /// and the curve's name. The caller reads it with InitFromLineItem and writes it back with
    /// SaveToLineItem after OK.
    /// </summary>
    public class LineItemSetDlg : PropertySetDlg
    {
        private BorderPropertyControl borderProperty;
        private SymbolTypeCombo symbolTypeCombo;
        private NumericUpDown numSymbolSize;
        private TextBox tbName;

        public LineItemSetDlg()
            : this(new BorderPropertyControl { Text = "线条" }, new Panel { Text = "符号", Size = new Size(220, 90) })
        {
        }

        private LineItemSetDlg(BorderPropertyControl border, Panel symbol)
            : base(null, null, "曲线设置", border, symbol)
        {
            borderProperty = border;
            symbolTypeCombo = new SymbolTypeCombo();
            numSymbolSize = new NumericUpDown();
            tbName = new TextBox();
            symbolTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            symbolTypeCombo.Init();
            symbolTypeCombo.Location = new Point(50, 6);
            symbolTypeCombo.Size = new Size(159, 22);
            numSymbolSize.DecimalPlaces = 1;
            numSymbolSize.Minimum = 1;
            numSymbolSize.Location = new Point(50, 34);
            numSymbolSize.Size = new Size(66, 21);
            tbName.Location = new Point(50, 61);
            tbName.Size = new Size(159, 21);
            symbol.Controls.Add(new System.Windows.Forms.Label { Text = "形状", AutoSize = true, Location = new Point(3, 10) });
            symbol.Controls.Add(symbolTypeCombo);
            symbol.Controls.Add(new System.Windows.Forms.Label { Text = "大小", AutoSize = true, Location = new Point(3, 37) });
            symbol.Controls.Add(numSymbolSize);
            symbol.Controls.Add(new System.Windows.Forms.Label { Text = "名称", AutoSize = true, Location = new Point(3, 64) });
            symbol.Controls.Add(tbName);
        }

        public void InitFromLineItem(LineItem li)
        {
            borderProperty.Line = li.Line;
            symbolTypeCombo.SelectedType = li.Symbol.Type;
            numSymbolSize.Value = Math.Max(numSymbolSize.Minimum, Math.Min(numSymbolSize.Maximum, (decimal)li.Symbol.Size));
            tbName.Text = li.Label.Text;
        }

        /// <summary>
        /// When isSetAll is true (one setting for every curve) each curve keeps its own colour and
        /// name.
        /// </summary>
        public void SaveToLineItem(LineItem li, bool isSetAll)
        {
            borderProperty.UpdateLine(li.Line, isSetAll);
            li.Symbol.Type = symbolTypeCombo.SelectedType;
            li.Symbol.Size = (float)numSymbolSize.Value;
            if (!isSetAll)
            {
                li.Label.Text = tbName.Text;
            }
        }
    }
}
