/*
 * Checks legend drawing end to end: a shape formula is painted once by the static ShapeParser and
 * once by a LegendObj built from the same formula. The two 100x100 bitmaps must match pixel for
 * pixel, also after XML and BinaryFormatter round trips. Further tests cover LegendLists matching
 * a record's field value to a legend by name or by numeric range, canvas-size parsing, bezier
 * drawing, right-aligned bounds, and copies of LegendObj and LegendPoint. ShapeParser keeps static
 * state, so the tests that call it directly reset it first.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using ZedGraph;
using ZedGraph.Legends;
using Xunit;

// Legend shapes: ShapeParser, LegendObj record/replay and save/load, LegendList lookup.
public class CoreLegendTests
{
    // A 100x100 canvas: a red square of half-size 30 round (50,50), a blue disc of radius 10 on it.
    const string Shape = "R100,100 G50,50 B255.0.0 S30,30 B0.0.255 C10,10";

    /// <summary>
    /// Returns a fresh 100x100 bitmap cleared to white, with the callback's drawing on it. The
    /// fixed size matches the canvas declared in Shape and the loop bounds of AssertSame. The
    /// Graphics is disposed here; the bitmap goes to the caller.
    /// </summary>
    static Bitmap Paint(System.Action<Graphics> draw)
    {
        Bitmap bmp = new Bitmap(100, 100);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            draw(g);
        }
        return bmp;
    }

    /// <summary>
    /// Draws the legend into a rectangle covering the whole bitmap, centred both ways. The formula
    /// canvas is also 100x100, as asserted below, so the replay is expected to land on the same
    /// pixels as ShapeParser's own drawing.
    /// </summary>
    static Bitmap Replay(LegendObj legend)
    {
        return Paint(g => legend.Draw(g, new RectangleF(0, 0, 100, 100), ZedGraph.Legends.AlignV.Center, ZedGraph.Legends.AlignH.Center));
    }

    /// <summary>
    /// Compares all 10,000 pixels as ARGB integers, so a colour that differs only in alpha also
    /// fails. The first mismatch throws and ends the comparison.
    /// </summary>
    static void AssertSame(Bitmap expected, Bitmap actual)
    {
        for (int x = 0; x < 100; x++)
            for (int y = 0; y < 100; y++)
                Assert.Equal(expected.GetPixel(x, y).ToArgb(), actual.GetPixel(x, y).ToArgb());
    }

    [Fact]
    public void ShapeParser_DrawsAndLegendObjReplaysTheSameShapeAfterXmlAndBinaryRoundTrips()
    {
        Bitmap drawn = Paint(g =>
        {
            // ShapeParser is static, so its state is reset before the scale is set. The scale of
            // 10 together with the 1000x1000 target must place the shape on the 100x100 bitmap, as
            // the pixel checks below confirm.
            ShapeParser.Reset();
            ShapeParser.SetScale(10, 10);
            ShapeParser.Draw(g, new RectangleF(0, 0, 1000, 1000), Shape);
        });
        // Worked against Shape: the square spans 20..80 and the disc 40..60 on each axis. So
        // (50,50) is in the disc, (25,50) is in the square only, and (10,10) is outside both.
        Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(50, 50).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(25, 50).ToArgb());
        Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(10, 10).ToArgb());

        LegendObj legend = new LegendObj("gas", Shape);
        // FormulaSize is the canvas declared in the formula, here 100 by 100.
        Assert.Equal(new SizeF(100, 100), legend.FormulaSize);
        AssertSame(drawn, Replay(legend));
        AssertSame(drawn, Replay(legend));  // replaying again draws the same

        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("ROOT");
        doc.AppendChild(root);
        legend.SaveToXml(root);
        // A legend made blank with the three-argument constructor takes every value from the XML,
        // and LoadFromXml reports success with true.
        LegendObj fromXml = new LegendObj("", "", false);
        Assert.True(fromXml.LoadFromXml(root));
        Assert.Equal("gas", fromXml.Name);
        AssertSame(drawn, Replay(fromXml));

        MemoryStream stream = new MemoryStream();
        // BinaryFormatter needs LegendObj and what it holds to be serializable. The stream is
        // rewound before deserializing.
        new BinaryFormatter().Serialize(stream, legend);
        stream.Position = 0;
        AssertSame(drawn, Replay((LegendObj)new BinaryFormatter().Deserialize(stream)));
    }

    [Fact]
    public void LegendBorder_ClipsTheShapeToTheParallelogram()
    {
        // This is the nine-argument form with a symbol type and a 12x12 size. The pixel checks
        // expect part of the square to be cut away while a point well inside it stays red.
        LegendObj legend = new LegendObj("gas", Shape, Color.Black, Color.Empty, (SymbolType)13, Color.Empty, 12, 12, ZedGraph.Legends.LegendType.Point);
        Bitmap bmp = Replay(legend);
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(25, 30).ToArgb());  // left of the slanted edge
        Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(70, 25).ToArgb());
    }

    /// <summary>
    /// Builds a record with one field, keyed by the field name, which is what FindLegend looks
    /// values up by.
    /// </summary>
    static FieldValues Record(string field, string value)
    {
        FieldValues fvs = new FieldValues();
        fvs.Add(field, new FieldValue(field, value));
        return fvs;
    }

    [Theory]
    [InlineData("CW", "S2", "S2")]
    [InlineData("CW", "S9", null)]
    [InlineData("JH", "S2", null)]            // the list's field is missing
    [InlineData("QSJS", "15", "10-20")]
    [InlineData("QSJS", "10", "0-10")]        // ranges are inclusive, the first one wins
    [InlineData("QSJS", "25", null)]
    public void LegendLists_FindTheLegendOfARecord(string field, string value, string expected)
    {
        // The depths list is keyed by a hyphenated pair, and the QSJS cases reach it through the
        // record's QSJS field. Worked: value 15 falls only in 10-20; value 10 lies in both ranges
        // and gives 0-10; 25 is in neither and gives null. S9 matches no legend name in the CW
        // list.
        LegendList layers = new LegendList("CW") { new LegendObj("S1", Shape), new LegendObj("S2", Shape) };
        LegendList depths = new LegendList("QSJS-ZZJS") { new LegendObj("0-10", Shape), new LegendObj("10-20", Shape) };
        LegendLists lists = new LegendLists { layers, depths };
        LegendObj found = lists.FindLegend(Record(field, value));
        Assert.Equal(expected, found == null ? null : found.Name);
        // Find looks up by the full key and returns the same list instance that was added.
        Assert.Same(depths, lists.Find("QSJS-ZZJS"));
    }

    [Fact]
    public void ShapeParser_FindsTheCanvasSizeAnywhereOnTheLine()
    {
        ShapeParser.Reset();
        // The R entry is found even when it is not first, and a line break after it does not
        // disturb its numbers.
        Assert.Equal(new SizeF(40, 20), ShapeParser.GetCanvasSize("G5,5 R40,20 S3,3"));
        Assert.Equal(new SizeF(60, 30), ShapeParser.GetCanvasSize("R60,30"));
        Assert.Equal(new SizeF(80, 40), ShapeParser.GetCanvasSize("R80,40\r\nS3,3"));
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Under de-DE the decimal separator is a comma, yet 40.5 is still expected, so numbers are
        // read independently of the thread culture. The finally block restores the culture so
        // later tests run under the original one.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Equal(new SizeF(40.5f, 20), ShapeParser.GetCanvasSize("R40.5,20"));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ShapeParser_DrawsABezierThroughItsPoints()
    {
        ShapeParser.Reset();
        // g_pen is static and is set after Reset, so DrawBezier uses this 3-pixel black pen. All
        // four points lie on y=50 between x=10 and x=90, so the curve passes through (50,50).
        ShapeParser.g_pen = new Pen(Color.Black, 3);
        Bitmap bmp = Paint(g => ShapeParser.DrawBezier(g, RectangleF.Empty, "10,50,40,50,60,50,90,50"));
        Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
    }

    [Fact]
    public void LegendObj_RightAlignedEndsAtThePoint()
    {
        LegendObj legend = new LegendObj("gas", "R10,10 G5,5 B0.0.255 C5,5") { AlignH = ZedGraph.Legends.AlignH.Right };
        // Worked: with AlignH Right the 12x12 bound ends at x=100, starting at 88. Vertically it
        // is centred on y=100, running from 94 to 106.
        Assert.Equal(new RectangleF(88, 94, 12, 12), legend.GetBound(100, 100, 1));
        Bitmap bmp = Paint(g => legend.Draw(g, 50, 50, 1));
        // Drawn at (50,50), the blue disc lies left of the point at x=44, while x=68 to its right
        // stays white.
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(44, 50).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(68, 50).ToArgb());
    }

    [Fact]
    public void LegendObj_CloneAndXmlKeepTypeAlignmentAndLine()
    {
        // Every non-default value set here must survive both Clone and the XML round trip checked
        // in the loop.
        LegendObj legend = new LegendObj("gas", Shape) { Type = ZedGraph.Legends.LegendType.Line, AlignH = ZedGraph.Legends.AlignH.Right,
            AlignV = ZedGraph.Legends.AlignV.Bottom, LineType = System.Drawing.Drawing2D.DashStyle.Dash, LineWidth = 5 };
        XmlDocument doc = new XmlDocument();
        doc.AppendChild(doc.CreateElement("ROOT"));
        legend.SaveToXml(doc.DocumentElement);
        LegendObj fromXml = new LegendObj("", "", false);
        fromXml.LoadFromXml(doc.DocumentElement);
        foreach (LegendObj copy in new[] { (LegendObj)legend.Clone(), fromXml })
        {
            Assert.Equal(ZedGraph.Legends.LegendType.Line, copy.Type);
            Assert.Equal(ZedGraph.Legends.AlignH.Right, copy.AlignH);
            Assert.Equal(ZedGraph.Legends.AlignV.Bottom, copy.AlignV);
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, copy.LineType);
            Assert.Equal(5, copy.LineWidth);
        }
    }

    [Fact]
    public void LegendPoint_CloneAndBinaryRoundTripKeepZ1AndDisplaySettings()
    {
        // The fourth constructor argument is the Z1 checked below. WellFont's size is changed
        // after construction, so the copies must carry that changed font rather than a default
        // one.
        LegendPoint point = new LegendPoint(30, 40, 50, 20) { IsShowWell = true, isShowLayerNO = false, IsVisiable = false, IsShowTriagonal = true };
        point.WellFont.Size = 20;
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, point);
        stream.Position = 0;
        foreach (LegendPoint copy in new[] { (LegendPoint)point.Clone(), (LegendPoint)new BinaryFormatter().Deserialize(stream) })
        {
            Assert.Equal(20, copy.Z1);
            Assert.True(copy.IsShowWell && copy.IsShowTriagonal);
            Assert.False(copy.isShowLayerNO || copy.IsVisiable);
            Assert.Equal(20, copy.WellFont.Size);
        }
    }
}
