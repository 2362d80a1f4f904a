using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.IO;
using VellaTra.BrineTec.BssidInfo;

namespace VellaTra.NetSurveyor
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components;
        private GridCtrl.GlacialList glacialAPs;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Gigasoft.ProEssentials.Pego Pego5_Differentials;
        private Gigasoft.ProEssentials.Pego Pego1_ChannelTimecourse;
        private Gigasoft.ProEssentials.Pego Pego2_Channels;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private Gigasoft.ProEssentials.Pesgo Pesgo6_SsidTimecourse;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnViewAdapterInformation;
        private System.Windows.Forms.ToolStripMenuItem btnOnlineHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem btnAboutNetSurveyor;
        private System.Windows.Forms.OpenFileDialog openFileDialog_RecordBssidScans;
        private System.Windows.Forms.ToolStripMenuItem btnNetPlayer;
        private System.Windows.Forms.Timer timerInitNetSurveyor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private CodeVendor.Controls.Grouper grouper2;
        private System.Windows.Forms.ToolStripButton btnTimecourseAP;
        private System.Windows.Forms.ToolStripButton btnDifferentialAP;
        private System.Windows.Forms.ToolStripButton btnChannelUsage;
        private System.Windows.Forms.ToolStripButton btnChannelTimecourse;
        private System.Windows.Forms.Timer timerForTesting;
        private Gigasoft.ProEssentials.Pesgo Pesgo2_Heatmap;
        private System.Windows.Forms.ToolStripButton btnHeatmap;
        private System.Windows.Forms.ToolStripButton btnSpectrogram;
        private System.Windows.Forms.ToolStripMenuItem btnCreateReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripProgressBar toolProgressBar;
        private CodeVendor.Controls.Grouper grouper1;
        private System.Windows.Forms.Timer timerTimecourseAccessPoints;
        private System.Windows.Forms.Timer timerDifferentialAccessPoints;
        private System.Windows.Forms.Timer timerChannelUsage;
        private System.Windows.Forms.Timer timerTimecourseChannels;
        private System.Windows.Forms.Timer timerContourMap;
        private System.Windows.Forms.Timer timerChannelSpectrogram;
        private System.Windows.Forms.Timer timerBssidGrid;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripButton btnResetCharts;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem btnStartRecording;
        private System.Windows.Forms.ToolStripMenuItem btnStopRecording;
        private System.Windows.Forms.ToolStripMenuItem btnSaveRecording;
        private System.Windows.Forms.ToolStripMenuItem btnOpenReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem btnSortAlphabetically;
        private System.Windows.Forms.ToolStripMenuItem btnSortByBssid;
        private System.Windows.Forms.ToolStripMenuItem btnSortByChannel;
        private System.Windows.Forms.ToolStripMenuItem btnSortByBeaconStrength;
        private MyPe3do Pe3do1_ChannelSpectrogram;
        private System.Windows.Forms.Timer timerProgressBar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            GridCtrl.GLColumn glColumn1 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn2 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn3 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn4 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn5 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn6 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn7 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn8 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn9 = new GridCtrl.GLColumn();
            GridCtrl.GLColumn glColumn10 = new GridCtrl.GLColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNetPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCreateReport = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewAdapterInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSortAlphabetically = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSortByBssid = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSortByChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSortByBeaconStrength = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnStartRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.btnStopRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAboutNetSurveyor = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grouper1 = new CodeVendor.Controls.Grouper();
            this.glacialAPs = new GridCtrl.GlacialList();
            this.grouper2 = new CodeVendor.Controls.Grouper();
            this.Pe3do1_ChannelSpectrogram = new MyPe3do();
            this.Pesgo2_Heatmap = new Gigasoft.ProEssentials.Pesgo();
            this.Pego1_ChannelTimecourse = new Gigasoft.ProEssentials.Pego();
            this.Pesgo6_SsidTimecourse = new Gigasoft.ProEssentials.Pesgo();
            this.Pego2_Channels = new Gigasoft.ProEssentials.Pego();
            this.Pego5_Differentials = new Gigasoft.ProEssentials.Pego();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnTimecourseAP = new System.Windows.Forms.ToolStripButton();
            this.btnDifferentialAP = new System.Windows.Forms.ToolStripButton();
            this.btnChannelUsage = new System.Windows.Forms.ToolStripButton();
            this.btnChannelTimecourse = new System.Windows.Forms.ToolStripButton();
            this.btnHeatmap = new System.Windows.Forms.ToolStripButton();
            this.btnSpectrogram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.btnResetCharts = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.openFileDialog_RecordBssidScans = new System.Windows.Forms.OpenFileDialog();
            this.timerInitNetSurveyor = new System.Windows.Forms.Timer(this.components);
            this.timerForTesting = new System.Windows.Forms.Timer(this.components);
            this.timerTimecourseAccessPoints = new System.Windows.Forms.Timer(this.components);
            this.timerDifferentialAccessPoints = new System.Windows.Forms.Timer(this.components);
            this.timerChannelUsage = new System.Windows.Forms.Timer(this.components);
            this.timerTimecourseChannels = new System.Windows.Forms.Timer(this.components);
            this.timerContourMap = new System.Windows.Forms.Timer(this.components);
            this.timerChannelSpectrogram = new System.Windows.Forms.Timer(this.components);
            this.timerBssidGrid = new System.Windows.Forms.Timer(this.components);
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.timerProgressBar = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grouper1.SuspendLayout();
            this.grouper2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(353, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNetPlayer,
            this.toolStripSeparator3,
            this.btnCreateReport,
            this.btnOpenReport,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // btnNetPlayer
            // 
            this.btnNetPlayer.Name = "btnNetPlayer";
            this.btnNetPlayer.Size = new System.Drawing.Size(166, 22);
            this.btnNetPlayer.Text = "&Net Player...";
            this.btnNetPlayer.Click += new System.EventHandler(this.btnNetPlayer_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(163, 6);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(166, 22);
            this.btnCreateReport.Text = "Create &Report...";
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Name = "btnOpenReport";
            this.btnOpenReport.Size = new System.Drawing.Size(166, 22);
            this.btnOpenReport.Text = "Open Report...";
            this.btnOpenReport.Click += new System.EventHandler(this.btnOpenReport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnViewAdapterInformation,
            this.toolStripSeparator6,
            this.btnSortAlphabetically,
            this.btnSortByBssid,
            this.btnSortByChannel,
            this.btnSortByBeaconStrength});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // btnViewAdapterInformation
            // 
            this.btnViewAdapterInformation.Name = "btnViewAdapterInformation";
            this.btnViewAdapterInformation.Size = new System.Drawing.Size(203, 22);
            this.btnViewAdapterInformation.Text = "&Adapter Information...";
            this.btnViewAdapterInformation.Click += new System.EventHandler(this.btnViewAdapterInformation_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(200, 6);
            // 
            // btnSortAlphabetically
            // 
            this.btnSortAlphabetically.Checked = true;
            this.btnSortAlphabetically.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnSortAlphabetically.Name = "btnSortAlphabetically";
            this.btnSortAlphabetically.Size = new System.Drawing.Size(203, 22);
            this.btnSortAlphabetically.Text = "Sort Alphabetically";
            this.btnSortAlphabetically.Click += new System.EventHandler(this.btnSortByXXXX_Click);
            // 
            // btnSortByBssid
            // 
            this.btnSortByBssid.Name = "btnSortByBssid";
            this.btnSortByBssid.Size = new System.Drawing.Size(203, 22);
            this.btnSortByBssid.Text = "Sort by BSSID (MAC)";
            this.btnSortByBssid.Click += new System.EventHandler(this.btnSortByXXXX_Click);
            // 
            // btnSortByChannel
            // 
            this.btnSortByChannel.Name = "btnSortByChannel";
            this.btnSortByChannel.Size = new System.Drawing.Size(203, 22);
            this.btnSortByChannel.Text = "Sort by Channel";
            this.btnSortByChannel.Click += new System.EventHandler(this.btnSortByXXXX_Click);
            // 
            // btnSortByBeaconStrength
            // 
            this.btnSortByBeaconStrength.Name = "btnSortByBeaconStrength";
            this.btnSortByBeaconStrength.Size = new System.Drawing.Size(203, 22);
            this.btnSortByBeaconStrength.Text = "Sort by Beacon Strength";
            this.btnSortByBeaconStrength.Click += new System.EventHandler(this.btnSortByXXXX_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStartRecording,
            this.btnStopRecording,
            this.btnSaveRecording});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(56, 20);
            this.toolStripMenuItem1.Text = "&Logging";
            this.toolStripMenuItem1.ToolTipText = "Record to Data File";
            // 
            // btnStartRecording
            // 
            this.btnStartRecording.Name = "btnStartRecording";
            this.btnStartRecording.Size = new System.Drawing.Size(160, 22);
            this.btnStartRecording.Text = "&Start Recording";
            this.btnStartRecording.ToolTipText = "Start Recording to Data File";
            this.btnStartRecording.Click += new System.EventHandler(this.btnRecorder_Click);
            // 
            // btnStopRecording
            // 
            this.btnStopRecording.Name = "btnStopRecording";
            this.btnStopRecording.Size = new System.Drawing.Size(160, 22);
            this.btnStopRecording.Text = "Sto&p";
            this.btnStopRecording.ToolTipText = "Stop Recording";
            this.btnStopRecording.Click += new System.EventHandler(this.btnRecorder_Click);
            // 
            // btnSaveRecording
            // 
            this.btnSaveRecording.Name = "btnSaveRecording";
            this.btnSaveRecording.Size = new System.Drawing.Size(160, 22);
            this.btnSaveRecording.Text = "Sa&ve...";
            this.btnSaveRecording.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnSaveRecording.ToolTipText = "Save Recording to Data File";
            this.btnSaveRecording.Click += new System.EventHandler(this.btnRecorder_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOnlineHelp,
            this.toolStripSeparator1,
            this.btnAboutNetSurveyor});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // btnOnlineHelp
            // 
            this.btnOnlineHelp.Name = "btnOnlineHelp";
            this.btnOnlineHelp.Size = new System.Drawing.Size(190, 22);
            this.btnOnlineHelp.Text = "Contents...";
            this.btnOnlineHelp.Click += new System.EventHandler(this.btnOnlineHelp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // btnAboutNetSurveyor
            // 
            this.btnAboutNetSurveyor.Name = "btnAboutNetSurveyor";
            this.btnAboutNetSurveyor.Size = new System.Drawing.Size(190, 22);
            this.btnAboutNetSurveyor.Text = "&About NetSurveyor...";
            this.btnAboutNetSurveyor.Click += new System.EventHandler(this.btnAboutNetSurveyor_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grouper1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grouper2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(353, 405);
            this.splitContainer1.SplitterDistance = 67;
            this.splitContainer1.TabIndex = 4;
            this.splitContainer1.Visible = false;
            // 
            // grouper1
            // 
            this.grouper1.BackgroundColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.DarkGray;
            this.grouper1.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouper1.BorderColor = System.Drawing.Color.Black;
            this.grouper1.BorderThickness = 1F;
            this.grouper1.Controls.Add(this.glacialAPs);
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
            this.grouper1.Size = new System.Drawing.Size(351, 65);
            this.grouper1.TabIndex = 4;
            this.grouper1.Visible = false;
            // 
            // glacialAPs
            // 
            this.glacialAPs.AllowColumnResize = true;
            this.glacialAPs.AllowMultiselect = true;
            this.glacialAPs.AlternateBackground = System.Drawing.Color.Gainsboro;
            this.glacialAPs.AlternatingColors = true;
            this.glacialAPs.AutoHeight = true;
            this.glacialAPs.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialAPs.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = true;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "colSsid";
            glColumn1.NumericSort = false;
            glColumn1.Text = "SSID";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 170;
            glColumn2.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "colBssid";
            glColumn2.NumericSort = false;
            glColumn2.Text = "BSSID (MAC)";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn2.Width = 140;
            glColumn3.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "colChannel";
            glColumn3.NumericSort = false;
            glColumn3.Text = "Channel";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Width = 75;
            glColumn4.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn4.CheckBoxes = false;
            glColumn4.ImageIndex = -1;
            glColumn4.Name = "colBeaconStrength_dBm";
            glColumn4.NumericSort = false;
            glColumn4.Text = "Beacon Strength (dBm)";
            glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn4.Width = 130;
            glColumn5.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn5.CheckBoxes = false;
            glColumn5.ImageIndex = -1;
            glColumn5.Name = "colBeaconStrength_mWatt";
            glColumn5.NumericSort = false;
            glColumn5.Text = "Beacon Strength (mWatt x 10^6)";
            glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn5.Width = 180;
            glColumn6.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn6.CheckBoxes = false;
            glColumn6.ImageIndex = -1;
            glColumn6.Name = "colSignalQualityPercent";
            glColumn6.NumericSort = false;
            glColumn6.Text = "Beacon Quality (%)";
            glColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn6.Width = 130;
            glColumn7.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn7.CheckBoxes = false;
            glColumn7.ImageIndex = -1;
            glColumn7.Name = "colSignalQuality";
            glColumn7.NumericSort = false;
            glColumn7.Text = "Beacon Quality";
            glColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn7.Width = 100;
            glColumn8.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn8.CheckBoxes = false;
            glColumn8.ImageIndex = -1;
            glColumn8.Name = "colRadioType";
            glColumn8.NumericSort = false;
            glColumn8.Text = "Radio Type";
            glColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn8.Width = 100;
            glColumn9.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn9.CheckBoxes = false;
            glColumn9.ImageIndex = -1;
            glColumn9.Name = "colEncryption";
            glColumn9.NumericSort = false;
            glColumn9.Text = "Encryption";
            glColumn9.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn9.Width = 100;
            glColumn10.ActivatedEmbeddedType = GridCtrl.GLActivatedEmbeddedTypes.None;
            glColumn10.CheckBoxes = false;
            glColumn10.ImageIndex = -1;
            glColumn10.Name = "colActive";
            glColumn10.NumericSort = false;
            glColumn10.Text = "Active";
            glColumn10.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn10.Width = 100;
            this.glacialAPs.Columns.AddRange(new GridCtrl.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3,
            glColumn4,
            glColumn5,
            glColumn6,
            glColumn7,
            glColumn8,
            glColumn9,
            glColumn10});
            this.glacialAPs.ControlStyle = GridCtrl.GLControlStyles.XP;
            this.glacialAPs.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.glacialAPs.Location = new System.Drawing.Point(20, 20);
            this.glacialAPs.Name = "glacialAPs";
            this.glacialAPs.Selectable = true;
            this.glacialAPs.SelectedTextColor = System.Drawing.Color.White;
            this.glacialAPs.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialAPs.ShowBorder = true;
            this.glacialAPs.ShowFocusRect = false;
            this.glacialAPs.Size = new System.Drawing.Size(311, 25);
            this.glacialAPs.SortType = GridCtrl.SortTypes.None;
            this.glacialAPs.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialAPs.TabIndex = 1;
            this.glacialAPs.Text = "Access Points";
            this.glacialAPs.ColumnClickedEvent += new GridCtrl.GlacialList.ClickedEventHandler(this.glacialAPs_ColumnClickedEvent);
            this.glacialAPs.Click += new System.EventHandler(this.glacialAPs_Click);
            this.glacialAPs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // grouper2
            // 
            this.grouper2.BackgroundColor = System.Drawing.Color.White;
            this.grouper2.BackgroundGradientColor = System.Drawing.Color.DarkGray;
            this.grouper2.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouper2.BorderColor = System.Drawing.Color.Black;
            this.grouper2.BorderThickness = 1F;
            this.grouper2.Controls.Add(this.Pe3do1_ChannelSpectrogram);
            this.grouper2.Controls.Add(this.Pesgo2_Heatmap);
            this.grouper2.Controls.Add(this.Pego1_ChannelTimecourse);
            this.grouper2.Controls.Add(this.Pesgo6_SsidTimecourse);
            this.grouper2.Controls.Add(this.Pego2_Channels);
            this.grouper2.Controls.Add(this.Pego5_Differentials);
            this.grouper2.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper2.GroupImage = null;
            this.grouper2.GroupTitle = "";
            this.grouper2.Location = new System.Drawing.Point(0, 30);
            this.grouper2.Name = "grouper2";
            this.grouper2.Padding = new System.Windows.Forms.Padding(20);
            this.grouper2.PaintGroupBox = false;
            this.grouper2.RoundCorners = 10;
            this.grouper2.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper2.ShadowControl = false;
            this.grouper2.ShadowThickness = 3;
            this.grouper2.Size = new System.Drawing.Size(351, 302);
            this.grouper2.TabIndex = 1;
            this.grouper2.Visible = false;
            // 
            // Pe3do1_ChannelSpectrogram
            // 
            this.Pe3do1_ChannelSpectrogram.Location = new System.Drawing.Point(146, 146);
            this.Pe3do1_ChannelSpectrogram.Name = "Pe3do1_ChannelSpectrogram";
            this.Pe3do1_ChannelSpectrogram.Size = new System.Drawing.Size(107, 103);
            this.Pe3do1_ChannelSpectrogram.TabIndex = 9;
            this.Pe3do1_ChannelSpectrogram.Text = "pe3do1";
            // 
            // Pesgo2_Heatmap
            // 
            this.Pesgo2_Heatmap.BackColor = System.Drawing.Color.Black;
            this.Pesgo2_Heatmap.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Pesgo2_Heatmap.Location = new System.Drawing.Point(20, 137);
            this.Pesgo2_Heatmap.Name = "Pesgo2_Heatmap";
            this.Pesgo2_Heatmap.Size = new System.Drawing.Size(116, 55);
            this.Pesgo2_Heatmap.TabIndex = 8;
            this.Pesgo2_Heatmap.TabStop = false;
            this.Pesgo2_Heatmap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // Pego1_ChannelTimecourse
            // 
            this.Pego1_ChannelTimecourse.Location = new System.Drawing.Point(356, 23);
            this.Pego1_ChannelTimecourse.Name = "Pego1_ChannelTimecourse";
            this.Pego1_ChannelTimecourse.Size = new System.Drawing.Size(117, 100);
            this.Pego1_ChannelTimecourse.TabIndex = 1;
            this.Pego1_ChannelTimecourse.Text = "Pego1_ChannelTimecourse";
            // 
            // Pesgo6_SsidTimecourse
            // 
            this.Pesgo6_SsidTimecourse.BackColor = System.Drawing.Color.Black;
            this.Pesgo6_SsidTimecourse.Location = new System.Drawing.Point(11, 23);
            this.Pesgo6_SsidTimecourse.Name = "Pesgo6_SsidTimecourse";
            this.Pesgo6_SsidTimecourse.Size = new System.Drawing.Size(116, 91);
            this.Pesgo6_SsidTimecourse.TabIndex = 2;
            // 
            // Pego2_Channels
            // 
            this.Pego2_Channels.Cursor = System.Windows.Forms.Cursors.Default;
            this.Pego2_Channels.Location = new System.Drawing.Point(250, 23);
            this.Pego2_Channels.Name = "Pego2_Channels";
            this.Pego2_Channels.Size = new System.Drawing.Size(100, 100);
            this.Pego2_Channels.TabIndex = 3;
            this.Pego2_Channels.Text = "Pego2";
            // 
            // Pego5_Differentials
            // 
            this.Pego5_Differentials.Cursor = System.Windows.Forms.Cursors.Default;
            this.Pego5_Differentials.Location = new System.Drawing.Point(144, 23);
            this.Pego5_Differentials.Name = "Pego5_Differentials";
            this.Pego5_Differentials.Size = new System.Drawing.Size(100, 100);
            this.Pego5_Differentials.TabIndex = 4;
            this.Pego5_Differentials.Text = "pego5";
            this.Pego5_Differentials.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pesgo_MouseUp);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.toolStrip3);
            this.splitContainer2.Size = new System.Drawing.Size(351, 30);
            this.splitContainer2.SplitterDistance = 298;
            this.splitContainer2.TabIndex = 2;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTimecourseAP,
            this.btnDifferentialAP,
            this.btnChannelUsage,
            this.btnChannelTimecourse,
            this.btnHeatmap,
            this.btnSpectrogram,
            this.toolStripButton3,
            this.toolStripSeparator2,
            this.btnPause,
            this.toolStripSeparator4,
            this.toolStripButton4,
            this.btnResetCharts});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(298, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnTimecourseAP
            // 
            this.btnTimecourseAP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTimecourseAP.Image = ((System.Drawing.Image)(resources.GetObject("btnTimecourseAP.Image")));
            this.btnTimecourseAP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTimecourseAP.Name = "btnTimecourseAP";
            this.btnTimecourseAP.Size = new System.Drawing.Size(81, 22);
            this.btnTimecourseAP.Text = "AP Timecourse";
            this.btnTimecourseAP.ToolTipText = "Timecourse Of All Access Points";
            this.btnTimecourseAP.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnDifferentialAP
            // 
            this.btnDifferentialAP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDifferentialAP.Image = ((System.Drawing.Image)(resources.GetObject("btnDifferentialAP.Image")));
            this.btnDifferentialAP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDifferentialAP.Name = "btnDifferentialAP";
            this.btnDifferentialAP.Size = new System.Drawing.Size(80, 22);
            this.btnDifferentialAP.Text = "AP Differential";
            this.btnDifferentialAP.ToolTipText = "Differential of Each Access Point vs Snapshot";
            this.btnDifferentialAP.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnChannelUsage
            // 
            this.btnChannelUsage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnChannelUsage.Image = ((System.Drawing.Image)(resources.GetObject("btnChannelUsage.Image")));
            this.btnChannelUsage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChannelUsage.Name = "btnChannelUsage";
            this.btnChannelUsage.Size = new System.Drawing.Size(83, 22);
            this.btnChannelUsage.Text = "Channel Usage";
            this.btnChannelUsage.ToolTipText = "Channel Usage By Access Points";
            this.btnChannelUsage.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnChannelTimecourse
            // 
            this.btnChannelTimecourse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnChannelTimecourse.Image = ((System.Drawing.Image)(resources.GetObject("btnChannelTimecourse.Image")));
            this.btnChannelTimecourse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChannelTimecourse.Name = "btnChannelTimecourse";
            this.btnChannelTimecourse.Size = new System.Drawing.Size(107, 17);
            this.btnChannelTimecourse.Text = "Channel Timecourse";
            this.btnChannelTimecourse.ToolTipText = "Timecourse By Channel";
            this.btnChannelTimecourse.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnHeatmap
            // 
            this.btnHeatmap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnHeatmap.Image = ((System.Drawing.Image)(resources.GetObject("btnHeatmap.Image")));
            this.btnHeatmap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHeatmap.Name = "btnHeatmap";
            this.btnHeatmap.Size = new System.Drawing.Size(54, 17);
            this.btnHeatmap.Text = "Heatmap";
            this.btnHeatmap.ToolTipText = "Heatmap By Channel";
            this.btnHeatmap.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // btnSpectrogram
            // 
            this.btnSpectrogram.BackColor = System.Drawing.Color.Transparent;
            this.btnSpectrogram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSpectrogram.Image = ((System.Drawing.Image)(resources.GetObject("btnSpectrogram.Image")));
            this.btnSpectrogram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpectrogram.Name = "btnSpectrogram";
            this.btnSpectrogram.Size = new System.Drawing.Size(72, 17);
            this.btnSpectrogram.Text = "Spectrogram";
            this.btnSpectrogram.ToolTipText = "Spectrogram By Channel";
            this.btnSpectrogram.Click += new System.EventHandler(this.btnXXXX_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton3.Enabled = false;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 4);
            this.toolStripButton3.Text = "toolStripButton3";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(86, 17);
            this.btnPause.Text = "Pause Scanning";
            this.btnPause.ToolTipText = "Pause BSSID Scanning";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton4.Enabled = false;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 4);
            this.toolStripButton4.Text = "toolStripButton4";
            // 
            // btnResetCharts
            // 
            this.btnResetCharts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnResetCharts.Image = ((System.Drawing.Image)(resources.GetObject("btnResetCharts.Image")));
            this.btnResetCharts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnResetCharts.Name = "btnResetCharts";
            this.btnResetCharts.Size = new System.Drawing.Size(74, 17);
            this.btnResetCharts.Text = "Reset Charts";
            this.btnResetCharts.ToolTipText = "Reset All Charts";
            this.btnResetCharts.Click += new System.EventHandler(this.btnResetCharts_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolProgressBar});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(49, 25);
            this.toolStrip3.TabIndex = 0;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton5.Enabled = false;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "toolStripButton5";
            // 
            // toolProgressBar
            // 
            this.toolProgressBar.Name = "toolProgressBar";
            this.toolProgressBar.Size = new System.Drawing.Size(100, 22);
            // 
            // openFileDialog_RecordBssidScans
            // 
            this.openFileDialog_RecordBssidScans.FileName = "openFileDialog1";
            // 
            // timerInitNetSurveyor
            // 
            this.timerInitNetSurveyor.Tick += new System.EventHandler(this.timerInitNetSurveyor_Tick);
            // 
            // timerForTesting
            // 
            this.timerForTesting.Tick += new System.EventHandler(this.timerForTesting_Tick);
            // 
            // timerTimecourseAccessPoints
            // 
            this.timerTimecourseAccessPoints.Interval = 5;
            this.timerTimecourseAccessPoints.Tick += new System.EventHandler(this.timerTimecourseAccessPoints_Tick);
            // 
            // timerDifferentialAccessPoints
            // 
            this.timerDifferentialAccessPoints.Interval = 5;
            this.timerDifferentialAccessPoints.Tick += new System.EventHandler(this.timerDifferentialAccessPoints_Tick);
            // 
            // timerChannelUsage
            // 
            this.timerChannelUsage.Interval = 5;
            this.timerChannelUsage.Tick += new System.EventHandler(this.timerChannelUsage_Tick);
            // 
            // timerTimecourseChannels
            // 
            this.timerTimecourseChannels.Interval = 5;
            this.timerTimecourseChannels.Tick += new System.EventHandler(this.timerTimecourseChannels_Tick);
            // 
            // timerContourMap
            // 
            this.timerContourMap.Interval = 5;
            this.timerContourMap.Tick += new System.EventHandler(this.timerContourMap_Tick);
            // 
            // timerChannelSpectrogram
            // 
            this.timerChannelSpectrogram.Interval = 5;
            this.timerChannelSpectrogram.Tick += new System.EventHandler(this.timerChannelSpectrogram_Tick);
            // 
            // timerBssidGrid
            // 
            this.timerBssidGrid.Interval = 5;
            this.timerBssidGrid.Tick += new System.EventHandler(this.timerBssidGrid_Tick);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 4);
            // 
            // timerProgressBar
            // 
            this.timerProgressBar.Tick += new System.EventHandler(this.timerProgressBar_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(353, 429);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "NetSurveyor :: 802.11 Discovery Tool :: BrineTec, LLC";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grouper1.ResumeLayout(false);
            this.grouper2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
