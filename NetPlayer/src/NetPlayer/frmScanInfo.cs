/*
 * Shows a small fixed-size dialog with facts about a loaded scan recording: data file, date, start
 * time, number of scans, total time, and the application, version and format identifiers. The
 * values live in static fields set through static properties. The caller fills them in before
 * showing the form, and every instance shows the same values. When the form loads, its Load
 * handler copies each value into a label, replacing the placeholder text set by the designer code.
 */
namespace NetPlayer
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using KNOCKS.WinControls.Misc;
    using CodeVendor.Controls;

    public class frmScanInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by all instances and kept between showings of the dialog; the strings start empty
        /// rather than null.
        /// </summary>
        private static string m_strDataFile  = "";
        private static string m_strDate = "";
        private static string m_strStartTime = "";
        private static int m_iTotalScans = 0;
        private static int m_iTotalTime = 0;
        private static string m_strApplicationId = "";
        private static string m_strVersionString = "";
        private static string m_strFormatId = "";
        private static int m_iTimeIntervalPerScan = 0;


		private System.ComponentModel.IContainer components;
		private CodeVendor.Controls.Grouper grouper1;
		private System.Windows.Forms.Label lblTotalTime;
		private System.Windows.Forms.Label lblTotalSweeps;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDataFilename;
		private System.Windows.Forms.Label lblFormatId;
		private System.Windows.Forms.Label lblVersionString;
		private System.Windows.Forms.Label lblApplicationId;
		private KNOCKS.WinControls.Misc.Line line1;
		private System.Windows.Forms.Label lblStartTime;

        public static int TotalScans
        {
            get
            {
                return m_iTotalScans;
            }
            set
            {
                m_iTotalScans = value;
            }
        }

        /// <summary>
        /// Whole seconds, since the Load handler prints it with a secs suffix.
        /// </summary>
        public static int TotalTime
        {
            get
            {
                return m_iTotalTime;
            }
            set
            {
                m_iTotalTime = value;
            }

        }

        /// <summary>
        /// The string setters accept null, but the Load handler calls ToString on each value, so a
        /// null here makes loading the form throw.
        /// </summary>
        public static string DataFilename
        {
            get
            {
                return m_strDataFile;
            }
            set
            {
                m_strDataFile = value;
            }
        }

        public static string Date
        {
            get
            {
                return m_strDate;
            }
            set
            {
                m_strDate = value;
            }

        }

        public static string StartTime
        {
            get
            {
                return m_strStartTime;
            }
            set
            {
                m_strStartTime = value;
            }

        }

        public static string ApplicationID
        {
            get
            {
                return m_strApplicationId;
            }
            set
            {
                m_strApplicationId = value;
            }
        }

        public static string VersionString
        {
            get
            {
                return m_strVersionString;
            }
            set
            {
                m_strVersionString = value;
            }
        }

        public static string FormatID
        {
            get
            {
                return m_strFormatId;
            }
            set
            {
                m_strFormatId = value;
            }
        }

        public static int TimeIntervalPerScan
        {
            get
            {
                return m_iTimeIntervalPerScan;
            }
            set
            {
                m_iTimeIntervalPerScan = value;
            }
        }


        /// <summary>
        /// InitializeComponent builds the controls and hooks frmScanInfo_Load to the Load event, so
        /// the labels are filled only when the form is shown, not in this constructor.
        /// </summary>
        public frmScanInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Reads the static properties at load time; values changed after the form has loaded show
        /// only when a form is loaded again.
        /// </summary>
        private void frmScanInfo_Load(object sender, EventArgs e)
        {
            lblDataFilename.Text = "Data File: " + DataFilename.ToString();
            lblDate.Text = "Date: " + Date.ToString();
            lblStartTime.Text = "StartTime: " + StartTime.ToString();
            lblTotalSweeps.Text = "Total Number of Sweeps (i.e. Scans): " + TotalScans.ToString();
            // For a TotalTime of 90, the label reads "Total Time: 90 secs".
            lblTotalTime.Text = "Total Time: " + TotalTime.ToString() + " secs";
            lblApplicationId.Text = "Application ID: " + ApplicationID.ToString();
            lblVersionString.Text = "Version: " + VersionString.ToString();
            lblFormatId.Text = "Format ID: " + FormatID.ToString();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only when disposing is true; base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanInfo));
			this.grouper1 = new CodeVendor.Controls.Grouper();
			this.lblFormatId = new System.Windows.Forms.Label();
			this.lblVersionString = new System.Windows.Forms.Label();
			this.lblApplicationId = new System.Windows.Forms.Label();
			this.line1 = new KNOCKS.WinControls.Misc.Line();
			this.lblTotalTime = new System.Windows.Forms.Label();
			this.lblTotalSweeps = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblDataFilename = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.grouper1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grouper1
			// 
			this.grouper1.BackgroundColor = System.Drawing.Color.White;
			this.grouper1.BackgroundGradientColor = System.Drawing.Color.DarkGray;
			this.grouper1.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
			this.grouper1.BorderColor = System.Drawing.Color.Black;
			this.grouper1.BorderThickness = 1F;
			this.grouper1.Controls.Add(this.lblStartTime);
			this.grouper1.Controls.Add(this.lblFormatId);
			this.grouper1.Controls.Add(this.lblVersionString);
			this.grouper1.Controls.Add(this.lblApplicationId);
			this.grouper1.Controls.Add(this.line1);
			this.grouper1.Controls.Add(this.lblTotalTime);
			this.grouper1.Controls.Add(this.lblTotalSweeps);
			this.grouper1.Controls.Add(this.lblDate);
			this.grouper1.Controls.Add(this.lblDataFilename);
			this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
			this.grouper1.GroupImage = null;
			this.grouper1.GroupTitle = "";
			this.grouper1.Location = new System.Drawing.Point(11, 0);
			this.grouper1.Name = "grouper1";
			this.grouper1.Padding = new System.Windows.Forms.Padding(20);
			this.grouper1.PaintGroupBox = false;
			this.grouper1.RoundCorners = 10;
			this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
			this.grouper1.ShadowControl = false;
			this.grouper1.ShadowThickness = 3;
			this.grouper1.Size = new System.Drawing.Size(255, 258);
			this.grouper1.TabIndex = 0;
			// 
			// lblFormatId
			// 
			this.lblFormatId.AutoSize = true;
			this.lblFormatId.Location = new System.Drawing.Point(18, 226);
			this.lblFormatId.Name = "lblFormatId";
			this.lblFormatId.Size = new System.Drawing.Size(56, 13);
			this.lblFormatId.TabIndex = 8;
			this.lblFormatId.Text = "Format ID:";
			// 
			// lblVersionString
			// 
			this.lblVersionString.AutoSize = true;
			this.lblVersionString.Location = new System.Drawing.Point(18, 200);
			this.lblVersionString.Name = "lblVersionString";
			this.lblVersionString.Size = new System.Drawing.Size(45, 13);
			this.lblVersionString.TabIndex = 7;
			this.lblVersionString.Text = "Version:";
			// 
			// lblApplicationId
			// 
			this.lblApplicationId.AutoSize = true;
			this.lblApplicationId.Location = new System.Drawing.Point(18, 174);
			this.lblApplicationId.Name = "lblApplicationId";
			this.lblApplicationId.Size = new System.Drawing.Size(76, 13);
			this.lblApplicationId.TabIndex = 6;
			this.lblApplicationId.Text = "Application ID:";
			// 
			// line1
			// 
			this.line1.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.line1.LineColor1 = System.Drawing.Color.Black;
			this.line1.LineColor2 = System.Drawing.Color.Black;
			this.line1.LineDirection = KNOCKS.WinControls.Misc.LineDirection.Vertical;
			this.line1.Location = new System.Drawing.Point(18, 160);
			this.line1.Name = "line1";
			this.line1.Size = new System.Drawing.Size(216, 1);
			this.line1.TabIndex = 5;
			// 
			// lblTotalTime
			// 
			this.lblTotalTime.AutoSize = true;
			this.lblTotalTime.Location = new System.Drawing.Point(15, 128);
			this.lblTotalTime.Name = "lblTotalTime";
			this.lblTotalTime.Size = new System.Drawing.Size(60, 13);
			this.lblTotalTime.TabIndex = 4;
			this.lblTotalTime.Text = "Total Time:";
			// 
			// lblTotalSweeps
			// 
			this.lblTotalSweeps.AutoSize = true;
			this.lblTotalSweeps.Location = new System.Drawing.Point(15, 102);
			this.lblTotalSweeps.Name = "lblTotalSweeps";
			this.lblTotalSweeps.Size = new System.Drawing.Size(183, 13);
			this.lblTotalSweeps.TabIndex = 2;
			this.lblTotalSweeps.Text = "Total Number of Sweeps (i.e. Scans):";
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(15, 50);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(33, 13);
			this.lblDate.TabIndex = 1;
			this.lblDate.Text = "Date:";
			// 
			// lblDataFilename
			// 
			this.lblDataFilename.AutoSize = true;
			this.lblDataFilename.Location = new System.Drawing.Point(15, 24);
			this.lblDataFilename.Name = "lblDataFilename";
			this.lblDataFilename.Size = new System.Drawing.Size(52, 13);
			this.lblDataFilename.TabIndex = 0;
			this.lblDataFilename.Text = "Data File:";
			// 
			// lblStartTime
			// 
			this.lblStartTime.AutoSize = true;
			this.lblStartTime.Location = new System.Drawing.Point(15, 76);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(58, 13);
			this.lblStartTime.TabIndex = 9;
			this.lblStartTime.Text = "Start Time:";
			// 
			// frmScanInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(276, 273);
			this.Controls.Add(this.grouper1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScanInfo";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scan Information";
			this.Load += new System.EventHandler(this.frmScanInfo_Load);
			this.grouper1.ResumeLayout(false);
			this.grouper1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
