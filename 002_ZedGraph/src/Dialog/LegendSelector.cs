/*
 * Lets the user pick a legend from a tree built from XML and edit its name, formula, border
 * symbol, colours, size and type, with a live preview in legendShower1. The constructor fills the
 * type list and stores the XML; on Load, CreateTree builds the tree and reselects the legend given
 * earlier through the LegendObj setter. Tree selection, picker and combo events copy values into
 * the preview, and the property getters read them back from the preview or the input controls.
 * Callers should set LegendObj before showing the form and read LegendObj after an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph.Legends;
using System.Xml;

namespace ZedGraph.Dialog
{
	using LegendType = ZedGraph.Legends.LegendType;

	/// <summary>
	/// 图例选择与设置窗口。
	/// </summary>
    public partial class LegendSelector : System.Windows.Forms.Form
	{
        #region Variables
        /// <summary>
        /// Legend passed in through the LegendObj setter; CreateTree reselects its node when the
        /// dialog loads, after the caller has set it.
        /// </summary>
        LegendObj _selectedLegend = null;
        /// <summary>
        /// XML whose LEGEND child elements, at any depth, become the tree nodes; read only when the
        /// form loads.
        /// </summary>
        XmlNode _resource;
		#endregion
		
		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="resource"></param>
        public LegendSelector(XmlNode resource)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Items are the display strings from LegendTypeToString, so the LegendType setter can
            // select an entry by string equality.
            foreach (LegendType type in Enum.GetValues(typeof(LegendType)))
            {
                cbLegendType.Items.Add(LegendTypeToString(type));
            }

			symbolTypeCombo1.Init();
            
            _resource = resource;
		}

        private void LegendSelector_Load(object sender, EventArgs e)
        {
            // Runs at load rather than in the constructor, so a LegendObj set after construction
            // can still be matched and selected.
            CreateTree(_resource, treeView1.Nodes);
        }

        /// <summary>
        /// Walks LEGEND elements recursively, so each one's LEGEND children become child nodes.
        /// Every LEGEND element needs a NAME attribute.
        /// </summary>
        private void CreateTree(XmlNode root, TreeNodeCollection nodes)
        {
            XmlNodeList legendNodes = root.SelectNodes("LEGEND");
            foreach (XmlNode legendNode in legendNodes)
            {
                string formula = string.Empty;
                // The formula is the value of the element's first child. For a text node this is
                // its text; for an element it is null, which the next check turns into an empty
                // string.
                if (legendNode.FirstChild != null)
                {
                    formula = legendNode.FirstChild.Value;
                }
                if (formula == null) formula = string.Empty;
                LegendTreeNode ltN = new LegendTreeNode(legendNode.Attributes["NAME"].Value, formula);
                nodes.Add(ltN);
                if (this._selectedLegend != null)
                {
                    // A node is selected only when both its name and its formula match. If several
                    // nodes match, the last one visited stays selected.
                    if (ltN.Text == this._selectedLegend.Name && formula == this._selectedLegend.Formula)
                    {
                        treeView1.SelectedNode = ltN;
                    }
                }
                // Recursion happens after the node is added and checked, so parents come before
                // children in the tree.
                CreateTree(legendNode, ltN.Nodes);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node is LegendTreeNode)
            {
                // Nodes with an empty formula act only as groups, and selecting one leaves the
                // form unchanged.
                if (((LegendTreeNode)e.Node).Formula != string.Empty)
                {
                    legendShower1.Formula = ((LegendTreeNode)e.Node).Formula;
                    legendShower1.LegendName = ((LegendTreeNode)e.Node).Text;
                    tbFormula.Text = ((LegendTreeNode)e.Node).Formula;
                    // The name box is filled only when it is empty, so a name the user typed or
                    // one set through LegendObj is kept.
                    if (this.tbLegendName.Text == string.Empty)
                    {
                        tbLegendName.Text = ((LegendTreeNode)e.Node).Text;
                    }
                }
            }
            
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty formula closes the dialog with Cancel even when OK is pressed, so callers
            // see no legend.
            if (this.Formula == string.Empty)
            {
                DialogResult = DialogResult.Cancel;
            } 
            else
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        public LegendObj LegendObj
        {
            get
            {
                // Builds a new LegendObj from the current control values each time it is read. It
                // does not return the object that was set.
                return new LegendObj(LegendName,Formula,ForcePen, ForceBrush, BorderType, BorderBackColor, LegendWidth, LegendHeight, this.LegendType);
            }
            set
            {
                // Kept so CreateTree can reselect the matching node at load. The value must not be
                // null.
                this._selectedLegend = value;
                Formula = this._selectedLegend.Formula;
                LegendName = this._selectedLegend.Name;
                ForcePen = this._selectedLegend.ForcePen;
                ForceBrush = this._selectedLegend.ForceBrush;
                BorderType = this._selectedLegend.BorderType;
                BorderBackColor = this._selectedLegend.BorderBackColor;
                LegendWidth = this._selectedLegend.ForceWidth;
                LegendHeight = this._selectedLegend.ForceHeight;
                LegendType = this._selectedLegend.Type;
            }
        }
        /// <summary>
        /// Pairs with FromString: each of the five named types maps to its own label and back. Any
        /// other value falls back to the Point label.
        /// </summary>
        public string LegendTypeToString(LegendType type)
        {
            switch (type)
            {
                case LegendType.Pixel:
                    return "点";
                case LegendType.Line:
                    return "线";
                case LegendType.Point:
                    return "带边框的图例";
                case LegendType.Legend:
                    return "不带边框的图例";
                case LegendType.Border:
                    return "边框";
                default:
                    return "带边框的图例";
            }
        }
        /// <summary>
        /// Unknown text falls back to Point, which matches the fallback in LegendTypeToString.
        /// </summary>
        public LegendType FromString(string str)
        {
            switch (str)
            {
                case "点":
                    return LegendType.Pixel;
                case "线":
                    return LegendType.Line;
                case "带边框的图例":
                    return LegendType.Point;
                case "不带边框的图例":
                    return LegendType.Legend;
                case "边框":
                    return LegendType.Border;
                default:
                    return LegendType.Point;
            }
        }
        public LegendType LegendType
        {
            get
            {
                // With nothing selected in the combo, the type is reported as Point.
                if (cbLegendType.SelectedItem != null)
                {
                    return FromString(cbLegendType.SelectedItem.ToString());
                }

                return LegendType.Point;
            }
            set
            {
                this.cbLegendType.SelectedItem = LegendTypeToString(value);
            }
        }

        public string Formula
        {
            get
            {
                // Reads the text box, so formula edits typed by the user reach LegendObj.
                return tbFormula.Text;
            }
            set
            {
                // Updates both the preview and the text box, because the text box has no change
                // handler that would update the preview.
                this.legendShower1.Formula = value;
                tbFormula.Text = value;
            }
        }

        public string LegendName
        {
            get
            {
                return tbLegendName.Text;
            }
            set
            {
                this.legendShower1.LegendName = value;
                tbLegendName.Text = value;
            }
        }

        public SymbolType BorderType
        {
            get
            {
                // Read from the preview, which symbolTypeCombo1_SelectedIndexChanged keeps in step
                // with the combo.
                return legendShower1.SymbolType;
            }
            set
            {
                legendShower1.SymbolType = value;
                symbolTypeCombo1.SelectedType = value;
            }
        }

        public Color ForcePen
        {
            get
            {
                // Read from the preview, which ultraColorPicker1_ColorChanged keeps in step with
                // the picker. ForceBrush and BorderBackColor follow the same pattern with their
                // own pickers.
                return legendShower1.ForcePen;
            }
            set
            {
                legendShower1.ForcePen = value;
                ultraColorPicker1.Color = value;
            }
        }
        public Color BorderBackColor
        {
            get
            {
                return legendShower1.BorderBackColor;
            }
            set
            {
                legendShower1.BorderBackColor = value;
                colorBorderBk.Color = value;
            }
        }
        public Color ForceBrush
        {
            get
            {
                return legendShower1.ForceBrush;
            }
            set
            {
                legendShower1.ForceBrush = value;
                ultraColorPicker2.Color = value;
            }
        }

        public float LegendWidth
        {
            get
            {
                return (float)numberLegendWidth.Value;
            }
            set
            {
                // NumericUpDown throws if the value is below its Minimum of 3 or above its
                // Maximum. LegendHeight has the same limits.
                numberLegendWidth.Value = (decimal)value;
            }
        }

        public float LegendHeight
        {
            get
            {
                return (float)numericLegendHeight.Value;
            }
            set
            {
                this.numericLegendHeight.Value = (decimal)value;
            }
        }



        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ultraColorPicker1_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            legendShower1.ForcePen = ultraColorPicker1.Color;
            // Invalidate makes the preview repaint with the new pen colour.
            legendShower1.Invalidate();
        }

        private void ultraColorPicker2_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            legendShower1.ForceBrush = ultraColorPicker2.Color;
            legendShower1.Invalidate();
        }

        private void symbolTypeCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            legendShower1.SymbolType = symbolTypeCombo1.SelectedType;
            legendShower1.Invalidate();
        }

        private void colorBorderBk_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            legendShower1.BorderBackColor = colorBorderBk.Color;
            legendShower1.Invalidate();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
	}

    /// <summary>
    /// A tree node whose Text is the legend name and which also carries the formula read from its
    /// XML element.
    /// </summary>
    internal class LegendTreeNode : TreeNode
    {
        #region VARIABLES

        private string _formula;

        #endregion

        #region PROPERTIES

        public string Formula { get { return _formula; } set { _formula = value; } }

        #endregion

        #region CONSTRUCTORS

        public LegendTreeNode(string name, string formula)
            : base(name)
        {
            _formula = formula;
        }

        #endregion
    }

}
