/*
 * Renders a channel-by-sweep heatmap on a ProEssentials scientific graph. Each scan row of 14
 * channel values is widened into 10 columns per channel, with the first column of each block
 * zeroed as a gap and one extra empty block at the end, giving 150 columns. Rows are collected in
 * the shared circular queue PEChartGlobals.CircQHeatMap, either from the current scan list or from
 * the checked BSSID list, and PrepareData flattens them into the static BasicHeatmap X, Y and Z
 * arrays that are then pushed to the control. UpdateData is the redraw entry point and moves
 * itself onto the form's thread. A separate Line control serves as a horizontal history tracker
 * that follows a chart row and shows that scan's timestamp in an annotation.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using VellaTra.BrineTec;
using VellaTra.BrineTec.BssidInfo;
using KNOCKS.WinControls.Misc;

namespace PECharts
{
	public class ChannelHeatmap : BasicHeatmap
	{
		/// <summary>
		/// Static, so it is shared by all instances. It holds the last pixel position recorded
		/// while dragging, so a later non-drag call can place the tracker there again. It is reset
		/// to (0,0) when UpdateHistoryTracking receives 1.
		/// </summary>
		private static System.Drawing.Point m_ptLastMouseMoveWhileTracking = new System.Drawing.Point(0,0);

		/// <summary>
		/// Matches UpdateData's signature so a call can be posted to the form's thread through
		/// BeginInvoke.
		/// </summary>
		delegate void UpdateDataDelegate(int iNElems, ContourData eContourData);

		/// <summary>
		/// Public and mutable. The column count everywhere is (NCHANNELS+1) * POINTS_PER_CHANNEL,
		/// e.g. (14+1) * 10 = 150, and the x scaling, channel labels and row building all derive
		/// from these two values.
		/// </summary>
		public static int NCHANNELS = 14;
		public static int POINTS_PER_CHANNEL = 10;

		/// <summary>
		/// The tracker line belongs to the caller's form. IsVisible uses it without a null check,
		/// so InitExample2 must supply it before visibility changes.
		/// </summary>
		private Line m_LineHistoryTracker = null;
		private int m_iHistoryTracker = 0;
		private bool m_bShowLineHistoryTracker = false;

		/// <summary>
		/// Stores the tracker line and resets its row and show flag before InitExample1 builds the
		/// chart, so the tracker starts hidden at row 0.
		/// </summary>
		public void InitExample2(SpectrumType eSpectrumType, Line lineHistoryTracker)
		{
			m_LineHistoryTracker = lineHistoryTracker;

			m_iHistoryTracker = 0;
			m_bShowLineHistoryTracker = false;


			InitExample1(eSpectrumType);
		}

		public int PointsPerScan
		{
			get{return m_pesgo.PeData.Points;}
		}

		public int TargetRows
		{
			get{return m_pesgo.PeData.Subsets;}
		}

		public bool IsVisible
		{
			get{return m_pesgo.Visible;}
			// Hiding the chart also hides the tracker: its thickness is set to 0 and it is
			// disabled. Showing the chart draws the tracker 4 pixels thick only when
			// ShowLineHistoryTracker is set, and resizes it to the chart width minus 95 pixels.
			set
			{
				m_pesgo.Visible = value;
				if(m_pesgo.Visible == false)
				{
					m_LineHistoryTracker.LineThickness = 0;	//hide it
					m_LineHistoryTracker.Enabled = false;
				}
				else
				{
					if(ShowLineHistoryTracker)
					{
						m_LineHistoryTracker.LineThickness = 4;
					}
					else
					{
						m_LineHistoryTracker.LineThickness = 0;
					}
					m_LineHistoryTracker.Width = m_pesgo.Width - 95;
					m_LineHistoryTracker.Enabled = true;
				}
			}
		}

		public int HistoryTracker
		{
			get{return m_iHistoryTracker;}
			set{m_iHistoryTracker = value;}
		}

		public Line LineHistoryTracker
		{
			get{return m_LineHistoryTracker;}
			set{m_LineHistoryTracker = value;}
		}

		public bool ShowLineHistoryTracker
		{
			get{return m_bShowLineHistoryTracker;}
			set{m_bShowLineHistoryTracker = value;}
		}

		// SPECIAL: UPDATE HEATMAP HISTORY TRACKER...
		public void UpdateHistoryTracking(bool bIsMouseDragging, int iUseThisGraphPos)
		{
			// Places the tracker line at a chart row and shows that row's scan number and
			// timestamp. A value of iUseThisGraphPos >= 0 gives the row directly in graph units. A
			// negative value reads the row from a mouse position instead: the stored drag point
			// when bIsMouseDragging is false, or the control's last mouse move when it is true.
			double x = 0;
			double y = 0;

			// THIS IS USED BY UPDATEYSCROLLLOCATION()... its a "magic flag".
			if(iUseThisGraphPos == 1)
			{	//INIT TRACKING VALUE...
				// Clears the stored drag point. A later non-drag call then converts pixel (0,0)
				// and moves the line only if that point passes the range checks.
				m_ptLastMouseMoveWhileTracking = new Point(0,0);
			}

			// iUseThisGraphPos >=0 indicates its tied to main and not just when mouse button is down, [-1] means they..
			// dragged the left margin mouse pointer, where as any value >=0 mean this is stricty for altering the visualization
			// of the left margin value....
			if(iUseThisGraphPos >= 0)
			{
				//DRAG ON SCROLL BAR IS IN PROGRESS
				if(iUseThisGraphPos > PEChartGlobals.LastScanHeatMap)
				{
					// Rows past the last loaded scan are ignored, which leaves the tracker line
					// and m_iHistoryTracker unchanged.
					return;
				}

				Point ptLineOnPixel = new Point(0,0);
				// Converts the graph row to a pixel y. The x offset of 40 pixels is fixed, so the
				// line always starts at the same left position.
				PeCommon.ConvertCoordinates_GraphToPixel(m_pesgo, ref ptLineOnPixel, 0, iUseThisGraphPos);
				m_LineHistoryTracker.Location = new Point(40, ptLineOnPixel.Y);
				m_LineHistoryTracker.Refresh();

				y = iUseThisGraphPos;
			}
			else
			{	//TRACKBAR DRAGGING IS NOT HAPPENING...
				//baseline off the max scan line...
				double HIGH_TRACKER_CHECK = 0 + (PEChartGlobals.LastScanHeatMap+0.30);
				// The row read from the mouse is accepted only if it is above 0.7, not above
				// LastScanHeatMap + 0.30, and not below FirstScanHeatMap. With scans 10 to 70, y =
				// 70.2 is accepted and truncates to row 70. A y of 70.4 or 9.5 makes the method
				// return without moving the line.
				double LOW_TRACKER_CHECK = 0 + 0.7;
				double tempDataFirstScanHeatMap = PEChartGlobals.FirstScanHeatMap;

				// ACTUAL GRAPH... NO DRAGGING...
				if(bIsMouseDragging == false)
				{
					// Reuses the last point stored during a drag, so the tracker stays on the same
					// row when redrawn without the mouse held.
					PeCommon.ConvertCoordinates_PixelToGraph(m_pesgo, m_ptLastMouseMoveWhileTracking, ref x, ref y);
					if(y > HIGH_TRACKER_CHECK)
					{
						return;
					}
					if(y < LOW_TRACKER_CHECK)
					{
						return;
					}
					if(y < tempDataFirstScanHeatMap)
					{
						return;
					}

					m_LineHistoryTracker.Location = new Point(40, m_ptLastMouseMoveWhileTracking.Y);
					m_LineHistoryTracker.Refresh();


				}
				else
				{
					//USE INTERNAL TIMER... ***REALTIME*** CROSSHAIR VIEWING...
					PeCommon.ConvertCoordinates_PixelToGraph(m_pesgo, m_pesgo.PeUserInterface.Cursor.LastMouseMove, ref x, ref y);
					if(y > HIGH_TRACKER_CHECK)
					{
						return;
					}
					if(y < LOW_TRACKER_CHECK)
					{
						return;
					}
					if(y < tempDataFirstScanHeatMap)
					{
						return;
					}

					// Stored only after the range checks pass, so the next non-drag call falls
					// back to the last valid row.
					m_ptLastMouseMoveWhileTracking = m_pesgo.PeUserInterface.Cursor.LastMouseMove;

					m_LineHistoryTracker.Location = new Point(40, m_pesgo.PeUserInterface.Cursor.LastMouseMove.Y);
					m_LineHistoryTracker.Refresh();
				}
			}

			// The row number is truncated and kept at least 1. The timestamp lookup uses row - 1,
			// so row 1 reads entry 0.
			m_iHistoryTracker = (int)Math.Max(1, y);
			string timestamp = VellaTra.BrineTec.BssidInfo.LogReader.GetTimeStamp(m_iHistoryTracker-1);
		    {
				// Writes text such as "[42]    " followed by the timestamp of entry 41 into the
				// grid annotation.
				Annotations anno = new Annotations(m_pesgo);
				string emphasise_timestamp = string.Format("[{0}]    {1}", m_iHistoryTracker, timestamp);
				anno.UpdateGridCoordinates(emphasise_timestamp);
		    }
		}



		/// <summary>
		/// Rebuilds the circular queue from PEChartGlobals.ListOfCurrentScans, keeping scans
		/// iFirstScanLine through iLastScanLine inclusive. The break is tested after a row is
		/// added, so first 10 and last 70 yield 61 rows when enough scans exist.
		/// </summary>
		private void UpdateCircQHeatMap_I(int iFirstScanLine, int iLastScanLine)
		{
			NDataPoints = ((NCHANNELS+1) * POINTS_PER_CHANNEL);		//(1+NCHANNELS = title) * 10

			int iCountScan = 0;
			// Empties the queue so rows from an earlier range are not mixed in.
			PEChartGlobals.CircQHeatMap.Reset();
			foreach (int[] array in PEChartGlobals.ListOfCurrentScans)
			{
				if(iCountScan >= iFirstScanLine)
				{
					float[] aData = new float[NDataPoints];
					for(int i=0; i<NDataPoints; i++)
					{
						aData[i] = 0.0f;
					}

					// Example: a value of -60 at i = 2 fills columns 20 to 29 with -60, then
					// column 20 is set to 0 as the gap. The last block, columns 140 to 149, stays
					// 0.
					for(int i=0; i<NCHANNELS; i++)
					{
						int iThisValue = array[i];
						for(int j=0; j<POINTS_PER_CHANNEL; j++)
						{
							aData[(i*POINTS_PER_CHANNEL)+j] = iThisValue;

							if(j==0)
							{	//0 value for the left of channel...
								aData[(i*POINTS_PER_CHANNEL)+j] = 0.0f;
							}
						}
					}
					PEChartGlobals.CircQHeatMap.Add(aData);
				}

				if(iCountScan >= iLastScanLine)
				{
					break;
				}
				iCountScan++;
			}
		}

		/// <summary>
		/// Variant of CreateChart that also adds a one-row, six-column table annotation at the top
		/// right inside the axis. It calls base.CreateChart directly, so the override below does
		/// not run from here; the rest of the setup repeats that override.
		/// </summary>
		public void CreateChart_Ex2(SpectrumType eSpectrumType, ContourData eTypeOfData)
		{
			base.CreateChart(eSpectrumType, eTypeOfData);
			// The x range runs from -10 to 150, which leaves one channel block of margin to the
			// left of channel 1.
			pecommon.SetXScalingMode(ManualScaleControl.MinMax, (-1)*POINTS_PER_CHANNEL, ((NCHANNELS+1) * POINTS_PER_CHANNEL));
			PrepareData(eTypeOfData);

			// Sends the flattened X, Y and Z arrays, m_nTotalPoints values each, to the control by
			// property id. PrepareData must have filled them first.
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, BasicHeatmap.s_afMyXData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2900, BasicHeatmap.s_afMyYData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, BasicHeatmap.s_afMyZData, m_nTotalPoints);

			m_pesgo.PeGrid.LineControl = GridLineControl.None;


			/**** border here ****/
			m_pesgo.PeGrid.Option.ShowXAxis = ShowAxis.LabelOnly;	//tricky...
			m_pesgo.PeGrid.Configure.ManualXAxisTicknLine = true;
			// A line and tick spacing of 1000 is wider than the whole -10 to 150 x range, so the x
			// axis shows no repeating grid. The channel numbers come from the line annotations
			// below.
			m_pesgo.PeGrid.Configure.ManualXAxisLine = 1000;
			m_pesgo.PeGrid.Configure.ManualXAxisTick = 1000;
			m_pesgo.PeGrid.Option.YAxisLongTicks = false;


			// NSubsets = NDataPoints / POINTS_PER_CHANNEL;
			int TotalSubsets = -1 * (m_pesgo.PeData.Subsets / POINTS_PER_CHANNEL);
			// The y minimum is 1 - Subsets / POINTS_PER_CHANNEL, using integer division. For
			// example, 60 subsets give -6 + 1 = -5.
			TotalSubsets++;
			m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
			m_pesgo.PeGrid.Configure.ManualMinY = TotalSubsets;


			m_pesgo.PeAnnotation.Line.XAxisShow = true;	//show them...
			m_pesgo.PeAnnotation.Line.TextSize = 100;		//100% default...

			for(int i=0; i<NCHANNELS; i++)
			{
				// The label for channel i+1 sits at column 4 + 10*i, inside its block: channel 1
				// at 4 and channel 14 at 134. No line is drawn.
				m_pesgo.PeAnnotation.Line.XAxis[i] = 4 + (i*POINTS_PER_CHANNEL);		//draw line
				m_pesgo.PeAnnotation.Line.XAxisType[i] = LineAnnotationType.NoLine;	//pref
				m_pesgo.PeAnnotation.Line.XAxisText[i] = (i+1).ToString();
			}


			// for row sweep counts
			m_pesgo.PeAnnotation.Table.Working = 0;    
			// The table has a single row of six columns. Its first cell is a solid square in the
			// same colour as the table background, and column 0 is given zero width.
			m_pesgo.PeAnnotation.Table.Rows = 1;
			m_pesgo.PeAnnotation.Table.Columns = 6;
			m_pesgo.PeAnnotation.Table.Type[0,0] = LegendAnnotationType.SquareSolid;
			m_pesgo.PeAnnotation.Table.Color[0,0] = Color.FromArgb(73, 88, 108);
			m_pesgo.PeAnnotation.Table.Text[0,1] = "";
			m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
			m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;
			m_pesgo.PeAnnotation.Table.Show = true;
			m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
			/*
				PE_TABLEL 		// inside axis at left
				PE_TABLER 		// inside axis at right
				PE_TABLET 		// inside axis at top
				PE_TABLEB 		// inside axis at bottom
			*/
			m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
			/*
				PE_TABLETL		//top-left
				PE_TABLETR		//top-right
				PE_TABLEBL		//bottom-left
				PE_TABLEBR		//bottom-right
			*/
			m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb(73, 88, 108);
			m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;
			/*
				PE_TABLENOBORDER
				PE_TABLESINGLELINE
				PE_TABLEDOUBLELINE
			*/



			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
		}

		/// <summary>
		/// All setup is left to BasicHeatmap. Call InitExample1 or InitExample2 afterwards to size
		/// and build the chart.
		/// </summary>
		public ChannelHeatmap(Gigasoft.ProEssentials.Pesgo pesgo, System.Windows.Forms.Form frm, string strTitle, string strSubTitle) : base(pesgo, frm, strTitle, strSubTitle)
		{
			
		}

		/// <summary>
		/// Fixes the grid at 60 sweep rows by 150 columns before CreateChart fills it with zeros
		/// through PrepareData(InitialHeatMap).
		/// </summary>
		public void InitExample1(SpectrumType eSpectrumType)
		{
			YAxisLabel = "Sweep";
			XAxisLabel = "Channel";
			m_pesgo.PeData.Subsets = 60;
			m_pesgo.PeData.Points = (NCHANNELS+1) * POINTS_PER_CHANNEL;

			CreateChart(eSpectrumType, ContourData.InitialHeatMap);
		}

		/// <summary>
		/// Scales each of the first iPointsPerScan values in place by the slider factor, divides by
		/// 8 and clamps the result to 0..MAX_VAL_HEATMAP. With factor 2, a value of 100 gives 200 /
		/// 8 = 25, and any negative result becomes 0. The integer cast truncates, so 100 with
		/// factor 0.3 gives 3.
		/// </summary>
		public void ScaleYData(ref Int32[] aiScanRow, int iPointsPerScan)
		{
			double fScanRowVal = 0.0;
			for(int i=0; i<iPointsPerScan; i++)
			{
				fScanRowVal = aiScanRow[i];
				fScanRowVal = fScanRowVal * m_fHeatmapSliderScalingFactor;

				aiScanRow[i] = (int)(fScanRowVal / 8.0);
				

				if(aiScanRow[i] < 0)
				{
					aiScanRow[i] = 0;
				}
				else if(aiScanRow[i] > MAX_VAL_HEATMAP)
				{	
					aiScanRow[i] = MAX_VAL_HEATMAP;
				}
			}
		}

		/// <summary>
		/// Float version of ScaleYData with the same scaling and clamp but without truncation, so
		/// 100 with factor 0.3 gives 3.75.
		/// </summary>
		public void ScaleYDataF(ref float[] afScanRow, int iPointsPerScan)
		{
			double fScanRowVal = 0.0;
			for(int i=0; i<iPointsPerScan; i++)
			{
				fScanRowVal = afScanRow[i];
				fScanRowVal = fScanRowVal * m_fHeatmapSliderScalingFactor;

				afScanRow[i] = (float)fScanRowVal / 8f;
				

				if(afScanRow[i] < 0)
				{
					afScanRow[i] = 0;
				}
				else if(afScanRow[i] > MAX_VAL_HEATMAP)
				{	
					afScanRow[i] = MAX_VAL_HEATMAP;
				}
			}
		}

		/// <summary>
		/// Flattens queue rows into the static BasicHeatmap arrays row by row, with k running over
		/// Subsets * Points entries (60 * 150 = 9000 after InitExample1). Only rows below Subsets
		/// and columns below Points are copied, so MAX_COLS must be at least Points.
		/// </summary>
		private void PrepareData(ContourData eTypeOfData)
		{
			float[] myEmptyColumn = new float[MAX_COLS];
			int iEmptyColumnFillValue = 0;

			object[] aoCircQuadSamples = null;
			float[] afCircQuadRow = null;
			Random rand_num = new Random();

			switch(eTypeOfData)
			{
				case ContourData.InitialHeatMap:
				{ 
					//FILL HEATMAP WITH DUMMY DATA...
					for(int j=0; j<250; j++)
					{
						for (int jValueFloat=0; jValueFloat<MAX_COLS; jValueFloat++)
						{	myEmptyColumn[jValueFloat] = iEmptyColumnFillValue;
						}

						// The same zeroed array object is added 250 times, so all of these queue
						// rows share it.
						PEChartGlobals.CircQHeatMap.Add(myEmptyColumn);
					}

					aoCircQuadSamples = PEChartGlobals.CircQHeatMap.GetSamplesInOrder();		//returns least to greatest.
					afCircQuadRow = (float[])aoCircQuadSamples[0];
					int k=0;
					for(int j=0; j<250; j++)
					{
						afCircQuadRow = (float[])aoCircQuadSamples[j];
						// Scales the queue row in place. These rows are all zero, so the result
						// stays zero whatever the factor.
						ScaleYDataF(ref afCircQuadRow, m_pesgo.PeData.Points);			

						for(int i=0; i<MAX_COLS; i++)
						{
							if((j >= 0) && (j < m_pesgo.PeData.Subsets) && (i >= 0) && (i < m_pesgo.PeData.Points))
							{
								BasicHeatmap.s_afMyXData[k]		= i;
								// Z holds the 1-based row number, Y the scaled value and X the
								// column index.
								BasicHeatmap.s_afMyZData[k]		= j+1;
								BasicHeatmap.s_afMyYData[k]		= afCircQuadRow[i];
								k++;
							}
						}
					}
					return;
				}

				// Only Y is rewritten here; X and Z keep the layout from the last InitialHeatMap
				// or data-file pass. The queue must return at least 250 samples, since rows 0 to
				// 249 are indexed.
				case ContourData.AddNextSweep:
				{ 
					aoCircQuadSamples = PEChartGlobals.CircQHeatMap.GetSamplesInOrder();		//returns least to greatest.
					afCircQuadRow = (float[])aoCircQuadSamples[0];

					float[] afCircQuadRow2 = new float[MAX_COLS];
					int k=0;
					for(int j=0; j<250; j++)
					{
						afCircQuadRow = (float[])aoCircQuadSamples[j];
						// The row is cloned before scaling so the raw values in the queue stay
						// unchanged. Scaling in place would compound the factor on every redraw.
						afCircQuadRow2 = (float[])afCircQuadRow.Clone();

						ScaleYDataF(ref afCircQuadRow2, ((NCHANNELS+1) * POINTS_PER_CHANNEL));

						for(int i=0; i<MAX_COLS; i++)
						{
							if((j >= 0) && (j < m_pesgo.PeData.Subsets) && (i >= 0) && (i < m_pesgo.PeData.Points))
							{
								BasicHeatmap.s_afMyYData[k]		= afCircQuadRow2[i];
								k++;
							}
						}
					}
					break;
				}

				case ContourData.ResetHeatMap:
				{ 
					break;
				}
				
				case ContourData.DataFile:
				case ContourData.RescaleDataFile:
				{
					// The y axis spans FirstScanHeatMap - 9 to LastScanHeatMap, so scans 10 to 70
					// give an axis from 1 to 70.
					m_pesgo.PeGrid.Configure.ManualMinY = PEChartGlobals.FirstScanHeatMap-9;
					m_pesgo.PeGrid.Configure.ManualMaxY = PEChartGlobals.LastScanHeatMap;

					UpdateCircQHeatMap_I(PEChartGlobals.FirstScanHeatMap, PEChartGlobals.LastScanHeatMap);

					aoCircQuadSamples = PEChartGlobals.CircQHeatMap.GetSamples();
					afCircQuadRow = (float[])aoCircQuadSamples[0];

					float[] afCircQuadRow2 = new float[MAX_COLS];
					int iQSRefLabel = PEChartGlobals.FirstScanHeatMap;
					int k=0;
					// The loop stops before LastScanHeatMap. Scans 10 to 70 therefore produce 60
					// rows with Z from 11 to 70, one fewer than the queue holds. X is not
					// rewritten here.
					for(int j=PEChartGlobals.FirstScanHeatMap; j<PEChartGlobals.LastScanHeatMap; j++)
					{
						iQSRefLabel = iQSRefLabel + 1;
						afCircQuadRow = (float[])aoCircQuadSamples[j - PEChartGlobals.FirstScanHeatMap];
						afCircQuadRow2 = (float[])afCircQuadRow.Clone();

						ScaleYDataF(ref afCircQuadRow2, ((NCHANNELS+1) * POINTS_PER_CHANNEL));

						for(int i=0; i<MAX_COLS; i++)
						{
							if((i >= 0) && (i < m_pesgo.PeData.Points))
							{
								BasicHeatmap.s_afMyYData[k] = afCircQuadRow2[i];
								BasicHeatmap.s_afMyZData[k] = j+1;
								k++;
							}
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Builds one row from the checked BSSID entries and appends it to the circular queue. It
		/// does not redraw, so UpdateData must follow. It also sets the chart's subset count to the
		/// number of entries returned.
		/// </summary>
		public void UpdateCircQHeatMap(GridCtrl.GlacialList gl, ArrayList aoBssidInfos)
		{
			ArrayList aoSsids = new ArrayList();
			aoSsids.Clear();
			ArrayList aoSsidInfos = new ArrayList();
			aoSsidInfos.Clear();

			VellaTra.BrineTec.BssidInfo.Helper.CheckedBssidInfosToSsidList(aoBssidInfos, ref aoSsids, ref aoSsidInfos, gl);

			NSubsets = aoSsidInfos.Count;
			NDataPoints = (ChannelHeatmap.NCHANNELS+1)
						  * POINTS_PER_CHANNEL;		//(1+NCHANNELS = title) * 10


			float[] aData = new float[NDataPoints];
			for(int i=0; i<NDataPoints; i++)
			{
				aData[i] = 0.0f;
			}
			for(int i=0; i<aoSsidInfos.Count; i++)
			{
				// The values go through ToInt32; a non-numeric value throws here.
				int iRssi = System.Convert.ToInt32(((BssidInfo)aoSsidInfos[i]).Rssi);
				int iChannel = System.Convert.ToInt32(((BssidInfo)aoSsidInfos[i]).Channel);
				// Channels outside 1..NCHANNELS are skipped. RSSI values on the same channel are
				// summed: two entries on channel 6 with -50 and -70 give -120 in columns 51 to 59,
				// and column 50 stays 0.
				if((iChannel >= 1) && (iChannel <= NCHANNELS))
				{
					for(int j=0; j<POINTS_PER_CHANNEL; j++)
					{	aData[((iChannel-1)*POINTS_PER_CHANNEL)+j] += iRssi;

						if(j==0)
						{	//0 value for the left of channel...
							aData[((iChannel-1)*POINTS_PER_CHANNEL)+j] = 0.0f;
						}
					}				
				}
			}

			PEChartGlobals.CircQHeatMap.Add(aData);
		}

		/// <summary>
		/// Redraws the heatmap from the queue in the given data mode. Calls from other threads are
		/// posted to the form's thread with BeginInvoke and return at once. Calls made after the
		/// graph is disposed are dropped.
		/// </summary>
		public void UpdateData(int iNElems, ContourData eContourData)
		{
			if (m_pesgo.IsDisposed == true)
			{	Debug.WriteLine("Ignoring QBandHeatmap.UpdateData() call.  The graph has been disposed, new data not allowed.");
				return;
			}

			if( m_ThisForm.InvokeRequired )
			{
				m_ThisForm.BeginInvoke(new UpdateDataDelegate(this.UpdateData), new object[]{iNElems, eContourData});
				return;
			}	

			try
			{
			// If the column count has changed, the chart is rebuilt with zero rows before the
			// requested mode is prepared.
			if(iNElems != m_pesgo.PeData.Points)
			{
				m_pesgo.PeData.Points = iNElems;
				CreateChart(m_eSpectrumType, ContourData.InitialHeatMap);				//create a new chart...
			}

			PrepareData(eContourData);
			m_pesgo.PeData.Subsets = m_pesgo.PeData.Subsets;	// THIS IS IMPORTANT AND AFFECTS OLD BREAKS!!!

			if(m_LineHistoryTracker != null)
			{
				m_LineHistoryTracker.Width = m_pesgo.Width - 95;
			}

			Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, BasicHeatmap.s_afMyXData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2900, BasicHeatmap.s_afMyYData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, BasicHeatmap.s_afMyZData, m_nTotalPoints);

			m_pesgo.PeFunction.ReinitializeResetImage();	// THIS IS IMPORTANT - ALLOWS PEGO TO REALLOCATE IMAGE BUFFERS WITH APPROPRIATE TIME - SHOULD BE CALLED WHEN SPECTRAL INFORMATION CHANGES 
			m_pesgo.Refresh();
			}
			catch(Exception e1)
			{
				// Errors are only written to debug output, and the method returns normally.
				Debug.WriteLine("ChannelHeatmap-CopyScanToHeatmap()... ERROR: " + e1.StackTrace);
			}
		}
		
		/// <summary>
		/// Builds the chart on top of BasicHeatmap's setup: x range, initial data, axis styling, y
		/// minimum and channel labels, the same as CreateChart_Ex2 but without the table
		/// annotation. InitExample1 and UpdateData reach this override.
		/// </summary>
		public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
		{
			base.CreateChart(eSpectrumType, eTypeOfData);
			pecommon.SetXScalingMode(ManualScaleControl.MinMax, (-1)*POINTS_PER_CHANNEL, ((NCHANNELS+1) * POINTS_PER_CHANNEL));
			PrepareData(eTypeOfData);

			Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, BasicHeatmap.s_afMyXData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2900, BasicHeatmap.s_afMyYData, m_nTotalPoints);
			Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, BasicHeatmap.s_afMyZData, m_nTotalPoints);

			m_pesgo.PeGrid.LineControl = GridLineControl.None;
			m_pesgo.PeGrid.Option.ShowXAxis = ShowAxis.LabelOnly;

			m_pesgo.PeGrid.Configure.ManualXAxisTicknLine = true;
			m_pesgo.PeGrid.Configure.ManualXAxisLine = 1000;
			m_pesgo.PeGrid.Configure.ManualXAxisTick = 1000;
			m_pesgo.PeGrid.Option.YAxisLongTicks = false;

			// NSubsets = NDataPoints / POINTS_PER_CHANNEL;
			int TotalSubsets = -1 * (m_pesgo.PeData.Subsets / POINTS_PER_CHANNEL);
			TotalSubsets++;
			m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
			m_pesgo.PeGrid.Configure.ManualMinY = TotalSubsets;

			m_pesgo.PeAnnotation.Line.XAxisShow = true;	//show them...
			m_pesgo.PeAnnotation.Line.TextSize = 100;		//100% default...


			for(int i=0; i<NCHANNELS; i++)
			{
				m_pesgo.PeAnnotation.Line.XAxis[i] = 4 + (i*POINTS_PER_CHANNEL);		//draw line
				m_pesgo.PeAnnotation.Line.XAxisType[i] = LineAnnotationType.NoLine;	//pref
				m_pesgo.PeAnnotation.Line.XAxisText[i] = (i+1).ToString();
			}

			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
		}

	}
}
