/*
 * Builds a PDF report in the constructor. It adds a page listing the access points from a
 * GlacialList grid, then one page for each of three chart PNGs written by ChartsToFile, and saves
 * the result to the given path. Each page is drawn right after it is added, which keeps the page
 * count used by Base.DrawTitle equal to the page being drawn. The chart paths come from
 * ChartsToFile, so its Instance must already exist, or reading Length on a null path throws.
 */
namespace NetPlayer
{
    using System;
    using System.Collections;
    using System.IO;
    using PdfSharpCore.Drawing;
    using PdfSharpCore.Pdf;
    using GridCtrl;

    public class CreateReport : Base
    {
        /// <summary>
        /// Static, so each new report replaces the document held in this field.
        /// </summary>
        internal static PdfDocument m_PdfDocument;
        private XFont m_fontDefault;

        public CreateReport(string strFilename, GlacialList gl)
        {
            m_PdfDocument = new PdfDocument();
            m_PdfDocument.Info.Title = "802.11 Network Discovery";
            m_PdfDocument.Info.Author = "NetSurveyor :: Sample Wireless, LLC";
            m_PdfDocument.Info.Subject = "";
            m_PdfDocument.Info.Keywords = "";

            m_fontDefault = new XFont("Verdana", 12, XFontStyle.Regular);

            DrawGridOfAccessPoints(m_PdfDocument, m_PdfDocument.AddPage(), "802.11 Network Discovery", gl);

            // Description lines for the chart pages; the list is cleared before each chart and
            // nothing is added, so DrawChart prints no lines below the chart.
            ArrayList astrDescription = new ArrayList();
            astrDescription.Clear();

            astrDescription.Clear();
            // A non-empty path only means a file name is set; DrawChart itself checks whether the
            // file exists.
            if (ChartsToFile.PngFilenameTimecourseAccessPoints.Length > 0)
            {
                DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameTimecourseAccessPoints, "Timecourse of Beacon Qualities by SSID", astrDescription);
            }

            astrDescription.Clear();
            if (ChartsToFile.PngFilenameTimecourseChannels.Length > 0)
            {
                DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameTimecourseChannels, "Timecourse of 802.11 Channel Usage", astrDescription);
            }

            astrDescription.Clear();
            if (ChartsToFile.PngFilenameHeatmap.Length > 0)
            {
                DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameHeatmap, "Heatmap of 802.11 Channel Usage", astrDescription);
            }

            // An empty file name builds the document without saving it. A save failure is shown in
            // a message box instead of being thrown.
            if (strFilename != "")
            {
                try
                {
                    m_PdfDocument.Save(strFilename);
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("Could not save the report: " + e.Message, "Report Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        public void DrawGridOfAccessPoints(PdfDocument document, PdfPage page, string strTitle, GlacialList gl)
        {
            int iY = 10;
            int iLineHeight = 15;
            XGraphics gfx = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Courier New", 12, XFontStyle.Regular);

            DrawTitle(document, page, gfx, strTitle);

            int iItemCount = 0;
            foreach (GLItem item in gl.Items)
            {
                iItemCount++;
            }

            {
                // The four extra lines leave room for the box title and margins; for 10 access
                // points the box is (10 + 4) * 15 = 210 points tall.
                int iBoxHeight = (iItemCount + 4) * iLineHeight;
                BeginBox(gfx, "SSID | BSSID | Channel | Beacon Strength (dBm) | Beacon Quality (%) | Encryption", 10, 60, 600, iBoxHeight);

                // Restarts at 10 in box coordinates, because BeginBox moved the origin below the
                // box title.
                iY = 10;
                foreach (GLItem item in gl.Items)
                {
                    // These are list column indexes 0, 1, 2, 3, 5 and 7 of the player's grid. If the
                    // list's columns are reordered, the report columns change too.
                    string strSsid = item.SubItems[0].Text;
                    string strBssid = item.SubItems[1].Text;
                    string strChannel = item.SubItems[2].Text;
                    string strStrength = item.SubItems[3].Text;
                    string strQuality = item.SubItems[5].Text;
                    string strEncryption = item.SubItems[7].Text;

                    strSsid = PECharts.Helper.FixedStringLength(strSsid, 16);
                    strBssid = PECharts.Helper.FixedStringLength(strBssid, 18);
                    strChannel = PECharts.Helper.FixedStringLength(strChannel, 3);
                    strStrength = PECharts.Helper.FixedStringLength(strStrength, 4);
                    strQuality = PECharts.Helper.FixedStringLength(strQuality, 10);
                    strEncryption = PECharts.Helper.FixedStringLength(strEncryption, 6);

                    string strLine = string.Format("{0}  | {1} | {2} | {3} | {4} | {5}", strSsid, strBssid, strChannel, strStrength, strQuality, strEncryption);
                    gfx.DrawString(strLine, font, XBrushes.DarkSlateGray, 0, iY);
                    iY += iLineHeight;
                }

                EndBox(gfx);
            }
        }

        public void DrawChart(PdfDocument document, PdfPage page, string strPngFilename, string strTitle, ArrayList astrDescription)
        {
            int iY = 10;
            int iLineHeight = 15;
            XImage image = null;
            XGraphics gfx = XGraphics.FromPdfPage(page);

            DrawTitle(document, page, gfx, strTitle);
            // With y 60 and a 610 by 280 box, BeginBox leaves the origin at page point (25, 100).
            // Drawing the image at (-10, -20) puts its corner at (15, 80), and its 580 by 240 size
            // stays inside the 590 by 260 frame at (10, 70).
            BeginBox(gfx, "", 0, 60, 610, 280);

            // The same lock guards the writes in ChartsToFile, so the PNG is not loaded while it
            // is being rewritten; when the file is missing, the page keeps only its title and an
            // empty box.
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                if (!File.Exists(strPngFilename))
                {
                    return;
                }
                image = XImage.FromFile(strPngFilename);
            }

            double dWidth = 580;
            double dHeight = 240;
            gfx.DrawImage(image, -10, -20, dWidth, dHeight);
            image.Dispose();
            EndBox(gfx);

            // Descriptions start at y = 110 + 240 = 350.
            iY = 110 + (int)dHeight;
            foreach (string strDescription in astrDescription)
            {
                gfx.DrawString(strDescription, m_fontDefault, XBrushes.DarkSlateGray, 0, iY);
                iY += iLineHeight;
            }
        }
    }
}
