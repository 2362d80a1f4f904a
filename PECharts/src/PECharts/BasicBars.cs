/*
 * Builds a bar chart on a supplied Pego control from settings held in this object. Callers fill
 * the label and colour lists and set the title, axis-label and size properties, then call
 * CreateChart. CreateChart pushes the lists onto the control, zeroes its data, removes bar
 * annotations and applies the shared styling through PeCommon. Subset and point counts live only
 * on the control, while titles and axis labels are kept both in fields and on the control so
 * CreateChart can reapply them. Subclasses override CreateChart, call this version first, then
 * adjust scaling and data.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PECharts
{
    public class BasicBars
    {
        /// <summary>
        /// Backing field for NewDaqSession; false until a caller sets it.
        /// </summary>
        protected bool m_bIsNewDaqSession;
        protected Pego m_pego;   // Declare the control as type Pego
        protected Form m_ThisForm;
        /// <summary>
        /// Seeded from the current tick count; the unchecked cast keeps only the low 32 bits of the
        /// 64-bit tick value instead of throwing on overflow.
        /// </summary>
        protected Random Rand_Num = new Random(unchecked((int)DateTime.Now.Ticks));
        /// <summary>
        /// Entry i colours subset i and is cast to Color in CreateChart, so any other item type in
        /// the list makes that cast throw.
        /// </summary>
        protected ArrayList m_oListSubsetColors;
        /// <summary>
        /// Entry i labels subset i and is cast to string in CreateChart; the list is used only when
        /// it holds at least as many entries as there are subsets.
        /// </summary>
        protected ArrayList m_oListSubsetLabels;
        /// <summary>
        /// Entry i labels point i and is cast to string in ResetPointLabels, with the same
        /// all-or-nothing length rule as the subset labels.
        /// </summary>
        protected ArrayList m_oListPointLabels;
        protected string m_strTitle = "";
        protected string m_strSubTitle = "";
        protected string m_strXAxisLabel = "";
        protected string m_strYAxisLabel = "";
        /// <summary>
        /// Applies the common style, scaling, font, legend and cursor settings to the same control.
        /// </summary>
        protected PeCommon pecommon;

        public BasicBars(Pego pego, Form frm, string strTitle, string strSubTitle)
        {
            m_pego = pego;
            m_ThisForm = frm;
            m_bIsNewDaqSession = false;
            m_strTitle = strTitle;
            m_strSubTitle = strSubTitle;
            // Lists start empty, so CreateChart skips labels and colours until a caller supplies
            // enough entries.
            m_oListSubsetColors = new ArrayList();
            m_oListSubsetColors.Clear();
            m_oListSubsetLabels = new ArrayList();
            m_oListSubsetLabels.Clear();
            m_oListPointLabels = new ArrayList();
            m_oListPointLabels.Clear();
            pecommon = new PeCommon(m_pego);
        }
        /// <summary>
        /// The setter clears the old list before replacing it, which also empties any list a caller
        /// still holds from an earlier get, unless that same list is assigned back.
        /// </summary>
        public ArrayList SubsetColors
        {
            set
            {
                if (m_oListSubsetColors != value) m_oListSubsetColors.Clear();
                m_oListSubsetColors = value;
            }
            get
            {
                return m_oListSubsetColors;
            }
        }
        public ArrayList SubsetLabels
        {
            set
            {
                if (m_oListSubsetLabels != value) m_oListSubsetLabels.Clear();
                m_oListSubsetLabels = value;
            }
            get
            {
                return m_oListSubsetLabels;
            }
        }
        public ArrayList PointLabels
        {
            set
            {
                if (m_oListPointLabels != value) m_oListPointLabels.Clear();
                m_oListPointLabels = value;
            }
            get
            {
                return m_oListPointLabels;
            }
        }
        /// <summary>
        /// Reads and writes the control's subset count directly; nothing is cached in this object.
        /// </summary>
        public int NSubsets
        {
            set
            {
                m_pego.PeData.Subsets = value;
            }
            get
            {
                return m_pego.PeData.Subsets;
            }
        }
        public int NDataPoints
        {
            set
            {
                m_pego.PeData.Points = value;
            }
            get
            {
                return m_pego.PeData.Points;
            }
        }
        /// <summary>
        /// The setter stores the text in a field as well as on the control because CreateChart
        /// writes the field back, so a title set here survives a rebuild. The getter reads the
        /// control instead.
        /// </summary>
        public string Title
        {
            set
            {
                m_strTitle = value;
                m_pego.PeString.MainTitle = m_strTitle;
            }
            get
            {
                return m_pego.PeString.MainTitle;
            }
        }
        public string SubTitle
        {
            set
            {
                m_strSubTitle = value;
                m_pego.PeString.SubTitle = m_strSubTitle;
            }
            get
            {
                return m_pego.PeString.SubTitle;
            }
        }
        public string XAxisLabel
        {
            set
            {
                m_strXAxisLabel = value;
                m_pego.PeString.XAxisLabel = m_strXAxisLabel;
            }
            get
            {
                return m_pego.PeString.XAxisLabel;
            }
        }
        public string YAxisLabel
        {
            set
            {
                m_strYAxisLabel = value;
                m_pego.PeString.YAxisLabel = m_strYAxisLabel;
            }
            get
            {
                return m_pego.PeString.YAxisLabel;
            }
        }
        /// <summary>
        /// Setting true also clears the global HasScanOfficiallyBegun flag; setting false leaves
        /// that global untouched.
        /// </summary>
        public bool NewDaqSession
        {
            set
            {
                m_bIsNewDaqSession = value;
                if (m_bIsNewDaqSession)
                    PEChartGlobals.HasScanOfficiallyBegun = false;
            }
            get
            {
                return m_bIsNewDaqSession;
            }
        }
        /// <summary>
        /// Labels are copied only when the list covers every point; a shorter list leaves the
        /// control's existing labels as they are. Example: 10 points and 9 labels copies none.
        /// </summary>
        public void ResetPointLabels()
        {
            if (m_oListPointLabels.Count >= m_pego.PeData.Points)
            {
                for (int iPoint = 0; iPoint < m_pego.PeData.Points; iPoint++)
                {
                    m_pego.PeString.PointLabels[iPoint] = (string)m_oListPointLabels[iPoint];
                }//for
            }//if
        }//ResetPointLabels()
        /// <summary>
        /// Zeroes X and Y for every subset and point, so values already held by the control are not
        /// drawn before real data is written.
        /// </summary>
        public void ClearoutDefaultData()
        {
            for (int iSubset = 0; iSubset < m_pego.PeData.Subsets; iSubset++)
            {
                for (int iPoint = 0; iPoint < m_pego.PeData.Points; iPoint++)
                {
                    m_pego.PeData.X[iSubset, iPoint] = 0.0F;
                    m_pego.PeData.Y[iSubset, iPoint] = 0.0F;
                }//for
            }//for
        }//ClearoutDefaultData()
        /// <summary>
        /// Labels and colours go on first, then data is zeroed, annotations removed, and titles and
        /// styling applied. A subclass that writes data must do so after calling this method, or
        /// the zeroing wipes it.
        /// </summary>
        public virtual void CreateChart()
        {
            m_pego.PeData.Subsets = NSubsets;
            m_pego.PeData.Points = NDataPoints;

            if (m_oListSubsetLabels.Count >= m_pego.PeData.Subsets)
            {
                for (int iSubset = 0; iSubset < m_pego.PeData.Subsets; iSubset++)
                {
                    m_pego.PeString.SubsetLabels[iSubset] = (string)m_oListSubsetLabels[iSubset];
                }//for
            }//if

            // As with labels, subset colours apply only when the list covers every subset.
            if (m_oListSubsetColors.Count >= m_pego.PeData.Subsets)
            {
                for (int iSubset = 0; iSubset < m_pego.PeData.Subsets; iSubset++)
                {
                    m_pego.PeColor.SubsetColors[iSubset] = (Color)m_oListSubsetColors[iSubset];
                }//for
            }//if

            // Only subsets that have a colour in the list get point colours.
            for (int iSubset = 0; iSubset < m_pego.PeData.Subsets && iSubset < m_oListSubsetColors.Count; iSubset++)
            {
                for (int iPoint = 0; iPoint < m_pego.PeData.Points; iPoint++)
                {
                    m_pego.PeColor.PointColors[iSubset, iPoint] = (Color)m_oListSubsetColors[iSubset];
                }//for
            }//for
            ResetPointLabels();
            ClearoutDefaultData();
            // A new Annotations wrapper is made on each call and works on the same control.
            Annotations ECharts_Bars_Annotations = new Annotations(m_pego);
            ECharts_Bars_Annotations.RemoveAllBarAnnotations();

            // *** Main Title / SubTitle ***
            m_pego.PeString.MainTitle = m_strTitle;
            // Titles come from the fields, not the control, so text set through the properties is
            // restored on each rebuild.
            m_pego.PeString.SubTitle = m_strSubTitle;

            // *** YAxisLabels / XAxisLabels ***
            m_pego.PeString.YAxisLabel = m_strYAxisLabel;
            m_pego.PeString.XAxisLabel = m_strXAxisLabel;

            // Styling comes after the data and labels are set; the quick style, plot options,
            // fonts, legend, cursor prompting and zoom rules all live in PeCommon.
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
            pecommon.PlotOptions(true);

            // *** Define All* Fonts ***
            pecommon.SetFonts();

            // *** Legend and Legend Behavior ***
            pecommon.SetLegendStyle(LegendStyle.OneLine);
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            // *** Bottom Double-Titles ***
            m_pego.PeString.MultiBottomTitles[0] = "  ";
        }//CreateChart()
    }//class BasicBars
}//namespace PECharts
