namespace NetPlayer
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridCtrl.GLColumn glColumn21 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn22 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn23 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn24 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn25 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn26 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn27 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn28 = new GridCtrl.GLColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.grouper1 = new CodeVendor.Controls.Grouper();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.glacialAPs = new GridCtrl.GlacialList();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenDataFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCreateReport = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnView = new System.Windows.Forms.ToolStripMenuItem();
            this.btnScanInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAboutNetSurveyor = new System.Windows.Forms.ToolStripMenuItem();
            this.grouper2 = new CodeVendor.Controls.Grouper();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lineHistoryTracker3 = new KNOCKS.WinControls.Misc.Line();
            this.Pesgo6_TimecourseAPs = new Gigasoft.ProEssentials.Pesgo();
            this.lineHistoryTracker2 = new KNOCKS.WinControls.Misc.Line();
            this.Pego1_TimecourseChannels = new Gigasoft.ProEssentials.Pego();
            this.lineHistoryTracker = new KNOCKS.WinControls.Misc.Line();
            this.Pesgo2_Heatmap = new Gigasoft.ProEssentials.Pesgo();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.sliderFilePos = new XComponent.SliderBar.MACTrackBar();
            this.orientedTextLabel12 = new CustomControl.OrientAbleTextControls.OrientedTextLabel();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnBackward = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnHeatmap = new System.Windows.Forms.ToolStripButton();
            this.btnTimecourseChannels = new System.Windows.Forms.ToolStripButton();
            this.btnTimecourseAPs = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timerOnTrackerChange = new System.Windows.Forms.Timer(this.components);
            this.timerTimecourseChannels = new System.Windows.Forms.Timer(this.components);
            this.timerChannelHeatmap = new System.Windows.Forms.Timer(this.components);
            this.timerTimecourseAPs = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.grouper1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.grouper2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer6);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grouper2);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(994, 727);
            this.splitContainer1.SplitterDistance = 359;
            this.splitContainer1.TabIndex = 9;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 24);
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.grouper1);
            // 
            // splitContainer6.Panel2Collapsed
            // 
            this.splitContainer6.Panel2Collapsed = true;
            this.splitContainer6.Size = new System.Drawing.Size(992, 333);
            this.splitContainer6.SplitterDistance = 967;
            this.splitContainer6.TabIndex = 3;
            // 
            // grouper1
            // 
            this.grouper1.BackgroundColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.DarkGray;
            this.grouper1.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouper1.BorderColor = System.Drawing.Color.Black;
            this.grouper1.BorderThickness = 1F;
            this.grouper1.Controls.Add(this.splitContainer2);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(0, 0);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(992, 333);
            this.grouper1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(20, 20);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.glacialAPs);
            // 
            // splitContainer2.Panel2Collapsed
            // 
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(952, 293);
            this.splitContainer2.SplitterDistance = 927;
            this.splitContainer2.TabIndex = 4;
            // 
            // glacialAPs
            // 
            this.glacialAPs.AllowColumnResize = true;
            this.glacialAPs.AllowMultiselect = false;
            this.glacialAPs.AlternateBackground = System.Drawing.SystemColors.GradientActiveCaption;
            this.glacialAPs.AlternatingColors = true;
            this.glacialAPs.AutoHeight = true;
            this.glacialAPs.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialAPs.BackgroundStretchToFit = true;
            glColumn21.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn21.CheckBoxes = true;
            glColumn21.ImageIndex = -1;
            glColumn21.Name = "colSsid";
            glColumn21.NumericSort = false;
            glColumn21.Text = "SSID";
            glColumn21.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn21.Width = 170;
            glColumn22.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn22.CheckBoxes = false;
            glColumn22.ImageIndex = -1;
            glColumn22.Name = "colBssid";
            glColumn22.NumericSort = false;
            glColumn22.Text = "BSSID (MAC)";
            glColumn22.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn22.Width = 140;
            glColumn23.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn23.CheckBoxes = false;
            glColumn23.ImageIndex = -1;
            glColumn23.Name = "colChannel";
            glColumn23.NumericSort = false;
            glColumn23.Text = "Channel";
            glColumn23.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn23.Width = 75;
            glColumn24.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn24.CheckBoxes = false;
            glColumn24.ImageIndex = -1;
            glColumn24.Name = "colBeaconStrength_dBm";
            glColumn24.NumericSort = false;
            glColumn24.Text = "Beacon Strength (dBm)";
            glColumn24.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn24.Width = 130;
            glColumn25.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn25.CheckBoxes = false;
            glColumn25.ImageIndex = -1;
            glColumn25.Name = "colSignalQualityPercent";
            glColumn25.NumericSort = false;
            glColumn25.Text = "Beacon Quality (%)";
            glColumn25.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn25.Width = 130;
            glColumn26.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn26.CheckBoxes = false;
            glColumn26.ImageIndex = -1;
            glColumn26.Name = "colSignalQuality";
            glColumn26.NumericSort = false;
            glColumn26.Text = "Beacon Quality";
            glColumn26.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn26.Width = 100;
            glColumn27.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn27.CheckBoxes = false;
            glColumn27.ImageIndex = -1;
            glColumn27.Name = "colRadioType";
            glColumn27.NumericSort = false;
            glColumn27.Text = "Radio Type";
            glColumn27.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn27.Width = 100;
            glColumn28.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn28.CheckBoxes = false;
            glColumn28.ImageIndex = -1;
            glColumn28.Name = "colEncryption";
            glColumn28.NumericSort = false;
            glColumn28.Text = "Encryption";
            glColumn28.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn28.Width = 100;
            this.glacialAPs.Columns.AddRange(new GridCtrl.GLColumn[] {
            glColumn21,
            glColumn22,
            glColumn23,
            glColumn24,
            glColumn25,
            glColumn26,
            glColumn27,
            glColumn28});
            this.glacialAPs.ControlStyle = GridCtrl.GLControlStyles.XP;
            this.glacialAPs.FullRowSelect = true;
            this.glacialAPs.GridColor = System.Drawing.Color.LightGray;
            this.glacialAPs.GridLines = GridCtrl.GLGridLines.gridBoth;
            this.glacialAPs.GridLineStyle = GridCtrl.GLGridLineStyles.gridSolid;
            this.glacialAPs.GridTypes = GridCtrl.GLGridTypes.gridOnExists;
            this.glacialAPs.HeaderHeight = 22;
            this.glacialAPs.HeaderVisible = true;
            this.glacialAPs.HeaderWordWrap = false;
            this.glacialAPs.HotColumnTracking = false;
            this.glacialAPs.HotItemTracking = false;
            this.glacialAPs.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialAPs.HoverEvents = false;
            this.glacialAPs.HoverTime = 1;
            this.glacialAPs.ImageList = null;
            this.glacialAPs.ItemHeight = 17;
            this.glacialAPs.ItemWordWrap = false;
            this.glacialAPs.Location = new System.Drawing.Point(129, 42);
            this.glacialAPs.Name = "glacialAPs";
            this.glacialAPs.Selectable = true;
            this.glacialAPs.SelectedTextColor = System.Drawing.Color.White;
            this.glacialAPs.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialAPs.ShowBorder = true;
            this.glacialAPs.ShowFocusRect = false;
            this.glacialAPs.Size = new System.Drawing.Size(287, 187);
            this.glacialAPs.SortType = GridCtrl.SortTypes.None;
            this.glacialAPs.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialAPs.TabIndex = 1;
            this.glacialAPs.Text = "Access Points";
            this.glacialAPs.Click += new System.EventHandler(this.glacialAPs_Click);
            this.glacialAPs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.btnView,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(992, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenDataFile,
            this.toolStripSeparator3,
            this.btnCreateReport,
            this.btnOpenReport,
            this.toolStripSeparator1,
            this.btnExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // btnOpenDataFile
            // 
            this.btnOpenDataFile.Name = "btnOpenDataFile";
            this.btnOpenDataFile.Size = new System.Drawing.Size(168, 22);
            this.btnOpenDataFile.Text = "&Open Data File...";
            this.btnOpenDataFile.Click += new System.EventHandler(this.btnOpenDataFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(165, 6);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(168, 22);
            this.btnCreateReport.Text = "Create &Report...";
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Name = "btnOpenReport";
            this.btnOpenReport.Size = new System.Drawing.Size(168, 22);
            this.btnOpenReport.Text = "Open Report...";
            this.btnOpenReport.Click += new System.EventHandler(this.btnOpenReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // btnExit
            // 
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(168, 22);
            this.btnExit.Text = "&Exit";
            this.btnExit.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnView
            // 
            this.btnView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnScanInfo});
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(41, 20);
            this.btnView.Text = "&View";
            // 
            // btnScanInfo
            // 
            this.btnScanInfo.Name = "btnScanInfo";
            this.btnScanInfo.Size = new System.Drawing.Size(152, 22);
            this.btnScanInfo.Text = "&Scan Info...";
            this.btnScanInfo.Click += new System.EventHandler(this.btnScanInfo_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOnlineHelp,
            this.btnAboutNetSurveyor});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // btnOnlineHelp
            // 
            this.btnOnlineHelp.Name = "btnOnlineHelp";
            this.btnOnlineHelp.Size = new System.Drawing.Size(176, 22);
            this.btnOnlineHelp.Text = "&Contents...";
            this.btnOnlineHelp.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnAboutNetSurveyor
            // 
            this.btnAboutNetSurveyor.Name = "btnAboutNetSurveyor";
            this.btnAboutNetSurveyor.Size = new System.Drawing.Size(176, 22);
            this.btnAboutNetSurveyor.Text = "&About NetPlayer...";
            this.btnAboutNetSurveyor.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // grouper2
            // 
            this.grouper2.BackgroundColor = System.Drawing.Color.White;
            this.grouper2.BackgroundGradientColor = System.Drawing.Color.DarkGray;
            this.grouper2.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouper2.BorderColor = System.Drawing.Color.Black;
            this.grouper2.BorderThickness = 1F;
            this.grouper2.Controls.Add(this.splitContainer3);
            this.grouper2.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper2.GroupImage = null;
            this.grouper2.GroupTitle = "";
            this.grouper2.Location = new System.Drawing.Point(0, 25);
            this.grouper2.Name = "grouper2";
            this.grouper2.Padding = new System.Windows.Forms.Padding(20);
            this.grouper2.PaintGroupBox = false;
            this.grouper2.RoundCorners = 10;
            this.grouper2.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper2.ShadowControl = false;
            this.grouper2.ShadowThickness = 3;
            this.grouper2.Size = new System.Drawing.Size(992, 337);
            this.grouper2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(20, 20);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.lineHistoryTracker3);
            this.splitContainer3.Panel1.Controls.Add(this.Pesgo6_TimecourseAPs);
            this.splitContainer3.Panel1.Controls.Add(this.lineHistoryTracker2);
            this.splitContainer3.Panel1.Controls.Add(this.Pego1_TimecourseChannels);
            this.splitContainer3.Panel1.Controls.Add(this.lineHistoryTracker);
            this.splitContainer3.Panel1.Controls.Add(this.Pesgo2_Heatmap);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer3.Size = new System.Drawing.Size(952, 297);
            this.splitContainer3.SplitterDistance = 823;
            this.splitContainer3.TabIndex = 8;
            // 
            // lineHistoryTracker3
            // 
            this.lineHistoryTracker3.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lineHistoryTracker3.LineColor1 = System.Drawing.Color.Red;
            this.lineHistoryTracker3.LineColor2 = System.Drawing.Color.Gainsboro;
            this.lineHistoryTracker3.LineDirection = KNOCKS.WinControls.Misc.LineDirection.Vertical;
            this.lineHistoryTracker3.LineThickness = 4;
            this.lineHistoryTracker3.Location = new System.Drawing.Point(753, 18);
            this.lineHistoryTracker3.Name = "lineHistoryTracker3";
            this.lineHistoryTracker3.Size = new System.Drawing.Size(4, 263);
            this.lineHistoryTracker3.TabIndex = 12;
            // 
            // Pesgo6_TimecourseAPs
            // 
            this.Pesgo6_TimecourseAPs.BackColor = System.Drawing.Color.Black;
            this.Pesgo6_TimecourseAPs.Location = new System.Drawing.Point(579, 30);
            this.Pesgo6_TimecourseAPs.Name = "Pesgo6_TimecourseAPs";
            this.Pesgo6_TimecourseAPs.Size = new System.Drawing.Size(116, 91);
            this.Pesgo6_TimecourseAPs.TabIndex = 11;
            this.Pesgo6_TimecourseAPs.PeHorzScroll += new Gigasoft.ProEssentials.Pesgo.HorzScrollEventHandler(this.Pesgo6_SsidTimecourse_PeHorzScroll);
            this.Pesgo6_TimecourseAPs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            this.Pesgo6_TimecourseAPs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseDown);
            this.Pesgo6_TimecourseAPs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseClick);
            this.Pesgo6_TimecourseAPs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseMove);
            // 
            // lineHistoryTracker2
            // 
            this.lineHistoryTracker2.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lineHistoryTracker2.LineColor1 = System.Drawing.Color.Red;
            this.lineHistoryTracker2.LineColor2 = System.Drawing.Color.Gainsboro;
            this.lineHistoryTracker2.LineDirection = KNOCKS.WinControls.Misc.LineDirection.Vertical;
            this.lineHistoryTracker2.LineThickness = 4;
            this.lineHistoryTracker2.Location = new System.Drawing.Point(534, 18);
            this.lineHistoryTracker2.Name = "lineHistoryTracker2";
            this.lineHistoryTracker2.Size = new System.Drawing.Size(4, 263);
            this.lineHistoryTracker2.TabIndex = 10;
            this.lineHistoryTracker2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseMove);
            this.lineHistoryTracker2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseClick);
            this.lineHistoryTracker2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseDown);
            this.lineHistoryTracker2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // Pego1_TimecourseChannels
            // 
            this.Pego1_TimecourseChannels.Location = new System.Drawing.Point(356, 30);
            this.Pego1_TimecourseChannels.Name = "Pego1_TimecourseChannels";
            this.Pego1_TimecourseChannels.Size = new System.Drawing.Size(117, 100);
            this.Pego1_TimecourseChannels.TabIndex = 9;
            this.Pego1_TimecourseChannels.Text = "Pego1_ChannelTimecourse";
            this.Pego1_TimecourseChannels.PeHorzScroll += new Gigasoft.ProEssentials.Pego.HorzScrollEventHandler(this.Pego1_TimecourseChannels_PeHorzScroll);
            this.Pego1_TimecourseChannels.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            this.Pego1_TimecourseChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseDown);
            this.Pego1_TimecourseChannels.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseClick);
            this.Pego1_TimecourseChannels.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseMove);
            // 
            // lineHistoryTracker
            // 
            this.lineHistoryTracker.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lineHistoryTracker.LineColor1 = System.Drawing.Color.Red;
            this.lineHistoryTracker.LineColor2 = System.Drawing.Color.Gainsboro;
            this.lineHistoryTracker.LineDirection = KNOCKS.WinControls.Misc.LineDirection.Horizontal;
            this.lineHistoryTracker.LineThickness = 4;
            this.lineHistoryTracker.Location = new System.Drawing.Point(41, 161);
            this.lineHistoryTracker.Name = "lineHistoryTracker";
            this.lineHistoryTracker.Size = new System.Drawing.Size(400, 4);
            this.lineHistoryTracker.TabIndex = 8;
            this.lineHistoryTracker.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseMove);
            this.lineHistoryTracker.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseClick);
            this.lineHistoryTracker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseDown);
            this.lineHistoryTracker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // Pesgo2_Heatmap
            // 
            this.Pesgo2_Heatmap.BackColor = System.Drawing.Color.Black;
            this.Pesgo2_Heatmap.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Pesgo2_Heatmap.Location = new System.Drawing.Point(41, 30);
            this.Pesgo2_Heatmap.Name = "Pesgo2_Heatmap";
            this.Pesgo2_Heatmap.Size = new System.Drawing.Size(204, 100);
            this.Pesgo2_Heatmap.TabIndex = 7;
            this.Pesgo2_Heatmap.TabStop = false;
            this.Pesgo2_Heatmap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            this.Pesgo2_Heatmap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseDown);
            this.Pesgo2_Heatmap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseClick);
            this.Pesgo2_Heatmap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseMove);
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer5.Panel2Collapsed
            // 
            this.splitContainer5.Panel2Collapsed = true;
            this.splitContainer5.Panel2MinSize = 15;
            this.splitContainer5.Size = new System.Drawing.Size(125, 297);
            this.splitContainer5.SplitterDistance = 110;
            this.splitContainer5.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.sliderFilePos);
            this.splitContainer4.Panel1.Controls.Add(this.orientedTextLabel12);
            this.splitContainer4.Panel1.Controls.Add(this.btnForward);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.btnBackward);
            this.splitContainer4.Panel2MinSize = 20;
            this.splitContainer4.Size = new System.Drawing.Size(125, 297);
            this.splitContainer4.SplitterDistance = 256;
            this.splitContainer4.TabIndex = 3;
            // 
            // sliderFilePos
            // 
            this.sliderFilePos.BackColor = System.Drawing.Color.Transparent;
            this.sliderFilePos.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.sliderFilePos.Dock = System.Windows.Forms.DockStyle.Left;
            this.sliderFilePos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderFilePos.ForeColor = System.Drawing.Color.Black;
            this.sliderFilePos.IndentHeight = 6;
            this.sliderFilePos.Location = new System.Drawing.Point(0, 30);
            this.sliderFilePos.Maximum = 100;
            this.sliderFilePos.Minimum = 0;
            this.sliderFilePos.Name = "sliderFilePos";
            this.sliderFilePos.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.sliderFilePos.Size = new System.Drawing.Size(57, 226);
            this.sliderFilePos.TabIndex = 100;
            this.sliderFilePos.TextTickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sliderFilePos.TickColor = System.Drawing.Color.Black;
            this.sliderFilePos.TickFrequency = 10;
            this.sliderFilePos.TickHeight = 2;
            this.sliderFilePos.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sliderFilePos.TrackerColor = System.Drawing.Color.DarkGreen;
            this.sliderFilePos.TrackerSize = new System.Drawing.Size(20, 20);
            this.sliderFilePos.TrackLineColor = System.Drawing.Color.DarkGray;
            this.sliderFilePos.TrackLineHeight = 10;
            this.sliderFilePos.Value = 0;
            this.sliderFilePos.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sliderFilePos_MouseUp);
            // 
            // orientedTextLabel12
            // 
            this.orientedTextLabel12.Dock = System.Windows.Forms.DockStyle.Right;
            this.orientedTextLabel12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orientedTextLabel12.Location = new System.Drawing.Point(109, 30);
            this.orientedTextLabel12.Name = "orientedTextLabel12";
            this.orientedTextLabel12.RotationAngle = -90D;
            this.orientedTextLabel12.Size = new System.Drawing.Size(16, 226);
            this.orientedTextLabel12.TabIndex = 6;
            this.orientedTextLabel12.Text = "Relative Location in Data File (%)";
            this.orientedTextLabel12.TextDirection = CustomControl.OrientAbleTextControls.Direction.Clockwise;
            this.orientedTextLabel12.TextOrientation = CustomControl.OrientAbleTextControls.Orientation.Rotate;
            // 
            // btnForward
            // 
            this.btnForward.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForward.Location = new System.Drawing.Point(0, 0);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(125, 30);
            this.btnForward.TabIndex = 1;
            this.btnForward.Text = "+";
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnBackward
            // 
            this.btnBackward.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBackward.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackward.Location = new System.Drawing.Point(0, 7);
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.Size = new System.Drawing.Size(125, 30);
            this.btnBackward.TabIndex = 2;
            this.btnBackward.Text = "-";
            this.btnBackward.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBackward.UseVisualStyleBackColor = true;
            this.btnBackward.Click += new System.EventHandler(this.btnBackward_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnHeatmap,
            this.btnTimecourseChannels,
            this.btnTimecourseAPs});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(992, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnHeatmap
            // 
            this.btnHeatmap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnHeatmap.Enabled = false;
            this.btnHeatmap.Image = ((System.Drawing.Image)(resources.GetObject("btnHeatmap.Image")));
            this.btnHeatmap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHeatmap.Name = "btnHeatmap";
            this.btnHeatmap.Size = new System.Drawing.Size(54, 22);
            this.btnHeatmap.Text = "Heatmap";
            this.btnHeatmap.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnTimecourseChannels
            // 
            this.btnTimecourseChannels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTimecourseChannels.Enabled = false;
            this.btnTimecourseChannels.Image = ((System.Drawing.Image)(resources.GetObject("btnTimecourseChannels.Image")));
            this.btnTimecourseChannels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTimecourseChannels.Name = "btnTimecourseChannels";
            this.btnTimecourseChannels.Size = new System.Drawing.Size(107, 22);
            this.btnTimecourseChannels.Text = "Channel Timecourse";
            this.btnTimecourseChannels.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnTimecourseAPs
            // 
            this.btnTimecourseAPs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTimecourseAPs.Enabled = false;
            this.btnTimecourseAPs.Image = ((System.Drawing.Image)(resources.GetObject("btnTimecourseAPs.Image")));
            this.btnTimecourseAPs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTimecourseAPs.Name = "btnTimecourseAPs";
            this.btnTimecourseAPs.Size = new System.Drawing.Size(81, 22);
            this.btnTimecourseAPs.Text = "AP Timecourse";
            this.btnTimecourseAPs.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timerOnTrackerChange
            // 
            this.timerOnTrackerChange.Interval = 5;
            this.timerOnTrackerChange.Tag = "";
            this.timerOnTrackerChange.Tick += new System.EventHandler(this.timerOnTrackerChange_Tick);
            // 
            // timerTimecourseChannels
            // 
            this.timerTimecourseChannels.Interval = 10;
            this.timerTimecourseChannels.Tick += new System.EventHandler(this.timerTimecourseChannels_Tick);
            // 
            // timerChannelHeatmap
            // 
            this.timerChannelHeatmap.Interval = 10;
            this.timerChannelHeatmap.Tick += new System.EventHandler(this.timerChannelHeatmap_Tick);
            // 
            // timerTimecourseAPs
            // 
            this.timerTimecourseAPs.Tick += new System.EventHandler(this.timerTimecourseAPs_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(994, 727);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Sample Radio Labs :: NetPlayer";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.grouper1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.grouper2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private CodeVendor.Controls.Grouper grouper1;
        private CodeVendor.Controls.Grouper grouper2;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private Gigasoft.ProEssentials.Pesgo Pesgo2_Heatmap;
        private System.Windows.Forms.ToolStripMenuItem btnOnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem btnAboutNetSurveyor;
        private System.Windows.Forms.ToolStripMenuItem btnOpenDataFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem btnExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private KNOCKS.WinControls.Misc.Line lineHistoryTracker;
        private System.Windows.Forms.Button btnBackward;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private XComponent.SliderBar.MACTrackBar sliderFilePos;
        private CustomControl.OrientAbleTextControls.OrientedTextLabel orientedTextLabel12;
        private GridCtrl.GlacialList glacialAPs;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnHeatmap;
        private System.Windows.Forms.ToolStripButton btnTimecourseChannels;
        private Gigasoft.ProEssentials.Pego Pego1_TimecourseChannels;
        private System.Windows.Forms.ToolStripMenuItem btnView;
        private KNOCKS.WinControls.Misc.Line lineHistoryTracker2;
        private System.Windows.Forms.Timer timerOnTrackerChange;
        private System.Windows.Forms.Timer timerTimecourseChannels;
        private System.Windows.Forms.Timer timerChannelHeatmap;
        private Gigasoft.ProEssentials.Pesgo Pesgo6_TimecourseAPs;
        private System.Windows.Forms.ToolStripButton btnTimecourseAPs;
        private System.Windows.Forms.Timer timerTimecourseAPs;
        private KNOCKS.WinControls.Misc.Line lineHistoryTracker3;
        private System.Windows.Forms.ToolStripMenuItem btnScanInfo;
        private System.Windows.Forms.ToolStripMenuItem btnCreateReport;
        private System.Windows.Forms.ToolStripMenuItem btnOpenReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
