/*
 * Draws the shared layout of each PDF report page: a heading, a UTC timestamp, a footer line, a
 * page number and an outline entry. It also draws framed boxes with rounded corners, a drop shadow
 * and a vertical gradient. BeginBox draws a box, saves the graphics state into a field and moves
 * the origin into the box's content area. Later drawing is then box-relative until EndBox restores
 * the saved state, so calls must come in unnested BeginBox and EndBox pairs on one XGraphics.
 */
namespace NetPlayer
{
    using System;
    using PdfSharpCore.Drawing;
    using PdfSharpCore.Pdf;

    public class Base
    {
        /// <summary>
        /// Graphics state saved by BeginBox and restored by EndBox; a second BeginBox before EndBox
        /// overwrites it.
        /// </summary>
        private XGraphicsState state;
        protected XColor backColor;
        protected XColor backColor2;
        protected XColor shadowColor;
        protected double borderWidth;
        protected XPen borderPen;

        protected Base()
        {
            backColor = XColors.Ivory;
            backColor2 = XColors.WhiteSmoke;
            backColor = XColor.FromArgb(212, 224, 240);
            backColor2 = XColor.FromArgb(253, 254, 254);
            shadowColor = XColors.Gainsboro;
            borderWidth = 4.5;
            borderPen = new XPen(XColor.FromArgb(94, 118, 151), borderWidth);
        }

        public void DrawTitle(PdfDocument document, PdfPage page, XGraphics gfx, string title)
        {
            XRect rect = new XRect(new XPoint(), gfx.PageSize);
            // Insets the page rectangle by 10 points left and right and 35 top and bottom; the
            // title, footer and page number are all placed within it.
            rect.Inflate(-10, -35);
            XFont font = new XFont("Verdana", 14, XFontStyle.Bold);
            gfx.DrawString(title, font, XBrushes.MidnightBlue, rect, XStringFormats.TopCenter);

            // time stamp in the upper left corner
            int iTimestampY = 20;
            DateTime dtNow = DateTime.UtcNow;
            // The "u" format writes the time with a Z, so the time taken is UTC.
            string strTimestamp = string.Format("{0:u}", dtNow);
            gfx.DrawString("[" + strTimestamp + "]", font, XBrushes.MidnightBlue, 0, iTimestampY);

            rect.Offset(0, 5);
            font = new XFont("Verdana", 8, XFontStyle.Italic);
            XStringFormat format = new XStringFormat();
            format.Alignment = XStringAlignment.Near;
            format.LineAlignment = XLineAlignment.Far;
            gfx.DrawString("NetSurveyor :: Sample Wireless, LLC (www.samplewireless.example)", font, XBrushes.DarkOrchid, rect, format);

            // page number at the bottom
            font = new XFont("Verdana", 8);
            format.Alignment = XStringAlignment.Center;
            // Uses the document's current page count, so it equals this page's number only when
            // the page was the last one added before drawing.
            gfx.DrawString(document.PageCount.ToString(), font, XBrushes.DarkOrchid, rect, format);

            document.Outlines.Add(title, page, true);
        }

        public void BeginBox(XGraphics gfx, string title, double dXPos, double dYPos, double dWidth, double dHeight)
        {
            int iRadius = 15;
            // Worked example: dYPos 60, dWidth 600 and dHeight 280 give a frame at (10, 70) of 580
            // by 260. After the title band and margins, the origin moves to (25, 100) with a 550
            // by 220 content area.
            XRect rect = new XRect(0, 20, dWidth, dHeight);
            rect.Y = dYPos;
            rect.Inflate(-10, -10);

            XRect rectShadow = rect;
            rectShadow.Offset(borderWidth, borderWidth);
            gfx.DrawRoundedRectangle(new XSolidBrush(shadowColor), rectShadow, new XSize(iRadius + 8, iRadius + 8));

            XLinearGradientBrush brush = new XLinearGradientBrush(rect, backColor, backColor2, XLinearGradientMode.Vertical);
            gfx.DrawRoundedRectangle(borderPen, brush, rect, new XSize(iRadius, iRadius));

            rect.Inflate(-5, -5);
            XFont font = new XFont("Verdana", 12, XFontStyle.Regular);
            gfx.DrawString(title, font, XBrushes.Navy, rect, XStringFormats.TopCenter);

            rect.Inflate(-10, -5);
            rect.Y += 20;
            rect.Height -= 20;

            state = gfx.Save();
            gfx.TranslateTransform(rect.X, rect.Y);
        }

        public void EndBox(XGraphics gfx)
        {
            gfx.Restore(state);
        }
    }
}
