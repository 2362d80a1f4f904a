/*
 * Starts the Windows Forms UI on a named STA thread and refuses runtimes older than .NET 2.0. It
 * allows only one running copy by holding a named mutex for the whole life of the main window.
 */
using VellaTra.NetSurveyor;
using System;
using System.Threading;
using System.Windows.Forms;


namespace VellaTra.NetSurveyor
{
    static class Program
    {
        //--------------------------------------------------------------------------------
        [STAThread]
        static void Main()
        {
            //--------------------------------------------------------
            Thread.CurrentThread.Name = "Thread_MainUI";

            //--------------------------------------------------------
            // Version check #1:
            //--------------------------------------------------------
            if (Environment.Version.Major < 2)
            {
                MessageBox.Show("This application requires Microsoft's .NET Framework version 2.0 (or greater)", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
                return;
            }

            //--------------------------------------------------------
            try
            {
                Application.EnableVisualStyles();
            }
            catch (Exception)
            {
                // Skip all visual styles...
            }
            // This must run before any window is created, so it is placed ahead of the mutex check
            // and the form.
            Application.SetCompatibleTextRenderingDefault(false);

            bool bIsNew;

            // The mutex is named after frmMain's full type name. bIsNew comes back false when
            // another process already holds that name, and this copy then exits quietly. The using
            // block keeps the mutex owned until Application.Run returns.
            using (Mutex mutex = new Mutex(true, typeof(frmMain).FullName, out bIsNew))
            {
                if (!bIsNew)
                {
                    // Application already running ...
                    return;
                }

                //--------------------------------------------------------
                // Added [2013-08-19] for Microsoft's .NET Framework v4
                //--------------------------------------------------------
                Application.Run(new frmMain(0, ""));
            }
        }
    }
}
