using System.Drawing;
using System.Xml;

namespace ZedGraph
{
    /// <summary>
    /// The customised core's FontSpec members that 5.2.1 lacks.
    /// </summary>
    public static class FontSpecMembers
    {
        extension(FontSpec font)
        {
            /// <summary>
            /// Appends a FONTSPEC element with the font's family, size, colour, style and angle, and
            /// whether its fill and border show, under parent.
            /// </summary>
            public XmlElement SaveToXml(XmlElement parent)
            {
                XmlElement xe = parent.OwnerDocument.CreateElement("FONTSPEC");
                parent.AppendChild(xe);
                xe.SetAttribute("FAMILY", font.Family);
                xe.SetAttribute("SIZE", font.Size.ToString());
                xe.SetAttribute("COLOR", font.FontColor.ToArgb().ToString("X8"));
                xe.SetAttribute("ISBOLD", font.IsBold.ToString());
                xe.SetAttribute("ISITALIC", font.IsItalic.ToString());
                xe.SetAttribute("ISUNDERLINE", font.IsUnderline.ToString());
                xe.SetAttribute("ANGLE", font.Angle.ToString());
                xe.SetAttribute("FILLVISIBLE", font.Fill.IsVisible.ToString());
                xe.SetAttribute("BORDERVISIBLE", font.Border.IsVisible.ToString());
                return xe;
            }

            /// <summary>
            /// Reads back the FONTSPEC element that SaveToXml wrote under xn.
            /// </summary>
            public bool LoadFromXml(XmlNode xn)
            {
                xn = xn.SelectSingleNode("FONTSPEC");
                font.Family = xn.Attributes["FAMILY"].Value;
                font.Size = float.Parse(xn.Attributes["SIZE"].Value);
                font.FontColor = Color.FromArgb(int.Parse(xn.Attributes["COLOR"].Value, System.Globalization.NumberStyles.HexNumber));
                font.IsBold = bool.Parse(xn.Attributes["ISBOLD"].Value);
                font.IsItalic = bool.Parse(xn.Attributes["ISITALIC"].Value);
                font.IsUnderline = bool.Parse(xn.Attributes["ISUNDERLINE"].Value);
                font.Angle = float.Parse(xn.Attributes["ANGLE"].Value);
                font.Fill.IsVisible = bool.Parse(xn.Attributes["FILLVISIBLE"].Value);
                font.Border.IsVisible = bool.Parse(xn.Attributes["BORDERVISIBLE"].Value);
                return true;
            }
        }
    }
}
