/*
 * A combo box for picking a line width from 1 to 19, drawn by the control itself. Each entry shows
 * a black sample line of that width followed by its number. LineWidth reads and writes the
 * selection through the same boxed float items that the drawing code casts back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace ZedGraph.Dialog
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class LineWidthCombo : ComboBox
    {
        private System.ComponentModel.IContainer components = null;

        public LineWidthCombo() : base()
        {
            // 该调用是 Windows.Forms 设计器所必需的。 
            InitializeComponent();

            // With variable owner drawing, OnMeasureItem sets each entry's size and OnDrawItem
            // paints it.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.Items.Clear();
            // This adds 19 entries, widths 1 through 19. They are added as floats so the float
            // casts in LineWidth and OnDrawItem succeed.
            for (float width = 1; width < 20; width ++)
            {
                this.Items.Add(width);
            }
            this.SelectedIndex = 0;
        }

        public float LineWidth
        {
            get 
            {
                if (this.SelectedItem != null)
                {
                    return (float)this.SelectedItem;
                }
                // Falls back to width 1 when nothing is selected.
                return 1;
            }
            set { this.SelectedItem = value; }
        }

        // 清空所有已使用的资源。 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
		
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();

			if (e.Index != -1)
			{
				Graphics g = e.Graphics;
				Rectangle rc =e.Bounds;

				//绘制颜色矩形
				Rectangle rcColor =rc;
				rcColor.Width =rcColor.Left+25;//颜色矩形的高度是与原有ListItem高度相同

				//绘制文本矩形
				Rectangle rcText=rc;
				rc.X =rcColor.Right;//文本矩形区域的左边界为颜色矩形的右边界
				float lineWidth = (float)this.Items[e.Index];
                System.Drawing.Pen pen = new Pen(System.Drawing.Color.Black, lineWidth);
				// The sample line is inset 3 pixels from each side of rcColor and drawn 1 pixel
				// above its vertical middle, with a pen as thick as the entry's width.
				g.DrawLine(pen, rcColor.Left + 3, rcColor.Top+rcColor.Height /2 -1  ,
				    rcColor.Right -3 , rcColor.Top+rcColor.Height /2 -1);
                StringFormat strFormat = new System.Drawing.StringFormat();
                strFormat.Alignment = StringAlignment.Near;
				
				// Entries without focus get the window colors behind their number, and the focused
				// entry gets the highlight colors.
				if((e.State &DrawItemState.Focus) ==0)
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), rc);
					e.Graphics.DrawString(lineWidth.ToString(), Font, 
						new SolidBrush(SystemColors.WindowText), rc,strFormat);
				}
				else
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), rc);
					e.Graphics.DrawString(lineWidth.ToString(), Font, 
						new SolidBrush (SystemColors.HighlightText), rc,strFormat);
				}
			}

			e.DrawFocusRectangle();
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			SizeF textSize = e.Graphics.MeasureString(Items[e.Index].ToString(), Font);

			//为文本的每一边添加5个像素的高度
			textSize.Height +=5;
			// Height is the measured text height plus 5, truncated, so text measuring 13.6 pixels
			// high gives an item height of 18.
			e.ItemHeight =(int)textSize.Height;
            e.ItemWidth = (int)textSize.Width;
		}
    }
}
