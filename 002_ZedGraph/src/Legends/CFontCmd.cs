/*
 * Text draw command. Type 0 centres the text in the canvas rectangle with every component divided
 * by 10 and ignores the current position. Type 1 writes from the current mapped position, anchored
 * at the text's top-left corner, with a font scaled by g_scaley. Any other type draws nothing.
 * Both types paint with the shared g_brush, so a brush must be set beforehand.
 */
using System.Drawing;
namespace ZedGraph.Legends
{
	/// <summary>
	/// 文本输出对象<br>
	/// ［格式］ « 文本串
	/// 格式为文本串类型1和文本串类型2两种<br>
	///  <br>
	/// ［文本串类型0规范］ «字体名，字体大小，文本串 «<br>
	/// 格式由« 符号开头由«符号结尾，文本串由番号隔开，如果文本串有番号需要加入转义符号。<br>
	/// ［参数］<br>
	/// 字体名——文本串输出的字体名例如黑体等<br>
	/// 字体大小——输出字符串的大小<br>
	/// 文本串——文本<br>
	/// 转义符——文本串中需要有番号时在番号前加\。文本串中有一个\时需要两个\<br>
	///  <br>
	/// ［文本串类型1规范］<br>
	/// «clr,xsize,ysize,kernel【[r,g,b]】, number «<br>
	/// 格式由«符号开头由符号结尾参数由非文字符号隔开一串数字从坐标的原点开始输出<br>
	/// ［参数］<br>
	/// clr——色颜号<br>
	/// xsize---横向宽度（1~1000）<br>
	/// ysize---纵向宽度（10~2000）<br>
	/// kern---字的两格之间的空白宽度<br>
	/// [r,g,b]（可以省略）---自定义颜色（RGB）<br>
	/// number---输出的数字串（0123456789）<br>
	/// 例： « 1,15,30,1,123456789 «<br>
	/// ……输出1~9的数字，色颜号为1的颜色、横向大小15纵向大小30，两格的空白为1的数字串<br>
	/// 例： « 1,15,30,1[2,3,4],123456789 «<br>
	/// ……输出1~9的数字串，颜色为rgb(200,300,400)<br>
	///  </summary>
	public class CFontCmd : CDrawCmd
	{
		public float	m_fontSize ;
		public string	m_fontName ;
		public string	m_Text ;
		public int	m_type ;
		public CFontCmd(int type, string fontName, float fontSize, string text)
		{
			m_fontSize = fontSize;
			m_fontName = fontName;
			m_Text = text;
			m_type = type;
		}

		public override void Do(Graphics g, RectangleF rcCanvas)
		{
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			if (m_type == 0)
			{

				// A canvas of (100, 50, 200, 80) gives a layout rectangle of (10, 5, 20, 8).
				g.DrawString(m_Text, new Font(m_fontName, m_fontSize), 
					ShapeParser.g_brush, 
					new RectangleF(rcCanvas.Left / 10, rcCanvas.Top/10, rcCanvas.Width/10, rcCanvas.Height/10), stringFormat);
			}
			else if (m_type == 1)
			{
				//原始基点
				float x = ShapeParser.MapX(ShapeParser.g_x, rcCanvas);
				float y = ShapeParser.MapY(ShapeParser.g_y, rcCanvas);
				stringFormat.Alignment = StringAlignment.Near;
				stringFormat.LineAlignment = StringAlignment.Near;
				// Font size is multiplied by 0.5 + g_scaley / 2: size 10 stays 10 at scale 1 and
				// becomes 20 at scale 3.
				g.DrawString(m_Text, new Font(m_fontName, 
					m_fontSize * (0.5f + ShapeParser.g_scaley / 2)), 
					ShapeParser.g_brush, x, y, 
					stringFormat);
			}
		}
	}
}
