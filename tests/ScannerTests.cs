/*
 * Tests the scanner by driving one shared main form on the single UI thread that Ui provides. Each
 * test body goes through Ui.Run, so the tests run one at a time, and all of them share the static
 * form and the frmMain and frmBssidInfo statics. Scanner builds the form on first use and waits
 * for the first scan. NextScan waits for a later scan before a test checks the grid or the charts.
 * The class fixture aborts the scan thread once this class's tests are done.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using GridCtrl;
using VellaTra.BrineTec.BssidInfo;
using VellaTra.NetSurveyor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The scanner's jobs, on one main form started as Program.Main starts it, in its demo mode.
    /// </summary>
    public class ScannerTests : IClassFixture<ScannerTests.ScanThread>
    {
        /// <summary>Ends the scanning thread after the scanner's tests, as closing the program does.</summary>
        public class ScanThread : IDisposable
        {
            /// <summary>
            /// Runs once, after every test in this class has finished, because xUnit disposes the
            /// class fixture at that point.
            /// </summary>
            public void Dispose()
            {
                // When the field holds no thread there is nothing to abort.
                if (frmBssidInfo.m_tGetBssidInformation != null)
                    frmBssidInfo.m_tGetBssidInformation.Abort();
            }
        }

        /// <summary>
        /// Every test reuses this form. A setting that one test leaves behind, such as the sort
        /// order, the chart shown or the pause state, carries into whichever test runs next.
        /// </summary>
        private static frmMain s_form;

        /// <summary>Builds and shows the main form once; the no-adapter question is answered Yes.</summary>
        private static frmMain Scanner()
        {
            if (s_form == null)
            {
                // This is set before the constructor runs, because the Ui timer answers any
                // message dialog that appears during construction with this value.
                Ui.Answer = DialogResult.Yes;
                s_form = new frmMain(0, "");
                s_form.Show();
                // WaitFor pumps messages between checks, so scans can reach the grid while the
                // test waits here for up to 30 s.
                bool bScanned = Ui.WaitFor(() => frmMain.GridAccessPoints.Items.Count > 0, 30000);
                string strForms = "";
                // This builds a diagnostic such as "frmMain frmMessage(modal) ", which shows when
                // an unanswered dialog is blocking the first scan.
                foreach (Form form in Ui.OpenForms()) strForms += form.GetType().Name + (form.Modal ? "(modal) " : " ");
                Assert.True(bScanned, "no scan reached the grid; open: " + strForms + " sim=" + frmBssidInfo.UseSimulationMode + " scans=" + frmMain.m_uiBssidScanCounter + " lkg=" + frmMain.m_aoBssidInfos_LKG.Count);
            }
            return s_form;
        }

        /// <summary>Waits for the next scan to pass through the grid and the charts.</summary>
        private static void NextScan()
        {
            // The counter is captured before waiting, and the check is strictly greater, so at
            // least one scan must finish after this call.
            uint uiScans = frmMain.m_uiBssidScanCounter;
            Assert.True(Ui.WaitFor(() => frmMain.m_uiBssidScanCounter > uiScans, 15000), "no further scan");
            // The extra 300 ms of pumping lets the grid and charts finish redrawing after the
            // counter moves.
            Ui.Pump(300);
        }

        /// <summary>
        /// Returns one subitem's text for every row, in the grid's current display order. The tests
        /// use column 0 for the SSID and column 2 for the channel.
        /// </summary>
        private static System.Collections.Generic.List<string> GridColumn(int iColumn)
        {
            System.Collections.Generic.List<string> astrValues = new System.Collections.Generic.List<string>();
            foreach (GLItem item in frmMain.GridAccessPoints.Items)
                astrValues.Add(item.SubItems[iColumn].Text);
            return astrValues;
        }

        [Fact]
        public void StartsInDemoModeAndScansReachGridAndCharts()
        {
            // Ui.Run queues the delegate on the UI thread and blocks until it ends. A failed
            // Assert is thrown again here, wrapped but keeping its message.
            Ui.Run(delegate
            {
                Scanner();
                NextScan();
                Assert.True(frmBssidInfo.UseSimulationMode);
                Assert.True(s_form.Enabled);
                // The scans' new access point records leave the demo mode chosen at the start.
                Assert.True(BssidInfo.AppSupportsDemoMode);
                Assert.True(BssidInfo.UserWishesToUseDemoMode);

                System.Collections.Generic.List<string> astrSsids = GridColumn(0);
                Assert.Contains("linksys01", astrSsids);
                Assert.DoesNotContain("control_neta", astrSsids);     // 5 GHz entries are left out

                // The channel usage chart: one subset per checked access point, its beacon
                // quality at its own channel.
                Gigasoft.ProEssentials.Pego pego = ChartsToFile.PegoChannelUsage;
                Assert.Equal(frmMain.GridAccessPoints.Items.Count, pego.PeData.Subsets);
                BssidInfo oFirst = (BssidInfo)frmMain.m_aoBssidInfos_LKG[0];
                // Y is indexed as [subset, channel - 1], so an access point on channel 6 is read
                // at column 5. The first last-known-good record corresponds to subset 0.
                Assert.Equal(Convert.ToDouble(oFirst.Rssi), pego.PeData.Y[0, Convert.ToInt32(oFirst.Channel) - 1]);
            });
        }

        [Fact]
        public void LoggingRecordsScansThatThePlayerReadsBack()
        {
            Ui.Run(delegate
            {
                Scanner();
                Assert.True(AutoLogging.ComputeFreeDiskSpace() > 0);

                Ui.Click(s_form, "btnStartRecording");
                Assert.True(AutoLogging.IsRecording());
                Assert.Contains(Ui.OpenForms(), form => form is frmAutoLogger);
                // Two scans are awaited, so the log holds at least the two scan lines checked
                // below.
                NextScan();
                NextScan();
                Ui.Click(s_form, "btnStopRecording");
                Assert.False(AutoLogging.IsRecording());
                Assert.True(Ui.FindItem(s_form, "btnSaveRecording").Enabled);

                ArrayList aoScanLines = new ArrayList();
                Label lblStatus = new Label();
                // Reads the recorded log back through the player's reader. The label is a
                // throwaway that only receives status text.
                Assert.True(LogReader.GetScans_DataFile(AutoLogging.AutoLogFullPathname, ref lblStatus, null, ref aoScanLines));
                Assert.True(aoScanLines.Count >= 2);
                // The scan interval read back from the file is 5000 ms.
                Assert.Equal(5000, LogReader.TimeIntervalPerScanMSecs);
                Assert.Equal(frmMain.GridAccessPoints.Items.Count, LogReader.BssidInfos.Count);
            });
        }

        [Fact]
        public void ReportHoldsTheTableAndSixCharts()
        {
            Ui.Run(delegate
            {
                Scanner();
                // A random name in the temp folder keeps separate runs from writing over each
                // other's report.
                string strReport = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
                // The constructor writes the PDF, and the chart PNG files checked below, as a side
                // effect.
                new CreateReport(strReport, frmMain.GridAccessPoints);

                Assert.True(File.Exists(ChartsToFile.PngFilenameChannelUsage));
                Assert.True(File.Exists(ChartsToFile.PngFilenameChannelSpectrogram));
                PdfSharpCore.Pdf.PdfDocument oReport = PdfSharpCore.Pdf.IO.PdfReader.Open(strReport, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.Import);
                // Seven pages means the table plus the six charts.
                Assert.Equal(7, oReport.PageCount);

                // A report that cannot be written says so.
                Assert.Contains("Report Error", Ui.ShownText(delegate { new CreateReport("/nonexistent/report.pdf", frmMain.GridAccessPoints); }));
            });
        }

        [Fact]
        public void SortItemsReorderTheGrid()
        {
            Ui.Run(delegate
            {
                Scanner();
                // The reorder is checked only after the next scan has refilled the grid.
                Ui.Click(s_form, "btnSortByChannel");
                NextScan();
                System.Collections.Generic.List<string> astrChannels = GridColumn(2);
                // Each adjacent pair must be non-decreasing. int.Parse throws if a channel cell is
                // not numeric.
                for (int i = 1; i < astrChannels.Count; i++)
                    Assert.True(int.Parse(astrChannels[i - 1]) <= int.Parse(astrChannels[i]));

                // A click on the SSID column's header sorts alphabetically.
                Ui.Call(s_form, "glacialAPs_ColumnClickedEvent", frmMain.GridAccessPoints, new ClickEventArgs(0));
                NextScan();
                System.Collections.Generic.List<string> astrSsids = GridColumn(0);
                System.Collections.Generic.List<string> astrSorted = new System.Collections.Generic.List<string>(astrSsids);
                // The expected order is a case-insensitive ordinal sort of the same SSIDs,
                // compared element by element.
                astrSorted.Sort(StringComparer.OrdinalIgnoreCase);
                Assert.Equal(astrSorted, astrSsids);
            });
        }

        [Fact]
        public void UncheckedAccessPointsLeaveTheCharts()
        {
            Ui.Run(delegate
            {
                Scanner();
                Ui.Call(s_form, "btnUnselectAll_Click", null, null);     // the grid's right-click Uncheck All
                NextScan();
                // The channel usage chart keeps one empty placeholder subset.
                Assert.Equal(1, ChartsToFile.PegoChannelUsage.PeData.Subsets);
                // Column 5 is channel 6 under the channel - 1 mapping, and the placeholder holds
                // zero there.
                Assert.Equal(0, ChartsToFile.PegoChannelUsage.PeData.Y[0, 5]);

                Ui.Call(s_form, "btnSelectAll_Click", null, null);       // Check All
                NextScan();
                // Check All also brings the charts back to full size for the tests that follow.
                Assert.Equal(frmMain.GridAccessPoints.Items.Count, ChartsToFile.PegoChannelUsage.PeData.Subsets);
            });
        }

        [Fact]
        public void RefreshSnapshotZeroesTheDifferentials()
        {
            Ui.Run(delegate
            {
                Scanner();
                NextScan();
                Ui.Call(s_form, "btnRefreshSnapshot_Click", null, null);     // the differential chart's right-click Refresh Snapshot
                // Only messages are pumped here, not a full scan, so the differentials are read
                // before the next scan can change them.
                Ui.Pump(300);
                foreach (BssidInfo oBssidInfo in frmMain.m_aoBssidInfos_LKG)
                    Assert.Equal("0", oBssidInfo.RssiDifferential);
            });
        }

        [Fact]
        public void ChartButtonsPauseAndReset()
        {
            Ui.Run(delegate
            {
                Scanner();
                Ui.Click(s_form, "btnHeatmap");
                // Showing the heatmap hides the channel usage chart and disables the button that
                // chose it.
                Assert.True(ChartsToFile.PesgoHeatmap.Visible);
                Assert.False(ChartsToFile.PegoChannelUsage.Visible);
                Assert.False(Ui.FindItem(s_form, "btnHeatmap").Enabled);

                Ui.Click(s_form, "btnPause");
                Assert.True(frmBssidInfo.m_bPauseBssidScanning);
                Ui.Click(s_form, "btnPause");
                Assert.False(frmBssidInfo.m_bPauseBssidScanning);

                // The grid is emptied at once, and the next scan fills it again.
                Ui.Click(s_form, "btnResetCharts");
                Assert.Equal(0, frmMain.GridAccessPoints.Items.Count);
                NextScan();
                Assert.True(frmMain.GridAccessPoints.Items.Count > 0);
            });
        }

        [Fact]
        public void HeatmapScaleDialogSetsTheScaling()
        {
            Ui.Run(delegate
            {
                Scanner();
                // The heatmap is a private field of the form, so it is read by reflection.
                PECharts.ChannelHeatmap oHeatmap = (PECharts.ChannelHeatmap)Ui.Field(s_form, "m_ContourMap");
                frmHeatmapScale frm = new frmHeatmapScale(oHeatmap);
                frm.Show();
                TrackBar track = null;
                // Only top-level controls are searched, and the last TrackBar found is the one
                // kept.
                foreach (Control control in frm.Controls)
                    if (control is TrackBar) track = (TrackBar)control;
                // A slider value of 25 gives a scaling factor of 2.5, as the assertion below
                // checks.
                track.Value = 25;
                ((Button)frm.AcceptButton).PerformClick();
                Assert.Equal(2.5f, oHeatmap.HeatmapSliderScalingFactor);
                frm.Close();
            });
        }

        [Fact]
        public void DialogsOfTheMenusOpen()
        {
            Ui.Run(delegate
            {
                Scanner();
                // ShownText returns what the Ui timer recorded from the modal dialog that the
                // click opened before it answered that dialog.
                Assert.Contains("Demo mode", Ui.ShownText(delegate { Ui.Click(s_form, "btnViewAdapterInformation"); }));
                Assert.Contains("Version 1.1.0", Ui.ShownText(delegate { Ui.Click(s_form, "btnAboutNetSurveyor"); }));
            });
        }

        /// <summary>The running players: under Mono each is a mono process whose command line names NetPlayer.exe.</summary>
        private static System.Collections.Generic.List<System.Diagnostics.Process> Players()
        {
            System.Collections.Generic.List<System.Diagnostics.Process> aoPlayers = new System.Collections.Generic.List<System.Diagnostics.Process>();
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                // The command line is read from the Linux proc file system. Processes without that
                // file are skipped. The file's NUL-separated arguments still match Contains.
                string strCommandLine = "/proc/" + process.Id + "/cmdline";
                if (File.Exists(strCommandLine) && File.ReadAllText(strCommandLine).Contains("NetPlayer.exe"))
                    aoPlayers.Add(process);
            }
            return aoPlayers;
        }

        [Fact]
        public void NetPlayerStartsFromTheScannersFolderWithScanningPaused()
        {
            Ui.Run(delegate
            {
                Scanner();
                // Any message dialog that the click raises is answered with Yes.
                Ui.Answer = DialogResult.Yes;
                Ui.Click(s_form, "btnNetPlayer");
                Assert.True(frmBssidInfo.m_bPauseBssidScanning);
                Assert.True(Ui.WaitFor(() => Players().Count > 0, 10000), "NetPlayer.exe did not start");
                // After two seconds the player is checked again, to tell a running player from one
                // that quit during startup.
                Ui.Pump(2000);
                Assert.True(Players().Count > 0, "NetPlayer.exe ended at its start");
                foreach (System.Diagnostics.Process player in Players())
                    player.Kill();
                // Scanning is resumed so later tests still receive scans.
                Ui.Click(s_form, "btnPause");
                Assert.False(frmBssidInfo.m_bPauseBssidScanning);
            });
        }
    }
}
