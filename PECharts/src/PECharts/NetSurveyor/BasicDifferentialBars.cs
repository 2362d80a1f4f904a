using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PECharts;
using System.Collections;


namespace PECharts.NetSurveyor
{

	public class BasicDifferentialBars
	{
		public const int MAX_BSSIDS = 100;
		protected BasicDifferentialBars m_ThisChart;	// caller will want this
		protected Pego m_pego;					// local copy of object ref for conveneince
		protected Form m_ThisForm;				// caller will want this for invoking
		protected PeCommon pecommon;
	
		/// <summary>
		/// Seeded from the clock ticks cast to int; two instances created within the same tick get
		/// the same sequence.
		/// </summary>
		protected Random Rand_Num = new Random((int)DateTime.Now.Ticks);
		protected string m_strTitle = "";
		protected string m_strSubTitle = "";
		protected string m_strXAxisLabel = "";
		protected string m_strYAxisLabel = "";

		public static System.Collections.ArrayList m_aoSnapshot_BssidInfos;

		public BasicDifferentialBars(Pego pego, Form frm, string strTitle, string strSubTitle)
		{
			m_pego = pego;
			m_ThisForm = frm;
			m_ThisChart = this;		// cache the reference to generic self

			m_strTitle = strTitle;
			m_strSubTitle = strSubTitle;

			pecommon = new PeCommon( m_pego);

			// This field is static, so constructing any chart replaces the list that all instances
			// share.
			m_aoSnapshot_BssidInfos = new ArrayList();
			m_aoSnapshot_BssidInfos.Clear();
		}


		public BasicDifferentialBars ThisChart
		{
			get { return m_ThisChart; }
			set { m_ThisChart = value; }
		}

		public int NSubsets		// bar saavvies
		{
			get
			{
				return m_pego.PeData.Subsets;
			}
			
			set
			{
				m_pego.PeData.Subsets = value;
			}
		}

		public int NDataPoints
		{
			get
			{
				return m_pego.PeData.Points;
			}
			
			set
			{
				m_pego.PeData.Points = value;
			}
		}


		public string Title
		{
			get { return m_pego.PeString.MainTitle;	}
			set 
			{
				// Setting the title updates both the chart and the cached field, so CreateChart
				// reapplies the same value later.
				m_pego.PeString.MainTitle = m_strTitle = value;
			}
		}


		public string SubTitle		//[2]
		{
			get { return m_pego.PeString.SubTitle; }
			set 
			{
				m_pego.PeString.SubTitle = m_strSubTitle = value;
			}
		}


		public string XAxisLabel	//[3]
		{
			get { return m_pego.PeString.XAxisLabel; }
			set
			{
				m_pego.PeString.XAxisLabel = m_strXAxisLabel = value;
			}
		}


		public string YAxisLabel	//[4]
		{
			get { return m_pego.PeString.YAxisLabel; }
			set
			{
				m_pego.PeString.YAxisLabel = m_strYAxisLabel = value;
			}
		}


		public System.Collections.ArrayList SnapshotBssidInfos	// [5] subsets we want to talk about the bars
		{
			get { return m_aoSnapshot_BssidInfos; }
			set
			{
				m_aoSnapshot_BssidInfos = value;
			}
		}


		private static bool s_bIsFirstTime = true;
		/// <summary>
		/// Subsets are fixed at three: 0 snapshot, 1 current, 2 differential. The three float
		/// arrays must each hold at least Points entries, or indexing throws.
		/// </summary>
		public void CreateChart( float[] afRealtime, float[] afDifferential, float[] afSnapshot, ArrayList astrCheckedSsidList)
		{
			int iDataCount = astrCheckedSsidList.Count;

			// REQUIRED
			m_pego.PeData.Subsets = 3;

			// The first call on any instance in the process sizes the chart to MAX_BSSIDS points,
			// so every array must then hold 100 entries even if fewer SSIDs are checked. Later
			// calls use the checked-list count.
			if ( s_bIsFirstTime)
			{
				s_bIsFirstTime = false;
				m_pego.PeData.Points = MAX_BSSIDS;
			}
			else
				m_pego.PeData.Points = iDataCount;

			// These writes go before the loop, so they happen even when Points is zero and the
			// loop does not run.
			m_pego.PeData.X[0,0] = 1;	// always have to fill [0,0] element
			m_pego.PeData.X[1,0] = 1;
			m_pego.PeData.X[2,0] = 1;
			m_pego.PeData.Y[0,0] = 0;
			m_pego.PeData.Y[1,0] = 0;
			m_pego.PeData.Y[2,0] = 0;
			float f = 0.0F;
			for( int i=0; i < m_pego.PeData.Points; i++)
			{
				// X positions start at 1, so point i sits at x = i+1; for example, the third SSID
				// is drawn at x = 3.
				f = i+1;
				m_pego.PeData.X[0,i] = f;
				m_pego.PeData.X[1,i] = f;
				m_pego.PeData.X[2,i] = f;

				f = afSnapshot[i];
				m_pego.PeData.Y[0,i] = f;

				f = afRealtime[i];
				m_pego.PeData.Y[1,i] = f;

				f = afDifferential[i];
				m_pego.PeData.Y[2,i] = f;
			}

			m_pego.PeUserInterface.Allow.FocalRect = false;


			m_pego.PePlot.Method = GraphPlottingMethod.Bar;

			m_pego.PeGrid.LineControl = GridLineControl.None;

			m_pego.PePlot.Allow.Ribbon = true;

			// this will make it zoomable
			m_pego.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;	// lets us zoom
			m_pego.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Ro2Not;		// chart caches BG, draws a rect, we can zoom, rect goes away
	
			//
			// legend
			m_pego.PeString.SubsetLabels[0] = "Snapshot";
			m_pego.PeString.SubsetLabels[1] = "Current";
			m_pego.PeString.SubsetLabels[2] = "Differential";

			// set fixed height for y axis rather than having it ride up and down
			m_pego.PeGrid.Configure.ManualMaxY = 100;

			// set bssid strings to use for x axis
			for(int i=0; i<m_pego.PeData.Points; i++)
			{
				m_pego.PeString.PointLabels[i] = "";		// init to blank

				// Points beyond the checked list keep a blank label, which happens on the first
				// call when 100 points exceed the list count.
				if ( iDataCount > i)
				{
					m_pego.PeString.PointLabels[i] = astrCheckedSsidList[i].ToString();
				}
			}

			// set colors of each set
			m_pego.PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(150, 200, 200);		// band baloonish
			m_pego.PeColor.SubsetColors[1] = System.Drawing.Color.FromArgb(192, 0, 192);		// purply
			m_pego.PeColor.SubsetColors[2] = System.Drawing.Color.FromArgb(128,128,50);		// mustard

			// titles
			m_pego.PeString.MainTitle = m_strTitle;
			m_pego.PeString.SubTitle = m_strSubTitle;
			m_pego.PeString.YAxisLabel = m_strYAxisLabel;
			m_pego.PeString.XAxisLabel = m_strXAxisLabel;

			pecommon.SetQuickStyle( PeCommon.BackgroundStyle.SimpleBars);

			pecommon.PlotOptions( false);

			// font sizes default is 16 - there is also automatic calc based on control size
			pecommon.SetFonts();

			pecommon.SetLegendStyle( LegendStyle.OneLine);


			// Important Flags:  if you need multiple overlay cursors set to true
			pecommon.SetCursorPrompting( false, CursorPromptLocation.Right);

			// Generally these settings should be used with most charting senarios
			pecommon.SetUserInterfaceAllow( PeCommon.ZoomMode.AllowNone);

		}		// end of -- CreateChart
      
		
		
	}			// end of class
}
