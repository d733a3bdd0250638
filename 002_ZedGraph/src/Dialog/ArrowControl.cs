/*
 * Edits an arrow's size and line look. Assigning Arrow puts its size into the spin box and gives
 * the embedded border editor a copy of the arrow's line width, style and color. UpdateArrow later
 * writes the edited line settings and the size back onto whichever arrow it is passed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using ZedGraph.Dialog;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// 箭头(线条+箭头)编辑器
    /// </summary>
    public partial class ArrowControl : UserControl
    {
        public ArrowControl()
         {
            InitializeComponent();
            _Arrow = new ArrowObj();
         }
        ArrowObj _Arrow;
        /// <summary>
        /// 箭头对象
        /// </summary>
        public ArrowObj Arrow
        {
           
            get {
               return _Arrow;
            }
            set {
               _Arrow = value;
                if (value != null)
                {
                    numericUpDown1.Value = Convert.ToDecimal(value.Size);
                    // A new Line is handed to the border editor, so edits made there leave the
                    // arrow's own line untouched until UpdateArrow copies them back.
                    Line ln=new Line();
                    ln.Width = _Arrow.Line.Width;
                    ln.Style = _Arrow.Line.Style;
                    ln.Color = _Arrow.Line.Color;
                    borderPropertyControl1.Line = ln;
                }
            }
        }

        /// <summary>
        /// 应用颜色改动到当前线
        /// </summary>
        /// <param name="arr">一个箭头</param>
        public void UpdateArrow(ArrowObj arr)
        {
            borderPropertyControl1.UpdateLine(arr.Line);
            arr.Size = Convert.ToSingle(numericUpDown1.Value);
            
        }
       
    }
}
