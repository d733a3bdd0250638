/*
 * Shows one chart in a fixed-size dialog that holds a docked ZedGraph control, drawn once when the
 * form loads. The caller fills xNumber, yNumber and the three title strings, sets the shared
 * static flag, and then shows the form. Fxl_Graph_Load reads flag to choose between a line curve
 * (CreateGraph) and a four-slice pie (CreateChart). Both drawing methods read the same stored
 * lists and end with AxisChange, so the scales are computed from the new data.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZedGraph
{
	/// <summary>
	/// Summary description for Fxl_Graph.
	/// </summary>
	public class Fxl_Graph : System.Windows.Forms.Form
	{
		private ZedGraphControl zedGraphControl1;
		private System.Collections.ArrayList xnumber;
		private System.Collections.ArrayList ynumber;
		private string title;
		private string xtitle;
		private string ytitle;
		/// <summary>
		/// Static, so one value is shared by every instance of this form; it must be set before the
		/// form loads, because it is read only in the Load handler.
		/// </summary>
		public static bool flag=false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Fxl_Graph()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// Supplies the x-axis labels for the line chart; for the pie chart it supplies the slice
        /// values.
        /// </summary>
        public System.Collections.ArrayList xNumber
        {
            get
            {
                return xnumber;
            }
            set
            {
                xnumber = value;
            }
        }

        /// <summary>
        /// Supplies the y values for the line chart; for the pie chart it supplies the slice
        /// labels.
        /// </summary>
        public System.Collections.ArrayList yNumber
        {
            get
            {
                return ynumber;
            }
            set
            {
                ynumber = value;
            }
        }
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        public string xTitle
        {
            get
            {
                return xtitle;
            }
            set
            {
                xtitle = value;
            }
        }
        public string yTitle
        {
            get
            {
                return ytitle;
            }
            set
            {
                ytitle = value;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphControl1.IsShowPointValues = true;
			this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.ScrollGrace = 0;
			this.zedGraphControl1.ScrollMaxX = 0;
			this.zedGraphControl1.ScrollMaxY = 0;
			this.zedGraphControl1.ScrollMaxY2 = 0;
			this.zedGraphControl1.ScrollMinX = 0;
			this.zedGraphControl1.ScrollMinY = 0;
			this.zedGraphControl1.ScrollMinY2 = 0;
			this.zedGraphControl1.Size = new System.Drawing.Size(640, 398);
			this.zedGraphControl1.TabIndex = 0;
			// 
			// Fxl_Graph
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(640, 398);
			this.Controls.Add(this.zedGraphControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Fxl_Graph";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "对比曲线";
			this.Load += new System.EventHandler(this.Fxl_Graph_Load);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Draws the chart once, when the form loads: true gives the pie chart, false gives the
        /// line curve.
        /// </summary>
        private void Fxl_Graph_Load(object sender, System.EventArgs e)
        {
            if (flag == true)
            {
                CreateChart(zedGraphControl1);
            }
            else
            {
                zedGraphControl1.IsShowPointValues = true;
                CreateGraph(zedGraphControl1);
            }
        }

        /// <summary>
        /// Draws one green circle-marked curve. Each point takes its value from yNumber and its
        /// label from xNumber, matched by position.
        /// </summary>
        private void CreateGraph(ZedGraphControl zg1)
        {
            GraphPane myPane = zg1.GraphPane;													     // 生成Graph对象
            myPane.Title.Text = title;
            myPane.XAxis.Title.Text = xtitle;
            myPane.YAxis.Title.Text = ytitle;
            // The loop runs xnumber.Count times and writes js[i], so ynumber must hold at least as
            // many entries as xnumber.
            string[] num = new string[xnumber.Count];
            double[] js = new double[ynumber.Count];
            for (int i = 0; i < xnumber.Count; i++)
            {
                // Keeps only the last three characters of a long label: "123456" has length 6, so
                // m=3 and Substring(3,3) gives "456". A label such as "12" is used as it is.
                if (xnumber[i].ToString().Length > 3)
                {
                    int m = xnumber[i].ToString().Length - 3;
                    num[i] = xnumber[i].ToString().Substring(m, 3);
                }
                else
                    num[i] = xnumber[i].ToString();
                // Each y entry must convert to double; an entry that cannot be converted throws
                // here, out of the Load handler.
                js[i] = Convert.ToDouble(ynumber[i]);
            }
            // The x values are null, so the points are placed by position and line up with the
            // text labels set below.
            LineItem curve1 = myPane.AddCurve("检测值", null, js, Color.Green, ZedGraph.SymbolType.Circle);
            curve1.Symbol.Size = 3;
            curve1.Line.Width = 1.5f;
            curve1.Symbol.Fill = new Fill(Color.White);
            myPane.XAxis.MajorTic.IsBetweenLabels = false;
            myPane.XAxis.Scale.TextLabels = num;
            // A Text axis shows the strings in num as its tick labels, one label per point.
            myPane.XAxis.Type = AxisType.Text;
            myPane.Fill = new Fill(System.Drawing.Color.FromArgb(0xd5, 0xec, 0xee));
            // Turns off horizontal and vertical zoom, so the view always shows the whole curve.
            zg1.IsEnableHZoom = false;
            zg1.IsZoomOnMouseCenter = false;
            zg1.IsEnableVZoom = false;
            zg1.IsShowPointValues = true;
            zg1.AxisChange();
        }
        /// <summary>
        /// Draws a pie with exactly four slices, styled with a gradient pane and a floating legend.
        /// </summary>
        public void CreateChart(ZedGraphControl zgc)
        {
            GraphPane myPane = zgc.GraphPane;

            // Set the pane title
            myPane.Title.Text = title;
            myPane.Title.FontSpec.IsItalic = true;
            myPane.Title.FontSpec.Size = 24;
            myPane.Title.FontSpec.Family = "Times New Roman";

            // Fill the pane background with a gradient
            myPane.Fill = new Fill(Color.White, Color.Goldenrod, 45.0f);
            // No fill for the chart background
            myPane.Chart.Fill.Type = FillType.None;

            // Set the legend to an arbitrary location
            myPane.Legend.Position = LegendPos.Float;
            // The legend is placed in pane fractions: 0.95 across and 0.15 down, with its
            // top-right corner at that point.
            myPane.Legend.Location = new Location(0.95f, 0.15f,
                        CoordType.PaneFraction, AlignH.Right, AlignV.Top);
            myPane.Legend.FontSpec.Size = 10;
            myPane.Legend.IsHStack = false;

            // Add colored slices with no exploding edge, a 45 degree ramp, and a
            // custom label
            int i = 0;
            // Each slice takes its size from xNumber[i] and its legend label from yNumber[i], so
            // both lists need at least four entries. Any entries after the fourth are ignored.
            PieItem pii0 = myPane.AddPieSlice(Convert.ToDouble(xNumber[i]), Color.Navy, Color.White,
                          45f, 0, yNumber[i].ToString());
            i++;
            PieItem pii1 = myPane.AddPieSlice(Convert.ToDouble(xNumber[i]), Color.Purple, Color.White,
                          45f, 0, yNumber[i].ToString());
            i++;
            PieItem pii2 = myPane.AddPieSlice(Convert.ToDouble(xNumber[i]), Color.LimeGreen, Color.White,
                          45f, 0, yNumber[i].ToString());
            i++;
            PieItem pii3 = myPane.AddPieSlice(Convert.ToDouble(xNumber[i]), Color.SandyBrown, Color.White,
                          45f, 0, yNumber[i].ToString());
            // Calculate the Axis Scale Ranges
            zgc.AxisChange();
        }
	}
}
