/*
 * Converts a pane's formulas into a form that can be evaluated, then computes point coordinates
 * from field values. SetGraphPane must run first: it picks the layout from the pane's first curve,
 * stores the pane and control, and fills the converted formula fields. CalculateXYZ then evaluates
 * those fields against one record's field values through GetSymbolValue. GetLegend maps a legend
 * point to a legend object. The archive subclass converts every formula as layer data and reads
 * legends from the control's archive list.
 */
using System;
using ZedGraph;
using ZedGraph.Algorithm;
using ZedGraph.Legends;

/// <summary>
/// Converts the pane's axis formulas and evaluates them against field values.
/// </summary>
public class SimpleDataHandler : PolicyAgent
{
	/// <summary>
	/// Which converted formulas get filled depends on the layout: x and y always, z for triangular
	/// and square items, and z1 only for square items.
	/// </summary>
	protected string _formulax;
	protected string _formulay;
	protected string _formulaz;
	protected string _formulaz1;

	protected GraphPane _pane = null;
	protected ZedGraphControl _control = null;
	/// <summary>
	/// SetGraphPane sets these when the first curve has that type, and CalculateXYZ uses them to
	/// decide how many formulas to evaluate.
	/// </summary>
	protected TriagonalItem _triagonalItem = null;
	protected SquareItem _squareItem = null;

	public SimpleDataHandler()
	{
	}

	public virtual bool SetGraphPane( ZedGraphControl control, GraphPane pane )
	{
		bool ok = false;
		_pane = pane;
		_control = control;

		// The first curve decides the layout: three formulas for a triangular item, four for a
		// square one, otherwise the X and Y axis formulas. Only an X/Y pane has its curves
		// cleared; a triangular or square pane keeps its item, which draws its points.
		if ( pane.CurveList.Count > 0 && pane.CurveList[0] is TriagonalItem )
		{
			_triagonalItem = (TriagonalItem)pane.CurveList[0];
			// Each conversion runs only if the previous one succeeded, so the returned flag
			// reports the first failure and the later formula fields keep their earlier values.
			_formulax = AutoValueMaker.ConvertFormula( _triagonalItem.Formula1.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _triagonalItem.Formula2.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulaz = AutoValueMaker.ConvertFormula( _triagonalItem.Formula3.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
		}
		else if ( pane.CurveList.Count > 0 && pane.CurveList[0] is SquareItem )
		{
			_squareItem = (SquareItem)pane.CurveList[0];
			_formulax = AutoValueMaker.ConvertFormula( _squareItem.FormulaLeft.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _squareItem.FormulaBottom.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulaz = AutoValueMaker.ConvertFormula( _squareItem.FormulaRight.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulaz1 = AutoValueMaker.ConvertFormula( _squareItem.FormulaTop.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
		}
		else
		{
			_pane.ClearCurves();
			_formulax = AutoValueMaker.ConvertFormula( _pane.XAxis.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _pane.YAxis.Formula, _control.AvailableTables, _pane.ExplainType, out ok );
		}
		return ok;
	}

	/// <summary>
	/// The calculation is placed before "&amp;&amp;" in each line, so every formula is evaluated
	/// and every out value is set even after a failure. The result is true only if all formulas
	/// succeed. Coordinates a layout lacks come back as zero; for example, an X/Y pane returns z =
	/// z1 = 0.
	/// </summary>
	public bool CalculateXYZ( object data, out double x, out double y, out double z, out double z1 )
	{
		CalculateFormula calculator;
		bool ok;

		if ( _triagonalItem != null )
		{
			z1 = 0d;
			// The calculator resolves each symbol by calling GetSymbolValue with this same data
			// object, so data must be a FieldValues collection.
			calculator = new CalculateFormula( new CalculateFormula.GetSymbolValue( GetSymbolValue ), data );
			ok = calculator.Calculate( _formulax, out x );
			ok = calculator.Calculate( _formulay, out y ) && ok;
			ok = calculator.Calculate( _formulaz, out z ) && ok;
			return ok;
		}
		else if ( _squareItem != null )
		{
			calculator = new CalculateFormula( new CalculateFormula.GetSymbolValue( GetSymbolValue ), data );
			ok = calculator.Calculate( _formulax, out x );
			ok = calculator.Calculate( _formulay, out y ) && ok;
			ok = calculator.Calculate( _formulaz, out z ) && ok;
			ok = calculator.Calculate( _formulaz1, out z1 ) && ok;
			return ok;
		}
		else
		{
			z = 0d;
			z1 = 0d;
			calculator = new CalculateFormula( new CalculateFormula.GetSymbolValue( GetSymbolValue ), data );
			ok = calculator.Calculate( _formulax, out x );
			ok = calculator.Calculate( _formulay, out y ) && ok;
			return ok;
		}
	}

	/// <summary>
	/// Always returns true: a data source with no legend in the pane's legend lists gets a fixed
	/// fallback legend instead.
	/// </summary>
	public virtual bool GetLegend( object v, out LegendObj legend )
	{
		LegendPoint point = (LegendPoint)v;
		legend = _pane.LegendLists.FindLegend( point.DataSource );
		if ( legend == null )
			legend = new LegendObj( "δ֪", string.Format( "R50,50 G25,25 C25,25" ) );
		return true;
	}

	private double GetSymbolValue( string formula, object value, out bool bOK )
	{
		FieldValues fieldValues = (FieldValues)value;
		// Symbols are looked up by their upper-cased name, so a stored key matches only if it is
		// upper-case.
		if ( fieldValues.Contains( formula.ToUpper() ) )
		{
			FieldValue field = (FieldValue)fieldValues[formula.ToUpper()];
			if ( field != null )
			{
				// An empty field counts as zero and succeeds. A non-numeric field fails with a
				// result of 0, and so does a missing one. A value of "3.5" gives 3.5, parsed with
				// the current culture.
				if ( field.Value == string.Empty )
				{
					bOK = true;
					return 0d;
				}
				double result;
				bOK = double.TryParse( field.Value, out result );
				return result;
			}
		}
		bOK = false;
		return 0d;
	}
}

/// <summary>
/// Handler for archived data, always converting formulas as layer data.
/// </summary>
public class AchieveDataHandler : SimpleDataHandler
{
	public AchieveDataHandler()
	{
	}

	/// <summary>
	/// Works like the base version, except that every formula is converted as layer data whatever
	/// the pane's explanation type, and an X/Y pane keeps its curves.
	/// </summary>
	public override bool SetGraphPane( ZedGraphControl control, GraphPane pane )
	{
		bool ok = false;
		_pane = pane;
		_control = control;

		if ( pane.CurveList.Count > 0 && pane.CurveList[0] is TriagonalItem )
		{
			_triagonalItem = (TriagonalItem)pane.CurveList[0];
			_formulax = AutoValueMaker.ConvertFormula( _triagonalItem.Formula1.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _triagonalItem.Formula2.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulaz = AutoValueMaker.ConvertFormula( _triagonalItem.Formula3.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
		}
		else if ( pane.CurveList.Count > 0 && pane.CurveList[0] is SquareItem )
		{
			_squareItem = (SquareItem)pane.CurveList[0];
			_formulax = AutoValueMaker.ConvertFormula( _squareItem.FormulaLeft.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _squareItem.FormulaBottom.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulaz = AutoValueMaker.ConvertFormula( _squareItem.FormulaRight.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulaz1 = AutoValueMaker.ConvertFormula( _squareItem.FormulaTop.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
		}
		else
		{
			_formulax = AutoValueMaker.ConvertFormula( _pane.XAxis.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
			if ( ok )
				_formulay = AutoValueMaker.ConvertFormula( _pane.YAxis.Formula, _control.AvailableTables, ExplainType.Layer, out ok );
		}
		return ok;
	}

	public override bool GetLegend( object v, out LegendObj legend )
	{
		LegendPoint point = (LegendPoint)v;
		// Legends come from the control's archive legend list instead of the pane's lists; the
		// fallback matches the base handler.
		legend = _control.AchieveLegends.Find( point.DataSource );
		if ( legend == null )
			legend = new LegendObj( "δ֪", string.Format( "R50,50 G25,25 C25,25" ) );
		return true;
	}
}

internal class Script
{
	public Script()
	{
	}

	/// <summary>
	/// Returns the plain handler, so formulas use the pane's own explanation type and legends come
	/// from the pane's lists.
	/// </summary>
	public static PolicyAgent CreatePolicyAgent()
	{
		return new SimpleDataHandler();
	}
}
