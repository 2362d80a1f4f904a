/*
 * Builds a ProEssentials stacked bar chart with one bar position per channel, where each BssidInfo
 * selected by Helper.CheckedBssidInfosToSsidList becomes one subset. A subset's Rssi value is
 * placed only at the point whose index plus one equals its Channel, and every other point is zero,
 * so the stacked height at a channel is the sum over that channel's access points. InitExample1
 * sets the axis labels and sizes and then builds the chart. UpdateChart rebuilds it from a fresh
 * list. Both go through CreateChart, which fills the data, labels and colors before handing the
 * filtered list to the BasicStackedBars base.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

using GridCtrl;

using VellaTra.BrineTec.BssidInfo;

namespace PECharts.NetSurveyor
{
	public class StarckedBars_05 : BasicStackedBars
	{
		public StarckedBars_05( Gigasoft.ProEssentials.Pego pego, Form frm, string strTitle, string strSubTitle )
			: base( pego, frm, strTitle, strSubTitle )
		{
		} // Constructor

		/// <summary>
		/// NSubsets is set here from the unfiltered list, but CreateChart recomputes it from the
		/// filtered list.
		/// </summary>
		public void InitExample1( GridCtrl.GlacialList gl, ArrayList aoBssidInfos )
		{
			YAxisLabel = "Sum of Beacon Quality Percentages";   
			XAxisLabel = "";

			NSubsets = aoBssidInfos.Count;
			NDataPoints = ChannelHeatmap.NCHANNELS;

			CreateChart( gl, aoBssidInfos );

		} // InitExample1


		/// <summary>
		/// Always returns true; the whole chart is rebuilt on each call.
		/// </summary>
		public bool UpdateChart( GridCtrl.GlacialList gl, ArrayList aoBssidInfos )
		{
			CreateChart( gl, aoBssidInfos );

			return true;
		}

        /// <summary>
        /// Zeroes values using the chart's current subset and point counts. An empty list clears
        /// only subset 0. Otherwise the loop stops at whichever is smaller, the list count or
        /// PeData.Subsets, so it never writes past the existing subsets.
        /// </summary>
        public void ClearoutDefaultData(ArrayList aoBssidInfos, int iNDataPoints)
        {
            if (aoBssidInfos.Count == 0)
            {
                // There are no possible BssidInfos checked for some reason
                for (int iDataPoint = 0; iDataPoint < iNDataPoints; iDataPoint++)
                {
                    m_pego.PeData.Y[0, iDataPoint] = 0;
                } // iDataPoint
            }
            else
            {
                // Clear out the previous data in this chart, within its current subsets
                for (int iSubset = 0; iSubset < aoBssidInfos.Count && iSubset < m_pego.PeData.Subsets; iSubset++)
                {
                    for (int iDataPoint = 0; iDataPoint < iNDataPoints; iDataPoint++)
                    {
                        m_pego.PeData.Y[iSubset, iDataPoint] = 0;
                    } // iDataPoint
                } // iSubset
            } // aoBssidInfos.Count > 0
        } // ClearoutDefaultData

		public override void CreateChart(GridCtrl.GlacialList gl, ArrayList aoBssidInfos)
		{
            // Runs before Subsets and Points are resized, so it clears the values left over from
            // the previous build.
            ClearoutDefaultData(aoBssidInfos, m_pego.PeData.Points); 

            // Gather info about the list which has been passed to this chart
			ArrayList oFriendlyNames = new ArrayList();
			oFriendlyNames.Clear();
			ArrayList oBssidInfos = new ArrayList();
			oBssidInfos.Clear();
			// From here on only the filtered oBssidInfos is used; aoBssidInfos is not read again.
			VellaTra.BrineTec.BssidInfo.Helper.CheckedBssidInfosToSsidList( aoBssidInfos, ref oFriendlyNames, ref oBssidInfos, gl );

			NSubsets = oBssidInfos.Count;
			NDataPoints = ChannelHeatmap.NCHANNELS;


			// Math.Max keeps at least one subset, so an empty selection still yields one all-zero
			// subset.
			m_pego.PeData.Subsets = NSubsets = Math.Max(1, oBssidInfos.Count);
			m_pego.PeData.Points = NDataPoints;

            if (oBssidInfos.Count == 0)
            {
                // There are no possible BssidInfos checked for some reason
                for (int iDataPoint = 0; iDataPoint < ChannelHeatmap.NCHANNELS; iDataPoint++)
                {
                    m_pego.PeData.Y[0, iDataPoint] = 0;
                } // iDataPoint
            }
            else
            {
                // Clear out the previous data in this chart
                for (int iSubset = 0; iSubset < oBssidInfos.Count; iSubset++)
                {
                    for (int iDataPoint = 0; iDataPoint < ChannelHeatmap.NCHANNELS; iDataPoint++)
                    {
                        m_pego.PeData.Y[iSubset, iDataPoint] = 0;
                    } // iDataPoint
                } // iSubset
            } // aoBssidInfos.Count > 0

            for (int iSubset = 0; iSubset < oBssidInfos.Count; iSubset++)
			{
				for (int iDataPoint = 0; iDataPoint < ChannelHeatmap.NCHANNELS; iDataPoint++)
				{
					int iSignalStrength_The_Beacon_Quality = Convert.ToInt32( ((BssidInfo)oBssidInfos[ iSubset ]).Rssi );
					int iChannel_The_BssidInfos_Channel = Convert.ToInt32( ((BssidInfo)oBssidInfos[ iSubset ]).Channel );
					// Point index i stands for channel i + 1, matching the labels Ch1, Ch2 and so
					// on. For example, a BssidInfo on channel 6 with Rssi 70 puts 70 at point 5
					// and 0 at every other point.
					if ( iChannel_The_BssidInfos_Channel != (1 + iDataPoint) )
					{
						iSignalStrength_The_Beacon_Quality = 0;	// Makes bars only appear at the appropriate rect's line
					}
					m_pego.PeData.Y[ iSubset, iDataPoint ] = iSignalStrength_The_Beacon_Quality;
				} // iDataPoint
			} // iSubset


			// With a single subset, its SSID goes in brackets in the subtitle. With several, each
			// subset gets its own SSID as a label, in list order.
			if ( oBssidInfos.Count == 1 )
			{
				m_pego.PeString.SubTitle = "[" + ((BssidInfo)oBssidInfos[0]).Ssid + "]";
				m_pego.PeFont.SubTitle.Font = "Courier New";
                m_pego.PeFont.SubTitle.Bold = false;
			}
			else
			{
				int iSubsetLabels = 0;
				for ( int iSubset = 0; iSubset < oBssidInfos.Count; iSubset++ )
				{
					m_pego.PeString.SubsetLabels[ iSubsetLabels++ ] = ((BssidInfo)oBssidInfos[ iSubset ]).Ssid;
				} // iSubsetLabels
			} // oBssidInfos.Count > 1

            // Assign some default colors, in case BssidInfos.Count is zero
            if (oBssidInfos.Count == 0)
            {
                // Assume we have one subset to work with here:
                m_pego.PeColor.SubsetColors[0] = Color.FromArgb(127, 114, 98);	// Some bleak brownish color
                m_pego.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;
            }
            else
            {
                // Count is non-zero here, so Subsets equals oBssidInfos.Count and each index has a
                // matching BssidInfo.
                for (int iSubset = 0; iSubset < m_pego.PeData.Subsets; iSubset++)
                {
                    m_pego.PeColor.SubsetColors[iSubset] = WLANInfo.GetColorAssociatedWithBssid((BssidInfo)oBssidInfos[iSubset]);
                    m_pego.PeLegend.SubsetLineTypes[iSubset] = LineType.MediumSolid;
                } // iSubset
            } // bssidInfos.Count > 0


			// Label for all the items on the x-axis (points)
			m_pego.PeString.PointLabels[ 0] = "Ch1";
			m_pego.PeString.PointLabels[ 1] = "Ch2";
			m_pego.PeString.PointLabels[ 2] = "Ch3";
			m_pego.PeString.PointLabels[ 3] = "Ch4";
			m_pego.PeString.PointLabels[ 4] = "Ch5";
			m_pego.PeString.PointLabels[ 5] = "Ch6";
			m_pego.PeString.PointLabels[ 6] = "Ch7";
			m_pego.PeString.PointLabels[ 7] = "Ch8";
			m_pego.PeString.PointLabels[ 8] = "Ch9";
			m_pego.PeString.PointLabels[ 9] = "Ch10";
			m_pego.PeString.PointLabels[10] = "Ch11";
			m_pego.PeString.PointLabels[11] = "Ch12";
			m_pego.PeString.PointLabels[12] = "Ch13";
			m_pego.PeString.PointLabels[13] = "Ch14";

			// The base receives the filtered list, not the caller's list.
			base.CreateChart( gl, oBssidInfos );

			// Applies all the property changes above to the chart image, then repaints the
			// control.
			m_pego.PeFunction.ReinitializeResetImage();
			m_pego.Refresh();

		} // CreateChart

	} // StarckedBars_05


} // PECharts.NetSurveyor
