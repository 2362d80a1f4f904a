using System;
using System.Collections;

using GridCtrl;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Helpers of the BssidInfo library: error and diagnostic output, and the state of an access
    /// point in a grid of access points (column 0 holds the check box, column 1 the BSSID).
    /// </summary>
    public class Helper
    {
        public static void InternalErrorMB(String strErrMsg)
        {
            PECharts.Helper.InternalErrorMB(strErrMsg);
        }


        public static void DiagWriteLine(String strDiagMessage)
        {
            PECharts.Helper.DiagWriteLine(strDiagMessage);
        }


        /// <summary>
        /// True on Windows Vista or later, where the native Wi-Fi API (wlanapi.dll) exists.
        /// </summary>
        public static bool IsThisVista()
        {
            OperatingSystem os = Environment.OSVersion;
            return (os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 6);
        }


        /// <summary>
        /// The grid's row of this access point, matched by BSSID ignoring case; null when the grid
        /// does not list it.
        /// </summary>
        private static GLItem FindRow(BssidInfo oBssidInfo, GlacialList gl)
        {
            int iBssidColumn = (int)PECharts.PEChartGlobals.BssidInfoGridProps.ColumnNum.Bssid;
            foreach (GLItem item in gl.Items)
            {
                if (item.SubItems.Count > iBssidColumn &&
                    item.SubItems[iBssidColumn].Text.Equals(oBssidInfo.Bssid.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }


        public static bool IsCurrentlyChecked(BssidInfo oBssidInfo, GlacialList gl)
        {
            GLItem item = FindRow(oBssidInfo, gl);
            if (item == null)
            {
                return false;   // Unchecked
            }
            return item.SubItems[(int)PECharts.PEChartGlobals.BssidInfoGridProps.ColumnNum.Checkbox].Checked;
        }


        /// <summary>
        /// True when the grid's row shows the access point without a signal ("No Signal", as
        /// WLANInfo marks an access point that the last scan did not report).
        /// </summary>
        public static bool IsCurrentlyNoSignal(BssidInfo oBssidInfo, GlacialList gl)
        {
            GLItem item = FindRow(oBssidInfo, gl);
            int iQualityColumn = (int)PECharts.PEChartGlobals.BssidInfoGridProps.ColumnNum.SignalQuality;
            if (item == null || item.SubItems.Count <= iQualityColumn)
            {
                return false;
            }
            return item.SubItems[iQualityColumn].Text.Equals("No Signal", StringComparison.OrdinalIgnoreCase);
        }


        public static bool IsBssidSelected(BssidInfo oBssidInfo, GlacialList gl)
        {
            GLItem item = FindRow(oBssidInfo, gl);
            return (item != null) && item.Selected;
        }


        /// <summary>
        /// Fills astrSsidList with the SSIDs, and aoCheckedBssidInfos with the access points, of
        /// those in aoBssidInfos that are checked in the grid, in the order of aoBssidInfos.
        /// </summary>
        public static bool CheckedBssidInfosToSsidList(ArrayList aoBssidInfos, ref ArrayList astrSsidList, ref ArrayList aoCheckedBssidInfos, GlacialList gl)
        {
            astrSsidList.Clear();
            aoCheckedBssidInfos.Clear();

            foreach (BssidInfo oBssidInfo in aoBssidInfos)
            {
                if (IsCurrentlyChecked(oBssidInfo, gl))
                {
                    astrSsidList.Add(oBssidInfo.Ssid.ToString());
                    aoCheckedBssidInfos.Add(oBssidInfo);
                }
            }

            return true;
        }


        /// <summary>
        /// Keeps the differential chart's snapshot. When bUpdateSnapshot is set, the snapshot is
        /// retaken from the current access points and the flag is cleared. Each current access
        /// point then gets RssiSnapshot (its value in the snapshot) and RssiDifferential (current
        /// minus snapshot); one that the snapshot lacks is added to it, with a difference of 0.
        /// With bSortBySnapshot the list is then ordered by snapshot value, strongest first.
        /// </summary>
        public static void PrepareSnapshotBssidInfos(ref ArrayList aoBssidInfos, ref ArrayList aoSnapshotBssidInfos, bool bSortBySnapshot, ref bool bUpdateSnapshot)
        {
            if (bUpdateSnapshot)
            {
                aoSnapshotBssidInfos.Clear();
                bUpdateSnapshot = false;
            }

            foreach (BssidInfo oBssidInfo in aoBssidInfos)
            {
                int iIndex = WLANInfo.FindIndex(aoSnapshotBssidInfos, oBssidInfo);
                if (iIndex < 0)
                {
                    // The snapshot keeps its own copy, so later scans do not change it.
                    aoSnapshotBssidInfos.AddRange(WLANInfo.CreateBssidInfosClone(new ArrayList(new object[] { oBssidInfo })));
                    iIndex = aoSnapshotBssidInfos.Count - 1;
                }

                string strSnapshot = ((BssidInfo)aoSnapshotBssidInfos[iIndex]).Rssi.ToString();
                oBssidInfo.RssiSnapshot = strSnapshot;
                oBssidInfo.RssiDifferential = (Convert.ToInt32(oBssidInfo.Rssi.ToString()) - Convert.ToInt32(strSnapshot)).ToString();
            }

            if (bSortBySnapshot)
            {
                WLANInfo.SortBssidInfos_RssiSnapshot(ref aoBssidInfos);
            }
        }
    }
}
