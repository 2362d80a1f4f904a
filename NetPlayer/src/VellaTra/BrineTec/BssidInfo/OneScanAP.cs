namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// One access point seen in one scan, keyed by number.
    /// </summary>
    public class OneScanAP
    {
      public int m_iNumericID;
      public string m_strBeaconStrength;  // Rssi on/off for receiver at a certain time of day
   }// end OneScanAP
}
