/*
 * A small topmost status window placed near the bottom-right of the primary screen's working area.
 * A one-second timer re-reads AutoLogging's static path, scan count and start time into the label.
 * The window therefore shows whatever AutoLogging holds at each tick and is never told of changes
 * directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Shown by AutoLogging while scans are being recorded; it shows the log file, the number of
    /// scans recorded and the elapsed time.
    /// </summary>
    public class frmAutoLogger : Form
    {
        private Label m_lblStatus = new Label();
        private Timer m_timerStatus = new Timer();

        public frmAutoLogger(string strAppName)
        {
            Text = strAppName + " :: Recording";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 70);
            Rectangle rectWorkingArea = Screen.PrimaryScreen.WorkingArea;
            // Width and Height are read after ClientSize is set, so the whole window, frame
            // included, sits 20 pixels inside the right and bottom edges of the working area.
            Location = new Point(rectWorkingArea.Right - Width - 20, rectWorkingArea.Bottom - Height - 20);

            m_lblStatus.Dock = DockStyle.Fill;
            m_lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(m_lblStatus);

            m_timerStatus.Interval = 1000;
            m_timerStatus.Tick += delegate(object sender, EventArgs e) { UpdateStatus(); };
            m_timerStatus.Enabled = true;
            // Fills the label at once instead of leaving it blank until the first tick a second
            // later.
            UpdateStatus();
        }


        private void UpdateStatus()
        {
            m_lblStatus.Text = " Recording to " + AutoLogging.AutoLogFullPathname + "\n" +
                               " Scans: " + AutoLogging.NumberOfScans.ToString() +
                               "   Started: " + AutoLogging.RecordingStartTime;
        }


        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops the timer so Tick no longer runs UpdateStatus after the form has closed.
            m_timerStatus.Enabled = false;
            base.OnFormClosed(e);
        }
    }
}
