using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System.Drawing;

namespace PECharts
{
    /// <summary>
    /// Contour-style heatmap. Its X, Y and Z data live in shared static float arrays that are
    /// passed to the control as external arrays.
    /// </summary>
    public class BasicHeatmap : BasicTraces
    {
        public const int MAX_ROWS = 250;
        /// <summary>
        /// Not a constant. The constructor resets it to 2000 each time, and it sets the length of
        /// the static arrays.
        /// </summary>
        public static int MAX_COLS = 2000;

        /// <summary>
        /// Raw low-level property IDs passed to Api.PEvset for the external X, Y and Z arrays.
        /// </summary>
        private const int PEP_EXTERNAL_X = 2135;
        private const int PEP_EXTERNAL_Y = 2900;
        private const int PEP_EXTERNAL_Z = 2140;

        public int CountTargetRows
        {
            get
            {
                return m_pesgo.PeData.Subsets;
            }
        }

        public int CountTargetCols
        {
            get
            {
                return m_pesgo.PeData.Points;
            }
            set
            {
                m_pesgo.PeData.Points = value;
                // The total is recomputed whenever the column count changes. It must stay no
                // larger than MAX_ROWS * MAX_COLS, which is 250 * 2000 = 500000, the length of the
                // static arrays.
                m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;
            }
        }

        /// <summary>
        /// These are static, so each new BasicHeatmap replaces the buffers that all instances
        /// share.
        /// </summary>
        public static float[] s_afMyXData = null;
        public static float[] s_afMyYData = null;
        public static float[] s_afMyZData = null;

        public int m_nTotalPoints;

        /// <summary>
        /// The Z scale is fixed to 0..31 in CreateChart. Values outside that range fall outside the
        /// colour scale.
        /// </summary>
        public const int MAX_VAL_HEATMAP = 31;
        public const int MIN_VAL_HEATMAP = 0;
        public const int SCALE_VAL_HEATMAP = 8;

        public float m_fHeatmapSliderScalingFactor = 1.0f;

        public BasicHeatmap(Gigasoft.ProEssentials.Pesgo pesgo, System.Windows.Forms.Form frm, string strTitle, string strSubTitle)
            : base(pesgo, frm, strTitle, strSubTitle)
        {
            m_fHeatmapSliderScalingFactor = 1.0f;

            MAX_COLS = 2000;
            s_afMyXData = new float[MAX_ROWS * MAX_COLS];
            s_afMyYData = new float[MAX_ROWS * MAX_COLS];
            s_afMyZData = new float[MAX_ROWS * MAX_COLS];

            // Default grid is 100 by 100, giving 10000 points.
            m_pesgo.PeData.Subsets = 100;
            m_pesgo.PeData.Points = 100;
            m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;
        }


        public float HeatmapSliderScalingFactor
        {
            get
            {
                return m_fHeatmapSliderScalingFactor;
            }
            set
            {
                m_fHeatmapSliderScalingFactor = value;
            }
        }

        public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
        {
            // The total must be current before the external arrays are bound, because it is the
            // count passed to PEvset.
            m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;

            // The base overload without data type is called, so this override is not re-entered.
            base.CreateChart(eSpectrumType);


            // Since we are doing a CONTOUR, we need to set external arrays
            // using the Low Level API
            Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_EXTERNAL_X, s_afMyXData, m_nTotalPoints);
            // The same point count is used for X, Y and Z, so the three arrays must be filled in
            // parallel, one index per grid cell.
            Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_EXTERNAL_Y, s_afMyYData, m_nTotalPoints);
            Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_EXTERNAL_Z, s_afMyZData, m_nTotalPoints);

            // The second assignment overwrites the first, so 3 is the value that takes effect.
            m_pesgo.PeGrid.Configure.ManualZAxisLine = 8;
            m_pesgo.PeGrid.Configure.ManualZAxisLine = 3;

            // if we want real-time color to REMAIN that coolors when accessed via History, use Subset Colors
            m_pesgo.PeColor.SubsetColors[10] = Color.FromArgb(255, 25, 26);
            m_pesgo.PeColor.SubsetColors[9] = Color.FromArgb(255, 150, 26);
            m_pesgo.PeColor.SubsetColors[8] = Color.FromArgb(250, 167, 26);
            m_pesgo.PeColor.SubsetColors[7] = Color.FromArgb(225, 255, 26);
            m_pesgo.PeColor.SubsetColors[6] = Color.FromArgb(117, 255, 26);
            m_pesgo.PeColor.SubsetColors[5] = Color.FromArgb(26, 255, 122);
            m_pesgo.PeColor.SubsetColors[4] = Color.FromArgb(26, 247, 141);
            m_pesgo.PeColor.SubsetColors[3] = Color.FromArgb(26, 223, 198);
            m_pesgo.PeColor.SubsetColors[2] = Color.FromArgb(26, 198, 254);
            m_pesgo.PeColor.SubsetColors[1] = Color.FromArgb(35, 169, 254);
            m_pesgo.PeColor.SubsetColors[0] = Color.FromArgb(83, 26, 255);

            // A fixed Z range keeps colours the same from one refresh to the next, instead of
            // rescaling to each batch of data.
            m_pesgo.PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;
            m_pesgo.PeGrid.Configure.ManualMinZ = MIN_VAL_HEATMAP;
            m_pesgo.PeGrid.Configure.ManualMaxZ = MAX_VAL_HEATMAP;

            m_pesgo.PeLegend.ContourStyle = true;
            m_pesgo.PePlot.Option.GraphDataLabels = true;

            m_pesgo.PeConfigure.BorderTypes = TABorder.NoBorder;
            m_pesgo.PePlot.Allow.ContourColors = true;
            m_pesgo.PePlot.Allow.ContourLines = true;
            m_pesgo.PePlot.Method = SGraphPlottingMethod.ContourColors;
            m_pesgo.PeLegend.Location = LegendLocation.Right;

            m_pesgo.PeString.ContourLabels[0] = "";

            m_pesgo.PeGrid.InFront = true;
            m_pesgo.PeGrid.LineControl = GridLineControl.None;

            // All other plot styles are turned off, so the user cannot switch away from the
            // contour view. Despite the trailing comments, each line disables that option.
            m_pesgo.PePlot.Allow.Line = false;			// Allow the user to display as line graph
            m_pesgo.PePlot.Allow.Point = false;			// Allow the user to display as point graph
            m_pesgo.PePlot.Allow.Bar = false;         // Allow the user to display as bar graph
            m_pesgo.PePlot.Allow.Area = false;			// Allow the user to display as area graph
            m_pesgo.PePlot.Allow.Spline = false;                // Allow the user to display as spline graph
            m_pesgo.PePlot.Allow.PointsPlusLine = false;        // Allow the user to display as points+line graph
            m_pesgo.PePlot.Allow.PointsPlusSpline = false;       // Allow the user to display as points+spline graph
            m_pesgo.PePlot.Allow.BestFitCurve = false;          // Allow the user to display a best fit curve
            m_pesgo.PePlot.Allow.BestFitLine = false;            // Allow the user to display a best fit line
            m_pesgo.PePlot.Allow.Stick = false;                 // Allow the user to display as a Stick graph (vertical lines)


            // Invert the Y Axis
            m_pesgo.PeGrid.Option.InvertedYAxis = true;
            // With no padding, the axis ends exactly at the data min and max, so the heatmap fills
            // the grid.
            m_pesgo.PeGrid.Configure.AutoMinMaxPadding = 0;

            // we will NEVER want to scroll the image in -or- the color bar, since it will just replot and NOT move properly.
            m_pesgo.PeUserInterface.Scrollbar.ScrollingVertZoom = false;
            m_pesgo.PeUserInterface.Scrollbar.ScrollingHorzZoom = false;

            // These override the base settings: cursor prompting is off and no zoom is allowed.
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            // Style and fonts are applied again after the heatmap settings above. Keep these calls
            // after those settings.
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.SetFonts();

            m_pesgo.PeGrid.WorkingAxis = 0;

            // this should force the grid to align properly, since the grid labels will be Subset #'s, and frequencies
            m_pesgo.PeGrid.Option.CustomGridNumbersX = true;
        }
    } // class BasicHeatmap
}
