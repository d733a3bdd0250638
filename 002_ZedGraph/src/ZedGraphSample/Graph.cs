/*
 * Builds a ZedGraph chart from a plain settings object. Demo fills the shared static dataItem with
 * sample content and returns it: two series, their per-series style lists, axis settings and two
 * background boxes. CreateGraph then reads an item into a ZedGraphControl's pane. First it pads
 * any per-series style list that has fewer entries than there are series, then adds one bar or
 * curve per series. After that it applies axis angles, colours, fills, grids, steps and ranges,
 * adds the boxes, and finally calls AxisChange. The data flows one way, from the dataItem fields
 * into pane properties, and CreateGraph also writes default values back into the item it is given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;
namespace ZedGraphSample
{
    class Person 
    {
    }
    class Student : Person 
    {
        public int id;
    }

    class Graph 
    {
        /// <summary>
        /// Demo reuses this single instance and only appends to its lists, so each call adds
        /// another two series and two boxes to the same object.
        /// </summary>
        static dataItem item = new dataItem();
        /// <summary>
        /// Returns the shared item whether or not filling it succeeds; the per-series lists are
        /// filled in matching order so that index 0 describes list1 and index 1 describes list2.
        /// </summary>
        public static dataItem Demo()
        {
            try 
            {
                double x, y, z;
                PointPairList list1 = new PointPairList();
                PointPairList list2 = new PointPairList();
                // Fill two data lists with sample data
                for (int i = 0; i < 36; i++)
                {
                    // x runs from 5 (i = 0) to 40 (i = 35), so points with i above 25 lie past the
                    // X maximum of 30 set further down.
                    x = (double)i + 5;
                    // The sine term keeps y between 0.5 and 2.5; for example, i = 0 gives y = 1.5.
                    y = 1.5 + Math.Sin((double)i * 0.2);
                    // z is three times y, so the second series spans 1.5 to 7.5 and keeps the same
                    // shape as the first.
                    z = 3 * (1.5 + Math.Sin((double)i * 0.2));

                    // The same x is used for both lists, so the two series share their X
                    // positions.
                    list1.Add(x, y);
                    list2.Add(x, z);
                }
              
                //棒線オブジェクトのデータパターン
                item.lineItem.list.Add(list1);
                // Series are appended as PointPairList objects, and their count is what
                // CreateGraph uses as the number of series.
                item.lineItem.list.Add(list2);
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                item.lineItem.eachDataBarItem.Add(true);
                // true makes series 0 a bar and false makes series 1 a line, because CreateGraph
                // branches on this flag per index.
                item.lineItem.eachDataBarItem.Add(false);
                //棒線オブジェクトのデータ名  名前  凡例
                item.lineItem.eachDataTitle.Add("日本語");  
                item.lineItem.eachDataTitle.Add("lineTitle2"); 
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                item.lineItem.eachDataColor.Add(Color.Red);
                item.lineItem.eachDataColor.Add(Color.Brown);
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                //棒線オブジェクトの塗りつぶす色。絶対に棒線オブジェクトかとうかで
                //アクセスする要素が違うのでどういうアクセスにも対応できるようにリストの
                //要素を入れとくのがベスト。
                item.lineItem.eachDataLineFillColor.Add(Color.Yellow);
                // Only the line branch in CreateGraph reads fill colour, symbol, width and symbol
                // size, so the entries at index 0 (the bar series) are stored but never drawn.
                item.lineItem.eachDataLineFillColor.Add(Color.Black);
                //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                //棒線オブジェクトの棒線の太さ
                item.lineItem.eachDataLineWidth.Add(2);
                item.lineItem.eachDataLineWidth.Add(2);
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                //棒線オブジェクトが折線である場合の点のオブジェクトの形
                item.lineItem.eachDataLineSymbol.Add(SymbolType.Circle);
                item.lineItem.eachDataLineSymbol.Add(SymbolType.Circle);
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                //棒線オブジェクトが折線である場合の点のオブジェクトの色
                item.lineItem.eachDataLineSymbolColor.Add(Color.Red);
                item.lineItem.eachDataLineSymbolColor.Add(Color.DarkViolet);
                //棒線オブジェクトのデータの個数と等しい要素をもつリストを作る
                //棒線オブジェクトが折線である場合の点のオブジェクトの大きさ
                item.lineItem.eachDataLineSymbolSize.Add(5);
                item.lineItem.eachDataLineSymbolSize.Add(5);
                //グラフオブジェクトのタイトル名
                item.graphTitle = "グラフのタイトル";
                //常に指定 //凡例 //Notesのオブジェクトの文字サイズ
                item.notesFontSize = 10;

                //XAxis.Type=AxisType.Date; グラフの定義
                item.grapfDataType = AxisType.Date;
                ////グラフのX軸のScaleプロパティーのFormatプロパティーに日時を指定しているか？
                item.aXisScaleFormat = "yyy/M/d";

                //XAxis.Scale.FontSpec.FontColor = Color.Blue 、YAxis.Scale.FontSpec.FontColor、
                //Y2Axis.Scale.FontSpec.FontColor、XAxis.Title.FontSpec.FontColor、
                //Y2Axis.Title.FontSpec.FontColor、YAxis.Title.FontSpec.FontColorプロパティーの色
                item.axisScaleFonColor = Color.Red;
                //XAsisにて値の傾きが0であることはXAxis.Scale.FontSpec.Angleプロパティーで表される
                item.xFontSpecAngle = 0;
                //YAsisにて値の傾きが-90であることはYAxis.Scale.FontSpec.Angleプロパティーで表される であることはXAxis.Title.FontSpec.Angleプロパティーで表される
                item.yFontSpecAngle = 90;
                //YAsisやXAsisのタイトル名の傾きが180であることはYAxis.Title.FontSpec.Angle、XAxis.Title.FontSpec.Angle
                //プロパティーで表される
                item.yTitleFontSpecAngle = 180;
                // CreateGraph adds 90 to the Y scale angle and 180 to the Y title angle, so the 90
                // and 180 set here end up as 180 and 360 on the pane.
                item.xTitleFontSpecAngle = 0;
                
                //XAsisやYAxisのタイトル名前
                item.xTitle = "XXXX";
                item.yTitle = "123";
                
                //Y2Aixsのオブジェクトの可視化
                item.y2AxisVisible = true;

                //グラフのX軸のオブジェクトのグリッドの可視化
                item.xAxisGridVisible = true;
                //グラフのY軸のオブジェクトのグリッドの可視化
                item.yAxisGridVisible = true;
                //XAxisにてグラフの最大値の指定
                item.xAxisMax = 30;
                //XAxisにてグラフの最小値の指定
                item.xAxisMin = 0;
                //YAxisにてグラフの最大値の指定
                item.yAxisMax = 30;
                //YAxisにてグラフの最小値の指定
                item.yAxisMin = 0;

                //グラフのX軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない
                item.xDataStep = 10;
                //グラフのY軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない
                item.yDataStep = 5;
                item.yDataMinorStep = 10;
                // The minor steps are applied only when greater than zero, and both are set to 10
                // here.
                item.xDataMinorStep = 10;
                
                //グラフのY軸のオブジェクトの自動調整　falseなら目盛りが明示的にでる
                item.yAxisMagAuto = false;
                //グラフのX軸のオブジェクトの自動調整　falseなら目盛りが明示的にでる
                item.xAxisMagAuto = false;

                //ブロックオブジェクトの最大垂直位置指定
                item.blockItem.top.Add((int)item.yAxisMax);  
                //ブロックオブジェクトの座標
                item.blockItem.left.Add(0);  
                //ブロックオブジェクトの長さ
                item.blockItem.width.Add((int)item.yAxisMax); 
                 //ブロックオブジェクトの高さ
                item.blockItem.height.Add(5);
                //ブロックオブジェクトの色
                item.blockItem.blockColor.Add(Color.FromArgb(225, 245, 225));

                //ブロックオブジェクトの最大垂直位置指定
                item.blockItem.top.Add((int)item.yAxisMax-10);  
                // The second box starts 10 below the first: with yAxisMax 30, top is 20, while
                // left, width and height match the first box.
                item.blockItem.left.Add(0);
                item.blockItem.width.Add((int)item.yAxisMax);
                item.blockItem.height.Add(5);
                item.blockItem.blockColor.Add(Color.Aqua);

                // The same static instance is returned, so callers all see, and can change, one
                // shared object.
                return item;

            }//try
            catch (Exception er) 
            {
                // The exception is discarded and the item is returned with whatever had been added
                // before the failure.
                return item;
            }//catch
        }//Demo
        /// <summary>
        /// Holds one entry per series in parallel lists, where index i of every list describes
        /// list[i]; CreateGraph pads the style lists, but not list itself, up to list.Count.
        /// </summary>
        public class axisItem 
        {
            //点のデータの指定　棒でも線でも
                    //棒線オブジェクトのデータパターン
            public List<PointPairList> list = new List<PointPairList>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト
                    //棒線オブジェクトの棒の色
            public List<Color> eachDataColor = new List<Color>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト
                    //棒線オブジェクトのデータ名  名前  凡例
            public List<string> eachDataTitle = new List<string>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                    //棒線オブジェクトの塗りつぶす色。絶対に棒線オブジェクトかとうかで
                    //アクセスする要素が違うのでどういうアクセスにも対応できるようにリストの
                    //要素を入れとくのがベスト。
            public List<Color> eachDataLineFillColor = new List<Color>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                    //棒線オブジェクトの棒線の太さ
            public List<int> eachDataLineWidth = new List<int>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                    //棒線オブジェクトが折線である場合の点のオブジェクトの形
            public List<SymbolType> eachDataLineSymbol = new List<SymbolType>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                    //棒線オブジェクトが折線である場合の点のオブジェクトの色
            public List<Color> eachDataLineSymbolColor = new List<Color>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。
                    //棒線オブジェクトが折線である場合の点のオブジェクトの大きさ
            public List<int> eachDataLineSymbolSize = new List<int>();
                    //棒線オブジェクトのデータの個数と等しい要素をもつリスト。この要素がtrueなら棒。falseなら折線で表示
            public List<bool> eachDataBarItem = new List<bool>();
        }//axisItem
        /// <summary>
        /// Holds one background box per index across parallel lists; the length of top sets the box
        /// count in CreateGraph, so the other four lists must be at least as long.
        /// </summary>
        public class backBlockColor 
        {
            //ブロックオブジェクトの最大垂直位置指定
            public List<int> top = new List<int>();
            //ブロックオブジェクトの座標
            public List<int> left = new List<int>();
            //ブロックオブジェクトの高さ
            public List<int> height = new List<int>(); 
            //ブロックオブジェクトの長さ
            public List<int> width = new List<int>();
            //ブロックオブジェクトの色
            public List<Color> blockColor = new List<Color>();
        }

        /// <summary>
        /// Holds every chart setting as public fields; numeric fields left unset stay 0, which
        /// CreateGraph treats as "skip" for steps and font size but applies directly as the axis
        /// minimum and maximum.
        /// </summary>
        public class dataItem 
        {
            /// <summary>
            /// Both containers are created with the item, so their lists are never null unless a
            /// caller replaces them.
            /// </summary>
            public axisItem lineItem = new axisItem();
            public backBlockColor blockItem = new backBlockColor();

            //グラフのX軸のオブジェクトのグリッドの可視化
            public bool xAxisGridVisible = true;
            //グラフのY軸のオブジェクトのグリッドの可視化
            public bool yAxisGridVisible = true;
            //Y2Aixsのオブジェクトの可視化
            public bool y2AxisVisible = false;
            //グラフのX軸のオブジェクトの自動調整
            public bool xAxisMagAuto = false;
            //グラフのY軸のオブジェクトの自動調整
            public bool yAxisMagAuto = false;

            //グラフオブジェクトのタイトル名
            public string graphTitle;
            //XAsisやYAxisのタイトル名前
            public string xTitle;
            public string yTitle;

            //グラフオブジェクトの定義　AxisType.Date 日付型
            public AxisType grapfDataType;
            //グラフのX軸のScaleプロパティーのFormatプロパティーに日時を指定しているか？
            //"yyyy/M/d"など
            public string aXisScaleFormat;
            
            //XAxis.Scale.FontSpec.FontColor = Color.Blue;という属性
            public Color axisScaleFonColor;
            
            //YAxisにてグラフの最大値の指定
            public double yAxisMax;
            //YAxisにてグラフの最小値の指定
            public double yAxisMin;
            //XAxisにてグラフの最大値の指定
            public double xAxisMax;
            //XAxisにてグラフの最小値の指定
            public double xAxisMin;

            //グラフのX軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない      
            public int xDataStep;
            //グラフのY軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない      
            public int yDataStep;
            //X軸のグリッドをもうすこし細かくする
            public int xDataMinorStep;
            //Y軸のグリッドをもうすこし細かくする
            public int yDataMinorStep;
            
            //XAsisにて値の傾きが0であることはXAxis.Scale.FontSpec.Angleプロパティーで表される
            public int xFontSpecAngle;
            //YAsisにて値の傾きが-90であることや0であることはYAxis.Scale.FontSpec.Angleプロパティーで表される
            public int yFontSpecAngle;
            //YAsisやXAsisのタイトル名の傾きが180であることや0であることはYAxis.Title.FontSpec.Angle、
            //XAxis.Title.FontSpec.Angleプロパティーで表される
            public int yTitleFontSpecAngle;
            public int xTitleFontSpecAngle;
            //常に指定//Notesのオブジェクトの文字サイズ
            public int notesFontSize;
            public void m() { }
            
            /// <summary>
            /// Works on the item argument, not on the instance it is called through, and draws onto
            /// zgc.GraphPane by adding to whatever curves and objects it already has. Any exception
            /// stops the method silently, leaving the pane partly built. The axis Min and Max are
            /// always assigned from the item, so an item that never sets them gets a range of 0 to
            /// 0.
            /// </summary>
            public void CreateGraph(ZedGraphControl zgc, dataItem item)
            {
                try
                {
                    
                    //Null出ないことを確信
                    if (item.xTitle == null) item.xTitle = string.Empty;
                    if (item.yTitle == null) item.yTitle = string.Empty;
                    // Null titles are replaced with empty strings in the item itself before being
                    // copied into the pane's title texts.
                    if (item.graphTitle == null) item.graphTitle = string.Empty;


                    // All later settings go to this one pane, so the control shows the result
                    // after the final AxisChange.
                    GraphPane panel = zgc.GraphPane;
                    //タイトル
                    panel.Title.Text = item.graphTitle;

                    //縦軸横軸タイトル
                    panel.XAxis.Title.Text = item.xTitle;
                    panel.YAxis.Title.Text = item.yTitle;

                    //棒線オブジェクトの数
                    int count = 0;
                    //データがあれば点データの数だけ
                    if (item.lineItem.list != null)
                    {
                        // The number of series comes only from the data list; style lists longer
                        // than this are ignored beyond index count - 1.
                        count = item.lineItem.list.Count;
                    }
                    // Each pass adds at most one default to each short list, so by pass i every
                    // list has at least i + 1 entries and index i below is always valid; a list
                    // that started empty ends with exactly count entries.
                    for (int i = 0; i < count; i++)
                    {
                        //要素数の指定
                        if (item.lineItem.eachDataBarItem.Count < count) item.lineItem.eachDataBarItem.Add(false);
                        if (item.lineItem.eachDataTitle.Count < count) item.lineItem.eachDataTitle.Add("");
                        if (item.lineItem.eachDataColor.Count < count)
                        {
                            // The default colour is chosen by the loop index, not by the slot it
                            // fills. For example, with three series and one stored colour, pass 0
                            // appends Blue at index 1 and pass 1 appends Red at index 2, so series
                            // 1 is drawn Blue.
                            switch (i)
                            {
                                case 0:
                                    item.lineItem.eachDataColor.Add(Color.Blue);
                                    break;
                                case 1:
                                    item.lineItem.eachDataColor.Add(Color.Red);
                                    break;
                                case 2:
                                    item.lineItem.eachDataColor.Add(Color.Green);
                                    break;
                                case 3:
                                    item.lineItem.eachDataColor.Add(Color.DarkViolet);
                                    break;
                                case 4:
                                    item.lineItem.eachDataColor.Add(Color.Plum);
                                    break;
                                default:
                                    item.lineItem.eachDataColor.Add(Color.Blue);
                                    break;
                            }
                        }
                        // Color.Empty is the "no fill" marker, which the curve branch checks
                        // before creating a line fill.
                        if (item.lineItem.eachDataLineFillColor.Count < count) item.lineItem.eachDataLineFillColor.Add(Color.Empty);
                        if (item.lineItem.eachDataLineWidth.Count < count) item.lineItem.eachDataLineWidth.Add(2);
                        if (item.lineItem.eachDataLineSymbol.Count < count) item.lineItem.eachDataLineSymbol.Add(SymbolType.Circle);
                        if (item.lineItem.eachDataLineSymbolColor.Count < count) item.lineItem.eachDataLineSymbolColor.Add(Color.Empty);
                        // A padded symbol size of 0 combined with an Empty symbol colour gives
                        // padded line series no visible markers.
                        if (item.lineItem.eachDataLineSymbolSize.Count < count) item.lineItem.eachDataLineSymbolSize.Add(0);
                        // A true flag draws the series as bars and uses only the title, the points
                        // and eachDataColor; a false flag draws a curve and also uses the fill,
                        // symbol and width lists.
                        if (item.lineItem.eachDataBarItem[i])
                        {
                            //棒線オブジェクトの定義
                            BarItem bar = panel.AddBar(item.lineItem.eachDataTitle[i], item.lineItem.list[i], Color.Red);
                            //色の定義
                            bar.Bar.Fill = new Fill(item.lineItem.eachDataColor[i],
                                Color.White, item.lineItem.eachDataColor[i]);

                        }//棒線オブジェクトの定義
                        else
                        {
                            //追加 数値データを追加 LineItem
                            LineItem curve = panel.AddCurve(item.lineItem.eachDataTitle[i], item.lineItem.list[i],
                                item.lineItem.eachDataColor[i], item.lineItem.eachDataLineSymbol[i]);
                            //線（ライン）の色
                            if (item.lineItem.eachDataLineFillColor[i] != Color.Empty) curve.Line.Fill = new Fill(Color.White,
                                item.lineItem.eachDataLineFillColor[i], 45F);
                            //点オブジェクトの色
                            curve.Symbol.Fill = new Fill(item.lineItem.eachDataLineSymbolColor[i]);
                            //点オブジェクトの大きさ
                            curve.Symbol.Size = item.lineItem.eachDataLineSymbolSize[i];
                            //線の太さ
                            curve.Line.Width = item.lineItem.eachDataLineWidth[i];
                        }
                        
                    }//for
                    //常に指定
                    //X軸の傾きの設定
                    panel.XAxis.Scale.FontSpec.Angle = item.xFontSpecAngle;
                    //Y軸の傾きの設定
                    panel.YAxis.Scale.FontSpec.Angle = item.yFontSpecAngle + 90;
                    //Y軸のタイトルの傾きの設定
                    panel.YAxis.Title.FontSpec.Angle = item.yTitleFontSpecAngle + 180;
                    //Ｘ軸のタイトルの傾きの設定
                    panel.XAxis.Title.FontSpec.Angle = item.xTitleFontSpecAngle;
                    
                    //常に指定
                    //凡例のフォントサイズ
                    if (item.notesFontSize > 0)
                        panel.Legend.FontSpec.Size = item.notesFontSize;
                    //グラフオブジェクトの定義
                    //AxisType.Date 日付型
                    //AxisType.Linear
                    panel.XAxis.Type = item.grapfDataType;

                    //グラフのX軸のScaleプロパティーのFormatプロパティーに日時を指定しているか？
                    //"yyyy/M/d"など
                    panel.XAxis.Scale.Format = item.aXisScaleFormat;
                    //チャートエリアの背景色
                    panel.Chart.Fill = new Fill(
                        //左下の色
                        Color.White,
                        //右上の色
                        Color.LightGoldenrodYellow, 45F);
                    //パネルエリアの背景色
                    panel.Fill = new Fill(
                        //左下の色
                        Color.White,
                        //右上の色
                        Color.FromArgb(220, 220, 255), 45F);

                    //グラフのX軸のオブジェクトのグリッドの可視化
                    panel.XAxis.MajorGrid.IsVisible = item.xAxisGridVisible;
                    //グラフのY軸のオブジェクトのグリッドの可視化
                    panel.YAxis.MajorGrid.IsVisible = item.yAxisGridVisible;

                    //軸の各目盛り用の文字フォントの色
                    if (item.axisScaleFonColor == Color.Empty) item.axisScaleFonColor = Color.Black;

                    // One colour is shared by the scale labels and titles of all three axes; an
                    // Empty value is first turned into Black and stored back in the item. The Y2
                    // axis also copies the Y axis minimum, maximum and major step set below, so
                    // the two axes stay aligned.
                    panel.XAxis.Scale.FontSpec.FontColor = panel.Y2Axis.Scale.FontSpec.FontColor = panel.YAxis.Scale.FontSpec.FontColor =
                                panel.XAxis.Title.FontSpec.FontColor = panel.Y2Axis.Title.FontSpec.FontColor =
                                panel.YAxis.Title.FontSpec.FontColor = item.axisScaleFonColor;

                    //Y2Aixsのオブジェクトの可視化
                    panel.Y2Axis.IsVisible = item.y2AxisVisible;

                    
                    //Y
                    //グラフのY軸の副目盛りの間隔
                    if (item.yDataMinorStep > 0) panel.YAxis.Scale.MinorStep = item.yDataMinorStep;
                    //X
                    //グラフのX軸の副目盛りの間隔
                    if (item.xDataMinorStep > 0) panel.XAxis.Scale.MinorStep = item.xDataMinorStep;
                    //Y
                    //グラフのY軸のオブジェクトが自動でスケーリングする。
                    panel.YAxis.Scale.MagAuto = item.yAxisMagAuto;
                    //X
                    //グラフのX軸のオブジェクトが自動でスケーリングする。
                    panel.XAxis.Scale.MagAuto = item.xAxisMagAuto;

                    //グラフのX軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない
                    if (item.xDataStep > 0) panel.XAxis.Scale.MajorStep = item.xDataStep;
                    //グラフのY軸のオブジェクトの最大値やグリッド数を設定しなおす（表示上）が目盛りがずれない
                    if (item.yDataStep > 0) panel.YAxis.Scale.MajorStep = panel.Y2Axis.Scale.MajorStep = item.yDataStep;
                    

                    //YAxisにてグラフの最小値の指定
                    panel.YAxis.Scale.Min = panel.Y2Axis.Scale.Min = item.yAxisMin;
                    //YAxisにてグラフの最大値の指定
                    panel.YAxis.Scale.Max = panel.Y2Axis.Scale.Max = item.yAxisMax;

                    //XAxisにてグラフの最小値の指定
                    panel.XAxis.Scale.Min = item.xAxisMin;
                    //XAxisにてグラフの最大値の指定
                    panel.XAxis.Scale.Max = item.xAxisMax;

                    //ブロックオブジェクトの数
                    int blockCount = 0;
                    //データがあればブロックオブジェクトの数だけ
                    if (item.blockItem.top != null)
                    {
                        // The box count comes from top alone, so each of left, width, height and
                        // blockColor is read at the same index i.
                        blockCount = item.blockItem.top.Count;
                    }
                    for (int i = 0; i < blockCount; i++)
                    {
                        // The left, top, width and height are int values converted to the box's
                        // position and size, and Color.Empty is passed as the border colour while
                        // blockColor supplies the fill.
                        BoxObj bargra = new BoxObj(item.blockItem.left[i], item.blockItem.top[i], item.blockItem.width[i], item.blockItem.height[i], Color.Empty, item.blockItem.blockColor[i]);
                        // AxisXYScale places and sizes the box in axis data units rather than
                        // pixels or pane fractions, so in Demo the first box sits at X 0 and Y 30,
                        // which is the top of the Y range.
                        bargra.Location.CoordinateFrame = CoordType.AxisXYScale;
                        // D_BehindAxis places the box behind the axis layer, which lets it act as
                        // a tinted band rather than covering the data.
                        bargra.ZOrder = ZOrder.D_BehindAxis;
                        // Boxes are appended to the pane's object list, so calling CreateGraph
                        // again on the same control adds a second set.
                        panel.GraphObjList.Add(bargra);
                    }
                    //グラフオブジェクトが作られているれば更新する
                    if (item.lineItem.list != null) zgc.AxisChange();
                }//try
                catch (Exception ex)
                {
                }//catch            
            }//CreateGraph
        }//dataItem
    }
}
