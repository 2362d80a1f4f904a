/*
 * Keeps at most one splash window through the static m_frmSplash. ShowSplash creates and shows it
 * only when none is open, CloseSplash closes it and clears the field, and Instance hands it to
 * callers. The private constructor means the splash can only be created through ShowSplash.
 * frmWaitBssidScan is a separate wait window with a fixed message and no control box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// The splash screen shown while the first scans run. Instance is null while none is shown.
    /// </summary>
    public class frmSplash : Form
    {
        private static frmSplash m_frmSplash = null;

        public static frmSplash Instance
        {
            get { return m_frmSplash; }
        }


        public static void ShowSplash()
        {
            // A second call while a splash is open does nothing, so no duplicate window appears.
            if (m_frmSplash != null)
                return;

            m_frmSplash = new frmSplash();
            m_frmSplash.Show();
            // Refresh paints the form at once, so it shows even if the caller keeps the UI thread
            // busy before messages are processed.
            m_frmSplash.Refresh();
        }


        public static void CloseSplash()
        {
            if (m_frmSplash == null)
                return;

            m_frmSplash.Close();
            // Cleared so that a later ShowSplash creates a new form rather than treating the
            // closed one as still open.
            m_frmSplash = null;
        }


        private frmSplash()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(400, 120);

            Label lblText = new Label();
            lblText.Text = BssidInfo.ApplicationName + "\n\nScanning for 802.11 access points...";
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            lblText.Dock = DockStyle.Fill;
            Controls.Add(lblText);
        }
    }


    /// <summary>
    /// Shown instead of the splash screen, by programs other than NetSurveyor, while a scan runs.
    /// </summary>
    public class frmWaitBssidScan : Form
    {
        public frmWaitBssidScan()
        {
            Text = "Please Wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 70);

            Label lblText = new Label();
            lblText.Text = "Scanning for 802.11 access points...";
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            lblText.Dock = DockStyle.Fill;
            Controls.Add(lblText);
        }
    }
}
