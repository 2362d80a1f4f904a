#region Using directives

using System;
using System.Threading;
using System.Windows.Forms;
using System.Management;       // For Other Page - OS Version; EnumerateRadios
using System.Runtime.InteropServices;  // For Kernel32 GetSystemPowerStatus
using System.Net.NetworkInformation;      // For NetworkInterface.GetAllNetworkInterfaces()
using System.Xml.Serialization;
using System.Text;   // for stringbuilder
using VellaTra.BrineTec.BssidInfo;      // for BssidInfo
using PECharts;
using PECharts.NetSurveyor;
using KNOCKS.WinControls.Misc;
using System.Drawing;                      // for Icon
using GridCtrl;   // for BssidDataGrid
using XComponent.SliderBar;
#endregion

namespace NetPlayer
{
#region Program
    internal static class Program
    {
        #region Public Methods
        [STAThread]
        static void Main()
        {
            // Comes here for the FIRST run of this program only.

            Thread.CurrentThread.Name = "Thread_MainUI";
            // Stops at once on runtimes older than 2.0.
            if (Environment.Version.Major < 2)
            {  MessageBox.Show("This application requires Microsoft's .NET Framework version 2.0 (or greater)", "ERROR", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
                return;
            }

            try
            {
                // Visual styles must be enabled before any form is created, and failure here is
                // ignored so startup continues.
                Application.EnableVisualStyles();
            }
            catch (System.Exception)
            {
                // Ignore this error.
                // Seems this generates an error when running in debug and when run in a parent form not running
                // visual styles if you do this
            }

            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                bool bNew;
                // A named mutex keyed on the main form type allows one running copy; a second
                // launch simply exits.
                using (Mutex mutex = new Mutex(true, typeof(NetPlayer.frmMain).FullName, out bNew))
                {
                    if (!bNew)
                        return;

                    // The mutex stays owned for the life of the message loop because Run sits
                    // inside the using block.
                    Application.Run(new NetPlayer.frmMain(0, ""));// this is where the app sits the rest
                    // of its life.
                }
            }
            catch (System.Exception e)
            {
                // Catch unhandled system errors, like ".." Form thrown System.Exception {"The image file is invalid or cannot be found"}"
                MessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }

#endregion
}
