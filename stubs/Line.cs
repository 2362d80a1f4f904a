// Stand-in for the Line control (KNOCKS.WinControls.Misc.Line), written from this project's
// callers: the player's designer and frmScanInfo place it as a horizontal or vertical line
// (LineDirection, LineThickness, LineColor1/LineColor2, GradientDirection), and the chart
// classes move it as a history tracker, setting LineThickness to 0 to hide it and 4 to show it.
// Here it draws a bar of LineThickness pixels across the middle of the control, filled with a
// LineColor1 -> LineColor2 gradient; the control's size is left as the callers set it.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KNOCKS.WinControls.Misc
{
	public enum LineDirection { Horizontal, Vertical }

	public class Line : Control
	{
		private LineDirection m_direction = LineDirection.Horizontal;
		private int m_iThickness = 1;
		private Color m_clr1 = Color.Black;
		private Color m_clr2 = Color.Black;
		private LinearGradientMode m_gradient = LinearGradientMode.Horizontal;

		public Line()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
			          ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );
		}

		public LineDirection LineDirection
		{
			get { return m_direction; }
			set { m_direction = value; Invalidate(); }
		}
		public int LineThickness
		{
			get { return m_iThickness; }
			set { m_iThickness = value < 0 ? 0 : value; Invalidate(); }
		}
		public Color LineColor1
		{
			get { return m_clr1; }
			set { m_clr1 = value; Invalidate(); }
		}
		public Color LineColor2
		{
			get { return m_clr2; }
			set { m_clr2 = value; Invalidate(); }
		}
		public LinearGradientMode GradientDirection
		{
			get { return m_gradient; }
			set { m_gradient = value; Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			if ( m_iThickness <= 0 || Width <= 0 || Height <= 0 )
			{
				return;
			}
			Rectangle rc;
			if ( m_direction == LineDirection.Horizontal )
			{
				int iThick = System.Math.Min( m_iThickness, Height );
				rc = new Rectangle( 0, ( Height - iThick ) / 2, Width, iThick );
			}
			else
			{
				int iThick = System.Math.Min( m_iThickness, Width );
				rc = new Rectangle( ( Width - iThick ) / 2, 0, iThick, Height );
			}
			using ( LinearGradientBrush brush = new LinearGradientBrush( rc, m_clr1, m_clr2, m_gradient ) )
			{
				e.Graphics.FillRectangle( brush, rc );
			}
		}
	}
}
