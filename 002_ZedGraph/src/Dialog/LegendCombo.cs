/*
 * An owner-drawn ComboBox whose items are LegendObj entries read from XML. LoadLegends picks one
 * node by XPath, clears the list and walks the node recursively, adding an item for every node
 * whose first child carries text. Each item is drawn as a bordered legend swatch at the left with
 * its name beside it, and its height is measured from its ToString text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph.Legends;

namespace ZedGraph.Dialog
{
	using AlignH = ZedGraph.Legends.AlignH;
	using AlignV = ZedGraph.Legends.AlignV;

	/// <summary>
	/// Summary description for LegendCombo.
	/// </summary>
	[ToolboxBitmap(typeof(ComboBox))]
	public class LegendCombo : ComboBox
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		
		public LegendCombo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// OwnerDrawVariable makes the control call OnMeasureItem for each item as well as
			// OnDrawItem.
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.SetStyle(ControlStyles.DoubleBuffer,true);
		}

        public LegendObj SelectedLegendObj
        {
            get
            {
                // Returns null when nothing is selected, and throws if the selected item is not a
                // LegendObj.
                return (LegendObj)this.SelectedItem;
            }
        }

        public void LoadLegends(System.Xml.XmlNode stream, string nodeXPath)
        {
            System.Xml.XmlNode node = stream.SelectSingleNode(nodeXPath);
            // When the XPath matches nothing, the current items stay as they are.
            if (node != null)
            {
                Items.Clear();
                InsertItem(node);
            }
        }

        public void InsertItem(System.Xml.XmlNode xn)
        {
            string strText = string.Empty;
            // A node whose first child has text becomes one item, named by its NAME attribute,
            // which must exist or the lookup throws. Otherwise the node's children are searched,
            // so text nodes and empty elements add nothing.
            if (xn.FirstChild != null)
                strText = xn.FirstChild.Value;
            if (strText == null)
                strText = string.Empty;
            if (strText != string.Empty)
                Items.Add(new LegendObj(xn.Attributes["NAME"].Value, strText));
            else
            {
                foreach (System.Xml.XmlNode subXn in xn.ChildNodes)
                    InsertItem(subXn);
            }
        }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index !=-1)
			{
			
				Graphics g = e.Graphics;
				Rectangle r = e.Bounds;
				Rectangle r1 = r;

				// The swatch spans from the item's left edge to Left+25, and the text area starts
				// at the swatch's right edge.
				r1.Width = r1.Left+25;
				r.X = r1.Right;

                LegendObj li = (LegendObj)Items[e.Index];

                g.DrawRectangle(new Pen(Color.Black, 2),r1.X, r1.Y, r1.Width, r1.Height);
				
				li.Draw(g,r1, AlignV.Center,AlignH.Center);
			
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment=StringAlignment.Near;

				// Without focus the name is drawn in window colours; with focus it uses the
				// highlight colours.
				if ((e.State & DrawItemState.Focus) == 0) 
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), r);
					e.Graphics.DrawString(li.Name, this.Font, new SolidBrush(SystemColors.WindowText), r, stringFormat); 
				}
				else 
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), r);
					e.Graphics.DrawString(li.Name, this.Font, new SolidBrush(SystemColors.HighlightText), r, stringFormat); 
				}
			}
			e.DrawFocusRectangle();			
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			string s = Items[e.Index].ToString();
			SizeF sSize = e.Graphics.MeasureString(s, this.Font);
			// Five pixels of padding are added to the measured text height.
			sSize.Height+=5;
 			e.ItemHeight=(int)sSize.Height;

            e.ItemWidth = (int)sSize.Width;
		}
		

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }		
	}
}
