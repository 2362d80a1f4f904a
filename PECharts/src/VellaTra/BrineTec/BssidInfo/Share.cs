using System;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// This class defines some variables and procedures that can be referenced elsewhere
    /// in the program 
    /// </summary>
    public sealed class Share : Form
    {
        private static volatile Share _Instance;
        private static Object syncRoot = new Object();

        // Shows an internal error message and exits the program.
        public static void InternalErrorMB(String strErrMsg)
        {
            String strMsg = "*** ERROR: " + strErrMsg;

            MessageBox.Show(strMsg, "Internal Error", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(1);
        }


        /// <summary>
        /// This is a singleton shared by the whole program.
        /// </summary>
        public static Share Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        // Same double-checked locking as WLANInfo; the volatile field keeps it
                        // correct.
                        if (_Instance == null)
                            _Instance = new Share();
                    }
                }

                return _Instance;
            }
        }


        // Don't allow the constructor to be called from anywhere else.
        Share()
        {
        }
    }
}
