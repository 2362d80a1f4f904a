/*
 * Holds one access point's readings as strings, plus static application-wide flags that every
 * instance shares. Setting Signal_dBm is what fills Rssi: it runs the dBm text through
 * Convert_dBm_To_Percent, so Rssi follows the last signal assigned rather than being set
 * separately. The two power properties and the quality helper read or take the same dBm value on
 * demand. The comparer classes cast both arguments to BssidInfo and give a -1/0/1 order, so lists
 * of these objects can be sorted by SSID, BSSID, channel, or either strength column.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;

#endregion

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Info about a BSSID. Each gets put into an object of this type
    /// in an ArrayList of BSSIDs.
    /// </summary>
    public class BssidInfo
    {
        /// <summary>
        /// Upper end of the percent scale: Convert_dBm_To_Percent clips any stronger reading to
        /// this value, so -20 dBm or higher maps to 100.
        /// </summary>
        private const int max_signal = (-20);
        private const int disassociation_signal = (-85);      // at lower than -85 the user will be disassociated if in a net

        /// <summary>
        /// Static, so these flags hold one value for the whole application, not one per access
        /// point.
        /// </summary>
        private static bool m_bAppSupportsDemoMode = false;
        private static bool m_bUserWishesToUseDemoMode = false;
        private static string m_strApplicationName = "";
        /// <summary>
        /// UseNdisMode and UseNativeWlanApiMode start as opposites, and each setter keeps them
        /// opposite.
        /// </summary>
        private static bool m_bUseNdisMode = true;
        private static bool m_bUseNativeWlanApiMode = false;

        /// <summary>
        /// Set to -1 by the constructor, so an object whose Index was never assigned can be told
        /// apart from index 0.
        /// </summary>
        private int m_iIndex;
        private double m_dOleDateTime;
        private string m_strCurrentTime;

        private string m_strSupportedRates = "";
        private string m_strSsid = "";
        private string m_strBssid = "";
        private bool m_bIsNoSignal = false;
        private string m_strSignal_dBm = "";
        private string m_strRssi = "";
        private string m_strRssiSnapshot = "";
        private string m_strRssiDifferential = "";
        private string m_strSignalQuality = "";
        private string m_strInfrastructureMode = "";
        private string m_strAuthenticationMode = "";
        private string m_strEncryptionStatus = "";
        private string m_strNetworkType = "";
        private string m_strBeaconPeriod = "";
        private string m_strChannel = "";
        private string m_strFrequency = "";
        private string m_strIsActive = "";
        private string m_strIsChecked = "";
        private string m_strIsSelected = "";
        /// <summary>
        /// Defaults to pure red; the constructor assigns the same value again.
        /// </summary>
        private Color m_Color = Color.FromArgb(255, 0, 0);

        //*************************
        // CONSTRUCTORS
        //*************************
        public BssidInfo()
        {
            m_iIndex = (-1);
            m_strSupportedRates = "";
            m_strSsid = "";
            m_strBssid = ""; 
            m_strSignal_dBm = "";
            m_strRssi = "";
            m_strRssiSnapshot = "";
            m_strRssiDifferential = "";
            m_strSignalQuality = "";
            m_strInfrastructureMode = "";
            m_strAuthenticationMode = "";
            m_strEncryptionStatus = "";
            m_strNetworkType = "";
            m_strBeaconPeriod = "";
            m_strChannel = "";
            m_strFrequency = "";
            m_strIsActive = "";
            m_strIsChecked = "";
            m_strIsSelected = "";
            m_Color = Color.FromArgb(255, 0, 0);  // this is a live display.  Need to get rid of configured color.
            // The creation moment as an OLE Automation date, a double counting days, so it can be
            // stored and compared as a number.
            m_dOleDateTime = DateTime.Now.ToOADate();
            // The parts are not zero-padded, so 09:05:07 becomes "9:5:7"; the value is for
            // display, not for parsing.
            m_strCurrentTime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":"
                                + System.DateTime.Now.Second.ToString();
            m_bIsNoSignal = false;

        }// end Bssid constructor

        //******************************
        // PROPERTIES
        //******************************

        public static bool AppSupportsDemoMode
        {
            get { return m_bAppSupportsDemoMode; }
            set { m_bAppSupportsDemoMode = value; }
        }

        public static bool UserWishesToUseDemoMode
        {
            get { return m_bUserWishesToUseDemoMode; }
            set {
                // Stored as given; unlike the NDIS/native pair, nothing else changes with it.
                m_bUserWishesToUseDemoMode = value;
            }
        }

        public static string ApplicationName
        {
            get { return m_strApplicationName; }
            set { m_strApplicationName = value; }
        }

        public static bool UseNdisMode
        {
            get { return m_bUseNdisMode; }
            set { m_bUseNdisMode = value;
            // After either setter runs, exactly one of the two modes is true.
            m_bUseNativeWlanApiMode = !m_bUseNdisMode;
            }
        }

        public static bool UseNativeWlanApiMode
        {
            get { return m_bUseNativeWlanApiMode; }
            set { m_bUseNativeWlanApiMode = value;
            m_bUseNdisMode = !m_bUseNativeWlanApiMode;
            }
        }


        public int Index
        {
            get { return m_iIndex; }
            set { m_iIndex = value; }
        }        

        public string IsActive
        {
            get { return m_strIsActive; }
            set { m_strIsActive = value; }
        }

        public string IsChecked
        {
            get { return m_strIsChecked; }
            set { m_strIsChecked = value; }
        }

        public string IsSelected
        {
            get { return m_strIsSelected; }
            set { m_strIsSelected = value; }
        }

        public string SupportedRates
        {
            get { return m_strSupportedRates; }
            set { m_strSupportedRates = value; }
        }

        public string Ssid
        {
            get { return m_strSsid; }
            set { m_strSsid = value; }
        }

        public string Bssid
        {
            get { return m_strBssid; }
            set { m_strBssid = value; }
        }

        public bool NoSignal
        {
            get { return m_bIsNoSignal; }
            set { m_bIsNoSignal = value; }
        }

        public string Signal_dBm
        {
            get { return m_strSignal_dBm; }
            set { m_strSignal_dBm = value; 
            // update the Rssi
                if (m_strSignal_dBm.Length < 1)
                {  m_strSignal_dBm = "-100";
                }
                // Convert.ToInt32 throws FormatException on non-numeric text, so the value must be
                // a whole number of dBm.
                int iRssi = Convert_dBm_To_Percent(Convert.ToInt32(m_strSignal_dBm));
            m_strRssi = iRssi.ToString();
            }
        }

        public string Signal_milliWatts
        {
            get {
                // An empty signal gives "0.0" instead of a parse error.
                if (m_strSignal_dBm.Length < 1)
                {  return "0.0";}
                int i = Int32.Parse(m_strSignal_dBm);              // pull in the dBm and factor it
                 // 10 to the power of dBm/10 gives milliwatts, and the next line scales that by a
                 // million. For -50 dBm that is 1e-5, which becomes 10 and is formatted as "10".
                 // The format keeps up to four decimals and drops trailing zeros.
                 Double d = Math.Pow(10.0, (i/10.0));
                 d *= (1000.0 * 1000.0);                // e-3 and e-6
                 string w = String.Format("{0:###.####}", d);
             
                return w;                  // mW format
            }
        }

        public double Signal_mWatts
        {
            get {
                // An empty signal returns 0.0; otherwise Int32.Parse needs a whole-number string.
                if (m_strSignal_dBm.Length < 1)
                { return 0.0; }
                int i = Int32.Parse(m_strSignal_dBm);              // pull in the dBm and factor it
                // Plain milliwatts with no extra scaling, for example -30 dBm gives 0.001.
                double d = Math.Pow(10.0, (i / 10.0));

                return d;                  // mW format
            }
        }

        public string Rssi
        {
            get { return m_strRssi; }
            set { m_strRssi = value; }
        }

        public string RssiSnapshot
        {
            get { return m_strRssiSnapshot; }
            set { m_strRssiSnapshot = value; }
        }

        public string RssiDifferential
        {
            get { return m_strRssiDifferential; }
            set { m_strRssiDifferential = value; }
        }

        public string SignalQuality
        {
            get { return m_strSignalQuality; }
            set { m_strSignalQuality = value; }
        }
        
        public string InfrastructureMode
        {
            get { return m_strInfrastructureMode; }
            set { m_strInfrastructureMode = value; }
        }
        
        public string AuthenticationMode
        {
            get { return m_strAuthenticationMode; }
            set { m_strAuthenticationMode = value; }
        }
        
        public string EncryptionStatus
        {
            get { return m_strEncryptionStatus; }
            set { m_strEncryptionStatus = value; }
        }
        
        public string NetworkType
        {
            get { return m_strNetworkType; }
            set { m_strNetworkType = value; }
        }
        
        public string BeaconPeriod
        {
            get { return m_strBeaconPeriod; }
            set { m_strBeaconPeriod = value; }
        }
        
        public string Channel
        {
            get { return m_strChannel; }
            set { m_strChannel = value; }
        }
    
        public string Frequency
        {
            get { return m_strFrequency; }
            set { m_strFrequency = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public double OleDateTime
        {
            get { return m_dOleDateTime; }
            set { m_dOleDateTime = value; }
        }

        public string CurrentTime
        {
            get { return m_strCurrentTime; }
            set { m_strCurrentTime = value; }
        }

        public static int Convert_dBm_To_Percent(int iSignal_dBm)
        {
            // Clipping at -20 means the difference below can never be negative, so the result
            // never passes 100.
            if (iSignal_dBm > max_signal)
            { iSignal_dBm = max_signal;
            }// end if clip it

            // Maps 65 dB of range onto 80 percentage points using integer division. Worked values:
            // -50 dBm gives 2400 / 65 = 36, so 64. -101 dBm gives 99, so 1. -102 dBm gives 6560 /
            // 65 = 100, so 0.
            int percent = 100 - (((max_signal - iSignal_dBm) * 80) / 65);

            // Clamps to 0..100; only the lower bound is reached, once the signal falls below about
            // -101 dBm.
            if (percent > 100)
            {
                percent = 100;
            }
            else if (percent < 0)
            {
                percent = 0;
            }

            return percent;
        }// end Convert_dBm_To_Percent

        /// <summary>
        /// The thresholds use strict greater-than, so a value on a boundary falls into the lower
        /// band: -57 is "Very Good", -67 is "Good" and -90 is "Poor".
        /// </summary>
        public static string Convert_dBm_To_SignalQuality(int iSignal_dBm)
        {
            if (iSignal_dBm > -57)
            {
                return "Excellent";
            }
            else if (iSignal_dBm > -67)
            {
                return "Very Good";
            }
            else if (iSignal_dBm > -71)
            {
                return "Good";
            }
            else if (iSignal_dBm > -81)
            {
                return "Low";
            }
            else if (iSignal_dBm > -90)
            {
                return "Very Low";
            }
            else  // Quality poor
            {
                return "Poor";
            }
        }// end Convert_dBm_To_SignalQuality
    }// end BssidInfo class

    #region BssidInfoComparer classes
    /// <summary>
    /// Class for comparing BssidInfo - for sorting list of BssidInfo
    /// </summary>
    public class BssidInfoComparer_Ssid : IComparer
    {
        int IComparer.Compare( Object a, Object b )
        {
            BssidInfo ad = (BssidInfo) a;
            BssidInfo bd = (BssidInfo) b;
            // Upper-casing both SSIDs makes the order ignore case. string.CompareTo is
            // culture-sensitive, and its result is reduced to -1, 0 or 1.
            string strSsid_a = ad.Ssid.ToUpper();
            string strSsid_b = bd.Ssid.ToUpper();

            if (strSsid_a.CompareTo( strSsid_b ) < 0)
            { return -1;
            }else if (strSsid_a.CompareTo( strSsid_b ) > 0)
            { return 1;
            }else
            { return 0;
            }
        }// end Compare
    }// end BssidInfoComparer_Ssid class

    public class BssidInfoComparer_Bssid : IComparer
    {
        int IComparer.Compare( Object a, Object b )
        {
            BssidInfo ad = (BssidInfo) a;
            BssidInfo bd = (BssidInfo) b;
         // Same case-insensitive ordering as the SSID comparer, applied to the BSSID text.
         string strBssid_a = ad.Bssid.ToUpper();
         string strBssid_b = bd.Bssid.ToUpper();
            
            if ( strBssid_a.CompareTo( strBssid_b ) < 0)
            { return -1;

            }else if ( strBssid_a.CompareTo( strBssid_b ) > 0)
            { return 1;

            }else
            { return 0;
            }
        }
    }// end BssidInfoComparer_Bssid class

   public class BssidInfoComparer_Rssi : IComparer
    {
        // NOTE: These RSSI values range from 0 to 100, but already reversed.
        // So this sorting works in the direction of 100..0.
        int IComparer.Compare( Object a, Object b )
        {
            BssidInfo ad = (BssidInfo) a;
            BssidInfo bd = (BssidInfo) b;        // 0 to 100
            
         // Both Rssi strings must hold integers; an empty Rssi, which is the constructor default
         // until Signal_dBm is set, makes Convert.ToInt32 throw during the sort.
         int rssi_a = Convert.ToInt32(ad.Rssi.ToString());
         int rssi_b = Convert.ToInt32(bd.Rssi.ToString());
         // The returns are inverted, so a stronger percentage sorts first: 80 comes before 30.
         if (rssi_a < rssi_b)
         {  return 1;
            
         }else if (rssi_a > rssi_b)
         { return -1;

         }else
         { return 0;
         }
        }
    }// end BssidInfoComparer_Rssi class

    public class BssidInfoComparer_Channel : IComparer
    {
        int IComparer.Compare( Object a, Object b )
        {
            BssidInfo ad = (BssidInfo) a;
            BssidInfo bd = (BssidInfo) b;
            // Channels are compared as integers, so "6" sorts before "11", which a plain text
            // comparison would put in the opposite order. Every Channel must hold digits or the
            // conversion throws.
            int channel_a = System.Convert.ToInt32(ad.Channel.ToString());
            int channel_b = System.Convert.ToInt32(bd.Channel.ToString());
            if (channel_a < channel_b)
            {  return -1;

            }else if (channel_a > channel_b)
            { return 1;

            }else
            { return 0;
            }
        }
    }// end BssidInfoComparer_Channel class

   public class BssidInfoComparer_RssiSnapshot : IComparer
   {
      // NOTE: These RSSI values range from 0 to 100, but already reversed.
      // So this sorting works in the direction of 100..0.
      int IComparer.Compare(Object a, Object b)
      {
         BssidInfo ad = (BssidInfo)a;
         BssidInfo bd = (BssidInfo)b;   // 0 to 100

         // Same descending order as the Rssi comparer, but on RssiSnapshot, which nothing in this
         // class fills in; callers must set it to an integer string before sorting.
         int rssi_a = Convert.ToInt32(ad.RssiSnapshot.ToString());
         int rssi_b = Convert.ToInt32(bd.RssiSnapshot.ToString());
         if (rssi_a < rssi_b)
         { return 1;

         } else if (rssi_a > rssi_b)
         { return -1;

         } else
         { return 0;
         }
      }
   }// end BssidInfoComparer_RssiSnapshot class


   #endregion


}   // end namespace
