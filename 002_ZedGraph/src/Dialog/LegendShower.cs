/*
 * A Windows Forms control that previews one legend entry: on each paint it passes its formula,
 * symbol type and border back colour to Drawer.Draw, centred in its client area. Only a change to
 * Formula triggers a repaint; changes to the other properties appear at the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using ZedGraph;
using ZedGraph.Legends;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
	using AlignH = ZedGraph.Legends.AlignH;
	using AlignV = ZedGraph.Legends.AlignV;

	/// <summary>
	/// Summary description for LegendShower.
	/// </summary>
	public class LegendShower : System.Windows.Forms.UserControl
	{
    private string _formula = string.Empty;
    private SymbolType _symbolType;
    private string _name = string.Empty;

    /// <summary>
    /// Color.Empty is the default for the forced colours and the border back colour.
    /// </summary>
    private Color _forcePen = Color.Empty;
    private Color _forceBrush = Color.Empty;
    private Color _borderBackColor = Color.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public LegendShower()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public string Formula
		{
			get { return _formula; }
			set
			{
				// The comparison is by string value, so assigning an equal formula skips
				// Invalidate.
				if (_formula != value)
				{
					_formula = value;
					this.Invalidate();
				}
			}
		}

		public string LegendName
		{
			get { return _name;	}
			// Unlike Formula, setting this does not invalidate the control.
			set { _name = value; }
		}

		public Color ForcePen
		{
			get { return _forcePen; }
			set { _forcePen = value; }
		}

		public Color ForceBrush
		{
			get { return _forceBrush; }
			set	{ _forceBrush = value; }
		}

		public SymbolType SymbolType
		{
			get	{ return _symbolType; }
			set { _symbolType = value; }
		}

		public Color BorderBackColor
		{
			get { return _borderBackColor; }
			set { _borderBackColor = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
      // The forced colours are copied onto Drawer on every paint, before Draw runs, so Draw uses
      // this control's current values.
      Drawer.ForceBrush = ForceBrush;
      Drawer.ForcePen = ForcePen;
      // The client rectangle is converted to RectangleF.
      Drawer.Draw(
        e.Graphics,
        (RectangleF)this.ClientRectangle,
        AlignV.Center,
        AlignH.Center,
        _formula,
        _symbolType,
        _borderBackColor);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose, while base.Dispose runs in
			// both cases.
			if (disposing)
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
			this.SuspendLayout();
			// 
			// LegendShower
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.LegendName = "LegendShower";
			this.Size = new System.Drawing.Size(237, 70);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
