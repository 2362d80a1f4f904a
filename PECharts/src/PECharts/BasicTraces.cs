/*
 * Wraps a ProEssentials Pesgo chart control and its hosting form, keeping title, axis-label,
 * subset-label and subset-color settings that are pushed onto the control when CreateChart runs.
 * The subset, point and title properties read straight from the control; the title and label
 * setters also cache their value so a later CreateChart reapplies it. CreateChart sets the X range
 * from the PEChartGlobals frequencies for the spectrum type, copies the cached labels and colors,
 * zeroes the data and then applies the shared PeCommon styling. The two-argument CreateChart only
 * records the type and forwards to the one-argument form, which subclasses call before adding
 * their own settings.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Drawing;

namespace PECharts
{
    public class BasicTraces
    {
        /// <summary>
        /// Set to this in the constructor; the ThisChart setter can point it at another chart.
        /// </summary>
        protected BasicTraces m_ThisChart;

        /// <summary>
        /// Seeded from the current tick count, so charts built at different moments get different
        /// sequences.
        /// </summary>
        protected Random Rand_Num = new System.Random(((int)(DateTime.Now.Ticks)));
        protected bool m_bIsNewDaqSession;
        protected Gigasoft.ProEssentials.Pesgo m_pesgo;
        protected System.Windows.Forms.Form m_ThisForm;
        protected System.Collections.ArrayList m_oListSubsetColors;
        protected System.Collections.ArrayList m_oListSubsetLabels;

        protected SpectrumType m_eSpectrumType;

        protected double m_dMaxYCoordinate = 255.0;

        protected PeCommon pecommon;

        protected int m_nSinCounter;
        protected int m_nRealTimeCounter;

        protected string m_strTitle = "";
        protected string m_strSubTitle = "";
        protected string m_strXAxisLabel = "";
        protected string m_strYAxisLabel = "";

        public BasicTraces(Gigasoft.ProEssentials.Pesgo pesgo, System.Windows.Forms.Form frm, string strTitle, string strSubTitle)
        {
            m_pesgo = pesgo;
            m_ThisForm = frm;
            m_ThisChart = this;

            // Intial Y Axis Max value; based on Y Axis = 255
            m_dMaxYCoordinate = 255.0;

            m_bIsNewDaqSession = false;
            m_nRealTimeCounter = 1;

            // Starts true, so by default CreateChart calls DrawROI unless a caller turns
            // RemoveRoiAnnotation off first.
            m_bRemoveRoiAnnotation = true;

            m_strTitle = strTitle;
            m_strSubTitle = strSubTitle;

            m_oListSubsetColors = new ArrayList();
            m_oListSubsetColors.Clear();

            m_oListSubsetLabels = new ArrayList();
            m_oListSubsetLabels.Clear();

            // Built after m_pesgo is assigned, since PeCommon is given that control and
            // CreateChart uses it for all styling calls.
            pecommon = new PeCommon(m_pesgo);
        }

        /// <summary>
        /// Static, so this and the zoom values below are one copy shared by every chart instance.
        /// </summary>
        public static double m_dStartTime;

        public static double m_dZoomStart;
        public static double m_dZoomEnd;

        public static double m_dZoomInterval;
        public static double m_dZoomSmallInterval;


        public bool m_bRemoveRoiAnnotation;
        public bool RemoveRoiAnnotation
        {
            get
            {
                return m_bRemoveRoiAnnotation;
            }
            set
            {
                m_bRemoveRoiAnnotation = value;
            }
        }

        public BasicTraces ThisChart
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
        public SpectrumType TypeOfSpectrum
        {
            get
            {
                return m_eSpectrumType;
            }
            set
            {
                m_eSpectrumType = value;
            }
        }

        public ArrayList SubsetColors
        {
            get
            {
                return m_oListSubsetColors;
            }
            set
            {
                // A different list clears the old one in place before replacing it, so anyone
                // still holding the old reference sees it emptied; assigning the same list leaves
                // it untouched.
                if (m_oListSubsetColors != value) m_oListSubsetColors.Clear();
                m_oListSubsetColors = value;
            }
        }
        public ArrayList SubsetLabels
        {
            get
            {
                return m_oListSubsetLabels;
            }
            set
            {
                if (m_oListSubsetLabels != value) m_oListSubsetLabels.Clear();
                m_oListSubsetLabels = value;
            }
        }

        /// <summary>
        /// Not cached: reads and writes go straight to the control's subset count.
        /// </summary>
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

        public string Title
        {
            get
            {
                return m_pesgo.PeString.MainTitle;
            }
            set
            {
                // The cached copy matters because CreateChart writes m_strTitle back to MainTitle,
                // so a title set here survives a rebuild.
                m_strTitle = value;
                m_pesgo.PeString.MainTitle = m_strTitle;
            }
        }
        public string SubTitle
        {
            get
            {
                return m_pesgo.PeString.SubTitle;
            }
            set
            {
                m_strSubTitle = value;
                m_pesgo.PeString.SubTitle = m_strSubTitle;
            }
        }
        public string XAxisLabel
        {
            get
            {
                return m_pesgo.PeString.XAxisLabel;
            }
            set
            {
                m_strXAxisLabel = value;
                m_pesgo.PeString.XAxisLabel = m_strXAxisLabel;
            }
        }

        public string YAxisLabel
        {
            get
            {
                return m_pesgo.PeString.YAxisLabel;
            }
            set
            {
                m_strYAxisLabel = value;
                m_pesgo.PeString.YAxisLabel = m_strYAxisLabel;
            }
        }

        public bool NewDaqSession
        {
            get
            {
                return m_bIsNewDaqSession;
            }
            set
            {
                // Only a true value resets HasScanOfficiallyBegun; setting false leaves the global
                // flag as it was.
                m_bIsNewDaqSession = value;
                if (m_bIsNewDaqSession)
                {
                    PEChartGlobals.HasScanOfficiallyBegun = false;
                }
            }
        }
        public double MaxYCoordinate
        {
            get
            {
                return m_dMaxYCoordinate;
            }
            set
            {
                m_dMaxYCoordinate = value;
                // Any new maximum, even an unchanged one, forces a new session and so clears
                // HasScanOfficiallyBegun.
                NewDaqSession = true;// Since radically dif chart, time to re-initialize
            }
        }

        public void AddHotspotMarker(double dXPos, double dYPos)
        {
            // A fresh Annotations wrapper is made per call; no annotation state is kept on this
            // class.
            Annotations annot = new Annotations(m_pesgo);
            annot.DrawHotspotMarker(dXPos, dYPos);
        }
        public void RemoveAllHotspotMarkers()
        {
            Annotations annot = new Annotations(m_pesgo);
            annot.RemoveAllHotspotMarkers();
        }
        public void EnableMarkerHotspots(bool bEnable)
        {
            if (bEnable)
            {
                m_pesgo.PeUserInterface.HotSpot.Graph = true;
                m_pesgo.PeUserInterface.HotSpot.Size = Gigasoft.ProEssentials.Enums.HotSpotSize.Large;
            }
            else
            {
                m_pesgo.PeUserInterface.HotSpot.Graph = false;
            }
            // The image is reinitialized and then the control refreshed so the hotspot change
            // shows at once.
            m_pesgo.PeFunction.ReinitializeResetImage();
            m_pesgo.Refresh();
        }


        /// <summary>
        /// Zeroes X and Y for every subset and point the control currently has; for example 100
        /// subsets by 100 points clears 10,000 cells in each array. Other data arrays are left as
        /// they are.
        /// </summary>
        public void ClearoutDefaultData()
        {
            int i, j; // two dimensional array
            for (i = 0; i < m_pesgo.PeData.Subsets; i++)
            {
                for (j = 0; j < m_pesgo.PeData.Points; j++)
                {
                    m_pesgo.PeData.X[i, j] = 0.0f;
                    m_pesgo.PeData.Y[i, j] = 0.0f;
                }
            }
        }

        /// <summary>
        /// eTypeOfData is not used here; BasicHeatmap overrides this overload and calls the
        /// one-argument form directly.
        /// </summary>
        public virtual void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
        {
            TypeOfSpectrum = eSpectrumType;

            CreateChart(eSpectrumType);
        }

        public virtual void CreateChart(SpectrumType eSpectrumType)
        {
            TypeOfSpectrum = eSpectrumType;

            if (RemoveRoiAnnotation)
            {
                Annotations annot = new Annotations(m_pesgo);
                annot.DrawROI(m_pesgo, m_pesgo, false, "");
            }

            // Full-spectrum and both heatmap types use the perceived start/end frequencies, ROI
            // uses the ROI range, and any other type leaves the X scaling as it was.
            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.Heatmap_Realtime:
                case SpectrumType.Heatmap_History:
                    pecommon.SetXScalingMode(Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
                    break;
                case SpectrumType.RoiSpectrum:
                    pecommon.SetXScalingMode(Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax, PEChartGlobals.PerceivedRoiStartFrequency, PEChartGlobals.PerceivedRoiEndFrequency);
                    break;
            }

            m_pesgo.PeData.Subsets = NSubsets;
            m_pesgo.PeData.Points = NDataPoints;

            // Labels are copied only when the list covers every subset; with 3 labels and 4
            // subsets none are copied, and entries past the subset count are ignored. Each entry
            // must be a string or the cast throws.
            if (m_oListSubsetLabels.Count >= m_pesgo.PeData.Subsets)
            {
                for (int i = 0; i < m_pesgo.PeData.Subsets; i++)
                {
                    m_pesgo.PeString.SubsetLabels[i] = (string)m_oListSubsetLabels[i];
                }
            }
            // Same all-or-nothing rule as the labels; each entry must be a boxed Color or the
            // unboxing cast throws.
            if (m_oListSubsetColors.Count >= m_pesgo.PeData.Subsets)
            {
                for (int i = 0; i < m_pesgo.PeData.Subsets; i++)
                {
                    m_pesgo.PeColor.SubsetColors[i] = (Color)m_oListSubsetColors[i];
                }
            }

            // just for safety
            ClearoutDefaultData();

            // Titles come from the constructor or the setters; axis labels stay empty unless
            // XAxisLabel or YAxisLabel was set beforehand.
            m_pesgo.PeString.MainTitle = m_strTitle;
            m_pesgo.PeString.SubTitle = m_strSubTitle;

            m_pesgo.PeString.YAxisLabel = m_strYAxisLabel;
            m_pesgo.PeString.XAxisLabel = m_strXAxisLabel;


            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);

            // Plot options and fonts follow the quick style, so they apply on top of its settings.
            pecommon.PlotOptions(false);
            pecommon.SetFonts();

            pecommon.SetLegendStyle(Gigasoft.ProEssentials.Enums.LegendStyle.OneLine);

            pecommon.SetCursorPrompting(true, Gigasoft.ProEssentials.Enums.CursorPromptLocation.Right);

            // ROI zooming is enabled by default; subclasses such as the heatmap switch it off
            // after calling this method.
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowROI);

            m_pesgo.PeString.MultiBottomTitles[0] = "  ";
        }
    } // class BasicTraces
}
