/*
 * Shows a single-subset bar chart on a Pego control in one of two modes: signal strength of the
 * favourite monitored frequencies, or the widths of free whitespace spans. Each InitExample sets
 * labels, colours and ten points. CreateChart then builds the base layout, fixes the Y range at 0
 * to 255 and fills every bar with MIN_BASELINE_THRESHOLD. UpdateChart rewrites bar values,
 * colours, labels and annotations from PEChartGlobals or WhitespaceMgr and redraws. It turns any
 * failure into a ResetSessionException.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using  Gigasoft.ProEssentials.Enums;

namespace PECharts
{
    /// <summary>
    /// Summary description for SimpleBar03.
    /// </summary>
    public class SimpleBar03:BasicBars
    {
        public SimpleBar03(Pego pego, Form frm, string strTitle, string strSubTitle) : base(pego, frm, strTitle, strSubTitle)
        {
        }
        public void InitExample1()
        {
            ArrayList oListSubsetLabels = new ArrayList();
            oListSubsetLabels.Clear();
            
            ArrayList oListSubsetColors = new ArrayList();
            oListSubsetColors.Clear();

            ArrayList oListPointLabels = new ArrayList();
            oListPointLabels.Clear();

            YAxisLabel = "Signal Strength (dBm)";
            XAxisLabel = "Descriptions";

            // With one subset, only the first of the four colours below is applied by the base
            // CreateChart.
            NSubsets = 1;
            NDataPoints = 10;
            
            oListSubsetLabels.Add("Monitored Frequencies");

            SubsetLabels = oListSubsetLabels;
            oListSubsetColors.Add(Color.FromArgb(138, 138, 138));   // gray
            oListSubsetColors.Add(Color.FromArgb(0, 100, 100));    // teal
            oListSubsetColors.Add(Color.FromArgb(198, 198, 0));    // yellow
            oListSubsetColors.Add(Color.FromArgb(0, 198, 0));     // green
            SubsetColors = oListSubsetColors;

            // ResetPointLabels copies these only if there are at least ten, one per point; fewer
            // leaves the chart's labels unchanged.
            for (int i=0; i<PEChartGlobals.MAX_FAVORITE_FREQUENCES; i++)
                oListPointLabels.Add(PEChartGlobals.Favorites[i].FriendlyName);
            PointLabels = oListPointLabels;

            CreateChart();
        }

        public void InitExample2()
        {
            ArrayList oListSubsetLabels = new ArrayList();
            oListSubsetLabels.Clear();
            
            ArrayList oListSubsetColors = new ArrayList();
            oListSubsetColors.Clear();

            ArrayList oListPointLabels = new ArrayList();
            oListPointLabels.Clear();

            YAxisLabel = "Span (Hz)";
            XAxisLabel = "White Space Frequencies (Hz)";

            NSubsets = 1;
            NDataPoints = 10;
            
            oListSubsetLabels.Add("White Spaces");

            SubsetLabels = oListSubsetLabels;
            oListSubsetColors.Add(Color.FromArgb(128, 128, 255));   // light blue
            oListSubsetColors.Add(Color.FromArgb(0, 100, 100));    // teal
            oListSubsetColors.Add(Color.FromArgb(198, 198, 0));    // yellow
            oListSubsetColors.Add(Color.FromArgb(0, 198, 0));     // green
            SubsetColors = oListSubsetColors;

            // Ten labels match the ten points, so the base build applies them.
            oListPointLabels.Add("Freq #1");
            oListPointLabels.Add("Freq #2");
            oListPointLabels.Add("Freq #3");
            oListPointLabels.Add("Freq #4");
            oListPointLabels.Add("Freq #5");
            oListPointLabels.Add("Freq #6");
            oListPointLabels.Add("Freq #7");
            oListPointLabels.Add("Freq #8");
            oListPointLabels.Add("Freq #9");
            oListPointLabels.Add("Freq #10");
            PointLabels = oListPointLabels;

            CreateChart();
        }//InitExample2()

        /// <summary>
        /// The setter clears the previously held list, and the whole chart is rebuilt, which resets
        /// bar values to the baseline until the next UpdateChart.
        /// </summary>
        public void UpdatePointLabels(ArrayList aoListPtLabels)
        {
            PointLabels = aoListPtLabels;
            CreateChart();
            m_pego.PeFunction.ReinitializeResetImage();
            m_pego.Refresh();
        }//UpdatePointLabels()
        /// <summary>
        /// Drawing and hiding the threshold both go through a fresh Annotations wrapper on the same
        /// control.
        /// </summary>
        public void UpdateAlertThresholdForMonitoredFrequenciesAnnotation()
        {
            Annotations oAnnotations = new Annotations(m_pego);
            oAnnotations.DrawAlertThresholdForMonitoredFrequencies();
        }//UpdateAlertThresholdForMonitoredFrequenciesAnnotation()
        public void RemoveAlertThresholdForMonitoredFrequenciesAnnotation()
        {
            Annotations oAnnotations = new Annotations(m_pego);
            oAnnotations.HideAlertThresholdForMonitoredFrequencies();
        }//RemoveAlertThresholdForMonitoredFrequenciesAnnotation()
        /// <summary>
        /// A disposed control returns false; any exception is rethrown as ResetSessionException
        /// naming this method. Spectrum types without a case redraw without changing data.
        /// </summary>
        public bool UpdateChart(SpectrumType eSpectrumType)
        {
            try
            {
                if (m_pego.IsDisposed)
                    return false;

                switch (eSpectrumType)
                {
                    case SpectrumType.FavoriteFrequencies:
                    {
                         Annotations ECharts_Bars_Annotations = new Annotations(m_pego);
  
                          // Point iPoint takes strength iPoint in every subset and gets a bar
                          // annotation. Example: with a threshold of 50, a strength of 40 gives a
                          // red bar and 60 a green one.
                          for (int iSubset = 0; iSubset < m_pego.PeData.Subsets; iSubset++)
                             for (int iPoint = 0; iPoint < m_pego.PeData.Points; iPoint++)
                             {
                                 // Green is the default; the comparison below switches the bar to
                                 // red when strength is at or below the alert threshold.
                                 m_pego.PeColor.PointColors[iSubset, iPoint] = Color.FromArgb(128, 255, 128);
                                 
                                 if (PEChartGlobals.FavoriteFrequencyRawSignalStrengths[iPoint] <= PEChartGlobals.AlertThresholdForMonitoredFrequencies)
                                 {
                                     m_pego.PeColor.PointColors[iSubset, iPoint] = Color.FromArgb(255, 128, 128);
                                 }//if
                                 
                                 m_pego.PeData.Y[iSubset, iPoint] = PEChartGlobals.FavoriteFrequencyRawSignalStrengths[iPoint];
                                 ECharts_Bars_Annotations.DrawBarAnnotation(iPoint, PEChartGlobals.FavoriteFrequencyRawSignalStrengths[iPoint], true);
                             }//for
                    } break;
                    case SpectrumType.WhitespaceSpans:
                    {
                        double dMaxValY = 0;
                        for (int iSubset=0; iSubset<m_pego.PeData.Subsets; iSubset++)
                        {
                            for (int iPoint=0; iPoint<m_pego.PeData.Points; iPoint++)
                            {
                                // Every bar is zeroed and its label reset first, so bars left from
                                // the last call disappear when fewer spans are found. Writing
                                // PointLabels[iPoint] needs the list to hold at least Points
                                // entries; otherwise it throws and surfaces as
                                // ResetSessionException.
                                m_pego.PeData.Y[iSubset, iPoint] = 0;
                                PointLabels[iPoint] = "Freq #" + (iPoint + 1).ToString();
                            }//for
                        }//for
                        WhitespaceMgr.ComputeWhitespaceSpans();

                        ArrayList oWhitespaces = new ArrayList();
                        oWhitespaces.Clear();

                        // When no whitespaces are returned, the bars stay at zero and the reset
                        // labels stay in the list without being pushed to the chart.
                        if (WhitespaceMgr.GetWhitespaces(ref oWhitespaces))
                        {
                            int iWhitespaceIter = 0;
                            // Writes one bar per free span, the first ones up to the chart's
                            // point count.
                            foreach (WhitespaceRecord oWhitespaceRecord in oWhitespaces)
                            {
                                // Spans beyond the chart's point count are dropped.
                                if (iWhitespaceIter >= m_pego.PeData.Points)
                                    break;
                                m_pego.PeData.Y[0, iWhitespaceIter] = oWhitespaceRecord.FrequencySpan;
                                if (m_pego.PeData.Y[0, iWhitespaceIter] > dMaxValY)
                                    dMaxValY = m_pego.PeData.Y[0, iWhitespaceIter];
                                PointLabels[iWhitespaceIter] = oWhitespaceRecord.StartFrequency.ToString() + "Hz";
                                iWhitespaceIter++;
                            }//foreach

                            // Pushes the new start-frequency labels to the chart; in this case
                            // this is the only place they reach the control.
                            ResetPointLabels();
                        
                            // The Y top is 25 percent above the largest span, but never below
                            // MIN_BASELINE_THRESHOLD. Example: a largest span of 8,000,000 gives a
                            // top of 10,000,000.
                            pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0.0, Math.Max(PEChartGlobals.MIN_BASELINE_THRESHOLD, dMaxValY * 1.25));
                        }

                    } break;
                    default:
                     break;
                }//switch

                m_pego.PeFunction.ReinitializeResetImage(); //recalc for new data
                m_pego.Refresh(); //redraw
            }
            catch (Exception /*oEx*/)
            {
                throw new ResetSessionException("SimpleBar03:UpdateChart");
            }//catch

            return true;
        }//UpdateChart()

        /// <summary>
        /// Runs after the base build, so the baseline value replaces the zeros written by
        /// ClearoutDefaultData. Bars stay at MIN_BASELINE_THRESHOLD within a fixed 0 to 255 range
        /// until UpdateChart writes data.
        /// </summary>
        public override void CreateChart()
        {
            base.CreateChart();
            pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0.0, 255.0);

            for (int iSubset=0; iSubset < m_pego.PeData.Subsets; iSubset++)
            {
                for (int iPoint=0; iPoint < m_pego.PeData.Points; iPoint++)
                {
                    m_pego.PeData.Y[iSubset, iPoint] = PEChartGlobals.MIN_BASELINE_THRESHOLD;
                }//for
            }//for

            // The custom grid number flag applies to axis 0, the working axis chosen here.
            m_pego.PeGrid.WorkingAxis = 0;
            m_pego.PeGrid.Option.CustomGridNumbersY = true; //allows control over grid settings

            m_pego.PeFunction.ReinitializeResetImage(); //recalc for new data
            m_pego.Refresh(); //redraw
        }//CreateChart()
    }//class SimpleBar03:BasicBars
}//namespace PECharts
