using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ZedGraph
{
	/// <summary>
	/// Combo box that lists the installed fonts, each drawn in its own face,
	/// with the most recently chosen fonts kept at the top of the list.
	/// </summary>
	public class FontPicker : ComboBox
	{
		#region Fields
		private int maxFavourites;
		private ArrayList favourites;
		private string[] nonreadable;
		private Image image;
		private Font defaultFont;
		private StringFormat nonReadableStringFormat;
		private StringFormat standardStringFormat;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the selected font changes.
		/// </summary>
		public event EventHandler ValueChanged;
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor for <see cref="FontPicker"/>.
		/// </summary>
		public FontPicker()
		{
			// Items are drawn by OnDrawItem, so each font name can appear in its own face at a
			// fixed item height.
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			maxFavourites = 5;
			image = null;
			defaultFont = new Font( "Tahoma", 8f );

			nonReadableStringFormat = new StringFormat();
			nonReadableStringFormat.LineAlignment = StringAlignment.Center;
			standardStringFormat = new StringFormat();
			standardStringFormat.FormatFlags = StringFormatFlags.NoWrap;

			// Favourites mirror the first entries of Items in the same order;
			// OnSelectedIndexChanged and OnDrawItem rely on index i in favourites being index i in
			// Items.
			favourites = new ArrayList();
			// Enumerating fonts needs a window handle and graphics, which this constructor skips
			// when running inside the designer process.
			if ( !DesignMode )
			{
				GetFonts( this.CreateGraphics() );
				favourites.Add( "Arial" );
				// The favourite is inserted above the full list, so the same name also appears
				// again further down among the installed fonts.
				Items.Insert( 0, favourites[0].ToString() );
			}

			nonreadable = new string[] {
				"CommercialPi BT",
				"GreekC",
				"GreekS",
				"Marlett",
				"Monotype Corsiva",
				"MS Outlook",
				"Nokia PC Composer",
				"UniversalMath1 BT",
				"Symusic",
				"Symeteo",
				"Symbol",
				"Symath",
				"Symap",
				"Syastro",
				"Webdings",
				"Wingdings",
				"Wingdings 2",
				"Wingdings 3"
			};

			SelectedIndexChanged += new EventHandler( FontPicker_SelectedIndexChanged );
		}
		#endregion

		#region Properties
		/// <summary>
		/// Image drawn in front of every font name.
		/// </summary>
		[DefaultValue( (string)null )]
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Fonts whose glyphs are not readable; their names are shown in the default font first.
		/// </summary>
		[Browsable( false )]
		public string[] NonReadableFonts
		{
			get { return nonreadable; }
			set
			{
				nonreadable = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Maximum number of recently chosen fonts kept at the top of the list.
		/// </summary>
		[DefaultValue( 5 )]
		public int MaximumFavourites
		{
			get { return maxFavourites; }
			set
			{
				maxFavourites = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// True when running inside the Visual Studio designer process.
		/// </summary>
		public new bool DesignMode
		{
			// Compares only the process name, so it is true for any control hosted in that
			// process, not just at design time.
			get { return Process.GetCurrentProcess().ProcessName == "devenv"; }
		}
		#endregion

		#region Methods
		private void FontPicker_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( ValueChanged != null )
				ValueChanged( sender, e );
		}

		/// <summary>
		/// Family names are trimmed before the duplicate check, so names differing only by
		/// surrounding spaces appear once.
		/// </summary>
		private void GetFonts( Graphics g )
		{
			InstalledFontCollection fontCollection = new InstalledFontCollection();
			FontFamily[] families = fontCollection.Families;

			// BeginUpdate and EndUpdate bracket the adds so the list is not redrawn once per font.
			BeginUpdate();
			string fontName = "";
			foreach ( FontFamily family in families )
			{
				fontName = family.Name.Trim();
				if ( !Items.Contains( fontName ) )
					Items.Add( fontName );
			}
			EndUpdate();
		}

		private void DrawSeperator( Graphics g, Rectangle rect )
		{
			Pen pen = new Pen( ControlPaint.LightLight( this.ForeColor ) );
			// Two lines, two pixels apart near the bottom of the item, mark the boundary between
			// favourites and the full list.
			g.DrawLine( pen, rect.X + 1, rect.Y + rect.Height - 3, rect.X + rect.Width - 2, rect.Y + rect.Height - 3 );
			g.DrawLine( pen, rect.X + 1, rect.Y + rect.Height - 1, rect.X + rect.Width - 2, rect.Y + rect.Height - 1 );
		}

		private bool IsNonReadableFont( string FontName )
		{
			foreach ( string name in nonreadable )
			{
				if ( FontName == name )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Draws a font name in its own face.
		/// </summary>
		protected override void OnDrawItem( DrawItemEventArgs e )
		{
			// The combo box can request a draw with index -1 when nothing is selected; there is no
			// item to draw then.
			if ( e.Index < 0 )
				return;

			Graphics g = e.Graphics;
			string fontName = Items[e.Index].ToString();
			Rectangle imageRect, textRect;
			Font font = null;
			// Constructing a font from a family name can throw for some installed families; the
			// default font is used instead.
			try
			{
				font = new Font( fontName, this.Font.Size );
			}
			catch
			{
				font = defaultFont;
			}
			SolidBrush brush = new SolidBrush( e.ForeColor );

			e.DrawBackground();

			if ( image != null )
				imageRect = new Rectangle( e.Bounds.X, e.Bounds.Y, image.Width, image.Height );
			else
				imageRect = new Rectangle( e.Bounds.X, e.Bounds.Y, 0, 0 );

			textRect = new Rectangle( imageRect.X + imageRect.Width + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height );

			if ( image != null )
				g.DrawImage( image, imageRect );

			// Symbol fonts show the name in the default font first, then again in the symbol face
			// just to its right, so the entry stays identifiable.
			if ( IsNonReadableFont( fontName ) )
			{
				g.DrawString( fontName, defaultFont, brush, textRect, nonReadableStringFormat );
				int nameWidth = g.MeasureString( fontName, defaultFont ).ToSize().Width;
				g.DrawString( fontName, font, brush,
					new Rectangle( textRect.X + nameWidth, textRect.Y, e.Bounds.Width, e.Bounds.Height ),
					standardStringFormat );
			}
			else
			{
				g.DrawString( fontName, font, brush, textRect, standardStringFormat );
			}

			e.DrawFocusRectangle();

			// Only the last favourite gets the separator; with two favourites it is drawn under
			// the item at index 1.
			if ( favourites.Count - 1 == e.Index )
				DrawSeperator( g, e.Bounds );
		}

		/// <summary>
		/// Moves the chosen font to the top of the favourites.
		/// </summary>
		protected override void OnSelectedIndexChanged( EventArgs e )
		{
			base.OnSelectedIndexChanged( e );

			// Text is read after the base call so it holds the newly selected name.
			string fontName = this.Text;
			if ( fontName == "" )
				return;

			int index = favourites.IndexOf( fontName );
			if ( index == -1 )
			{
				// Example: with a limit of 5 and 3 favourites the name is just inserted; with 5
				// the fifth favourite, also the fifth item, is dropped first, keeping the count at
				// 5.
				if ( maxFavourites > favourites.Count )
				{
					favourites.Insert( 0, fontName );
					Items.Insert( 0, fontName );
				}
				else
				{
					favourites.RemoveAt( maxFavourites - 1 );
					favourites.Insert( 0, fontName );
					Items.RemoveAt( maxFavourites - 1 );
					Items.Insert( 0, fontName );
				}
			}
			else if ( favourites.Count > 1 )
			{
				favourites.RemoveAt( index );
				favourites.Insert( 0, fontName );
				Items.RemoveAt( index );
				Items.Insert( 0, fontName );
			}
			EndUpdate();
		}

		/// <summary>
		/// Adjusts the item height to the new font.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			// Three extra pixels leave room for the separator lines drawn at the item's bottom.
			this.ItemHeight = this.Font.Height + 3;
		}
		#endregion
	}
}
