using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using PdfSharpCore.Drawing.Layout;
using System.Xml.Serialization;
using NetPlayer;

using PEChartHelper = PECharts.Helper;


namespace VellaTra.NetSurveyor
{
	/// <summary>
	/// Builds the whole report in the constructor. Charts are written to PNG first, then the access
	/// point table page, then six chart pages, in call order. The PDF is saved only when a file
	/// name is given.
	/// </summary>
	public class CreateReport : Base
	{
        //--------------------------------------------------------------------------------
		internal static PdfDocument m_PdfDocument;

        //--------------------------------------------------------------------------------
        private XFont m_fontDefault = null;

        //--------------------------------------------------------------------------------
        public CreateReport(string strFilename, GridCtrl.GlacialList gl)
        {
            //-----------------------------------------------------------
            // [2013-09-30] Due to persistent problems to recreate the 
            // PEChart objects whenever they are needed (for closing the
            // window and reopening it), I came to the conclusion that
            // amogst a variety of causes, a real source of error is to
            // assume that all chart data would be available at the time 
            // when the old chart (from previous window open) gets saved
            // to file.  Hence the (now) intentional and manual push of 
            // all chart data by the caller into the static members of
            // the charts-to-file class.  So that now the (now) static
            // "save-all-chart-to-file" function in the charts-to-file
            // class can run after data was pushed.
            // LINK-QUALITY TIME-COURSE
            // CHANNEL USAGE TIME-COURSE 
            // HEAT-MAP
            // CHANNEL SPECTROGRAM
            // 
            // Note that previously, the File Naming was determined by
            // the caller.  Now there are fixed file names inside the
            // charts-to-file class for finding the files that the
            // "save-all-chart-to-file" function writes.
            //-----------------------------------------------------------
            ChartsToFile.SaveAllChartsToFile();

            //-----------------------------------------------------------
            // Create a new PDF document.
            //-----------------------------------------------------------
            m_PdfDocument = new PdfDocument();
            m_PdfDocument.Info.Title = "802.11 Network Discovery";
            m_PdfDocument.Info.Author = "NetSurveyor :: BrineTec, LLC";
            m_PdfDocument.Info.Subject = "";
            m_PdfDocument.Info.Keywords = "";

            // Used only by DrawChart for description lines, so it must be set before the first
            // DrawChart call.
            m_fontDefault = new XFont("Verdana", 12, XFontStyle.Regular);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            DrawGridOfAccessPoints(m_PdfDocument, m_PdfDocument.AddPage(), "802.11 Network Discovery", gl);

            // One list is reused for every chart page and cleared before each use, so no
            // description carries over to the next page. All lists here stay empty, so no
            // description lines are drawn.
            ArrayList al = new ArrayList();

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            al.Clear();
            // Page order in the PDF follows the order of these calls. The PNG names come from
            // ChartsToFile, which wrote them just above.
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameTimecourseAccessPoints, "Timecourse of Beacon Qualities by SSID", al);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameDifferentialAccessPoints, "Differential Beacon Qualities by SSID", al);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameChannelUsage, "Usage of 802.11 Channels", al);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameTimecourseChannels, "Timecourse of 802.11 Channel Usage", al);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameHeatmap, "Heatmap of 802.11 Channel Usage", al);

            //-----------------------------------------------------------
            //-----------------------------------------------------------
            al.Clear();
            DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), ChartsToFile.PngFilenameChannelSpectrogram, "Spectrogram of 802.11 Channel Usage", al);

            //-----------------------------------------------------------
            // Save the document...
            //-----------------------------------------------------------
            if (strFilename != "")
            {
                // An empty file name builds the document without writing it. A save failure is
                // shown to the user.
                try
                {
                    m_PdfDocument.Save(strFilename);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Could not save the report: " + e.Message, "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        //--------------------------------------------------------------------------------
        public void DrawGridOfAccessPoints(PdfDocument document, PdfPage page, string strTitle, GridCtrl.GlacialList gl)
        {
            //-----------------------------------------------------------
            int iTopPos = 10;
            // Row step in points. Rows start at 10 and go 10, 25, 40, ...
            int iIncrPos = 15;

            //-----------------------------------------------------------
            XGraphics graphics = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Courier New", 12, XFontStyle.Regular);

            //-----------------------------------------------------------
            // Draw the Title (of the Chart)
            //-----------------------------------------------------------
            DrawTitle(document, page, graphics, strTitle);

            //-----------------------------------------------------------
            int iCount = 0;
            // Rows are counted first because the box height below depends on the count.
            foreach (GridCtrl.GLItem li in gl.Items)
            {
                iCount++;
            }

            //-----------------------------------------------------------
            int iDrawHeight = (iCount + 4) * iIncrPos;
            // Box height is (rows + 4) * 15, leaving four rows beyond the items. For example, 10
            // access points give (10 + 4) * 15 = 210 points.
            BeginBox(graphics, "SSID | BSSID | Channel | Beacon Strength (dBm) | Beacon Quality (%) | Encryption", 10, 60, 600, iDrawHeight);
            iTopPos = 10;

            //-----------------------------------------------------------
            foreach (GridCtrl.GLItem li in gl.Items)
            {
                // Grid columns 0, 1, 2, 3, 6 and 8 are printed and the others are skipped.
                // Reordering the grid columns changes what lands in each report column.
                string ssid = li.SubItems[0].Text;
                string bssid = li.SubItems[1].Text;
                string channel = li.SubItems[2].Text;
                string strength = li.SubItems[3].Text;
                string quality = li.SubItems[6].Text;
                string encryption = li.SubItems[8].Text;
                
                //-----------------------------------------------------------
                ssid = PEChartHelper.FixedStringLength(ssid, 16);
                bssid = PEChartHelper.FixedStringLength(bssid, 18);
                channel = PEChartHelper.FixedStringLength(channel, 3);
                strength = PEChartHelper.FixedStringLength(strength, 4);
                quality = PEChartHelper.FixedStringLength(quality, 10);
                encryption = PEChartHelper.FixedStringLength(encryption, 6);

                //-----------------------------------------------------------
                string strRow = String.Format("{0}  | {1} | {2} | {3} | {4} | {5}", ssid, bssid, channel, strength, quality, encryption);
                graphics.DrawString(strRow, font, XBrushes.DarkSlateGray, 0.0, iTopPos);
                iTopPos += iIncrPos;
            } // foreach (*Item li)

            //-----------------------------------------------------------
            EndBox(graphics);

        } //DrawGridOfAccessPoints()




        //--------------------------------------------------------------------------------
        public void DrawChart(PdfDocument document, PdfPage page, string strPngFilename, string strTitle, ArrayList astrDescription)
        {
            //-----------------------------------------------------------
            int iTopPos = 10;
            int iIncrPos = 15;

            //-----------------------------------------------------------
            XGraphics graphics = XGraphics.FromPdfPage(page);

            //-----------------------------------------------------------
            // Draw the Title (of the Chart)
            //-----------------------------------------------------------
            DrawTitle(document, page, graphics, strTitle);

            //-----------------------------------------------------------
            BeginBox(graphics, "", 0, 60, 610, 280);

            //-----------------------------------------------------------
            // Retrieve from a file on disk
            //-----------------------------------------------------------
            XImage image = null;

            //-----------------------------------------------------------
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                // This check and the load below share the lock with SaveAllChartsToFile and
                // DeleteAllCharts, so a file is not written or deleted between the check and the
                // load. A missing PNG leaves the page with its title and no image.
                if (File.Exists(strPngFilename) == false)
                {
                    // Instead of printing an error to the caller (where it
                    // will pop up), we make no chart (keep the default.)
                    return;
                }
                image = XImage.FromFile(strPngFilename);
            }

            //-----------------------------------------------------------
            double dblWidth = 580.0;
            double dblHeight = 240.0;
            graphics.DrawImage(image, -10, -20, dblWidth, dblHeight);
            image.Dispose();

            //-----------------------------------------------------------
            EndBox(graphics);

            //-----------------------------------------------------------
            iTopPos = (110 + (int)dblHeight);
            foreach (string strDesc in astrDescription)
            {
                graphics.DrawString(strDesc, m_fontDefault, XBrushes.DarkSlateGray, 0.0, iTopPos);
                iTopPos += iIncrPos;
            } // foreach string )

        } // DrawChart()

	} // class CreateReport
}
