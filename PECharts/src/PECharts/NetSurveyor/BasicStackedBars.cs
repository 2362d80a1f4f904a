using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PECharts;
using System.Collections;


namespace PECharts.NetSurveyor
{

	public class BasicStackedBars
	{
		public const int MAX_BSSIDS = 100;
		protected BasicStackedBars m_ThisChart;	// caller will want this
		protected Pego m_pego;					// local copy of object ref for conveneince
		protected Form m_ThisForm;				// caller will want this for invoking
		protected PeCommon pecommon;
	
		protected Random Rand_Num = new Random((int)DateTime.Now.Ticks);
		protected string m_strTitle = "";
		protected string m_strSubTitle = "";
		protected string m_strXAxisLabel = "";
		protected string m_strYAxisLabel = "";


		public BasicStackedBars(Pego pego, Form frm, string strTitle, string strSubTitle)
		{
			m_pego = pego;
			m_ThisForm = frm;
			m_ThisChart = this;		// cache the reference to generic self

			m_strTitle = strTitle;
			m_strSubTitle = strSubTitle;

			pecommon = new PeCommon( m_pego);
		}


		public BasicStackedBars ThisChart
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


		/// <summary>
		/// This switches the plot method to stacked bars and sets two-decimal precision.
		/// </summary>
		private void Pego_010_StackedBar_I()
		{

				m_pego.PePlot.Option.GradientBars = 0;

				m_pego.PePlot.Allow.StackedData = true;
				m_pego.PePlot.Allow.HorzBarStacked = true;
				m_pego.PePlot.Method = GraphPlottingMethod.BarStacked;

				// Required:  Specify the data precision
				m_pego.PeData.Precision = DataPrecision.TwoDecimals;

		} // end of - Pego_010_StackedBar


		// more than boilerplate that was in sample code
		public virtual void CreateChart( GridCtrl.GlacialList gl, System.Collections.ArrayList aoBssidInfos)
		{
				// These lines read the chart's own current counts and write them back, so the
				// caller must set NSubsets and NDataPoints before calling.
				m_pego.PeData.Subsets = NSubsets;
				m_pego.PeData.Points = NDataPoints;


				m_pego.PeUserInterface.Allow.FocalRect = false;


				// since we are using bars - no sense in "joining" dots or drawing a Polygon.
				// So we specify Bar as our PlotMethod
				m_pego.PePlot.Method = GraphPlottingMethod.Bar;

				m_pego.PeGrid.LineControl = GridLineControl.None;

				m_pego.PePlot.Allow.Ribbon = true;

				// this will make it zoomable
				m_pego.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;	// lets us zoom
				// Zooming is allowed in both directions, but SetUserInterfaceAllow below runs
				// later and can change it.
				m_pego.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Ro2Not;		// chart caches BG, draws a rect, we can zoom, rect goes away
	
		
				// set fixed height for y axis rather than having it ride up and down
				m_pego.PeGrid.Configure.ManualMaxY = 100;

				// titles
				m_pego.PeString.MainTitle = m_strTitle;
				m_pego.PeString.SubTitle = m_strSubTitle;
				m_pego.PeString.YAxisLabel = m_strYAxisLabel;
				m_pego.PeString.XAxisLabel = m_strXAxisLabel;

				pecommon.SetQuickStyle( PeCommon.BackgroundStyle.SimpleBars);

				// This passes true here, while the differential chart passes false.
				pecommon.PlotOptions( true);

				// font sizes default is 16 - there is also automatic calc based on control size
				pecommon.SetFonts();

				// Set Legend Style
				pecommon.SetLegendStyle( LegendStyle.OneLine);



				// Important Flags:  if you need multiple overlay cursors set to true
				pecommon.SetCursorPrompting( false, CursorPromptLocation.Right);

				// Generally these settings should be used with most charting senarios
				pecommon.SetUserInterfaceAllow( PeCommon.ZoomMode.AllowNone);

				// This has to come last, because it replaces the plain Bar method set earlier;
				// called earlier, the chart would draw ordinary bars.
				Pego_010_StackedBar_I();	// set some stacky stuff

		}		// end of -- CreateChart
      
		
		
	}			// end of class
}
