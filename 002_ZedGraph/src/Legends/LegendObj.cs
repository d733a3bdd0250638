/*
 * Stores one legend symbol, described by a formula string, and draws it on a GDI+ Graphics in one
 * of several modes chosen by LegendType. BuildCmd asks the shared static ShapeParser for the
 * formula's canvas size and records its drawing commands into a private buffer. The Draw overloads
 * later replay that buffer through ShapeParser after setting its scale and forced colours, so
 * BuildCmd must have run before a Point or Legend object is drawn. Borders come from LegendBorder
 * and clip the replayed commands. State round-trips through binary serialization and XML, and both
 * paths rebuild the command buffer because it is never saved.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace ZedGraph.Legends
{
	/// <summary>
	/// 图例位置
	/// </summary>
	public enum AlignH
	{
		/// <summary>
		/// Left adds no offset in GetBound and the point Draw overload, so the given x becomes the
		/// left edge; Center is the field default.
		/// </summary>
		Center,
		Left,
		Right,
	}

	/// <summary>
	/// 图例位置
	/// </summary>
	public enum AlignV
	{
		/// <summary>
		/// Top adds no offset, so the given y becomes the top edge; Center is the field default.
		/// </summary>
		Center,
		Top,
		Bottom
	}

	/// <summary>
	/// 图例类型
	/// </summary>
	public enum LegendType
	{
		/// <summary>
		/// Border fills and strokes only the border path; the recorded commands are not replayed
		/// for it.
		/// </summary>
		Border,//符号
		Point,//点（符号+图例）
		/// <summary>
		/// Neither Draw overload draws anything for Title, since it matches none of their branches
		/// or cases.
		/// </summary>
		Title,//未用
		/// <summary>
		/// Legend replays the commands but never draws a border, even when a border type is set.
		/// </summary>
		Legend,//图例
		/// <summary>
		/// Pixel draws a one-pixel red ellipse at the anchor, ignoring colours, size and alignment.
		/// </summary>
		Pixel,//一个像素大小的点
		/// <summary>
		/// Line is drawn only by the rectangle Draw overload, as a horizontal stroke through the
		/// rectangle's vertical middle; the point overload draws nothing for it.
		/// </summary>
		Line//线
	}

	/// <summary>
	/// 图例对象
	/// </summary>
	[Serializable]
    public class LegendObj : ICloneable,ISerializable
    {
        private AlignH _alignH = AlignH.Center;
        public AlignH AlignH
        {
            get { return _alignH; }
            set { _alignH = value; }
        }
        private AlignV _alignV = AlignV.Center;
        public AlignV AlignV
        {
            get { return _alignV; }
            set { _alignV = value; }
        }
        private string _formula;
        private string _name;
        private SymbolType _borderType;
        private Color _borderBackColor;
        /// <summary>
        /// Color.Empty means no forced pen colour; the border stroke then falls back to black.
        /// </summary>
        private Color _forcePen = Color.Empty;
        private Color _forceBrush = Color.Empty;
        /// <summary>
        /// Default forced size of 12 by 12 units, which GetBound and the point Draw overload
        /// multiply by the scale factor.
        /// </summary>
        private float _forceWidth = 12f;
        private float _forceHeight = 12f;
        /// <summary>
        /// Filled only by BuildCmd and not serialized; it stays null after the parameterless
        /// constructor or a false bBuildCmd, and drawing a Point or Legend object then throws on
        /// the foreach.
        /// </summary>
        private ArrayList _cmdBuffer;//指令缓冲区
        /// <summary>
        /// Canvas size reported by ShapeParser.GetCanvasSize for the formula; the Draw overloads
        /// divide by it to fit the commands into the target area.
        /// </summary>
        private SizeF _formulaSize;//公式大小
        private LegendType _type;//图例类型
        private float _lineWidth;
        private System.Drawing.Drawing2D.DashStyle _lineType;

        /// <summary>
        /// Writes fourteen named values and leaves out the command buffer, so each key here must
        /// match the one the deserialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{	
			info.AddValue("formula",_formula);
			info.AddValue("name",_name);
			info.AddValue("borderType",_borderType);
			info.AddValue("borderBackColor",_borderBackColor);
			info.AddValue("formulaSize",_formulaSize);
			info.AddValue("alignH",_alignH);
			info.AddValue("alignV",_alignV);
			info.AddValue("forcePen",_forcePen);
			info.AddValue("forceBrush",_forceBrush);
			info.AddValue("forceWidth",_forceWidth);
			info.AddValue("forceHeight",_forceHeight);
			info.AddValue("type",_type);
			info.AddValue("linetype",_lineType);
			info.AddValue("linewidth",_lineWidth);
		}
		
		/// <summary>
		/// Reads the keys GetObjectData writes; a missing key makes SerializationInfo throw.
		/// </summary>
		protected LegendObj(SerializationInfo info,StreamingContext context)
		{
			_formula=info.GetString("formula");
			_name=info.GetString("name");
			_borderType=(SymbolType)info.GetValue("borderType",typeof(SymbolType)); 
			_borderBackColor=(Color)info.GetValue("borderBackColor",typeof(Color)); 
			_formulaSize=(SizeF)info.GetValue("formulaSize",typeof(SizeF)); 
			_alignH=(AlignH)info.GetValue("alignH",typeof(AlignH)); 
			_alignV=(AlignV)info.GetValue("alignV",typeof(AlignV)); 
			_forcePen=(Color)info.GetValue("forcePen",typeof(Color)); 
			_forceBrush=(Color)info.GetValue("forceBrush",typeof(Color)); 
			_forceWidth=info.GetSingle("forceWidth");
			_forceHeight=info.GetSingle("forceHeight");
			_type=(LegendType)info.GetValue("type",typeof(LegendType)); 
			_lineType=(DashStyle)info.GetValue("linetype",typeof(DashStyle)); 
			_lineWidth=info.GetSingle("linewidth");

			// Rebuilds the unsaved command buffer and recomputes the formula size from the
			// formula, replacing the size just read.
			BuildCmd();
		}

        #region 公开属性
        /// <summary>
        /// 图例大小
        /// </summary>
        public SizeF FormulaSize
        {
            get { return _formulaSize; }
        }
        /// <summary>
        /// 图像的边界样式
        /// </summary>
        public SymbolType BorderType//边界样式
        {
            set { _borderType = value; }
            get { return _borderType; }
        }
        /// <summary>
        /// 设置图例类型
        /// </summary>
        public LegendType Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 设置线的类型
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle LineType
        {
            set { _lineType=value; }
            get { return _lineType; }
        }
        /// <summary>
        /// 图例对象的名称
        /// </summary>
        public string Name//名称
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 绘制线使用的颜色
        /// </summary>
        public Color ForcePen//绘制线的颜色
        {
            set { _forcePen = value; }
            get { return _forcePen; }
        }
        /// <summary>
        /// 绘制线面时使用的颜色
        /// </summary>
        public Color ForceBrush//绘制线面的颜色
        {
            set { _forceBrush = value; }
            get { return _forceBrush; }
        }
        /// <summary>
        /// 图例表达式
        /// </summary>
        public string Formula
        {
            set { _formula = value; }
            get { return _formula; }
        }
        /// <summary>
        /// 图例背景色
        /// </summary>
        public Color BorderBackColor
        {
            set { _borderBackColor = value; }
            get { return _borderBackColor; }
        }
        /// <summary>
        /// 强制图例宽度
        /// </summary>
        public float ForceWidth
        {
            set { _forceWidth = value; }
            get { return _forceWidth; }
        }
        /// <summary>
        /// 强制图例高度
        /// </summary>
        public float ForceHeight
        {
            set { _forceHeight = value; }
            get { return _forceHeight; }
        }
        /// <summary>
        /// 线宽
        /// </summary>
        public float LineWidth
        {
            set { _lineWidth = value; }
            get { return _lineWidth; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LegendObj() { }
        /// <summary>
        /// 最原始的构造函数
        /// </summary>
        /// <param name="name">图例对象名</param>
        /// <param name="formula">图例表达式</param>
        /// <param name="bBuildCmd">是否编译</param>
        public LegendObj(string name, string formula, bool bBuildCmd)
        {	
            // Sets every field except forced colours, alignment and line type, which keep
            // Color.Empty, Center and DashStyle.Solid (the zero value).
            _formula=formula;
            _name=name;
            _borderType=SymbolType.None;
            _borderBackColor=Color.Empty;
            _forceWidth=12f;
            _forceHeight=12f;
            _lineWidth=2.0f;
            _type=LegendType.Point;
            if(bBuildCmd)
            {
                // Without this call the command buffer stays null, so callers passing false must
                // call BuildCmd before drawing Point or Legend types.
                BuildCmd();
            }
        }
        /// <summary>
        /// 最全的构造函数
        /// </summary>
        /// <param name="name">图例对象名</param>
        /// <param name="formula">图例表达式</param>
        /// <param name="forcePen">强制画笔颜色</param>
        /// <param name="forceBrush">强制画刷颜色</param>
        /// <param name="type">符号类型</param>
        /// <param name="borderBk">符号背景色</param>
        /// <param name="forceWidth">强制宽度</param>
        /// <param name="forceHeight">强制高度</param>
        /// <param name="legendType">图例类型</param>
        public LegendObj(string name,string formula,Color forcePen,Color forceBrush,SymbolType type,Color borderBk,
            float forceWidth,float forceHeight,LegendType legendType):this(name,formula,true)
        {
            // These assignments run after the chained constructor has already built the commands;
            // BuildCmd reads only the formula and formula size, so setting colours and size
            // afterwards needs no rebuild.
            _forceBrush=forceBrush;
            _forcePen=forcePen;
            _borderBackColor=borderBk;
            _borderType=type;
            _forceWidth=forceWidth;
            _forceHeight=forceHeight;
            _lineWidth=2.0f;
            _type=legendType;
        }
        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="obj"></param>
        public LegendObj(LegendObj obj):this(obj.Name,obj.Formula,obj.ForcePen,obj.ForceBrush,obj.BorderType,obj.BorderBackColor,
            obj.ForceWidth,obj.ForceHeight,obj.Type)
        {
            // The chained constructors copy every other field except the command buffer and
            // formula size, which BuildCmd regenerates from the formula.
            _alignH=obj.AlignH;
            _alignV=obj.AlignV;
            _lineType=obj.LineType;
            _lineWidth=obj.LineWidth;
        }
        /// <summary>
        /// 简单构造函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="formula"></param>
        public LegendObj(string name,string formula):this(name,formula,true)
        { }

        #endregion
        #region 方法函数
        /// <summary>
        /// 编译成命令缓冲区
        /// </summary>
        public void BuildCmd()
        {
            //记录当前图例对象的原大小
            RectangleF temp = new RectangleF(0,0,_formulaSize.Width,_formulaSize.Height);
            //获取图例对象的新大小
            _formulaSize=ShapeParser.GetCanvasSize(_formula);
            // A fresh list on each call, so a rebuild or a clone never shares commands with
            // another object.
            _cmdBuffer = new ArrayList();
            // ShapeParser keeps static state, so it is reset and given this buffer before Draw
            // runs with a null Graphics, and its buffer is set back to null afterwards.
            ShapeParser.Reset();
            ShapeParser.SetCmdBuffer(_cmdBuffer);
            ShapeParser.Draw(null, temp, _formula);
            ShapeParser.SetCmdBuffer(null);
        }
        /// <summary>
        /// 根据提供的矩阵和对齐方式绘制
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect">指定的区域</param>
        /// <param name="alignV">垂直对齐方式</param>
        /// <param name="alignH">水平对齐方式</param>
        public void Draw(Graphics g,RectangleF rect,AlignV alignV,AlignH alignH)
        {
            Draw(g,rect,alignV,alignH,1.0f);
        }
        /// <summary>
        /// 根据提供的矩阵和对齐方式绘制
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect">图例区域</param>
        /// <param name="alignV">垂直对齐</param>
        /// <param name="alignH">水平对齐</param>
        /// <param name="scaleFactor">放大比例</param>
        public void Draw(Graphics g,RectangleF rect,AlignV alignV,AlignH alignH, float scaleFactor)
        {
            //获取图例对象的左上角点
            float left=rect.Left;
            float top = rect.Top;
            float xScale=1.0f;//水平方向缩放比
            float yScale=1.0f;//垂直方向缩放比
            // Commands are replayed into a rectangle ten times the size of rect, so the scale maps
            // formula units onto it: a 24-wide rect and a 120-wide formula give 24*10/120 = 2. A
            // zero formula side makes the float division yield infinity or NaN rather than throw.
            xScale=rect.Width*10/FormulaSize.Width;
            yScale=rect.Height*10/FormulaSize.Height;

            //绘制图例类型是像素的点
            if (_type == LegendType.Pixel)
            {
                // Drawn at the rectangle's top-left corner regardless of its size.
                g.DrawEllipse(new Pen(Color.Red), left, top, 1, 1);
            }else if(_type==LegendType.Line)
            {
                // Uses the forced pen colour and line width and ignores the formula.
                g.DrawLine(new Pen(_forcePen,_lineWidth),left,top+rect.Height/2,left+rect.Width,top+rect.Height/2);
            }else
            {
                //获取与图例范围矩阵大小相同的矩阵
                RectangleF r = new RectangleF(left*10,top*10,rect.Width*10,rect.Height*10);
                //构造路径
                GraphicsPath border=null;
                //获取与Graphics所关联的可见裁剪区的副本
                Region orgClip = g.Clip.Clone();
                // The clip copy taken above is needed because SetClip replaces the whole clip; it
                // is restored before the border is stroked so the outline is not cut by its own
                // path.
                if (_type == LegendType.Border || _type == LegendType.Point)
                {
                    if (_borderType != SymbolType.None)//确定图例边框类型不为无
                    {
                        // The border is built from the unscaled rect with factor 1, while the
                        // commands use the tenfold rectangle r.
                        border = LegendBorder.GetBorder(rect, 1.0f, _borderType);//根据强制大小和边框类型获取图例的大小
                        if (_borderBackColor != Color.Empty)
                        {
                            // Filled before the commands run, so they paint over the background.
                            g.FillPath(new SolidBrush(_borderBackColor), border);//用背景色绘制背景
                        }
                        g.SetClip(border);//设置Graphics的剪切边框
                    }
                }
                switch (_type)
                {
                    case LegendType.Point:
                    case LegendType.Legend:
                        // Reset, scale and forced colours are applied on every draw because
                        // ShapeParser is static and shared by all legend objects.
                        ShapeParser.Reset();
                        ShapeParser.SetScale(xScale, yScale);//设置强制比
                        ShapeParser.g_cforcepen = ForcePen;
                        ShapeParser.g_cforcebrush = ForceBrush;
                        // Replays the commands recorded by BuildCmd into the tenfold rectangle r.
                        foreach (CDrawCmd cmd in _cmdBuffer)
                        {
                            cmd.Do(g, r);
                        }
                        break;
                }
                // Same condition as the border setup, so border is non-null whenever it is stroked
                // here.
                if (_type == LegendType.Border || _type == LegendType.Point)
                {
                    if (_borderType != SymbolType.None)
                    {
                        g.Clip = orgClip;
                        // Stroked after the commands and after the clip is restored, so the
                        // outline sits on top; an empty forced pen becomes black.
                        g.DrawPath(new Pen(_forcePen == Color.Empty ? Color.Black : _forcePen), border);
                    }
                }
            }
        }
        /// <summary>
        /// 获取区域
        /// </summary>
        /// <param name="x">起点的横坐标</param>
        /// <param name="y">起点的纵坐标</param>
        /// <param name="scaleFactor">放大比例</param>
        /// <returns></returns>
        public RectangleF GetBound(float x,float y,float scaleFactor)
        {
            // With ForceWidth 12, ForceHeight 12, scale 2, Center/Center and point (100, 50), left
            // and top both become -12 and the result is (88, 38, 24, 24).
            float left=0,top=0;
            //根据图例对象的对齐方式计算起始位置
            switch (_alignH)
            {
                case AlignH.Center:
                    left = -_forceWidth * scaleFactor / 2;
                    break;
                case AlignH.Right:
                    // Right moves the rect left by its full width, so its right edge sits on x.
                    left = -_forceWidth * scaleFactor;
                    break;
                default:
                    break;
            }
            switch(_alignV)
            {
                case AlignV.Center:
                    top-=_forceHeight*scaleFactor/2;
                    break;
                // Bottom moves the rect up by its full height, so its bottom edge sits on y.
                case AlignV.Bottom:
                    top-=_forceHeight*scaleFactor;
                    break;
                default:
                    break;
            }
            // Works in plain units, so the result equals the rectangle the point Draw overload
            // uses divided by ten.
            return new RectangleF(x+left,y+top,ForceWidth*scaleFactor,ForceHeight*scaleFactor);
        }

        /// <summary>
        /// 绘制图例对象
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x">X轴坐标</param>
        /// <param name="y">Y轴坐标</param>
        /// <param name="scaleFactor">放大比例</param>
        public void Draw(Graphics g,float x,float y,float scaleFactor)
        {
            //如果图例对象类型是Pixel就直接绘制
            if (_type == LegendType.Pixel)
            {
                // Ignores alignment and scale and draws at (x, y) itself.
                g.DrawEllipse(new Pen(Color.Red), x, y, 1, 1);
            }
            else
            {
                // Offsets are in tenfold units to match r: with ForceWidth 12, scale 1 and Center,
                // left is -60, so x = 50 gives r.Left = 440 and r.Width = 120.
                float left = 0,top = 0;
                switch (_alignH)//图例位置
                {
                    case AlignH.Center:
                        left = -_forceWidth * scaleFactor * 10 / 2;//起点的横坐标
                        break;
                    case AlignH.Right:
                        left = -_forceWidth * scaleFactor * 10;
                        break;
                    default:
                        break;
                }
                switch (_alignV)
                {
                    case AlignV.Center:
                        top -= _forceHeight * scaleFactor * 10 / 2;//起点的纵坐标
                        break;
                    case AlignV.Bottom:
                        top -= _forceHeight * scaleFactor * 10;
                        break;
                    default:
                        break;
                }
                //创建放置的位置和大小的矩形
                RectangleF r = new RectangleF(x * 10 + left, y * 10 + top, _forceWidth * 10 * scaleFactor, _forceHeight * 10 * scaleFactor);
                GraphicsPath border = null;
                // Saved so the clip narrowed below can be restored before the border outline is
                // stroked.
                Region orgClip = g.Clip.Clone();//获取与Graphics所关联的可见裁剪区的副本
                if (_type == LegendType.Border || _type == LegendType.Point)
                {
                    if (_borderType != SymbolType.None)
                    {
                        //绘制边框
                        border = LegendBorder.GetBorder(new RectangleF(r.Left / 10, r.Top / 10, r.Width / 10, r.Height / 10), scaleFactor, _borderType);
                        if (_borderBackColor != Color.Empty)
                        {
                            //用背景色绘制Graphics的背景
                            g.FillPath(new SolidBrush(_borderBackColor), border);
                        }
                        //更新Grapics的剪切边框
                        Region Clip=new Region(border);
                        // IntersectClip keeps any clip the caller set and narrows it to the
                        // border, unlike the rectangle overload's SetClip.
                        g.IntersectClip(Clip);
                    }
                }
                switch (_type)
                {
                    case LegendType.Point:
                    case LegendType.Legend:
                        ShapeParser.Reset();
                        // Fits the formula canvas into r: ForceWidth 12, scale 1 and a formula 60
                        // wide give 12*10/60*1 = 2.
                        ShapeParser.SetScale(_forceWidth * 10 / _formulaSize.Width*scaleFactor, _forceHeight * 10 / _formulaSize.Height*scaleFactor);
                        ShapeParser.g_cforcepen = ForcePen;
                        ShapeParser.g_cforcebrush = ForceBrush;
                        foreach (CDrawCmd cmd in _cmdBuffer)
                        {
                            cmd.Do(g, r);
                        }
                        break;
                }
                if (_type == LegendType.Border || _type == LegendType.Point)
                {
                    if (_borderType != SymbolType.None)
                    {
                        g.Clip = orgClip;
                        g.DrawPath(new Pen(_forcePen == Color.Empty ? Color.Black : _forcePen), border);
                    }
                }
            }
        }
        #endregion
        #region Xml文件的保存和读取
        /// <summary>
        /// Xml文件的保存
        /// </summary>
        /// <param name="parent">父节点</param>
        /// <returns>创建的XML节点</returns>
		public XmlElement SaveToXml(XmlNode parent)
		{
			// Appended under parent; LoadFromXml later finds it by selecting the LEGENDOBJ child
			// of the same parent node.
			XmlElement xe=parent.OwnerDocument.CreateElement("LEGENDOBJ");
			parent.AppendChild(xe);//添加子节点

			// Floats use the current culture's ToString and are read back with float.Parse, also
			// culture-dependent, so values round-trip when both run under the same culture.
			xe.SetAttribute("FORCEWIDTH",_forceWidth.ToString());
			xe.SetAttribute("FORCEHEIGHT",_forceHeight.ToString());
			// _name and _formula are dereferenced, so both must be non-null or saving throws.
			xe.SetAttribute("NAME",_name.ToString());
			// Written as # plus eight hex digits, alpha first, e.g. opaque red as #FFFF0000,
			// matching the order ColorFromXml parses.
			xe.SetAttribute("FORCEPEN","#"+_forcePen.A.ToString("X2")+_forcePen.R.ToString("X2")+_forcePen.G.ToString("X2")+_forcePen.B.ToString("X2"));
			xe.SetAttribute("FORCEBRUSH","#"+_forceBrush.A.ToString("X2")+_forceBrush.R.ToString("X2")+_forceBrush.G.ToString("X2")+_forceBrush.B.ToString("X2"));
			xe.SetAttribute("BORDERBKCOLOR","#"+_borderBackColor.A.ToString("X2")+_borderBackColor.R.ToString("X2")+_borderBackColor.G.ToString("X2")+_borderBackColor.B.ToString("X2"));
			xe.SetAttribute("FORMULA",_formula.ToString());
			// Enums are written by name and read back with Enum.Parse.
			xe.SetAttribute("BORDERTYPE",_borderType.ToString());
			xe.SetAttribute("TYPE",_type.ToString());
			xe.SetAttribute("ALIGNH",_alignH.ToString());
			xe.SetAttribute("ALIGNV",_alignV.ToString());
			xe.SetAttribute("LINETYPE",_lineType.ToString());
			xe.SetAttribute("LINEWIDTH",_lineWidth.ToString());
			
			return xe;
		}
        /// <summary>
        /// 从Xml文件读取一个图例对象
        /// </summary>
        /// <param name="xn">执行</param>
        /// <returns></returns>
		public bool LoadFromXml(XmlNode xn)
		{
			//节点定位
			xn=xn.SelectSingleNode("LEGENDOBJ");
			// Throws if the LEGENDOBJ child or any attribute up to BORDERTYPE is missing, since the
			// node and attribute lookups are used without checks.
			_forceWidth=float.Parse(xn.Attributes["FORCEWIDTH"].Value);
			_forceHeight=float.Parse(xn.Attributes["FORCEHEIGHT"].Value);
			_name=xn.Attributes["NAME"].Value;
			_forcePen=ColorFromXml(xn.Attributes["FORCEPEN"].Value);
			_forceBrush=ColorFromXml(xn.Attributes["FORCEBRUSH"].Value);
			_borderBackColor=ColorFromXml(xn.Attributes["BORDERBKCOLOR"].Value);
			_formula=xn.Attributes["FORMULA"].Value;
			_borderType=(SymbolType)System.Enum.Parse(typeof(SymbolType),xn.Attributes["BORDERTYPE"].Value);
			// Files saved before the legend type, alignment and line were written keep this
			// object's own values for them.
			if(xn.Attributes["TYPE"]!=null)
			{
				// Once TYPE is present the other four attributes are read unchecked, so a file
				// with TYPE but without them throws.
				_type=(LegendType)System.Enum.Parse(typeof(LegendType),xn.Attributes["TYPE"].Value);
				_alignH=(AlignH)System.Enum.Parse(typeof(AlignH),xn.Attributes["ALIGNH"].Value);
				_alignV=(AlignV)System.Enum.Parse(typeof(AlignV),xn.Attributes["ALIGNV"].Value);
				_lineType=(DashStyle)System.Enum.Parse(typeof(DashStyle),xn.Attributes["LINETYPE"].Value);
				_lineWidth=float.Parse(xn.Attributes["LINEWIDTH"].Value);
			}
			// Rebuilds commands and formula size from the loaded formula; failures throw rather
			// than returning false, so the result is always true.
			BuildCmd();
			return true;
		}
		/// <summary>
		/// Color.Empty (no forced colour) is written as #00000000 and read back as Color.Empty.
		/// </summary>
		private static Color ColorFromXml(string value)
		{
			// Substring(1) drops the leading '#'; HexNumber lets eight digits with the top bit set
			// parse to a negative int, e.g. FFFF0000 to -65536, which FromArgb reads as opaque
			// red. Any zero value, including fully transparent black, reads back as Color.Empty.
			int argb=int.Parse(value.Substring(1),System.Globalization.NumberStyles.HexNumber);
			return argb==0 ? Color.Empty : Color.FromArgb(argb);
		}
        #endregion
        #region ICloneable 成员

        public object Clone()
        {
            // The copy constructor recompiles the formula, so the clone owns its own command
            // buffer.
            return new LegendObj(this);
        }

        #endregion
    }
}
