/*
 * An owner-drawn combo box that lists every SymbolType name. Each row shows the symbol's outline,
 * built by LegendBorder.GetBorder, with the name beside it. Init must be called to fill the items.
 * SelectedType converts between the enum and the item text by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ZedGraph.Legends;

namespace ZedGraph.Dialog
{
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	public class SymbolTypeCombo : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
				
		public SymbolTypeCombo()
		{
			InitializeComponent();
			// OwnerDrawVariable makes the box call OnMeasureItem for each item's size and
			// OnDrawItem to paint it.
			DrawMode = DrawMode.OwnerDrawVariable;
			
			SetStyle( ControlStyles.DoubleBuffer, true );
				
		}
	
		// initialize the list with all the possible SymbolTypes
		public void Init()
		{
			this.Items.Clear();
			
			string title;
			
			//get all names in SymbolType
			string[] symbolTypeList = Enum.GetNames( typeof(SymbolType) );
			for(int i=0; i < symbolTypeList.Length; ++i)
			{
				title = symbolTypeList[i];
				this.Items.Add(title);
			}
			
			this.SelectedIndex = 0;
			
			
		}
			
			
			
		public SymbolType SelectedType
		{
			get
			{
			if( this.SelectedItem != null )
				{
					
					string title = this.SelectedItem.ToString();
					
					// The items are the enum's own names, so parsing the selected text returns the
					// matching value; the parse ignores case.
					return (SymbolType)Enum.Parse( typeof(SymbolType), title, true );
				}
				
				// With no item selected, None is reported.
				return SymbolType.None;
			}
			set
			{
			
				// The enum's name string is assigned, matching the name strings stored by Init.
				this.SelectedItem = value.ToString();
			}
		}
			
			
		protected override void OnDrawItem( DrawItemEventArgs e )
		{
		
			e.DrawBackground();

			// An index of -1 means there is no item to draw, so only the background and focus
			// rectangle are painted.
			if( e.Index != -1)
			{
				
				// draw the line
				
				Graphics g = e.Graphics;
				Rectangle r = e.Bounds;
				Rectangle rFirstRect = r;
				// The icon box's width is Left plus 25. With Left at 0, the icon spans 0 to 25 and
				// the text starts at x 25.
				rFirstRect.Width = rFirstRect.Left+25;
			

				Rectangle rSecondRect = r;
				r.X = rFirstRect.Right;
				 
				string title = this.Items[e.Index].ToString();
				
				// draw the line option
				SymbolType sb = (SymbolType)Enum.Parse( typeof(SymbolType), title, true );
				
				
				// The box shrinks 3 pixels on each side, so a 25-pixel box becomes 19 wide.
				rFirstRect.Inflate(-3,-3);
				using ( GraphicsPath path = LegendBorder.GetBorder(rFirstRect,1f,sb) )
				{
					if ( path != null )
					{
						e.Graphics.DrawPath( new Pen(Color.Black), path  );
					}
				}
				
				// draw the Title next to the line
				
				StringFormat fmt = new StringFormat();
				fmt.Alignment = StringAlignment.Near;

								
				// Rows without focus use window colours, and the focused row uses highlight
				// colours.
				if ( (e.State & DrawItemState.Focus) == 0 )
				{
					e.Graphics.FillRectangle( new SolidBrush( SystemColors.Window ), r);
					e.Graphics.DrawString( title, this.Font, new SolidBrush( SystemColors.WindowText ),r, fmt );
				}
				else
				{
					e.Graphics.FillRectangle( new SolidBrush( SystemColors.Highlight ), r );
					e.Graphics.DrawString( title, this.Font, new SolidBrush( SystemColors.HighlightText ),r, fmt );
				}
			
			}
				
		e.DrawFocusRectangle();
		
		
		}
			
			
		protected override void OnMeasureItem(MeasureItemEventArgs e) 
		{
			 
			int padding = 5;
			string borderTitle = this.Items[e.Index].ToString();   

			SizeF size = e.Graphics.MeasureString( borderTitle, this.Font );
		
			size.Height += padding;
		
			// Each row's height is the text height plus 5, truncated. For example, 13.6 + 5 = 18.6
			// gives 18.
			e.ItemHeight = (int)size.Height;
			e.ItemWidth = (int)(size.Width);


		}
		
	}
}
