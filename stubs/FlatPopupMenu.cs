// Stand-in for the FlatPopupMenu popup menu (namespace MenuControls), written from this
// project's callers: both frmMain.cs build a FlatPopupMenu per chart/grid on each right click,
// set its colours and GradientColor brushes, add FlatMenuItem entries (and a separator), hook
// CurrentMenuItemChange and call TrackPopupMenu(form, x, y) with form client coordinates.
// The items' Click handlers cast the sender back to FlatMenuItem and dispatch on its Text; the
// Sender property is only stored by the callers (they read Globals.PopupSenderObject instead).
// Here the menu is shown as a ContextMenuStrip built from the items, painted with the colours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MenuControls
{
	public class GradientColor
	{
		private readonly Color m_clr1;
		private readonly Color m_clr2;
		private readonly LinearGradientMode m_mode;

		public GradientColor( Color color ) : this( color, color, LinearGradientMode.Vertical ) { }
		public GradientColor( Color color1, Color color2, LinearGradientMode mode )
		{
			m_clr1 = color1;
			m_clr2 = color2;
			m_mode = mode;
		}

		internal void Fill( Graphics g, Rectangle rc )
		{
			if ( rc.Width <= 0 || rc.Height <= 0 )
			{
				return;
			}
			using ( LinearGradientBrush brush = new LinearGradientBrush( rc, m_clr1, m_clr2, m_mode ) )
			{
				g.FillRectangle( brush, rc );
			}
		}
	}

	public class CurrentMenuItemChangeEventArgs : EventArgs
	{
		private readonly FlatMenuItem m_item;
		public CurrentMenuItemChangeEventArgs( FlatMenuItem item ) { m_item = item; }
		public FlatMenuItem CurrentMenuItem { get { return m_item; } }
	}

	public delegate void CurrentMenuItemChangeEventHandler( object sender, CurrentMenuItemChangeEventArgs e );

	public class FlatMenuItemCollection : IEnumerable
	{
		private readonly List<FlatMenuItem> m_list = new List<FlatMenuItem>();
		public int Count { get { return m_list.Count; } }
		public FlatMenuItem this[ int index ] { get { return m_list[ index ]; } }
		public void Add( FlatMenuItem item ) { m_list.Add( item ); }
		public void AddSeparator() { m_list.Add( new FlatMenuItem( true ) ); }
		public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
	}

	public class FlatMenuItem
	{
		private readonly FlatMenuItemCollection m_items = new FlatMenuItemCollection();
		private readonly bool m_bIsSeparator;
		private string m_sText = "";

		public FlatMenuItem() { }
		internal FlatMenuItem( bool bIsSeparator ) { m_bIsSeparator = bIsSeparator; }

		public event EventHandler Click;

		public string Text { get { return m_sText; } set { m_sText = value ?? ""; } }
		/// <summary>Any object the caller wants to keep with the item (the control the popup is for).</summary>
		public object Sender { get; set; }
		public FlatMenuItemCollection MenuItems { get { return m_items; } }
		internal bool IsSeparator { get { return m_bIsSeparator; } }

		internal void PerformClick()
		{
			if ( Click != null )
			{
				Click( this, EventArgs.Empty );
			}
		}
	}

	public class FlatPopupMenu : Component
	{
		private readonly FlatMenuItemCollection m_items = new FlatMenuItemCollection();
		private ContextMenuStrip m_strip;

		public FlatPopupMenu()
		{
			BackGradientColor = new GradientColor( SystemColors.Menu );
			HoverBackGradientColor = new GradientColor( SystemColors.Highlight );
			BorderColor = SystemColors.ControlDark;
			TextColor = SystemColors.MenuText;
			HoverTextColor = SystemColors.HighlightText;
			HoverBorderColor = SystemColors.Highlight;
			EnableBorderDrawing = true;
			EnableHoverBackDrawing = true;
		}

		public event CurrentMenuItemChangeEventHandler CurrentMenuItemChange;

		public FlatMenuItemCollection MenuItems { get { return m_items; } }
		public GradientColor BackGradientColor { get; set; }
		public GradientColor HoverBackGradientColor { get; set; }
		public Color BorderColor { get; set; }
		public Color TextColor { get; set; }
		public Color HoverTextColor { get; set; }
		public Color HoverBorderColor { get; set; }
		public bool EnableBorderDrawing { get; set; }
		public bool EnableHoverBackDrawing { get; set; }
		/// <summary>Kept as a plain property; TrackPopupMenu's x and y decide where the menu shows.</summary>
		public Point Location { get; set; }

		/// <summary>Shows the menu at (x, y) in the client coordinates of control.</summary>
		public void TrackPopupMenu( Control control, int x, int y )
		{
			DisposeStrip();
			m_strip = new ContextMenuStrip();
			m_strip.Renderer = new Renderer( this );
			m_strip.ShowImageMargin = false;
			AddItems( m_strip.Items, m_items );
			m_strip.Show( control, new Point( x, y ) );
		}

		private void AddItems( ToolStripItemCollection target, FlatMenuItemCollection source )
		{
			foreach ( FlatMenuItem item in source )
			{
				if ( item.IsSeparator )
				{
					target.Add( new ToolStripSeparator() );
					continue;
				}
				FlatMenuItem flatItem = item;
				ToolStripMenuItem menuItem = new ToolStripMenuItem( flatItem.Text );
				menuItem.ForeColor = TextColor;
				menuItem.MouseEnter += delegate
				{
					if ( CurrentMenuItemChange != null )
					{
						CurrentMenuItemChange( this, new CurrentMenuItemChangeEventArgs( flatItem ) );
					}
				};
				if ( flatItem.MenuItems.Count > 0 )
				{
					AddItems( menuItem.DropDownItems, flatItem.MenuItems );
					ToolStripDropDownMenu dropDown = menuItem.DropDown as ToolStripDropDownMenu;
					if ( dropDown != null )
					{
						dropDown.ShowImageMargin = false;
					}
					menuItem.DropDown.Renderer = new Renderer( this );
				}
				else
				{
					menuItem.Click += delegate { flatItem.PerformClick(); };
				}
				target.Add( menuItem );
			}
		}

		private void DisposeStrip()
		{
			if ( m_strip != null )
			{
				m_strip.Dispose();
				m_strip = null;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				DisposeStrip();
			}
			base.Dispose( disposing );
		}

		// Paints the strip with the menu's gradient, border and hover colours.
		private class Renderer : ToolStripProfessionalRenderer
		{
			private readonly FlatPopupMenu m_menu;
			public Renderer( FlatPopupMenu menu ) { m_menu = menu; }

			protected override void OnRenderToolStripBackground( ToolStripRenderEventArgs e )
			{
				m_menu.BackGradientColor.Fill( e.Graphics, new Rectangle( Point.Empty, e.ToolStrip.Size ) );
			}

			protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
			{
				if ( m_menu.EnableBorderDrawing )
				{
					using ( Pen pen = new Pen( m_menu.BorderColor ) )
					{
						e.Graphics.DrawRectangle( pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1 );
					}
				}
			}

			protected override void OnRenderMenuItemBackground( ToolStripItemRenderEventArgs e )
			{
				if ( e.Item.Selected && m_menu.EnableHoverBackDrawing )
				{
					Rectangle rc = new Rectangle( 2, 0, e.Item.Width - 4, e.Item.Height );
					m_menu.HoverBackGradientColor.Fill( e.Graphics, rc );
					using ( Pen pen = new Pen( m_menu.HoverBorderColor ) )
					{
						e.Graphics.DrawRectangle( pen, rc.X, rc.Y, rc.Width - 1, rc.Height - 1 );
					}
				}
			}

			protected override void OnRenderItemText( ToolStripItemTextRenderEventArgs e )
			{
				e.TextColor = e.Item.Selected ? m_menu.HoverTextColor : m_menu.TextColor;
				base.OnRenderItemText( e );
			}
		}
	}
}
