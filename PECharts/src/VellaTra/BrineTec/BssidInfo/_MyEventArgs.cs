/*
 * Event argument classes that carry data to the main form's UIDelegate_* handlers: MyEventArgs
 * holds an int and a string, and MyEventArgsBssidInfos holds an int and a BSSID list.
 */
using System;
using System.Collections;

namespace VellaTra.BrineTec.BssidInfo
{
    //
    // My own personal EventArgs class...
    //
    public class MyEventArgs : EventArgs
    {
        public string m_strParam = "";
        public int    m_iParam = 0;

        public MyEventArgs(int iParam, string strParam)
        {
            m_iParam = iParam;
            m_strParam = strParam;
        }
    }


    //
    // My own personal EventArgs class...
    //
    public class MyEventArgsBssidInfos : EventArgs
    {
        public ArrayList m_aoBssidInfos_Delegates = new ArrayList();
        public int m_iParam = 0;

        public MyEventArgsBssidInfos(int iParam, ArrayList aoBssidInfos)
        {
            m_iParam = iParam;

            m_aoBssidInfos_Delegates = new ArrayList();
            m_aoBssidInfos_Delegates.Clear();
            // AddRange copies the item references into a new list, so later adds or removes on the
            // caller's list do not change this one.
            m_aoBssidInfos_Delegates.AddRange(aoBssidInfos); 
        }
    }
}
