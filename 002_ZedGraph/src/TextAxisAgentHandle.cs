/*
 * Turns rows of a data source into curves on a graph pane whose X axis is made of text labels,
 * each label holding a formula. SetGraphPane must run first: it stores the control and pane,
 * clears the pane's points, near-well items and achieves, and converts every label formula into
 * _formulas. Both LoadData overloads evaluate those formulas per row through CalculateFormula,
 * with GetSymbolValue supplying the row's field values. Each row with at least one evaluated
 * formula becomes a curve styled from GetLegend, which looks up a legend on the control or the
 * pane, or builds a default one.
 */
using System;
using System.Collections;
using System.Drawing;
using ZedGraph;
using ZedGraph.Algorithm;
using ZedGraph.Legends;

public class TextAxisAgentHandle : PolicyAgent
{
    #region datas

    /// <summary>
    /// Chooses where GetLegend looks for legends and is copied onto every curve this class adds.
    /// </summary>
    private bool _isAchieve;
    private string[] _formulas;
    private GraphPane _pane = null;
    private ZedGraphControl _control = null;
    public int _tmpIndex = 0;

    #endregion
    public TextAxisAgentHandle(bool isAchieve)
    {
        _isAchieve = isAchieve;
    }

    #region APIs

    public bool SetGraphPane(ZedGraphControl control, GraphPane pane)
    {
        _pane = pane;
        _control = control;
        _pane.ClearPoints();
        _pane.ClearNearWell();
        _pane.ClearAchieves();
        //检查x轴的公式的正确性
        if (_pane.XAxis.Scale.TextLabels.Length > 0)
        {
            _formulas = new string[_pane.XAxis.Scale.TextLabels.Length];
            for(int i = 0; i < _formulas.Length; i++)
            {
                bool b;
                // Formula i keeps position i, so dbValues[j] in LoadData lines up with text label
                // j.
                _formulas[i] = AutoValueMaker.ConvertFormula(_pane.XAxis.Scale.TextLabels[i].Formula,
                    _control.AvailableTables, _pane.ExplainType, out b);
                // Stops at the first formula that fails to convert, leaving the later entries of
                // _formulas unset.
                if (!b)
                    return false;
            }
            return true;
        }
        // Without text labels the pane is rejected and _formulas is not built. LoadData checks the
        // same label count before it uses _formulas.
        return false;
    }

    public void LoadData(IDataSource source, bool byGridChecker)
    {
        if (_pane.XAxis.Scale.TextLabels != null)
        {
            if (_pane.XAxis.Scale.TextLabels.Length > 0)
            {
                for (int i = 0; i < source.GetRowCount(); i++)
                {
                    //不被选中则continue
                    if (byGridChecker && !source.RowIsChecked(i))
                        continue;
                    FieldValues values = new FieldValues(source, i);
                    //根据公式，得到邦点值
                    CalculateFormula calPian = new CalculateFormula(new CalculateFormula.GetSymbolValue(GetSymbolValue), values);
                    // A row is plotted if any one formula evaluates. With three labels and only
                    // the second succeeding, the curve still gets three Y values, and the other
                    // two are whatever Calculate wrote out.
                    bool bAdd = false;
                    double[] dbValues = new double[_formulas.Length];
                    for (int j = 0; j < dbValues.Length; j++)
                    {
                        if (calPian.Calculate(_formulas[j], out dbValues[j]))
                        {
                            bAdd = true;
                        }
                    }
                    //增加一条曲线
                    if (bAdd)
                    {
                        string keyValue = AutoValueMaker.PhraseValue(source.Keys, 
                            source.FormatString, values);
                        // Only Y values are passed, one per text label in label order.
                        LineItem curve = _pane.AddCurve(keyValue, null, dbValues, Color.Red);
                        curve.DataSource = values;
                        curve.Line.Width = 2;
                        curve.Line.IsAntiAlias = true;
                        curve.IsAchieve = _isAchieve;
                        LegendObj leg;
                        // GetLegend as shown always returns true, so the label, color and symbol
                        // always come from the found or default legend.
                        if (GetLegend(curve, out leg))
                        {
                            curve.Label.Text= keyValue;
                            curve.Color = leg.ForcePen;
                            curve.Symbol = new Symbol(leg.BorderType, leg.ForcePen);
                        }
                    }
                }
            }
        }
    }

    //key/row专门用来双击数据网格的用的
    public void LoadData(IDataSource source, string key, int row, bool byGridChecker)
    {
        if (_pane.XAxis.Scale.TextLabels != null)
        {
            if (_pane.XAxis.Scale.TextLabels.Length > 0)
            {
                ArrayList pts = new ArrayList();
                //now,the curve's count
                int count = _pane.CurveList.Count;
                int m = source.GetRowCount();
                int start = 0;
                // A non-negative row narrows the loop to that single row, so row 4 runs only i =
                // 4. A negative row processes every row.
                if (row >= 0)
                {
                    start = row;
                    m = row + 1;
                }
                for (int i = start ; i < m; i++)
                {
                    //不被选中则continue
                    if( byGridChecker && !source.RowIsChecked(i))
                        continue;
                    FieldValues values = new FieldValues(source, i);
                    //根据公式，得到邦点值
                    CalculateFormula calPian = new CalculateFormula(new CalculateFormula.GetSymbolValue(GetSymbolValue), values);
                    bool bAdd = false;
                    double[] dbValues = new double[_formulas.Length];
                    for (int j = 0; j < dbValues.Length; j++)
                    {
                        if (calPian.Calculate(_formulas[j], out dbValues[j]))
                        {
                            bAdd = true;
                        }
                    }
                    //增加一条曲线
                    if (bAdd)
                    {
                        //是否是唯一值
                        _pane.InsertUniqueValue(values, key, pts);
                        string keyValue = AutoValueMaker.PhraseValue(source.Keys,
                            source.FormatString, values);
                        LineItem curve = _pane.AddCurve(keyValue, null, dbValues, Color.Red);
                        curve.DataSource = values;
                        curve.Line.Width = 2;
                        curve.IsAchieve = _isAchieve;
                        LegendObj leg;
                        if (GetLegend(curve, out leg))
                        {
                            curve.Label.Text = keyValue;
                            curve.Color = leg.ForcePen;
                            curve.Symbol = new Symbol(leg.BorderType, leg.ForcePen);
                        }
                    }
                }//end_for_each_row
                _pane.RemoveCurve(count, key, pts);
            }
        }
    }

    /// <summary>
    /// 由测线点得到XYZ值
    /// </summary>
    public bool CalculateXYZ(object data, out double x, out double y, out double z, out double z1)
    {
        z1 = z = y = x = 0;
        // The cast throws InvalidCastException when data is not a UserData. Otherwise every output
        // is zero and the method reports failure.
        UserData userData = (UserData)data;
        return false;
    }

    public bool GetLegend(object v, out LegendObj legend)
    {
        // v must be a LineItem whose DataSource holds the row's field values.
        LineItem curve = (LineItem)v;
        legend = null;

        if (_isAchieve)
        {
            legend = _control.AchieveLegends.Find(curve.DataSource);
        }
        else
        {
            legend = _pane.LegendLists.FindLegend(curve.DataSource);
        }
        // The default legend's text joins YPJH, a dash, QSSD and CH, skipping any missing field.
        // YPJH "A", QSSD "3" and CH "1" give "A-31", and a missing YPJH also drops the dash.
        if (legend == null)
        {
            FieldValue v1 = curve.DataSource.Find("QSSD");
            FieldValue v2 = curve.DataSource.Find("YPJH");
            FieldValue v3 = curve.DataSource.Find("CH");
            string str = string.Empty;
            if (v2 != null)
            {
                str = v2.Value + "-";
            }
            if (v1 != null)
            {
                str += v1.Value;
            }
            if (v3 != null)
            {
                str += v3.Value;
            }
            // The format string has no placeholder, so the argument 1 leaves it unchanged.
            legend = new LegendObj(str, string.Format(
                "R50,50 G25,25 B255.0.0 C25,25", 1));
            legend.ForcePen = System.Drawing.Color.Green;
            legend.BorderType = SymbolType.Square;
            legend.Type = LegendType.Border;
        }
        return true;
    }

    #endregion

    /// <summary>
    /// Symbol callback for CalculateFormula: the symbol name is looked up as a field of the row. An
    /// empty field counts as 0 with success, and text such as "12.5" parses to 12.5 using the
    /// current culture. Unparseable text or a missing field sets bOK to false.
    /// </summary>
    private double GetSymbolValue(string formula, object value, out bool bOK)
    {
        FieldValues values = (FieldValues)value;
        if (values.Contains(formula))
        {
            FieldValue v = (FieldValue)values[formula];
            if (v != null)
            {
                if (v.Value == string.Empty)
                {
                    bOK = true;
                    return 0;
                }
                double dbValue;
                bOK = double.TryParse(v.Value, out dbValue);
                return dbValue;
            }
        }
        bOK = false;
        return 0;
    }
}
