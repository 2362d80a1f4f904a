using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

using System.Management;



namespace PECharts.NetSurveyor
{
/// <summary>
/// Base chart holding a Pesgo plus the title, axis labels and static zoom window shared by all
/// instances.
/// </summary>
public class BasicTimecourse118
{
	protected BasicTimecourse118 m_ThisChart = null;                                   // this chart object
	public BasicTimecourse118 ThisChart
	{
		get
		{
			return m_ThisChart;
		}
		set
		{
			m_ThisChart = value;
		}
	}

	protected string m_strTitle = "";
	public string Title
	{
		get
		{
			return m_pesgo.PeString.MainTitle;
		}
		set
		{
			// The text is kept in the field as well, so CreateChart can reapply it after the chart
			// is reset.
			m_pesgo.PeString.MainTitle = m_strTitle = value;
		}
	}

	protected string m_strSubTitle = "";
	public string SubTitle
	{
		get
		{
			return m_pesgo.PeString.SubTitle;
		}
		set
		{
			m_pesgo.PeString.SubTitle = m_strSubTitle = value;
		}
	}

	protected string m_strXAxisLabel = "";
	public string XAxisLabel
	{
		get
		{
			return m_pesgo.PeString.XAxisLabel;
		}
		set
		{
			m_pesgo.PeString.XAxisLabel = m_strXAxisLabel = value;
		}
	}

	protected string m_strYAxisLabel = "";
	public string YAxisLabel
	{
		get
		{
			return m_pesgo.PeString.YAxisLabel;
		}
		set
		{
			m_pesgo.PeString.YAxisLabel = m_strYAxisLabel = value;
		}
	}

	protected Gigasoft.ProEssentials.Pesgo m_pesgo;
	protected System.Windows.Forms.Form m_ThisForm = null;
	protected int m_nSinCounter = 0;
	protected int m_nRealTimeCounter = 0;
	protected System.Random Rand_Num = new System.Random((int)DateTime.Now.Ticks);
	protected PeCommon pecommon;					// common drawing code

	/// <summary>
	/// These are static, so constructing or creating any chart resets the values seen by every
	/// other chart of this type.
	/// </summary>
	public static double m_dStartTime = 0.0;					// if absolute time matters for export purpose
	public static double m_dZoomStart = 0.0;					// zoom to the one minute
	public static double m_dZoomEnd = 0.0;
	public static double m_dZoomInterval = 0.0;					// zoom interval in days ie 0.00069444444 = 1 minute
	public static double m_dZoomSmallInterval = 0.0;				// small zoom interval in days ie 0.00069444444 = 1 minute for real-time scrolling



	public int NSubsets
	{
		get
		{
			return m_pesgo.PeData.Subsets;
		}
		set
		{
			m_pesgo.PeData.Subsets = value;
		}
	}
	
	public int NDataPoints
	{
		get
		{
			return m_pesgo.PeData.Points;
		}
		set
		{
			m_pesgo.PeData.Points = value;
		}
	}
	
	public BasicTimecourse118(Gigasoft.ProEssentials.Pesgo pesgo, System.Windows.Forms.Form frm, string strTitle, string strSubTitle)
	{
		m_pesgo = pesgo;
		m_ThisForm = frm;
		m_ThisChart = this;
		m_nRealTimeCounter = 1;
		m_nSinCounter = 1;
		m_strTitle = strTitle;
		m_strSubTitle = strSubTitle;
		m_dStartTime = 0.0;
		m_dZoomStart = 0.0;				// zoom to the one minute
		m_dZoomEnd = 0.0;
		m_dZoomInterval = 0.0;				// zoom interval in days ie 0.00069444444 = 1 minute
		m_dZoomSmallInterval = 0.0;

		pecommon = new PeCommon(m_pesgo);
	}
        
	// to be implemented by the derived chart objects
	// base method just initializes the Pego following our initialization sequence
	public virtual void CreateChart(double StartTime)
	{
		// needed in order to Get Data from chart later
		m_dStartTime = StartTime;

		//1.
		m_pesgo.PeData.Subsets = NSubsets;
		// Subsets and points must be set before the data arrays are cleared, since
		// ClearoutDefaultData loops over these counts.
		m_pesgo.PeData.Points = NDataPoints;

		m_pesgo.PeData.DateTimeMode = true;
		m_pesgo.PeData.UsingXDataii = true;


		// ZOOM : on
		m_dZoomInterval = 0.0020833333333333333;
		// The window is 0.0020833 days (three minutes); the small step is one sixth of it, thirty
		// seconds.
		m_dZoomSmallInterval = m_dZoomInterval / 6;
		m_dZoomStart = m_dStartTime;
		m_dZoomEnd  = m_dZoomStart + m_dZoomInterval;

		// manual scale the x-axis
		m_pesgo.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
		m_pesgo.PeGrid.Configure.ManualMinX = m_dStartTime;
		// X range is pinned to the zoom window so the start time sits at the left edge and the
		// axis spans exactly one interval.
		m_pesgo.PeGrid.Configure.ManualMaxX = m_pesgo.PeGrid.Configure.ManualMinX + m_dZoomInterval;

		// manual scale the y-axis
		m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
		m_pesgo.PeGrid.Configure.ManualMinY = 0;
		m_pesgo.PeGrid.Configure.ManualMaxY = 100;

		// ZOOM is ON
		m_pesgo.PeGrid.Zoom.MinX = m_dZoomStart;
		m_pesgo.PeGrid.Zoom.MaxX = m_dZoomEnd;
		m_pesgo.PeGrid.Zoom.MinY = 0;
		m_pesgo.PeGrid.Zoom.MaxY = 100;
		m_pesgo.PeGrid.Zoom.Mode = true;


		//2.
		ClearoutDefaultData();
		// Title and labels are reapplied from the stored fields after the data is cleared.
		m_pesgo.PeString.MainTitle = m_strTitle;
		m_pesgo.PeString.SubTitle = m_strSubTitle;
		m_pesgo.PeString.YAxisLabel = m_strYAxisLabel;
		m_pesgo.PeString.XAxisLabel = m_strXAxisLabel;

		//3.
		pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
		
		//4
		pecommon.PlotOptions(false);

		//5
		pecommon.SetFonts();

		//6
		pecommon.SetLegendStyle(LegendStyle.OneLine);

		//7
		pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);

		//8
		pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

	}

	/// <summary>
	/// Zeroes every X and Y value over the current subset and point counts, so no stale data is
	/// drawn before real data arrives.
	/// </summary>
	public void ClearoutDefaultData()
	{
		for(int i=0; i<m_pesgo.PeData.Subsets; i++)
		{
			for(int j=0; j<m_pesgo.PeData.Points; j++)
			{
				m_pesgo.PeData.X[i,j]=0;
				m_pesgo.PeData.Y[i,j]=0;
			}
		}
	}	


	public virtual void UpdateLabels(Gigasoft.ProEssentials.Pesgo pesg, System.Collections.ArrayList astrSsid, 
			          System.Collections.ArrayList aboolIsCheckedList, System.Collections.ArrayList aboolIsSelectedList)
	{
		// With no labels the existing legend styling is kept unchanged.
		if (astrSsid.Count <= 0)
			return;

		// clear out old style
		pesg.PeString.SubsetLabels.Clear();
		pesg.PeLegend.SubsetLineTypes.Clear();
		pesg.PeColor.SubsetColors.Clear();

		// manage small particularity : showing AP detail for example : only one subtitle needed
		if(astrSsid.Count == 1)
		{
			pesg.PeString.SubTitle = "["+astrSsid[0].ToString()+"]";
			pesg.PeFont.SubTitle.Font = "Courier New";
			pesg.PeFont.SubTitle.Bold = false;
			pesg.PeLegend.SubsetLineTypes[0] = LineType.Dot;
		}
		else
		{
			for (int i = 0; i < astrSsid.Count; i++)
			{
				pesg.PeString.SubsetLabels[i] = astrSsid[i].ToString();
			}
		}

		// take only checked Ssid into account
		for (int i = 0; i < astrSsid.Count; i++)
                {
                     // Both flag lists must have at least as many entries as astrSsid; unchecked
                     // entries are drawn dotted, and a selected one is only thickened when it is
                     // also checked.
                     if ( ((bool) (aboolIsCheckedList[i]) ) == true)
                     {
                        pesg.PeLegend.SubsetLineTypes[i] = LineType.ThinSolid;
                        // put this one into a thicker line in order to 
                        // help to identify this chart when in the middle of the stack
                        if ( ((bool) (aboolIsSelectedList[i]) ) == true)
                        {
                        	pesg.PeLegend.SubsetLineTypes[i] = LineType.ExtraThickSolid;
                        }
                     }
                     else	// don't take into account unchecked SSID
                     {
                        pesg.PeLegend.SubsetLineTypes[i] = LineType.Dot;
                     }
                     pesg.PeLegend.Style = LegendStyle.OneLine;
                }
	}
}  // EOC
} // EOF
