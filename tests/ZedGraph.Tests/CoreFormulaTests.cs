/*
 * Checks the formula evaluators and the table-to-SQL helpers. CalculateFormula is checked on
 * arithmetic, functions, a named variable supplied by a callback, and on rejected input, where
 * ErrMessage must be set. Interpreter2 keeps static state: DoFormula builds a tree and sets the
 * static Error flag, and SetVariable values are read each time a tree's Value is taken.
 * AutoValueMaker tests build SimplyTables from a comma-separated list, add fields, then rewrite
 * formulas into column names and SQL joins.
 */
using System;
using System.Collections;
using ZedGraph;
using ZedGraph.Algorithm;
using ZedGraph.Dialog;
using ZedGraph.Legends;
using Xunit;

// Formula evaluation: CalculateFormula, Interpreter2, AutoValueMaker.
public class CoreFormulaTests
{
    /// <summary>
    /// Resolver passed to CalculateFormula. Only the name M1 is known and yields 10; any other name
    /// reports failure through ok.
    /// </summary>
    static double Symbol(string name, object value, out bool ok)
    {
        ok = name == "M1";
        return ok ? 10 : 0;
    }

    [Theory]
    [InlineData("2+3*4", 14)]
    [InlineData("(1+2)*3", 9)]
    [InlineData("2-3*4+5", -5)]
    [InlineData("8-2*3-1", 1)]
    [InlineData("2*-3", -6)]
    [InlineData("pow(2,3)+M1", 18)]
    [InlineData("log(100,10)", 2)]
    [InlineData("sqrt(pow2(3))+sin(0)", 3)]
    [InlineData("pow(M1/5,pow2(2)-1)", 8)]
    public void CalculateFormula_EvaluatesVariablesAndFunctions(string formula, double expected)
    {
        double result;
        Assert.True(new CalculateFormula(Symbol, null).Calculate(formula, out result));
        Assert.Equal(expected, result, 9);
    }

    [Theory]
    [InlineData("2+")]          // an operator without its operand
    [InlineData("X1*2")]        // an unknown variable
    [InlineData("foo(1)")]      // an unknown function
    [InlineData("pow(2)")]      // too few arguments
    [InlineData("sin(1")]       // no closing bracket
    [InlineData("4/(2-2)")]     // division by zero
    [InlineData("()")]          // empty brackets
    public void CalculateFormula_RejectsABadFormula(string formula)
    {
        double result;
        CalculateFormula calc = new CalculateFormula(Symbol, null);
        // Each bad input must make Calculate return false and leave a non-empty ErrMessage.
        Assert.False(calc.Calculate(formula, out result));
        Assert.NotEqual("", calc.ErrMessage);
    }

    [Fact]
    public void Interpreter2_ParsesOnceAndReadsVariablesWhenEvaluated()
    {
        VFFormelElement tree = Interpreter2.DoFormula("x^2+sin(90)*(a-1)");
        Assert.False(Interpreter2.Error);
        // Variables are numbered by their order of appearance, and the tree is evaluated only when
        // Value is read.
        Interpreter2.SetVariable(0, 3);  // x
        Interpreter2.SetVariable(1, 5);  // a
        // With x = 3 and a = 5: 3² + sin(90) · 4 = 9 + 1 · 4 = 13. The sine gives 1 here, which
        // fits an argument in degrees.
        Assert.Equal(13, tree.Value, 9);
        Interpreter2.SetVariable(0, 1);
        // Only x changes, and the same tree is read again: 1 + 4 = 5.
        Assert.Equal(5, tree.Value, 9);
        Assert.Equal(Math.PI * 2, Interpreter2.DoFormula("PI*2").Value, 9);
    }

    [Theory]
    [InlineData("1+")]
    [InlineData("")]
    [InlineData("q*2")]
    [InlineData("(")]
    public void Interpreter2_FlagsABadFormula(string formula)
    {
        // A failed parse yields a tree whose Value is 0, and it sets the static Error flag.
        Assert.Equal(0, Interpreter2.DoFormula(formula).Value);
        Assert.True(Interpreter2.Error);
    }

    static SimplyTables Tables()
    {
        // The list is read in groups of five. The last word, "short", cannot fill a group and is
        // dropped, leaving the QCSJB and YXB tables.
        SimplyTables tables = AutoValueMaker.CovertLinkedTables("QCSJB,Gas,JH,JS,gas,YXB,Oil,JH,JS,oil,short");
        tables[0].Add("C1GZIZ", new FieldName("C1", "c1gziz", "C1L", true, 0));
        tables[0].Add("C2GZIZ", new FieldName("C2", "c2gziz", "C2L", true, 0));
        tables[1].Add("DEN", new FieldName("Den", "den", "DENL", true, 0));
        return tables;
    }

    [Fact]
    public void AutoValueMaker_ConvertsTableFieldsToColumnsAndBuildsTheJoin()
    {
        SimplyTables tables = Tables();
        Assert.Equal(2, tables.Count);  // the trailing short group is dropped
        bool ok;
        Assert.Equal("C1GZIZ/(C1GZIZ+C2GZIZ)*100",
            AutoValueMaker.ConvertFormula("QCSJB.C1GZIZ/(QCSJB.C1GZIZ+QCSJB.c2gziz)*100", tables, ExplainType.Points, out ok));
        // In Layer mode each field becomes the third FieldName argument given when it was added,
        // C1L and DENL.
        Assert.Equal("C1L+DENL", AutoValueMaker.ConvertFormula("QCSJB.C1GZIZ+YXB.DEN", tables, ExplainType.Layer, out ok));

        SimplyTable first;
        // The field list and the join on JH and JS come from the two tables the formula names. The
        // first table, QCSJB, is returned through the out parameter.
        Assert.Equal("select QCSJB.JH JH,QCSJB.JS JS,QCSJB.EXTFIELDS,YXB.EXTFIELDS,C1GZIZ,DEN from QCSJB,YXB Where 1=1 And QCSJB.JH=YXB.JH and QCSJB.JS=YXB.JS",
            AutoValueMaker.GetSQLFromFormula("QCSJB.C1GZIZ*2+YXB.DEN", tables, ExplainType.Points, out first, out ok));
        Assert.True(ok);
        Assert.Same(tables[0], first);
        // A table not in the list sets ok to false.
        AutoValueMaker.GetSQLFromFormula("NOPE.X+1", tables, ExplainType.Points, out first, out ok);
        Assert.False(ok);

        FieldValues fvs = new FieldValues();
        fvs.Add("C1GZIZ", new FieldValue("C1GZIZ", "1"));
        Assert.True(AutoValueMaker.ContainField(fvs, tables, "QCSJB.C1GZIZ*2"));
        // ContainField is false here because DEN is not among the supplied values.
        Assert.False(AutoValueMaker.ContainField(fvs, tables, "QCSJB.C1GZIZ+YXB.DEN"));
    }

    [Fact]
    public void AutoValueMaker_JoinsEachFurtherTableWithItsOwnClause()
    {
        // Three tables of five words each. The formula joins all three to the first table.
        SimplyTables tables = AutoValueMaker.CovertLinkedTables("A,a,JH,JS,a,B,b,JH,JS,b,C,c,JH,JS,c");
        tables[0].Add("X", new FieldName("X", "x", "XL", true, 0));
        tables[1].Add("Y", new FieldName("Y", "y", "YL", true, 0));
        tables[2].Add("Z", new FieldName("Z", "z", "ZL", true, 0));
        SimplyTable first;
        bool ok;
        Assert.EndsWith("Where 1=1 And A.JH=B.JH and A.JS=B.JS And A.JH=C.JH and A.JS=C.JS",
            AutoValueMaker.GetSQLFromFormula("A.X+B.Y+C.Z", tables, ExplainType.Points, out first, out ok));
    }

    [Fact]
    public void Interpreter2_ParsesABracketedFormulaAfterAnUnbalancedOne()
    {
        // The unbalanced formula sets Error. The next call must start clean and parse (1 + 2) to 3
        // with Error cleared.
        Interpreter2.DoFormula("(1+2");
        Assert.True(Interpreter2.Error);
        Assert.Equal(3, Interpreter2.DoFormula("(1+2)").Value);
        Assert.False(Interpreter2.Error);
    }

    [Fact]
    public void Formulas_ReadDottedDecimalsUnderACommaCulture()
    {
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // de-DE uses a comma as its decimal separator. Both evaluators must still read "1.5" as
        // one and a half.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            double result;
            Assert.True(new CalculateFormula(Symbol, null).Calculate("1.5*2", out result));
            Assert.Equal(3, result, 9);
            Assert.Equal(3, Interpreter2.DoFormula("1.5*2").Value, 9);
        }
        finally
        {
            // The original culture is restored in finally so that later tests on this thread are
            // not affected even if an assertion fails.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void Spline_SolvesTheEndRowsAndFitsAClosedCurveAsItsTransposed()
    {
        PointPairList fit = new PointPairList();
        SmoothCurve.SPLine(new PointPairList(new double[] { 0, 1, 2 }, new double[] { 0, 1, 0 }), fit, 1, 1);
        // With nodes (0,0), (1,1) and (2,0) and one point per gap, fit[1] lies at x = 0.5. The
        // cubic-spline formula there gives 0.5 + (0.375 · 1.2 + 0.375 · 2.4) / 6 = 0.5 + 0.225 =
        // 0.725.
        Assert.Equal(0.725, fit[1].Y, 9);  // second derivatives -1.2, -2.4, -1.2

        PointPairList closed = new PointPairList(), transposed = new PointPairList();
        SmoothCurve.SPLine(new PointPairList(new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }), closed, 2, 0);
        SmoothCurve.SPLine(new PointPairList(new double[] { 0, 0, 1, 1 }, new double[] { 0, 1, 1, 0 }), transposed, 2, 0);
        // Swapping X and Y in the input must swap them in the closed fit, point for point.
        for (int i = 0; i < closed.Count; i++)
            Assert.Equal(transposed[i].Y, closed[i].X, 9);
    }

    [Fact]
    public void Complex_PowerIsTheSquaredMagnitude()
    {
        // For 3 + 4i, the squared magnitude is 3² + 4² = 25.
        Assert.Equal(25, new Complex(3, 4).Power(), 9);
    }
}
