/*
 * Opens a property dialog for the current selection in a ZedGraphControl. The first selected curve
 * is used if there is one, otherwise the first selected graph object. Its type picks the dialog,
 * and the first matching test wins. Every dialog gets the whole selection, not just the chosen
 * item. If nothing matches, the pane's coordinate setup is opened instead.
 */
namespace ZedGraph.Dialog
{
	/// <summary>
	/// Summary description for DialogOpener.
	/// </summary>
	public class DialogOpener
	{
		public static void Open( ZedGraphControl control, GraphPane pane, Selection selection )
		{

			object obj = null;

			// Selected curves take precedence over graph objects. If both are empty, obj stays
			// null, no type test matches, and control falls to the final else.
			if( selection.Count > 0 )
				obj = selection[0];
			else if( selection.GraphObjs.Count > 0 )
				obj = selection.GraphObjs[0];

			// A LineItem qualifies only when its line uses StepType.Closed; other line items fall
			// through to the later tests.
			if( (obj is LineItem && ((LineItem)obj).Line.StepType == StepType.Closed)
				|| obj is GraphRegion )
			{
				ValueRegionProperty dlg = new ValueRegionProperty( control.SymbolResource, selection );
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					// The control is repainted only when the dialog returns OK, so a cancelled
					// dialog causes no redraw.
					control.Invalidate();
				}		
			}
			else if( obj is TextObj )
			{
				FontSet dlg = new FontSet(control.ResourceManager, selection);
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					control.Invalidate();
				}
			}
			else if(obj is ArrowObj )
			{
				ArrowSet dlg = new ArrowSet( control.ResourceManager, selection );
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					control.Invalidate();
				}
			}
			else if(obj is PolyObj )
			{
				PolySet dlg = new PolySet( control.ResourceManager, selection );
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					control.Invalidate();
				}
			}
			else if(obj is LineObj )
			{
				LineObjDlg dlg = new LineObjDlg( control.ResourceManager, selection );
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					control.Invalidate();
				}
			}
			else if(obj is BoxObj )
			{
				EllipseSet dlg = new EllipseSet( control.ResourceManager, selection);
				if(dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
				{
					control.Invalidate();
				}
			}
			else if(obj is LegendListsObj )
			{
                LegendListSet dlg = new LegendListSet(control.ResourceManager, selection);
                if (dlg.ShowDialog(control) == System.Windows.Forms.DialogResult.OK)
                {
                    control.Invalidate();
                }
			}
			else
			{
				// Reached for a null selection or any type not tested above.
				control.SetCoord(pane);
			}
		}
	}
}
