/*
 * Owner-drawn list box that shows legend entries, each with a symbol or border sample at the left
 * and a text label to its right. Items are usually LegendObj instances, filled from a LegendList
 * through SetLegends or from an XML stream through LoadLegends. LoadLegends clears the box and
 * hands the matched node to InsertItem, which walks it recursively. GetLegends reads the items
 * back into a LegendList tagged with the field name kept in _field. Painting also accepts
 * LegendPoint items, whose label adds the point's legend name and bracketed extra fields chosen by
 * ShowFields, while LegendType decides how the sample is drawn.
 */
using System;
using ZedGraph;
using ZedGraph.Legends;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing.Design;
using System.Resources;

namespace ZedGraph.Dialog
{
	using AlignH = ZedGraph.Legends.AlignH;
	using AlignV = ZedGraph.Legends.AlignV;

    /// <summary>
    /// 显示图例符号与说明文字的列表框
    /// </summary>
    [ToolboxBitmap(typeof(ListBox))]
    public class LegendListBox : System.Windows.Forms.ListBox
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Column name handed to every LegendList built by GetLegends; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        string _field;
        LegendType _legendType;
        /// <summary>
        /// Null by default, and while it is null GetExtString adds nothing to a label.
        /// </summary>
        string[] _showFields;
        public LegendListBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Variable owner drawing makes OnMeasureItem size each item and OnDrawItem paint it;
            // double buffering reduces flicker while repainting.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            _field = string.Empty;
            _legendType = LegendType.Point;

        }
        /// <summary>
        /// 分析与Legend对应关系的列名
        /// </summary>
        /// <param name="field">分析与Legend对应关系的列名</param>
        public LegendListBox(string field)
            : this()
        {
            _field = field;
            _legendType = LegendType.Point;

        }
        /// <summary>
        /// 当然选择的LegendObj
        /// </summary>
        public ZedGraph.Legends.LegendObj SelectedLegendObj{
            get
            {
                // A direct cast: null when nothing is selected, and it throws when the selected
                // item is not a LegendObj, such as a LegendPoint.
                return (LegendObj)this.SelectedItem;
            }
        }

        /// <summary>
        /// 附加显示的字段，每项格式为"标题;字段名"
        /// </summary>
        public string[] ShowFields
        {
            get { return _showFields; }
            set { _showFields = value; }
        }
        public LegendType LegendType
        {
            get { return _legendType; }
            set { _legendType = value; }
        }
        /// <summary>
        /// 读取映射集合
        /// </summary>
        public LegendList GetLegends()
        {
            LegendList legends = new LegendList(_field);
            // Every item is cast to LegendObj, so the box must hold only LegendObj items when this
            // is called.
            foreach (LegendObj legendObj in this.Items)
            {
                legends.Add(legendObj);
            }
            return legends;
        }

        /// <summary>
        /// 设置映射集合
        /// </summary>
        public void SetLegends(LegendList legends)
        {
            // Cleared first, so passing null leaves the box empty rather than keeping old items.
            this.Items.Clear();
            if (legends != null)
            {
                foreach (LegendObj legendObj in legends)
                {
                    this.Items.Add(legendObj);
                }
            }
        }

        /// <summary>
        /// 装载图例配置
        /// </summary>
        /// <param name="stream">图例配置的XML流</param>
        /// <param name="nodeXPath">图例节点的XPath</param>
        public void LoadLegends(Stream stream, string nodeXPath)
        {
            System.Xml.XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            // The XPath is evaluated relative to the document element; when nothing matches, the
            // current items are kept untouched.
            XmlNode masterNode = doc.DocumentElement.SelectSingleNode(nodeXPath);
            if (masterNode != null)
            {
                this.Items.Clear();
                InsertItem(masterNode);
            }

        }

        public void InsertItem(XmlNode xn)
        {
            string val = string.Empty;
            // A node whose first child carries text is a legend leaf, while an element child has a
            // null value and is treated as a container.
            if (xn.FirstChild != null)
            {
                val = xn.FirstChild.Value;
            }
            if (val == null)
            {
                val = string.Empty;
            }
            if (val != string.Empty)
            {
                // Leaf elements need a NAME attribute, which becomes the legend name; for example
                // <L NAME="Sand">2</L> adds LegendObj("Sand", "2").
                this.Items.Add(new LegendObj(xn.Attributes["NAME"].Value, val));
            }
            else
            {
                // Container nodes recurse into every child; text children have no FirstChild, so
                // they end the recursion without adding anything.
                foreach (XmlNode xnChile in xn.ChildNodes)
                {
                    InsertItem(xnChile);
                }
            }
        }

        /// <summary>
        /// Builds the bracketed suffix from each "title;field" entry in _showFields, looking the
        /// field up in the point's FieldValues.
        /// </summary>
        private string GetExtString(FieldValues fvs)
        {
            string value = string.Empty;
            if (_showFields != null)
            {
                foreach (string keyvalues in _showFields)
                {
                    string[] words = keyvalues.Split(';');
                    // words[1] is the field part; Find also accepts a "start-end" pair of field
                    // names.
                    FieldValue fv = fvs.Find(words[1]);
                    if (fv != null)
                    {
                        // Pairs are concatenated without a separator; with entries "Depth;D" and
                        // "Age;A" holding 12 and 3 the result is "[Depth:12Age:3]".
                        value += string.Format("{0}:{1}", words[0], fv.Value);
                    }
                }
                // Non-null ShowFields always yields brackets, even "[]" when no field was found.
                return "[" + value + "]";
            }
            return string.Empty;
        }


        /// <summary>
        /// Text painted beside the sample: a LegendObj shows its Name, a LegendPoint shows its
        /// legend's name plus the extra fields.
        /// </summary>
        private string GetShowString(int index)
        {
            object obj = this.Items[index];
            if (obj is LegendObj)
            {
                return ((LegendObj)obj).Name;
            }
            else if (obj is LegendPoint)
            {
                LegendPoint lp = (LegendPoint)obj;
                if (lp.Legend != null)
                {
                    if (lp.DataSource != null)
                    {
                        return lp.Legend.Name + GetExtString(lp.DataSource);
                    }
                }
                else
                {
                    // Placeholder meaning "not set" for a point without a legend.
                    return "未设置";
                }
            }
            // Reached by a LegendPoint with a legend but no data source, or by any other item
            // type, giving an empty label.
            return string.Empty;

        }
        /// <summary>
        /// 读取指定的LegendObj对象
        /// </summary>
        public LegendObj GetLegend(int index)
        {
            // Returns the legend to draw for an item, unwrapping a LegendPoint to its Legend, or
            // null for other types.
            object obj = this.Items[index];
            if (obj is LegendObj)
            {
                return (LegendObj)obj;
            }
            else if (obj is LegendPoint)
            {
                return ((LegendPoint)obj).Legend;
            }
            return null;
        }

        /// <summary>
        /// Override the OnDrawItem method to handle the "custom drawing" of the
        /// ListBox items.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {

            // Only indexes inside the item list are custom painted; others, such as the -1 sent
            // for an empty box, go to the base class.
            if (e.Index > -1 && e.Index < this.Items.Count)
            {
                e.DrawBackground();
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Rectangle rcColor = rect;
                // The sample box keeps the item's left and height and gets width Left + 25, so at
                // Left 0 it is 25 pixels wide.
                rcColor.Width = rcColor.Left + 25;

                // The label area starts where the sample box ends; with bounds starting at X 0 the
                // text begins at X 25.
                rect.X = rcColor.Right;
                LegendObj obj = this.GetLegend(e.Index);
                if (obj != null)
                {
                    switch (_legendType)
                    {
                        case LegendType.Line:
                            {
                                // Line mode draws only the outline path built from the legend's
                                // BorderType, stroked with its ForcePen.
                                using (GraphicsPath path = LegendBorder.GetBorder(rcColor, 1.0f, obj.BorderType))
                                {
                                    g.DrawPath(new Pen(obj.ForcePen), path);
                                }
                            }
                            break;
                        default:
                            {
                                obj.Draw(g, rcColor, AlignV.Center, AlignH.Center);
                            }
                            break;

                    }

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    string showText = GetShowString(e.Index);

                    // Without focus the label gets window colors; the focused item gets highlight
                    // colors.
                    if ((e.State & DrawItemState.Focus) == 0)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Window), rect);
                        e.Graphics.DrawString(showText, this.Font, new SolidBrush(System.Drawing.SystemColors.WindowText), rect, stringFormat);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Highlight), rect);
                        e.Graphics.DrawString(showText, this.Font, new SolidBrush(System.Drawing.SystemColors.HighlightText), rect, stringFormat);
                    }
                }
                // Drawn even when the item has no legend, so keyboard focus stays visible.
                e.DrawFocusRectangle();
            }
            else
                base.OnDrawItem(e);

        }


        /// <summary>
        /// Override the OnMeasureItem method to format the height of each
        /// item that is painted.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1 && e.Index < this.Items.Count)
            {
                // Height comes from the item's ToString text, not from the painted label, plus 5
                // pixels of padding; 13.6 becomes 18 after truncation.
                string text = this.Items[e.Index].ToString();
                SizeF size = e.Graphics.MeasureString(text, this.Font);
                size.Height += 5;
                e.ItemHeight = (int)size.Height;
                e.ItemWidth = (int)size.Width;
            }
            else
                base.OnMeasureItem(e);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
