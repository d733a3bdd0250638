using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph.Legends
{
	/// <summary>
	/// Draws legend shapes described by a formula.
	/// </summary>
	public class Drawer
	{
		private static Color _forcePen = Color.Empty;
		private static Color _forceBrush = Color.Empty;

		public Drawer()
		{
		}

		/// <summary>
		/// Pen color that overrides the colors in the formula.
		/// </summary>
		public static Color ForcePen
		{
			get { return _forcePen; }
			set { _forcePen = value; }
		}

		/// <summary>
		/// Brush color that overrides the colors in the formula.
		/// </summary>
		public static Color ForceBrush
		{
			get { return _forceBrush; }
			set { _forceBrush = value; }
		}

		/// <summary>
		/// Draws the shape unscaled at the given position.
		/// </summary>
		public static void Draw( Graphics g, float x, float y, string formula )
		{
			SizeF size = ShapeParser.GetCanvasSize( formula );
			ShapeParser.Reset();
			ShapeParser.SetScale( 1f, 1f );
			ShapeParser.g_cforcepen = ForcePen;
			ShapeParser.g_cforcebrush = ForceBrush;
			ShapeParser.Draw( g, new RectangleF( x, y, size.Width, size.Height ), formula );
		}

		/// <summary>
		/// Draws the shape scaled and aligned into the rectangle, optionally inside a border.
		/// </summary>
		public static void Draw( Graphics g, RectangleF rect, AlignV alignV, AlignH alignH, string formula, SymbolType type, Color borderBk )
		{
			SizeF size = ShapeParser.GetCanvasSize( formula );
			float left = rect.Left;
			float top = rect.Top;
			// Scales are computed tenfold; the shape coordinates appear to be in tenths of the
			// target units. Example: a 20-wide rect and 40-wide canvas give scale 5, drawn width
			// 40*5/10 = 20.
			float scaleX = rect.Width * 10f / size.Width;
			float scaleY = rect.Height * 10f / size.Height;
			// Using the smaller scale keeps the aspect ratio so the shape fits inside the rect on
			// both axes.
			float scale = Math.Min( scaleX, scaleY );

			switch ( alignH )
			{
				case AlignH.Center:
					left += ( rect.Width - size.Width * scale / 10f ) / 2f;
					break;
				case AlignH.Right:
					left = rect.Right - size.Width * scale / 10f;
					break;
			}

			switch ( alignV )
			{
				case AlignV.Center:
					top += ( rect.Height - size.Height * scale / 10f ) / 2f;
					break;
				case AlignV.Bottom:
					top = rect.Bottom - size.Height * scale / 10f;
					break;
			}

			// Position is multiplied by ten to match the tenfold scale passed to ShapeParser, and
			// divided back for the border.
			RectangleF drawRect = new RectangleF( left * 10f, top * 10f, size.Width * scale, size.Height * scale );
			GraphicsPath border = null;
			// The clip is saved so the border clipping set below can be undone before the frame
			// outline is drawn.
			Region oldClip = g.Clip.Clone();

			if ( type != SymbolType.None )
			{
				border = LegendBorder.GetBorder( new RectangleF( drawRect.Left / 10f, drawRect.Top / 10f,
					drawRect.Width / 10f, drawRect.Height / 10f ), 1f, type );
				if ( borderBk != Color.Empty )
					g.FillPath( new SolidBrush( borderBk ), border );
				g.SetClip( border );
			}

			ShapeParser.Reset();
			ShapeParser.SetScale( scale, scale );
			ShapeParser.g_cforcepen = ForcePen;
			ShapeParser.g_cforcebrush = ForceBrush;
			ShapeParser.Draw( g, drawRect, formula );

			if ( type != SymbolType.None )
			{
				// The clip is restored before drawing the outline so the border line itself is not
				// cut off.
				g.Clip = oldClip;
				g.DrawPath( new Pen( Color.Black ), border );
				border.Dispose();
			}
		}
	}
}
