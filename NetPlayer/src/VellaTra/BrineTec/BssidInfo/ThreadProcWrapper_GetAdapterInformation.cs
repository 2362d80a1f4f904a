/*
 * Queries adapter information for the BSSID window on a worker thread. The constructor takes the
 * adapter from frmBssidInfo's static field and the BssidInfo from the parameter array. ThreadProc
 * then hands both, with the form's simulation flag, to WLANInfo.GetAdapterInformation.
 */
using System;
using System.Threading;
using VellaTra.Rawether.Adapters;

namespace VellaTra.BrineTec.BssidInfo
{
  public class ThreadProcWrapper_GetAdapterInformation
  {
    // BSSID window
    private AdapterObject m_oOurAdapter;
    private BssidInfo     m_oBssidInfo;

    //--------------------------------------------------------------
    public ThreadProcWrapper_GetAdapterInformation(
      Object lParams)
    {
      object[] Params = (object[])lParams;

      m_oOurAdapter = frmBssidInfo.m_oOurAdapter;
      // Params[0] must hold a BssidInfo, or the cast throws; other elements are ignored.
      m_oBssidInfo =  (BssidInfo)Params[0];
    }

    //--------------------------------------------------------------
    public void Abort()
    {
      frmBssidInfo.m_tGetAdapterInformation.Abort();
    }

    //--------------------------------------------------------------
    public void ThreadProc()
    {
      Thread.CurrentThread.Name = "GetAdapterInformation";

      WLANInfo.GetAdapterInformation( m_oOurAdapter, ref m_oBssidInfo,
        frmBssidInfo.m_bUseSimulationMode);
    }
  }
}
