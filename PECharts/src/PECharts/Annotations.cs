/*
 * Places and clears ProEssentials chart annotations on a scatter chart (Pesgo) or a graph chart
 * (Pego): threshold lines with end markers, labelled hotspot and transmitter markers, white-space
 * span markers, zoom-box outlines and bar labels. Each instance wraps the one chart given to its
 * constructor, and most methods write into fixed annotation index ranges of that chart and then
 * ask it to redraw. On the Pesgo side, line slots 0 and 3 and graph slots 1–5, 100–299, 300 upward
 * and 500–598 are used; on the Pego side, line slot 13 and graph slots 14–15 and 700–798.
 * Threshold values and display flags come from PEChartGlobals, span data from WhitespaceMgr and
 * dBm text from Helper.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PECharts
{
    /// <summary>
    /// Holds one chart reference. Methods that touch the other chart field need an instance built
    /// with that chart type, since the other field is null.
    /// </summary>
    public class Annotations
    {
        private Pesgo m_pesgo;

        private Pego  m_pego;

        /// <summary>
        /// Next free offset into the hotspot slots starting at 500. Being static, it is shared by
        /// every Annotations instance, so markers drawn through different instances advance and
        /// reset the same count.
        /// </summary>
        static int m_iCount_MarkersCurrentlyInUse;

        /// <summary>
        /// Hotspot loops and checks stop one short of this value, so 99 slots (500 to 598) are in
        /// use.
        /// </summary>
        int m_iMaxHotspotMarkers = 100;

        /// <summary>
        /// Bar labels follow the same one-short rule, using slots 700 to 798.
        /// </summary>
        int m_iMaxBarAnnotations = 100;

        /// <summary>
        /// Scatter-chart instance: the alert-threshold and bar methods dereference m_pego, which is
        /// null here.
        /// </summary>
        public Annotations(Pesgo pesgo)
        {
            m_pesgo = pesgo;
            m_pego =  null;
        }

        /// <summary>
        /// Graph-chart instance: the threshold, hotspot, transmitter and white-space methods
        /// dereference m_pesgo, which is null here.
        /// </summary>
        public Annotations(Pego pego)
        {
            m_pesgo = null;
            m_pego  = pego;
        }


        /// <summary>
        /// Draws the baseline line in line slot 0, with hollow circles in graph slots 1 and 2 near
        /// each end of the manual X range. DrawHistoryTracker writes the same slots, so whichever
        /// of the two runs last is what the chart shows.
        /// </summary>
        public  void  DrawSubtractedBaseline()
        {
            // Draw a Horizontal Line on the Y1-Axis at the SubtractedBaseline Setting
            m_pesgo.PeAnnotation.Show = true;
            // The text size is one chart-wide setting, so the last method to set it decides it for
            // every line label: 110 here, 20 in the transmitter and bar methods.
            m_pesgo.PeFont.LineAnnotationTextSize = 110;
           
            m_pesgo.PeAnnotation.Line.YAxis[0] = PEChartGlobals.BaselineThreshold;
            m_pesgo.PeAnnotation.Line.YAxisType[0] = LineAnnotationType.ThinSolid;
            m_pesgo.PeAnnotation.Line.YAxisColor[0] = Color.FromArgb(198, 0, 0);
           
            m_pesgo.PeAnnotation.Line.YAxisText[0] = "               Subtracted Baseline";
            m_pesgo.PeAnnotation.Line.YAxisAxis[0] = 0; // draw on first Y-Axis

            // The end markers are graph annotations placed at data coordinates on the threshold Y
            // value.
            m_pesgo.PeAnnotation.Graph.Y[1] = PEChartGlobals.BaselineThreshold; // threshold
            // Inset 1.5% of the manual X span from each edge. For a range of 88,000,000 to
            // 108,000,000 the span is 20,000,000 and the inset 300,000, so the markers sit at
            // 88,300,000 and 107,700,000; ManualMinX and ManualMaxX must already hold the intended
            // range.
            m_pesgo.PeAnnotation.Graph.X[1] = m_pesgo.PeGrid.Configure.ManualMinX + 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[1] = (int)GraphAnnotationType.CircHollowLo;
            m_pesgo.PeAnnotation.Graph.Color[1] = Color.FromArgb(198, 0, 0);
            m_pesgo.PeAnnotation.Graph.Text[1] = "";

            m_pesgo.PeAnnotation.Graph.Y[2] = PEChartGlobals.BaselineThreshold; // threshold
            m_pesgo.PeAnnotation.Graph.X[2] = m_pesgo.PeGrid.Configure.ManualMaxX - 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[2] = (int)GraphAnnotationType.CircHollowLo;
            m_pesgo.PeAnnotation.Graph.Color[2] = Color.FromArgb(198, 0, 0);

            m_pesgo.Refresh();
        }


        public  void  DrawHistoryTracker()
        {
            // Draw a Horizontal Line on the Y1-Axis at the HistoryTracker Setting
            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;
            m_pesgo.PeAnnotation.Line.YAxis[0] = PEChartGlobals.HistoryTracker; // HistoryTracker;
            m_pesgo.PeAnnotation.Line.YAxisType[0] = LineAnnotationType.MediumSolid;
            m_pesgo.PeAnnotation.Line.YAxisColor[0] = Color.FromArgb(0, 0, 198);
            m_pesgo.PeAnnotation.Line.YAxisText[0] = "               Spectrum Trace View";
            m_pesgo.PeAnnotation.Line.YAxisAxis[0] = 0; // draw on first Y-Axis

            m_pesgo.PeAnnotation.Graph.Y[1] = PEChartGlobals.HistoryTracker; // history tracker
            // The inset here is 0.5%: with the 20,000,000 span above it is 100,000, giving
            // 88,100,000 and 107,900,000.
            m_pesgo.PeAnnotation.Graph.X[1] = m_pesgo.PeGrid.Configure.ManualMinX + 0.005 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[1] = (int)GraphAnnotationType.TriangData;
            m_pesgo.PeAnnotation.Graph.Color[1] = Color.FromArgb(0, 0, 198);
            m_pesgo.PeAnnotation.Graph.Text[1] = "";

            m_pesgo.PeAnnotation.Graph.Y[2] = PEChartGlobals.HistoryTracker; // history tracker
            m_pesgo.PeAnnotation.Graph.X[2] = m_pesgo.PeGrid.Configure.ManualMaxX - 0.005 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[2] = (int)GraphAnnotationType.TriangData;
            m_pesgo.PeAnnotation.Graph.Color[2] = Color.FromArgb(0, 0, 198);

            // Redraws through the library's partial reinitialize call instead of Refresh; no other
            // method in this class uses the partial form.
            m_pesgo.PeFunction.PartialReinitializeResetImage();
        }


        public void DrawWhitespaceThreshold()
        {
            // Draw a Horizontal Line on the Y1-Axis at the WhiteSpaceThreshold Setting
            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;
            m_pesgo.PeAnnotation.Line.YAxis[3] = PEChartGlobals.WhiteSpaceThreshold;
            m_pesgo.PeAnnotation.Line.YAxisType[3] = LineAnnotationType.ThinSolid;
            m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.FromArgb(255, 255, 255);
            m_pesgo.PeAnnotation.Line.YAxisText[3] = "               White Space Threshold";
            m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0; // draw on first Y-Axis

            m_pesgo.PeAnnotation.Graph.Y[4] = PEChartGlobals.WhiteSpaceThreshold; // threshold
            m_pesgo.PeAnnotation.Graph.X[4] = m_pesgo.PeGrid.Configure.ManualMinX + 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            // NoType leaves both end slots without a visible symbol; only the white line and its
            // label show.
            m_pesgo.PeAnnotation.Graph.Type[4] = (int)GraphAnnotationType.NoType;
            m_pesgo.PeAnnotation.Graph.Color[4] = Color.FromArgb(255, 255, 255);
            m_pesgo.PeAnnotation.Graph.Text[4] = "";

            m_pesgo.PeAnnotation.Graph.Y[5] = PEChartGlobals.WhiteSpaceThreshold; // threshold
            m_pesgo.PeAnnotation.Graph.X[5] = m_pesgo.PeGrid.Configure.ManualMaxX - 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[5] = (int)GraphAnnotationType.NoType;
            m_pesgo.PeAnnotation.Graph.Color[5] = Color.FromArgb(255, 255, 255);
            m_pesgo.PeAnnotation.Graph.Text[5] = "";

            m_pesgo.Refresh();
        }


        /// <summary>
        /// Works on the Pego chart only. Line slot 13 and graph slots 14 and 15 are the same
        /// indices that HideAlertThresholdForMonitoredFrequencies clears.
        /// </summary>
        public  void  DrawAlertThresholdForMonitoredFrequencies()
        {
            // Draw a Horizontal Line on the Y1-Axis at the AlertThresholdForMonitoredFrequencies Setting
            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 110;
            m_pego.PeAnnotation.Line.YAxis[13] = PEChartGlobals.AlertThresholdForMonitoredFrequencies;
            m_pego.PeAnnotation.Line.YAxisType[13] = LineAnnotationType.ThinSolid;
            m_pego.PeAnnotation.Line.YAxisColor[13] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Line.YAxisText[13] = "               Alert Threshold";
            m_pego.PeAnnotation.Line.YAxisAxis[13] = 0; // draw on first Y-Axis

            m_pego.PeAnnotation.Graph.Y[14] = PEChartGlobals.AlertThresholdForMonitoredFrequencies; // alert threshold
            // The X positions are fixed at 1 and 10 rather than derived from an axis range as on
            // the scatter chart.
            m_pego.PeAnnotation.Graph.X[14] = 1;
            m_pego.PeAnnotation.Graph.Type[14] = (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[14] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[14] = "";

            m_pego.PeAnnotation.Graph.Y[15] = PEChartGlobals.AlertThresholdForMonitoredFrequencies; // alert threshold
            m_pego.PeAnnotation.Graph.X[15] = 10;
            m_pego.PeAnnotation.Graph.Type[15] = (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[15] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[15] = "";

            m_pego.Refresh();
        }

        /// <summary>
        /// Clears the line by overwriting slot 13 with NoLine and empty text and zeroing slots 14
        /// and 15. Show stays true, so other annotations on the chart keep displaying.
        /// </summary>
        public void HideAlertThresholdForMonitoredFrequencies()
        {
            // Remove the Alert Threshold Line from the Y1-Axis
            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 110;
            m_pego.PeAnnotation.Line.YAxis[13] = 0;
            m_pego.PeAnnotation.Line.YAxisType[13] = LineAnnotationType.NoLine;
            m_pego.PeAnnotation.Line.YAxisColor[13] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Line.YAxisText[13] = "";
            m_pego.PeAnnotation.Line.YAxisAxis[13] = 0; // draw on first Y-Axis

            m_pego.PeAnnotation.Graph.Y[14] = 0; // alert threshold
            m_pego.PeAnnotation.Graph.X[14] = 0;
            m_pego.PeAnnotation.Graph.Type[14] = (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[14] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[14] = "";

            m_pego.PeAnnotation.Graph.Y[15] = 0; // alert threshold
            m_pego.PeAnnotation.Graph.X[15] = 0;
            m_pego.PeAnnotation.Graph.Type[15] = (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[15] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[15] = "";

            m_pego.Refresh();
        }

        /// <summary>
        /// Clears slots 500 to 598, the range DrawHotspotMarker cycles through. It then restarts
        /// the shared counter, so the next marker goes to slot 500.
        /// </summary>
        public  void  RemoveAllHotspotMarkers()
        {
            int iStartAnnotation = 500;

            // Remove all Annotations
            for (int i = iStartAnnotation; i < iStartAnnotation + m_iMaxHotspotMarkers - 1; i++)
            {
                m_pesgo.PeAnnotation.Graph.Y[i] = 0;
                m_pesgo.PeAnnotation.Graph.X[i] = 0;
                m_pesgo.PeAnnotation.Graph.Type[i] = (int)GraphAnnotationType.NoType;
                m_pesgo.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
                m_pesgo.PeAnnotation.Graph.Text[i] = "";
            }


            m_iCount_MarkersCurrentlyInUse = 0;
            m_pesgo.Refresh();
        }


        /// <summary>
        /// Adds a labelled triangle at (dXPos, dYPos) in the next hotspot slot, reading and
        /// advancing the static counter. Once 99 markers are placed, older ones are overwritten in
        /// ring order. dXPos is formatted as hertz and dYPos is passed to Helper as a raw strength.
        /// </summary>
        public  void  DrawHotspotMarker(double dXPos, double dYPos)
        {
            int iStartAnnotation = 500;
            int iCurrentAnnotation;

            // The slot is 500 plus the count; for example, the fourth marker since a reset (count
            // 3) goes to slot 503.
            iCurrentAnnotation = iStartAnnotation + m_iCount_MarkersCurrentlyInUse;

            // Sends any offset outside the hotspot range back to slot 500.
            if (iCurrentAnnotation >= iStartAnnotation + m_iMaxHotspotMarkers - 1)
            {
                iCurrentAnnotation = iStartAnnotation;
            }

            // Turn ON Annotations
            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;

            // Truncates toward zero to whole hertz before formatting, so fractional hertz never
            // appear in the label.
            long lFreq = (long)dXPos;
                     
            string strDbmPower = Helper.SignalStrength_RawToDbm((float)dYPos);
            // Dividing by a double keeps the MHz fraction: 98,500,000 gives 98.5, and the '#'
            // digits drop trailing zeros, producing "98.5 MHz". A value under 1 MHz prints without
            // a leading zero, for example 500,000 as ".5 MHz".
            string strFreq = string.Format("{0:#.##########} MHz", lFreq / 1000000.0);
            // Produces text such as "[98.5 MHz, <dBm text> dBm]", with the dBm text exactly as
            // Helper returns it.
            string strCombined = "[" + strFreq + ", " + strDbmPower + " dBm]";
            m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = dYPos;
            m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = dXPos;
            m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.TriangData;
            m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(225, 162, 30);
            m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = strCombined;

            m_iCount_MarkersCurrentlyInUse ++;

            // The counter wraps to 0 at 99, as the slot check above does, so the hundredth marker
            // goes back to slot 500.
            if (m_iCount_MarkersCurrentlyInUse >= m_iMaxHotspotMarkers - 1)
            {
                m_iCount_MarkersCurrentlyInUse = 0;
            }


            m_pesgo.Refresh();
        }


        /// <summary>
        /// Keeps one slot per transmitter at 300 plus its index, so redrawing a transmitter moves
        /// its single marker rather than adding another; transmitter 0 uses slot 300. The label is
        /// the frequency alone.
        /// </summary>
        public  void  DrawTransmitterHotspot(int iWhichTransmitter, double dXPos, double dYPos, bool bShow)
        {
            int iCurrentAnnotation = 300 + iWhichTransmitter;

            // Turn ON Annotations
            m_pesgo.PeAnnotation.Show = true;
            // Sets the chart-wide label size to 20, which also applies to the threshold line
            // labels until one of those methods sets 110 again.
            m_pesgo.PeFont.LineAnnotationTextSize = 20;

            long lFreq = (long)dXPos;

            string strDbmPower = Helper.SignalStrength_RawToDbm((float)dYPos);
            string strFreq = string.Format("{0:#.##########} MHz", lFreq / 1000000.0);

            string strCombined = strFreq;
            
            // Both branches write the same position, colour and text; only the type differs, and
            // NoType hides the marker while its slot keeps the new values.
            if (bShow == false)
            {
                m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = dYPos;
                m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = dXPos;
                m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
                m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(225, 162, 30);
                m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = strCombined;
            }
            else
            {
                m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = dYPos;
                m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = dXPos;
                m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.TriangData;
                m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(225, 162, 30);
                m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = strCombined;
            }

            m_pesgo.Refresh();
        }

        /// <summary>
        /// Rebuilds the span markers in slots 100 to 299. Every slot is reset first; then, if bShow
        /// is true, each span gets a right-pointing triangle at its start and a left-pointing one
        /// at its end on the threshold line. At most 100 spans are drawn, two slots each.
        /// </summary>
        public void DrawWhiteSpaceSpans(bool bShow)
        {
            int iStartIndex = 100;
            // The count is read before the null check, and the drawing loop relies on
            // WhiteSpaceSpans holding at least this many entries.
            int iMaxAnnotations = Math.Min(100, WhitespaceMgr.CountWhiteSpaceSpans);
            WhitespaceSpan[] wspans = WhitespaceMgr.WhiteSpaceSpans;

            // With no span array the method returns before touching the chart, so any span markers
            // already shown stay as they were.
            if (wspans == null)
            {
                return;
            }

            // Turn ON Annotations
            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;
            double dMinXValue = m_pesgo.PeGrid.Configure.ManualMinX;
            // Remove previously displayed Annotations
            int iCurrentAnnotation = iStartIndex;
            // One hundred passes of two slots each cover 100 to 299 whatever the current span
            // count, so markers left from an earlier, longer list are removed.
            for (int i = 0; i < 100; i++)
            {
                m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = 0;
                m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = PEChartGlobals.WhiteSpaceThreshold;
                m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
                m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(0, 0, 120);
                m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = "";

                iCurrentAnnotation++;

                m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = 1;
                m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = PEChartGlobals.WhiteSpaceThreshold;
                m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
                m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(0, 0, 0);
                m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = "";

                iCurrentAnnotation++;
            }

            // Display new / changed Annotations
            if (bShow)
            {
                iCurrentAnnotation = iStartIndex;
                // Span i goes to slots 100+2i (start) and 101+2i (end); with three spans, slots
                // 100 to 105 are filled and 106 to 299 stay reset.
                for (int i = 0; i < iMaxAnnotations; i++)
                {
                    m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = wspans[i].StartFrequency;
                    m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = PEChartGlobals.WhiteSpaceThreshold;
                    // When ShowWhiteSpaces is false, the span positions are still written but with
                    // NoType, so nothing is drawn.
                    if (PEChartGlobals.ShowWhiteSpaces)
                    {
                        m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.TriangDataRight;
                    }
                    else
                    {
                        m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
                    }
                    m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(255, 255, 255);
                    m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = "";

                    iCurrentAnnotation++;

                    m_pesgo.PeAnnotation.Graph.X[iCurrentAnnotation] = wspans[i].EndFrequency;
                    m_pesgo.PeAnnotation.Graph.Y[iCurrentAnnotation] = PEChartGlobals.WhiteSpaceThreshold;
                    if (PEChartGlobals.ShowWhiteSpaces)
                    {
                        m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.TriangDataLeft;
                    }
                    else
                    {
                        m_pesgo.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
                    }
                    m_pesgo.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(0, 0, 0);
                    m_pesgo.PeAnnotation.Graph.Text[iCurrentAnnotation] = "";

                    iCurrentAnnotation++;
                }
            }

            m_pesgo.Refresh();
        }



        /// <summary>
        /// Marks the zoom region of pesgSrc on pesgDst. Slots 7 and 8 hold the box's top-left and
        /// bottom-right corners, and slot 9 holds a rounded title tag at the top-left corner. When
        /// bShow is false, type 0 is written into all three while the coordinates and title are
        /// still updated. Neither chart field of this instance is used.
        /// </summary>
        public  void  DrawROI(Pesgo pesgSrc, Pesgo pesgDst, bool bShow, string strTitle)
        {
            // Returns without any change when either chart is missing.
            if (pesgDst == null || pesgSrc == null)
            {
                return;
            }

            // Turn ON Annotations
            pesgDst.PeAnnotation.Show = true;

            // YELLOW WORKS FOR BOTH CHART TYPES - ADDITIONAL COLORS SUPPORTED : RED, BLUE, WHITE, BLACK
            pesgDst.PeAnnotation.Graph.Color[7] = System.Drawing.Color.Yellow;
            pesgDst.PeAnnotation.Graph.Color[8] = System.Drawing.Color.Yellow;
            pesgDst.PeAnnotation.Graph.Color[9] = System.Drawing.Color.Yellow;

            // FOR 'ZOOM' ANNOTATIONS Y VALUE  MUST = CURRENT ZOOM MAX Y VALUE AND X VALUE MUST = ZOOM MIN X VALUE
            pesgDst.PeAnnotation.Graph.Y[7] = pesgSrc.PeGrid.Zoom.MaxY;
            // The top-left corner pairs the zoom's smallest X with its largest Y. For example, a
            // zoom of X 90 to 95 and Y −80 to −20 puts it at (90, −20) and the bottom-right corner
            // at (95, −80).
            pesgDst.PeAnnotation.Graph.X[7] = pesgSrc.PeGrid.Zoom.MinX;
            if (bShow)
            {
                pesgDst.PeAnnotation.Graph.Type[7] = Convert.ToInt32(GraphAnnotationType.TopLeft);
            }
            else
            {
                pesgDst.PeAnnotation.Graph.Type[7] = 0;
            }

            // FOR 'ZOOM' ANNOTATIONS Y VALUE  MUST = CURRENT ZOOM MIN Y VALUE AND X VALUE MUST = ZOOM MAX X VALUE
            pesgDst.PeAnnotation.Graph.Y[8] = pesgSrc.PeGrid.Zoom.MinY;
            pesgDst.PeAnnotation.Graph.X[8] = pesgSrc.PeGrid.Zoom.MaxX;
            if (bShow)
            {
                pesgDst.PeAnnotation.Graph.Type[8] = Convert.ToInt32(GraphAnnotationType.BottomRight);
            }
            else
            {
                pesgDst.PeAnnotation.Graph.Type[8] = 0;
            }

            // EXAMPLE OF SUCCEEDING 2 ANNOTATIONS STACKED AND TEXT ANNOTATION
            pesgDst.PeAnnotation.Graph.Y[9] = pesgSrc.PeGrid.Zoom.MaxY;
            pesgDst.PeAnnotation.Graph.X[9] = pesgSrc.PeGrid.Zoom.MinX;
            if (bShow)
            {
                pesgDst.PeAnnotation.Graph.Type[9] = Convert.ToInt32(GraphAnnotationType.RoundRectMedium);
            }
            else
            {
                pesgDst.PeAnnotation.Graph.Type[9] = 0;
            }
            // The title is written on every call, whether the box is shown or hidden.
            pesgDst.PeAnnotation.Graph.Text[9] = strTitle;

            // RE-INITIALIZE THE GRAPH IMAGE
            pesgDst.PeFunction.ReinitializeResetImage();

            // RENDER THE ZOOMED GRAPH
            pesgDst.Refresh();
        }

        /// <summary>
        /// Clears slots 700 to 798 on the Pego chart, the range DrawBarAnnotation writes into.
        /// </summary>
        public  void  RemoveAllBarAnnotations()
        {
            int iStartAnnotation = 700;

            // Remove all Annotations
            for (int i = iStartAnnotation; i < iStartAnnotation + m_iMaxBarAnnotations - 1; i++)
            {
                m_pego.PeAnnotation.Graph.Y[i] = 0;
                m_pego.PeAnnotation.Graph.X[i] = 0;
                m_pego.PeAnnotation.Graph.Type[i] = (int)GraphAnnotationType.NoType;
                m_pego.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
                m_pego.PeAnnotation.Graph.Text[i] = "";
            }

            m_pego.Refresh();
        }


        /// <summary>
        /// Writes a dBm label for bar iXPos into slot 700 plus iXPos, so each bar has one reusable
        /// label slot. Bar indexes of 99 and above all fall back to slot 700.
        /// </summary>
        public  void  DrawBarAnnotation(int iXPos, int iYPos, bool bShow)
        {
            int iStartAnnotation = 700;

            // For example, bar 4 uses slot 704.
            int iCurrentAnnotation = iStartAnnotation + iXPos;
            if (iCurrentAnnotation >= iStartAnnotation + m_iMaxBarAnnotations - 1)
            {
                iCurrentAnnotation = iStartAnnotation;
            }

            // Turn ON Annotations
            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 20;

            // The int is passed straight to Helper, whereas the hotspot path casts a double to
            // float.
            string strDbmPower = Helper.SignalStrength_RawToDbm(iYPos);

            string strCombined = strDbmPower + " dBm";

            // The slot is reset first and then every field is written again below, so the values
            // it ends with all come from the second set of assignments.
            m_pego.PeAnnotation.Graph.Y[iCurrentAnnotation] = 0;
            m_pego.PeAnnotation.Graph.X[iCurrentAnnotation] = 0;
            m_pego.PeAnnotation.Graph.Type[iCurrentAnnotation] = (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(225, 162, 30);
            m_pego.PeAnnotation.Graph.Text[iCurrentAnnotation] = "";

            // The label sits 10 units above the bar value and one unit right of the bar index; bar
            // 4 at value 50 gives (5, 60).
            m_pego.PeAnnotation.Graph.Y[iCurrentAnnotation] = iYPos + 10.0;

            m_pego.PeAnnotation.Graph.X[iCurrentAnnotation] = iXPos + 1.0;
            // A text annotation takes a shape, as the zoom box's title does; bShow false hides it.
            m_pego.PeAnnotation.Graph.Type[iCurrentAnnotation] = bShow ? (int)GraphAnnotationType.RoundRectMedium : (int)GraphAnnotationType.NoType;
            m_pego.PeAnnotation.Graph.Color[iCurrentAnnotation] = Color.FromArgb(225, 162, 30);
            m_pego.PeAnnotation.Graph.Text[iCurrentAnnotation] = strCombined;
          
            m_pego.Refresh();
        }


        /// <summary>
        /// Writes strText into cell (0, 1) of table annotation 0 in white and redraws just that
        /// table, on whichever chart this instance holds. With neither chart set, nothing happens.
        /// </summary>
        public void UpdateGridCoordinates(string strText)
        {
            if (m_pesgo != null)
            {
                // Working selects table 0, so the Color and Text writes that follow go to it.
                m_pesgo.PeAnnotation.Table.Working = 0;
                m_pesgo.PeAnnotation.Table.Color[0, 1] = System.Drawing.Color.White;               
                m_pesgo.PeAnnotation.Table.Text[0, 1] = strText;
                m_pesgo.PeFunction.DrawTable(0);
            }
            else
            {
                if (m_pego != null)
                {
                    m_pego.PeAnnotation.Table.Working = 0;
                    m_pego.PeAnnotation.Table.Color[0, 1] = System.Drawing.Color.White;
                    m_pego.PeAnnotation.Table.Text[0, 1] = strText;
                    m_pego.PeFunction.DrawTable(0);
                }
            }
        }

    }
}
