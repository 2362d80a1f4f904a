/*
 * Draws a two-trace frequency plot of current and peak-hold signal strength on a Pesgo control. An
 * InitExample method sets labels and colours and sizes the chart to PointsPerScan points.
 * CreateChart builds the base layout, then sets the X range from the full or ROI frequency window
 * in PEChartGlobals, plus the Y range, line styles, bottom titles and a legend table. UpdateChart
 * copies the latest scan from PEChartGlobals and writes it into the control's flat data buffers.
 * It first rebuilds the chart when a new acquisition session was flagged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PECharts
{
    /// <summary>
    /// Summary description for Scientific100.
    /// </summary>
    public class Scientific100 : BasicTraces
    {
        /// <summary>
        /// Set by CreateChart to one four-hundredth of the visible frequency span; starts at 20000.
        /// </summary>
        long m_iTraceOffset = 20000;
        /// <summary>
        /// Integer buffers of MAX_RADIO_BUCKETS entries, zero from construction.
        /// </summary>
        int[] m_aiShadowValues;
        int[] m_aiRoiShadowValues;

        public Scientific100(Pesgo pesgo, Form frm, string strTitle, string strSubTitle)
            : base(pesgo, frm, strTitle, strSubTitle)
        {
            m_aiShadowValues = new int[PEChartGlobals.MAX_RADIO_BUCKETS];
            m_aiShadowValues.Initialize();
            m_aiRoiShadowValues = new int[PEChartGlobals.MAX_RADIO_BUCKETS];
            m_aiRoiShadowValues.Initialize();
        }

        /// <summary>
        /// Subset 0 is the current trace and subset 1 the maxima; UpdateChart writes Y data in that
        /// order, so labels and colours must follow the same order.
        /// </summary>
        public void InitExample1(SpectrumType eSpectrumType)
        {
            ArrayList oListSubsetLabels = new ArrayList();
            oListSubsetLabels.Clear();

            ArrayList oListSubsetColors = new ArrayList();
            oListSubsetColors.Clear();

            YAxisLabel = "Signal Strength";
            XAxisLabel = "Frequency";

            NSubsets = 2;
            NDataPoints = PEChartGlobals.PointsPerScan;
            oListSubsetLabels.Add("Current");
            oListSubsetLabels.Add("Maxima");

            SubsetLabels = oListSubsetLabels;
            oListSubsetColors.Add(Color.FromArgb(23, 255, 12)); // green
            oListSubsetColors.Add(Color.FromArgb(198, 0, 0));     // red
            SubsetColors = oListSubsetColors;

            CreateChart(eSpectrumType);
        }//InitExample1()

        /// <summary>
        /// Same layout as InitExample1, with a different Y label and a slightly different green.
        /// </summary>
        public void InitExample2(SpectrumType eSpectrumType)
        {
            ArrayList oListSubsetLabels = new ArrayList();
            oListSubsetLabels.Clear();

            ArrayList oListSubsetColors = new ArrayList();
            oListSubsetColors.Clear();

            YAxisLabel = "Region-Of-Interest (ROI) Trace View";
            XAxisLabel = "Frequency";

            NSubsets = 2;
            NDataPoints = PEChartGlobals.PointsPerScan;
            oListSubsetLabels.Add("Current");
            oListSubsetLabels.Add("Maxima");

            SubsetLabels = oListSubsetLabels;
            oListSubsetColors.Add(Color.FromArgb(23, 243, 12)); // green
            oListSubsetColors.Add(Color.FromArgb(198, 0, 0));     // red
            SubsetColors = oListSubsetColors;

            CreateChart(eSpectrumType);
        }//InitExample2()

        /// <summary>
        /// Fills both traces with a sine plus noise, between 20 and just under 95, instead of scan
        /// data. m_nSinCounter is read but not advanced here, so each call gives the same curve
        /// with fresh noise. The arrays hold 1000 entries; with PointsPerScan above 1000 the write
        /// throws and the method returns false.
        /// </summary>
        public bool UpdateChart_ForTestingOnly(SpectrumType eSpectrumType)
        {
            float[] arrfTraceSignalStrengthVals = new float[1000];
            float[] arrfTraceSignalStrengthMaxVals = new float[1000];

            try
            {
                if (m_pesgo.IsDisposed)
                    return false;

                // A flagged session rebuilds the chart once; clearing the flag first keeps later
                // calls from rebuilding again.
                if (NewDaqSession)
                {
                    NewDaqSession = false;
                    CreateChart(eSpectrumType);
                }

                int nIter_pt = 0;
                for (nIter_pt = 0; nIter_pt < PEChartGlobals.PointsPerScan; nIter_pt++)
                {
                    arrfTraceSignalStrengthVals[nIter_pt] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + Rand_Num.NextDouble() * 15.0);
                    arrfTraceSignalStrengthMaxVals[nIter_pt] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + Rand_Num.NextDouble() * 15.0);
                }

                float f = 0;
                int iOffset = 0;

                // Y-data - current subset
                iOffset = 0;
                Api.PEvsetEx(m_pesgo.PeSpecial.HObject, Enums.SetArrayEx.YDataPtr, iOffset, PEChartGlobals.PointsPerScan, arrfTraceSignalStrengthVals, ref f);

                // Y-data - maxima subset
                iOffset = PEChartGlobals.PointsPerScan;
                // The Y buffer is laid out one subset after another, so the maxima trace starts at
                // PointsPerScan; with 500 points it fills entries 500 to 999.
                Api.PEvsetEx(m_pesgo.PeSpecial.HObject, Enums.SetArrayEx.YDataPtr, iOffset, PEChartGlobals.PointsPerScan, arrfTraceSignalStrengthMaxVals, ref f);

                m_pesgo.PeFunction.ReinitializeResetImage();
                m_pesgo.Refresh();
            }
            catch (Exception /*oEx*/)
            {
                return false;
            }

            return true;
        }//UpdateChart_ForTestingOnly()

        /// <summary>
        /// Returns false when the control is disposed, when the spectrum type is not FullSpectrum,
        /// or when any step throws. Returns true only after a full write and redraw.
        /// </summary>
        public bool UpdateChart(SpectrumType eSpectrumType)
        {
            try
            {
                if (m_pesgo.IsDisposed)
                    return false;

                if (NewDaqSession)
                {
                    NewDaqSession = false;
                    CreateChart(eSpectrumType);
                }//if

                // Sized to MAX_RADIO_BUCKETS, but only the first PointsPerScan entries are filled
                // and sent.
                float[] arrfTraceFrequencyVals = new float[PEChartGlobals.MAX_RADIO_BUCKETS];
                float[] arrfTraceSignalStrengthVals = new float[PEChartGlobals.MAX_RADIO_BUCKETS];
                float[] arrfTraceSignalStrengthMaxVals = new float[PEChartGlobals.MAX_RADIO_BUCKETS];

                switch (eSpectrumType)
                {
                    case SpectrumType.FullSpectrum:
                        for (int iIter_pt = 0; iIter_pt < PEChartGlobals.PointsPerScan; iIter_pt++)
                        {
                            arrfTraceSignalStrengthVals[iIter_pt] = PEChartGlobals.RawSignalStrengths[iIter_pt];

                            // The maxima subset always receives PointsPerScan values; visibility
                            // only decides whether they are the peak-hold levels.
                            if (PEChartGlobals.FULL_IsMaximaTraceVisible)
                                arrfTraceSignalStrengthMaxVals[iIter_pt] = PEChartGlobals.PeakHoldSignalStrengths[iIter_pt];
                            else
                                arrfTraceSignalStrengthMaxVals[iIter_pt] = 0.0f;//hide on chart

                            arrfTraceFrequencyVals[iIter_pt] = PEChartGlobals.PerceivedScannedFrequencies[iIter_pt];
                        }//for

                        break;
                    default:
                        return false;
                }//switch

                int nIter = 0;
                float f = 0;
                int iOffset = 0;

                // Both subsets share the same frequencies, so the same X array is written at each
                // subset's offset: 0 for subset 0, PointsPerScan for subset 1.
                for (int iSubset = 0; iSubset < m_pesgo.PeData.Subsets; iSubset++)
                {
                    // X-data without array - getting subset info
                    nIter = PEChartGlobals.PointsPerScan * iSubset;

                    // X-data with array
                    Api.PEvsetEx(m_pesgo.PeSpecial.HObject, Enums.SetArrayEx.XDataPtr, nIter, PEChartGlobals.PointsPerScan, arrfTraceFrequencyVals, ref f);
                }//for

                // Y-data - current subset
                iOffset = 0;
                Api.PEvsetEx(m_pesgo.PeSpecial.HObject, Enums.SetArrayEx.YDataPtr, iOffset, PEChartGlobals.PointsPerScan, arrfTraceSignalStrengthVals, ref f);

                // Y-data - maxima subset
                iOffset = PEChartGlobals.PointsPerScan;
                Api.PEvsetEx(m_pesgo.PeSpecial.HObject, Enums.SetArrayEx.YDataPtr, iOffset, PEChartGlobals.PointsPerScan, arrfTraceSignalStrengthMaxVals, ref f);

                m_pesgo.PeFunction.ReinitializeResetImage(); //recalc for new data
                m_pesgo.Refresh(); //redraw
            }
            catch (Exception /*oEx*/)
            {
                return false;
            }

            return true;
        }//UpdateChart()

        /// <summary>
        /// ThisChart and the point count are set before the base build; everything after it
        /// overrides or adds to the base settings.
        /// </summary>
        public override void CreateChart(SpectrumType eSpectrumType)
        {
            ThisChart = this;
            NDataPoints = PEChartGlobals.PointsPerScan;
            base.CreateChart(eSpectrumType);

            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.WhiteSpectrum:
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
                    // The span is truncated to long before integer division. Example: start
                    // 2,400,000,000 and end 2,500,000,000 give 100,000,000 / 400 = 250,000.
                    m_iTraceOffset = (long)(PEChartGlobals.PerceivedEndFrequency - PEChartGlobals.PerceivedStartFrequency) / 400;
                    break;
                case SpectrumType.RoiSpectrum:
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, PEChartGlobals.PerceivedRoiStartFrequency, PEChartGlobals.PerceivedRoiEndFrequency);
                    m_iTraceOffset = (long)(PEChartGlobals.PerceivedRoiEndFrequency - PEChartGlobals.PerceivedRoiStartFrequency) / 400;
                    break;
                default:
                    break;
            }
            // A positive m_dMaxYCoordinate fixes both ends of the Y axis. Otherwise Min mode fixes
            // only the lower end at MIN_BASELINE_THRESHOLD, with 255 passed as the upper value.
            if (m_dMaxYCoordinate > 0)
            {
                pecommon.SetYScalingMode(ManualScaleControl.MinMax, PEChartGlobals.MIN_BASELINE_THRESHOLD, m_dMaxYCoordinate);
            }//if
            else
            {
                pecommon.SetYScalingMode(ManualScaleControl.Min, PEChartGlobals.MIN_BASELINE_THRESHOLD, 255.0);
            }//else

            // Every trace is drawn as a spline with the thinnest solid line type.
            m_pesgo.PePlot.Methods[0] = SGraphPlottingMethods.Spline;
            m_pesgo.PePlot.Methods[1] = SGraphPlottingMethods.Spline;
            m_pesgo.PePlot.Methods[2] = SGraphPlottingMethods.Spline;

            m_pesgo.PeLegend.SubsetLineTypes[0] = LineType.ExtraThinSolid;
            m_pesgo.PeLegend.SubsetLineTypes[1] = LineType.ExtraThinSolid;
            m_pesgo.PeLegend.SubsetLineTypes[2] = LineType.ExtraThinSolid;

            string strStartFrequency = "";
            string strEndFrequency = "";

            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.WhiteSpectrum:
                    // Frequencies are held in Hz and shown in MHz with up to ten decimals and no
                    // trailing zeros. Example: 2,412,000,000 gives "Start: 2412 MHz" and
                    // 2,412,500,000 gives "2412.5 MHz".
                    strStartFrequency = "Start: " + String.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedStartFrequency / 1000000.0);
                    strEndFrequency = "Stop: " + String.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedEndFrequency / 1000000.0);
                    break;
                case SpectrumType.RoiSpectrum:
                    strStartFrequency = "Start: " + String.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedRoiStartFrequency / 1000000.0);
                    strEndFrequency = "Stop: " + String.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedRoiEndFrequency / 1000000.0);
                    break;
                default:
                    break;
            }
            // Start and stop text are joined with "||" into the first bottom title; for spectrum
            // types outside the switch both parts are empty.
            m_pesgo.PeString.MultiBottomTitles[0] = strStartFrequency + "||" + strEndFrequency;
            m_pesgo.PeString.MultiBottomTitles[1] = " ";

            // The custom grid number flags apply to axis 0, the working axis chosen here.
            m_pesgo.PeGrid.WorkingAxis = 0;
            m_pesgo.PeGrid.Option.CustomGridNumbersY = true; //allows control over grid settings
            m_pesgo.PeGrid.Option.CustomGridNumbersX = true; //allows control over grid settings

            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);

            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.RoiSpectrum:
                case SpectrumType.WhiteSpectrum:
                    // Table 0 is one row of six columns, but only the first two cells are filled.
                    // They hold a solid square in the table's background colour and empty text,
                    // with the first column set to width zero.
                    m_pesgo.PeAnnotation.Table.Working = 0;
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
                    break;
                default:
                    break;
            }

            // The rebuild ends with recalculation and redraw, so callers need not refresh after
            // CreateChart.
            m_pesgo.PeFunction.ReinitializeResetImage();
            m_pesgo.Refresh();
        }//CreateChart()
    }//class Scientific100 : BasicTraces
}//namespace PECharts
