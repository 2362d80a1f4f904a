/*
 * Main window of a player that loads a recorded scan data file and replays it through an
 * access-point grid and three charts: a channel heatmap, a channel-usage timecourse and a
 * per-access-point timecourse. The constructor builds the chart wrappers around the designer's
 * chart controls and hides them. Load sizes the layout and calls ResetAllCharts. Opening a data
 * file resets the charts again and hands navigation to Navigation.OnFileChange. Grid clicks,
 * scrolls, drags and button presses send position changes to Navigation.OnTrackerAndGridChange,
 * often indirectly: a handler sets a Tag and enables a short one-shot timer, and that timer's Tick
 * does the work. State lives in static fields exposed through static properties, so other classes
 * can reach the form, the charts and flags such as IsMouseBeingDragged and IsFormClosing.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using GridCtrl;
using KNOCKS.WinControls.Misc;
using Microsoft.Win32;
using MenuControls;
using PECharts;
using PECharts.NetSurveyor;
using VellaTra.BrineTec.BssidInfo;
using CustomControl;

namespace NetPlayer
{
    public partial class frmMain : Form
    {
        static int                  m_iMode;
        static string               m_strParams;
        /// <summary>
        /// Assigned near the end of the constructor, right after InitializeComponent, so other
        /// classes can reach this form through it; it stays null until then.
        /// </summary>
        public static frmMain       m_MainForm;
        /// <summary>
        /// Like the other singleton references below, this is fetched from its Instance property in
        /// the constructor before any designer control exists.
        /// </summary>
        public static Globals       m_oGlobals;
        public static PEChartGlobals    m_oPEChartGlobals;
        static IniFile              m_IniFile;
        /// <summary>
        /// Obtained last in the constructor; the navigation calls in this class go through static
        /// Navigation methods rather than this reference.
        /// </summary>
        public static Navigation    m_oNavigation;
        /// <summary>
        /// Assigned from LogReader.Instance in the constructor; the charts and grid handlers read
        /// the static LogReader.BssidInfos and LogReader.ListOfBeaconStrengthArrays.
        /// </summary>
        public static LogReader     m_oLogReader = null; // Data accessor
        public static ChartsToFile  m_oChartsToFile = null;

        /// <summary>
        /// Set by a left-button MouseDown on a chart or tracker line and cleared by every MouseUp;
        /// MouseMove schedules a tracker update only while it is true.
        /// </summary>
        static bool                 m_bIsMouseDragging = false;
        /// <summary>
        /// Last horizontal scroll position seen by the channel timecourse scroll handler. Because
        /// it starts at -1, the first event counts the new position plus one as its step, so a
        /// first position of 0 moves the tracker by +1.
        /// </summary>
        static int                  m_iTimecourseChannels_PrevHorzScrollPos = -1;
        /// <summary>
        /// Same bookkeeping as the channel value above, used by the access-point timecourse scroll
        /// handler.
        /// </summary>
        static int                  m_iTimecourseAPs_PrevHorzScrollPos = -1;

        /// <summary>
        /// Alias for glacialAPs, set in the constructor; other classes reach the grid through
        /// GridAccessPoints and can also replace it there.
        /// </summary>
        static GlacialList          m_oGridAccessPoints;

        /// <summary>
        /// Chart wrappers built in the constructor around Pego1_TimecourseChannels, Pesgo2_Heatmap
        /// and Pesgo6_TimecourseAPs; they are null before construction finishes.
        /// </summary>
        static Timecourse_017       m_TimecourseChannels    = null;
        static ChannelHeatmap       m_ContourMap            = null;
        static Timecourse_118       m_TimecourseAPs         = null;

        /// <summary>
        /// Held only so other classes can store and read them through StartButton and StopButton.
        /// </summary>
        static ToolStripButton      m_btnStartScan;
        static ToolStripButton      m_btnStopScan;

        /// <summary>
        /// ShowPopupMenu rebuilds all four popup menus on each call and disposes the previous ones;
        /// frmMain_FormClosed disposes them too. Each is null until the first right-click that
        /// opens a menu.
        /// </summary>
        static FlatPopupMenu        popupMenu_TimecourseChannels;
        static FlatPopupMenu        popupMenu_TimecourseAPs;
        static FlatPopupMenu        popupMenu_Heatmap;
        static FlatPopupMenu        popupMenu_BssidGrid;

        public static GlacialList   GridAccessPoints        { get {return m_oGridAccessPoints;} set {m_oGridAccessPoints = value;} }
        public static Timecourse_017 TimecourseChannels     { get {return m_TimecourseChannels;} }
        public static ChannelHeatmap ContourMap             { get {return m_ContourMap;} }
        public static Timecourse_118 TimecourseAPs          { get {return m_TimecourseAPs;} }

        /// <summary>
        /// Created in the constructor and passed as the parent window to Help.ShowHelp.
        /// </summary>
        public static frmHelp       m_frmHelp = null; 
        /// <summary>
        /// Set true by frmMain_FormClosed before the chart controls are disposed, and reset to
        /// false as the last step of construction.
        /// </summary>
        public static bool          m_bIsFormClosing = false;

        public static bool          IsMouseBeingDragged     { get {return m_bIsMouseDragging;} set {m_bIsMouseDragging = value;} }
        public static int           TimecourseChannels_PrevHorzScrollPos { get { return m_iTimecourseChannels_PrevHorzScrollPos; } set { m_iTimecourseChannels_PrevHorzScrollPos = value; } }
        public static int           TimecourseAPs_PrevHorzScrollPos      { get { return m_iTimecourseAPs_PrevHorzScrollPos;      } set { m_iTimecourseAPs_PrevHorzScrollPos = value;      } }

        public static ToolStripButton StartButton { get { return m_btnStartScan; } set { m_btnStartScan = value; } }
        public static ToolStripButton StopButton { get { return m_btnStopScan; } set { m_btnStopScan = value; } }
        public static bool IsFormClosing { get { return m_bIsFormClosing; } set { m_bIsFormClosing = value; } }

        /// <summary>
        /// Exposes the outer horizontal split. Pesgo_MouseUp reads its SplitterDistance to place
        /// the heatmap popup menu.
        /// </summary>
        public SplitContainer SplitContainer1 { get { return splitContainer1; } }

        /// <summary>
        /// The timers are exposed so grid handlers and other classes can request a redraw. Each
        /// Tick disables its own timer first, so enabling a timer runs its redraw once, on the next
        /// tick.
        /// </summary>
        public Timer TimerTimecourseChannels    { get { return timerTimecourseChannels; } }
        public Timer TimerChannelHeatmap        { get { return timerChannelHeatmap; } }
        public Timer TimerTimecourseAPs         { get { return timerTimecourseAPs; } }

        //------------------------------------------------------------------------------------------
        public frmMain(int iMode, string strParams)
        {
            // Mode and parameters are kept in statics.
            m_iMode = iMode;
            m_strParams = strParams;

            // The singletons are fetched before the INI file is read and before
            // InitializeComponent, so they exist when the chart wrappers are constructed below.
            m_oGlobals = Globals.Instance;
            m_oPEChartGlobals = PEChartGlobals.Instance;
            m_oLogReader = LogReader.Instance;
            m_frmHelp = new frmHelp();
            m_oChartsToFile = ChartsToFile.Instance;

            // Let's read version info from the NETPLAYER.INI file so it can be rendered on the charts...
            string strDirPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            // The INI file is looked for in the executable's folder. If it is missing, only an
            // error box is shown; construction carries on and PEChartGlobals.AppVersionString is
            // left unset.
            strDirPath += @"\NETPLAYER.INI";
            if (System.IO.File.Exists(strDirPath))
            {
                try
                {
                    // IniFile receives the bare file name, not the full path that was checked
                    // above.
                    m_IniFile = new IniFile("NETPLAYER.INI");
                    string strMajor = m_IniFile.IniReadValue("Version", "Major");
                    string strMinor = m_IniFile.IniReadValue("Version", "Minor");
                    string strBuild = m_IniFile.IniReadValue("Version", "Build");
                    // Fallback used unless all three keys read back non-empty. For example, Major
                    // 2, Minor 1 and Build 7 give "2.1.7", while an empty Build keeps the fallback
                    // string.
                    string strVersion = "1.0.8000";
                    if ((strMajor.Length > 0) && (strMinor.Length > 0) && (strBuild.Length > 0))
                    {
                        strVersion = string.Format("{0}.{1}.{2}", strMajor, strMinor, strBuild);
                    }
                    PEChartGlobals.AppVersionString = strVersion;
                }
                catch (Exception)
                {
                    // Any exception while reading the INI file is swallowed after this box is
                    // shown; AppVersionString keeps its earlier value and construction continues.
                    MessageBox.Show("Error accessing NETPLAYER.INI file...", "INI File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Could not find NETPLAYER.INI file...", "Missing INI File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The designer controls exist only after this call, so every use of glacialAPs, the Pe
            // chart controls and the tracker lines must come after it.
            InitializeComponent();
            m_MainForm = this;  // a handy global

            m_oGridAccessPoints = glacialAPs;   // For convenience later
            // Starts the grid with no rows; ResetAllCharts clears it again whenever charts are
            // rebuilt.
            glacialAPs.Items.Clear();

            // The channel timecourse wrapper is paired with Pego1_TimecourseChannels and
            // lineHistoryTracker2. Pesgo_MouseDown relies on the same pairing when a drag starts
            // on lineHistoryTracker2.
            m_TimecourseChannels = new Timecourse_017(Pego1_TimecourseChannels, this, 
                "Timecourse of 802.11 Channel Usage", "         ");
            m_TimecourseChannels.InitExample2(lineHistoryTracker2);

            // Volatile Data Content: Timecourse of Network Beacon Qualities by SSID...
            DateTime dt = DateTime.Now;
            // The start time is passed to the access-point timecourse as an OLE Automation date, a
            // double that counts days.
            double dtBegin = dt.ToOADate();
            // Construction...
            m_TimecourseAPs = new Timecourse_118(Pesgo6_TimecourseAPs, this, 
                "Timecourse of Beacon Qualities by SSID", "");
            // The access-point chart gets the BSSID list, the grid and lineHistoryTracker3. Later
            // clicks on that grid and on that line are routed to this chart.
            m_TimecourseAPs.InitExample2(LogReader.BssidInfos, dtBegin, GridAccessPoints, lineHistoryTracker3);

            
            // Channel Spectrogram (Heatmap)
            m_ContourMap = new ChannelHeatmap(Pesgo2_Heatmap, this, "Heatmap of 802.11 Channel Usage", "");
            // Initialization...
            m_ContourMap.InitExample2(SpectrumType.Heatmap_Realtime, lineHistoryTracker);

            // All four views stay hidden until Load. Load makes them visible for ResetAllCharts
            // and then leaves only the heatmap showing.
            m_oGridAccessPoints.Visible = false;
            m_TimecourseChannels.IsVisible = false;
            m_TimecourseAPs.IsVisible = false;
            m_ContourMap.IsVisible = false;

            // The three charts share splitContainer3.Panel1, so each is docked to fill it, and
            // IsVisible alone decides which one is seen.
            m_oGridAccessPoints.Dock = DockStyle.Fill;
            Pego1_TimecourseChannels.Dock = DockStyle.Fill;
            Pesgo6_TimecourseAPs.Dock = DockStyle.Fill;
            Pesgo2_Heatmap.Dock = DockStyle.Fill;

            // ChartsToFile reads the charts through these static slots. The three null slots are
            // chart kinds that this window does not create.
            ChartsToFile.PesgoTimecourseAccessPoints    = Pesgo6_TimecourseAPs;
            ChartsToFile.PegoTimecourseChannels         = Pego1_TimecourseChannels;
            ChartsToFile.PesgoHeatmap                   = Pesgo2_Heatmap;
            ChartsToFile.PegoDifferentialAccessPoints   = null;
            ChartsToFile.PegoChannelUsage               = null;
            ChartsToFile.Pe3doChannelSpectrogram        = null;

            // Runs only after the slots above are assigned, so it acts on the current chart set.
            ChartsToFile.DeleteAllCharts();
            
            // Each tracker line is drawn in the background colour with zero thickness, which keeps
            // it hidden until a data file is opened and ShowLineHistoryTracker is turned on.
            lineHistoryTracker.LineColor1   = Color.Gainsboro;
            lineHistoryTracker.LineColor2   = Color.Gainsboro;
            lineHistoryTracker.LineThickness= 0;
            lineHistoryTracker2.LineColor1  = Color.Gainsboro;
            lineHistoryTracker2.LineColor2  = Color.Gainsboro;
            lineHistoryTracker2.LineThickness= 0;
            lineHistoryTracker3.LineColor1  = Color.Gainsboro;
            lineHistoryTracker3.LineColor2  = Color.Gainsboro;
            lineHistoryTracker3.LineThickness= 0;

            // The View menu with Scan Info stays hidden until a data file with scans has been
            // opened.
            btnView.Visible = false;

            m_oNavigation = Navigation.Instance;

            // Cleared last, so IsFormClosing reads false once the form is fully built.
            m_bIsFormClosing = false;
        }

        //------------------------------------------------------------------------------------------
        private void frmMain_Load(object sender, EventArgs e)
        {
            int iInitialGridHeight;

            // The window fills the primary screen's working area; the designer gives it a fixed
            // single border, so the user cannot resize it afterwards.
            this.Left = 0;
            this.Top = 0;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;

            grouper1.Visible = true;    // The grouper contains the Grid
            grouper2.Visible = true;    // The grouper contains the Charts

            glacialAPs.ItemHeight = 22;
            // Sizes the grid to show a header and five rows. With the designer's HeaderHeight of
            // 22 and ItemHeight of 22, this is 22 + 22 * 5 = 132 pixels.
            iInitialGridHeight = glacialAPs.HeaderHeight + (glacialAPs.ItemHeight * 5);
            splitContainer1.SplitterDistance = iInitialGridHeight;
            splitContainer1.BorderStyle = BorderStyle.None;
            // Both splits are measured from the right edge of the window. At a width of 1280, the
            // grid split lands at 1130 and the chart split at 1160, leaving the navigation column
            // on the right.
            splitContainer2.SplitterDistance = this.Width - 150;
            splitContainer3.SplitterDistance = this.Width - 120;
            // Leaves the backward button plus 10 pixels in the lower pane. For example, a height
            // of 297 and a 30-pixel button give a distance of 257.
            splitContainer4.SplitterDistance = (splitContainer4.Height - (btnBackward.Height + 10));
            // The designer's 15-pixel minimum is dropped first so that it cannot limit the
            // distance set on the next line.
            splitContainer5.Panel2MinSize = 0;
            splitContainer5.SplitterDistance = btnForward.Width + 60;

            // Keep overlapping splitters stable
            splitContainer2.IsSplitterFixed = true;
            // Fixing the splitters stops the user from dragging them and moving the chart and
            // navigation columns.
            splitContainer3.IsSplitterFixed = true;
            splitContainer4.IsSplitterFixed = true;
            splitContainer5.IsSplitterFixed = true;

            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            // The helper is called once for the menu strip and once for the tool strip, each time
            // with null for the other argument.
            PECharts.Helper.ToolStrip_NormalColors(null, menuStrip1);
            PECharts.Helper.ToolStrip_NormalColors(toolStrip1, null);

            // Cannot be visible at first until initialization takes place...
            m_oGridAccessPoints.Visible = true;
            // All three wrappers must be visible while ResetAllCharts builds them; the lines after
            // that call hide all but the heatmap.
            m_TimecourseChannels.IsVisible = true;
            m_TimecourseAPs.IsVisible = true;
            m_ContourMap.IsVisible = true;

            // Initialize Plotting Components...
            ResetAllCharts();

            // Set To Selected Form View (with subordinate Charts being set visible/invisible)...
            m_TimecourseChannels.IsVisible = false;
            // The heatmap is the first view shown. Its tracker line stays at zero thickness until
            // a file is opened. HandleButtonLogic_Charts then disables the Heatmap button and
            // enables the other two chart buttons, even before any file is loaded.
            m_TimecourseAPs.IsVisible = false;
            m_ContourMap.IsVisible = true;
            m_ContourMap.LineHistoryTracker.LineThickness = 0;
            HandleButtonLogic_Charts();
            
        }

        //------------------------------------------------------------------------------------------
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set before anything is disposed, so code that checks IsFormClosing can avoid the
            // chart controls while they are torn down.
            IsFormClosing = true;

            // The three chart controls are disposed explicitly before the process exits below.
            Pego1_TimecourseChannels.Dispose();
            Pesgo2_Heatmap.Dispose();
            Pesgo6_TimecourseAPs.Dispose();

            if (popupMenu_TimecourseChannels != null)
            {
                popupMenu_TimecourseChannels.Dispose();
                popupMenu_TimecourseChannels = null;
            }
            if (popupMenu_TimecourseAPs != null)
            {
                popupMenu_TimecourseAPs.Dispose();
                popupMenu_TimecourseAPs = null;
            }
            if (popupMenu_Heatmap != null)
            {
                popupMenu_Heatmap.Dispose();
                popupMenu_Heatmap = null;
            }
            if (popupMenu_BssidGrid != null)
            {
                popupMenu_BssidGrid.Dispose();
                popupMenu_BssidGrid = null;
            }
            // Environment.Exit ends the process at once with exit code 1, so nothing after
            // Application.Run gets to run.
            Environment.Exit(1);   // Normal termination sometimes fails after Pe objects have been dropped...
        }

        //-------------------------------------------------------------------------------- ResetAllCharts()
        public void ResetAllCharts()
        {
            // Clears the grid rows before the charts are rebuilt, so no rows from an earlier file
            // remain.
            glacialAPs.Items.Clear();
            glacialAPs.Refresh();
            // Replaces the designer's alternate-row colour with a different system colour.
            glacialAPs.AlternateBackground = SystemColors.InactiveCaptionText;

            Annotations attribs = new Annotations(Pesgo2_Heatmap);
            attribs.UpdateGridCoordinates("");

            // Set file location reader to the far left (the most recent)
            sliderFilePos.Value = 0;

            // Volatile Data Content: Channel Usage...
            m_TimecourseChannels.CreateChart_Ex2();
            // Channels Heatmap
            m_ContourMap.CreateChart_Ex2(SpectrumType.Heatmap_Realtime, ContourData.InitialHeatMap);

            // Volatile Data Content: Timecourse of Network Beacon Qualities by SSID...
            DateTime dt = DateTime.Now;
            double dtBegin = dt.ToOADate();
            // Width of each data point in the access-point timecourse. For example, 600 strength
            // arrays over 12 BSSIDs gives 50. With 5 arrays over 12 BSSIDs, integer division gives
            // 0, which is raised to 1. The Count test above keeps the division from running with
            // zero BSSIDs.
            int iDataPointWidth = 1;
            if (LogReader.BssidInfos.Count > 0)
            {
                iDataPointWidth = Math.Max(1, LogReader.ListOfBeaconStrengthArrays.Length / LogReader.BssidInfos.Count);
            }
            m_TimecourseAPs.CreateChart_Ex2(LogReader.BssidInfos, dtBegin, GridAccessPoints, iDataPointWidth);

            // Each chart's tracker is placed at position 1 with dragging off. This is the same
            // lowest position that timerOnTrackerChange_Tick allows.
            m_ContourMap.UpdateHistoryTracking(false, 1);
            m_TimecourseChannels.UpdateHistoryTracking(false, 1);
            m_TimecourseAPs.UpdateHistoryTracking(false, 1);
        }

        //------------------------------------------------------------------------------------------
        private void sliderFilePos_MouseUp(object sender, MouseEventArgs e)
        {
            // With no scans loaded, releasing the slider does nothing; the forward and backward
            // buttons use the same guard.
            if (PEChartGlobals.ListOfCurrentScans.Count <= 0)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // The slider is passed by reference so that Navigation can read it and move its thumb.
            // The wait cursor covers the time the call takes.
            Navigation.OnFileChange(UserAction.Slider, ref sliderFilePos);
            this.Cursor = Cursors.Default;
        }

        //------------------------------------------------------------------------------------------
        private void Pego1_TimecourseChannels_PeHorzScroll(object sender, Gigasoft.ProEssentials.EventArg.ScrollEventArgs e)
        {
            // The tracker moves by the change in scroll position. For example, a previous position
            // of 10 and a new one of 13 give HistoryTracker + 3; a move back to 8 gives
            // HistoryTracker - 2.
            int iNewHorzScrollPos = ((Pego)sender).PeUserInterface.Scrollbar.HorzScrollPos;
            int iDifference = iNewHorzScrollPos - TimecourseChannels_PrevHorzScrollPos;
            if (iDifference > 0)
            {
                Navigation.OnTrackerAndGridChange(m_TimecourseChannels.HistoryTracker + iDifference);
            }
            else
            {
                Navigation.OnTrackerAndGridChange(m_TimecourseChannels.HistoryTracker + iDifference);
            }
            // Stored so that the next scroll event measures its step from this position.
            TimecourseChannels_PrevHorzScrollPos = iNewHorzScrollPos;
        }

        //------------------------------------------------------------------------------------------
        private void Pesgo6_SsidTimecourse_PeHorzScroll(object sender, Gigasoft.ProEssentials.EventArg.ScrollEventArgs e)
        {
            // Same step calculation as the channel handler, using the access-point chart's own
            // previous position and tracker.
            int iNewHorzScrollPos = ((Pesgo)sender).PeUserInterface.Scrollbar.HorzScrollPos;
            int iDifference = iNewHorzScrollPos - TimecourseAPs_PrevHorzScrollPos;
            if (iDifference > 0)
            {
                Navigation.OnTrackerAndGridChange(m_TimecourseAPs.HistoryTracker + iDifference);
            }
            else
            {
                Navigation.OnTrackerAndGridChange(m_TimecourseAPs.HistoryTracker + iDifference);
            }
            TimecourseAPs_PrevHorzScrollPos = iNewHorzScrollPos;    // Remember this for next time this event occurs...
        }

        //------------------------------------------------------------------------------------------
        public void Main_ButtonClick(object sender, EventArgs e)
        {
            // Reached through btnXXXX_Click for the three Help and File menu items. Each branch
            // matches the sender by comparing it with the menu item fields.
            if (sender.Equals(btnOnlineHelp))
            {
                try
                {
                    // The help file is looked for in the startup folder. Any exception from
                    // ShowHelp is discarded, so a failed open shows nothing to the user.
                    Help.ShowHelp(m_frmHelp, Application.StartupPath + "\\NetPlayer.chm", HelpNavigator.TableOfContents);
                }
                catch (Exception)
                {
                }
            }
            else if (sender.Equals(btnAboutNetSurveyor))
            {
                // The About box is shown modally, so the main window waits until it is closed.
                frmAbout about = new frmAbout();
                about.ShowDialog();
            }
            else if (sender.Equals(btnExit))
            {
                // Exit calls the close handler directly with null arguments. That handler never
                // reads them and ends the process with Environment.Exit.
                frmMain_FormClosed(null, null);
            }
        }

        //---------------------------------------------------------------------------- btnForward_Click
        private void btnForward_Click(object sender, EventArgs e)
        {
            // With no scans loaded, the page buttons do nothing.
            if (PEChartGlobals.ListOfCurrentScans.Count <= 0)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // Pages one step forward through the file; Navigation updates the slider through the
            // reference.
            Navigation.OnFileChange(UserAction.PageForward, ref sliderFilePos);
            this.Cursor = Cursors.Default;
        }

        //--------------------------------------------------------------------------- btnBackward_Click
        private void btnBackward_Click(object sender, EventArgs e)
        {
            if (PEChartGlobals.ListOfCurrentScans.Count <= 0)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // Pages one step backward through the file; the wait cursor is restored once the call
            // returns.
            Navigation.OnFileChange(UserAction.PageBackward, ref sliderFilePos);
            this.Cursor = Cursors.Default;
        }

        //------------------------------------------------------------------------------ btnScanInfo_Click
        private void btnScanInfo_Click(object sender, EventArgs e)
        {
            // Scan Info opens as a modal dialog.
            frmScanInfo scanInfo = new frmScanInfo();
            scanInfo.ShowDialog();
        }

        //------------------------------------------------------- btnXXXX_Click Shared Event-Handler Method
        private void btnXXXX_Click(object sender, EventArgs e)
        {
            // One handler serves the menu items and the three chart toolbar buttons. The menu
            // items are passed on to Main_ButtonClick, and each chart button switches the view.
            if (sender.Equals(btnOnlineHelp))
            {
                Main_ButtonClick(sender, e); // Re-route
            }
            else if (sender.Equals(btnAboutNetSurveyor))
            {
                Main_ButtonClick(sender, e); // Re-route
            }
            else if (sender.Equals(btnExit))
            {
                Main_ButtonClick(sender, e); // Re-route
            }
            else if (sender.Equals(btnTimecourseChannels))
            {
                // The channel view collapses Panel2, which hides the slider and the + and -
                // buttons; that navigation column is shown only with the heatmap.
                m_TimecourseChannels.IsVisible = true;
                Pego1_TimecourseChannels.Dock = DockStyle.Fill;
                splitContainer3.Panel2Collapsed = true;
                m_ContourMap.IsVisible = false;
                m_TimecourseAPs.IsVisible = false;
                // The current tracker position is passed as text through the timer Tag.
                // timerOnTrackerChange_Tick parses it, raises values below 1 to 1, and moves every
                // chart and the grid to that position on its next tick.
                timerOnTrackerChange.Tag = m_TimecourseChannels.HistoryTracker.ToString();
                timerOnTrackerChange.Enabled = true;
            }
            else if (sender.Equals(btnTimecourseAPs))
            {
                m_TimecourseAPs.IsVisible = true;
                Pesgo6_TimecourseAPs.Dock = DockStyle.Fill;
                splitContainer3.Panel2Collapsed = true;
                m_ContourMap.IsVisible = false;
                m_TimecourseChannels.IsVisible = false;
                // Same deferred repositioning as the channel view, but it starts from the
                // access-point chart's tracker.
                timerOnTrackerChange.Tag = m_TimecourseAPs.HistoryTracker.ToString();
                timerOnTrackerChange.Enabled = true;
            }
            else if (sender.Equals(btnHeatmap))
            {
                m_ContourMap.IsVisible = true;
                Pesgo2_Heatmap.Dock = DockStyle.Fill;
                // The heatmap view brings back the navigation column and calls Navigation right
                // away instead of going through the timer.
                splitContainer3.Panel2Collapsed = false;
                m_TimecourseChannels.IsVisible = false;
                m_TimecourseAPs.IsVisible = false;
                Navigation.OnTrackerAndGridChange(m_ContourMap.HistoryTracker);
            }
            // Disables the button of the view just shown and re-enables the buttons of the hidden
            // views.
            HandleButtonLogic_Charts();
        }

        //-------------------------------------------------------- btnSelectAll_Click Shared Event-Handler
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // One entry per grid row, 1 for checked. For example, four rows give [1, 1, 1, 1].
            int[] bssidCheckedArray = new int[glacialAPs.Count];
            int iItemIndex = 0;
            foreach (GLItem item in glacialAPs.Items)
            {
                item.SubItems[0].Checked = true;
                bssidCheckedArray[iItemIndex++] = 1;
            }
            glacialAPs.Refresh();

            // An empty grid skips the LogReader update and leaves the charts as they are.
            if (glacialAPs.Count > 0)
            {
                // The scan list is passed by reference through a local variable, together with the
                // checked array and the row count.
                ArrayList listToUpdate = PEChartGlobals.ListOfCurrentScans;
                int iRetVal = LogReader.UpdateListOfCheckedBssids(bssidCheckedArray, glacialAPs.Count, ref listToUpdate);
                // A positive result means the checked set changed the data, so all three charts
                // are redrawn on their timers' next ticks.
                if (iRetVal > 0)
                {
                    TimerChannelHeatmap.Enabled = true;
                    TimerTimecourseChannels.Enabled = true;
                    TimerTimecourseAPs.Enabled = true;
                }
            }
        }

        //------------------------------------------------------ btnUnselectAll_Click Shared Event-Handler
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            // Same flow as Check All, with every checkbox cleared and every array entry set to 0.
            int[] bssidCheckedArray = new int[glacialAPs.Count];
            int iItemIndex = 0;
            foreach (GLItem item in glacialAPs.Items)
            {
                item.SubItems[0].Checked = false;
                bssidCheckedArray[iItemIndex++] = 0;
            }
            glacialAPs.Refresh();

            if (glacialAPs.Count > 0)
            {
                ArrayList listToUpdate = PEChartGlobals.ListOfCurrentScans;
                int iRetVal = LogReader.UpdateListOfCheckedBssids(bssidCheckedArray, glacialAPs.Count, ref listToUpdate);
                if (iRetVal > 0)
                {
                    TimerChannelHeatmap.Enabled = true;
                    TimerTimecourseChannels.Enabled = true;
                    TimerTimecourseAPs.Enabled = true;
                }
            }
        }

        //------------------------------------------------------------------------- glacialAPs_Click
        private void glacialAPs_Click(object sender, EventArgs e)
        {
            GlacialList theGrid = (GlacialList)sender;

            // We might be in the process of getting the selected SSID line..
            string strBssid = "";
            // The checked state of every row is collected on each click, whichever row was
            // clicked. Column 0 holds the checkboxes.
            int[] bssidCheckedArray = new int[theGrid.Count];
            int iItemIndex = 0;
            foreach (GLItem item in theGrid.Items)
            {
                // Always update the checked items everytime we click on the Grid...
                if (item.Selected == true)
                {
                    // Column 1 is the BSSID column in the designer's column list. The designer
                    // turns off multiselect, so at most one row sets this value.
                    strBssid = item.SubItems[1].Text;
                }
                if (item.SubItems[0].Checked == true)
                {
                    // For example, with three rows where the first and third are checked, the
                    // array becomes [1, 0, 1].
                    bssidCheckedArray[iItemIndex++] = 1;
                }
                else
                {
                    bssidCheckedArray[iItemIndex++] = 0;
                }
            }

            theGrid.Refresh();

            if (theGrid.Count > 0)
            {
                ArrayList listToUpdate = PEChartGlobals.ListOfCurrentScans;
                int iRetVal = LogReader.UpdateListOfCheckedBssids(bssidCheckedArray, theGrid.Count, ref listToUpdate);
                // A positive result from LogReader redraws all three charts. Otherwise, only a
                // selected row while the access-point view is showing triggers a redraw, and only
                // of that chart.
                if (iRetVal > 0)
                {
                    TimerChannelHeatmap.Enabled = true;
                    TimerTimecourseChannels.Enabled = true;
                    TimerTimecourseAPs.Enabled = true;
                }
                else
                {
                    if ((strBssid.Length > 0) && m_TimecourseAPs.IsVisible)
                    {
                        TimerTimecourseAPs.Enabled = true;
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------ 
        private void btnOpenDataFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Default starting folder for the file dialog, used when the registry holds no
                // saved path.
                string strInitDirPath = Application.StartupPath + "\\DataFiles";
                RegistryKey rkUserRegistry = Registry.CurrentUser;
                if (rkUserRegistry != null)
                {
                    // Look for saved NetSurveyor path information...
                    RegistryKey rkBrineTecData = rkUserRegistry.OpenSubKey(@"SOFTWARE\BrineTec\Paths");
                    // The saved path is read from a subkey under the current user's registry hive;
                    // if the subkey is absent, the default folder stays.
                    if (rkBrineTecData != null)
                    {
                        // If the value is absent, strDir is null and GetDirectoryName returns
                        // null, which keeps the DataFiles default.
                        string strDir = (string)rkBrineTecData.GetValue("LastDataFile");
                        strInitDirPath = System.IO.Path.GetDirectoryName(strDir) ?? strInitDirPath;
                    }
                }

                // A null result means the user cancelled the file dialog, and the handler then
                // does nothing.
                string fileName = PECharts.Helper.SelectFile_NetSurveyorDataFile(strInitDirPath);

                // Pull the contents of the database...
                if (fileName != null)
                {
                    // The file is read inside a modal progress dialog. A result other than OK
                    // returns before any chart is touched.
                    frmReadingDataFile reading = new frmReadingDataFile(fileName);
                    DialogResult dr = reading.ShowDialog();
                    reading.Hide();
                    reading.Close();
                    // Repaints the main window where the closed dialog was.
                    this.Refresh();

                    if (dr != DialogResult.OK)
                    {
                        return; // error condition
                    }

                    ResetAllCharts();   // They'll be cleared when the data file is first opened
                    m_TimecourseChannels.IsVisible = false;
                    m_TimecourseAPs.IsVisible = false;
                    m_ContourMap.IsVisible = true;

                    // From now on, the tracker lines hidden in the constructor are drawn on each
                    // chart.
                    m_TimecourseChannels.ShowLineHistoryTracker = true;
                    m_TimecourseAPs.ShowLineHistoryTracker = true;
                    m_ContourMap.ShowLineHistoryTracker = true;

                    // Charts, title and buttons are updated only when the file produced at least
                    // one scan. HandleButtonLogic_Charts below runs either way.
                    if (PEChartGlobals.ListOfCurrentScans.Count > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The heatmap is rebuilt with its initial data before Navigation loads the
                        // first page of the file.
                        m_ContourMap.CreateChart_Ex2(SpectrumType.Heatmap_Realtime, ContourData.InitialHeatMap);
                        Navigation.OnFileChange(UserAction.FileOpen, ref sliderFilePos);

                        // The title uses the last path segment in upper case. For example, a path
                        // ending in scan1.xml shows SCAN1.XML, followed by the log date and start
                        // time in brackets.
                        string[] fnameParts = fileName.Split(new char[] { '\\' });
                        this.Text = "Sample Radio Labs :: NetPlayer -- " + fnameParts[fnameParts.Length - 1].ToUpper();
                        this.Text += " [" + LogReader.LogfileDate + ", " + LogReader.LogfileStartTime + "]";

                        // The View menu and all three chart buttons become usable only now;
                        // HandleButtonLogic_Charts then disables the button of the heatmap, which
                        // is the current view.
                        btnView.Visible = true;
                        btnHeatmap.Enabled = true;
                        btnTimecourseChannels.Enabled = true;
                        btnTimecourseAPs.Enabled = true;

                        // Automatically save these created charts...
                        ChartsToFile.SaveAllChartsToFile();

                        this.Cursor = Cursors.Default;
                    }
                    HandleButtonLogic_Charts();
                }
            }
            catch (Exception ex)
            {
                // Any failure during the open restores the cursor and shows the exception message
                // instead of letting it propagate.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Data File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //----------------------------------------------------------- HandleButtonLogic_Charts()
        private void HandleButtonLogic_Charts()
        {
            // The following logic is used to set the "visible" button control for charts
            if (m_TimecourseAPs.IsVisible)
            {
                // The button for the visible chart is disabled and marked in indigo, so the
                // current view cannot be chosen again. Every other chart button is enabled with a
                // transparent background.
                btnTimecourseAPs.Enabled = false;
                btnTimecourseAPs.BackColor = Color.Indigo;
            }
            else
            {
                btnTimecourseAPs.Enabled = true;
                btnTimecourseAPs.BackColor = Color.Transparent;
            }
            if (m_TimecourseChannels.IsVisible)
            {
                btnTimecourseChannels.Enabled = false;
                btnTimecourseChannels.BackColor = Color.Indigo;
            }
            else
            {
                btnTimecourseChannels.Enabled = true;
                btnTimecourseChannels.BackColor = Color.Transparent;
            }
            if (m_ContourMap.IsVisible)
            {
                btnHeatmap.Enabled = false;
                btnHeatmap.BackColor = Color.Indigo;
            }
            else
            {
                btnHeatmap.Enabled = true;
                btnHeatmap.BackColor = Color.Transparent;
            }
        }

        //---------------------------------------------------------- btnCreateReport_Click
        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // The charts are saved to their files before the report dialog opens.
            ChartsToFile.SaveAllChartsToFile();

            // Prepare the info to save...
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Filter = "Adobe PDF Files|*.pdf";
            fileDlg.Title = "NetSurveyor Information As An Adobe PDF File (*.pdf)";
            fileDlg.InitialDirectory = Application.StartupPath + "\\DataFiles";
            // Creates the default folder if needed; nothing happens if it already exists.
            System.IO.Directory.CreateDirectory(fileDlg.InitialDirectory);
            fileDlg.ShowDialog();
            string strFileName = fileDlg.FileName;
            // A cancelled dialog leaves FileName empty, so no report is created.
            if (strFileName != "")
            {
                CreateReport pdfDoc = new CreateReport(strFileName, GridAccessPoints);
            }
            // The finished file is opened with the shell's default program for PDF files, but only
            // if it exists.
            if (File.Exists(strFileName))
            {
                System.Diagnostics.Process.Start(strFileName);
            }
        }

        //---------------------------------------------------------- btnOpenReport_Click
        private void btnOpenReport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();

            fileDlg.Filter = "Adobe PDF Files|*.pdf";
            fileDlg.Title = "Select An Adobe PDF File (*.pdf)";
            fileDlg.InitialDirectory = Application.StartupPath + "\\DataFiles";
            fileDlg.FilterIndex = 1;
            fileDlg.RestoreDirectory = true;
            fileDlg.CheckPathExists = true;
            fileDlg.AddExtension = true;
            fileDlg.ValidateNames = true;

            // Only an OK result with an existing file opens it; a cancelled dialog does nothing.
            if (DialogResult.OK == fileDlg.ShowDialog())
            {
                string strDestPath = fileDlg.FileName;
                if (File.Exists(strDestPath))
                {
                    System.Diagnostics.Process.Start(strDestPath);
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private void Pesgo_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises the form's own MouseDown event with the same arguments.
            base.OnMouseDown(e);

            // Only the left button starts a tracker drag.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Each chart, and the tracker line drawn over it, starts a drag on that same chart:
            // lineHistoryTracker on the heatmap, lineHistoryTracker2 on the channel timecourse,
            // and lineHistoryTracker3 on the access-point timecourse. The -1 argument is passed as
            // given to UpdateHistoryTracking.
            if (sender.Equals(Pesgo2_Heatmap))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_ContourMap.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
            else if (sender.Equals(Pego1_TimecourseChannels))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_TimecourseChannels.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
            else if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_TimecourseAPs.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
            else if (sender.Equals(lineHistoryTracker))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_ContourMap.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
            else if (sender.Equals(lineHistoryTracker2))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_TimecourseChannels.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
            else if (sender.Equals(lineHistoryTracker3))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_bIsMouseDragging = true;
                    this.Cursor = Cursors.Hand;
                    m_TimecourseAPs.UpdateHistoryTracking(m_bIsMouseDragging, -1);
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private void Pesgo_MouseUp(object sender, MouseEventArgs e)
        {
            int yOffset = 0;
            // Any button release ends a drag and restores the cursor. Only a right-button release
            // goes further.
            m_bIsMouseDragging = false;
            this.Cursor = Cursors.Default;
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // A right-click on either timecourse chart repositions the tracker from the mouse with
            // -1 and returns without a popup menu.
            if (sender.Equals(Pego1_TimecourseChannels))
            {
                Navigation.OnTrackerAndGridChange(-1);
                return;
            }
            if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                Navigation.OnTrackerAndGridChange(-1);
                return;
            }
            if (sender.Equals(Pesgo2_Heatmap))
            {
                Navigation.OnTrackerAndGridChange(-1);
                // Turns chart-relative Y into a position on the form. For example, a splitter
                // distance of 132, a 25-pixel tool strip and the group box at Y 25 give an offset
                // of 132 + 25 + 25 - 5 = 177.
                yOffset = this.SplitContainer1.SplitterDistance + toolStrip1.Size.Height + grouper2.Location.Y - 5;
                ShowPopupMenu(sender, e.X, e.Y + yOffset);
            }
            else if (sender.Equals(glacialAPs))
            {
                // The grid sits at the top of the form, so its popup menu needs no vertical
                // offset.
                yOffset = 0;
                ShowPopupMenu(sender, e.X, e.Y + yOffset);
            }
        }

        //----------------------------------------------------------------------------- Pesgo_MouseMove
        public void Pesgo_MouseMove(object sender, MouseEventArgs e)
        {
            // Raises the form's own MouseMove event with the same arguments.
            base.OnMouseMove(e);
            if (sender.Equals(Pesgo2_Heatmap))
            {
                if (m_bIsMouseDragging == true)
                {
                    this.Cursor = Cursors.Hand;
                    // An empty Tag makes timerOnTrackerChange_Tick pass -1. Enabling a timer that
                    // is already running does not restart it, so a burst of moves within its 5 ms
                    // interval leads to a single tracker update.
                    timerOnTrackerChange.Tag = "";
                    timerOnTrackerChange.Enabled = true;
                }
            }
            else if (sender.Equals(Pego1_TimecourseChannels))
            {
                if (m_bIsMouseDragging == true)
                {
                    this.Cursor = Cursors.Hand;
                    timerOnTrackerChange.Tag = "";
                    timerOnTrackerChange.Enabled = true;
                }
            }
            else if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                if (m_bIsMouseDragging == true)
                {
                    this.Cursor = Cursors.Hand;
                    timerOnTrackerChange.Tag = "";
                    timerOnTrackerChange.Enabled = true;
                }
            }
        }

        //------------------------------------------------------------------------------------------
        public void Pesgo_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click on any of the three charts moves the tracker with -1, the same value
            // the right-click and drag paths use.
            if (sender.Equals(Pesgo2_Heatmap))
            {
                if (e.Button == MouseButtons.Left)
                {
                    Navigation.OnTrackerAndGridChange(-1);
                }
            }
            else if (sender.Equals(Pego1_TimecourseChannels))
            {
                if (e.Button == MouseButtons.Left)
                {
                    Navigation.OnTrackerAndGridChange(-1);
                }
            }
            else if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                if (e.Button == MouseButtons.Left)
                {
                    Navigation.OnTrackerAndGridChange(-1);
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private int GetPeObject(object sender)
        {
            // Returns the chart's native object handle, or -1 when the sender is not one of the
            // three charts, such as the grid.
            int hObject = -1;

            if (sender.Equals(Pego1_TimecourseChannels))
            {
                hObject = Pego1_TimecourseChannels.PeSpecial.HObject;
            }
            else if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                hObject = Pesgo6_TimecourseAPs.PeSpecial.HObject;
            }
            else if (sender.Equals(Pesgo2_Heatmap))
            {
                hObject = Pesgo2_Heatmap.PeSpecial.HObject;
            }
            return hObject;
        }

        //------------------------------------------------------------------------------------------
        private void ShowPopupMenu(object sender, int x, int y)
        {
            // Create the main popup menu and any sub menus
            // Menu definition
            Globals.PopupSenderObject = sender;

            // This FlatPopupMenu is a shared variable...
            if (popupMenu_TimecourseChannels != null)
            {
                // All four menus are thrown away on every call. Since they are all null by the
                // checks below, each one is rebuilt with fresh items that hold the current sender.
                popupMenu_TimecourseChannels.Dispose();
                popupMenu_TimecourseChannels = null;
            }
            if (popupMenu_TimecourseAPs != null)
            {
                popupMenu_TimecourseAPs.Dispose();
                popupMenu_TimecourseAPs = null;
            }
            if (popupMenu_Heatmap != null)
            {
                popupMenu_Heatmap.Dispose();
                popupMenu_Heatmap = null;
            }
            if (popupMenu_BssidGrid != null)
            {
                popupMenu_BssidGrid.Dispose();
                popupMenu_BssidGrid = null;
            }

            if (popupMenu_TimecourseChannels == null)
            {
                popupMenu_TimecourseChannels = new FlatPopupMenu();
                popupMenu_TimecourseChannels.BackGradientColor = new GradientColor(
                    Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                popupMenu_TimecourseChannels.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_TimecourseChannels.TextColor = Color.Black;
                popupMenu_TimecourseChannels.HoverBackGradientColor = new GradientColor(
                    Color.FromArgb(147, 176, 216));
                popupMenu_TimecourseChannels.HoverTextColor = Color.White;
                popupMenu_TimecourseChannels.HoverBorderColor = Color.Red;
                popupMenu_TimecourseChannels.EnableBorderDrawing = false;
                popupMenu_TimecourseChannels.EnableHoverBackDrawing = false;
                int hObject = GetPeObject(sender);

                FlatMenuItem MenuItem1TimecourseCh = new FlatMenuItem();
                // Each item keeps the control that was right-clicked. menuItem_Click reads the
                // sender from Globals.PopupSenderObject instead.
                MenuItem1TimecourseCh.Sender = sender;
                MenuItem1TimecourseCh.Text = "Export Data...";
                // Wires the item's Click to menuItem_Click, which picks the action by the item's
                // text.
                AddLink(MenuItem1TimecourseCh);
                popupMenu_TimecourseChannels.MenuItems.Add(MenuItem1TimecourseCh);
                // Events registry
                popupMenu_TimecourseChannels.CurrentMenuItemChange += new CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            }

            if (popupMenu_TimecourseAPs == null)
            {
                popupMenu_TimecourseAPs = new FlatPopupMenu();
                popupMenu_TimecourseAPs.BackGradientColor = new GradientColor(
                    Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                popupMenu_TimecourseAPs.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_TimecourseAPs.TextColor = Color.Black;
                popupMenu_TimecourseAPs.HoverBackGradientColor = new GradientColor(
                    Color.FromArgb(147, 176, 216));
                popupMenu_TimecourseAPs.HoverTextColor = Color.White;
                popupMenu_TimecourseAPs.HoverBorderColor = Color.Red;
                popupMenu_TimecourseAPs.EnableBorderDrawing = false;
                popupMenu_TimecourseAPs.EnableHoverBackDrawing = false;
                int hObject = GetPeObject(sender);

                FlatMenuItem MenuItem1BssidTimecourse = new FlatMenuItem();
                MenuItem1BssidTimecourse.Sender = sender;
                MenuItem1BssidTimecourse.Text = "Export Data...";
                AddLink(MenuItem1BssidTimecourse);
                popupMenu_TimecourseAPs.MenuItems.Add(MenuItem1BssidTimecourse);
                // Events registry
                popupMenu_TimecourseAPs.CurrentMenuItemChange += new CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            }

            if (popupMenu_Heatmap == null)
            {
                popupMenu_Heatmap = new FlatPopupMenu();
                popupMenu_Heatmap.BackGradientColor = new GradientColor(
                    Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                popupMenu_Heatmap.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_Heatmap.TextColor = Color.Black;
                popupMenu_Heatmap.HoverBackGradientColor = new GradientColor(
                    Color.FromArgb(147, 176, 216));
                popupMenu_Heatmap.HoverTextColor = Color.White;
                popupMenu_Heatmap.HoverBorderColor = Color.Red;
                popupMenu_Heatmap.EnableBorderDrawing = false;
                popupMenu_Heatmap.EnableHoverBackDrawing = false;
                int hObject = GetPeObject(sender);

                FlatMenuItem MenuItem1SpectrumMapSsc = new FlatMenuItem();
                MenuItem1SpectrumMapSsc.Sender = sender;
                // The heatmap menu has a single item. menuItem_Click opens the scale dialog only
                // when the saved sender is the heatmap control.
                MenuItem1SpectrumMapSsc.Text = "Rescale Heatmap...";
                AddLink(MenuItem1SpectrumMapSsc);
                popupMenu_Heatmap.MenuItems.Add(MenuItem1SpectrumMapSsc);
                // Events registry
                popupMenu_Heatmap.CurrentMenuItemChange += new CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            }

            if (popupMenu_BssidGrid == null)
            {
                popupMenu_BssidGrid = new FlatPopupMenu();
                popupMenu_BssidGrid.BackGradientColor = new GradientColor(
                    Color.FromArgb(73, 88, 108), Color.FromArgb(180, 195, 215),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                popupMenu_BssidGrid.BorderColor = Color.FromArgb(126, 167, 224);
                popupMenu_BssidGrid.TextColor = Color.Black;
                popupMenu_BssidGrid.HoverBackGradientColor = new GradientColor(
                    Color.FromArgb(147, 176, 216));
                popupMenu_BssidGrid.HoverTextColor = Color.White;
                popupMenu_BssidGrid.HoverBorderColor = Color.Red;
                popupMenu_BssidGrid.EnableBorderDrawing = false;
                popupMenu_BssidGrid.EnableHoverBackDrawing = false;
                int hObject = GetPeObject(sender);

                FlatMenuItem MenuItemGridCheckAll = new FlatMenuItem();
                MenuItemGridCheckAll.Sender = sender;
                MenuItemGridCheckAll.Text = "Check All";
                AddLink(MenuItemGridCheckAll);
                FlatMenuItem MenuItemGridUncheckAll = new FlatMenuItem();
                MenuItemGridUncheckAll.Sender = sender;
                MenuItemGridUncheckAll.Text = "Uncheck All";
                AddLink(MenuItemGridUncheckAll);
                popupMenu_BssidGrid.MenuItems.Add(MenuItemGridCheckAll);
                // The separator goes between Check All and Uncheck All in the grid menu.
                popupMenu_BssidGrid.MenuItems.AddSeparator();
                popupMenu_BssidGrid.MenuItems.Add(MenuItemGridUncheckAll);
                // Events registry
                popupMenu_BssidGrid.CurrentMenuItemChange += new CurrentMenuItemChangeEventHandler(menuBar_CurrentMenuItemChange);
            }

            if (sender.Equals(Pego1_TimecourseChannels))
            {
                popupMenu_TimecourseChannels.Location = new System.Drawing.Point(x, y);
                popupMenu_TimecourseChannels.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(Pesgo6_TimecourseAPs))
            {
                popupMenu_TimecourseChannels.Location = new System.Drawing.Point(x, y);
                popupMenu_TimecourseChannels.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(Pesgo2_Heatmap))
            {
                // The menu is shown at the point computed in Pesgo_MouseUp, with this form as its
                // owner.
                popupMenu_Heatmap.Location = new System.Drawing.Point(x, y);
                popupMenu_Heatmap.TrackPopupMenu(this, x, y);
            }
            else if (sender.Equals(glacialAPs))
            {
                popupMenu_BssidGrid.Location = new System.Drawing.Point(x, y);
                popupMenu_BssidGrid.TrackPopupMenu(this, x, y);
            }
        }

        //------------------------------------------------------------------------------------------
        FlatMenuItem AddLinkItem(FlatMenuItem menuItem, String text, String url)
        {
            // Creates a submenu entry under menuItem with the given text and wires it to
            // menuItem_Click like the top-level items.
            FlatMenuItem link = new FlatMenuItem();
            link.Text = text;
            menuItem.MenuItems.Add(link);
            AddLink(link);
            return link;
        }

        //------------------------------------------------------------------------------------------
        void AddLink(FlatMenuItem menuItem)
        {
            // Every popup entry shares this single click handler.
            menuItem.Click += new EventHandler(menuItem_Click);
        }


        //------------------------------------------------------------------------------------------
        void menuItem_Click(object obj, EventArgs e)
        {
            // The action is chosen from the item's text, and its target is the control saved by
            // ShowPopupMenu.
            FlatMenuItem menuItemClicked = obj as FlatMenuItem;
            object oSenderObject = Globals.PopupSenderObject;
            if (menuItemClicked != null)
            {
                if (menuItemClicked.Text.Contains("Export"))
                {
                    int hObject = GetPeObject(oSenderObject);
                    // Opens the chart library's export dialog for the right-clicked chart's
                    // handle; for a non-chart sender, GetPeObject gives -1.
                    Api.PElaunchexport(hObject);
                }
                else if (menuItemClicked.Text.Contains("Rescale Heatmap"))
                {
                    if (Pesgo2_Heatmap == Globals.PopupSenderObject)
                    {
                        // The scale dialog receives the heatmap wrapper and is shown modally.
                        frmHeatmapScale scale = new frmHeatmapScale(m_ContourMap);
                        scale.ShowDialog();
                    }
                }
                else if (menuItemClicked.Text.Contains("Check All"))
                {
                    // Contains is case-sensitive, so "Uncheck All", with a lower-case c, does not
                    // match the "Check All" test above and reaches the next branch.
                    btnSelectAll_Click(oSenderObject, null);
                }
                else if (menuItemClicked.Text.Contains("Uncheck All"))
                {
                    btnUnselectAll_Click(oSenderObject, null);
                }
            }
        }

        //-----------------------------------------------------------------------
        private void menuBar_CurrentMenuItemChange(object obj, CurrentMenuItemChangeEventArgs e)
        {
            FlatMenuItem menu = e.CurrentMenuItem;
        }

        //------------------------------------------------------------------------------------------ 
        private void timerOnTrackerChange_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it disables itself first, so one enable gives exactly one tracker
            // update.
            timerOnTrackerChange.Enabled = false;
            int iTrackerPos = -1;
            if ((timerOnTrackerChange.Tag != null) && (timerOnTrackerChange.Tag.ToString().Length > 0))
            {
                // A numeric Tag is used as the position, and values below 1 are raised to 1; "0"
                // becomes 1 and "37" stays 37. A Tag that is not a number makes Convert.ToInt32
                // throw. An empty or null Tag leaves -1.
                iTrackerPos = Convert.ToInt32(timerOnTrackerChange.Tag.ToString());
                if (iTrackerPos < 1)
                {
                    iTrackerPos = 1;    // Need at least one valid point showing in the charts...
                }
            }
            // The Tag is cleared, so the next enable without a new Tag falls back to -1.
            timerOnTrackerChange.Tag = "";
            Navigation.OnTrackerAndGridChange(iTrackerPos);
        }

        //------------------------------------------------------------------------------------------ 
        private void timerTimecourseChannels_Tick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Disabled first, so the full redraw runs once per enable.
            timerTimecourseChannels.Enabled = false;
            // Array of BSSIDs info to make timecourse chart(s)...
            m_TimecourseChannels.BlitEntireTimecourse();
            // After the redraw, the tracker is repositioned through timerOnTrackerChange using
            // whatever Tag this timer holds.
            timerOnTrackerChange.Tag = timerTimecourseChannels.Tag;
            timerOnTrackerChange.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        //------------------------------------------------------------------------------------------ 
        private void timerTimecourseAPs_Tick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            timerTimecourseAPs.Enabled = false;
            // Volatile Data Content: Timecourse of BSSIDs (Individual MAC Addresses)...
            m_TimecourseAPs.BlitEntireTimecourse(LogReader.BssidInfos, glacialAPs);
            timerOnTrackerChange.Tag = timerTimecourseChannels.Tag;
            timerOnTrackerChange.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        //------------------------------------------------------------------------------------------ 
        private void timerChannelHeatmap_Tick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            timerChannelHeatmap.Enabled = false;
            // Refreshes the heatmap from the data file with (NCHANNELS + 1) * POINTS_PER_CHANNEL
            // points, then hands this timer's Tag to the tracker timer.
            m_ContourMap.UpdateData(((ChannelHeatmap.NCHANNELS + 1) * ChannelHeatmap.POINTS_PER_CHANNEL), ContourData.DataFile);
            timerOnTrackerChange.Tag = timerChannelHeatmap.Tag;
            timerOnTrackerChange.Enabled = true;
            this.Cursor = Cursors.Default;
        }
    }
}
