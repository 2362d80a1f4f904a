// Stand-in for the Grouper group box (CodeVendor.Controls.Grouper), written from this project's
// callers: the designers of both programs and frmScanInfo use it as a container (Controls.Add,
// Dock, Padding) and set its title, gradient, shadow and border properties. Here it is a Panel
// that draws its GroupTitle and a border; the other look properties are kept as plain properties.
using System.Drawing;
using System.Windows.Forms;

namespace CodeVendor.Controls
{
	public class Grouper : Panel
	{
		public enum GroupBoxGradientMode { BackwardDiagonal, ForwardDiagonal }

		private string m_sGroupTitle = "";
		private Color m_clrBorder = Color.Black;
		private float m_fBorderThickness = 1F;

		public Grouper()
		{
			SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		public string GroupTitle
		{
			get { return m_sGroupTitle; }
			set { m_sGroupTitle = value ?? ""; Invalidate(); }
		}
		public Color BorderColor
		{
			get { return m_clrBorder; }
			set { m_clrBorder = value; Invalidate(); }
		}
		public float BorderThickness
		{
			get { return m_fBorderThickness; }
			set { m_fBorderThickness = value; Invalidate(); }
		}

		// Kept as plain properties.
		public Color BackgroundColor { get; set; }
		public Color BackgroundGradientColor { get; set; }
		public GroupBoxGradientMode BackgroundGradientMode { get; set; }
		public Color CustomGroupBoxColor { get; set; }
		public Image GroupImage { get; set; }
		public bool PaintGroupBox { get; set; }
		public int RoundCorners { get; set; }
		public Color ShadowColor { get; set; }
		public bool ShadowControl { get; set; }
		public int ShadowThickness { get; set; }

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Graphics g = e.Graphics;
			int iTop = 6;
			SizeF szTitle = SizeF.Empty;
			if ( m_sGroupTitle.Length > 0 )
			{
				szTitle = g.MeasureString( m_sGroupTitle, Font );
				iTop = (int)( szTitle.Height / 2 );
			}
			if ( m_fBorderThickness > 0 )
			{
				using ( Pen pen = new Pen( m_clrBorder, m_fBorderThickness ) )
				{
					g.DrawRectangle( pen, 3, iTop, Width - 7, Height - iTop - 4 );
				}
			}
			if ( m_sGroupTitle.Length > 0 )
			{
				using ( SolidBrush back = new SolidBrush( BackColor ) )
				using ( SolidBrush fore = new SolidBrush( ForeColor ) )
				{
					g.FillRectangle( back, 10, 0, szTitle.Width + 4, szTitle.Height );
					g.DrawString( m_sGroupTitle, Font, fore, 12, 0 );
				}
			}
		}
	}
}
