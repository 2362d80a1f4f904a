// Stand-in for the MACTrackBar slider (XComponent.SliderBar.MACTrackBar), written from this
// project's callers: the player's designer sets its range, orientation, colours and tick look
// (BackColor is Transparent), frmMain reads Value in its MouseUp handler and Navigation sets Value.
// Here it is a small painted slider: a track line and a thumb; clicking or dragging moves Value
// (raising ValueChanged) and the control's MouseUp follows once the button is released, so the
// MouseUp handler sees the final Value. Vertical sliders have Minimum at the bottom, like TrackBar.
// The look properties the designer sets and this slider does not draw are kept as plain properties.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XComponent.SliderBar
{
	public class MACTrackBar : Control
	{
		private int m_iMinimum = 0;
		private int m_iMaximum = 10;
		private int m_iValue = 0;
		private Orientation m_orientation = Orientation.Horizontal;
		private Size m_szTracker = new Size( 12, 20 );
		private bool m_bDragging;

		public event EventHandler ValueChanged;

		public MACTrackBar()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
			          ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
			          ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true );
			BorderColor = SystemColors.ActiveBorder;
			TickColor = Color.Black;
			TrackerColor = Color.DarkGreen;
			TrackLineColor = Color.DarkGray;
			TrackLineHeight = 4;
			TickFrequency = 1;
		}

		public int Minimum
		{
			get { return m_iMinimum; }
			set
			{
				m_iMinimum = value;
				if ( m_iMaximum < value ) m_iMaximum = value;
				if ( m_iValue < value ) Value = value;
				Invalidate();
			}
		}
		public int Maximum
		{
			get { return m_iMaximum; }
			set
			{
				m_iMaximum = value;
				if ( m_iMinimum > value ) m_iMinimum = value;
				if ( m_iValue > value ) Value = value;
				Invalidate();
			}
		}
		/// <summary>Clamped to Minimum..Maximum; raises ValueChanged when it changes.</summary>
		public int Value
		{
			get { return m_iValue; }
			set
			{
				int iNew = Math.Max( m_iMinimum, Math.Min( m_iMaximum, value ) );
				if ( iNew == m_iValue ) return;
				m_iValue = iNew;
				Invalidate();
				OnValueChanged( EventArgs.Empty );
			}
		}
		public Orientation Orientation
		{
			get { return m_orientation; }
			set { m_orientation = value; Invalidate(); }
		}
		public Size TrackerSize
		{
			get { return m_szTracker; }
			set { m_szTracker = value; Invalidate(); }
		}
		public Color TrackerColor { get; set; }
		public Color TrackLineColor { get; set; }
		public int TrackLineHeight { get; set; }
		public Color TickColor { get; set; }
		public int TickFrequency { get; set; }
		public TickStyle TickStyle { get; set; }

		// Kept as plain properties.
		public Color BorderColor { get; set; }
		public int IndentHeight { get; set; }
		public TickStyle TextTickStyle { get; set; }
		public int TickHeight { get; set; }

		protected virtual void OnValueChanged( EventArgs e )
		{
			if ( ValueChanged != null ) ValueChanged( this, e );
		}

		private bool IsVertical { get { return m_orientation == Orientation.Vertical; } }

		// Length of the track along which the thumb's centre moves, and where it starts.
		private int TrackStart { get { return ( IsVertical ? m_szTracker.Height : m_szTracker.Width ) / 2 + 2; } }
		private int TrackLength
		{
			get { return Math.Max( 1, ( IsVertical ? Height : Width ) - 2 * TrackStart ); }
		}

		private int ValueToPos( int iValue )
		{
			int iRange = m_iMaximum - m_iMinimum;
			double dFrac = iRange == 0 ? 0 : (double)( iValue - m_iMinimum ) / iRange;
			int iOffset = (int)Math.Round( dFrac * TrackLength );
			return IsVertical ? TrackStart + TrackLength - iOffset : TrackStart + iOffset;
		}

		private int PosToValue( int iPos )
		{
			int iOffset = IsVertical ? TrackStart + TrackLength - iPos : iPos - TrackStart;
			double dFrac = Math.Max( 0.0, Math.Min( 1.0, (double)iOffset / TrackLength ) );
			return m_iMinimum + (int)Math.Round( dFrac * ( m_iMaximum - m_iMinimum ) );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				if ( CanFocus ) Focus();
				m_bDragging = true;
				Value = PosToValue( IsVertical ? e.Y : e.X );
			}
			base.OnMouseDown( e );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( m_bDragging )
			{
				Value = PosToValue( IsVertical ? e.Y : e.X );
			}
			base.OnMouseMove( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			if ( m_bDragging && e.Button == MouseButtons.Left )
			{
				Value = PosToValue( IsVertical ? e.Y : e.X );
				m_bDragging = false;
			}
			base.OnMouseUp( e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Graphics g = e.Graphics;
			int iLine = Math.Max( 1, TrackLineHeight );
			int iCross = IsVertical ? Width / 2 : Height / 2;

			// Track line
			Rectangle rcLine = IsVertical
				? new Rectangle( iCross - iLine / 2, TrackStart, iLine, TrackLength )
				: new Rectangle( TrackStart, iCross - iLine / 2, TrackLength, iLine );
			using ( SolidBrush b = new SolidBrush( TrackLineColor ) ) g.FillRectangle( b, rcLine );

			// Ticks
			if ( TickStyle != TickStyle.None && TickFrequency > 0 && m_iMaximum > m_iMinimum )
			{
				using ( Pen pen = new Pen( TickColor ) )
				{
					int iHalf = ( IsVertical ? m_szTracker.Width : m_szTracker.Height ) / 2 + 2;
					for ( int v = m_iMinimum; v <= m_iMaximum; v += TickFrequency )
					{
						int p = ValueToPos( v );
						if ( TickStyle == TickStyle.TopLeft || TickStyle == TickStyle.Both )
						{
							if ( IsVertical ) g.DrawLine( pen, iCross - iHalf - 4, p, iCross - iHalf, p );
							else g.DrawLine( pen, p, iCross - iHalf - 4, p, iCross - iHalf );
						}
						if ( TickStyle == TickStyle.BottomRight || TickStyle == TickStyle.Both )
						{
							if ( IsVertical ) g.DrawLine( pen, iCross + iHalf, p, iCross + iHalf + 4, p );
							else g.DrawLine( pen, p, iCross + iHalf, p, iCross + iHalf + 4 );
						}
					}
				}
			}

			// Thumb
			int iPos = ValueToPos( m_iValue );
			Rectangle rcThumb = IsVertical
				? new Rectangle( iCross - m_szTracker.Width / 2, iPos - m_szTracker.Height / 2, m_szTracker.Width, m_szTracker.Height )
				: new Rectangle( iPos - m_szTracker.Width / 2, iCross - m_szTracker.Height / 2, m_szTracker.Width, m_szTracker.Height );
			using ( SolidBrush b = new SolidBrush( TrackerColor ) ) g.FillRectangle( b, rcThumb );
			using ( Pen pen = new Pen( BorderColor ) ) g.DrawRectangle( pen, rcThumb.X, rcThumb.Y, rcThumb.Width - 1, rcThumb.Height - 1 );
		}
	}
}
