/*
 * Holds a text label with a font, an anchor point and horizontal and vertical alignment, and draws
 * it onto a pane. When the label is linked to a LineItem through ValueRegion, it shows that item's
 * label text instead of its own. The label can be saved by binary serialization, through
 * GetObjectData and the protected constructor, or as a REGIONLABEL XML element, through SaveToXml
 * and LoadFromXml. Neither form stores the linked LineItem. The stored size is saved and restored
 * but is not used when drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;
using System.Runtime.Serialization;
using System.Xml;

namespace ZedGraph
{
    /// <summary>
    /// 区域标签对象
    /// </summary>
    [Serializable]
    public class RegionLabel : ISerializable
    {
        #region 序列化
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones read in the protected constructor, including the
            // spelling fontSpce.
            info.AddValue("fontSpce", _fontSpce);
            info.AddValue("location", _location);
            info.AddValue("size", _size);
            info.AddValue("text", _text);
            info.AddValue("alignH", _alignH);
            info.AddValue("alignV", _alignV);
        }
        /// <summary>
        /// The serializer calls this constructor instead of the public ones, so the defaults from
        /// RegionLabel() do not apply. Every field except the linked LineItem is taken from the
        /// stored values.
        /// </summary>
        protected RegionLabel(SerializationInfo info, StreamingContext context)
        {
            _fontSpce = (FontSpec)info.GetValue("fontSpce", typeof(FontSpec));
            _location = (PointF)info.GetValue("location", typeof(PointF));
            _size = (SizeF)info.GetValue("size", typeof(SizeF));
            _text = info.GetString("text");
            _alignH = (AlignH)info.GetValue("alignH", typeof(AlignH));
            _alignV = (AlignV)info.GetValue("alignV", typeof(AlignV));
          
        }
        #endregion


        private FontSpec _fontSpce;
        private PointF _location;
        private SizeF  _size;
        private string _text;
        private AlignH  _alignH;
        private AlignV _alignV;
        private LineItem _valueRegion;
        /// <summary>
        /// 当前标签的位置
        /// </summary>
        public PointF Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
       /// <summary>
       /// 当前标签的字体规范
       /// </summary>
        public FontSpec FontSpec
        {
            get
            {
                return _fontSpce ;
            }
            set
            {
                _fontSpce = value;
            }
        }
        /// <summary>
        /// 被标签裁剪的数据伸长区间
        /// </summary>
        public LineItem ValueRegion
        {
            get
            {
                return _valueRegion;
            }
            set
            {
                _valueRegion = value;
            }
        }

        /// <summary>
        /// 区域标签类
        /// </summary>
        public RegionLabel()
        {
            // The default label uses font size 8 with no border or fill, is centered on an empty
            // location and carries placeholder text.
            _fontSpce = new FontSpec();
            _location = PointF.Empty;
            _size = SizeF.Empty;
            _text = "未知区域";
            _alignH = AlignH.Center;
            _alignV = AlignV.Center;
            _fontSpce.Border.IsVisible = false;
            _fontSpce.Fill.IsVisible = false;
            _fontSpce.Size = 8;
        }
        /// <summary>
        /// 被标签裁剪的数据伸长区间
        /// </summary>
        public RegionLabel(LineItem line)
            : this()
        {
            _valueRegion = line;
        }

        /// <summary>
        /// 区域标签类,显示提标签在那个位置
        /// </summary>
        /// <param name="text">标签</param>
        /// <param name="location">坐标点</param>
        /// <param name="alignH">左对齐、居中和右对齐</param>
        /// <param name="alignV">上对齐、居中和下对齐</param>
        public RegionLabel(string text, PointF location, AlignH alignH, AlignV alignV)
            : this()
        {
            _text = text;
            _location = location;
            _alignH = alignH;
            _alignV = alignV;
        }
        /// <summary>
        /// 显示区域
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pane"></param>
        /// <param name="scaleFactor"></param>
        public void Draw(Graphics g, PaneBase pane, float scaleFactor)
        {
            string txt;
            // The linked item's label text takes priority over the label's own text, so renaming
            // the curve renames the label.
            if (_valueRegion != null)
            {
                txt = _valueRegion.Label.Text;
            }
            else
            {
                txt = _text;

            }
           // Text, anchor and both alignments go straight to the FontSpec, and scaleFactor is
           // passed through unchanged.
           _fontSpce.Draw(g, pane, txt, _location.X, _location.Y, _alignH, _alignV, scaleFactor);   
        }
        /// <summary>
        /// 将RegionLabel工具属性以XML格式保存
        /// </summary>
        /// <param name="parent">要保存到的节点</param>
        /// <returns>返回保存的节点</returns>
        public XmlElement SaveToXml(XmlNode parent)
        {

            // The new element is appended under parent. Then root, not parent, is handed to
            // FontSpec.SaveToXml, which keeps the font's data under this element.
            XmlElement root = parent.OwnerDocument.CreateElement("REGIONLABEL");
             parent.AppendChild(root);
            this._fontSpce.SaveToXml(root);
            // Numbers are written with the current culture's ToString and read back with
            // float.Parse, so saving and loading must run under matching culture settings.
            root.SetAttribute("LOCATIONX", _location.X.ToString());
            root.SetAttribute("LOCATIONY", _location.Y.ToString());
            root.SetAttribute("SIZEW", _size.Width.ToString());
            root.SetAttribute("SIZEH", _size.Height.ToString());
            root.SetAttribute("TEXT", _text.ToString());
            root.SetAttribute("ALIGNH", _alignH.ToString());
            root.SetAttribute("ALIGNV", _alignV.ToString());
            return root;
        }
        /// <summary>
        /// 加载XML节点数据填充当前RegionLabel 
        /// </summary>
        /// <param name="xn">xn XmlNode节点</param>
        /// <returns>True加载成功</returns>
        public bool LoadFromXml(XmlNode xn)
        {
            // xn must be the node that was passed to SaveToXml, not the REGIONLABEL element
            // itself, because the element is looked up as a child. A missing element or attribute
            // ends in an exception, not in a false result.
            xn = xn.SelectSingleNode("REGIONLABEL");
            _location = new PointF(float.Parse(xn.Attributes["LOCATIONX"].Value), float.Parse(xn.Attributes["LOCATIONY"].Value));
            _size = new SizeF(float.Parse(xn.Attributes["SIZEW"].Value), float.Parse(xn.Attributes["SIZEH"].Value));
            _text = xn.Attributes["TEXT"].Value;
            // Enum.Parse matches the names written by SaveToXml case-sensitively.
            _alignH = (AlignH)Enum.Parse(typeof(AlignH), xn.Attributes["ALIGNH"].Value);
            _alignV = (AlignV)Enum.Parse(typeof(AlignV), xn.Attributes["ALIGNV"].Value);
            // Without a FONTSPEC child the current font is kept. Otherwise a new FontSpec is
            // loaded from this element, matching the way SaveToXml handed root to
            // FontSpec.SaveToXml.
            if (xn.SelectSingleNode("FONTSPEC") != null)
            {
                FontSpec fspec = new FontSpec();
                fspec.LoadFromXml(xn);
                _fontSpce = fspec;
            }
            return true;
        }

    }
}
