// Stand-in for the OrientedTextLabel control (CustomControl.OrientAbleTextControls), written from
// this project's callers: the player's designer uses it as a narrow label whose Text is drawn
// rotated (RotationAngle = -90, TextDirection = Clockwise, TextOrientation = Rotate).
// Here it is a Label that draws its Text centred and turned by RotationAngle degrees.
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl.OrientAbleTextControls
{
	public enum Direction { Clockwise, AntiClockwise }
	public enum Orientation { Rotate }

	public class OrientedTextLabel : Label
	{
		private double m_dRotationAngle;

		public OrientedTextLabel()
		{
			SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		/// <summary>Angle in degrees; positive turns the text clockwise.</summary>
		public double RotationAngle
		{
			get { return m_dRotationAngle; }
			set { m_dRotationAngle = value; Invalidate(); }
		}
		public Direction TextDirection { get; set; }
		public Orientation TextOrientation { get; set; }

		protected override void OnPaint( PaintEventArgs e )
		{
			// The background is painted by OnPaintBackground; the text is drawn here, rotated.
			Graphics g = e.Graphics;
			g.TranslateTransform( Width / 2f, Height / 2f );
			g.RotateTransform( (float)m_dRotationAngle );
			SizeF sz = g.MeasureString( Text, Font );
			using ( SolidBrush brush = new SolidBrush( ForeColor ) )
			{
				g.DrawString( Text, Font, brush, -sz.Width / 2f, -sz.Height / 2f );
			}
			g.ResetTransform();
		}
	}
}
