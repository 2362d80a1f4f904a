using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System.Management;
using KNOCKS.WinControls.Misc;

namespace PECharts.NetSurveyor
{
//------------------------------------------
public class Timecourse_017 : BasicTimecourse017
{   
	private KNOCKS.WinControls.Misc.Line m_LineHistoryTracker = null;
	private static System.Drawing.Point m_ptLastMouseMoveWhileTracking = new System.Drawing.Point(0,0);

	private int m_iHistoryTracker = 0;
	public int HistoryTracker
	{
		get
		{
			return m_iHistoryTracker;
		}
		set
		{
			m_iHistoryTracker = value;
		}
	}


	private bool m_bShowLineHistoryTracker = false;

	public bool ShowLineHistoryTracker
	{
		get
		{
			return m_bShowLineHistoryTracker;
		}
		set
		{
			m_bShowLineHistoryTracker = value;
		}
	}


	public void InitExample2(KNOCKS.WinControls.Misc.Line lineHistoryTracker)
	{
		m_LineHistoryTracker = lineHistoryTracker;
		m_iHistoryTracker = 0;
		m_bShowLineHistoryTracker = false;

		YAxisLabel = "Sum of Beacon Quality Percentages";
		XAxisLabel = "Scan #";
		NSubsets = ChannelHeatmap.NCHANNELS;
		NDataPoints = 200;
		CreateChart_Ex2();
	}

	public bool IsVisible
	{
		set
		{
			m_pego.Visible = value;
			if(!m_pego.Visible)
			{
				// set the vertical line to NOT be visible, dude.
				// set the width of this "Line" object to zero to turn off visibility
				m_LineHistoryTracker.LineThickness = 0;
				m_LineHistoryTracker.Enabled = false;
			}
			else
			{
				if (this.ShowLineHistoryTracker)
					m_LineHistoryTracker.LineThickness = 4;
				else
					m_LineHistoryTracker.LineThickness = 0;

				m_LineHistoryTracker.Height = m_pego.Height - SystemInformation.HorizontalScrollBarHeight;
				m_LineHistoryTracker.Enabled = true;
			}
		}
		get
		{
			return m_pego.Visible;
		}
	}



	public void UpdateHistoryTracking(bool bIsMouseDragging, int iUseThisGraphPos)
	{
		double dYandFake = 0;
		double dXFinalResult = 0;

		// A graph position of exactly 1 comes from the scrollbar path and clears the remembered
		// drag point, so a later non-dragging update converts pixel (0,0) rather than the old drag
		// position.
		if(iUseThisGraphPos == 1)				// from hScrollbarCallback we always get the zero-th point (ie, we get no updates since the user is just moving side-to-side).
		{
			m_ptLastMouseMoveWhileTracking = new System.Drawing.Point(0,0);
		}

		
		// A non-negative position is taken as a scan number and placed directly; a negative one
		// means the position must come from the mouse.
		if(iUseThisGraphPos >= 0)			// From mouse event we do have a point, use it!
		{
			// Positions from 1 to NDataPoints are accepted; anything past the last point leaves
			// the marker and stored value unchanged.
			if(iUseThisGraphPos > NDataPoints)
			{
				// Tooooo big! We are beyond the end of the bounding rectangle, dudette!
				return;
			}
			
			System.Drawing.Point DataPointAsPixel = new System.Drawing.Point(0,0);
			
			PeCommon.ConvertCoordinates_GraphToPixel(this.m_pego, ref DataPointAsPixel, iUseThisGraphPos, 0);

			m_LineHistoryTracker.Location = new System.Drawing.Point(DataPointAsPixel.X,0);
			m_LineHistoryTracker.Refresh();

			dXFinalResult = iUseThisGraphPos;
		}
		else								//	No, mouse is still moving. We HAD a point, grab it.
		{
			// The 0.3 and 0.7 margins let a drag land slightly outside the first and last points;
			// with 200 points the accepted range is 0.7 to 200.3.
			double dXBoundary = (NDataPoints + (0.3));					// ACTUALLY, this is one-after the bounding rectangle
			double dXLeftBoundary = 0.7;								// ACTUALLY, this is one-before the bounding rectangle
			// When scrolled, positions left of the first visible point are rejected, so the marker
			// cannot move off the left edge of the shown window.
			double dXLeftScrollBoundary = (m_pego.PeUserInterface.Scrollbar.HorzScrollPos)-1;		// Can NOT drag beyond where the left scroll starts from!?

			// Without an active drag, the remembered drag point is reused, so the marker stays
			// where the last accepted drag left it.
			if(!bIsMouseDragging)			// Not Active Dragging the Mouse A Button (left/right-ward)
			{
				PeCommon.ConvertCoordinates_PixelToGraph(m_pego, m_ptLastMouseMoveWhileTracking, ref dXFinalResult, ref dYandFake);


				if(dXFinalResult > dXBoundary)			// Tooooo big, greater than #pts--ie, we are beyond the end of the bounding rectangle, dudette!
				{
					return;
				}
				if(dXFinalResult < dXLeftBoundary)			// Negative result--ie, we are beyond the left edge of the bounding rectangle, dudette!
				{
					return;
				}
				if(dXFinalResult < dXLeftScrollBoundary)	// If we are dragging the Left/HorzScroll, it basically determines **what** it considers zero to be!
				{
					return;
				}
				
				m_LineHistoryTracker.Location = new System.Drawing.Point(m_ptLastMouseMoveWhileTracking.X,0);
				
				m_LineHistoryTracker.Refresh();
			}
			else							// Yes, we ARE actively dragging the Mouse A Button (left/right-ward)
			{
				
				PeCommon.ConvertCoordinates_PixelToGraph(m_pego, m_pego.PeUserInterface.Cursor.LastMouseMove, ref dXFinalResult, ref dYandFake);

				if(dXFinalResult > dXBoundary)			// Tooooo big, greater than #pts--ie, we are beyond the end of the bounding rectangle, dudette!
				{
					return;
				}
				if(dXFinalResult < dXLeftBoundary)			// Negative result--ie, we are beyond the left edge of the bounding rectangle, dudette!
				{
					return;
				}
				if(dXFinalResult < dXLeftScrollBoundary)	// If we are dragging the Left/HorzScroll, it basically determines **what** it considers zero to be!
				{
					return;
				}


				// The point is stored only after all three bounds checks pass, so a rejected drag
				// never replaces the last good position.
				m_ptLastMouseMoveWhileTracking = m_pego.PeUserInterface.Cursor.LastMouseMove;  // ONLY time we can save last coordinates is during actual active dragging.

				m_LineHistoryTracker.Location = new System.Drawing.Point(m_pego.PeUserInterface.Cursor.LastMouseMove.X,0);

				m_LineHistoryTracker.Refresh();
				
			}
		}

		// The scan number shown is never below 1, while GetTimeStamp takes a zero-based index,
		// hence the minus one; a drag landing at x = 0.8 still shows scan 1.
		m_iHistoryTracker = (int) System.Math.Max(1, dXFinalResult);
		string strTimeStampOfHistFile = 
			VellaTra.BrineTec.BssidInfo.LogReader.GetTimeStamp
				  ( m_iHistoryTracker - 1);

		Annotations annotations = new Annotations(m_pego);
		string strResult = String.Format("[{0}]    {1}",
		          m_iHistoryTracker,
		          strTimeStampOfHistFile
		                );

		annotations.UpdateGridCoordinates(strResult);
	}

	public void BlitEntireTimecourse()
	{
		//THIS IS FOR WHEN NEW HISTORY LOG IS BROUGHT UP.
		int nSubsets = this.NSubsets;		// 15, eh? We **ALWAYS** want the number of channels to be "15", the ISM band channels!

		// Nothing is written once the chart control is disposed.
		if (m_pego.IsDisposed)
			return;
		// Point count is resized to the number of scans before filling, so X/Y indexes 0..Count-1
		// are valid for the loop below.
		m_pego.PeData.Points = this.NDataPoints = PEChartGlobals.ListOfCurrentScans.Count;

		int i = 0;
		foreach (int[] channels in PEChartGlobals.ListOfCurrentScans)
		{
			// Each scan row is copied into a fresh array; channels must hold at least NSubsets
			// entries or the indexing below throws.
			float[] PERSO_ChanData = new float[nSubsets];
			// Reset the data
			for (int tmp_chanAvg_index = 0; tmp_chanAvg_index < nSubsets; tmp_chanAvg_index++)
				PERSO_ChanData[tmp_chanAvg_index] = 0;

			// calculate sum of all channels (mustn't overcome BasicTimecourse017.m_fMaxValChannelTimecourse)
			for (int index = 0; index < nSubsets; index++)
			{
				PERSO_ChanData[index] += channels[index];
				// The maximum is static and shared by every chart using BasicTimecourse017, and
				// only ever grows, so the Y scale never shrinks between logs.
				if (PERSO_ChanData[index] > BasicTimecourse017.m_fMaxValChannelTimecourse)
					BasicTimecourse017.m_fMaxValChannelTimecourse = PERSO_ChanData[index];
			}

			// Initialize default minimum value for scale
			if (BasicTimecourse017.m_fMaxValChannelTimecourse < 5)
				BasicTimecourse017.m_fMaxValChannelTimecourse = 180;					//15 channels * 12 dB ea

			for (int j = 0; j < nSubsets; j++)
			{
				// X values are 1-based scan numbers, matching the point labels and the minus one
				// in UpdateHistoryTracking.
				this.m_pego.PeData.X[j, i] = i + 1;
				this.m_pego.PeData.Y[j, i] = PERSO_ChanData[j];
			}

			this.m_pego.PeString.PointLabels[i] = System.Convert.ToString(i + 1);
			// Ten percent headroom above the largest sum; a peak of 200 gives a top of 220.
			this.m_pego.PeGrid.Configure.ManualMaxY = BasicTimecourse017.m_fMaxValChannelTimecourse * 1.1f;
			i++;
		}  // end foreach

		m_LineHistoryTracker.Height = m_pego.Height - SystemInformation.HorizontalScrollBarHeight;

		// Scrolling resets to the start so a newly loaded log is shown from its first scan.
		m_pego.PeUserInterface.Scrollbar.HorzScrollPos = 0;

		m_pego.PeFunction.ReinitializeResetImage();
		m_pego.Refresh();

	}		// EOM   BlitEntireTimecourse


	public void CreateChart_Ex2()
	{
		base.CreateChart();

		// and now, we become particularly direct.
		// We are ensuring that the graph has DateTimeMode *OFF*.
		m_pego.PeData.DateTimeMode = false;

		// Add Annotations
		m_pego.PeAnnotation.Table.Working = 0;
		m_pego.PeAnnotation.Table.Rows = 1;
		m_pego.PeAnnotation.Table.Columns = 6;
		m_pego.PeAnnotation.Table.Type[0,0] = LegendAnnotationType.SquareSolid;	// table cell is square solid legend
		m_pego.PeAnnotation.Table.Color[0,0] = Color.FromArgb(73,88,108);
		m_pego.PeAnnotation.Table.Text[0,1] = "";					// table text
		m_pego.PeAnnotation.Table.ColumnWidth[0] = 0;
		m_pego.PeAnnotation.Table.ColumnWidth[1] = 25;
                // The table is shown only after its cells, widths and colours are filled in.
                m_pego.PeAnnotation.Table.Show=true;                         // Table visible should be set last, after all data is in table                                      
		m_pego.PeAnnotation.Table.Location = GraphTALocation.InsideAxis;
		m_pego.PeAnnotation.Table.AxisLocation = GraphTAAxisLocation.TopRight;
		m_pego.PeAnnotation.Table.BackColor = Color.FromArgb(73,88,108);
		m_pego.PeAnnotation.Table.Border = TABorder.SingleLine;


		m_pego.PeFunction.ReinitializeResetImage();
		this.m_pego.Refresh();
	}

	public Timecourse_017(Gigasoft.ProEssentials.Pego pego, System.Windows.Forms.Form frm, string strTitle, string strSubTitle) : base (pego,  frm,  strTitle,  strSubTitle)
	{
	}

	public void InitExample1()
	{
		YAxisLabel = "Sum of Beacon Quality Percentages";
		XAxisLabel = "Real-Time (Hour:Min:Sec)";
		NSubsets = ChannelHeatmap.NCHANNELS;
		NDataPoints = 200;
		// This overrides CreateChart, so the base setup runs and then the image is rebuilt and
		// redrawn.
		CreateChart();
	}

	public bool UpdateChart(GridCtrl.GlacialList gl, ArrayList aoBssidInfos)
	{
		int nSubsets = this.NSubsets;		// 15, eh? We **ALWAYS** want the number of channels to be "15", the ISM band channels!

		// use a strin grepresentation of time as X value
		string strTime = DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
		ArrayList aBssidListToShow = new ArrayList();
		aBssidListToShow.Clear();
		ArrayList aBssidInfoListToShow = new ArrayList();
		aBssidInfoListToShow.Clear();
		VellaTra.BrineTec.BssidInfo.Helper.CheckedBssidInfosToSsidList(aoBssidInfos, ref aBssidListToShow, ref aBssidInfoListToShow, gl);		// update aBssidList



		float[] PERSO_ChanData = new float[nSubsets];
                
		// Reset the data
		
		for (int tmp_chanAvg_index = 0; tmp_chanAvg_index < nSubsets; tmp_chanAvg_index++)
			PERSO_ChanData[tmp_chanAvg_index] = 0;
		
		
		// calculate sum of RSSI by channel (mustn't overcome BasicTimecourse017.m_fMaxValChannelTimecourse)
		for (int new_stuff_index = 0; new_stuff_index < aBssidInfoListToShow.Count; new_stuff_index++)
		{
			// "-1" is used because channel are listed from 1 to 15 but indexes from PERSO_ChanData are from 0 to 14 !
			// we have to watch if channel is not superior to nSubsets, eg. 12 on some APs 
			// and if it is not = -1, eg. if it's a bonded channel
			int i = Convert.ToInt32(((VellaTra.BrineTec.BssidInfo.BssidInfo) aBssidInfoListToShow[new_stuff_index]).Channel);
			// Channels outside 1..NCHANNELS, such as -1 for bonded channels, are skipped; in
			// range, channel 1 maps to slot 0.
			if ( i >= 1 && i <= ChannelHeatmap.NCHANNELS )
				PERSO_ChanData[i-1] += Convert.ToInt32(((VellaTra.BrineTec.BssidInfo.BssidInfo) aBssidInfoListToShow[new_stuff_index]).Rssi);
		}

		// Initialize default minimum value for scale
		for (int index = 0; index < nSubsets; index++)
		{
			if (PERSO_ChanData[index] > BasicTimecourse017.m_fMaxValChannelTimecourse)
				BasicTimecourse017.m_fMaxValChannelTimecourse = PERSO_ChanData[index];
		}
		if (BasicTimecourse017.m_fMaxValChannelTimecourse < 5)
			BasicTimecourse017.m_fMaxValChannelTimecourse = 180;					//15 channels * 12 dB ea


		// time increments first
		Gigasoft.ProEssentials.Api.PEvset(m_pego.PeSpecial.HObject, 3277, strTime, 1);

		// and then point values 
		Gigasoft.ProEssentials.Api.PEvset(this.m_pego.PeSpecial.HObject, 3276, PERSO_ChanData,1);


		this.m_pego.PeGrid.Configure.ManualMaxY = BasicTimecourse017.m_fMaxValChannelTimecourse * 1.1f;
		
		m_pego.PeFunction.ReinitializeResetImage();
		m_pego.Refresh();
		return true;
	}


	public override void CreateChart()
	{
		base.CreateChart();

		// Invalidate the control so the users sees the changes immediately
		// This is important to call.
		m_pego.PeFunction.ReinitializeResetImage();
		m_pego.Refresh();
	}

}	// EOC
} // EOF
