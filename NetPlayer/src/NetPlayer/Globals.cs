using System;
using PECharts.NetSurveyor;
using System.Windows.Forms;
using PECharts;
using System.Drawing;   // for font

namespace NetPlayer
{
    /// <summary>
    /// This sealed instance of this class is a consolidation of all the UI element values left as class variables
    /// thru coming evolution of this code.  The developers no longer remembers why these values were class elements
    /// and instead of creating singleton instances for each of the class types, one struct was just what 
    /// the developer needed.
    /// </summary>

    public sealed class Globals
    {
        // Have to use singleton pattern so that data does not mysteriously erase on us.
        private static volatile Globals _Instance;
        /// <summary>
        /// The popup sender is static and shared, so whoever opened the last popup owns it until
        /// replaced.
        /// </summary>
        private static object m_oPopupSenderObject = null;
        private static object syncRoot = new Object();

        public static Globals Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_Instance == null)
                        {
                            _Instance = new Globals();
                        }
                    }
                }

                return _Instance;
            }
        }

        /// <summary>
        /// Building the single instance clears any popup sender already stored.
        /// </summary>
        private Globals()
        {
            m_oPopupSenderObject = null;
        }


        /// <summary>
        /// Static property, usable without touching Instance.
        /// </summary>
        public static object PopupSenderObject
        {
            get { return m_oPopupSenderObject; }
            set { m_oPopupSenderObject = value; }
        }

    }// end Globals class
}
