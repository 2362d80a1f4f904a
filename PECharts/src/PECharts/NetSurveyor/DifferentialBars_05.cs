/*
 * Shows per-BSSID bars of current, snapshot and differential Rssi on a Pego chart. On the first
 * call the incoming entries become the snapshot, and each call then lets the BssidInfo helper
 * reconcile the current list with that snapshot. The checked entries are grouped by SSID and their
 * values converted into three parallel float arrays. These go with the SSID headers to the base
 * chart builder before the chart is redrawn.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using  Gigasoft.ProEssentials.Enums;

namespace PECharts.NetSurveyor
{
    /// <summary>
    /// Summary description for DifferentialBars_05.
    /// </summary>
    public class DifferentialBars_05 : BasicDifferentialBars
    {
        public DifferentialBars_05(Pego pego, Form frm, string strTitle, string strSubTitle) : base(pego, frm, strTitle, strSubTitle)
        {
        }
        /// <summary>
        /// The snapshot-update flag is a local, so whether the helper changed the snapshot is not
        /// reported to the caller.
        /// </summary>
        public void InitExample1(GridCtrl.GlacialList gl, ArrayList aoBssidInfos)
        {
            YAxisLabel = "Beacon Quality (%)";
            XAxisLabel = "";

            bool bUpdateSnapshotFile = false;

            //Important: For the first initialization, we should use the following lines
            //and not loop since the method subtracts our properly stocked values
            CreateChart(gl, aoBssidInfos, ref bUpdateSnapshotFile, true);
        }//InitExample1()
        /// <summary>
        /// Returns true in every case; exceptions from CreateChart are not caught here.
        /// </summary>
        public bool UpdateChart(GridCtrl.GlacialList gl, ArrayList aoBssidInfos, ref bool bUpdateSnapshotBssidInfos)
        {
            CreateChart(gl, aoBssidInfos, ref bUpdateSnapshotBssidInfos, false);
            return true;
        }//UpdateChart()
        public void CreateChart(GridCtrl.GlacialList gl, ArrayList aoBssidInfos, ref bool bUpdateSnapshotBssidInfos, bool bIsFirstTime)
        {
            ArrayList oBssidInfos = new ArrayList();
            oBssidInfos.Clear();
            // A copy is passed to the snapshot helper by ref, so any reassignment the helper makes
            // through ref affects only this copy.
            oBssidInfos.AddRange(aoBssidInfos);
            
            // Only the first call seeds the snapshot; later calls keep whatever the stored
            // snapshot holds.
            if (bIsFirstTime)
            {
                m_aoSnapshot_BssidInfos.AddRange(aoBssidInfos);
                bUpdateSnapshotBssidInfos = true;
            }

            VellaTra.BrineTec.BssidInfo.Helper.PrepareSnapshotBssidInfos(ref oBssidInfos, ref m_aoSnapshot_BssidInfos, true,
                ref bUpdateSnapshotBssidInfos); //FRAGILE!
            

            ArrayList oSsidHeaders = new ArrayList();
            oSsidHeaders.Clear();

            ArrayList oSsidBssidInfoList = new ArrayList();
            oSsidBssidInfoList.Clear();

            VellaTra.BrineTec.BssidInfo.Helper.CheckedBssidInfosToSsidList(
                aoBssidInfos, ref oSsidHeaders, ref oSsidBssidInfoList, gl);

            int iPointCount = 0;
            // Each array has at least MAX_BSSIDS slots, more when there are more SSID headers;
            // slots past the last entry stay zero.
            float[] arrfVal = new float[Helper.LargerInt(MAX_BSSIDS, oSsidHeaders.Count)];
            float[] arrfDiffVal = new float[Helper.LargerInt(MAX_BSSIDS, oSsidHeaders.Count)];
            float[] arrfSnapVal = new float[Helper.LargerInt(MAX_BSSIDS, oSsidHeaders.Count)];
            for (int iIter = 0; iIter < Helper.LargerInt(MAX_BSSIDS, oSsidHeaders.Count); iIter++)
            {
                arrfVal[iIter] = 0;
                arrfDiffVal[iIter] = 0;
                arrfSnapVal[iIter] = 0;
            }//for

            iPointCount = 0;
            foreach (VellaTra.BrineTec.BssidInfo.BssidInfo oBssidInf in oSsidBssidInfoList)
            {
                // Rssi is converted outside the try, so a bad value here propagates to the caller.
                arrfVal[iPointCount] = Convert.ToInt32(oBssidInf.Rssi);
                try
                {
                    arrfDiffVal[iPointCount] = Convert.ToInt32(oBssidInf.RssiDifferential);
                    arrfSnapVal[iPointCount] = Convert.ToInt32(oBssidInf.RssiSnapshot);
                }//try
                catch (Exception /*oEx*/)
                {
                    // If either the differential or the snapshot value fails to convert, both fall
                    // back to the current Rssi, so that entry shows no change.
                    arrfDiffVal[iPointCount] = arrfVal[iPointCount];//Correct results will be shown for now
                    arrfSnapVal[iPointCount] = arrfVal[iPointCount];//Correct results will be shown for now
                }//catch
                iPointCount++;
            }//foreach

            CreateChart(arrfVal, arrfDiffVal, arrfSnapVal, oSsidHeaders);

            m_pego.PeFunction.ReinitializeResetImage(); //recalc for new data
            m_pego.Refresh(); //redraw
        }//CreateChart()
    }//class DifferentialBars_05
}//namespace PECharts.NetSurveyor
