/*
 * Orders BssidInfo objects by SSID without regard to letter case, for sorting through the
 * non-generic IComparer interface.
 */
using System;
using System.Collections;

namespace VellaTra.BrineTec.BssidInfo
{
  /// <summary>
  /// Sorts alphabetically SSIDs
  /// </summary>
  public class BssidInfoComparer_AscendingOrder : IComparer
  {
    //--------------------------------------------------------------
    int IComparer.Compare(Object a, Object b)
    {
      BssidInfo bssidInfoA = (BssidInfo)a;
      BssidInfo bssidInfoB = (BssidInfo)b;

      // Upper-casing both SSIDs makes "abc" and "ABC" compare equal, so the method returns 0 for
      // them.
      string ssid_a = bssidInfoA.Ssid.ToUpper();
      string ssid_b = bssidInfoB.Ssid.ToUpper();
      if (ssid_a.CompareTo(ssid_b) < 0)
        return -1;
      if (ssid_a.CompareTo(ssid_b) > 0)
        return 1;
      return 0;
    }
  }
}
