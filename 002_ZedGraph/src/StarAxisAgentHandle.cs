/*
 * Fills the star chart held as the first curve of a GraphPane with one StarCurve per data row.
 * SetGraphPane must run first: it stores the pane and control and converts each axis formula of
 * the StarItem once into _formulas. LoadData then evaluates those formulas per row through
 * CalculateFormula, which asks GetSymbolValue for field values, and gives each new curve its row
 * data and a legend lookup. Nothing happens when the pane's first curve is not a StarItem.
 */
using System;
using System.Collections;
using ZedGraph.Legends;
using ZedGraph;
using ZedGraph.Algorithm;

/// <summary>
/// StarAxisAgentHandle 的摘要说明
/// </summary>
public class StarAxisAgentHandle : PolicyAgent
{
    private string[] _formulas;
    private GraphPane _pane = null;
    private ZedGraphControl _control = null;
    /// <summary>
    /// Read by GetLegend to choose the colour of a fallback legend; not changed in this class.
    /// </summary>
    public int _tmpIndex = 0;
    public StarAxisAgentHandle()
	{

	}

    /// <summary>
    /// Returns false when the first curve is not a StarItem or a formula fails to convert; a
    /// failure stops the loop and leaves later entries of _formulas null.
    /// </summary>
    public bool SetGraphPane(ZedGraphControl control, GraphPane pane)
   {
        _pane = pane;
        _control = control;
        if (_pane.CurveList.Count > 0 && _pane.CurveList[0] is StarItem)
        {
            StarItem item = (StarItem)_pane.CurveList[0];
            _formulas = new string[item.Coords.Count];
            bool retValue;
            for (int i = 0; i < item.Coords.Count; i++)
            {
                _formulas[i] = AutoValueMaker.ConvertFormula(item.Coords[i].Formula, _control.AvailableTables, _pane.ExplainType, out retValue);
                if (!retValue)
                    return false;
            }
            return true;
        }
        return false;
    }

    public void LoadData(IDataSource source, bool byGridChecker)
    {
        if (_pane.CurveList.Count > 0 && _pane.CurveList[0] is StarItem)
        {
            StarItem item = (StarItem)_pane.CurveList[0];
            for (int j = 0; j < source.GetRowCount(); j++)
            {
                // With byGridChecker set, only rows the source reports as checked are used.
                if (!byGridChecker || source.RowIsChecked(j))
                {
                    FieldValues dataSource = new FieldValues(source, j);
                    CalculateFormula cal = new CalculateFormula(new CalculateFormula.GetSymbolValue(GetSymbolValue), dataSource);
                    bool hasCoordinate = false;
                    double temp;
                    StarCurve curve = new StarCurve();
                    // Only formulas that evaluate add a point, so later values shift one axis
                    // earlier; five axes with the third failing give four points. A row with no
                    // successful formula adds no curve.
                    for (int i = 0; i < _formulas.Length; i++)
                    {
                        if (cal.Calculate(_formulas[i], out temp))
                        {
                            hasCoordinate = true;
                            curve.Points.Add(temp);
                        }
                    }
                    if (hasCoordinate)
                    {
                        item.Curves.Add(curve);
                        // Set before GetLegend, which reads the curve's row fields.
                        curve.DataSource = dataSource;
                        LegendObj legend;
                        if (GetLegend(curve, out legend))
                        {
                        }
                    }
                }
            }
        }
    }

    public void LoadData(IDataSource source, string key, int row, bool byGridChecker)
    {
        if (_pane.CurveList.Count > 0 && _pane.CurveList[0] is StarItem)
        {
            StarItem item = (StarItem)_pane.CurveList[0];
            ArrayList list = new ArrayList();
            // Curve count before this call, passed with key and the values InsertUniqueValue
            // collects to RemoveStarCurve after the loop.
            int recountCount = item.Curves.Count;
            int rowCount = source.GetRowCount();
            int start = 0;
            if (row >= 0)
            {
                start = row;
                // With row >= 0 the bound becomes row + 1, so rows up to and including row are
                // visited.
                rowCount = row + 1;
            }
            start = 0;
            for (int j = start; j < rowCount; j++)
            {
                if (!byGridChecker || source.RowIsChecked(j))
                {
                    FieldValues dataSource = new FieldValues(source, j);
                    CalculateFormula cal = new CalculateFormula(new CalculateFormula.GetSymbolValue(GetSymbolValue), dataSource);
                    bool hasCoordinate = false;
                    double temp;
                    StarCurve curve = new StarCurve();
                    for (int i = 0; i < _formulas.Length; i++)
                    {
                        if (cal.Calculate(_formulas[i], out temp))
                        {
                            hasCoordinate = true;
                            curve.Points.Add(temp);
                        }
                    }
                    if (hasCoordinate)
                    {
                        _pane.InsertUniqueValue(dataSource,key,list);                        
                        item.Curves.Add(curve);                        
                        curve.DataSource = dataSource;
                        LegendObj legend;
                        if (GetLegend(curve, out legend))
                        {
                        }
                    }
                }
            }
            _pane.RemoveStarCurve(item, recountCount, key, list);
        }
    }

    /// <summary>
    /// Returns false with all four outputs 0; data must still be a UserData or the cast throws.
    /// </summary>
    public bool CalculateXYZ(object data, out double x, out double y, out double z, out double z1)
    {
        UserData ud = (UserData)data;
        x = y = z = z1 = 0;
        return false;
    }

    /// <summary>
    /// Get the legend object according the data that given
    /// </summary>
    /// <param name="v">Data filed that used to find the legend object</param>
    /// <param name="legend"></param>
    /// <returns></returns>
    public bool GetLegend(object v, out LegendObj legend)
    {
        StarCurve curve = (StarCurve)v;
        legend = null;
        // Tries the pane's legend lists first; on no match builds a legend named from the YPJH and
        // QSSD field values, e.g. "3-7" with both present or "7" without YPJH. That legend is not
        // added to any list here, and true is returned in every case.
        legend = _pane.LegendLists.FindLegend(curve.DataSource);
        if (legend == null)
        {
            FieldValue fv = curve.DataSource.Find("QSSD");            
            FieldValue bh = curve.DataSource.Find("YPJH");
            string name = string.Empty;
            if (bh != null)
            {
                name = bh.Value + "-";
            }
            if (fv != null)
            {
                name += fv.Value;
            }
            legend = new LegendObj(name, string.Format("R{0},{0} G{1},{1} B255.{2}.{3} C{4},{4}", 50, 25, 0, 0, 25));
            legend.ForcePen = AutoValueMaker.GetColor(_tmpIndex * 50);
            legend.BorderType = SymbolType.Square;
            legend.Type = LegendType.Border;
        }       
        return true;
    }

    /// <summary>
    /// Callback for CalculateFormula giving the numeric value of the named row field. An empty
    /// string counts as 0 with success; unparsable text gives 0 with bOK false, as does a missing
    /// or null field.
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
                double t;
                bOK = double.TryParse(v.Value, out t);
                return t;
            }
            else
            {
                bOK = false;
                return 0;
            }
        }
        else
        {
            bOK = false;
            return 0;
        }
    }
}
