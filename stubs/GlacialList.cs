// Stand-in for the GlacialList grid control (namespace GridCtrl), written from this project's
// callers: the designers of both programs build the columns and set the look, the library's
// NetSurveyorBssidGrid / NetPlayerBssidGrid fill Items with GLItem rows of GLSubItem cells and
// read back Checked / Selected, and both frmMain.cs react to Click, MouseUp and ColumnClickedEvent.
// A small owner-drawn, double-buffered control: a header from Columns, one row per GLItem,
// a check box in the columns whose CheckBoxes is set, row selection, and a vertical scroll bar
// when the rows overflow. A left click changes the check box / selection on mouse down, so the
// new state is already in place when Click and MouseUp are raised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GridCtrl
{
	/// <summary>
	/// The column and item collections call back into GlacialList.ContentChanged from AddRange, Add
	/// and Clear, which resizes the scroll bar and repaints, and OnPaint also brings the scroll bar
	/// up to date before drawing. OnMouseDown hit-tests with the same geometry that OnPaint draws.
	/// Columns sit end to end by Width from x = 0, and rows of ItemHeight sit below HeaderHeight,
	/// starting at the scroll bar's Value. Checked and Selected are stored on GLSubItem and GLItem
	/// themselves, so callers read them straight from Items, and setting them directly does not
	/// repaint the control.
	/// </summary>
	public enum GLActivatedEmbeddedTypes { None }
	public enum GLControlStyles { XP }
	public enum GLGridLines { gridBoth }
	public enum GLGridLineStyles { gridSolid }
	public enum GLGridTypes { gridOnExists }
	public enum SortTypes { None }

	public class ClickEventArgs : EventArgs
	{
		private readonly int m_iColumnIndex;
		public ClickEventArgs( int iColumnIndex ) { m_iColumnIndex = iColumnIndex; }
		public int ColumnIndex { get { return m_iColumnIndex; } }
	}

	public class GLColumn
	{
		private string m_sText = "";
		public GLColumn() { Width = 100; ImageIndex = -1; Name = ""; TextAlignment = ContentAlignment.MiddleLeft; }
		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
		public bool CheckBoxes { get; set; }
		public int ImageIndex { get; set; }
		public string Name { get; set; }
		public bool NumericSort { get; set; }
		public string Text { get { return m_sText; } set { m_sText = value ?? ""; } }
		public ContentAlignment TextAlignment { get; set; }
		public int Width { get; set; }
	}

	public class GLSubItem
	{
		private string m_sText = "";
		public bool Checked { get; set; }
		public string Text { get { return m_sText; } set { m_sText = value ?? ""; } }
	}

	public class GLSubItemCollection : IEnumerable
	{
		private readonly List<GLSubItem> m_list = new List<GLSubItem>();
		public int Count { get { return m_list.Count; } }
		public GLSubItem this[ int index ] { get { return m_list[ index ]; } }
		public void Add( GLSubItem subItem ) { m_list.Add( subItem ); }
		public void Clear() { m_list.Clear(); }
		public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
	}

	public class GLItem
	{
		private readonly GLSubItemCollection m_subItems = new GLSubItemCollection();
		public GLSubItemCollection SubItems { get { return m_subItems; } }
		public bool Selected { get; set; }
	}

	public class GLColumnCollection : IEnumerable
	{
		private readonly List<GLColumn> m_list = new List<GLColumn>();
		private readonly GlacialList m_owner;
		internal GLColumnCollection( GlacialList owner ) { m_owner = owner; }
		public int Count { get { return m_list.Count; } }
		public GLColumn this[ int index ] { get { return m_list[ index ]; } }
		public void AddRange( GLColumn[] columns ) { m_list.AddRange( columns ); m_owner.ContentChanged(); }
		public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
	}

	public class GLItemCollection : IEnumerable
	{
		private readonly List<GLItem> m_list = new List<GLItem>();
		private readonly GlacialList m_owner;
		internal GLItemCollection( GlacialList owner ) { m_owner = owner; }
		public int Count { get { return m_list.Count; } }
		public GLItem this[ int index ] { get { return m_list[ index ]; } }
		public void Add( GLItem item ) { m_list.Add( item ); m_owner.ContentChanged(); }
		public void Clear() { m_list.Clear(); m_owner.ContentChanged(); }
		public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
	}

	public class GlacialList : Control
	{
		public delegate void ClickedEventHandler( object source, ClickEventArgs e );
		public event ClickedEventHandler ColumnClickedEvent;

		private const int CheckBoxSize = 13;
		private readonly GLColumnCollection m_columns;
		private readonly GLItemCollection m_items;
		private readonly VScrollBar m_vScroll = new VScrollBar();
		private int m_iItemHeight = 17;
		private int m_iHeaderHeight = 22;
		private bool m_bHeaderVisible = true;
		private bool m_bShowBorder = true;
		private Color m_clrAlternateBackground = Color.Gainsboro;

		public GlacialList()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
			          ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			m_columns = new GLColumnCollection( this );
			m_items = new GLItemCollection( this );
			BackColor = SystemColors.Window;
			GridColor = Color.LightGray;
			SelectionColor = Color.DarkBlue;
			SelectedTextColor = Color.White;
			AlternatingColors = true;
			Selectable = true;
			m_vScroll.Dock = DockStyle.Right;
			m_vScroll.Visible = false;
			m_vScroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add( m_vScroll );
		}

		public GLColumnCollection Columns { get { return m_columns; } }
		public GLItemCollection Items { get { return m_items; } }
		public int Count { get { return m_items.Count; } }

		public int ItemHeight
		{
			get { return m_iItemHeight; }
			set { m_iItemHeight = Math.Max( 1, value ); ContentChanged(); }
		}
		public int HeaderHeight
		{
			get { return m_bHeaderVisible ? m_iHeaderHeight : 0; }
			set { m_iHeaderHeight = Math.Max( 0, value ); ContentChanged(); }
		}
		public bool HeaderVisible
		{
			get { return m_bHeaderVisible; }
			set { m_bHeaderVisible = value; ContentChanged(); }
		}
		public bool ShowBorder
		{
			get { return m_bShowBorder; }
			set { m_bShowBorder = value; Invalidate(); }
		}
		public Color AlternateBackground
		{
			get { return m_clrAlternateBackground; }
			set { m_clrAlternateBackground = value; Invalidate(); }
		}

		// Kept as plain properties (set by the designers); the ones this stand-in draws with are
		// AlternatingColors, GridColor, GridLines, SelectionColor, SelectedTextColor, Selectable
		// and AllowMultiselect.
		public bool AllowColumnResize { get; set; }
		public bool AllowMultiselect { get; set; }
		public bool AlternatingColors { get; set; }
		public bool AutoHeight { get; set; }
		public bool BackgroundStretchToFit { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public bool FullRowSelect { get; set; }
		public Color GridColor { get; set; }
		public GLGridLines GridLines { get; set; }
		public GLGridLineStyles GridLineStyle { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public ImageList ImageList { get; set; }
		public bool ItemWordWrap { get; set; }
		public bool Selectable { get; set; }
		public Color SelectedTextColor { get; set; }
		public Color SelectionColor { get; set; }
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }
		public Color SuperFlatHeaderColor { get; set; }

		internal void ContentChanged()
		{
			if ( IsHandleCreated && InvokeRequired )
			{
				return; // the next paint brings the scroll bar up to date
			}
			UpdateScrollBar();
			Invalidate();
		}

		private int RowsAreaHeight
		{
			get { return Math.Max( 0, ClientSize.Height - HeaderHeight ); }
		}

		private int VisibleRowCount
		{
			get { return Math.Max( 1, RowsAreaHeight / m_iItemHeight ); }
		}

		private int FirstRow
		{
			get { return m_vScroll.Visible ? m_vScroll.Value : 0; }
		}

		private void UpdateScrollBar()
		{
			int iVisible = VisibleRowCount;
			bool bNeeded = m_items.Count > iVisible;
			if ( bNeeded )
			{
				m_vScroll.Minimum = 0;
				m_vScroll.LargeChange = iVisible;
				m_vScroll.SmallChange = 1;
				m_vScroll.Maximum = m_items.Count - 1;
				if ( m_vScroll.Value > m_items.Count - iVisible )
				{
					m_vScroll.Value = m_items.Count - iVisible;
				}
			}
			else if ( m_vScroll.Value != 0 )
			{
				m_vScroll.Value = 0;
			}
			if ( m_vScroll.Visible != bNeeded )
			{
				m_vScroll.Visible = bNeeded;
			}
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			UpdateScrollBar();
		}

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			if ( !m_vScroll.Visible )
			{
				return;
			}
			int iMax = m_vScroll.Maximum - m_vScroll.LargeChange + 1;
			int iNew = m_vScroll.Value - Math.Sign( e.Delta ) * 3;
			m_vScroll.Value = Math.Max( 0, Math.Min( iMax, iNew ) );
		}

		private int ColumnAt( int x )
		{
			int iLeft = 0;
			for ( int i = 0; i < m_columns.Count; i++ )
			{
				int iWidth = m_columns[ i ].Width;
				if ( x >= iLeft && x < iLeft + iWidth )
				{
					return i;
				}
				iLeft += iWidth;
			}
			return -1;
		}

		private int ColumnLeft( int iColumn )
		{
			int iLeft = 0;
			for ( int i = 0; i < iColumn; i++ )
			{
				iLeft += m_columns[ i ].Width;
			}
			return iLeft;
		}

		private static Rectangle CheckBoxRect( int iCellLeft, int iCellTop, int iCellHeight )
		{
			return new Rectangle( iCellLeft + 3, iCellTop + ( iCellHeight - CheckBoxSize ) / 2, CheckBoxSize, CheckBoxSize );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( CanFocus )
			{
				Focus();
			}
			if ( e.Button == MouseButtons.Left )
			{
				int iColumn = ColumnAt( e.X );
				if ( e.Y < HeaderHeight )
				{
					if ( iColumn >= 0 && ColumnClickedEvent != null )
					{
						ColumnClickedEvent( this, new ClickEventArgs( iColumn ) );
					}
				}
				else
				{
					int iRow = FirstRow + ( e.Y - HeaderHeight ) / m_iItemHeight;
					if ( iRow >= 0 && iRow < m_items.Count )
					{
						GLItem item = m_items[ iRow ];
						int iRowTop = HeaderHeight + ( iRow - FirstRow ) * m_iItemHeight;

						// A click on a check box toggles it.
						if ( iColumn >= 0 && m_columns[ iColumn ].CheckBoxes && iColumn < item.SubItems.Count )
						{
							Rectangle rcBox = CheckBoxRect( ColumnLeft( iColumn ), iRowTop, m_iItemHeight );
							rcBox.Inflate( 2, 2 );
							if ( rcBox.Contains( e.Location ) )
							{
								item.SubItems[ iColumn ].Checked = !item.SubItems[ iColumn ].Checked;
							}
						}

						// The clicked row becomes the selected one (Ctrl adds/removes with multiselect).
						if ( Selectable )
						{
							if ( AllowMultiselect && ( ModifierKeys & Keys.Control ) == Keys.Control )
							{
								item.Selected = !item.Selected;
							}
							else
							{
								foreach ( GLItem other in m_items )
								{
									other.Selected = false;
								}
								item.Selected = true;
							}
						}
					}
				}
				Invalidate();
			}
			base.OnMouseDown( e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			UpdateScrollBar();
			Graphics g = e.Graphics;
			int iClientWidth = ClientSize.Width - ( m_vScroll.Visible ? m_vScroll.Width : 0 );
			g.Clear( BackColor );

			StringFormat sf = new StringFormat( StringFormatFlags.NoWrap );
			sf.LineAlignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.EllipsisCharacter;

			using ( Pen penGrid = new Pen( GridColor ) )
			using ( SolidBrush brushText = new SolidBrush( ForeColor ) )
			using ( SolidBrush brushSelText = new SolidBrush( SelectedTextColor ) )
			{
				// Rows
				int iFirst = FirstRow;
				int iLast = Math.Min( m_items.Count - 1, iFirst + VisibleRowCount );
				for ( int iRow = iFirst; iRow <= iLast; iRow++ )
				{
					GLItem item = m_items[ iRow ];
					int iTop = HeaderHeight + ( iRow - iFirst ) * m_iItemHeight;
					Rectangle rcRow = new Rectangle( 0, iTop, iClientWidth, m_iItemHeight );
					if ( item.Selected )
					{
						using ( SolidBrush b = new SolidBrush( SelectionColor ) ) g.FillRectangle( b, rcRow );
					}
					else if ( AlternatingColors && ( iRow % 2 ) == 1 )
					{
						using ( SolidBrush b = new SolidBrush( AlternateBackground ) ) g.FillRectangle( b, rcRow );
					}

					int iLeft = 0;
					for ( int iCol = 0; iCol < m_columns.Count; iCol++ )
					{
						GLColumn col = m_columns[ iCol ];
						int iTextLeft = iLeft + 2;
						if ( iCol < item.SubItems.Count )
						{
							GLSubItem sub = item.SubItems[ iCol ];
							if ( col.CheckBoxes )
							{
								Rectangle rcBox = CheckBoxRect( iLeft, iTop, m_iItemHeight );
								ControlPaint.DrawCheckBox( g, rcBox, ( sub.Checked ? ButtonState.Checked : ButtonState.Normal ) | ButtonState.Flat );
								iTextLeft = rcBox.Right + 3;
							}
							RectangleF rcText = new RectangleF( iTextLeft, iTop, Math.Max( 0, iLeft + col.Width - iTextLeft - 2 ), m_iItemHeight );
							g.DrawString( sub.Text, Font, item.Selected ? brushSelText : brushText, rcText, sf );
						}
						iLeft += col.Width;
						if ( GridLines == GLGridLines.gridBoth )
						{
							g.DrawLine( penGrid, iLeft - 1, iTop, iLeft - 1, iTop + m_iItemHeight - 1 );
						}
					}
					if ( GridLines == GLGridLines.gridBoth )
					{
						g.DrawLine( penGrid, 0, iTop + m_iItemHeight - 1, iClientWidth, iTop + m_iItemHeight - 1 );
					}
				}

				// Header
				if ( HeaderVisible && HeaderHeight > 0 )
				{
					int iLeft = 0;
					for ( int iCol = 0; iCol < m_columns.Count; iCol++ )
					{
						GLColumn col = m_columns[ iCol ];
						Rectangle rcHead = new Rectangle( iLeft, 0, col.Width, HeaderHeight );
						ControlPaint.DrawButton( g, rcHead, ButtonState.Normal );
						RectangleF rcText = new RectangleF( iLeft + 4, 0, Math.Max( 0, col.Width - 8 ), HeaderHeight );
						using ( SolidBrush b = new SolidBrush( SystemColors.ControlText ) )
						{
							g.DrawString( col.Text, Font, b, rcText, sf );
						}
						iLeft += col.Width;
					}
				}
			}
			sf.Dispose();

			if ( ShowBorder )
			{
				ControlPaint.DrawBorder( g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid );
			}
			base.OnPaint( e );
		}
	}
}
