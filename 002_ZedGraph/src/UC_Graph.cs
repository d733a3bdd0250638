/*
 * A user control that wraps a ZedGraph chart and plots one series of readings against date/time
 * strings, with four flat horizontal lines for the warning limits. Callers set the data arrays,
 * titles and limit values through the properties, then call Show. Show clears the pane, parses
 * each time string into an XDate, adds the data curve and the four limit curves, switches the X
 * axis to dates, turns off zoom and recalculates the axes. The private setColor method adds
 * red-filled marker curves for readings outside maxValue and minValue, but Show does not call it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;

namespace ZedGraph
{
	/// <summary>
	/// 为演示功能练习而创建的用户控件类型。
	/// </summary>
	/// 
	public class UC_Graph : System.Windows.Forms.UserControl
	{
		///定义X轴的坐标（数据库中取出的currentTime）
		public string[] realtime;
		///定义Y轴的坐标（数据库中取出的dataTime）
		public double[] realValue;
		///定义图谱的标题
		protected string title;
		///定义X轴的标题
		protected string xTitle;
		///定义Y轴的标题
		protected string yTitle;
		///定义预警值中的最大临界值
		protected double maxCriticalValue;
		///定义预警值中的最小临界值
		protected double minCriticalValue;
		///定义警告值中的最大值
		protected double maxValue;		
		///定义警告值中的最小值
		protected double minValue;	
		///存取所有的线的ArrayList数组
		protected ArrayList myCurves;		

		/// <summary>
		/// Docked to fill the control; every curve, title and axis setting goes through its
		/// GraphPane.
		/// </summary>
		private ZedGraphControl zedGraphControl;
		private System.ComponentModel.Container components = null;

		public UC_Graph()
		{
			//该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call, so the container is released
			// only then; base.Dispose always runs and disposes child controls such as
			// zedGraphControl.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region ZedGraph

		/// <summary> 
		/// 设计器支持所需的方法
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.zedGraphControl = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			// 
			// zedGraphControl
			// 
			this.zedGraphControl.BackColor = System.Drawing.Color.Black;
			this.zedGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphControl.IsShowPointValues = true;
			this.zedGraphControl.IsZoomOnMouseCenter = true;
			this.zedGraphControl.Location = new System.Drawing.Point(0, 0);
			this.zedGraphControl.Name = "zedGraphControl";
			this.zedGraphControl.ScrollGrace = 0;
			this.zedGraphControl.ScrollMaxX = 0;
			this.zedGraphControl.ScrollMaxY = 0;
			this.zedGraphControl.ScrollMaxY2 = 0;
			this.zedGraphControl.ScrollMinX = 0;
			this.zedGraphControl.ScrollMinY = 0;
			this.zedGraphControl.ScrollMinY2 = 0;
			this.zedGraphControl.Size = new System.Drawing.Size(648, 432);
			this.zedGraphControl.TabIndex = 0;
			this.zedGraphControl.ZoomButtons = System.Windows.Forms.MouseButtons.None;	
			// 
			// UC_Graph
			//
			this.Controls.Add(this.zedGraphControl);
			this.Name = "UC_Graph";
			this.Size = new System.Drawing.Size(648, 432);
			this.ResumeLayout(false);
		}
		#endregion

		#region get&set方法
		/// <summary>
		/// Write-only; neither Show nor setColor reads myCurves.
		/// </summary>
		public ArrayList MyCurves
		{
			set{myCurves=value;}
		}

		/// 
		/// 设置或获取realtime的值，时间数组
		/// 
		public string[] Realtime
		{
			// Must be set before Show; every entry must be readable by DateTime.Parse, or Show
			// throws a FormatException after it has already cleared the old curves.
			get{return realtime;}
			set{realtime=value;}
		}		

		/// 
		/// 设置或获取realValue的值，float数组
		/// 
		public double[] RealValue
		{
			// Index i pairs with Realtime[i] to form one plotted point.
			get{return realValue;}
			set{realValue=value;}
		}		
		
		/// 
		/// 设置minValue
		/// 
		public double MinValue
		{
			// Sets the Y position of the lower red line and the threshold below which setColor
			// marks a reading.
			set{minValue=value;}
		}		
		
		/// 
		/// 设置maxCriticalValue
		/// 
		public double MaxCriticalValue
		{
			// Sets the Y position of the upper blue line.
			set{maxCriticalValue=value;}
		}		
		
		/// 
		/// 设置minCriticalValue
		/// 
		public double MinCriticalValue
		{
			set{minCriticalValue=value;}
		}		

		/// 
		/// 设置maxValue
		/// 
		public double MaxValue
		{
			set{maxValue=value;}
		}			
		
		/// 
		/// 设置title的值
		/// 
		public string Title
		{
			set{title=value;}
		}

		/// 
		/// 设置xTitle的值
		/// 
		public string XTitle
		{
			set{xTitle=value;}
		}
		
		/// 
		/// 设置yTitle的值
		/// 
		public string YTitle
		{
			set{yTitle=value;}
		}

		#endregion

		#region 绘图方法
		/// 
		/// 绘图方法
		/// 
		public void Show()
		{
			//graphPane用于更改图表本身的属性（字体的颜色等）
			GraphPane graphPane = zedGraphControl.GraphPane;
			// A repeated Show draws the new readings in place of the old curves.
			graphPane.CurveList.Clear();

			//设置图谱的Title和X,Y轴的Title
			graphPane.Title.Text=this.title;
			// These titles are copied on every Show, so a property set afterwards shows up only
			// after the next Show.
			graphPane.XAxis.Title.Text=this.xTitle;
			graphPane.YAxis.Title.Text=this.yTitle;

			///绘制实时数据
			double[] realCurrentTime=new double[realtime.Length];

			///转换人们通常见到的时间类型格式
			for(int i=0;i<realtime.Length;i++)
			{
				// Parsing follows the current culture's date format; XDate then turns the date
				// into a day count, e.g. 2000-01-01 00:00 becomes 36526.0.
				DateTime RealDate=new DateTime();
				RealDate=System.DateTime.Parse(realtime[i].ToString());
				//Xdate则是用于日期型中的坐标埴入所需的类型				
				realCurrentTime[i]=new XDate(RealDate);
			}
			//添加曲线
			LineItem curve=graphPane.AddCurve("test",realCurrentTime,RealValue,Color.Green,SymbolType.Circle);
			//设置符号的大小
			curve.Symbol.Size = 3.0f; 
			//设置线的宽度
			curve.Line.Width =1.5f;
			curve.Symbol.Fill = new Fill(Color.White);


			///绘制UpLimitedValue画其最大值
			PointPairList upLimitedValue=new PointPairList();

			///转换人们通常见到的时间类型格式
			for(int i=0;i<realtime.Length;i++)
			{
				DateTime realDate=new DateTime();
				realDate=System.DateTime.Parse(realtime[i]);
				//Xdate则是用于日期型中的坐标埴入所需的类型　
				double xDate=new XDate(realDate);
				// Every point gets the same Y, so the curve is a horizontal line across the time
				// range, e.g. maxValue 80 with three times gives (t0,80), (t1,80), (t2,80).
				double yValue=maxValue;
				upLimitedValue.Add(xDate,yValue);
			}
			//添加曲线 
			LineItem upLimited=graphPane.AddCurve("最大值",upLimitedValue,System.Drawing.Color.Red,SymbolType.None);
			upLimited.Symbol.Fill = new Fill(Color.White);
					

			///绘制DownLimitedValue的最小值
			PointPairList downLimitedValue=new PointPairList();

			///转换人们通常见到的时间类型格式
			for(int i=0;i<realtime.Length;i++)
			{
				DateTime realDate=new DateTime();
				realDate=System.DateTime.Parse(realtime[i]);
				//Xdate则是用于日期型中的坐标埴入所需的类型　
				double xDate=new XDate(realDate);
				double yValue=minValue;
				downLimitedValue.Add(xDate,yValue);
			}
			//添加曲线 
			LineItem downLimited=graphPane.AddCurve("最小值",downLimitedValue,System.Drawing.Color.Red,SymbolType.None);
			downLimited.Symbol.Fill = new Fill(Color.White);

			
			//绘制WarningValue中的MaxCriticalValue
			PointPairList maxCriticalValue=new PointPairList();

			///转换人们通常见到的时间类型格式
			for(int i=0;i<realtime.Length;i++)
			{
				DateTime realDate=new DateTime();
				realDate=System.DateTime.Parse(realtime[i]);
				//Xdate则是用于日期型中的坐标埴入所需的类型　
				double xDate=new XDate(realDate);
				// this. is required because the local PointPairList has the same name as the
				// field.
				double yValue=this.maxCriticalValue;
				maxCriticalValue.Add(xDate,yValue);
			}
			//添加曲线 
			LineItem upWarning=graphPane.AddCurve("最大临界值",maxCriticalValue,System.Drawing.Color.Blue,SymbolType.None);
			upWarning.Symbol.Fill = new Fill(Color.White);
			

			///绘制MinCriticalValue
			PointPairList minCriticalValue=new PointPairList();

			///转换人们通常见到的时间类型格式
			for(int i=0;i<realtime.Length;i++)
			{
				DateTime realDate=new DateTime();
				realDate=System.DateTime.Parse(realtime[i]);
				//Xdate则是用于日期型中的坐标埴入所需的类型　
				double xDate=new XDate(realDate);
				// Same shadowing as above: the field supplies the constant Y, and the local list
				// collects the points.
				double yValue=this.minCriticalValue;
				minCriticalValue.Add(xDate,yValue);
			}
			//添加曲线 
			LineItem downWarning=graphPane.AddCurve("最小临界值",minCriticalValue,System.Drawing.Color.Blue,SymbolType.None);
			downWarning.Symbol.Fill = new Fill(Color.White);


			///设置X轴的显示方式,以时间为默认横坐标格式
			graphPane.XAxis.Type=AxisType.Date;

			///改变总体背景颜色
			graphPane.Fill=new Fill(Color.FromArgb(213,236,238));			

			///禁止缩放
			zedGraphControl.IsEnableHZoom = false;
			// With both zoom directions disabled, mouse-centred zooming is turned off as well.
			zedGraphControl.IsZoomOnMouseCenter = false;
			zedGraphControl.IsEnableVZoom = false;
			// Recomputes the axis ranges from all five curves; without this call the scales would
			// keep their earlier ranges and new points could fall outside the visible area.
			zedGraphControl.AxisChange();			
		}					
		#endregion
	

		#region 无用方法	
		/// 
		/// 标出超出最大值和最小值的点
		/// 
		private void setColor(string[] realtime,double[] realValue,GraphPane graphPane)
		{
			// Shared by both passes below.
			double xValue;
		
			// Each pass sits in its own empty catch, so a parse failure drops only that pass's
			// marker curve, and the second pass still runs.
			try
			{
				ArrayList xList=new ArrayList();
				ArrayList yList=new ArrayList();
		
				for(int i=0;i<this.realValue.Length;i++)
				{
					// Only readings strictly above maxValue are collected, e.g. with maxValue 80 a
					// reading of 85 is marked but 80 is not.
					if(realValue[i]>maxValue)
					{
						yList.Add(realValue[i]);
						DateTime RealDate=new DateTime();
						RealDate=System.DateTime.Parse(realtime[i]);			
						xValue=new XDate(RealDate);
						xList.Add(xValue);
					}
				}
				// The ArrayLists hold boxed doubles, so they are copied into plain arrays for
				// AddCurve.
				double[] yData=new double[yList.Count];
				double[] xData=new double[xList.Count];
		
				for(int i=0;i<yList.Count;i++)
				{
					yData[i]=double.Parse(yList[i].ToString());
				}
				for(int i=0;i<xList.Count;i++)
				{
					xData[i]=double.Parse(xList[i].ToString());
				}
				// A curve is added even when no reading qualifies; it then has zero points.
				LineItem upError=graphPane.AddCurve("上警告",xData,yData,System.Drawing.Color.Black,SymbolType.Circle);
				upError.Symbol.Fill = new Fill(Color.Red);
				zedGraphControl.AxisChange();
			}
			catch{}		
		
			try
			{
				ArrayList xList=new ArrayList();
				ArrayList yList=new ArrayList();
		
				for(int i=0;i<this.realValue.Length;i++)
				{
					// Only readings strictly below minValue are collected, e.g. with minValue 20 a
					// reading of 19.5 is marked but 20 is not.
					if(realValue[i]<minValue)
					{
						yList.Add(realValue[i]);				
						DateTime realDate=new DateTime();
						realDate=System.DateTime.Parse(realtime[i]);			
						xValue=new XDate(realDate);
						xList.Add(xValue);
					}
				}
				double[] yData=new double[yList.Count];
				double[] xData=new double[xList.Count];
		
				for(int i=0;i<yList.Count;i++)
				{
					yData[i]=double.Parse(yList[i].ToString());
				}
				for(int i=0;i<xList.Count;i++)
				{
					xData[i]=double.Parse(xList[i].ToString());
				}
				LineItem unError=graphPane.AddCurve("下警告",xData,yData,System.Drawing.Color.Black,SymbolType.Circle);
				unError.Symbol.Fill = new Fill(Color.Red);
				// Each pass recalculates the axes so that its marker points lie inside the scale.
				zedGraphControl.AxisChange();
			}
			catch{}
		}
		#endregion		
	}
}
