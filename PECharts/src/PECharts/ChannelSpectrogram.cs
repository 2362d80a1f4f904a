/*
 * Drives a 3D spectrogram of per-channel signal totals on a Pe3do control. InitExample1 sets the
 * labels, sizes the chart to MAX_CHANNELS subsets by MAX_SWEEPS points, and rebuilds it.
 * UpdateCircQSpectrogram reduces the checked BSSID entries to one row of per-channel Rssi sums. It
 * then appends that row to the shared PEChartGlobals.CircQSpectrogram store for later drawing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Gigasoft.ProEssentials;

namespace PECharts
{
    public class ChannelSpectrogram : BasicChannelSpectrogram
    {
        public ChannelSpectrogram(Pe3do pe3do, Form frm, string strTitle, string strSubTitle) : base(pe3do, frm, strTitle, strSubTitle)
        {
        }
        public void InitExample1()
        {
            YAxisLabel = "Sum of Beacon Quality Percentages";
            XAxisLabel = "Sweep";
            ZAxisLabel = "Channel";
            m_pe3do.PeString.SubTitle = "Spectrogram View";

            NSubsets = MAX_CHANNELS;
            NDataPoints = MAX_SWEEPS;

            // Redraw
            CreateChart(true);
        }
        /// <summary>
        /// Example: two entries on channel 6 with Rssi 40 and 35 give 75 at index 5. When NCHANNELS
        /// is 13, an entry on channel 14 is dropped by the range check.
        /// </summary>
        public void UpdateCircQSpectrogram(GridCtrl.GlacialList gl, ArrayList aoBssidInfos)
        {
            ArrayList oSsidHeaders = new ArrayList();
            oSsidHeaders.Clear();

            ArrayList oSsidBssidInfoList = new ArrayList();
            oSsidBssidInfoList.Clear();

            VellaTra.BrineTec.BssidInfo.Helper.CheckedBssidInfosToSsidList(
                aoBssidInfos, ref oSsidHeaders, ref oSsidBssidInfoList, gl);

            //Initialize channels
            float[] arrfChanVal = new float[ChannelHeatmap.NCHANNELS];
            for (int iIter_ChanNum = 0; iIter_ChanNum < ChannelHeatmap.NCHANNELS; iIter_ChanNum++)
            {
                arrfChanVal[iIter_ChanNum] = 0;
            }//for

            for (int iIter_BssidInfoPtr = 0; iIter_BssidInfoPtr < oSsidBssidInfoList.Count; ++iIter_BssidInfoPtr)
            {
                // An entry whose Rssi or Channel cannot be converted is skipped, and the other
                // channels are unaffected.
                try
                {
                    int iRssi = Convert.ToInt32(((VellaTra.BrineTec.BssidInfo.BssidInfo)oSsidBssidInfoList[iIter_BssidInfoPtr]).Rssi);
                    int iChannel = Convert.ToInt32(((VellaTra.BrineTec.BssidInfo.BssidInfo)oSsidBssidInfoList[iIter_BssidInfoPtr]).Channel);
                    if (iChannel >= 1 && iChannel <= ChannelHeatmap.NCHANNELS)
                    {
                        arrfChanVal[iChannel - 1] += iRssi;
                    }//if
                }//try
                catch (Exception /*oEx*/)
                {
                }//catch
            }//for
            PEChartGlobals.CircQSpectrogram.Add(arrfChanVal);
        }//UpdateCircQSpectrogram()

        /// <summary>
        /// The base rebuild must finish before ReinitializeResetImage, so the image is recalculated
        /// from the new settings; the flag is passed through unchanged.
        /// </summary>
        public override void CreateChart(bool bInitChannelSpectrogram)
        {
            base.CreateChart(bInitChannelSpectrogram);
            m_pe3do.PeFunction.ReinitializeResetImage(); //recalc for new data
            m_pe3do.Refresh(); //redraw
        }//CreateChart()
    }//class ChannelSpectrogram
}//namespace PECharts
