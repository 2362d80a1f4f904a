/*
 * Main window of the survey tool. It turns each completed scan of nearby access points into a grid
 * and six live charts, and around them runs the menus, recording, reports and right-click popups.
 * The constructor reads the version from an INI file, builds the designer controls and wraps each
 * chart control in a chart object. A two-second one-shot timer then starts the adapter, falls back
 * to the simulator if the user asks, and shows the window. Each finished scan goes through
 * BssidListScanCompleted_I, which sorts it, copies the grid's check states onto it and stores it
 * as the last-known list. OnIdle then starts a chain of one-shot timers that refresh the grid and
 * the six charts in turn, mostly through static state that other classes reach via public statics
 * and timer properties.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Management;
using VellaTra.BrineTec.BssidInfo;

namespace VellaTra.NetSurveyor
{
    public partial class frmMain : VellaTra.BrineTec.BssidInfo.frmBssidInfo
    {
        /// <summary>
        /// Chart objects that draw into the designer's chart controls. They are created once in
        /// InitNutzHighlevelGraphs and rebuilt in place by ResetAllCharts. The timer chain calls
        /// their UpdateChart methods with the last-known scan list.
        /// </summary>
        private PECharts.NetSurveyor.Timecourse_118 m_TimecourseAccessPointsChart;
        private PECharts.NetSurveyor.DifferentialBars_05 m_DifferentialAccessPointsChart;
        private PECharts.NetSurveyor.StarckedBars_05 m_ChannelUsageChart;
        private PECharts.NetSurveyor.Timecourse_017 m_TimecourseChannels;
        private PECharts.ChannelHeatmap m_ContourMap;
        private PECharts.ChannelSpectrogram m_ChannelSpectrogram;

        /// <summary>
        /// Right-click menus, one per chart and one for the grid. ShowPopupMenu throws all seven
        /// away and rebuilds them on every right-click, and DisposePeCharts frees whatever is left
        /// at shutdown.
        /// </summary>
        private static MenuControls.FlatPopupMenu popupMenu_TimecourseAccessPoints;
        private static MenuControls.FlatPopupMenu popupMenu_DifferentialAccessPoints;
        private static MenuControls.FlatPopupMenu popupMenu_ChannelUsage;
        private static MenuControls.FlatPopupMenu popupMenu_TimecourseChannels;
        private static MenuControls.FlatPopupMenu popupMenu_ContourMap;
        private static MenuControls.FlatPopupMenu popupMenu_ChannelSpectrogram;
        private static MenuControls.FlatPopupMenu popupMenu_BssidGrid;

        /// <summary>
        /// Static aliases of the designer controls, set in InitNutzHighlevelGraphs. Until that runs
        /// they are null, so the static properties and the handlers that compare a sender against
        /// them must not be used earlier.
        /// </summary>
        private static GridCtrl.GlacialList m_oGridAccessPoints;
        private static Gigasoft.ProEssentials.Pesgo m_opeTimecourseAccessPoints;
        private static Gigasoft.ProEssentials.Pego m_opeDifferentialAccessPoints;
        private static Gigasoft.ProEssentials.Pego m_opeChannelUsage;
        private static Gigasoft.ProEssentials.Pego m_opeTimecourseChannels;
        private static Gigasoft.ProEssentials.Pesgo m_opeContourMap;
        private static Gigasoft.ProEssentials.Pe3do m_opeChannelSpectrogram;

        /// <summary>
        /// Constructor arguments, kept in static fields.
        /// </summary>
        private static int m_iMode;
        private static string m_strParams;
        /// <summary>
        /// Set to true in frmMain_FormClosed and exposed through IsFormClosing, so other code can
        /// tell that shutdown has begun.
        /// </summary>
        public static bool m_bIsFormClosing;
        /// <summary>
        /// The Idle delegate is kept in a field so that the same instance can be removed again in
        /// frmMain_FormClosed.
        /// </summary>
        private System.EventHandler idleEventHandler;
        /// <summary>
        /// Parent window passed to Help.ShowHelp when the help file is opened.
        /// </summary>
        public static frmHelp m_frmHelp;
        /// <summary>
        /// The one main form, reached by static code such as the progress bar tick and the scan
        /// callbacks through this reference.
        /// </summary>
        public static frmMain m_MainForm;
        public static PECharts.PEChartGlobals m_oPEChartGlobals;
        private static IniFile m_IniFile;
        public static ChartsToFile m_oChartsToFile;
        /// <summary>
        /// Both the real adapter source and the simulator are fetched as singletons up front. Which
        /// one is used depends on UseSimulationMode, which is set in timerInitNetSurveyor_Tick.
        /// </summary>
        public static VellaTra.BrineTec.BssidInfo.WLANInfo m_WlanInfo;
        public static VellaTra.BrineTec.BssidInfo.WLANInfo_Simulator m_WlanInfo_Simulator;
        public static IntPtr m_hwndMainForm;
        public static VellaTra.BrineTec.BssidInfo.AutoLogging m_oAutoLogger;
        /// <summary>
        /// Number of scans handled since start or the last reset. Zero marks the first scan, and
        /// one or more allows the form to be enabled.
        /// </summary>
        public static uint m_uiBssidScanCounter;
        /// <summary>
        /// Passed by reference to the differential chart's CreateChart and UpdateChart, so that
        /// chart can change it. It is set to true at start, on the first scan and on Refresh
        /// Snapshot.
        /// </summary>
        public static bool m_bUpdateSnapshotBssidInfos_Pego5;
        /// <summary>
        /// Last-known list of BssidInfo objects. BssidListScanCompleted_I replaces it with a fresh
        /// shallow clone after each scan, and every chart update and the grid read from it.
        /// </summary>
        public static ArrayList m_aoBssidInfos_LKG;
        public static ArrayList m_astrBssidsToHide_Main;
        public static ArrayList m_astrChannelsToHide_Main;
        /// <summary>
        /// Handshake between scan completion, which sets it, and OnIdle, which clears it and starts
        /// the chart timer chain. This lets several scans that arrive before the UI is idle trigger
        /// only one refresh.
        /// </summary>
        private static bool m_bNewDataIsAvailable;
        /// <summary>
        /// Static, so the guard in frmMain_Load holds across handle recreation.
        /// </summary>
        private static bool m_bIsLoaded;

        // Window Messages.
        private enum MouseMessages
        {
            /// <summary>
            /// Standard Win32 mouse message codes, compared against wParam in MouseHookProc.
            /// </summary>
            WM_MOUSEMOVE		= 0x0200,
            WM_LBUTTONUP		= 0x0202,
            WM_LBUTTONDOWN		= 0x0201,
            WM_RBUTTONUP		= 0x0205,
            WM_RBUTTONDOWN		= 0x0204,
            WM_MOUSEWHEEL		= 0x020A
        }

        /// <summary>
        /// Grid of access points shared with the chart classes, CreateReport and the Helper
        /// check-state lookups. The setter lets other code replace the shared reference.
        /// </summary>
        public static GridCtrl.GlacialList GridAccessPoints
        {
            get
            {
                return m_oGridAccessPoints;
            }
            set
            {
                m_oGridAccessPoints = value;
            }
        }
        /// <summary>
        /// Null until InitNutzHighlevelGraphs has run.
        /// </summary>
        public static Gigasoft.ProEssentials.Pe3do Pe3doChannelSpectrogram
        {
            get
            {
                return m_opeChannelSpectrogram;
            }
        }
        public System.Windows.Forms.SplitContainer SplitContainer1
        {
            get
            {
                return splitContainer1;
            }
        }
        public static bool IsFormClosing
        {
            get
            {
                return m_bIsFormClosing;
            }
            set
            {
                m_bIsFormClosing = value;
            }
        }
        /// <summary>
        /// The following properties expose designer-private controls and timers so that code
        /// outside the form can reach them.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem ButtonStopRecording
        {
            get
            {
                return btnStopRecording;
            }
        }
        public System.Windows.Forms.Timer TimerForTesting
        {
            get
            {
                return timerForTesting;
            }
        }
        public System.Windows.Forms.Timer TimerInitNetSurveyor
        {
            get
            {
                return timerInitNetSurveyor;
            }
        }
        public System.Windows.Forms.Timer TimerProgressBar
        {
            get
            {
                return timerProgressBar;
            }
        }
        public System.Windows.Forms.Timer TimerBssidGrid
        {
            get
            {
                return timerBssidGrid;
            }
        }
        public System.Windows.Forms.Timer TimerTimecourseAccessPoints
        {
            get
            {
                return timerTimecourseAccessPoints;
            }
        }
        public System.Windows.Forms.Timer TimerDifferentialAccessPoints
        {
            get
            {
                return timerDifferentialAccessPoints;
            }
        }
        public System.Windows.Forms.Timer TimerChannelUsage
        {
            get
            {
                return timerChannelUsage;
            }
        }
        public System.Windows.Forms.Timer TimerTimecourseChannels
        {
            get
            {
                return timerTimecourseChannels;
            }
        }
        public System.Windows.Forms.Timer TimerContourMap
        {
            get
            {
                return timerContourMap;
            }
        }
        public System.Windows.Forms.Timer TimerChannelSpectrogram
        {
            get
            {
                return timerChannelSpectrogram;
            }
        }

        /// <summary>
        /// Sets up the shared singletons and the global chart settings, reads the version, builds
        /// the controls and chart objects, and then hooks the EnabledChanged and Idle events. The
        /// adapter is not touched here; that waits for timerInitNetSurveyor after Load.
        /// </summary>
        public frmMain(int iMode, string strParams)
        {
            m_iMode = iMode;
            m_strParams = strParams;
            // Creates the folder where reports are offered by default. CreateDirectory does
            // nothing if the folder already exists.
            Directory.CreateDirectory(Application.StartupPath + "\\DataFiles");

            m_oPEChartGlobals = PECharts.PEChartGlobals.Instance;
            m_oChartsToFile = ChartsToFile.Instance;
            m_WlanInfo = VellaTra.BrineTec.BssidInfo.WLANInfo.Instance;
            m_WlanInfo_Simulator = VellaTra.BrineTec.BssidInfo.WLANInfo_Simulator.Instance;
            m_frmHelp = new frmHelp();

            // Global chart settings must be set before InitNutzHighlevelGraphs builds the chart
            // objects that may read them.
            PECharts.PEChartGlobals.ThisApp = PECharts.WhichAppIsThis.NetSurveyor;
            // Samples in one scan across all channels, plus one extra channel's worth. The same
            // expression is passed to the heatmap's UpdateData in timerContourMap_Tick, so both
            // must change together.
            PECharts.PEChartGlobals.PointsPerScan = (PECharts.ChannelHeatmap.NCHANNELS + 1) * PECharts.ChannelHeatmap.POINTS_PER_CHANNEL;

            // These lists must exist before InitNutzHighlevelGraphs, which hands
            // m_aoBssidInfos_LKG to the chart objects. The Clear calls on the new, empty lists
            // have no effect.
            m_aoBssidInfos_LKG = new ArrayList();
            m_aoBssidInfos_LKG.Clear();
            m_astrBssidsToHide_Main = new ArrayList();
            m_astrBssidsToHide_Main.Clear();
            m_astrChannelsToHide_Main = new ArrayList();
            m_astrChannelsToHide_Main.Clear();

            // read the version from the ini file next to the executable
            string strIniFile = Path.GetDirectoryName(Application.ExecutablePath);
            strIniFile += "\\NETSURVEYOR.INI";
            // If the file is missing or cannot be read, only a message box is shown and start-up
            // goes on. AppVersionString is then not set here, and it is later passed to the
            // recorder.
            if (File.Exists(strIniFile))
            {
                try
                {
                    m_IniFile = new IniFile("NETSURVEYOR.INI");
                    string strMajor = m_IniFile.IniReadValue("Version", "Major");
                    string strMinor = m_IniFile.IniReadValue("Version", "Minor");
                    string strBuild = m_IniFile.IniReadValue("Version", "Build");
                    string strVersion = "1.0.8000";
                    // All three parts must be non-empty, or the built-in default string is kept.
                    // For example, Major "2", Minor "1" and an empty Build give the default, not
                    // "2.1.".
                    if (strMajor.Length > 0 && strMinor.Length > 0 && strBuild.Length > 0)
                    {
                        strVersion = string.Format("{0}.{1}.{2}", strMajor, strMinor, strBuild);
                    } // if
                    PECharts.PEChartGlobals.AppVersionString = strVersion;
                } // try
                catch (System.Exception)
                {
                    MessageBox.Show("Error accessing NETSURVEYOR.INI file...", "INI File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } // catch
            } // if
            else
            {
                MessageBox.Show("Could not find NETSURVEYOR.INI file...", "Missing INI File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } // else

            // InitializeComponent must come first because InitNutzHighlevelGraphs wires the
            // designer controls into the chart objects.
            InitializeComponent();
            InitNutzHighlevelGraphs();

            m_MainForm = this;
            // Reading Handle forces the window handle to be created now, before the form is shown.
            // The stored value is kept for code that needs the raw window.
            m_hwndMainForm = this.Handle;
            // Gives the scan library this form and takes its shared AutoLogger, which the
            // recording menu and frmMain_FormClosed use.
            VellaTra.BrineTec.BssidInfo.WLANInfo.MainForm = this;
            m_oAutoLogger = VellaTra.BrineTec.BssidInfo.WLANInfo.AutoLogger;
            m_uiBssidScanCounter = 0;
            m_bUpdateSnapshotBssidInfos_Pego5 = true;
            // Starts with an empty grid, whatever the designer held.
            glacialAPs.Items.Clear();

            // frmMain_EnabledChanged removes itself after the first enable, so this runs only
            // once.
            EnabledChanged += new System.EventHandler(frmMain_EnabledChanged);

            idleEventHandler = new System.EventHandler(OnIdle);
            Application.Idle += idleEventHandler;
            m_bIsFormClosing = false;
        }// frmMain()

        /// <summary>
        /// Copies the designer controls into the static aliases, then builds each chart object on
        /// its control with a title and initial data from the empty last-known list and the current
        /// time as an OLE date. Finally it registers the same six controls with ChartsToFile and
        /// calls DeleteAllCharts there.
        /// </summary>
        public void InitNutzHighlevelGraphs()
        {
            m_oGridAccessPoints = glacialAPs;
            m_opeTimecourseAccessPoints = Pesgo6_SsidTimecourse;
            m_opeDifferentialAccessPoints = Pego5_Differentials;
            m_opeChannelUsage = Pego2_Channels;
            m_opeTimecourseChannels = Pego1_ChannelTimecourse;
            m_opeContourMap = Pesgo2_Heatmap;
            m_opeChannelSpectrogram = Pe3do1_ChannelSpectrogram;

            // OLE automation date: days since 30 December 1899 as a double, the time axis the
            // timecourse chart is started with.
            DateTime dtNow = DateTime.Now;
            double dNow = dtNow.ToOADate();

            m_TimecourseAccessPointsChart = new PECharts.NetSurveyor.Timecourse_118(Pesgo6_SsidTimecourse, this, "Timecourse of Beacon Qualities by SSID", "");
            m_TimecourseAccessPointsChart.InitExample1(m_aoBssidInfos_LKG, dNow, GridAccessPoints);

            m_DifferentialAccessPointsChart = new PECharts.NetSurveyor.DifferentialBars_05(Pego5_Differentials, this, "Differential Beacon Qualities by SSID", "");
            m_DifferentialAccessPointsChart.InitExample1(GridAccessPoints, m_aoBssidInfos_LKG);

            m_ChannelUsageChart = new PECharts.NetSurveyor.StarckedBars_05(Pego2_Channels, this, "Usage of 802.11 Channels", "         ");
            m_ChannelUsageChart.InitExample1(GridAccessPoints, m_aoBssidInfos_LKG);

            m_TimecourseChannels = new PECharts.NetSurveyor.Timecourse_017(Pego1_ChannelTimecourse, this, "Timecourse of 802.11 Channel Usage", "         ");
            m_TimecourseChannels.InitExample1();

            m_ContourMap = new PECharts.ChannelHeatmap(Pesgo2_Heatmap, this, "Heatmap of 802.11 Channel Usage", "");
            m_ContourMap.InitExample1(PECharts.SpectrumType.Heatmap_Realtime);

            m_ChannelSpectrogram = new PECharts.ChannelSpectrogram(Pe3do1_ChannelSpectrogram, this, "Spectrogram of 802.11 Channel Usage", "");
            m_ChannelSpectrogram.InitExample1();

            ChartsToFile.PesgoTimecourseAccessPoints = Pesgo6_SsidTimecourse;
            ChartsToFile.PegoDifferentialAccessPoints = Pego5_Differentials;
            ChartsToFile.PegoChannelUsage = Pego2_Channels;
            ChartsToFile.PegoTimecourseChannels = Pego1_ChannelTimecourse;
            ChartsToFile.PesgoHeatmap = Pesgo2_Heatmap;
            ChartsToFile.Pe3doChannelSpectrogram = Pe3do1_ChannelSpectrogram;
            ChartsToFile.DeleteAllCharts();
        }// InitNutzHighlevelGraphs()

        /// <summary>
        /// Shows the grid and all six charts, docks each chart to fill grouper2, and rebuilds every
        /// chart through ResetAllCharts. Called once from frmMain_Load.
        /// </summary>
        private bool InitAllCharts()
        {
            m_oGridAccessPoints.Visible = true;
            m_opeTimecourseAccessPoints.Visible = true;
            m_opeDifferentialAccessPoints.Visible = true;
            m_opeTimecourseChannels.Visible = true;
            m_opeContourMap.Visible = true;
            m_opeChannelSpectrogram.Visible = true;
            m_opeChannelUsage.Visible = true;

            m_opeTimecourseAccessPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            m_opeDifferentialAccessPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            m_opeChannelUsage.Dock = System.Windows.Forms.DockStyle.Fill;
            m_opeTimecourseChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            m_opeContourMap.Dock = System.Windows.Forms.DockStyle.Fill;
            m_opeChannelSpectrogram.Dock = System.Windows.Forms.DockStyle.Fill;

            ResetAllCharts();

            return true;
        }// InitAllCharts()

        /// <summary>
        /// Clears the last-known list in place and zeroes the scan counter, so the next scan counts
        /// as the first and requests a new snapshot. The grid is emptied and each chart is rebuilt
        /// from the empty list at the current time.
        /// </summary>
        public void ResetAllCharts()
        {
            m_aoBssidInfos_LKG.Clear();
            m_uiBssidScanCounter = 0;

            glacialAPs.Items.Clear();
            glacialAPs.Refresh();
            glacialAPs.AlternateBackground = Color.Gainsboro;

            DateTime dtNow = DateTime.Now;
            double dNow = dtNow.ToOADate();

            m_TimecourseAccessPointsChart.CreateChart(m_aoBssidInfos_LKG, dNow, GridAccessPoints);
            m_TimecourseAccessPointsChart.UpdateChart(m_aoBssidInfos_LKG, dNow, GridAccessPoints);
            m_DifferentialAccessPointsChart.CreateChart(GridAccessPoints, m_aoBssidInfos_LKG, ref m_bUpdateSnapshotBssidInfos_Pego5, true);
            m_ChannelUsageChart.CreateChart(GridAccessPoints, m_aoBssidInfos_LKG);
            m_TimecourseChannels.CreateChart();
            m_ContourMap.CreateChart(PECharts.SpectrumType.Heatmap_Realtime, PECharts.ContourData.InitialHeatMap);
            m_ChannelSpectrogram.CreateChart(true);

            // Right after the clear the list is empty, so this call returns at once. It only has
            // effect if the list has already been refilled.
            Force_BssidListScanCompleted(m_aoBssidInfos_LKG);
        }// ResetAllCharts()

        /// <summary>
        /// Shows only the chart that belongs to the pressed toolbar button and hides the other
        /// five. A sender that matches no button leaves every chart as it was.
        /// </summary>
        public void HandleChartButtonPress(object sender)
        {
            if (sender.Equals(btnTimecourseAP))
            {
                m_opeTimecourseAccessPoints.Visible = true;
                m_opeTimecourseAccessPoints.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeDifferentialAccessPoints.Visible = false;
                m_opeChannelUsage.Visible = false;
                m_opeTimecourseChannels.Visible = false;
                m_opeContourMap.Visible = false;
                m_opeChannelSpectrogram.Visible = false;
            } // if
            else if (sender.Equals(btnDifferentialAP))
            {
                m_opeDifferentialAccessPoints.Visible = true;
                m_opeDifferentialAccessPoints.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeTimecourseAccessPoints.Visible = false;
                m_opeChannelUsage.Visible = false;
                m_opeTimecourseChannels.Visible = false;
                m_opeContourMap.Visible = false;
                m_opeChannelSpectrogram.Visible = false;
            } // else if
            else if (sender.Equals(btnChannelUsage))
            {
                m_opeChannelUsage.Visible = true;
                m_opeChannelUsage.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeTimecourseAccessPoints.Visible = false;
                m_opeDifferentialAccessPoints.Visible = false;
                m_opeTimecourseChannels.Visible = false;
                m_opeContourMap.Visible = false;
                m_opeChannelSpectrogram.Visible = false;
            } // else if
            else if (sender.Equals(btnChannelTimecourse))
            {
                m_opeTimecourseChannels.Visible = true;
                m_opeTimecourseChannels.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeTimecourseAccessPoints.Visible = false;
                m_opeDifferentialAccessPoints.Visible = false;
                m_opeChannelUsage.Visible = false;
                m_opeContourMap.Visible = false;
                m_opeChannelSpectrogram.Visible = false;
            } // else if
            else if (sender.Equals(btnHeatmap))
            {
                m_opeContourMap.Visible = true;
                m_opeContourMap.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeTimecourseAccessPoints.Visible = false;
                m_opeDifferentialAccessPoints.Visible = false;
                m_opeChannelUsage.Visible = false;
                m_opeTimecourseChannels.Visible = false;
                m_opeChannelSpectrogram.Visible = false;
            } // else if
            else if (sender.Equals(btnSpectrogram))
            {
                m_opeChannelSpectrogram.Visible = true;
                m_opeChannelSpectrogram.Dock = System.Windows.Forms.DockStyle.Fill;
                m_opeTimecourseAccessPoints.Visible = false;
                m_opeDifferentialAccessPoints.Visible = false;
                m_opeChannelUsage.Visible = false;
                m_opeTimecourseChannels.Visible = false;
                m_opeContourMap.Visible = false;
            } // else if
        }// HandleChartButtonPress()

        /// <summary>
        /// For each chart, a visible chart makes its button disabled and shaded Indigo so it reads
        /// as the current view, and a hidden chart makes its button clickable and transparent. Call
        /// it after any change to chart visibility.
        /// </summary>
        private void HandleButtonLogic_Charts()
        {
            if (m_opeChannelUsage.Visible)
            {
                btnChannelUsage.Enabled = false;
                btnChannelUsage.BackColor = Color.Indigo;
            }
            else
            {
                btnChannelUsage.Enabled = true;
                btnChannelUsage.BackColor = Color.Transparent;
            }

            if (m_opeTimecourseAccessPoints.Visible)
            {
                btnTimecourseAP.Enabled = false;
                btnTimecourseAP.BackColor = Color.Indigo;
            }
            else
            {
                btnTimecourseAP.Enabled = true;
                btnTimecourseAP.BackColor = Color.Transparent;
            }

            if (m_opeDifferentialAccessPoints.Visible)
            {
                btnDifferentialAP.Enabled = false;
                btnDifferentialAP.BackColor = Color.Indigo;
            }
            else
            {
                btnDifferentialAP.Enabled = true;
                btnDifferentialAP.BackColor = Color.Transparent;
            }

            if (m_opeTimecourseChannels.Visible)
            {
                btnChannelTimecourse.Enabled = false;
                btnChannelTimecourse.BackColor = Color.Indigo;
            }
            else
            {
                btnChannelTimecourse.Enabled = true;
                btnChannelTimecourse.BackColor = Color.Transparent;
            }

            if (m_opeContourMap.Visible)
            {
                btnHeatmap.Enabled = false;
                btnHeatmap.BackColor = Color.Indigo;
            }
            else
            {
                btnHeatmap.Enabled = true;
                btnHeatmap.BackColor = Color.Transparent;
            }

            if (m_opeChannelSpectrogram.Visible)
            {
                btnSpectrogram.Enabled = false;
                btnSpectrogram.BackColor = Color.Indigo;
            }
            else
            {
                btnSpectrogram.Enabled = true;
                btnSpectrogram.BackColor = Color.Transparent;
            }
        }// HandleButtonLogic_Charts()

        /// <summary>
        /// Places the form at the screen's top-left at 800 by 600, and re-adds the six chart
        /// controls to grouper2 in a fixed order. In WinForms the order of a control collection
        /// sets the z-order and the order in which docking is laid out, so this order decides which
        /// chart lies on top.
        /// </summary>
        public void HandlePanelLogic()
        {
            this.Left = 0;
            this.Top = 0;
            this.Width = 800;
            this.Height = 600;

            grouper2.Controls.Remove(m_opeTimecourseAccessPoints);
            grouper2.Controls.Remove(m_opeDifferentialAccessPoints);
            grouper2.Controls.Remove(m_opeChannelUsage);
            grouper2.Controls.Remove(m_opeTimecourseChannels);
            grouper2.Controls.Remove(m_opeContourMap);
            grouper2.Controls.Remove(m_opeChannelSpectrogram);

            grouper2.Controls.Add(m_opeChannelUsage);
            grouper2.Controls.Add(m_opeTimecourseAccessPoints);
            grouper2.Controls.Add(m_opeDifferentialAccessPoints);
            grouper2.Controls.Add(m_opeTimecourseChannels);
            grouper2.Controls.Add(m_opeContourMap);
            grouper2.Controls.Add(m_opeChannelSpectrogram);
        }// HandlePanelLogic()

        /// <summary>
        /// First showing of the window once the adapter is ready. It is maximized and put in the
        /// taskbar, since the designer starts it minimized and hidden from the taskbar. The hidden
        /// split container and group panels are also shown.
        /// </summary>
        public void MakeVisibleFirstTime()
        {
            WindowState = FormWindowState.Maximized;
            ShowInTaskbar = true;

            Rectangle rectWorkingArea = Screen.PrimaryScreen.WorkingArea;
            int iScreenWidth = rectWorkingArea.Width;
            int iScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;

            // The handle was made in the constructor, before the form was shown; under Mono the
            // form is then not yet marked created, and controls made visible here would get no window.
            CreateControl();
            splitContainer1.Visible = true;
            // Row height is raised from the designer's 17 before it is used in the splitter
            // position below.
            glacialAPs.ItemHeight = 22;

            // room for the header and five rows of access points
            int iSplitterDistance = glacialAPs.HeaderHeight + glacialAPs.ItemHeight * 5;
            splitContainer1.SplitterDistance = iSplitterDistance;
            grouper1.Visible = true;
            grouper2.Visible = true;
        }// MakeVisibleFirstTime()

        /// <summary>
        /// Frees any popup menus still alive and nulls their fields, so a later ShowPopupMenu would
        /// not dispose them twice. It then disposes the six chart controls. Called from
        /// frmMain_FormClosed just before the process exits.
        /// </summary>
        public void DisposePeCharts()
        {
            if (popupMenu_TimecourseAccessPoints != null)
            {
                popupMenu_TimecourseAccessPoints.Dispose();
                popupMenu_TimecourseAccessPoints = null;
            }
            if (popupMenu_DifferentialAccessPoints != null)
            {
                popupMenu_DifferentialAccessPoints.Dispose();
                popupMenu_DifferentialAccessPoints = null;
            }
            if (popupMenu_ChannelUsage != null)
            {
                popupMenu_ChannelUsage.Dispose();
                popupMenu_ChannelUsage = null;
            }
            if (popupMenu_TimecourseChannels != null)
            {
                popupMenu_TimecourseChannels.Dispose();
                popupMenu_TimecourseChannels = null;
            }
            if (popupMenu_ContourMap != null)
            {
                popupMenu_ContourMap.Dispose();
                popupMenu_ContourMap = null;
            }
            if (popupMenu_ChannelSpectrogram != null)
            {
                popupMenu_ChannelSpectrogram.Dispose();
                popupMenu_ChannelSpectrogram = null;
            }
            if (popupMenu_BssidGrid != null)
            {
                popupMenu_BssidGrid.Dispose();
                popupMenu_BssidGrid = null;
            }

            Pego1_ChannelTimecourse.Dispose();
            Pego2_Channels.Dispose();
            Pesgo6_SsidTimecourse.Dispose();
            Pego5_Differentials.Dispose();
            Pesgo2_Heatmap.Dispose();
            Pe3do1_ChannelSpectrogram.Dispose();
        }// DisposePeCharts()

        /// <summary>
        /// Low-level mouse hook callback. Every branch ends in CallNextHookEx and returns its
        /// result, so this hook never swallows a mouse message. The structure is read from lParam
        /// before nCode is checked.
        /// </summary>
        public static int MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            MouseHook.MouseHookStruct MyMouseHookStruct = (MouseHook.MouseHookStruct)Marshal.PtrToStructure(lParam, typeof(MouseHook.MouseHookStruct));
            // Windows requires a negative nCode to be passed straight on to the next hook without
            // any processing.
            if (nCode < 0)
            {
                return MouseHook.CallNextHookEx(MouseHook.hHook, nCode, wParam, lParam);
            }
            else
            {
                if (
                    (nCode >= 0) &&
                    ((int)MouseMessages.WM_LBUTTONUP == (int)wParam)
                )
                {
                    return MouseHook.CallNextHookEx(MouseHook.hHook, nCode, wParam, lParam);
                } // if
                else
                {
                    string strDebug = "x = " + MyMouseHookStruct.pt.x.ToString("d") + "  y = " + MyMouseHookStruct.pt.y.ToString("d");
                    return MouseHook.CallNextHookEx(MouseHook.hHook, nCode, wParam, lParam);
                } // else
            } // else
        }// MouseHookProc()

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Mono raises Load again when the handle is made anew (MakeVisibleFirstTime); the
            // form is set up, and the adapter search started, once.
            if (m_bIsLoaded)
                return;
            m_bIsLoaded = true;
            // Runs before InitAllCharts so that the charts are docked into grouper2 in the order
            // HandlePanelLogic sets.
            HandlePanelLogic();

            splitContainer1.BorderStyle = BorderStyle.None;
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            PECharts.Helper.ToolStrip_NormalColors(null, menuStrip1);
            PECharts.Helper.ToolStrip_NormalColors(toolStrip2, null);
            PECharts.Helper.ToolStrip_NormalColors(toolStrip3, null);

            InitAllCharts();
            HandleButtonLogic_Charts();

            // Initial recording state: only Start is available, because nothing has been recorded
            // yet.
            btnStartRecording.Enabled = true;
            btnStopRecording.Enabled = false;
            btnSaveRecording.Enabled = false;
            HandleButtonLogic_Recording();

            // One-shot delay of 2000 ms before the adapter search in timerInitNetSurveyor_Tick, so
            // the form finishes loading first.
            timerInitNetSurveyor.Interval = 2000;
            timerInitNetSurveyor.Enabled = true;
        }// frmMain_Load()

        /// <summary>
        /// Under Mono the main form's window keeps the disabled state that it was made with (the
        /// designer starts the form disabled), so it is made anew the first time the form is enabled.
        /// </summary>
        private void frmMain_EnabledChanged(object sender, System.EventArgs e)
        {
            if (Enabled)
            {
                // Removing itself keeps RecreateHandle to the first enable. Otherwise each later
                // enable would rebuild the window and raise Load again.
                EnabledChanged -= new System.EventHandler(frmMain_EnabledChanged);
                RecreateHandle();
            }
        }// frmMain_EnabledChanged()

        /// <summary>
        /// Also called directly by the Exit menu and by failed start-up, with a null event argument
        /// that is never read. The Idle handler is removed first so that OnIdle cannot start the
        /// chart timers during teardown, and the logger is closed before the process ends.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Idle -= idleEventHandler;
            IsFormClosing = true;
            if (m_oAutoLogger != null)
            {
                m_oAutoLogger.Close();
            } // if
            DisposePeCharts();
            // Ends the process at once with exit code 1, so nothing after this call or in the
            // caller runs.
            Environment.Exit(1);
        }// frmMain_FormClosed()

        /// <summary>
        /// Re-runs the scan pipeline on a shallow clone of the last-known list, so that grid check
        /// changes, a new sort order or a snapshot request take effect without waiting for a scan.
        /// The BssidInfo objects themselves are shared with the list and get their IsChecked and
        /// NoSignal values rewritten.
        /// </summary>
        private void Force_BssidListScanCompleted(ArrayList aoBssidInfos_LKG)
        {
            ArrayList aoBssidInfos = new ArrayList();
            aoBssidInfos.Clear();
            aoBssidInfos = (ArrayList)aoBssidInfos_LKG.Clone();
            // With no scan data yet, for example straight after ResetAllCharts, there is nothing
            // to redraw.
            if (aoBssidInfos.Count == 0)
            {
                // nothing to do here
                return;
            } // if
            BssidListScanCompleted_I(aoBssidInfos);
        }// Force_BssidListScanCompleted()

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMain_FormClosed(sender, null);
        }// exitToolStripMenuItem_Click()

        private void btnViewAdapterInformation_Click(object sender, EventArgs e)
        {
            VellaTra.BrineTec.BssidInfo.frmAdapterInfo frm = new VellaTra.BrineTec.BssidInfo.frmAdapterInfo("NetSurveyor");
            frm.ShowDialog();
        }// btnViewAdapterInformation_Click()

        private void btnPause_Click(object sender, EventArgs e)
        {
            // Pause is a static flag on the base form. While it is set, BssidListScanCompleted_I
            // stores results but neither flags new data nor counts the scan, and
            // timerProgressBar_Tick stops advancing. Each click flips it and relabels the button.
            if (!VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning)
            {
                VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning = true;
                btnPause.Text = "Start BSSID Scanning";
                btnPause.BackColor = Color.LightSalmon;
            } // if
            else
            {
                VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning = false;
                btnPause.Text = "Pause BSSID Scanning";
                btnPause.BackColor = Color.Transparent;
            } // else
        }// btnPause_Click()

        /// <summary>
        /// Makes the four sort items act as radio buttons, with exactly one checked. The new order
        /// is applied the next time BssidListScanCompleted_I runs, on the next scan or forced
        /// re-run.
        /// </summary>
        private void btnSortByXXXX_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnSortAlphabetically))
            {
                btnSortAlphabetically.Checked = true;
                btnSortByBeaconStrength.Checked = false;
                btnSortByBssid.Checked = false;
                btnSortByChannel.Checked = false;
            } // if
            else if (sender.Equals(btnSortByBssid))
            {
                btnSortAlphabetically.Checked = false;
                btnSortByBeaconStrength.Checked = false;
                btnSortByBssid.Checked = true;
                btnSortByChannel.Checked = false;
            } // else if
            else if (sender.Equals(btnSortByChannel))
            {
                btnSortAlphabetically.Checked = false;
                btnSortByBeaconStrength.Checked = false;
                btnSortByBssid.Checked = false;
                btnSortByChannel.Checked = true;
            } // else if
            else if (sender.Equals(btnSortByBeaconStrength))
            {
                btnSortAlphabetically.Checked = false;
                btnSortByBeaconStrength.Checked = true;
                btnSortByBssid.Checked = false;
                btnSortByChannel.Checked = false;
            } // else if
        }// btnSortByXXXX_Click()

        private void glacialAPs_ColumnClickedEvent(object source, GridCtrl.ClickEventArgs e)
        {
            // Column indices follow the designer's grid: 0 is SSID, 1 is BSSID, 2 is channel and 3
            // is beacon strength in dBm. Clicks on the other columns do not change the sort.
            switch (e.ColumnIndex)
            {
            case 0:
                btnSortByXXXX_Click(btnSortAlphabetically, null);
                break;
            case 1:
                btnSortByXXXX_Click(btnSortByBssid, null);
                break;
            case 2:
                btnSortByXXXX_Click(btnSortByChannel, null);
                break;
            case 3:
                btnSortByXXXX_Click(btnSortByBeaconStrength, null);
                break;
            default:
                break;
            } // switch (e.ColumnIndex)
        }// glacialAPs_ColumnClickedEvent()

        /// <summary>
        /// Shared Click handler for the six chart buttons. The order matters: visibility is
        /// switched first, and the button states are then derived from it.
        /// </summary>
        private void btnXXXX_Click(object sender, EventArgs e)
        {
            HandleChartButtonPress(sender);
            HandleButtonLogic_Charts();
        }// btnXXXX_Click()

        /// <summary>
        /// Ticks the check box in column 0, the SSID column and the only one the designer gives
        /// check boxes, on every row. It then re-runs the pipeline so IsChecked is read back from
        /// the grid into every BssidInfo and the charts.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (GridCtrl.GLItem item in glacialAPs.Items)
            {
                item.SubItems[0].Checked = true;
            } // foreach
            glacialAPs.Refresh();
            Force_BssidListScanCompleted(m_aoBssidInfos_LKG);
        }// btnSelectAll_Click()

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (GridCtrl.GLItem item in glacialAPs.Items)
            {
                item.SubItems[0].Checked = false;
            } // foreach
            glacialAPs.Refresh();
            Force_BssidListScanCompleted(m_aoBssidInfos_LKG);
        }// btnUnselectAll_Click()

        /// <summary>
        /// Any click on the grid, including a check box toggle, re-runs the pipeline, so a changed
        /// check state reaches the charts at once.
        /// </summary>
        private void glacialAPs_Click(object sender, EventArgs e)
        {
            GridCtrl.GlacialList Grid = (GridCtrl.GlacialList)sender;
            foreach (GridCtrl.GLItem item in Grid.Items)
            {
                if (item.Selected)
                {
                    string strBssid = item.SubItems[1].Text;
                } // if
            } // foreach
            Grid.Refresh();
            Force_BssidListScanCompleted(m_aoBssidInfos_LKG);
        }// glacialAPs_Click()

        /// <summary>
        /// Requests a new snapshot for the differential chart, then forces a re-run so the chain
        /// passes the request on without waiting for the next scan.
        /// </summary>
        private void btnRefreshSnapshot_Click(object sender, EventArgs e)
        {
            m_bUpdateSnapshotBssidInfos_Pego5 = true;
            Force_BssidListScanCompleted(m_aoBssidInfos_LKG);
        }// btnRefreshSnapshot_Click()

        private void btnAboutNetSurveyor_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }// btnAboutNetSurveyor_Click()

        /// <summary>
        /// Shared handler for the three Logging items, acting as a small state machine. Start opens
        /// the recorder only if it is not already recording and Open succeeds, and then allows only
        /// Stop. Stop closes any open recording and allows Save only if at least one scan was
        /// recorded. Save allows Start and Save again once a file path comes back.
        /// </summary>
        public void btnRecorder_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnStartRecording))
            {
                if (!VellaTra.BrineTec.BssidInfo.AutoLogging.IsRecording())
                {
                    // Two fixed codes and the version string are passed to the recorder as they
                    // stand.
                    int iFirstCode = 1733;
                    string strFirstCode = iFirstCode.ToString();
                    int iSecondCode = 436;
                    string strSecondCode = iSecondCode.ToString();
                    string strAppVersion = PECharts.PEChartGlobals.AppVersionString;
                    if (m_oAutoLogger.Open(strFirstCode, strSecondCode, strAppVersion))
                    {
                        btnStartRecording.Enabled = false;
                        btnStopRecording.Enabled = true;
                        btnSaveRecording.Enabled = false;
                    } // if
                } // if
            } // if
            else if (sender.Equals(btnStopRecording))
            {
                if (VellaTra.BrineTec.BssidInfo.AutoLogging.IsRecording())
                {
                    m_oAutoLogger.Close();
                } // if
                btnStartRecording.Enabled = true;
                btnStopRecording.Enabled = false;
                if (VellaTra.BrineTec.BssidInfo.AutoLogging.NumberOfScans > 0)
                {
                    btnSaveRecording.Enabled = true;
                } // if
                else
                {
                    btnSaveRecording.Enabled = false;
                } // else
            } // else if
            else if (sender.Equals(btnSaveRecording))
            {
                string strSavedFile = Helper.btnSaveRecording_Click();
                // A null or empty path, such as after a cancelled save dialog, leaves the item
                // states unchanged.
                if (strSavedFile != null && strSavedFile.Length > 0)
                {
                    btnStartRecording.Enabled = true;
                    btnStopRecording.Enabled = false;
                    btnSaveRecording.Enabled = true;
                } // if
            } // else if
            HandleButtonLogic_Recording();
        }// btnRecorder_Click()

        /// <summary>
        /// Starts the player program found next to this executable, and does nothing if it is not
        /// there. Scanning must be paused first: the user is asked, and a No answer cancels the
        /// launch.
        /// </summary>
        private void btnNetPlayer_Click(object sender, EventArgs e)
        {
            string strPlayerExe = Application.StartupPath + "\\NetPlayer.exe";
            if (File.Exists(strPlayerExe))
            {
                if (!VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning)
                {
                    // need to ask the user to pause, or dont launch the Net Player
                    frmLaunchDataPlayer frm = new frmLaunchDataPlayer();
                    if (DialogResult.Yes == frm.ShowDialog())
                    {
                        // btnPause_Click toggles the flag, so this call pauses only because the
                        // check above found scanning running.
                        btnPause_Click(null, null);
                    } // if
                    else
                    {
                        return;
                    } // else
                } // if
                if (File.Exists(strPlayerExe))
                {
                    Process.Start(strPlayerExe);
                } // if
            } // if
        }// btnNetPlayer_Click()

        private void btnResetCharts_Click(object sender, EventArgs e)
        {
            ResetAllCharts();
        }// btnResetCharts_Click()

        private void btnOnlineHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from opening the help file is ignored, so the menu item then
                // simply does nothing.
                Help.ShowHelp(m_frmHelp, Application.StartupPath + "\\NetSurveyor.chm", HelpNavigator.TableOfContents);
            } // try
            catch (System.Exception)
            {
            } // catch
        }// btnOnlineHelp_Click()

        /// <summary>
        /// If the dialog is cancelled, FileName stays empty and no report is made. Otherwise the
        /// PDF is built from the grid and opened with the program the shell associates with it.
        /// </summary>
        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Adobe PDF Files|*.pdf";
            dlg.Title = "NetSurveyor Information As An Adobe PDF File (*.pdf)";
            dlg.InitialDirectory = Application.StartupPath + "\\DataFiles";
            Directory.CreateDirectory(dlg.InitialDirectory);
            dlg.ShowDialog();

            string strReportFile = dlg.FileName;
            if (strReportFile != "")
            {
                new CreateReport(strReportFile, GridAccessPoints);
            } // if
            if (File.Exists(strReportFile))
            {
                Process.Start(strReportFile);
            } // if
        }// btnCreateReport_Click()

        /// <summary>
        /// Lets the user pick an existing PDF under DataFiles and opens it with the shell's
        /// associated program. A cancelled dialog does nothing.
        /// </summary>
        private void btnOpenReport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Adobe PDF Files|*.pdf";
            dlg.Title = "Select An Adobe PDF File (*.pdf)";
            dlg.InitialDirectory = Application.StartupPath + "\\DataFiles";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.CheckPathExists = true;
            dlg.AddExtension = true;
            dlg.ValidateNames = true;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                string strReportFile = dlg.FileName;
                if (File.Exists(strReportFile))
                {
                    Process.Start(strReportFile);
                } // if
            } // if
        }// btnOpenReport_Click()

        private void HandleButtonLogic_Recording()
        {
            if (btnStartRecording.Enabled)
            {
                btnStartRecording.BackColor = Color.Transparent;
            }
            else
            {
                btnStartRecording.BackColor = Color.Transparent;
            }

            if (btnStopRecording.Enabled)
            {
                btnStopRecording.BackColor = Color.Transparent;
            }
            else
            {
                btnStopRecording.BackColor = Color.Transparent;
            }

            if (btnSaveRecording.Enabled)
            {
                btnSaveRecording.BackColor = Color.Transparent;
            }
            else
            {
                btnSaveRecording.BackColor = Color.Transparent;
            }
        }// HandleButtonLogic_Recording()

        /// <summary>
        /// MouseUp handler for the grid, the heatmap and the differential chart, the controls the
        /// designer wires to it. Only a right button opens a popup menu. The click position is
        /// relative to the clicked control, so a vertical offset moves it into form coordinates for
        /// the menu.
        /// </summary>
        private void Pesgo_MouseUp(object sender, MouseEventArgs e)
        {
            int iOffsetY = 0;
            this.Cursor = Cursors.Default;
            base.OnMouseUp(e);

            if (e.Button != MouseButtons.Right)
                return;

            if (sender.Equals(m_oGridAccessPoints))
            {
                // The grid sits just below the menu strip, so its height is added. With the
                // designer's height of 24, a click at y = 10 opens the menu at y = 34.
                iOffsetY = menuStrip1.Size.Height;
                ShowPopupMenu(sender, e.X, e.Y + iOffsetY);
            } // if
            else if (sender.Equals(m_opeDifferentialAccessPoints))
            {
                // The chart sits below the grid pane, the chart toolbar and the top of grouper2,
                // with 10 pixels more. With a splitter of 132, a toolbar of 25 and grouper2 at y =
                // 30, the offset is 132 + 25 + 30 + 10 = 197.
                iOffsetY = splitContainer1.SplitterDistance + toolStrip2.Size.Height + grouper2.Location.Y + 10;
                ShowPopupMenu(sender, e.X, e.Y + iOffsetY);
            } // else if
            else if (sender.Equals(m_opeContourMap))
            {
                iOffsetY = splitContainer1.SplitterDistance + toolStrip2.Size.Height + grouper2.Location.Y + 10;
                ShowPopupMenu(sender, e.X, e.Y + iOffsetY);
            } // else if
        }// Pesgo_MouseUp()

        /// <summary>
        /// Finds the chart library's native object handle for the chart control that raised a
        /// popup, which the export call needs. Any other sender, such as the grid, gets -1.
        /// </summary>
        private int GetPeObject(object sender)
        {
            int hObject = -1;
            if (sender.Equals(m_opeTimecourseAccessPoints))
            {
                hObject = m_opeTimecourseAccessPoints.PeSpecial.HObject;
            }
            else if (sender.Equals(m_opeDifferentialAccessPoints))
            {
                hObject = m_opeDifferentialAccessPoints.PeSpecial.HObject;
            }
            else if (sender.Equals(m_opeChannelUsage))
            {
                hObject = m_opeChannelUsage.PeSpecial.HObject;
            }
            else if (sender.Equals(m_opeTimecourseChannels))
            {
                hObject = m_opeTimecourseChannels.PeSpecial.HObject;
            }
            else if (sender.Equals(m_opeContourMap))
            {
                hObject = m_opeContourMap.PeSpecial.HObject;
            }
            else if (sender.Equals(m_opeChannelSpectrogram))
            {
                hObject = m_opeChannelSpectrogram.PeSpecial.HObject;
            }
            return hObject;
        }// GetPeObject()

        /// <summary>
        /// Stores the sender where menuItem_Click can find it, disposes all seven popup menus and
        /// rebuilds each with the same colors and its own items. It then shows only the menu whose
        /// control matches the sender, at x and y in form coordinates. A sender that matches no
        /// control builds the menus but shows none.
        /// </summary>
        private void ShowPopupMenu(object sender, int x, int y)
        {
            Globals.PopupSenderObject = sender;

            // throw away the menus of the previous popup
            if (popupMenu_TimecourseAccessPoints != null)
            {
                popupMenu_TimecourseAccessPoints.Dispose();
                popupMenu_TimecourseAccessPoints = null;
            }
            if (popupMenu_DifferentialAccessPoints != null)
            {
                popupMenu_DifferentialAccessPoints.Dispose();
                popupMenu_DifferentialAccessPoints = null;
            }
            if (popupMenu_ChannelUsage != null)
            {
                popupMenu_ChannelUsage.Dispose();
                popupMenu_ChannelUsage = null;
            }
            if (popupMenu_TimecourseChannels != null)
            {
                popupMenu_TimecourseChannels.Dispose();
                popupMenu_TimecourseChannels = null;
            }
            if (popupMenu_ContourMap != null)
            {
                popupMenu_ContourMap.Dispose();
                popupMenu_ContourMap = null;
            }
            if (popupMenu_ChannelSpectrogram != null)
            {
                popupMenu_ChannelSpectrogram.Dispose();
                popupMenu_ChannelSpectrogram = null;
            }
            if (popupMenu_BssidGrid != null)
            {
                popupMenu_BssidGrid.Dispose();
                popupMenu_BssidGrid = null;
            }

            // AP timecourse
            if (popupMenu_TimecourseAccessPoints == null)
            {
                popupMenu_TimecourseAccessPoints = new MenuControls.FlatPopupMenu();
                popupMenu_TimecourseAccessPoints.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_TimecourseAccessPoints.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_TimecourseAccessPoints.TextColor = Color.Black;
                popupMenu_TimecourseAccessPoints.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_TimecourseAccessPoints.HoverTextColor = Color.White;
                popupMenu_TimecourseAccessPoints.HoverBorderColor = Color.Red;
                popupMenu_TimecourseAccessPoints.EnableBorderDrawing = false;
                popupMenu_TimecourseAccessPoints.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemExport = new MenuControls.FlatMenuItem();
                // Each item also keeps its sender, but menuItem_Click reads the sender from
                // Globals.PopupSenderObject.
                itemExport.Sender = sender;
                itemExport.Text = "Export Data...";
                AddLink(itemExport);
                popupMenu_TimecourseAccessPoints.MenuItems.Add(itemExport);
                popupMenu_TimecourseAccessPoints.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // AP differentials
            if (popupMenu_DifferentialAccessPoints == null)
            {
                popupMenu_DifferentialAccessPoints = new MenuControls.FlatPopupMenu();
                popupMenu_DifferentialAccessPoints.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_DifferentialAccessPoints.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_DifferentialAccessPoints.TextColor = Color.Black;
                popupMenu_DifferentialAccessPoints.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_DifferentialAccessPoints.HoverTextColor = Color.White;
                popupMenu_DifferentialAccessPoints.HoverBorderColor = Color.Red;
                popupMenu_DifferentialAccessPoints.EnableBorderDrawing = false;
                popupMenu_DifferentialAccessPoints.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemRefresh = new MenuControls.FlatMenuItem();
                itemRefresh.Sender = sender;
                itemRefresh.Text = "Refresh Snapshot";
                AddLink(itemRefresh);
                popupMenu_DifferentialAccessPoints.MenuItems.Add(itemRefresh);
                popupMenu_DifferentialAccessPoints.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // channel usage
            if (popupMenu_ChannelUsage == null)
            {
                popupMenu_ChannelUsage = new MenuControls.FlatPopupMenu();
                popupMenu_ChannelUsage.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_ChannelUsage.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_ChannelUsage.TextColor = Color.Black;
                popupMenu_ChannelUsage.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_ChannelUsage.HoverTextColor = Color.White;
                popupMenu_ChannelUsage.HoverBorderColor = Color.Red;
                popupMenu_ChannelUsage.EnableBorderDrawing = false;
                popupMenu_ChannelUsage.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemExport = new MenuControls.FlatMenuItem();
                itemExport.Sender = sender;
                itemExport.Text = "Export Data...";
                AddLink(itemExport);
                popupMenu_ChannelUsage.MenuItems.Add(itemExport);
                popupMenu_ChannelUsage.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // channel timecourse
            if (popupMenu_TimecourseChannels == null)
            {
                popupMenu_TimecourseChannels = new MenuControls.FlatPopupMenu();
                popupMenu_TimecourseChannels.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_TimecourseChannels.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_TimecourseChannels.TextColor = Color.Black;
                popupMenu_TimecourseChannels.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_TimecourseChannels.HoverTextColor = Color.White;
                popupMenu_TimecourseChannels.HoverBorderColor = Color.Red;
                popupMenu_TimecourseChannels.EnableBorderDrawing = false;
                popupMenu_TimecourseChannels.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemExport = new MenuControls.FlatMenuItem();
                itemExport.Sender = sender;
                itemExport.Text = "Export Data...";
                AddLink(itemExport);
                popupMenu_TimecourseChannels.MenuItems.Add(itemExport);
                popupMenu_TimecourseChannels.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // heatmap
            if (popupMenu_ContourMap == null)
            {
                popupMenu_ContourMap = new MenuControls.FlatPopupMenu();
                popupMenu_ContourMap.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_ContourMap.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_ContourMap.TextColor = Color.Black;
                popupMenu_ContourMap.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_ContourMap.HoverTextColor = Color.White;
                popupMenu_ContourMap.HoverBorderColor = Color.Red;
                popupMenu_ContourMap.EnableBorderDrawing = false;
                popupMenu_ContourMap.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemRescale = new MenuControls.FlatMenuItem();
                itemRescale.Sender = sender;
                itemRescale.Text = "Rescale Heatmap...";
                AddLink(itemRescale);
                popupMenu_ContourMap.MenuItems.Add(itemRescale);
                popupMenu_ContourMap.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // spectrogram
            if (popupMenu_ChannelSpectrogram == null)
            {
                popupMenu_ChannelSpectrogram = new MenuControls.FlatPopupMenu();
                popupMenu_ChannelSpectrogram.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_ChannelSpectrogram.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_ChannelSpectrogram.TextColor = Color.Black;
                popupMenu_ChannelSpectrogram.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_ChannelSpectrogram.HoverTextColor = Color.White;
                popupMenu_ChannelSpectrogram.HoverBorderColor = Color.Red;
                popupMenu_ChannelSpectrogram.EnableBorderDrawing = false;
                popupMenu_ChannelSpectrogram.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemExport = new MenuControls.FlatMenuItem();
                itemExport.Sender = sender;
                itemExport.Text = "Export Data...";
                AddLink(itemExport);
                popupMenu_ChannelSpectrogram.MenuItems.Add(itemExport);
                popupMenu_ChannelSpectrogram.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // grid of access points
            if (popupMenu_BssidGrid == null)
            {
                popupMenu_BssidGrid = new MenuControls.FlatPopupMenu();
                popupMenu_BssidGrid.BackGradientColor = new MenuControls.GradientColor(Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215), LinearGradientMode.Vertical);
                popupMenu_BssidGrid.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_BssidGrid.TextColor = Color.Black;
                popupMenu_BssidGrid.HoverBackGradientColor = new MenuControls.GradientColor(Color.FromArgb(147, 176, 216));
                popupMenu_BssidGrid.HoverTextColor = Color.White;
                popupMenu_BssidGrid.HoverBorderColor = Color.Red;
                popupMenu_BssidGrid.EnableBorderDrawing = false;
                popupMenu_BssidGrid.EnableHoverBackDrawing = false;

                MenuControls.FlatMenuItem itemCheckAll = new MenuControls.FlatMenuItem();
                itemCheckAll.Sender = sender;
                // Item text is the command, since menuItem_Click dispatches on the text.
                itemCheckAll.Text = "Check All";
                AddLink(itemCheckAll);

                MenuControls.FlatMenuItem itemUncheckAll = new MenuControls.FlatMenuItem();
                itemUncheckAll.Sender = sender;
                itemUncheckAll.Text = "Uncheck All";
                AddLink(itemUncheckAll);

                popupMenu_BssidGrid.MenuItems.Add(itemCheckAll);
                popupMenu_BssidGrid.MenuItems.AddSeparator();
                popupMenu_BssidGrid.MenuItems.Add(itemUncheckAll);
                popupMenu_BssidGrid.CurrentMenuItemChange += new MenuControls.CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            } // if

            // show the menu that belongs to the sender
            if (sender.Equals(m_opeTimecourseAccessPoints))
            {
                popupMenu_TimecourseAccessPoints.Location = new Point(x, y);
                popupMenu_TimecourseAccessPoints.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_opeDifferentialAccessPoints))
            {
                popupMenu_DifferentialAccessPoints.Location = new Point(x, y);
                popupMenu_DifferentialAccessPoints.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_opeChannelUsage))
            {
                popupMenu_ChannelUsage.Location = new Point(x, y);
                popupMenu_ChannelUsage.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_opeTimecourseChannels))
            {
                popupMenu_TimecourseChannels.Location = new Point(x, y);
                popupMenu_TimecourseChannels.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_opeContourMap))
            {
                popupMenu_ContourMap.Location = new Point(x, y);
                popupMenu_ContourMap.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_opeChannelSpectrogram))
            {
                popupMenu_ChannelSpectrogram.Location = new Point(x, y);
                popupMenu_ChannelSpectrogram.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(m_oGridAccessPoints))
            {
                popupMenu_BssidGrid.Location = new Point(x, y);
                popupMenu_BssidGrid.TrackPopupMenu(this, x, y);
            }
        }// ShowPopupMenu()

        private MenuControls.FlatMenuItem AddLinkItem(MenuControls.FlatMenuItem menuItem, string text, string url)
        {
            MenuControls.FlatMenuItem linkItem = new MenuControls.FlatMenuItem();
            linkItem.Text = text;
            menuItem.MenuItems.Add(linkItem);
            AddLink(linkItem);
            return linkItem;
        }// AddLinkItem()

        /// <summary>
        /// Every popup item shares the one click handler, which tells the commands apart only by
        /// their text.
        /// </summary>
        private void AddLink(MenuControls.FlatMenuItem menuItem)
        {
            menuItem.Click += new EventHandler(menuItem_Click);
        }// AddLink()

        // Generic popup event handler
        private void menuItem_Click(object obj, EventArgs e)
        {
            MenuControls.FlatMenuItem menuItem = obj as MenuControls.FlatMenuItem;
            object oSender = Globals.PopupSenderObject;
            if (menuItem == null)
                return;

            // Contains is case-sensitive, so "Uncheck All" does not match the "Check All" test
            // below, because of the capital C. Renaming an item must keep these tests distinct and
            // in an order that works.
            if (menuItem.Text.Contains("Export"))
            {
                int hObject = GetPeObject(oSender);
                // Opens the chart library's own export dialog for the chart under the popup.
                Gigasoft.ProEssentials.Api.PElaunchexport(hObject);
            } // if
            else if (menuItem.Text.Contains("Rescale Heatmap"))
            {
                // Reference comparison: the rescale dialog opens only if the popup came from the
                // heatmap control.
                if (Pesgo2_Heatmap == Globals.PopupSenderObject)
                {
                    frmHeatmapScale frm = new frmHeatmapScale(m_ContourMap);
                    frm.ShowDialog();
                } // if
            } // else if
            else if (menuItem.Text.Contains("Refresh Snapshot"))
            {
                btnRefreshSnapshot_Click(oSender, null);
            } // else if
            else if (menuItem.Text.Contains("Check All"))
            {
                btnSelectAll_Click(oSender, null);
            } // else if
            else if (menuItem.Text.Contains("Uncheck All"))
            {
                btnUnselectAll_Click(oSender, null);
            } // else if
        }// menuItem_Click()

        private void menuBar_CurrentMenuItemChange(object obj, MenuControls.CurrentMenuItemChangeEventArgs e)
        {
            object currentMenuItem = e.CurrentMenuItem;
        }// menuBar_CurrentMenuItemChange()

        private void timerForTesting_Tick(object sender, EventArgs e)
        {
            timerForTesting.Enabled = false;
        }// timerForTesting_Tick()

        private void timerInitNetSurveyor_Tick(object sender, EventArgs e)
        {
            // One-shot: it turns itself off first so that start-up runs once.
            timerInitNetSurveyor.Enabled = false;

            VellaTra.BrineTec.BssidInfo.BssidInfo.ApplicationName = "NetSurveyor";
            VellaTra.BrineTec.BssidInfo.BssidInfo.AppSupportsDemoMode = true;
            // If no adapter can be used and the user agrees to demo mode, the simulator is
            // switched on and start-up is tried once more. Any other failure closes the form, and
            // that ends the process, so the window is made visible only after a successful start.
            if (!InitNetSurveyor())
            {
                if (VellaTra.BrineTec.BssidInfo.BssidInfo.UserWishesToUseDemoMode)
                {
                    // no adapter, so fall back on the simulator
                    VellaTra.BrineTec.BssidInfo.frmBssidInfo.UseSimulationMode = true;
                    if (!InitNetSurveyor())
                    {
                        frmMain_FormClosed(sender, null);
                    } // if
                } // if
                else
                {
                    frmMain_FormClosed(sender, null);
                } // else
            } // if

            MakeVisibleFirstTime();
            timerForTesting.Enabled = false;
            timerForTesting.Interval = 500;
        }// timerInitNetSurveyor_Tick()

        /// <summary>
        /// Moves the toolbar progress bar one step each time a scan-progress event enabled the
        /// timer, and then turns the timer off, so each event gives one step. Nothing moves while
        /// scanning is paused.
        /// </summary>
        private void timerProgressBar_Tick(object sender, EventArgs e)
        {
            timerProgressBar.Enabled = false;
            frmMain Frame = m_MainForm;

            if (VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning)
                return;

            // advance the progress bar
            try
            {
                // Steps are a tenth of Maximum and wrap to zero once past it. With the default
                // Maximum of 100, the value goes 90, 100, then 0, because 110 exceeds 100 but 100
                // does not.
                int iValue = Frame.toolProgressBar.Value + Frame.toolProgressBar.Maximum / 10;
                if (iValue > Frame.toolProgressBar.Maximum)
                {
                    iValue = 0;
                } // if
                Frame.toolProgressBar.Value = iValue;
            } // try
            catch (System.Exception)
            {
            } // catch
        }// timerProgressBar_Tick()

        // the chart timers run one after another, each starts the next
        private void timerBssidGrid_Tick(object sender, EventArgs e)
        {
            // Each timer in the chain turns itself off before its work and turns on the next at
            // the end. Each has a 5 ms interval in the designer, so every step runs at least one
            // interval after the one before, giving the UI thread time between the updates.
            timerBssidGrid.Enabled = false;
            PECharts.NetSurveyorBssidGrid.UpdateGridOfAccessPoints(glacialAPs, m_aoBssidInfos_LKG, SplitContainer1);
            timerTimecourseAccessPoints.Enabled = true;
        }// timerBssidGrid_Tick()

        private void timerTimecourseAccessPoints_Tick(object sender, EventArgs e)
        {
            timerTimecourseAccessPoints.Enabled = false;
            DateTime dtNow = DateTime.Now;
            double dNow = dtNow.ToOADate();
            // Timecourse points are stamped with the current time as an OLE date, as in
            // InitNutzHighlevelGraphs.
            m_TimecourseAccessPointsChart.UpdateChart(m_aoBssidInfos_LKG, dNow, GridAccessPoints);
            timerDifferentialAccessPoints.Enabled = true;
        }// timerTimecourseAccessPoints_Tick()

        private void timerDifferentialAccessPoints_Tick(object sender, EventArgs e)
        {
            timerDifferentialAccessPoints.Enabled = false;
            // The snapshot flag is passed by reference, so the differential chart can change the
            // shared value.
            m_DifferentialAccessPointsChart.UpdateChart(GridAccessPoints, m_aoBssidInfos_LKG, ref m_bUpdateSnapshotBssidInfos_Pego5);
            timerChannelUsage.Enabled = true;
        }// timerDifferentialAccessPoints_Tick()

        private void timerChannelUsage_Tick(object sender, EventArgs e)
        {
            timerChannelUsage.Enabled = false;
            m_ChannelUsageChart.UpdateChart(GridAccessPoints, m_aoBssidInfos_LKG);
            timerTimecourseChannels.Enabled = true;
        }// timerChannelUsage_Tick()

        private void timerTimecourseChannels_Tick(object sender, EventArgs e)
        {
            timerTimecourseChannels.Enabled = false;
            m_TimecourseChannels.UpdateChart(GridAccessPoints, m_aoBssidInfos_LKG);
            timerContourMap.Enabled = true;
        }// timerTimecourseChannels_Tick()

        private void timerContourMap_Tick(object sender, EventArgs e)
        {
            timerContourMap.Enabled = false;
            // The circular heatmap buffer is filled from the current scan first; UpdateData then
            // adds it as the next sweep of one scan's worth of points.
            m_ContourMap.UpdateCircQHeatMap(GridAccessPoints, m_aoBssidInfos_LKG);
            m_ContourMap.UpdateData((PECharts.ChannelHeatmap.NCHANNELS + 1) * PECharts.ChannelHeatmap.POINTS_PER_CHANNEL, PECharts.ContourData.AddNextSweep);
            timerChannelSpectrogram.Enabled = true;
        }// timerContourMap_Tick()

        private void timerChannelSpectrogram_Tick(object sender, EventArgs e)
        {
            // Last link in the chain. It starts no timer, so the next round waits for OnIdle to
            // see new data.
            timerChannelSpectrogram.Enabled = false;
            m_ChannelSpectrogram.UpdateCircQSpectrogram(GridAccessPoints, m_aoBssidInfos_LKG);
            m_ChannelSpectrogram.UpdateData(Pe3do1_ChannelSpectrogram);
        }// timerChannelSpectrogram_Tick()

        /// <summary>
        /// Runs whenever the message queue goes empty. A scan that arrived since the last refresh
        /// starts the chart timer chain from its first link, the grid.
        /// </summary>
        private void OnIdle(object sender, EventArgs e)
        {
            if (m_bNewDataIsAvailable)
            {
                m_bNewDataIsAvailable = false;
                timerBssidGrid.Enabled = true;
            } // if
        }// OnIdle()

        /// <summary>
        /// Only enables the progress timer; the step itself happens in timerProgressBar_Tick on the
        /// UI thread.
        /// </summary>
        public override void UIDelegate_UpdateProgressBar(object sender, VellaTra.BrineTec.BssidInfo.MyEventArgs e)
        {
            timerProgressBar.Enabled = true;
        }// UIDelegate_UpdateProgressBar()

        /// <summary>
        /// Marks adapter start-up as done and starts the shared scan instance for this program
        /// through the base form.
        /// </summary>
        public override void UIDelegate_InitializationCompleted(object sender, VellaTra.BrineTec.BssidInfo.MyEventArgs e)
        {
            frmMain Frame = m_MainForm;
            Frame.Is80211InitCompleted = true;
            Frame.InitInstance_C(VellaTra.BrineTec.BssidInfo.WhichAppIsRunning.NetSurveyor);
        }// UIDelegate_InitializationCompleted()

        /// <summary>
        /// Handles every scan, whether real or forced. It sorts the list by the checked sort item
        /// and writes the grid's current check and no-signal states onto each BssidInfo. It then
        /// stores a shallow clone as the last-known list and, unless paused, flags new data for
        /// OnIdle and counts the scan.
        /// </summary>
        public override void BssidListScanCompleted_I(ArrayList aoBssidInfos)
        {
            VellaTra.BrineTec.BssidInfo.WLANInfo.SortBssidInfos_Ssid(ref aoBssidInfos);
            if (btnSortAlphabetically.Checked)
            {
                VellaTra.BrineTec.BssidInfo.WLANInfo.SortBssidInfos_Ssid(ref aoBssidInfos);
            } // if
            if (btnSortByBeaconStrength.Checked)
            {
                VellaTra.BrineTec.BssidInfo.WLANInfo.SortBssidInfos_Rssi(ref aoBssidInfos);
            } // if
            if (btnSortByBssid.Checked)
            {
                VellaTra.BrineTec.BssidInfo.WLANInfo.SortBssidInfos_Bssid(ref aoBssidInfos);
            } // if
            if (btnSortByChannel.Checked)
            {
                VellaTra.BrineTec.BssidInfo.WLANInfo.SortBssidInfos_Channel(ref aoBssidInfos);
            } // if

            frmMain Frame = m_MainForm;
            if (Frame == null)
                return;

            // The form is enabled on the call that sees the counter at 1 or more. With scanning
            // running, the first call counts 0 and leaves the form disabled, and the second call
            // closes the splash, hides the wait window and enables the form. That first enable
            // also triggers frmMain_EnabledChanged.
            if (m_uiBssidScanCounter >= 1)
            {
                if (VellaTra.BrineTec.BssidInfo.frmSplash.Instance != null)
                {
                    // disable the splash screen
                    VellaTra.BrineTec.BssidInfo.frmSplash.CloseSplash();
                } // if

                VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_frmWaitBssidScan.Hide();
                this.Enabled = true;
            } // if

            foreach (VellaTra.BrineTec.BssidInfo.BssidInfo oBssidInfo in aoBssidInfos)
            {
                bool bIsChecked = VellaTra.BrineTec.BssidInfo.Helper.IsCurrentlyChecked(oBssidInfo, Frame.glacialAPs);
                if (bIsChecked)
                {
                    // Check state is stored as the strings "YES" and "NO", not as a bool, so code
                    // that reads IsChecked must compare against these strings.
                    oBssidInfo.IsChecked = "YES";
                } // if
                else
                {
                    oBssidInfo.IsChecked = "NO";
                } // else

                oBssidInfo.NoSignal = VellaTra.BrineTec.BssidInfo.Helper.IsCurrentlyNoSignal(oBssidInfo, Frame.glacialAPs);
            } // foreach

            // The first scan after start or reset always requests a new snapshot for the
            // differential chart.
            if (m_uiBssidScanCounter == 0)
            {
                m_bUpdateSnapshotBssidInfos_Pego5 = true;
            } // if (m_uiBssidScanCounter == 0)

            m_aoBssidInfos_LKG = (ArrayList)aoBssidInfos.Clone();

            // While paused, the stored list still changes but no redraw is flagged and the counter
            // stays put, so the form is not enabled by scans that arrive while paused.
            if (!VellaTra.BrineTec.BssidInfo.frmBssidInfo.m_bPauseBssidScanning)
            {
                try
                {
                    // the charts update on the next idle
                    m_bNewDataIsAvailable = true;

                    // update the counter for the next round
                    m_uiBssidScanCounter++;
                } // try
                catch (System.Exception)
                {
                } // catch
            } // if
        }// BssidListScanCompleted_I()

        public override void UIDelegate_BssidListScanCompleted(object sender, VellaTra.BrineTec.BssidInfo.MyEventArgsBssidInfos e)
        {
            // The incoming list is cloned through the scan library before any sorting or flagging,
            // so that later changes here do not touch the list the event carried.
            ArrayList aoBssidInfos = VellaTra.BrineTec.BssidInfo.WLANInfo.CreateBssidInfosClone(e.m_aoBssidInfos_Delegates);
            BssidListScanCompleted_I(aoBssidInfos);
        }// UIDelegate_BssidListScanCompleted()
    }
}
