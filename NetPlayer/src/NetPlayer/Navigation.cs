using System;
using GridCtrl;
using VellaTra.BrineTec.BssidInfo;
using PECharts;
using PECharts.NetSurveyor;
using System.Windows.Forms;
using XComponent.SliderBar;
using System.Runtime.InteropServices;

namespace NetPlayer
{
   /// <summary>
   /// What moved the position in the file: opening it, the slider, or the + / - buttons.
   /// </summary>
   public enum UserAction
   {
      FileOpen,
      Slider,
      PageForward,
      PageBackward
   }

   /// <summary>
   /// Single shared object that moves the heat map and time charts through the scan list and keeps
   /// the slider and grid in step.
   /// </summary>
   public sealed class Navigation
   {
      // tracks history as the centerpiece graphic page forwards and rewinds thru the user's data 

      private Navigation()
      { 
         // The chart fields are static, so every construction overwrites them with the charts
         // currently held by the main form.
         m_TimecourseChannels = frmMain.TimecourseChannels;
         m_ContourMap = frmMain.ContourMap;
         m_TimecourseAPs = frmMain.TimecourseAPs;
      }

      public static Navigation Instance
      {
         get
         {
            // Double-checked locking; the volatile field keeps a second thread from seeing a
            // half-built instance.
            if (_Instance == null)
            {
               lock (syncRoot)
               {
                  if (_Instance == null)
                  {
                     _Instance = new Navigation();
                  }
               }
            }

            return _Instance;
         }
      }

      // When a file is changed, we have to test each page of the Notebook to see which is visible
      // and react accordingly.
      static public bool OnFileChange(UserAction action, ref MACTrackBar sliderFilePos)
      {
         // With no scans or no BSSID list there is nothing to page through, and false tells the
         // caller nothing was redrawn.
         if (PEChartGlobals.ListOfCurrentScans.Count < 1)
         {  return false;
         }

         if (VellaTra.BrineTec.BssidInfo.LogReader.BssidInfos == null)
         {  return false;
         }

		//sliderFilePos updated each time file changed. the slider represnets % in file represented by rows in grid
		double pct = 0;
		switch (action)
		{
			case UserAction.FileOpen:  // if done nothing yet then show the startup display
				// Opening a file shows the first full window; with 500 scans and 100 target rows
				// the window is scans 0..100 and the slider reads 20.
				PEChartGlobals.LastScanHeatMap = Math.Min(PEChartGlobals.ListOfCurrentScans.Count, frmMain.ContourMap.CountTargetRows);
				PEChartGlobals.FirstScanHeatMap = PEChartGlobals.LastScanHeatMap - frmMain.ContourMap.CountTargetRows;
				PEChartGlobals.FirstScanHeatMap = Math.Max(0, PEChartGlobals.FirstScanHeatMap);
				// The multiply happens in int before the double divide, so a very large scan count
				// times 100 could overflow.
				pct = (PEChartGlobals.LastScanHeatMap * 100) / ((double)PEChartGlobals.ListOfCurrentScans.Count);
				sliderFilePos.Value = (int)pct;
				NetPlayerBssidGrid.UpdateGridOfAccessPoints(frmMain.GridAccessPoints, VellaTra.BrineTec.BssidInfo.LogReader.BssidInfos, frmMain.m_MainForm.SplitContainer1);
				m_ContourMap.HistoryTracker = 1;
				break;
			case UserAction.Slider:
				pct = sliderFilePos.Value;
				// Slider value is a percent of the file; 40% of 500 scans puts the window end at
				// scan 200.
				PEChartGlobals.LastScanHeatMap = (int)((PEChartGlobals.ListOfCurrentScans.Count * pct) / 100.0);
                // The window end is never below one full window (or the whole file, when it is
                // shorter), so the first scan index never goes negative.
                PEChartGlobals.LastScanHeatMap = Math.Max(PEChartGlobals.LastScanHeatMap, Math.Min(frmMain.ContourMap.CountTargetRows, PEChartGlobals.ListOfCurrentScans.Count));
				PEChartGlobals.FirstScanHeatMap = PEChartGlobals.LastScanHeatMap - frmMain.ContourMap.CountTargetRows;
				PEChartGlobals.FirstScanHeatMap = Math.Max(0, PEChartGlobals.FirstScanHeatMap);
                double minimumPct = (Math.Min(frmMain.ContourMap.CountTargetRows, PEChartGlobals.ListOfCurrentScans.Count)*100) / ((double)PEChartGlobals.ListOfCurrentScans.Count);
                // The slider is pushed up to the lowest percent that still shows a full window;
                // with 100 rows of 500 scans that is 20, and a file shorter than 100 scans gives 100.
                pct = Math.Max(pct, minimumPct);
				sliderFilePos.Value = (int) pct;
				m_ContourMap.HistoryTracker = PEChartGlobals.FirstScanHeatMap +1;
				break;
			case UserAction.PageForward:
				PEChartGlobals.LastScanHeatMap = PEChartGlobals.LastScanHeatMap + frmMain.ContourMap.CountTargetRows;
				// Paging forward stops at the last scan, so the final page may overlap the
				// previous one.
				PEChartGlobals.LastScanHeatMap = Math.Min(PEChartGlobals.LastScanHeatMap, PEChartGlobals.ListOfCurrentScans.Count);
				PEChartGlobals.FirstScanHeatMap = PEChartGlobals.LastScanHeatMap - frmMain.ContourMap.CountTargetRows;
				PEChartGlobals.FirstScanHeatMap = Math.Max(0, PEChartGlobals.FirstScanHeatMap);
				pct = (PEChartGlobals.LastScanHeatMap * 100) / ((double)PEChartGlobals.ListOfCurrentScans.Count);
				sliderFilePos.Value = (int)pct;
				m_ContourMap.HistoryTracker = PEChartGlobals.FirstScanHeatMap +1;// FirstScanHeatMap is the index and HistoryTracker is a position of 1..list.length
				break;
			case UserAction.PageBackward:
				PEChartGlobals.LastScanHeatMap = PEChartGlobals.LastScanHeatMap - frmMain.ContourMap.CountTargetRows;
				// Paging backward stops at the first full window (or the whole file, when it is
				// shorter) rather than at zero.
				PEChartGlobals.LastScanHeatMap = Math.Max(PEChartGlobals.LastScanHeatMap, Math.Min(frmMain.ContourMap.CountTargetRows, PEChartGlobals.ListOfCurrentScans.Count));
				PEChartGlobals.FirstScanHeatMap = PEChartGlobals.LastScanHeatMap - frmMain.ContourMap.CountTargetRows;
				PEChartGlobals.FirstScanHeatMap = Math.Max(0, PEChartGlobals.FirstScanHeatMap);
				pct = (PEChartGlobals.LastScanHeatMap * 100) / ((double)PEChartGlobals.ListOfCurrentScans.Count);
				sliderFilePos.Value = (int)pct;
				m_ContourMap.HistoryTracker = PEChartGlobals.FirstScanHeatMap +1;// FirstScanHeatMap is the index and HistoryTracker is a position of 1..list.length
				break;
		}// end switch

		// Only a file open switches to the heat map and starts the chart timers; other actions
		// keep whichever chart is showing.
		if (action == UserAction.FileOpen)
		{  m_TimecourseChannels.IsVisible = false;
			m_ContourMap.IsVisible = true;//channels was involked overriding contour
			frmMain.ContourMap.UpdateData((ChannelHeatmap.NCHANNELS+1) * ChannelHeatmap.POINTS_PER_CHANNEL, ContourData.DataFile);
			OnTrackerAndGridChange(1);
			frmMain.m_MainForm.TimerTimecourseChannels.Enabled = true;
			frmMain.m_MainForm.TimerTimecourseAPs.Enabled = true;
			return true;
		}
		// Heat map data is reloaded after every move so the picture matches the new window.
		frmMain.ContourMap.UpdateData((ChannelHeatmap.NCHANNELS+1) * ChannelHeatmap.POINTS_PER_CHANNEL, ContourData.DataFile);
		// HistoryTracker was set by the switch above, so the tracker is redrawn at the new window
		// start.
		OnTrackerAndGridChange(m_ContourMap.HistoryTracker);// see if you already have a tracker somehow
		return true;
      }// end OnFileChange


      // When the time-graph cursor (tracker) changes so does the underlying data represented in the grid
      // Ancilliary data, like time of day, time zone, can also change.
      // ** The Tracker history position may not always be telling the truth **
      // Did generation of updates start at position 1 (first position) and slowly increase?  No!
      // At startup nothing has been generated.  The user might click directly on a tab
      // that was not the last visited tab.  The user may show a graph that was not the last
      // one visited.  When there is little data it is scaled to occupy the whole screen not tens of percents
      // of the screen.  So we do a lot of protection here to prevent data errors.
      static public bool OnTrackerAndGridChange(int iUseThisGraphPos)
      {
         // Same guards as OnFileChange, because this is also called directly when the tracker is
         // dragged.
         if (PEChartGlobals.ListOfCurrentScans.Count < 1)
         {  return false;
         }


        if (VellaTra.BrineTec.BssidInfo.LogReader.BssidInfos == null)
        {
            return false;
        }

		// Only the visible chart moves its tracker, and the heat map wins when several report
		// visible.
		if (m_ContourMap.IsVisible)
		{
         // now move the history vertical bar the correct distance along the time graph
         m_ContourMap.UpdateHistoryTracking(frmMain.IsMouseBeingDragged, iUseThisGraphPos);
         NetPlayerBssidGrid.UpdateBeaconStrengths(frmMain.GridAccessPoints, VellaTra.BrineTec.BssidInfo.LogReader.ListOfBeaconStrengthArrays, m_ContourMap.HistoryTracker - 1);
			
		}
      else if (m_TimecourseChannels.IsVisible)
      { 
			frmMain.TimecourseChannels.UpdateHistoryTracking(frmMain.IsMouseBeingDragged, iUseThisGraphPos);
         // Each chart's tracker counts scans from 1, as its time label does, so one is removed
         // for the zero-based scan column.
         NetPlayerBssidGrid.UpdateBeaconStrengths(frmMain.GridAccessPoints, VellaTra.BrineTec.BssidInfo.LogReader.ListOfBeaconStrengthArrays, m_TimecourseChannels.HistoryTracker - 1);
      }
      else if (m_TimecourseAPs.IsVisible)
      { 
			m_TimecourseAPs.UpdateHistoryTracking(frmMain.IsMouseBeingDragged, iUseThisGraphPos);
         NetPlayerBssidGrid.UpdateBeaconStrengths(frmMain.GridAccessPoints, VellaTra.BrineTec.BssidInfo.LogReader.ListOfBeaconStrengthArrays, m_TimecourseAPs.HistoryTracker - 1);
      }
		return true;
      }// end OnTrackerAndGridChange

   // Have to use singleton pattern so that data does not mysteriously erase on us.
   private static volatile Navigation _Instance;
   private static Timecourse_017 m_TimecourseChannels = null;
   private static ChannelHeatmap m_ContourMap = null;
   private static Timecourse_118 m_TimecourseAPs = null;
   private static object syncRoot = new Object();
	}
}
