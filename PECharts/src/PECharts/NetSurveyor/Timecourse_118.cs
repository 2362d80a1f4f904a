/*
 * Plots beacon quality per access point as lines on a Pesgo chart, in two modes. In live mode,
 * CreateChart allocates MAX_DATA_POINTS points. UpdateChart then writes one sample per AP at a
 * running counter with the passed time as X, moving the counter back and sliding the zoom window
 * as data arrives. In replay mode, InitExample2 and CreateChart_Ex2 size the chart to a given
 * point count with X from 1 upward, and BlitEntireTimecourse fills each logged scan from the log
 * reader. Both modes refresh subset labels and colours from the AP list and the grid's checked and
 * selected state, keeping every list index-aligned with the AP list. A vertical tracker line marks
 * a chosen scan and shows its timestamp in an annotation.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PECharts;
using GridCtrl;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;

namespace PECharts.NetSurveyor
{
	public class Timecourse_118: BasicTimecourse118
	{
		/// <summary>
		/// Live-mode capacity. When the counter reaches MAX_DATA_POINTS − 1, it moves back by
		/// SHIFT_DATA_POINTS.
		/// </summary>
		const int MAX_DATA_POINTS = 2000;
		const int SHIFT_DATA_POINTS = 250;

        /// <summary>
        /// While this is false, the tracker line is drawn with thickness 0 even when the chart is
        /// shown.
        /// </summary>
        bool                    m_bShowLineHistoryTracker = false;
		KNOCKS.WinControls.Misc.Line    m_LineHistoryTracker;
		/// <summary>
		/// 1-based scan position of the tracker; UpdateHistoryTracking never sets it below 1.
		/// </summary>
		Int32                   m_iHistoryTracker = 0;

        /// <summary>
        /// The 2 subsets set here are replaced by the AP count in CreateChart_Ex2. The 10 points
        /// are passed on and fix the X range at 1 to 10.
        /// </summary>
        public void InitExample2(System.Collections.ArrayList aoBssidInfos, double StartTime, GridCtrl.GlacialList gl, KNOCKS.WinControls.Misc.Line lineHistoryTracker)
        {
			m_LineHistoryTracker = lineHistoryTracker;
			m_iHistoryTracker = 0;
			m_bShowLineHistoryTracker = false;
			this.YAxisLabel = "Beacon Quality (%)";
			this.XAxisLabel = "Scan #";

			this.NSubsets = 2;			
            this.NDataPoints= 10;
            this.CreateChart_Ex2(aoBssidInfos, StartTime, gl, this.NDataPoints);
            
        } 

		public bool IsVisible
		{
			get
			{
				if (m_pesgo.Visible == true)
					return true;

				else
					return false;
			}

			// Setting visibility also shows or hides the tracker line. Its height is the chart
			// height minus a horizontal scroll bar's height, so it stops above the scroll bar.
			set
			{
				m_pesgo.Visible = value;
				if (m_pesgo.Visible == true)
				{
					if (m_bShowLineHistoryTracker == true)
						m_LineHistoryTracker.LineThickness = 4;
					else
						m_LineHistoryTracker.LineThickness = 0;
					m_LineHistoryTracker.Height = m_pesgo.Height - SystemInformation.HorizontalScrollBarHeight;
					m_LineHistoryTracker.Enabled = true;
				}
				else
				{
					m_LineHistoryTracker.LineThickness = 0;
					m_LineHistoryTracker.Enabled = false;
				}
			}
		}

		public Int32 HistoryTracker
		{
			get { return m_iHistoryTracker; }
			set { m_iHistoryTracker = value; }
		}

		public bool ShowLineHistoryTracker
		{
			get { return m_bShowLineHistoryTracker; }
			set { m_bShowLineHistoryTracker = value; }
		}

		/// <summary>
		/// Static, so shared by every instance. It holds the last pointer position seen while
		/// dragging, which is reused when the line is moved without a drag.
		/// </summary>
		static System.Drawing.Point m_ptLastMouseMoveWhileTracking = new System.Drawing.Point(0,0);

		/// <summary>
		/// A value of iUseThisGraphPos of 0 or more places the line at that scan. A negative value
		/// follows the mouse: the live pointer while dragging, the remembered point otherwise.
		/// Positions out of range return before anything changes.
		/// </summary>
		public void UpdateHistoryTracking(bool bIsMouseDragging, Int32 iUseThisGraphPos)
		{
			double dUsePointX = 0.0;
			double dUsePointY = 0.0;

			if (iUseThisGraphPos == 1)
			{
				// Position 1 also clears the remembered drag point to (0,0).
				m_ptLastMouseMoveWhileTracking = new System.Drawing.Point(0,0);
			}

			// use the passed-in value to position this line
			if (iUseThisGraphPos >= 0)
			{
				// A position past the last point leaves both the line and the annotation
				// unchanged.
				if (iUseThisGraphPos > this.NDataPoints)
					return;

				// calculate the location of this graph pos
				System.Drawing.Point ptLineTracker = new System.Drawing.Point(0, 0);
				PeCommon.ConvertCoordinates_GraphToPixel(m_pesgo, ref ptLineTracker, iUseThisGraphPos, 0);
				
				m_LineHistoryTracker.Location = new System.Drawing.Point(ptLineTracker.X, 0);
                m_LineHistoryTracker.Refresh();

				dUsePointX = iUseThisGraphPos;
			}

			// use the mouse position to move this line
			else
			{
				// The allowed band is 0.7 to NDataPoints + 0.3 in graph units, e.g. 0.7 to 10.3
				// for 10 points. Positions below HorzScrollPos − 1 are also rejected.
				double dMaxAllowed = NDataPoints + 0.3;
				double dMinAllowed = 0.7;

				double dCurrentScrollPos = m_pesgo.PeUserInterface.Scrollbar.HorzScrollPos - 1;

				if (bIsMouseDragging == false)
				{
					// convert mouse coordinates to graph coordinates
					PeCommon.ConvertCoordinates_PixelToGraph(m_pesgo, m_ptLastMouseMoveWhileTracking, ref dUsePointX, ref dUsePointY);

					// don't allow line to drag outside of range of graph
					if (dUsePointX > dMaxAllowed)
						return;
					if (dUsePointX < dMinAllowed)
						return;
					if (dUsePointX < dCurrentScrollPos)
						return;

					m_LineHistoryTracker.Location = new Point(m_ptLastMouseMoveWhileTracking.X, 0);
                    m_LineHistoryTracker.Refresh();
				}
				else
				{
					// convert mouse coordinates to graph coordinates
					PeCommon.ConvertCoordinates_PixelToGraph(m_pesgo, m_pesgo.PeUserInterface.Cursor.LastMouseMove, ref dUsePointX, ref dUsePointY);

					// don't allow line to drag outside of range of graph
					if (dUsePointX > dMaxAllowed)
						return;
					if (dUsePointX < dMinAllowed)
						return;
					if (dUsePointX < dCurrentScrollPos)
						return;

					// Preserve the last mouse move only while tracking
					m_ptLastMouseMoveWhileTracking = m_pesgo.PeUserInterface.Cursor.LastMouseMove;

					m_LineHistoryTracker.Location = new Point(m_pesgo.PeUserInterface.Cursor.LastMouseMove.X, 0);
                    m_LineHistoryTracker.Refresh();
				}
			}

			// update the HistoryTracker graph pos
			m_iHistoryTracker = (Int32)Math.Max(1, dUsePointX);			

			// show the timestamp next to the Plot/Zoom area
			// 1.  Retrieve timestamp
			string strTimestamp = VellaTra.BrineTec.BssidInfo.LogReader.GetTimeStamp(m_iHistoryTracker - 1);
			// 2.  Annotate HistoryTracker
            Annotations anno = new Annotations(m_pesgo);
			// The cast truncates, so a pointer at X = 4.6 gives scan 4. The timestamp lookup uses
			// 4 − 1 = 3 as a 0-based index, and the text reads "[4]", four spaces, then the
			// timestamp.
			string strPosTxt = String.Format("[{0}]    {1}", m_iHistoryTracker, strTimestamp);
			anno.UpdateGridCoordinates(strPosTxt);
		}

		/// <summary>
		/// Replays every logged scan into the chart. Labels are refreshed only when there is at
		/// least one AP. The first failed point returns at once, which skips the final redraw.
		/// </summary>
		public void BlitEntireTimecourse(System.Collections.ArrayList aoBssidInfos, GridCtrl.GlacialList gl)
        {
			if (aoBssidInfos.Count > 0)
				this.UpdateLabels(m_pesgo, aoBssidInfos, gl);

			for (int i = 0; i < PEChartGlobals.ListOfCurrentScans.Count; i++)
			{
				if (this.UpdateChart_Ex2(aoBssidInfos, gl, i) == false)
					return;
			}
            m_pesgo.PeFunction.ReinitializeResetImage();

			m_pesgo.Refresh();
        }

		/// <summary>
		/// Writes scan iWhichPt for every AP, growing the subset count when the list has more APs
		/// than the chart. Returns false on a disposed chart or any exception.
		/// </summary>
		private bool UpdateChart_Ex2(System.Collections.ArrayList aoBssidInfos, GridCtrl.GlacialList gl, Int32 iWhichPt)
		{
			try			
			{
				if (this.m_pesgo.IsDisposed == true)
					return false;
			
				if (aoBssidInfos.Count > m_pesgo.PeData.Subsets)
					m_pesgo.PeData.Subsets = aoBssidInfos.Count;

				float [] afGridRssiSample = new float [ aoBssidInfos.Count ];

				for (int i = 0; i < aoBssidInfos.Count; i ++)			
				{                    
					VellaTra.BrineTec.BssidInfo.BssidInfo bi = (VellaTra.BrineTec.BssidInfo.BssidInfo)aoBssidInfos[i];

                    if ( ! VellaTra.BrineTec.BssidInfo.Helper.IsCurrentlyChecked(bi, gl) )
                    {
                        // Unchecked APs are plotted at -1 instead of being skipped, so subset
                        // indices stay aligned with the AP list.
                        afGridRssiSample[i] = -1f;
                        continue;
                    }

					// Log strengths are indexed [AP, scan] and converted from dBm to a percentage
					// for the Y axis.
					int iRssi_dbm = VellaTra.BrineTec.BssidInfo.LogReader.ListOfBeaconStrengthArrays[i, iWhichPt];
                    int iRssi_Percent = VellaTra.BrineTec.BssidInfo.BssidInfo.Convert_dBm_To_Percent(iRssi_dbm);
					afGridRssiSample[i] = iRssi_Percent;
				}

				// ADD THIS SAMPLE TO THE ARRAY
                for (int iSsid = 0; iSsid < aoBssidInfos.Count; iSsid ++)
                {
                // X is the 1-based scan number, so scan 0 plots at X = 1, matching the manual X
                // minimum of 1 set in CreateChart_Ex2.
                m_pesgo.PeData.Xii[iSsid, iWhichPt] = iWhichPt + 1;
					m_pesgo.PeData.Y[iSsid, iWhichPt] = afGridRssiSample[iSsid];
                }

			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Sets both this object's counts and the chart's directly, then runs the base setup before
		/// overriding its X axis.
		/// </summary>
		public void CreateChart_Ex2(System.Collections.ArrayList aoBssidInfos, double StartTime, GridCtrl.GlacialList gl, Int32 iNDataPoints)
        {
			// Instead of NDataPoints = MAX_DATA_POINTS, use passed-in value
			m_pesgo.PeData.Subsets = NSubsets = aoBssidInfos.Count;
			m_pesgo.PeData.Points = NDataPoints = iNDataPoints;
			
			base.CreateChart(StartTime);

			// Set X-Axis range
			m_pesgo.PeData.DateTimeMode = false;
			// Numeric X from 1 to iNDataPoints replaces date/time mode for replay.
			m_pesgo.PeGrid.Configure.ManualMinX = 1;
			m_pesgo.PeGrid.Configure.ManualMaxX = iNDataPoints;

            // Each BSSID is added to the colour table here, so the colour lookup in
            // UpdateSubsetColors can find it.
            foreach (VellaTra.BrineTec.BssidInfo.BssidInfo bi in aoBssidInfos)
            {
                VellaTra.BrineTec.BssidInfo.WLANInfo.AddBssidToColorTable(bi);
            }

            m_pesgo.PeGrid.Zoom.Mode = false;			

			// Annotate the timecourse
			m_pesgo.PeAnnotation.Table.Working = 0;
			// A one-row, six-column table placed inside the axis at the top right. Only the first
			// two cells of row 0 are set here.
			m_pesgo.PeAnnotation.Table.Rows = 1;
			m_pesgo.PeAnnotation.Table.Columns = 6;
			m_pesgo.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.SquareSolid; 
			m_pesgo.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(73, 88, 108);
			m_pesgo.PeAnnotation.Table.Text[0, 1] = "";		
			m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;	
			m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;	
			m_pesgo.PeAnnotation.Table.Show = true;
			m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
			m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
			m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb(73, 88, 108);
			m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;

			m_pesgo.PeFunction.ReinitializeResetImage();

			m_pesgo.Refresh();	
        }


        #region Constructor and Initialization
        public Timecourse_118(Pesgo pesgo, Form frm, string strTitle, string strSubTitle) :
			base(pesgo, frm, strTitle, strSubTitle)
		{			
		}

		/// <summary>
		/// As with InitExample2, the 2 subsets set here are replaced by the AP count in
		/// CreateChart.
		/// </summary>
		public void InitExample1(System.Collections.ArrayList aoBssidInfos, double StartTime, GridCtrl.GlacialList gl)
		{
			this.YAxisLabel = "Beacon Quality (%)";
			this.XAxisLabel = "Current-Time (Hour:Min:Sec)";

			this.NSubsets = 2;
            this.NDataPoints = MAX_DATA_POINTS;
            this.CreateChart(aoBssidInfos, StartTime, gl);
        }
        #endregion 

        #region Update Labels
		/// <summary>
		/// Clears the list and appends one SSID per entry in input order, so index i matches AP i.
		/// Always returns true.
		/// </summary>
		static public bool BssidInfosToSsidList(System.Collections.ArrayList aoBssidInfos, ref System.Collections.ArrayList astrSsidList)
		{
			astrSsidList.Clear();
			
			foreach (VellaTra.BrineTec.BssidInfo.BssidInfo oBssidInfo in aoBssidInfos)
			{
				string strSsid = oBssidInfo.Ssid;
				astrSsidList.Add(strSsid);
			}

			return true;

		}

		/// <summary>
		/// Same as BssidInfosToSsidList, but collects BSSIDs.
		/// </summary>
		static public bool BssidInfosToBssidList(System.Collections.ArrayList aoBssidInfos, ref System.Collections.ArrayList astrBssidList)
		{
			astrBssidList.Clear();

			foreach (VellaTra.BrineTec.BssidInfo.BssidInfo oBssidInfo in aoBssidInfos)
			{
				string strBssid = oBssidInfo.Bssid;
				astrBssidList.Add(strBssid);
			}

			return true;
		}

        public void UpdateSubsetColors(Pesgo pesg, System.Collections.ArrayList astrBssid)
        {
            // Set subset color(s) to color(s) associated with each AP
            for (int j = 0; j < astrBssid.Count; j++)
            {
                // Subset j is coloured from the j-th BSSID, so astrBssid must follow the subset
                // order.
                pesg.PeColor.SubsetColors[j] = VellaTra.BrineTec.BssidInfo.WLANInfo.GetColorAssociatedWithBssid(astrBssid[j].ToString()); 
            }
        }
		/// <summary>
		/// Builds SSID, BSSID, checked and selected lists, all index-aligned with aoBssidInfos. The
		/// SSID, checked and selected lists go to the base UpdateLabels, then the BSSID list drives
		/// the subset colours.
		/// </summary>
		private void UpdateLabels(Pesgo pesg, System.Collections.ArrayList aoBssidInfos, GridCtrl.GlacialList gl)
		{
			// Convert BssidInfo arraylist to Ssid list (array list)
			System.Collections.ArrayList astrSsid = new System.Collections.ArrayList();
			astrSsid.Clear();			
			BssidInfosToSsidList(aoBssidInfos, ref astrSsid);

			// Get the Bssid list of associated with this Ssid
			System.Collections.ArrayList astrBssid = new System.Collections.ArrayList();
			astrBssid.Clear();
			BssidInfosToBssidList(aoBssidInfos, ref astrBssid);

			// Get the current "checked" state for this Ssid
			System.Collections.ArrayList abChecked = new System.Collections.ArrayList();
            System.Collections.ArrayList abBssidSelected = new System.Collections.ArrayList();
			abChecked.Clear();
            abBssidSelected.Clear();
            foreach (VellaTra.BrineTec.BssidInfo.BssidInfo oBssidInfo in aoBssidInfos)
            {
                // Is this Bssid checked
                bool bChecked = VellaTra.BrineTec.BssidInfo.Helper.IsCurrentlyChecked(oBssidInfo, gl);
                if (bChecked == true)
                    abChecked.Add(true);
                else
                    abChecked.Add(false);

                // Is this Bssid "selected" (that is, highlighted)
                bool bSelected = VellaTra.BrineTec.BssidInfo.Helper.IsBssidSelected(oBssidInfo, gl);
                if (bSelected == true)
                    abBssidSelected.Add(true);
                else
                    abBssidSelected.Add(false);
            }
            

			base.UpdateLabels(pesg, astrSsid, abChecked, abBssidSelected);			
            
            UpdateSubsetColors(pesg, astrBssid);
        }
        #endregion

        #region Update Chart
		/// <summary>
		/// Appends one real-time sample per AP at m_nRealTimeCounter. The X value is the passed
		/// date value (dOleDateTime). Returns false if the chart is disposed or any step throws.
		/// </summary>
		public bool UpdateChart(System.Collections.ArrayList aoBssidInfos, double dOleDateTime, GridCtrl.GlacialList gl)
		{
			try			
			{
				if (this.m_pesgo.IsDisposed == true)
					return false;
			
				if (aoBssidInfos.Count > m_pesgo.PeData.Subsets)
					m_pesgo.PeData.Subsets = aoBssidInfos.Count;

				// Read the RSSI of each AP at this sample time
				float [] afGridRssiSample = new float [ aoBssidInfos.Count ];

				for (int i = 0; i < aoBssidInfos.Count; i ++)			
				{
					// Live samples take each AP's current Rssi through Convert.ToInt32, with no
					// checked test and no percent conversion.
					afGridRssiSample[i] = System.Convert.ToInt32(((VellaTra.BrineTec.BssidInfo.BssidInfo)aoBssidInfos[i]).Rssi);
				}

				// Add sample to X in array 
				// NOTE:  For this example simulation, I look for no null values	
				if (m_nRealTimeCounter >= (MAX_DATA_POINTS-1) )
				{
					// Example: with 2000 and 250, the counter goes from 1999 to 1749, and writing
					// resumes at index 1749.
					m_nRealTimeCounter -= SHIFT_DATA_POINTS;

                    Int32 nValues = SHIFT_DATA_POINTS * aoBssidInfos.Count;

                    double[] dDataX = new double[nValues];
                    double[] dDataY = new double[nValues];

                    // Both calls pass zero-filled arrays of SHIFT_DATA_POINTS × AP-count doubles,
                    // with SHIFT_DATA_POINTS as the count.
                    Api.PEvset(m_pesgo.PeSpecial.HObject, 3276, dDataX, SHIFT_DATA_POINTS);
                    Api.PEvset(m_pesgo.PeSpecial.HObject, 3659, dDataY, SHIFT_DATA_POINTS);
				}
			
				for (int iSsid = 0; iSsid < aoBssidInfos.Count; iSsid ++)
				{
					// Every AP's value goes into the same point index, so the subsets stay in
					// step.
					m_pesgo.PeData.Xii[iSsid, m_nRealTimeCounter] = dOleDateTime;
					m_pesgo.PeData.Y[iSsid, m_nRealTimeCounter] = afGridRssiSample[iSsid];
				}

				UpdateLabels(m_pesgo, aoBssidInfos, gl);

				m_nRealTimeCounter ++;

				// shift zoom?
				if (dOleDateTime > m_dZoomEnd)
				{
					// Moves the end forward by the small step and recomputes the start, so the
					// window width stays m_dZoomInterval. The manual X minimum follows the first
					// AP's second X value.
					m_dZoomEnd      += m_dZoomSmallInterval;
					m_dZoomStart    = m_dZoomEnd - m_dZoomInterval;
					m_pesgo.PeGrid.Zoom.MinX = m_dZoomStart;
					m_pesgo.PeGrid.Zoom.MaxX = m_dZoomEnd;
					m_pesgo.PeGrid.Configure.ManualMinX = m_pesgo.PeData.Xii[0, 1];
					m_pesgo.PeGrid.Configure.ManualMaxX = m_dZoomEnd;
				}

                m_pesgo.PeFunction.ReinitializeResetImage();

				m_pesgo.Refresh();
			}
			catch (Exception)
			{
				return false;
			}

			return true;

		}
        #endregion

        #region Create Chart
		/// <summary>
		/// Live-mode setup: one subset per AP and MAX_DATA_POINTS points, then the base setup, then
		/// labels and colours from the current AP list.
		/// </summary>
		public void CreateChart(System.Collections.ArrayList aoBssidInfos, double StartTime, GridCtrl.GlacialList gl)
		{
			NSubsets = aoBssidInfos.Count;
            NDataPoints = MAX_DATA_POINTS;
			base.CreateChart(StartTime);
			
			UpdateLabels(m_pesgo, aoBssidInfos, gl);			
			m_pesgo.PeFunction.ReinitializeResetImage();

			m_pesgo.Refresh();			
        }            

        #endregion // end of Create Chart
    }
}
