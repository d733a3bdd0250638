/*
 * An owner-drawn list box that shows the curves of a graph pane, each row as a legend key followed
 * by the curve's label text. SetCurves stores the pane and refills the list. The pane is then read
 * whenever a line-curve row is painted, so SetCurves must run before such rows are drawn.
 * OnMeasureItem sets each row's height from its measured text, OnDrawItem paints the row, and
 * SelectedCurve returns the selected row as a curve.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZedGraph.Dialog
{
    [ToolboxBitmap(typeof(ListBox))]
    public class CurveItemListBox : ListBox
    {
        private System.ComponentModel.IContainer components = null;

        public CurveItemListBox()
        {
            this.InitializeComponent();
            // OwnerDrawVariable makes the control ask OnMeasureItem for each row's size and leave
            // all painting to OnDrawItem.
            DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle( ControlStyles.DoubleBuffer, true );
        }

        #region

        private CurveList _curveList;
        private GraphPane _pane;
        public CurveItem SelectedCurve
        {
            get
            {
                // A plain cast, so this yields null when no row is selected and throws if a
                // non-curve object was added to Items.
                return (CurveItem)this.SelectedItem;
            }
        }

        /// <summary>
        /// Replaces the whole list: existing rows are cleared first, and a null list leaves it
        /// empty while the pane is still stored for drawing.
        /// </summary>
        public void SetCurves(GraphPane pane, CurveList curves)
        {
            _pane = pane;
            Items.Clear();
            if (curves != null)
            {
                foreach (CurveItem curve in curves)
                {
                    Items.Add(curve);
                }
            }
        }
        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Indexes outside the item range, such as -1 for an empty list, fall through to the
            // base drawing.
            if (e.Index > -1 && e.Index < this.Items.Count)
            {
                e.DrawBackground();
                System.Drawing.Graphics graphics1 = e.Graphics;
                System.Drawing.Rectangle rectangle1 = e.Bounds;
                Rectangle rt2 = rectangle1;
                // The key strip is Left + 25 wide (25 pixels when the row starts at x 0), and the
                // label rectangle is moved to begin at its right edge.
                rt2.Width = rt2.Left + 25;
                Rectangle recClient = rectangle1;
                rectangle1.X = rt2.Right;

                CurveItem item = (CurveItem)this.Items[e.Index];
                if (item != null)
                {
                    if (item is LineItem)
                    {
                        // Only LineItem rows get a key and label; rows of any other curve type
                        // show just the background and focus rectangle. _pane must be non-null
                        // here.
                        item.DrawLegendKey(graphics1, _pane, (System.Drawing.RectangleF)rt2, _pane.CalcScaleFactor());
                        System.Drawing.StringFormat oFormat = new System.Drawing.StringFormat();
                        oFormat.Alignment = System.Drawing.StringAlignment.Near;
                        oFormat.LineAlignment = System.Drawing.StringAlignment.Center;

                        //画Item标题
                        if ((e.State & System.Windows.Forms.DrawItemState.Focus) == 0)
                        {
                            // Without focus, the label area is painted in window colours; the
                            // focused row uses the highlight colours instead.
                            e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), rectangle1);
                            e.Graphics.DrawString(item.Label.Text, this.Font, new SolidBrush(SystemColors.WindowText), rectangle1, oFormat);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), rectangle1);
                            e.Graphics.DrawString(item.Label.Text, this.Font, new SolidBrush(SystemColors.HighlightText), rectangle1, oFormat);
                        }
                    }
                    
                }
        

                e.DrawFocusRectangle();
            }
            else
            {
                base.OnDrawItem(e);
            }

            return;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1 && e.Index < this.Items.Count)
            {
                string text1 = Items[e.Index].ToString();
                SizeF size1 = e.Graphics.MeasureString(text1, Font);
                // Adds 5 pixels of padding and truncates, so a measured height of 12.4 gives a row
                // 17 pixels tall.
                size1.Height = size1.Height + 5f;
                e.ItemHeight = (int)size1.Height;
                e.ItemWidth = (int)size1.Width;
            }
            else
            {
                base.OnMeasureItem(e);
            }

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

       
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }

}
