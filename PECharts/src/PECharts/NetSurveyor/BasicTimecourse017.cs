/*
 * Base for a points-plus-line time-course chart on a ProEssentials Pego graph, with one subset per
 * channel. The constructor keeps the control, the host form and the title strings. The title and
 * label properties write through to the control while caching the text, so CreateChart can reapply
 * it. CreateChart configures scrolling, y scaling, per-subset colours and markers, zeroes all data
 * and applies the shared PeCommon styling. Set NSubsets and NDataPoints before calling it, since
 * its per-subset settings are sized from them.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System;
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;

namespace PECharts.NetSurveyor
{
	public class BasicTimecourse017
	{
		/// <summary>
		/// Seeded from the clock ticks truncated to Int32, so instances created at different times
		/// get different sequences.
		/// </summary>
		protected Random Rand_Num = new Random((Int32)DateTime.Now.Ticks);

		/// <summary>
		/// Starts as this instance; the setter allows another chart object to be substituted.
		/// </summary>
		protected BasicTimecourse017 m_ThisChart = null;
		protected Pego m_pego = null;
		protected Form m_ThisForm = null;

		protected PeCommon pecommon;

		protected string m_strTitle = "";
		protected string m_strSubTitle = "";

		protected string m_strXAxisLabel = "";
		protected string m_strYAxisLabel = "";

		/// <summary>
		/// Static, so it is shared by every instance; CreateChart resets it to 0.
		/// </summary>
		public static float m_fMaxValChannelTimecourse = 0;

		public BasicTimecourse017(Gigasoft.ProEssentials.Pego pego, Form frm, string strTitle, string strSubTitle)
		{
			m_pego = pego;
			m_ThisForm = frm;
			m_ThisChart = this;

			m_strTitle = strTitle;
			m_strSubTitle = strSubTitle;

			pecommon = new PeCommon(m_pego);
		}

		public BasicTimecourse017 ThisChart
		{
			get{return m_ThisChart;}
			set{m_ThisChart = value;}
		}

		public int NSubsets
		{
			get{return m_pego.PeData.Subsets;}
			set{m_pego.PeData.Subsets = value; }
		}

		public int NDataPoints
		{
			get{return m_pego.PeData.Points;}
			set{m_pego.PeData.Points = value;}
		}

		public string Title
		{
			get{return m_pego.PeString.MainTitle;}
			// Writes both the control and the cached field, so CreateChart restores the same text
			// later.
			set{m_pego.PeString.MainTitle = m_strTitle = value;}
		}

		public string SubTitle
		{
			get{return m_pego.PeString.SubTitle;}
			set{m_pego.PeString.SubTitle = m_strSubTitle = value;}
		}

		public string XAxisLabel
		{
			get{return m_pego.PeString.XAxisLabel;}
			set{m_pego.PeString.XAxisLabel = m_strXAxisLabel = value;}
		}

		public string YAxisLabel
		{
			get{return m_pego.PeString.YAxisLabel;}
			set{m_pego.PeString.YAxisLabel = m_strYAxisLabel = value;}
		}


		/// <summary>
		/// Sets every cell of the Subsets-by-Points Y grid to 0, using the counts already set on
		/// the control.
		/// </summary>
		public void ClearoutDefaultData()
		{
			for(int i=0; i<m_pego.PeData.Subsets; i++)
			{
				for(int j=0; j<m_pego.PeData.Points; j++)
				{
					m_pego.PeData.Y[i,j] = 0.0f;
				}
			}
		}

		public virtual void CreateChart()
		{
			m_fMaxValChannelTimecourse = 0;		//RESET ON RESIZE...

			// Reassigns the counts to themselves through properties that read the control, so the
			// sizes set earlier are kept.
			m_pego.PeData.Subsets = NSubsets;
			m_pego.PeData.Points = NDataPoints;

			// Shows a window of 60 points at a time, starting at the newest end.
			m_pego.PeUserInterface.Scrollbar.PointsToGraph = 60;
			m_pego.PeUserInterface.Scrollbar.PointsToGraphInit = PointsToGraphInit.Last;

			m_pego.PePlot.Method = GraphPlottingMethod.PointsPlusLine;

			// The y axis starts at 0. No manual maximum is set here.
			m_pego.PeGrid.Configure.ManualMinY = 0.0f;
			m_pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;

			m_pego.PeGrid.Configure.ManualMaxDataString = "000.000";
			m_pego.PeGrid.Configure.ManualMaxPointLabel = "00:00:00xx";

			// !!!!!!!!!!!!!!!!!!
			//      GREEN, RED, BLUE, YELLOW, CYAN, LESS BRIGHT GREEN, LESS BRIGHT RED, LESS BRIGHT BLUE, LESS BRIGHT YELLOW, LESS BRIGHT CYAN,
			//      DARK GREEN, DARK RED, DARK BLUE, DARK YELLOW, DARK CYAN	
			//
			m_pego.PeColor.SubsetColors[0] = Color.FromArgb(0,   148,   0);
			m_pego.PeColor.SubsetColors[1] = Color.FromArgb(148,   0,   0);
			m_pego.PeColor.SubsetColors[2] = Color.FromArgb(0,     0, 148);
			m_pego.PeColor.SubsetColors[3] = Color.FromArgb(148, 148,   0);
			m_pego.PeColor.SubsetColors[4] = Color.FromArgb(0,   148, 148);



			m_pego.PeColor.SubsetColors[5] = Color.FromArgb(0,   182,   0);
			m_pego.PeColor.SubsetColors[6] = Color.FromArgb(182,   0,   0);
			m_pego.PeColor.SubsetColors[7] = Color.FromArgb(0,     0, 182);
			m_pego.PeColor.SubsetColors[8] = Color.FromArgb(182, 182,   0);
			m_pego.PeColor.SubsetColors[9] = Color.FromArgb(0,   182, 182);


			// Fifteen colours in three brightness tiers (148, 182 and 198). Subsets beyond index
			// 14 are not assigned a colour here.
			m_pego.PeColor.SubsetColors[10] = Color.FromArgb(0,   198,   0);
			m_pego.PeColor.SubsetColors[11] = Color.FromArgb(198,   0,   0);
			m_pego.PeColor.SubsetColors[12] = Color.FromArgb(0,     0, 198);
			m_pego.PeColor.SubsetColors[13] = Color.FromArgb(198, 198,   0);
			m_pego.PeColor.SubsetColors[14] = Color.FromArgb(0,   198, 148);
	
			// Only subsets 0 to 10 receive a marker type here.
			m_pego.PeLegend.SubsetPointTypes[0] = PointType.DotSolid;
			m_pego.PeLegend.SubsetPointTypes[1] = PointType.UpTriangleSolid;
			m_pego.PeLegend.SubsetPointTypes[2] = PointType.SquareSolid;
			m_pego.PeLegend.SubsetPointTypes[3] = PointType.DownTriangleSolid;
			m_pego.PeLegend.SubsetPointTypes[4] = PointType.Cross;
			m_pego.PeLegend.SubsetPointTypes[5] = PointType.Diamond;
			m_pego.PeLegend.SubsetPointTypes[6] = PointType.Dot;
			m_pego.PeLegend.SubsetPointTypes[7] = PointType.Square;
			m_pego.PeLegend.SubsetPointTypes[8] = PointType.UpTriangle;
			m_pego.PeLegend.SubsetPointTypes[9] = PointType.DownTriangle;
			m_pego.PeLegend.SubsetPointTypes[10] = PointType.DiamondSolid;
	
			m_pego.PePlot.Allow.StackedData = false;
			m_pego.PeUserInterface.Dialog.PointsToGraph = false;

			m_pego.PePlot.Allow.Histogram = false;
			m_pego.PeUserInterface.Allow.FocalRect	= false;


			m_pego.PeGrid.LineControl = GridLineControl.None;

			//	SET PRECISION AND PLACES
			m_pego.PeData.Precision = DataPrecision.OneDecimal;
			m_pego.PePlot.PointSize = PointSize.Large;

			m_pego.PeString.PointLabels[199] = "";		//BIG THING

			// Labels run from "Ch 1" upward, one per subset, each with a thin solid line.
			for(int i=0; i<m_pego.PeData.Subsets; i++)
			{
				m_pego.PeString.SubsetLabels[i] = "Ch " +  (i+1).ToString();
				m_pego.PeLegend.SubsetLineTypes[i] = LineType.ThinSolid;
			}


			// Zeroing comes after the point and subset counts are set, so it covers the full grid.
			ClearoutDefaultData();

			m_pego.PeString.MainTitle = m_strTitle;
			m_pego.PeString.SubTitle = m_strSubTitle;
			m_pego.PeString.YAxisLabel = m_strYAxisLabel;
			m_pego.PeString.XAxisLabel = m_strXAxisLabel;
			// Shared styling, legend, cursor prompt and zoom settings come from PeCommon after the
			// titles are applied. The last call turns zooming off.
			pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
			pecommon.PlotOptions(false);
			pecommon.SetFonts();

			pecommon.SetLegendStyle(LegendStyle.OneLine);

			pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);

			pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
		}
	}
}
