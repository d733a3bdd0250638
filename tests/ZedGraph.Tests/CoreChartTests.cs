/*
 * Checks chart helpers with xUnit facts. Each test builds a pane, a point list or an item, runs
 * the routine under test and checks the result, either as numbers or by sampling pixels of the
 * rendered bitmap. Several helpers are shared: RoundTrip writes an object with BinaryFormatter and
 * reads it back, HeatPane builds a fixed heat-map pane, and Palette builds a one-row colour strip.
 * The nested Table and Agent feed records to point lists through the IDataSource and PolicyAgent
 * interfaces. Pixel tests map data coordinates to screen pixels with GeneralTransform only after
 * AxisChange has fixed the scales.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;
using ZedGraph.Algorithm;
using ZedGraph.Legends;
using Xunit;

// Statistics and FFT, spline, square and triangle diagrams, heat map, point lists.
public class CoreChartTests
{
    /// <summary>
    /// The curve is y = x² for x = 0..9. The selection runs from x = 1.5 to 5.5, so only x = 2, 3,
    /// 4 and 5 fall inside it, giving y = 4, 9, 16 and 25.
    /// </summary>
    [Fact]
    public void GraphStatistics_CoversOnlyTheSelectedRangeOfACurve()
    {
        using (ZedGraphControl zgc = new ZedGraphControl())
        {
            zgc.Size = new Size(400, 300);
            GraphPane pane = zgc.GraphPane;
            PointPairList points = new PointPairList();
            for (int x = 0; x < 10; x++)
                points.Add(x, x * x);
            LineItem curve = pane.AddCurve("A", points, Color.Blue, SymbolType.None);
            zgc.AxisChange();
            // RangeSelection takes screen points, so the data x values are turned into pixels with
            // GeneralTransform after AxisChange has set the scale. The y value of 0 only serves
            // that conversion.
            RangeSelection range = new RangeSelection(pane, pane.GeneralTransform(1.5, 0, CoordType.AxisXYScale),
                pane.GeneralTransform(5.5, 0, CoordType.AxisXYScale), Color.Blue);
            GraphStatistics stats = new GraphStatistics(zgc, range);
            stats.CalculateStatistics();

            GraphStatistics.StatisticVar s = stats.Statistics[curve];
            Assert.Equal(4, stats.NSamples);
            Assert.Equal(4, s.min);
            Assert.Equal(25, s.max);
            // The mean is (4 + 9 + 16 + 25) / 4 = 54 / 4 = 13.5.
            Assert.Equal(13.5, s.mean, 9);
            // The asserted variation, 21, equals max minus min here: 25 - 4.
            Assert.Equal(21, s.variation);
        }
    }

    [Fact]
    public void GraphStatistics_FftOfACosineHasItsEnergyInItsBin()
    {
        // The signal is a cosine with exactly 3 cycles over 16 samples. Its spectrum therefore
        // holds only bins 3 and 16 - 3 = 13.
        const int n = 16;
        double[] re = new double[n], im = new double[n];
        for (int i = 0; i < n; i++)
            re[i] = Math.Cos(2 * Math.PI * 3 * i / n);
        // FFT and DFT are checked against the same expected magnitudes, so the two routines must
        // agree bin by bin.
        Complex[] fft = GraphStatistics.FFT(re, im, n, true);
        Complex[] dft = GraphStatistics.DFT(re, im, n);
        for (int k = 0; k < n; k++)
        {
            // A real cosine of amplitude 1 splits its energy between the positive and the mirrored
            // bin, each with magnitude n/2 = 8. Every other bin is 0.
            double expected = k == 3 || k == n - 3 ? n / 2.0 : 0;
            Assert.Equal(expected, fft[k].Magnitude(), 6);
            Assert.Equal(expected, dft[k].Magnitude(), 6);
        }
        Assert.Equal(16, GraphStatistics.FFT(new double[12], new double[12], 12, true).Length);  // padded up to 2^n
    }

    /// <summary>
    /// SPLine fills nodes (x, x²) for x = 0..4 with 3 points per gap. That gives 4 gaps × 3 + 5
    /// nodes = 17 points, every fourth of which is a node.
    /// </summary>
    [Fact]
    public void Spline_PassesThroughThePointsAndFillsTheGaps()
    {
        PointPairList nodes = new PointPairList();
        for (int x = 0; x < 5; x++)
            nodes.Add(x, x * x);
        PointPairList fit = new PointPairList();
        // With the last argument 1 the fit runs from the first node to the last and does not
        // close.
        SmoothCurve.SPLine(nodes, fit, 3, 1);
        Assert.Equal(4 * 3 + 5, fit.Count);
        for (int i = 0; i < fit.Count; i++)
        {
            if (i % 4 == 0)
                Assert.Equal(nodes[i / 4].Y, fit[i].Y, 9);
            // With 3 inserted points per unit gap, the X values step by 0.25. Point i therefore
            // sits at x = i / 4.
            Assert.Equal(i / 4.0, fit[i].X, 9);
            Assert.Equal(fit[i].X * fit[i].X, fit[i].Y, 0);  // near the parabola between the nodes
        }

        PointPairList square = new PointPairList(new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 });
        PointPairList closed = new PointPairList();
        // The four corners of a unit square are fitted with 2 points per gap and the last argument
        // 0. The result has 13 points: 4 gaps, the closing side included, × 2 plus 5. Its last
        // point repeats the first, closing the outline.
        SmoothCurve.SPLine(square, closed, 2, 0);
        Assert.Equal(4 * 2 + 5, closed.Count);
        Assert.Equal(closed[0].X, closed[closed.Count - 1].X, 9);
        Assert.Equal(closed[0].Y, closed[closed.Count - 1].Y, 9);
    }

    [Fact]
    public void SquareAndTriangleItems_PlaceAPointFromItsComponents()
    {
        // The SquareItem spans 0..100 and must map the four components (30, 40, 50, 20) to the
        // point (60, 60).
        PointPair sq = new SquareItem(0, 100).CalcValue(30, 40, 50, 20);
        Assert.Equal(60, sq.X, 9);
        Assert.Equal(60, sq.Y, 9);

        // On a triangle of side 100 the asserted point matches x = 30 + 50/2 = 55 and y = 50 ·
        // √3/2 = 25√3. Here the third component sets the height as a share of the apex height.
        PointPair tri = new TriagonalItem(0, 100).CalcValue(20, 30, 50);
        Assert.Equal(55, tri.X, 9);
        Assert.Equal(25 * Math.Sqrt(3), tri.Y, 9);
        // The triple (0, 0, 100) must land on the apex of the equilateral triangle, half-way
        // across at height 100 · √3/2.
        PointPair apex = new TriagonalItem(0, 100).CalcValue(0, 0, 100);
        Assert.Equal(50, apex.X, 9);
        Assert.Equal(50 * Math.Sqrt(3), apex.Y, 9);
    }

    /// <summary>
    /// Serializes an object to memory with BinaryFormatter and deserializes a new instance. The
    /// type must be marked serializable for this to work.
    /// </summary>
    static T RoundTrip<T>(T item)
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(stream, item);
        // The stream is rewound because Deserialize reads from the current position, which sits at
        // the end after Serialize.
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
    }

    [Fact]
    public void SquareAndTriangleItems_KeepTheirGridLineThroughABinaryRoundTrip()
    {
        SquareItem square = new SquareItem(0, 100);
        square.GridLine.Color = Color.Purple;
        Assert.Equal(Color.Purple.ToArgb(), RoundTrip(square).GridLine.Color.ToArgb());
        TriagonalItem triangle = new TriagonalItem(0, 100);
        triangle.GridLine.Color = Color.Purple;
        TriagonalItem loaded = RoundTrip(triangle);
        Assert.Equal(Color.Purple.ToArgb(), loaded.GridLine.Color.ToArgb());
        // The loaded triangle must still place points as the original did, not just keep its
        // colour.
        Assert.Equal(55, loaded.CalcValue(20, 30, 50).X, 9);
    }

    [Fact]
    public void SquareItem_ShowsItsLabelsOutsideTheChartRect()
    {
        // The item is added to the pane before ResetCoord, and the normal axes are hidden. The
        // 50-pixel margin leaves room outside the chart rectangle for the item's own labels.
        GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 400), "", "", "");
        SquareItem square = new SquareItem(0, 100);
        pane.CurveList.Add(square);
        square.ResetCoord(pane);
        pane.XAxis.IsVisible = pane.YAxis.IsVisible = false;
        pane.Margin.All = 50;
        pane.AxisChange();
        Bitmap bmp = pane.GetImage();
        RectangleF chart = pane.Chart.Rect;
        int ink = 0;  // the left side's min label, 0.00, stands left of the top left corner
        // Counts dark pixels in a strip 8 to 30 pixels left of the chart's top-left corner and 12
        // pixels tall. More than 10 such pixels means the label text was drawn there.
        for (int x = (int)chart.Left - 30; x < chart.Left - 8; x++)
            for (int y = (int)chart.Top; y < chart.Top + 12; y++)
                ink += bmp.GetPixel(x, y).GetBrightness() < 0.5 ? 1 : 0;
        Assert.True(ink > 10, ink.ToString());
    }

    [Fact]
    public void HeatMapObj_DrawsOnAPane()
    {
        // Three columns of heat points at x = 1, 5 and 9, with y = 1, 3, 5, 7 and 9. Each
        // intensity is 20 + 10r + y, so values run from 21 to 49.
        List<HeatPoint> heat = new List<HeatPoint>();
        for (int r = 0; r < 3; r++)
            for (int y = 1; y < 10; y += 2)
                heat.Add(new HeatPoint(1 + 4 * r, y, 20 + 10 * r + y, r, false));
        GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 300), "", "", "");
        pane.Chart.Fill = new Fill(Color.Black);
        pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = 10;
        pane.GraphObjList.Add(new HeatMapObj(heat));
        Bitmap bmp = new Bitmap(400, 300);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            pane.AxisChange(g);
            pane.Draw(g);
        }
        // (5, 5) lies within the area covered by the points. (9.5, 9.5) lies beyond them, where
        // only the black chart fill should show.
        PointF inside = pane.GeneralTransform(5, 5, CoordType.AxisXYScale);
        PointF outside = pane.GeneralTransform(9.5, 9.5, CoordType.AxisXYScale);
        Assert.True(bmp.GetPixel((int)inside.X, (int)inside.Y).GetBrightness() > 0.5);  // the blank palette paints light
        Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel((int)outside.X, (int)outside.Y).ToArgb());
    }

    [Fact]
    public void RegionLabel_SavesAndLoadsItsTextPlaceAndFont()
    {
        // The label is saved under a fresh ROOT element and read back into an empty RegionLabel.
        // This checks that its place and all three font settings survive.
        RegionLabel label = new RegionLabel("Gas zone", new PointF(3, 4), ZedGraph.AlignH.Left, ZedGraph.AlignV.Top);
        label.FontSpec.Size = 17;
        label.FontSpec.IsBold = true;
        label.FontSpec.FontColor = Color.Red;
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.AppendChild(doc.CreateElement("ROOT"));
        label.SaveToXml(doc.DocumentElement);

        RegionLabel loaded = new RegionLabel();
        Assert.True(loaded.LoadFromXml(doc.DocumentElement));
        Assert.Equal(new PointF(3, 4), loaded.Location);
        Assert.Equal(17, loaded.FontSpec.Size);
        Assert.True(loaded.FontSpec.IsBold);
        Assert.Equal(Color.Red.ToArgb(), loaded.FontSpec.FontColor.ToArgb());
    }

    /// <summary>
    /// A minimal in-memory data source with columns CH, X and Y. Every row counts as checked,
    /// values are read from the string cells, and GetColumns returns all columns whatever type is
    /// asked.
    /// </summary>
    class Table : IDataSource
    {
        public string[] Columns = { "CH", "X", "Y" };
        public List<string[]> Rows = new List<string[]>();
        public bool RowIsChecked(int row) { return true; }
        public int GetColumnIndex(string colName) { return Array.IndexOf(Columns, colName); }
        public double GetNumericValue(int row, int col) { return double.Parse(Rows[row][col]); }
        public string GetCharValue(int row, int col) { return Rows[row][col]; }
        public void SetValue(int row, int col, string value) { Rows[row][col] = value; }
        public int GetRowCount() { return Rows.Count; }
        public int GetColumnCount(bool bMini) { return Columns.Length; }
        public string GetColumnName(int col) { return Columns[col]; }
        public string[] GetColumns(ColumnType type) { return Columns; }
        public string Keys { get; set; }
        public string FormatString { get; set; }
    }

    // Places a record at its X and Y fields and gives it the legend of its layer (CH).
    class Agent : PolicyAgent
    {
        /// <summary>
        /// Only layer "1" has a legend. Records of any other CH value get no legend from GetLegend.
        /// </summary>
        public LegendList Legends = new LegendList("CH") { new LegendObj("1", "R10,10 G5,5 C3,3") };
        public bool SetGraphPane(ZedGraphControl contol, GraphPane pane) { return true; }
        public bool CalculateXYZ(object data, out double x, out double y, out double z, out double z1)
        {
            FieldValues fvs = (FieldValues)data;
            // Out parameters must be assigned on every path. y is set first because the && below
            // may skip the parse that would assign it.
            z = z1 = 0;
            y = 0;
            // Returns false when either X or Y is not a number, which tells the caller the record
            // cannot be placed.
            return double.TryParse(fvs.Find("X").Value, out x) && double.TryParse(fvs.Find("Y").Value, out y);
        }
        public bool GetLegend(object data, out LegendObj legend)
        {
            // The legend is looked up by the point's DataSource. Find returning null means no
            // legend exists for that layer.
            legend = Legends.Find(((LegendPoint)data).DataSource);
            return legend != null;
        }
    }

    [Fact]
    public void PointList_IsFilledThroughAPolicyAgent()
    {
        // Row 1 is layer 1 at (2, 3). Row 2 is layer 2 at (5, 1). Row 3 has a non-numeric X.
        Table table = new Table();
        table.Rows.Add(new[] { "1", "2", "3" });
        table.Rows.Add(new[] { "2", "5", "1" });
        table.Rows.Add(new[] { "1", "bad", "1" });
        Agent agent = new Agent();
        GraphPane pane = new GraphPane();
        PointList points = pane.GetDataList(ExplainedDataType.Explaining);

        points.AddLegendPoints(table, agent, "CH", -1, false);
        Assert.Equal(2, points.Count);  // the row the agent cannot place is left out
        Assert.Same(agent.Legends[0], points[0].Legend);
        Assert.Null(points[1].Legend);  // no legend for layer 2
        // Only the two placed rows count toward the range, which gives X from 2 to 5 and Y from 1
        // to 3.
        Assert.Equal(new[] { 2.0, 5, 1, 3 }, new[] { points.MinX, points.MaxX, points.MinY, points.MaxY });

        table.Rows[0][1] = "4";
        // The first row now has X = 4. After this call the list still holds two points, and the
        // layer-1 point sits at index 1 with the new X.
        points.AddLegendPoints(table, agent, "CH", 0, false);
        Assert.Equal(2, points.Count);  // the older point of layer 1 gives way to the new one
        Assert.Equal(4, points[1].X);

        // Row 1 is layer 2, which has no legend, so this overload adds nothing.
        points.AddLegendPoint(new FieldValues(table, 1), agent);  // this form keeps only points with a legend
        Assert.Equal(2, points.Count);
        // Two unique CH values (1 and 2) are collected from the pane's explaining data list.
        FieldValues values = AutoValueMaker.GetUniqueValues(pane, "CH", ExplainedDataType.Explaining);
        Assert.Equal(2, values.Count);
    }

    [Fact]
    public void PointList_IsDrawnInThePanesImage()
    {
        GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 300), "", "", "");
        pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = 10;
        LegendObj legend = new LegendObj("gas", "R100,100 G50,50 B0.0.255 C40,40");
        pane.PointList.Add(new LegendPoint(3, 4, 0, 0, legend, new FieldValues()));
        // The second point uses the same legend but is marked invisible. Its pixel must stay
        // white, the pane's background.
        pane.PointList.Add(new LegendPoint(7, 4, 0, 0, legend, new FieldValues()) { IsVisiable = false });
        pane.AxisChange();
        Bitmap bmp = pane.GetImage();
        Point shown = Point.Round(pane.GeneralTransform(3, 4, CoordType.AxisXYScale));
        Point hidden = Point.Round(pane.GeneralTransform(7, 4, CoordType.AxisXYScale));
        // The pixel at the visible point must be pure blue, taken from its legend.
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(shown.X, shown.Y).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(hidden.X, hidden.Y).ToArgb());
    }

    [Fact]
    public void LegendPoint_TakesTheLegendOfTheClosedRegionAroundIt()
    {
        GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 300), "", "", "");
        pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = 10;
        // A closed square from (1, 1) to (4, 4), drawn smooth. Point (2, 3) lies inside it and
        // point (6, 3) lies outside it.
        LineItem region = pane.AddCurve("gas", new double[] { 1, 4, 4, 1, 1 }, new double[] { 1, 1, 4, 4, 1 }, Color.Red, SymbolType.None);
        region.Line.StepType = StepType.Closed;
        region.Line.IsSmooth = true;  // as DrawRegionTool draws a region
        region.Legend = new LegendObj("gas", "R10,10 G5,5 C3,3");
        PointList points = new PointList();
        using (Bitmap bmp = new Bitmap(400, 300))
        using (Graphics g = Graphics.FromImage(bmp))
        {
            pane.AxisChange(g);
            pane.Draw(g);
            // AddLegendPoint is given the Graphics and pane after Draw, and takes the legend of
            // the closed region that contains the point.
            points.AddLegendPoint(2, 3, g, pane, new FieldValues());
            points.AddLegendPoint(6, 3, g, pane, new FieldValues());
        }
        Assert.Same(region.Legend, points[0].Legend);
        Assert.Null(points[1].Legend);
    }

    [Fact]
    public void TriagonalItem_PlacesAndDrawsFromANonzeroMinimumAndWithoutARange()
    {
        // The range is 100..200, width 100. The triple 2, 3, 5 gives the same point as 20, 30, 50
        // on a 0..100 item, shifted by the minimum: 100 + 30 + 50/2 = 155, with height 25√3.
        PointPair p = new TriagonalItem(100, 200).CalcValue(2, 3, 5);  // a triple not summing to the range
        Assert.Equal(155, p.X, 9);
        Assert.Equal(25 * Math.Sqrt(3), p.Y, 9);
        // The same checks run for an item with an explicit range and for one built with the
        // parameterless constructor.
        foreach (TriagonalItem item in new[] { new TriagonalItem(100, 200), new TriagonalItem() })
        {
            GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 400), "", "", "");
            pane.CurveList.Add(item);
            item.ResetCoord(pane);
            pane.Chart.Border.IsVisible = pane.XAxis.IsVisible = pane.YAxis.IsVisible = false;
            pane.AxisChange();
            Bitmap bmp = pane.GetImage();
            // Both base corners lie on the x axis at y = 0, so left and right give the screen ends
            // of the base.
            PointF left = pane.GeneralTransform(item.Min, 0, CoordType.AxisXYScale);
            PointF right = pane.GeneralTransform(item.Max, 0, CoordType.AxisXYScale);
            // Screen y grows downward. The apex therefore sits the triangle's height, side · √3/2,
            // above the base.
            float apex = left.Y - (right.X - left.X) * (float)Math.Sqrt(3) / 2;
            // ((3·left.X + right.X) / 4, (left.Y + apex) / 2) is the midpoint of the left side,
            // between the left corner and the apex at x = (left.X + right.X) / 2.
            Assert.True(bmp.GetPixel((int)(left.X * 3 + right.X) / 4, (int)(left.Y + apex) / 2).GetBrightness() < 0.5);  // the left side
            int grid = 0;  // light green grid pixels left of or above the triangle
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < left.Y; y++)
                    if (x < left.X - 2 || y < apex - 2)
                        grid += bmp.GetPixel(x, y).G > bmp.GetPixel(x, y).R + 40 ? 1 : 0;
            Assert.Equal(0, grid);
        }
    }

    [Fact]
    public void TriangleAndSquarePoints_TakeWritesWhenNewAndCloneDeeply()
    {
        TrianglePoints tri = new TrianglePoints();
        tri[1] = new PointPair(5, 0);
        ((TrianglePoints)tri.Clone())[1] = new PointPair(7, 0);
        // Writing through the clone must leave the original's point at X = 5, so the clone holds
        // its own points.
        Assert.Equal(5, tri[1].X);
        SquarePoints square = new SquarePoints();
        square[1] = new PointPair(5, 0);
        ((SquarePoints)square.Clone())[1] = new PointPair(7, 0);
        Assert.Equal(5, square[1].X);
    }

    [Fact]
    public void CurveObjKeepsItsLineThroughABinaryRoundTripAndVertexListSavesToXml()
    {
        // A CurveObj built from three points and read back by RoundTrip must keep its red line
        // colour.
        CurveObj curve = RoundTrip(new CurveObj(new[] { new PointD(1, 1), new PointD(5, 8), new PointD(9, 2) }, Color.Red));
        Assert.Equal(Color.Red.ToArgb(), curve.Line.Color.ToArgb());
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.AppendChild(doc.CreateElement("ROOT"));
        new VertexList().SaveToXml(doc.DocumentElement);
        // Even an empty VertexList writes exactly one child element.
        Assert.Equal(1, doc.DocumentElement.ChildNodes.Count);
    }

    [Fact]
    public void RangeSelection_TakesARectLyingRightOfItsRange()
    {
        RangeSelection range = new RangeSelection(new GraphPane(), new PointF(10, 0), new PointF(50, 0), Color.Blue);
        // The new rectangle lies wholly to the right of the old range from 10 to 50. Both ends
        // must move to its left and right edges, 80 and 120.
        range.Rect = new Rectangle(80, 0, 40, 10);
        Assert.Equal(new[] { 80f, 120f }, new[] { range.Pt1.X, range.Pt2.X });
    }

    [Fact]
    public void PointList_DrawsAndFindsAPointWithoutALegend()
    {
        GraphPane pane = new GraphPane(new RectangleF(0, 0, 400, 300), "", "", "");
        pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = 10;
        Table table = new Table();
        // The layer-2 row gets no legend. It must still be drawn and be found as index 0, while
        // the layer-1 row at (7, 4) is index 1.
        table.Rows.Add(new[] { "2", "3", "4" });  // no legend for layer 2
        table.Rows.Add(new[] { "1", "7", "4" });
        pane.PointList.AddLegendPoints(table, new Agent(), "CH", -1, false);
        pane.AxisChange();
        using (Bitmap bmp = pane.GetImage())
        using (Graphics g = Graphics.FromImage(bmp))
        {
            int index;
            // The search is given the screen position of (7, 4) and a tolerance of 1, and must
            // report the second point.
            Assert.True(pane.PointList.FindPoint(pane.GeneralTransform(7, 4, CoordType.AxisXYScale), pane, g, 1, out index));
            Assert.Equal(1, index);
        }
    }

    [Fact]
    public void PointList_CopyKeepsTheDataRange()
    {
        PointList points = new PointList();
        points.AddLegendPoint(1, 8, 0, 0, null, new FieldValues());
        points.AddLegendPoint(5, 2, 0, 0, null, new FieldValues());
        // The copy constructor must carry over the min and max, X from 1 to 5 and Y from 2 to 8,
        // not just the points.
        PointList copy = new PointList(points);
        Assert.Equal(new[] { 1.0, 5, 2, 8 }, new[] { copy.MinX, copy.MaxX, copy.MinY, copy.MaxY });
    }

    [Fact]
    public void DynFilteredPointList_ReadsTheRemainingSamplesAfterARemove()
    {
        List<double> xs = new List<double>(), ys = new List<double>();
        // The list works on the caller's xs and ys lists, so changes made through either side show
        // up in the other.
        DynFilteredPointList list = new DynFilteredPointList(xs, ys);
        for (int x = 0; x < 10; x++)
            list.Add(x, x * 10);
        // Filtering over the full range 0..9 puts the list into its filtered state before any
        // sample is removed.
        list.FilterData(0, 9, -1, false);
        list.RemoveAt(2);
        list.Remove();
        double[] read = new double[list.Count];
        for (int i = 0; i < read.Length; i++)
            read[i] = list[i].Y;
        // RemoveAt(2) dropped y = 20 and Remove() dropped the last sample, y = 90, leaving 8
        // samples.
        Assert.Equal(new double[] { 0, 10, 30, 40, 50, 60, 70, 80 }, read);
        xs.RemoveAt(7);  // the caller's own lists shrink
        ys.RemoveAt(7);
        // With only 7 entries left in the caller's lists, index 7 no longer exists and reads as a
        // missing point.
        Assert.True(list[7].IsMissing);
    }

    // Three curves of five points at x = 1, 5, 9 with intensities 21 to 49, on a black chart of 0 to 10.
    static GraphPane HeatPane(Func<List<HeatPoint>, HeatMapObj> make, int width = 400, int height = 300)
    {
        List<HeatPoint> heat = new List<HeatPoint>();
        for (int r = 0; r < 3; r++)
            for (int y = 1; y < 10; y += 2)
                heat.Add(new HeatPoint(1 + 4 * r, y, 20 + 10 * r + y, r, false));
        GraphPane pane = new GraphPane(new RectangleF(0, 0, width, height), "", "", "");
        pane.Chart.Fill = new Fill(Color.Black);
        pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = 10;
        pane.GraphObjList.Add(make(heat));
        pane.AxisChange();
        return pane;
    }

    /// <summary>
    /// Builds a one-pixel-high strip in which column x takes color(x).
    /// </summary>
    static Bitmap Palette(int width, Func<int, Color> color)
    {
        Bitmap palette = new Bitmap(width, 1);
        for (int x = 0; x < width; x++)
            palette.SetPixel(x, 0, color(x));
        return palette;
    }

    [Fact]
    public void HeatMapObj_CustomOverviewScalesIntoAWidePaletteAndKeepsItsData()
    {
        // grey level g (high intensity dark) takes column 2g, whose red is g
        Bitmap palette = Palette(512, x => Color.FromArgb(x / 2, 0, 0));
        HeatMapObj map = null;
        // The factory lambda stores the created object in map, so the test can read the HeatPoints
        // it keeps.
        GraphPane pane = HeatPane(heat => map = new HeatMapObj(heat, palette) { CustomOverviewHeatmap = true });
        Bitmap bmp = pane.GetImage();
        Assert.Equal(39, map.HeatPoints[9].Intensity);  // (5, 9) keeps its data
        // normalised (39 - 31) / (49 - 31) = 0.44, cubed 0.088 of 255: grey 233, drawn at alpha 200
        PointF p = pane.GeneralTransform(5, 8.7, CoordType.AxisXYScale);
        // A grey of 233 at alpha 200 over the black chart gives red ≈ 233 · 200 / 255 ≈ 183. The
        // range 175 to 190 allows for blending.
        Assert.InRange(bmp.GetPixel((int)p.X, (int)p.Y).R, 175, 190);
    }

    [Fact]
    public void HeatMapObj_DrawsOutsideThePaneAndAsACopyOrLoadedCopy()
    {
        Bitmap red = Palette(256, x => Color.Red);
        HeatMapObj map = null;
        GraphPane pane = HeatPane(heat => map = new HeatMapObj(heat, red));
        // With the x scale set to 30..40, every point at x = 1, 5 and 9 lies left of the visible
        // area. Rendering must still finish.
        pane.XAxis.Scale.Min = 30;
        pane.XAxis.Scale.Max = 40;
        pane.GetImage();  // the map lies left of the pane
        // Both a Clone and a serialized copy of the map, taken after that off-pane draw, must
        // still draw normally on a fresh pane.
        foreach (HeatMapObj copy in new[] { map.Clone(), RoundTrip(map) })
        {
            GraphPane other = HeatPane(heat => copy);
            Bitmap bmp = other.GetImage();
            PointF p = other.GeneralTransform(5, 5, CoordType.AxisXYScale);
            // A pure red palette drawn at alpha 200 over the black fill gives red 255 · 200 / 255
            // = 200.
            Assert.Equal(200, bmp.GetPixel((int)p.X, (int)p.Y).R);
        }
    }

    [Fact]
    public void HeatMapObj_LegendBarEndsInsideTheChartOnALargePane()
    {
        // A pane of 1200 by 900 pixels is used to check that the legend bar's end stays inside the
        // chart area at a larger size.
        GraphPane pane = HeatPane(heat => new HeatMapObj(heat, Palette(256, x => Color.Red)), 1200, 900);
        Bitmap bmp = pane.GetImage();
        RectangleF chart = pane.Chart.Rect;
        int x = (int)chart.Right - 40;  // in the bar, left of the chart's right edge by its padding
        Assert.True(bmp.GetPixel(x, (int)chart.Bottom - 40).G < 50);  // red bar
        // 5 pixels below the chart's bottom edge the pane must show its light background, not the
        // bar.
        Assert.True(bmp.GetPixel(x, (int)chart.Bottom + 5).G > 200);  // white pane below the chart
    }

    [Fact]
    public void StarCoordItem_PlacesValuesFromItsMinimumAndKeepsItsLabel()
    {
        // MinRange 100 and maximum 200 give a span of 100. The label text must survive a binary
        // round trip.
        StarCoordItem item = RoundTrip(new StarCoordItem("Gas", 200, 0, "") { MinRange = 100 });
        Assert.Equal("Gas", item.CoordLabel.Text);
        using (Bitmap bmp = new Bitmap(300, 300))
        using (Graphics g = Graphics.FromImage(bmp))
            item.Draw(g, new GraphPane(), 1, new PointF(50, 150), 100);
        Assert.Equal(new PointF(50, 150), item.ValueToScreen(100));  // the minimum at the centre
        // 150 is half-way from 100 to 200, so it lands 100 · 0.5 = 50 pixels along the spoke.
        Assert.Equal(new PointF(100, 150), item.ValueToScreen(150));
        Assert.Equal(new PointF(150, 150), item.ValueToScreen(200));  // the maximum at the spoke's end
    }
}
