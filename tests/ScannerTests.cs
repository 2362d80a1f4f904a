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
            public void Dispose()
            {
                if (frmBssidInfo.m_tGetBssidInformation != null)
                    frmBssidInfo.m_tGetBssidInformation.Abort();
            }
        }

        private static frmMain s_form;

        /// <summary>Builds and shows the main form once; the no-adapter question is answered Yes.</summary>
        private static frmMain Scanner()
        {
            if (s_form == null)
            {
                Ui.Answer = DialogResult.Yes;
                s_form = new frmMain(0, "");
                s_form.Show();
                bool bScanned = Ui.WaitFor(() => frmMain.GridAccessPoints.Items.Count > 0, 30000);
                string strForms = "";
                foreach (Form form in Ui.OpenForms()) strForms += form.GetType().Name + (form.Modal ? "(modal) " : " ");
                Assert.True(bScanned, "no scan reached the grid; open: " + strForms + " sim=" + frmBssidInfo.UseSimulationMode + " scans=" + frmMain.m_uiBssidScanCounter + " lkg=" + frmMain.m_aoBssidInfos_LKG.Count);
            }
            return s_form;
        }

        /// <summary>Waits for the next scan to pass through the grid and the charts.</summary>
        private static void NextScan()
        {
            uint uiScans = frmMain.m_uiBssidScanCounter;
            Assert.True(Ui.WaitFor(() => frmMain.m_uiBssidScanCounter > uiScans, 15000), "no further scan");
            Ui.Pump(300);
        }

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
            Ui.Run(delegate
            {
                Scanner();
                NextScan();
                Assert.True(frmBssidInfo.UseSimulationMode);
                Assert.True(s_form.Enabled);

                System.Collections.Generic.List<string> astrSsids = GridColumn(0);
                Assert.Contains("linksys01", astrSsids);
                Assert.DoesNotContain("control_neta", astrSsids);     // 5 GHz entries are left out

                // The channel usage chart: one subset per checked access point, its beacon
                // quality at its own channel.
                Gigasoft.ProEssentials.Pego pego = ChartsToFile.PegoChannelUsage;
                Assert.Equal(frmMain.GridAccessPoints.Items.Count, pego.PeData.Subsets);
                BssidInfo oFirst = (BssidInfo)frmMain.m_aoBssidInfos_LKG[0];
                Assert.Equal(Convert.ToDouble(oFirst.Rssi), pego.PeData.Y[0, Convert.ToInt32(oFirst.Channel) - 1]);
            });
        }
    }
}
