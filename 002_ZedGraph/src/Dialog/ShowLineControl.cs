/*
 * Previews a pen by drawing one horizontal line through the control's middle, using the colour,
 * width and dash lengths held in its properties. GetPen builds that pen, so the preview and any
 * other caller use the same settings. The property setters only store values and do not repaint
 * the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// 设置显示线，主要用于显示虚线、实线
    /// </summary>
    public class ShowLineControl : UserControl
    {
        private Color _color;
        private float _dashOn;
        private float _penWidth;
        private float _dashOff;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShowLineControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ShowLineControl
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ShowLineControl";
            Size = new Size(233, 45);
            ResumeLayout(false);
        }

        /// <summary>
        /// 绘制实现
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The line is drawn at half the client height. For example, a 233x45 control draws
            // from x 0 to 233 at y 22.5. A new pen is built on every paint.
            e.Graphics.DrawLine(GetPen(), ClientRectangle.X, ClientRectangle.Y + ClientRectangle.Height / 2f,
                ClientRectangle.X + ClientRectangle.Width, ClientRectangle.Y + ClientRectangle.Height / 2f);
        }

        /// <summary>
        /// 获取一个线条，用于实际显示内容传递
        /// </summary>
        /// <returns></returns>
        internal Pen GetPen()
        {
            // An unset colour (Color.Empty) falls back to black. The width is used as stored.
            Pen pen = new Pen(_color == Color.Empty ? Color.Black : _color, _penWidth);
            // Dashes are used only when both lengths are above 1e-10, otherwise the line stays
            // solid. For example, DashOn 4 and DashOff 2 give 4 on and 2 off, in multiples of the
            // pen width.
            if (_dashOff > 1e-10 && _dashOn > 1e-10)
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pen.DashPattern = new float[] { _dashOn, _dashOff };
            }
            return pen;
        }

        /// <summary>
        ///外部获取线条颜色
        /// </summary>
        public Color LineColor
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// 启动时长
        /// </summary>
        public float DashOn
        {
            get { return _dashOn; }
            set { _dashOn = value; }
        }
        /// <summary>
        /// 线条宽度
        /// </summary>
        public float PenWidth
        {
            get { return _penWidth; }
            set { _penWidth = value; }
        }
        /// <summary>
        /// 启动后时长
        /// </summary>
        public float DashOff
        {
            get { return _dashOff; }
            set { _dashOff = value; }
        }
    }
}
