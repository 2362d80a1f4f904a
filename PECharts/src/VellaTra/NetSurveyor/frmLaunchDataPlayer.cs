using System;
using System.Windows.Forms;
using VellaTra.BrineTec.BssidInfo;

namespace VellaTra.NetSurveyor
{
    /// <summary>
    /// File > Net Player... while scanning: asks whether to pause the scans and start the player.
    /// </summary>
    public class frmLaunchDataPlayer : frmMessage
    {
        public frmLaunchDataPlayer()
            : base("Net Player", "Scanning must be paused before the Net Player is started.\n\n" +
                   "Pause scanning and start the Net Player?", MessageBoxButtons.YesNo)
        {
        }
    }
}
