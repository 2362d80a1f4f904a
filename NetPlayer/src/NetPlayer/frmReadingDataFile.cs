/*
 * Runs the read of a data file once the dialog appears. The Shown handler passes the file name,
 * the status label, the progress bar and PEChartGlobals.ListOfCurrentScans (as a ref list) to
 * LogReader.GetScans_DataFile. If the read fails, the dialog closes with Abort. If it succeeds,
 * the handler copies the file's date, start time, scan count, interval and application identifiers
 * from LogReader's static properties into frmScanInfo, then closes with OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PECharts;
using VellaTra.BrineTec.BssidInfo;

namespace NetPlayer
{
    /// <summary>
    /// File > Open Data File: reads the log through LogReader.GetScans_DataFile into
    /// PEChartGlobals.ListOfCurrentScans, showing its status and progress, and fills frmScanInfo's
    /// details of the file. Ends with OK when the read succeeded.
    /// </summary>
    public class frmReadingDataFile : Form
    {
        private string m_strDataFile;
        private Label lblStatus = new Label();
        private ProgressBar prgbarScanLine = new ProgressBar();

        public frmReadingDataFile(string strDataFile)
        {
            m_strDataFile = strDataFile;

            Text = "Reading Data File";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 80);

            lblStatus.SetBounds(12, 10, 396, 20);
            lblStatus.Text = "Status: ";
            Controls.Add(lblStatus);

            prgbarScanLine.SetBounds(12, 40, 396, 22);
            Controls.Add(prgbarScanLine);

            // The read starts in Shown, not in the constructor, so the dialog and its status
            // controls are on screen while GetScans_DataFile updates them.
            Shown += new EventHandler(frmReadingDataFile_Shown);
        }


        private void frmReadingDataFile_Shown(object sender, EventArgs e)
        {
            ArrayList aoListOfScanLines = PEChartGlobals.ListOfCurrentScans;
            // aoListOfScanLines is passed by ref, and the scan counts below are read from what
            // comes back in it.
            if (!LogReader.GetScans_DataFile(m_strDataFile, ref lblStatus, prgbarScanLine, ref aoListOfScanLines))
            {
                // Setting DialogResult on a modal form closes it, and Abort tells the caller that
                // the read failed.
                DialogResult = DialogResult.Abort;
                return;
            }

            frmScanInfo.DataFilename = m_strDataFile;
            frmScanInfo.Date = LogReader.LogfileDate;
            frmScanInfo.StartTime = LogReader.LogfileStartTime;
            frmScanInfo.TotalScans = aoListOfScanLines.Count;
            frmScanInfo.TimeIntervalPerScan = LogReader.TimeIntervalPerScanMSecs;
            // The interval is in milliseconds, so dividing by 1000 gives seconds; for example, 600
            // scans at 500 ms give 600 × 500 / 1000 = 300.
            frmScanInfo.TotalTime = aoListOfScanLines.Count * LogReader.TimeIntervalPerScanMSecs / 1000;
            frmScanInfo.ApplicationID = LogReader.AppId;
            frmScanInfo.VersionString = LogReader.AppVersionString;
            frmScanInfo.FormatID = LogReader.AppFormatId;
            DialogResult = DialogResult.OK;
        }
    }
}
