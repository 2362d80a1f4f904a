/*
 * Drives the NetPlayer main form as a user would, opening logs through File > Open Data File. The
 * tests then read the access point grid, the chart globals and the form's private controls through
 * Ui helpers. One form is created on first use and shared by every test, so each test opens its
 * own log before asserting. LongLog builds logs whose strength varies with the scan index, so a
 * cell's value tells which scan is shown: AP 0 at scan n reads -(40 + n % 50).
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GridCtrl;
using PECharts;
using VellaTra.BrineTec.BssidInfo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The player's jobs on logs in the scanner's layout, opened through File > Open Data File.
    /// </summary>
    public class PlayerTests
    {
        /// <summary>
        /// Shared by all tests; Player creates it on first use, and the tests never close it.
        /// </summary>
        private static NetPlayer.frmMain s_form;

        private static NetPlayer.frmMain Player()
        {
            if (s_form == null)
            {
                s_form = new NetPlayer.frmMain(0, "");
                s_form.Show();
                // Pumping messages for 300 ms lets the newly shown form settle before a test
                // drives it.
                Ui.Pump(300);
            }
            return s_form;
        }

        /// <summary>File > Open Data File, answering the file dialog with a log of that content.</summary>
        private static void Open(string strLog)
        {
            Ui.FileName = LogReaderTests.WriteLog(strLog);
            Ui.Click(Player(), "btnOpenDataFile");
            Ui.Pump(300);
        }

        /// <summary>A log of two access points over many scans; AP 0 reads -(40 + scan % 50) dBm.</summary>
        private static string LongLog(int iScans)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?>\r\n<NetSurveyor_BssidScans APPID=\"1733\" FORMAT=\"436\" VER=\"1.1.0\" Date=\"d\" StartTime=\"1:0:0\" TimeIntervalPerScan=\"5000\">\r\n<BeaconStrength_ScanLines>\r\n");
            // AP 1 reads -80 in every scan, while AP 0 cycles: scan 0 reads -40, scan 49 reads
            // -89, and scan 50 is back to -40.
            for (int i = 0; i < iScans; i++)
                sb.AppendFormat("<Bssid_Scan CurrentTime=\"s{0}\" BeaconStrengths=\"0=-{1} | 1=-80\" />\r\n", i, 40 + i % 50);
            sb.Append("</BeaconStrength_ScanLines>\r\n<List_Of_Bssids>\r\n");
            sb.Append("<Access_Point Index=\"0\" SSID=\"alpha\" BSSID=\"00:11:22:33:44:55\" Channel=\"1\" RadioType=\"OFDM24\" Encryption=\"WEP\" />\r\n");
            sb.Append("<Access_Point Index=\"1\" SSID=\"beta\" BSSID=\"00:11:22:33:44:66\" Channel=\"6\" RadioType=\"OFDM24\" Encryption=\"None\" />\r\n");
            sb.Append("</List_Of_Bssids>\r\n</NetSurveyor_BssidScans>\r\n");
            return sb.ToString();
        }

        private static string Cell(int iRow, int iColumn)
        {
            // Per the assertions, column 0 holds the SSID, column 1 the BSSID and column 3 the
            // strength in the scan shown.
            return NetPlayer.frmMain.GridAccessPoints.Items[iRow].SubItems[iColumn].Text;
        }

        /// <summary>The scan that the heatmap's tracker label names, e.g. "[1]    9:5:3".</summary>
        private static string TrackerLabel()
        {
            // Reads row 0, column 1 of the heatmap's annotation table through the form's private
            // field.
            return ((Gigasoft.ProEssentials.Pesgo)Ui.Field(s_form, "Pesgo2_Heatmap")).PeAnnotation.Table.Text[0, 1];
        }

        [Fact]
        public void OpensALogIntoTheGridWithTheTrackersScan()
        {
            Ui.Run(delegate
            {
                Open(LogReaderTests.Log);
                Assert.Equal(2, NetPlayer.frmMain.GridAccessPoints.Items.Count);
                Assert.Equal("alpha", Cell(0, 0));
                Assert.Equal("00:11:22:33:44:66", Cell(1, 1));
                // One entry for each of the log's three scans.
                Assert.Equal(3, PEChartGlobals.ListOfCurrentScans.Count);

                // The grid shows the strengths of the scan that the tracker's time label names.
                Assert.EndsWith("9:5:3", TrackerLabel());
                Assert.Equal("-60", Cell(0, 3));
                Assert.Equal("-75", Cell(1, 3));

                Assert.Equal(3, NetPlayer.frmScanInfo.TotalScans);
                // Three scans at 5000 ms each give a total time of 15.
                Assert.Equal(15, NetPlayer.frmScanInfo.TotalTime);
            });
        }

        [Fact]
        public void NotALogLeavesTheOpenedFile()
        {
            Ui.Run(delegate
            {
                Open(LogReaderTests.Log);
                // A file that does not parse leaves the form open and keeps the previous log's two
                // rows and three scans.
                Open("this is not a log");
                Assert.True(s_form.Visible);
                Assert.Equal(2, NetPlayer.frmMain.GridAccessPoints.Items.Count);
                Assert.Equal(3, PEChartGlobals.ListOfCurrentScans.Count);
            });
        }

        [Fact]
        public void PagingAndTheSliderMoveTheScanShown()
        {
            Ui.Run(delegate
            {
                Open(LongLog(600));
                Assert.Equal("-40", Cell(0, 3));                        // scan 0

                ((Button)Ui.Field(s_form, "btnForward")).PerformClick();
                int iScan = PEChartGlobals.FirstScanHeatMap;
                Assert.True(iScan > 0);
                Assert.Equal("-" + (40 + iScan % 50), Cell(0, 3));
                Assert.EndsWith("s" + iScan, TrackerLabel());

                ((Button)Ui.Field(s_form, "btnBackward")).PerformClick();
                Assert.Equal(0, PEChartGlobals.FirstScanHeatMap);

                XComponent.SliderBar.MACTrackBar slider = (XComponent.SliderBar.MACTrackBar)Ui.Field(s_form, "sliderFilePos");
                // Releasing the slider at 100 moves the window to the end of the file, so the last
                // scan shown is 600.
                slider.Value = 100;
                Ui.Call(s_form, "sliderFilePos_MouseUp", slider, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(600, PEChartGlobals.LastScanHeatMap);
                Assert.Equal("-" + (40 + PEChartGlobals.FirstScanHeatMap % 50), Cell(0, 3));

                // A file shorter than the heatmap's rows: the window ends at its last scan.
                Open(LongLog(30));
                Assert.True(NetPlayer.frmMain.ContourMap.CountTargetRows > 30);
                ((Button)Ui.Field(s_form, "btnBackward")).PerformClick();
                Assert.Equal(30, PEChartGlobals.LastScanHeatMap);
                slider.Value = 50;
                Ui.Call(s_form, "sliderFilePos_MouseUp", slider, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(30, PEChartGlobals.LastScanHeatMap);
                Assert.Equal(100, slider.Value);
            });
        }

        [Fact]
        public void CheckingAccessPointsRecomputesTheChannelSums()
        {
            Ui.Run(delegate
            {
                Open(LogReaderTests.Log);
                GlacialList gl = NetPlayer.frmMain.GridAccessPoints;
                gl.Items[1].SubItems[0].Checked = false;                // a click on beta's check box
                // The click handler recomputes the channel sums from the check boxes, which zeroes
                // channel 6, and leaves the heatmap timer running.
                Ui.Call(s_form, "glacialAPs_Click", gl, EventArgs.Empty);
                int[] aiFirstScan = (int[])PEChartGlobals.ListOfCurrentScans[0];
                Assert.Equal(0, aiFirstScan[5]);
                Assert.Equal(BssidInfo.Convert_dBm_To_Percent(-60), aiFirstScan[0]);
                Assert.True(s_form.TimerChannelHeatmap.Enabled);

                // Checking all again puts beta's -75 dBm share back on channel 6.
                Ui.Call(s_form, "btnSelectAll_Click", null, null);       // the grid's right-click Check All
                Assert.Equal(BssidInfo.Convert_dBm_To_Percent(-75), ((int[])PEChartGlobals.ListOfCurrentScans[0])[5]);
            });
        }

        [Fact]
        public void ChartButtonsAndTheScrollBarMoveTheTracker()
        {
            Ui.Run(delegate
            {
                Open(LongLog(600));
                // Showing the channel timecourse hides the heatmap.
                Ui.Click(s_form, "btnTimecourseChannels");
                Assert.True(NetPlayer.frmMain.TimecourseChannels.IsVisible);
                Assert.False(NetPlayer.frmMain.ContourMap.IsVisible);
                Ui.Pump(300);

                // The channel timecourse graphs fewer points than it holds, so it has a scroll bar.
                Gigasoft.ProEssentials.Pego pego = (Gigasoft.ProEssentials.Pego)Ui.Field(s_form, "Pego1_TimecourseChannels");
                HScrollBar bar = null;
                foreach (Control control in pego.Controls)
                    if (control is HScrollBar) bar = (HScrollBar)control;
                Assert.True(bar.Visible);
                int iBefore = NetPlayer.frmMain.TimecourseChannels.HistoryTracker;
                // Scrolling the thumb three places on moves the history tracker. The grid then
                // shows scan tracker minus one; for example, tracker 10 shows -49.
                Ui.Call(bar, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value + 3));
                Assert.NotEqual(iBefore, NetPlayer.frmMain.TimecourseChannels.HistoryTracker);
                Assert.Equal("-" + (40 + (NetPlayer.frmMain.TimecourseChannels.HistoryTracker - 1) % 50), Cell(0, 3));

                Ui.Click(s_form, "btnHeatmap");
                Assert.True(NetPlayer.frmMain.ContourMap.IsVisible);
            });
        }

        [Fact]
        public void ReportHoldsTheTableAndThreeCharts()
        {
            Ui.Run(delegate
            {
                Open(LogReaderTests.Log);
                string strReport = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
                // The charts are saved to files first; the report then has four pages, the table
                // plus three charts.
                NetPlayer.ChartsToFile.SaveAllChartsToFile();
                new NetPlayer.CreateReport(strReport, NetPlayer.frmMain.GridAccessPoints);
                PdfSharpCore.Pdf.PdfDocument oReport = PdfSharpCore.Pdf.IO.PdfReader.Open(strReport, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.Import);
                Assert.Equal(4, oReport.PageCount);

                // A report that cannot be written says so.
                Assert.Contains("Report Error", Ui.ShownText(delegate { new NetPlayer.CreateReport("/nonexistent/report.pdf", NetPlayer.frmMain.GridAccessPoints); }));
            });
        }

        [Fact]
        public void MenusShowScanInfoAboutAndRescale()
        {
            Ui.Run(delegate
            {
                Open(LogReaderTests.Log);
                // Scan Info shows the sweep count and the application ID from the log, and About
                // shows the log's version.
                string strInfo = Ui.ShownText(delegate { Ui.Click(s_form, "btnScanInfo"); });
                Assert.Contains("Total Number of Sweeps (i.e. Scans): 3", strInfo);
                Assert.Contains("Application ID: 1733", strInfo);
                Assert.Contains("Version 1.1.0", Ui.ShownText(delegate { Ui.Click(s_form, "btnAboutNetSurveyor"); }));

                frmHeatmapScale frm = new frmHeatmapScale(NetPlayer.frmMain.ContourMap);
                frm.Show();
                ((Button)frm.AcceptButton).PerformClick();
                Assert.Equal(1.0f, NetPlayer.frmMain.ContourMap.HeatmapSliderScalingFactor);
                frm.Close();
            });
        }
    }
}
