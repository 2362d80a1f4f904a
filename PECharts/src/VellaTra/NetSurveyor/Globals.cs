using System;
using System.Runtime.CompilerServices;


namespace VellaTra.NetSurveyor
{
    //--------------------------------------------------------------------------------
    // This Singleton stores all Global variable used in the IPCC application
    // using static (Shared) references...
    //--------------------------------------------------------------------------------
    public sealed class Globals 
    {
        //--------------------------------------------------------------------------------
        // Used to store the last/current object (button, ...) that invoked a pop-up
        // window. This is so that when the pop-up window closes it can revert the
        // background color of the (button or menu item) control.
        //--------------------------------------------------------------------------------
        private static object m_oPopupSenderObject = null;

        //--------------------------------------------------------------------------------
        private static object syncRoot = new Object();
        /// <summary>
        /// Volatile with the locked double check ensures only one instance is created across
        /// threads.
        /// </summary>
        private static volatile Globals _Instance;

        //--------------------------------------------------------------------------------
        public static Globals Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        // Creating the instance runs the constructor, which clears
                        // PopupSenderObject. A value stored before Instance is first read is lost
                        // at that point.
                        if (_Instance == null)
                            _Instance = new Globals();
                    }
                }
                return _Instance;
            }
        }

        //--------------------------------------------------------------------------------
        private Globals() 
        {
            //--------------------------------------------------------
            m_oPopupSenderObject = null;

        }

        //--------------------------------------------------------------------------------
        public static object PopupSenderObject
        {
            // The field is static, so the value is shared application-wide whether or not Instance
            // was read. Null means no popup sender is held.
            get { return m_oPopupSenderObject; }
            set { m_oPopupSenderObject = value; }
        }
        
    } // class Globals

}
