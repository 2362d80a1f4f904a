using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Help > About: the program's name and the version read from its INI file.
    /// </summary>
    public class frmAbout : frmMessage
    {
        public frmAbout()
            : base("About " + Path.GetFileNameWithoutExtension(Application.ExecutablePath),
                   Path.GetFileNameWithoutExtension(Application.ExecutablePath) + " :: 802.11 Discovery Tool\n\n" +
                   "Version " + PECharts.PEChartGlobals.AppVersionString + "\n\nBrineTec, LLC", MessageBoxButtons.OK)
        {
        }
    }
}
