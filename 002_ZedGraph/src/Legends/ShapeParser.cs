/*
 * Interprets a compact text language of shape commands and either paints the shapes with GDI+ or
 * records them as command objects. A formula is split into lines, and each line into
 * space-separated commands at parenthesis depth zero. DoAction picks a handler from each command's
 * first character and passes it the rest of the command. All handlers share static state: the
 * current position, pen and brush with their colors, ten numeric variables, five prefix strings,
 * the mirror bits, rotation and scale. When g_pCmdBuffer is non-null, handlers append command
 * objects instead of drawing, but position and variable changes are still applied so later X, Y or
 * $n references resolve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph.Legends
{
    /// <summary>
    /// Summary description for ShapeParser.
    /// </summary>
    /// 
    public class ShapeParser
    {
        /// <summary>
        /// 中间变量
        /// </summary>
        public static float g_x, g_y;
        /// <summary>
        /// Rotation is used only by MapPoint. g_angle is in radians because it goes straight to
        /// Math.Cos and Math.Sin. The origin is in mapped output coordinates, since it is
        /// subtracted from the result of MapX and MapY.
        /// </summary>
        public static float g_angle, g_rotateX, g_rotateY;


        // 整个canvas的缩放比例
        public static float g_scalex;
        /// <summary>
        /// Besides vertical mapping, this also enlarges type-1 text in DrawFont by the factor 0.5 +
        /// g_scaley / 2.
        /// </summary>
        public static float g_scaley;
        // 整个绘制canvas的大小
        public static SizeF g_canvas;

        //绘图画笔
        public static System.Drawing.Pen g_pen = new Pen(Color.Black, 0.2e0f);
        /// <summary>
        /// Handlers decide between outline and fill by testing g_cBrush, not this object; this
        /// brush is only what gets painted when they fill.
        /// </summary>
        public static Brush g_brush = new SolidBrush(Color.Transparent);

        //环境变量
        public static float[] g_var = new float[10];
        /// <summary>
        /// Holds the GraphicsState values pushed by '&lt;' and popped by '&gt;'. Being static, the
        /// stack is shared by every Graphics passed in.
        /// </summary>
        public static Stack g_savepoint = new Stack();
        /// <summary>
        /// The digit after &amp; or # selects one of these five strings; an empty or null entry
        /// counts as unset.
        /// </summary>
        public static string[] g_prefix = new string[5]; //为了增加提示，将图形条件性地绘制
        /// <summary>
        /// Bit 0 mirrors x from the canvas right edge and bit 1 mirrors y from the bottom edge, as
        /// applied in MapX and MapY.
        /// </summary>
        public static int g_dir; //向思用于处理镜象问题
        /// <summary>
        /// While non-null, the handlers record into this list instead of drawing; it is set through
        /// SetCmdBuffer.
        /// </summary>
        public static ArrayList g_pCmdBuffer = null;
        
        /// <summary>
        /// Finds the first top-level command starting with 'R', runs only that command, and returns
        /// g_canvas. Commands before it are skipped unexecuted, and (0,0) comes back when no R
        /// command exists. For example, "C2,2 R30,10" stores and returns 30 by 10.
        /// </summary>
        public static SizeF GetCanvasSize(string realFormula)
        {
            // This rectangle is only passed along; the R handler never reads it.
            RectangleF rCanvas = new RectangleF(0, 0, 30, 10);
            int nDepth = 0;
            string strCmd = "";
            // The added space ends the last command like the others.
            realFormula += " ";

            // Unlike RealDo, this scan also treats \r and \n as separators, so a multi-line
            // formula can be searched as one string.
            for (int i = 0; i < realFormula.Length; i++)
            {
                // Spaces and line breaks split commands only at parenthesis depth zero, so spaces
                // inside a group stay part of one command.
                if (nDepth == 0 && (realFormula[i] == ' ' || realFormula[i] == '\r' || realFormula[i] == '\n'))
                {
                    // Only the first character is checked, so an R command anywhere at depth zero
                    // ends the scan.
                    if (strCmd != "" && strCmd[0] == 'R' )
                    {
                        // A null Graphics is fine here because the R path never touches g. While a
                        // command buffer is set, the size is recorded instead of stored, and
                        // g_canvas keeps its earlier value.
                        DoAction(null, rCanvas, strCmd);

                        return g_canvas;
                    }
                    // Text of a command that is not R is discarded here without running it.
                    strCmd = "";
                }
                else
                {
                    if (realFormula[i] == '(') nDepth++;
                    else if (realFormula[i] == ')') nDepth--;
                    // Parentheses are kept in the command text, so a grouped command such as
                    // "(L1,1 X1)*2" reaches its handler whole.
                    strCmd += realFormula[i];
                }
            }
            return new SizeF(0,0);
        }


        //绘图函数
        public static void Draw(System.Drawing.Graphics g, RectangleF rcCanvas, string formula)
        {
            int nDepth = 0; //括号深度

            // Splitting on both \r and \n leaves an empty entry between the two characters of
            // "\r\n"; an empty line does nothing in Do.
            string[] split = formula.Split( "\r\n".ToCharArray() );
            //分成两行，前面的一行用于初始化
            
            for (int i = 0; i < split.Length; i++)
            {
                // Each line starts with fresh $ variables but keeps the position, pen, brush and
                // direction left by earlier lines.
                Do( g, rcCanvas, split[i] );
            }
        }

        /// <summary>
        /// Runs one line: strips an optional Z mode prefix, clears the variables, then executes the
        /// remaining commands through RealDo.
        /// </summary>
        public static bool Do(System.Drawing.Graphics g,
                                RectangleF rcCanvas, string formula)
        {
            string realFormula = "";
            char    cMode;
            
            // For "Z1 L5,5" the first three characters are dropped, so "L5,5" runs and '1' comes
            // back as the mode.
            cMode = GetRealFormula(formula, ref realFormula);
			// Clearing here means a value set with $ lasts only until the end of the current line.
			for ( int i = 0; i < g_var.Length; i++ )
				g_var[i] = 0.0f;

            return RealDo(g, rcCanvas, realFormula);
        }

        /// <summary>
        /// Returns the size stored by the most recent R command run in direct mode.
        /// </summary>
        public static SizeF GetCanvasSize()
        {
            return (g_canvas);
        }

        public static void SetDir(int dir)
        {
            g_dir = dir;
        }

        /// <summary>
        /// Restores the defaults of prefixes, variables, direction, position, rotation, pen, brush,
        /// their colors and the forced colors. It also drops the command buffer. It leaves
        /// g_savepoint, the scale and g_canvas unchanged.
        /// </summary>
        public static void Reset()
        {
            int i;
            for (i = 0; i < 5; i++)
            {
                g_prefix[i] = "";
            }
            for (i = 0; i < 10; i++)
            {
                g_var[i] = 0.0f;
            }
            g_dir = 0;
            g_x = 0;
            g_y = 0;
            g_angle = 0;
            g_rotateX = 0;
            g_rotateY = 0;
            g_pen   = new Pen( Color.Black, 0.2e0f );
            g_brush = new SolidBrush( Color.Transparent );
            g_cPen = Color.Black;
            g_cBrush = Color.Transparent;
            g_pCmdBuffer = null;

            // With both forced colors back to Empty, the g_cPen and g_cBrush getters return the
            // plain stored colors again.
            g_cforcebrush = Color.Empty;
            g_cforcepen = Color.Empty;
        }

        /// <summary>
        /// index must be 0 to 4, the size of g_prefix, or the array access throws.
        /// </summary>
        public static void SetPrefix(int index, string str)
        {
            g_prefix[index] = str;
        }

        //function 1: map point to viewport

        public static PointF MapPoint(PointF p, RectangleF rcCanvas)
        {
			// Maps first and then rotates the mapped point about (g_rotateX, g_rotateY).
			// Multiangular's filled branch is the only caller shown.
			PointF newp = new PointF( MapX( p.X, rcCanvas ),
									MapY( p.Y, rcCanvas ) );
            if (g_angle != 0)
            {
                // Standard 2D rotation of the offset from the origin. With g_angle = π/2, an
                // offset of (1,0) becomes (0,1), which is then added back to the origin.
                float x = (newp.X - g_rotateX) * (float) Math.Cos(g_angle) - (newp.Y - g_rotateY) * (float) Math.Sin(g_angle);
                float y = (newp.X - g_rotateX) * (float) Math.Sin(g_angle) + (newp.Y - g_rotateY) * (float) Math.Cos(g_angle);
                newp.X = x + g_rotateX;
                newp.Y = y + g_rotateY;
            }
            return newp;
        }
        /// <summary>
        /// Example with Left 20, Right 80, x 5 and g_scalex 2: the plain result is (20 + 10) / 10 =
        /// 3, and with bit 0 of g_dir set it is (80 - 10) / 10 = 7.
        /// </summary>
        public static float MapX(float x, RectangleF rcCanvas)
        {
            if ((g_dir & 1) == 0)
                return ((rcCanvas.Left + x * g_scalex) / 10);
            else
                return ((rcCanvas.Right - x * g_scalex) / 10);
        }
        /// <summary>
        /// Same rule as MapX, using bit 1 of g_dir, the top and bottom edges, and g_scaley.
        /// </summary>
        public static float MapY(float y, RectangleF rcCanvas)
        {
            if ((g_dir & 2) == 0)
                return ((rcCanvas.Top + y * g_scaley) / 10);
            else
                return ((rcCanvas.Bottom - y * g_scaley) / 10);
        }
        /// <summary>
        /// Sizes are only scaled, never offset or mirrored, so widths and heights stay positive
        /// when the direction flips.
        /// </summary>
        public static float MapW(float w)
        {
            return (w * g_scalex) / 10;
        }
        public static float MapH(float h)
        {
            return (h * g_scaley) / 10;
        }
        //调用 Draw 之前先调用SetCmdBuffer
        public static void SetCmdBuffer(System.Collections.ArrayList pCmdBuffer)
        {
            // Clearing the given list makes each recording start empty; passing null returns the
            // handlers to direct drawing.
            g_pCmdBuffer = pCmdBuffer;
            if (pCmdBuffer != null)
            {
                ArrayList pBuffer = pCmdBuffer;
                pBuffer.Clear();
            }
        }
        /// <summary>
        /// The angle is in radians, and orgX and orgY are in mapped output coordinates; MapPoint
        /// uses all three.
        /// </summary>
        public static void SetRotate(float angle, float orgX, float orgY)
        {
            g_angle = angle;
            g_rotateX = orgX;
            g_rotateY = orgY;
        }
        /// <summary>
        /// Both factors apply to positions and sizes; MapW and MapH use them without any offset.
        /// </summary>
        public static void SetScale(float newScalex, float newScaley)
        {
            g_scalex = newScalex;
            g_scaley = newScaley;
        }
        /// <summary>
        /// The value goes through StringToValue, so "$3" or "X" is accepted. It is recorded when
        /// buffering and is also applied at once in both modes.
        /// </summary>
        public static void SetDir(string dir)
        {
            if (g_pCmdBuffer != null)
            {
                g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.SetDir, StringToValue(dir), 0f)); ;
            }
            g_dir = (int)StringToValue(dir);
        }

        /// <summary>
        /// Commands longer than one character are dispatched on their first character, and the
        /// handler gets the remainder. For example, "C2,3" calls Circle with "2,3". It returns true
        /// for a recognised multi-character command whatever the handler returned, and false
        /// otherwise.
        /// </summary>
        public static bool DoAction(Graphics g, RectangleF rcCanvas, string realFormula)
        {
            // Every handler case cuts off the first character before calling, so the handlers
            // never see their command letter.
            if (realFormula.Length > 1)
            {
                switch (realFormula[0])
                {
                    case 'R': //画布大小
                        SetCanvasSize(realFormula.Substring(1));
                        break;
                    case 'G': //GotoXY
                        GotoXY(realFormula.Substring(1));
                        break;
                    case 'P'://画笔宽度和颜色
                        SetPen(g, realFormula.Substring(1));
                        break;
                    case 'B': //画刷
                        SetBrush(g, realFormula.Substring(1));
                        break;
                    case '('://复合命令
                        DoCircle(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'X'://X平移
                        AddX(realFormula.Substring(1));
                        break;
                    case 'Y'://y平移
                        AddY(realFormula.Substring(1));
                        break;
                    case 'A'://绘制圆弧
                        DrawArc(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'O'://绘制NST
                        Dot(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'L'://绘制直线
                        Line(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'C'://绘制圆
                        Circle(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'E'://椭圆
                        Ellipse(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'S'://方框
                        Rectangle(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'M'://多边形
                        Multiangular(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'V'://GraphicPath
                        FillPath(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'H'://Clip GraphicPath
                        ClipPath(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'F'://字符串
                        DrawFont(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'T'://三角形
                        DrawTriangle(g, rcCanvas, realFormula.Substring(1));
                        break;
                    case 'D'://方向
                        SetDir(realFormula.Substring(1));
                        break;
                    case '$'://设置预设变量
                        SetTemp(realFormula.Substring(1));
                        break;
                    case '#':
                        DecideByPrefix(g, rcCanvas, realFormula.Substring(1)); //按前缀进行决策
                        break;
                    case '&':
                        ProcessPrefix(g, rcCanvas, realFormula.Substring(1));
                        break;
                    default:
                        return false;
                }
                return true;
            }
            else
            {
                if (realFormula.Length == 1)
                {
                    // Single characters are handled here: '<' saves and '>' restores the graphics
                    // state. Other single characters are ignored, and false is returned even for
                    // '<' and '>'.
                    switch (realFormula[0])
                    {
                        case '<': //压入现场
                            PushDC(g);
                            break;
                        case '>'://弹出现场
                            PopDC(g);
                            break;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Splits on spaces at parenthesis depth zero and hands each command to DoAction. Grouped,
        /// repeated, path and prefix commands call back into this method on their inner text, so
        /// nesting can go to any depth. It always returns true.
        /// </summary>
        public static bool RealDo(Graphics g, RectangleF rcCanvas, string realFormula)
        {
            int nDepth = 0; //括号深度
            string strCmd = "";
            for (int i = 0; i < realFormula.Length; i++)
            {
                // Only spaces split here. Line breaks were already removed by Draw's split, so a
                // newline reaching this method stays inside the command text.
                if (nDepth == 0 && realFormula[i] == ' ')
                {
                    if (strCmd != "")
                    {
                        DoAction(g, rcCanvas, strCmd);
                        strCmd = "";
                    }
                }
                else
                {
                    if (realFormula[i] == '(') nDepth++;
                    else if (realFormula[i] == ')') nDepth--;
                    strCmd += realFormula[i];
                }
            }

            // The last command has no trailing space, so it is run after the loop.
            if (strCmd != "")
            {
                DoAction(g, rcCanvas, strCmd);
            }
            return true;
        }

        /// <summary>
        /// A formula longer than three characters that starts with 'Z' has its first three
        /// characters removed, and its second character is returned as the mode. Any other formula
        /// comes back unchanged with mode ' '.
        /// </summary>
        public static char GetRealFormula(string formula, ref string realFormula)
        {
            //增加前缀，限定某段命令必须在特定的模式下才运行
            if (formula.Length > 3)
            {
                if (formula[0] == 'Z')
                { //'0':模拟器；'1':打印机;'2':所有
                    realFormula = formula.Substring( 3 );
                    return (formula[1]);
                }
            }
            realFormula = formula;
            return (' ');
        }

        //设置图形大小

        public static bool SetCanvasSize(string strParam)
        {
            // Parameters are "width,height", such as "30,10", and each goes through StringToValue.
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                // When recording, g_canvas is left unchanged and only the command object carries
                // the size.
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.SetCanvasSize, StringToValue(p1), StringToValue(p2))); ;
                }
                else
                {
                    g_canvas.Width = StringToValue(p1);
                    g_canvas.Height = StringToValue(p2);
                }
                return true;
            }
            else
                return (false);
        }

        /// <summary>
        /// Receives the text after '(', for example "L5,5 X1)*3". The part before ")*" runs the
        /// number of times given after the last '*'. Because X and Y moves accumulate, each
        /// repetition starts where the previous one ended. A count of zero or less runs nothing but
        /// still returns true.
        /// </summary>
        public static bool DoCircle(Graphics g, RectangleF rcCanvas, string realFormula)
        {
            // LastIndexOf lets the inner commands contain '*' of their own; the '*' must be past
            // index 1 and must not be the final character.
            int nIndex = realFormula.LastIndexOf('*');
            if (nIndex > 1 && nIndex < realFormula.Length - 1)
            {
                string str = realFormula.Substring(nIndex + 1);
                int nTime = (int)StringToValue(str);
                for (int i = 0; i < nTime; i++)
                {
                    // nIndex - 1 drops the ')' just before '*'. For "L5,5 X1)*3", '*' is at 8 and
                    // the substring is "L5,5 X1".
                    RealDo(g, rcCanvas, realFormula.Substring(0, nIndex - 1));
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The parameters are half-sizes around the current position. With g_x 10 and width 3, the
        /// box spans x from 7 to 13. The current position is unchanged.
        /// </summary>
        public static bool Rectangle(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                float fWidth = StringToValue(p1);
                float fHeight = StringToValue(p2);

                if ( g_pCmdBuffer != null )
                {
                    g_pCmdBuffer.Add(new CEllipseCmd(CmdType.Rectangle, 
                                        fWidth, fHeight));
                }
				else
				{
					// A transparent brush color means outline only; any other color fills the box
					// without an outline.
					if ( g_cBrush == Color.Transparent )
					{
						g.DrawRectangle( g_pen, MapX( g_x - fWidth, rcCanvas ), MapY( g_y - fHeight, rcCanvas ), MapW( fWidth * 2 ), MapH( fHeight * 2 ) );
					}
					else
					{
						g.FillRectangle( g_brush, MapX( g_x - fWidth, rcCanvas ), MapY( g_y - fHeight, rcCanvas ), MapW( fWidth * 2 ), MapH( fHeight * 2 ) );
					}
				}

                return true;
            }
            else return (false);
        }


        /// <summary>
        /// Expects "(commands)" with more than four characters in all. When recording, the inner
        /// commands are wrapped between BeginPath, EndPath and FillPath entries, and false is
        /// returned. In direct mode, the inner commands simply run and draw one by one.
        /// </summary>
        public static bool FillPath(Graphics g, RectangleF rcCanvas, string realFormula)
        {
            int iLen = realFormula.Length;
            if (iLen > 4 && realFormula[0] == '(' && realFormula[iLen - 1] == ')')
            {
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.BeginPath));
                    RealDo(g, rcCanvas, realFormula.Substring(1, iLen - 2));
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.EndPath));
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.FillPath));
                }
                else
                {
                    RealDo(g, rcCanvas, realFormula.Substring(1, iLen - 2));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes a comma list of x,y pairs; an odd trailing value is ignored. When recording, the
        /// raw points are stored. In direct mode the figure starts at the current position, which
        /// it does not move. The method returns false in both modes.
        /// </summary>
        public static bool Multiangular(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string str = strParam;
            int iPos = 0;
            string[] split = str.Split(",".ToCharArray());
            if (g_pCmdBuffer != null)
            {
                CMultiDraw cMulti = new CMultiDraw(CmdType.Multiangular);
                for (iPos = 0; iPos < split.Length - 1; iPos += 2)
                {
                    float fX = StringToValue(split[iPos]);
                    float fY = StringToValue(split[iPos + 1]);
                    cMulti.points.Add(new PointF(fX, fY));
                }
                g_pCmdBuffer.Add(cMulti);
            }
            else
            {
                // The first segment runs from the current position to the first listed point.
                float fX = g_x;
                float fY = g_y;


                if (g_cBrush == Color.Transparent)
                {
                    // Outline mode joins consecutive points with separate lines through MapX and
                    // MapY only, so rotation is not applied here.
                    for (iPos = 0; iPos < split.Length - 1; iPos += 2)
                    {
                        float fTX = StringToValue(split[iPos]);
                        float fTY = StringToValue(split[iPos + 1]);
                        g.DrawLine(g_pen, MapX(fX, rcCanvas), MapY(fY, rcCanvas), MapX(fTX, rcCanvas), MapY(fTY, rcCanvas));
                        fX = fTX;
                        fY = fTY;
                    }
                }
                else
                {
                    PointF pt = new PointF(MapX(fX, rcCanvas), MapY(fY, rcCanvas));
                    GraphicsPath g_path = new GraphicsPath();
                    // With n values, pairs whose index is below n - 5 pass through MapPoint and so
                    // are rotated. For 8 values, pairs at 0 and 2 are handled here, and pairs at 4
                    // and 6 are handled below.
                    for (iPos = 0; iPos < split.Length - 5; iPos += 2)
                    {
                        float fTX = StringToValue(split[iPos]);
                        float fTY = StringToValue(split[iPos + 1]);
                        PointF vPoint = new PointF(fTX, fTY);
                        vPoint = MapPoint(vPoint, rcCanvas);
                        g_path.AddLine(pt, vPoint);
                        pt = vPoint;
                        fX = fTX;
                        fY = fTY;
                    }
                    // The last pairs are added with MapX and MapY only, without rotation. fX and
                    // fY restart at the pair at iPos, so the first line added here has zero
                    // length.
                    if (iPos < (split.Length - 1))
                    {
                        fX = StringToValue(split[iPos]);
                        fY = StringToValue(split[iPos + 1]);
                        for (; iPos < split.Length - 1; iPos += 2)
                        {
                            float fTX = StringToValue(split[iPos]);
                            float fTY = StringToValue(split[iPos + 1]);
                            g_path.AddLine(MapX(fX, rcCanvas), MapY(fY, rcCanvas), MapX(fTX, rcCanvas), MapY(fTY, rcCanvas));
                            fX = fTX;
                            fY = fTY;
                        }
                    }

                    // The path is filled with g_brush and then outlined with g_pen.
                    g.FillPath(g_brush, g_path);
                    g.DrawPath(g_pen, g_path);
                }
            }
            return false;
        }



        /// <summary>
        /// Moves the current x by a relative amount, for example "X-2". The value goes through
        /// StringToValue, so "$1" or "Y" is allowed.
        /// </summary>
        public static bool AddX(string strParam)
        {
            string p1 = "";
            if (GetParam(strParam, ref p1))
            {
                float value = StringToValue(p1);
                // The position is updated in both modes, so X, Y and later relative moves resolve
                // while recording.
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.MoveX, value, 0f));
                }
                g_x += value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Vertical counterpart of AddX; it changes only g_y.
        /// </summary>
        public static bool AddY(string strParam)
        {
            string p1 = "";
            if (GetParam(strParam, ref p1))
            {
                float value = StringToValue(p1);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.MoveY, value, 0f));
                }
                g_y += value;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Splits at the first comma, which must be neither the first nor the last character.
        /// Everything after that comma, including further commas, goes into p2.
        /// </summary>
        public static bool GetParam(string strParam, ref string p1, ref string p2)
        {
            int nIndex = strParam.IndexOf(",");
            if (nIndex > 0 && nIndex < strParam.Length - 1)
            {
                p1 = strParam.Substring(0, nIndex);
                p2 = strParam.Substring(nIndex + 1);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Accepts any non-empty text as the single parameter.
        /// </summary>
        public static bool GetParam(string strParam, ref string p1)
        {
            if (strParam.Length >= 1)
            {
                p1 = strParam;
                return true;
            }
            else
                return false;
        }

        //设置Geo位置

        public static bool GotoXY(string strParam)
        {
            // Sets an absolute current position from "x,y"; later shapes are centred on it or
            // start from it.
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                // As with AddX, g_x and g_y are set even while recording, so later X and Y
                // references see the new position.
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.GotoXY, StringToValue(p1), StringToValue(p2)));
                }
                g_x = StringToValue(p1);
                g_y = StringToValue(p2);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Draws a dot at the current position as a zero-length line drawn with a new pen of width
        /// R. R is not divided by 10, unlike the width given to SetPen.
        /// </summary>
        public static bool Dot(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string p1 = "";
            if (GetParam(strParam, ref p1))
            {
                float R = StringToValue(p1);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CDotCmd(R));
                }
                else
                {
                    // The pen color comes from g_cPen, so a forced pen color applies here too.
                    g.DrawLine(new Pen(g_cPen, R), MapX(g_x, rcCanvas),
                                MapY(g_y, rcCanvas), MapX(g_x, rcCanvas), MapY(g_y, rcCanvas));
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Two forms exist. "LCdx,dy" draws a segment centred on the current position, so with g at
        /// (10,10), "LC3,0" spans x 7 to 13. "Lx,y" draws from the current position to an absolute
        /// point. Neither form moves the current position.
        /// </summary>
        public static bool Line(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string p1 = "";
            string p2 = "";

            if (strParam.Length > 1)
            {
                // The 'C' is removed before splitting, so "C3,0" becomes "3,0".
                if (strParam[0] == 'C')
                {
                    if (GetParam(strParam.Substring(1), ref p1, ref p2))
                    {
                        float fCX = StringToValue(p1);
                        float fCY = StringToValue(p2);
                        if (g_pCmdBuffer != null)
                        {
                            g_pCmdBuffer.Add(new CLineCmd(CmdType.LineC, fCX, fCY));
                        }
                        else
                        {
                            g.DrawLine(g_pen, MapX(g_x - fCX, rcCanvas), MapY(g_y - fCY, rcCanvas),
                                MapX(g_x + fCX, rcCanvas), MapY(g_y + fCY, rcCanvas));
                        }
                        return true;
                    }
                }
                else
                {
                    if (GetParam(strParam, ref p1, ref p2))
                    {
                        float fX = StringToValue(p1);
                        float fY = StringToValue(p2);
                        if (g_pCmdBuffer != null)
                        {
                            g_pCmdBuffer.Add(new CLineCmd(CmdType.LineAbsolute, fX, fY));
                        }
                        else
                        {
                            // The end point is absolute in shape units and goes through the same
                            // mapping as the start point.
                            g.DrawLine(g_pen, MapX(g_x, rcCanvas), MapY(g_y, rcCanvas), MapX(fX, rcCanvas), MapY(fY, rcCanvas));
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        //弧线 括号里切分成起始角度和扫描角度

        public static bool DrawArc(Graphics g, RectangleF rcCanvas, string strParam)
        {
            // Takes four values: half-width, half-height, start angle and sweep angle. The two
            // angles are in degrees, as GDI+ FillPie and DrawPie expect. The shape is a pie wedge
            // around the current position.
            string str = strParam;
            int iPos = 0;
            string[] split = str.Split(",".ToCharArray());
            float[] attr = new float[4];

            // attr holds four values, so a list longer than four cannot be read here.
            for (iPos = 0; iPos < split.Length; iPos++)
            {
                attr[iPos] = StringToValue(split[iPos]);
            }
            // Only a list of exactly four values draws or records; any shorter list silently does
            // nothing. The method returns true either way.
            if (iPos == 4)
            {
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CPieCmd(attr));
                }
                else
                {
                    // The fill and the outline are tested separately, so a wedge can be filled,
                    // outlined, both, or neither, depending on the two colors.
                    if (g_cBrush != Color.Transparent && g_cBrush != Color.Empty)
                    {
                        g.FillPie(g_brush, MapX(g_x - attr[0], rcCanvas), MapY(g_y - attr[1], rcCanvas),
                            MapW(attr[0] * 2), MapH(attr[1] * 2), attr[2], attr[3]);
                    }
                    if (g_cPen != Color.Transparent && g_cPen != Color.Empty)
                    {
                        g.DrawPie(g_pen, MapX(g_x - attr[0], rcCanvas), MapY(g_y - attr[1], rcCanvas),
                           MapW(attr[0] * 2), MapH(attr[1] * 2), attr[2], attr[3]);
                    }
                }
            }
            return (true);
        }


        /// <summary>
        /// Reads x,y pairs as raw points, without MapX or MapY, and passes them to DrawBeziers.
        /// </summary>
        public static bool DrawBezier(Graphics g, RectangleF rcCanvas, string strParam)
        {
            int iPos = 0;
            int iPoint = 0;
            string[] split = strParam.Split(",".ToCharArray());
            // At most 20 points are read, and DrawBeziers is given only those read.
            PointF[] points = new PointF[20];
            for (iPos = 0; iPos < split.Length - 1 && iPoint < 20; iPos += 2, iPoint++)
            {
                points[iPoint] = new PointF(StringToValue(split[iPos]), StringToValue(split[iPos + 1]));
            }
            // iPos reaches 4 once two pairs are read, so this test asks for at least two points.
            if (iPos >= 3)
            {
                Array.Resize(ref points, iPoint);
                g.DrawBeziers(g_pen, points);
            }
            return (true);
        }





        /// <summary>
        /// Parameters are "font,size,text[,type]". Since the text is one comma-separated field, it
        /// cannot itself contain a comma, and a space at depth zero would split the command.
        /// </summary>
        public static bool DrawFont(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string[] split = strParam.Split(",".ToCharArray());
            if (split.Length > 2)
            {
                string fontName = split[0];
                float nSize = StringToValue(split[1]);
                string str = split[2];
                int nType = 0;
                if (split.Length > 3)
                {
                    try
                    {
                        // A type that fails to parse leaves nType at 0.
                        nType = int.Parse(split[3]);
                    }
                    catch
                    {
                    }
                }
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CFontCmd(nType, fontName, nSize, str));
                }
                else
                {
                    StringFormat sm = new StringFormat();
                    sm.LineAlignment = StringAlignment.Center;
                    sm.Alignment = StringAlignment.Center;
                    if (nType == 0)
                    {
                        // Type 0 centres the text in the whole canvas rectangle divided by 10,
                        // ignoring the current position.
                        g.DrawString(str, new Font(fontName, nSize), g_brush,
                            new RectangleF(rcCanvas.Left / 10, rcCanvas.Top / 10, rcCanvas.Width / 10, rcCanvas.Height / 10), sm);
                    }
                    else if (nType == 1)
                    {
                        float fX = MapX(g_x, rcCanvas);
                        float fY = MapY(g_y, rcCanvas);
                        sm.Alignment = StringAlignment.Near;
                        sm.LineAlignment = StringAlignment.Near;
                        // Type 1 puts the top-left of the text at the mapped current position. The
                        // size is scaled by 0.5 + g_scaley / 2, so a g_scaley of 1 keeps the size
                        // and a g_scaley of 3 doubles it.
                        g.DrawString(str, new Font(fontName, nSize * (0.5f + g_scaley / 2.0f)), g_brush,
                                        fX, fY, sm);
                    }
                }
            }
            return (true);
        }

        /// <summary>
        /// Needs "r,something": the second value must be present for GetParam, but only the first
        /// one sets the size.
        /// </summary>
        public static bool DrawTriangle(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                float fR = StringToValue(p1);
                // When recording, the same unmapped size is stored for width and height.
                float fA = fR;
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CEllipseCmd(CmdType.Tri, fA, fA));
                }
                else
                {
                    float fX = MapX(g_x, rcCanvas);
                    float fY = MapY(g_y, rcCanvas);
                    fA = MapW(fR);
                    float fB = MapH(fR);
                    if (g_cBrush != Color.Transparent)
                    {

                        GraphicsPath gp = new GraphicsPath();
                        gp.StartFigure();
                        // The base lies at fY + fB / 2 and the apex at fY - fB / 2, so the
                        // triangle points toward smaller y, centred on the current position. For
                        // example, with r 4 and scale 10, fA is 4 and the base spans fX - 2 to fX
                        // + 2.
                        gp.AddLine(fX - fA / 2, fY + fB / 2, fX + fA / 2, fY + fB / 2);
                        gp.AddLine(fX + fA / 2, fY + fB / 2, fX, fY - fB / 2);
                        gp.AddLine(fX, fY - fB / 2, fX - fA / 2, fY + fB / 2);
                        gp.CloseFigure();
                        g.FillPath(g_brush, gp);
                    }
                    else
                    {
                        g.DrawLine(g_pen, fX - fA / 2, fY + fB / 2, fX + fA / 2, fY + fB / 2);
                        g.DrawLine(g_pen, fX + fA / 2, fY + fB / 2, fX, fY - fB / 2);
                        g.DrawLine(g_pen, fX, fY - fB / 2, fX - fA / 2, fY + fB / 2);
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same shape as FillPath, but the recording ends with a ClipPath entry. In direct mode the
        /// inner commands are drawn normally and no clip region is set.
        /// </summary>
        public static bool ClipPath(Graphics g, RectangleF rcCanvas, string realFormula)
        {
            int iLen = realFormula.Length;
            if (iLen > 4 && realFormula[0] == '(' && realFormula[iLen - 1] == ')')
            {
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.BeginPath));
                    RealDo(g, rcCanvas, realFormula.Substring(1, iLen - 2));
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.EndPath));
                    g_pCmdBuffer.Add(new CBeginPathCmd(CmdType.ClipPath));
                }
                else
                {
                    RealDo(g, rcCanvas, realFormula.Substring(1, iLen - 2));
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Draws an ellipse around the current position using half-axes, outlined when the brush is
        /// transparent and filled otherwise. Only the recorded command type distinguishes it from
        /// Circle.
        /// </summary>
        public static bool Ellipse(Graphics g, RectangleF rcCanvas, string strParam)
        {
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                float fWidth = StringToValue(p1);
                float fHeight = StringToValue(p2);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CEllipseCmd(CmdType.Ell, fWidth, fHeight));
                }
                else
                {
                    RectangleF rcElli = new RectangleF(MapX(g_x - fWidth, rcCanvas), MapY(g_y - fHeight, rcCanvas), MapW(fWidth * 2), MapH(fHeight * 2));
                    if (g_cBrush == Color.Transparent)
                    {
                        g.DrawEllipse(g_pen, rcElli);
                    }
                    else
                    {
                        g.FillEllipse(g_brush, rcElli);
                    }
                }
                return true;
            }
            else
                return false;
        }
        //按当前位置为圆心 p1,p2是椭圆的半径轴

        public static bool Circle(Graphics g, RectangleF rcCanvas, string strParam)
        {
            // Parameters are the two half-axes, so "C2,2" gives a circle of diameter 4 in shape
            // units.
            string p1 = "";
            string p2 = "";
            if (GetParam(strParam, ref p1, ref p2))
            {
                float fWidth = StringToValue(p1);
                float fHeight = StringToValue(p2);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CEllipseCmd(CmdType.Cir, fWidth, fHeight));
                }
                else
                {
                    RectangleF rcElli = new RectangleF(MapX(g_x - fWidth, rcCanvas), MapY(g_y - fHeight, rcCanvas), MapW(fWidth * 2), MapH(fHeight * 2));
                    if (g_cBrush == Color.Transparent)
                    {
                        g.DrawEllipse(g_pen, rcElli);
                    }
                    else
                    {
                        g.FillEllipse(g_brush, rcElli);
                    }
                }
                return true;
            }
            else
                return false;
        }

        //环境的缓存,与实际的绘图command无关
        public static bool ProcessPrefix(Graphics g,
                                RectangleF rcCanvas, string strParam)
        {
            // Parses "n(commands)" with n a digit. If prefix n is set, that prefix text runs
            // instead of the inline commands; otherwise the inline commands run as the default.
            // For example, with g_prefix[0] = "S2,2", "&0(C2,2)" draws a square.
            int iLen = strParam.Length;
            if (iLen >= 3 && strParam[1] == '(' && strParam[iLen - 1] == ')')
            {
                // A first character that is not a digit makes int.Parse throw.
                int nIndex = int.Parse(strParam[0].ToString());
                if (nIndex >= 0 && nIndex < 5)
                {
                    if (g_prefix[nIndex] != "" && g_prefix[nIndex] != null)
                    {
                        RealDo(g, rcCanvas, g_prefix[nIndex]);
                        return true;
                    }
                }
                // Digits 5 to 9, or an unset prefix, fall through to the inline commands. The form
                // "n()" with nothing inside returns false.
                if (iLen > 3)
                {
                    RealDo(g, rcCanvas, strParam.Substring(2, iLen - 3));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses "n(commands)" and runs the inline commands only when prefix n is set to non-empty
        /// text; otherwise nothing is drawn.
        /// </summary>
        public static bool DecideByPrefix(Graphics g,
                                RectangleF rcCanvas, string strParam)
        {
            int iLen = strParam.Length;
            if (iLen > 3 && strParam[1] == '(' && strParam[iLen - 1] == ')')
            {
                // As in ProcessPrefix, a non-digit index makes int.Parse throw.
                int nIndex = int.Parse(strParam[0].ToString());
                if (nIndex >= 0 && nIndex < 5)
                {
                    if (g_prefix[nIndex] != "" && g_prefix[nIndex] != null)
                    {
                        RealDo(g, rcCanvas, strParam.Substring(2, iLen - 3));
                        return (true);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parameters are "width,r.g.b". For example, "P2,255.0.0" sets a red pen of width 0.2.
        /// g_cPen is stored in both modes, and false is returned while recording.
        /// </summary>
        public static bool SetPen(Graphics g, string strParam)
        {
            string p1 = "";
            string p2 = "";

            if (GetParam(strParam, ref p1, ref p2))
            {
                float fWidth = StringToValue(p1);
                g_cPen = GetColor(p2);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetObjectCmd(CmdType.SetPen, fWidth/10, g_cPen));
                }
                else
                {
                    // The new pen uses the g_cPen getter, so a forced pen color replaces the
                    // parsed one.
                    g_pen = new Pen(g_cPen, fWidth / 10);
                    return true;
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Takes a single "r.g.b" color; a color with fewer than three components becomes
        /// Transparent, which switches the shape handlers to outlines.
        /// </summary>
        public static bool SetBrush(Graphics g, string strParam)
        {
            string p1 = "";
            if (GetParam(strParam, ref p1))
            {
                // The stored color drives the fill-or-outline choice in the shape handlers, and it
                // is kept in both modes.
                g_cBrush = GetColor(p1);
                if (g_pCmdBuffer != null)
                {
                    g_pCmdBuffer.Add(new CSetObjectCmd(CmdType.SetBrush, 0, g_cBrush));
                }
                else
                {
                    g_brush = new SolidBrush(g_cBrush);
                    return true;
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// "$n=value" assigns slot n and "$nvalue" adds to it. For example, "$2=5" then "$2-1"
        /// leaves 4. Text shorter than two characters does nothing but still returns true.
        /// </summary>
        public static bool SetTemp(string formula)
        {
            if (formula.Length >= 2)
            {
                // A single digit selects a slot from 0 to 9, matching g_var. A non-digit makes
                // int.Parse throw.
                int nIndex = int.Parse(formula[0].ToString());
                string str = "";
                if (formula[1] == '=')
                {
                    str = formula.Substring(2); //直接赋值
                    if (g_pCmdBuffer != null)
                    {
                        g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.SetValue, nIndex, StringToValue(str)));
                    }
                    g_var[nIndex] = StringToValue(str);
                }
                else
                {
                    // Here formula[1] is part of the number, so for "2-1" the added amount is
                    // "-1".
                    str = formula.Substring(1); //增加赋值
                    if (g_pCmdBuffer != null)
                    {
                        g_pCmdBuffer.Add(new CSetVariableCmd(CmdType.AddValue, nIndex, StringToValue(str)));
                    }
                    g_var[nIndex] += StringToValue(str);
                }
                return true;
            }
            else
                return (true);
        }
		/// <summary>
		/// When not Empty, this overrides every brush color set by B commands through the g_cBrush
		/// getter.
		/// </summary>
		public static Color	g_cforcebrush = Color.Empty;
		/// <summary>
		/// When not Empty, this overrides every pen color through the g_cPen getter, including in
		/// Dot.
		/// </summary>
		public static Color	g_cforcepen = Color.Empty;

		/// <summary>
		/// Returns the forced pen color if one is set, otherwise the last color given by a P
		/// command.
		/// </summary>
		public static Color g_cPen
		{
			get
			{
				if ( g_cforcepen != Color.Empty )
					return g_cforcepen;

				return ( _g_cpen );
			}
			set 
			{ 
				_g_cpen = value; 
			}
		}
		/// <summary>
		/// Returns the forced brush color if one is set, otherwise the last color given by a B
		/// command.
		/// </summary>
		public static Color g_cBrush
		{
			get
			{
				if ( g_cforcebrush != Color.Empty )
					return g_cforcebrush;

				return ( _g_cbrush );
			}
			set
			{
				_g_cbrush = value; 
			}
		}

		public static Color _g_cbrush = Color.Transparent;
		public static Color _g_cpen = Color.Black;

		/// <summary>
		/// Parses "r.g.b" with each part going through StringToValue, so "$1.0.0" works. Parts
		/// beyond three are ignored, and fewer than three give Transparent. Each part must lie
		/// between 0 and 255, or Color.FromArgb throws.
		/// </summary>
		public static Color GetColor(string color)
		{
			int iPos = 0;
			string[] split = color.Split(".".ToCharArray());
			int[] attr = new int[3];
			for (iPos = 0; iPos < split.Length && iPos < 3; iPos++)
			{
				attr[iPos] = (int)StringToValue(split[iPos]);
			}
			if (iPos == 3)
			{
				return Color.FromArgb(attr[0], attr[1], attr[2]);
			}
			return Color.Transparent;
		}

		/// <summary>
		/// Resolves a numeric token. "$n" or "-$n" reads variable n, so "-$3" with g_var[3] = 2
		/// gives -2. A lone "X" or "Y" gives the current position. Anything else is parsed as a
		/// float with invariant culture, so '.' is the decimal point.
		/// </summary>
		public static float StringToValue( string p )
		{
			int iLen = p.Length;
			if ( iLen >= 2 )
			{
				int nIndex = 0;
				if ( p[0] == '-' )
					nIndex++;

				if ( p[nIndex] == '$' )
				{
					// Any single digit parses to a value from 0 to 9, which is always a valid
					// g_var index.
					int index = int.Parse( p[nIndex + 1].ToString() );
					if ( index >= 0 && index <= 9 )
					{
						return ( nIndex > 0 ? -g_var[index] : g_var[index] );
					}
					return ( 0 );
				}
			}
			else if ( iLen == 1 )
			{
				if ( p[0] == 'X' ) return ( g_x );
				if ( p[0] == 'Y' ) return ( g_y );
			}
			// Unparseable text makes float.Parse throw, and the exception passes up through the
			// handler and DoAction.
			return ( float.Parse( p, System.Globalization.CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		/// Recording stores a PushDC entry; drawing saves the Graphics state on the shared stack.
		/// </summary>
		public static void PushDC( Graphics g )
		{
			if ( g_pCmdBuffer != null )
			{
				g_pCmdBuffer.Add( new CSetVariableCmd( CmdType.PushDC, 0f, 0f ) );
			}
			else
			{
				GraphicsState oldDC = g.Save();
				g_savepoint.Push( oldDC );
			}
		}

		/// <summary>
		/// Recording stores a PopDC entry; drawing restores the most recent saved state.
		/// </summary>
		public static void PopDC( Graphics g )
		{
			if ( g_pCmdBuffer != null )
			{
				g_pCmdBuffer.Add( new CSetVariableCmd( CmdType.PopDC, 0f, 0f ) );
			}
			else
			{
				// A '>' with nothing saved is ignored instead of throwing.
				if ( g_savepoint.Count > 0 )
				{
					GraphicsState oldDC = (GraphicsState)g_savepoint.Pop();
					g.Restore( oldDC );
				}
			}
		}
	}
}
