/*
 * Runs the library's grid helpers and the differential bar chart inside Ui.Run. Access points come
 * from AccessPoint, and the rows come from NetSurveyorBssidGrid.UpdateGridOfAccessPoints on a
 * GlacialList with ten blank columns. The first test checks that check and selection state is read
 * from the grid's rows, and that only checked, listed access points reach the SSID lists. The
 * second fills the grid from a worker thread. The third traces the chart's RSSI snapshot: taken on
 * refresh, kept across later scans, and retaken when the flag is set again.
 */
using System.Collections;
using System.Windows.Forms;
using GridCtrl;
using PECharts;
using PECharts.NetSurveyor;
using VellaTra.BrineTec.BssidInfo;
using Helper = VellaTra.BrineTec.BssidInfo.Helper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's rules for which access points the charts show, and the differential
    /// chart's snapshot.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Builds an active access point whose signal is a dBm string; distinct SSIDs and BSSIDs
        /// keep the rows apart.
        /// </summary>
        public static BssidInfo AccessPoint(string strSsid, string strBssid, string strChannel, string strDbm)
        {
            BssidInfo o = new BssidInfo();
            o.Ssid = strSsid;
            o.Bssid = strBssid;
            o.Channel = strChannel;
            o.Signal_dBm = strDbm;
            o.IsActive = "YES";
            return o;
        }

        [Fact]
        public void CheckedAndSelectedFollowTheGrid()
        {
            Ui.Run(delegate
            {
                BssidInfo oA = AccessPoint("alpha", "00-00-00-00-00-01", "1", "-50");
                BssidInfo oB = AccessPoint("beta", "00-00-00-00-00-02", "6", "-60");
                BssidInfo oC = AccessPoint("gamma", "00-00-00-00-00-03", "11", "-70");

                // The grid as the scanner builds it: new rows start checked.
                GlacialList gl = new GlacialList();
                // Ten blank columns are added before any rows are filled, the same layout each
                // grid test uses.
                for (int i = 0; i < 10; i++)
                    gl.Columns.AddRange(new GLColumn[] { new GLColumn() });
                NetSurveyorBssidGrid.UpdateGridOfAccessPoints(gl, new ArrayList(new object[] { oA, oB }), new SplitContainer());
                // Unchecking beta and selecting alpha gives each helper below one true and one
                // false case.
                gl.Items[1].SubItems[0].Checked = false;
                gl.Items[0].Selected = true;

                Assert.True(Helper.IsCurrentlyChecked(oA, gl));
                Assert.False(Helper.IsCurrentlyChecked(oB, gl));
                Assert.False(Helper.IsCurrentlyChecked(oC, gl));    // not in the grid
                Assert.True(Helper.IsBssidSelected(oA, gl));
                Assert.False(Helper.IsBssidSelected(oB, gl));

                ArrayList astrNames = new ArrayList();
                ArrayList aoChecked = new ArrayList();
                // Gamma is not in the grid, so it is dropped like the unchecked beta, and both
                // lists end up holding alpha alone.
                Helper.CheckedBssidInfosToSsidList(new ArrayList(new object[] { oA, oB, oC }), ref astrNames, ref aoChecked, gl);
                Assert.Equal(new object[] { "alpha" }, astrNames.ToArray());
                Assert.Equal(new object[] { oA }, aoChecked.ToArray());
            });
        }

        [Fact]
        public void GridFillsFromAThreadWithoutAName()
        {
            Ui.Run(delegate
            {
                Form form = new Form();
                GlacialList gl = new GlacialList();
                for (int i = 0; i < 10; i++)
                    gl.Columns.AddRange(new GLColumn[] { new GLColumn() });
                SplitContainer split = new SplitContainer();
                form.Controls.Add(gl);
                form.Controls.Add(split);
                // Showing the form gives the grid and splitter live windows before another thread
                // updates them.
                form.Show();
                ArrayList aoBssidInfos = new ArrayList(new object[] { AccessPoint("alpha", "00-00-00-00-00-01", "1", "-50") });
                NetSurveyorBssidGrid.UpdateGridOfAccessPoints(gl, new ArrayList(), split);     // the first two calls size the grid
                NetSurveyorBssidGrid.UpdateGridOfAccessPoints(gl, new ArrayList(), split);

                // The third update runs on a new, unnamed thread. The test waits up to ten seconds
                // for that thread to end, then expects the one access point as the one row.
                System.Threading.Thread thread = new System.Threading.Thread(delegate () { NetSurveyorBssidGrid.UpdateGridOfAccessPoints(gl, aoBssidInfos, split); });
                thread.Start();
                Assert.True(Ui.WaitFor(() => !thread.IsAlive, 10000));
                Assert.Equal(1, gl.Items.Count);
                form.Close();
            });
        }

        [Fact]
        public void DifferentialChartKeepsItsSnapshotUntilRefreshed()
        {
            Ui.Run(delegate
            {
                GlacialList gl = new GlacialList();
                DifferentialBars_05 chart = new DifferentialBars_05(new Gigasoft.ProEssentials.Pego(), new Form(), "", "");

                bool bRefresh = true;
                BssidInfo oFirst = AccessPoint("alpha", "00-00-00-00-00-01", "1", "-60");
                // With bRefresh true the first update takes the snapshot and clears the flag, so
                // alpha's snapshot is its own RSSI and its differential is "0".
                chart.UpdateChart(gl, new ArrayList(new object[] { oFirst }), ref bRefresh);
                Assert.False(bRefresh);
                Assert.Equal(oFirst.Rssi, oFirst.RssiSnapshot);
                Assert.Equal("0", oFirst.RssiDifferential);

                // A later scan is measured against the snapshot ...
                BssidInfo oLater = AccessPoint("alpha", "00-00-00-00-00-01", "1", "-40");
                BssidInfo oNew = AccessPoint("beta", "00-00-00-00-00-02", "6", "-70");
                // With the flag now false, alpha's -40 dBm reading is measured against the -60 dBm
                // snapshot, giving the later RSSI minus the first; beta is new and starts at "0".
                chart.UpdateChart(gl, new ArrayList(new object[] { oLater, oNew }), ref bRefresh);
                Assert.Equal(oFirst.Rssi, oLater.RssiSnapshot);
                Assert.Equal((int.Parse(oLater.Rssi) - int.Parse(oFirst.Rssi)).ToString(), oLater.RssiDifferential);
                Assert.Equal("0", oNew.RssiDifferential);       // joins the snapshot as it is

                // ... until a refresh retakes it.
                bRefresh = true;
                BssidInfo oAgain = AccessPoint("alpha", "00-00-00-00-00-01", "1", "-40");
                // Setting the flag again retakes the snapshot from this -40 dBm scan, so the
                // differential returns to "0".
                chart.UpdateChart(gl, new ArrayList(new object[] { oAgain }), ref bRefresh);
                Assert.Equal(oLater.Rssi, oAgain.RssiSnapshot);
                Assert.Equal("0", oAgain.RssiDifferential);
            });
        }
    }
}
