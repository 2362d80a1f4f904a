using System;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// The parent control that the programs pass to Help.ShowHelp when they open their help file.
    /// </summary>
    public class frmHelp : Form
    {
        public frmHelp()
        {
            Text = "Help";
            ShowInTaskbar = false;
        }
    }
}
