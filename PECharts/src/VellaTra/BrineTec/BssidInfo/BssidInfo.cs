/*
 * Holds the readings for one access point from a scan, mostly as strings, along with static
 * settings shared by the whole application. Setting Signal_dBm also recomputes Rssi as a 0 to 100
 * percentage through Convert_dBm_To_Percent, and the two power getters convert the same stored dBm
 * text. The setters of the static NDIS and native WLAN API flags keep the two flags opposite. Five
 * IComparer classes sort lists of these objects by SSID, BSSID, Rssi, channel or Rssi snapshot.
 */
namespace VellaTra.BrineTec.BssidInfo
{
    using System;
    using System.Collections;
    using System.Drawing;

    public class BssidInfo
    {
        static bool m_bAppSupportsDemoMode = false;
        static bool m_bUserWishesToUseDemoMode = false;

        /// <summary>
        /// AutoLogging.Open passes this name to the progress form it shows.
        /// </summary>
        static string m_strApplicationName = "";

        /// <summary>
        /// NDIS mode is the default; the two flags change together only through the UseNdisMode and
        /// UseNativeWlanApiMode setters.
        /// </summary>
        static bool m_bUseNdisMode = true;
        static bool m_bUseNativeWlanApiMode = false;

        /// <summary>
        /// The strongest signal the percentage scale allows: any dBm above -20 is treated as -20,
        /// which is 100 percent.
        /// </summary>
        const int max_signal = -20;
        const int disassociation_signal = -85;

        /// <summary>
        /// The constructor sets -1, so an object whose Index was never assigned reports -1.
        /// </summary>
        private int m_iIndex = 0;
        /// <summary>
        /// The constructor stamps the creation time here as an OLE Automation date, a day count
        /// held as a double.
        /// </summary>
        private double m_dOleDateTime = 0.0;
        private string m_strCurrentTime = null;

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
        private Color m_Color = Color.FromArgb(255, 0, 0);

        public BssidInfo()
        {
            // Every string field starts empty and Color starts red. The constructor repeats the
            // field initializers and also stamps the creation time in two forms.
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
            m_Color = Color.FromArgb(255, 0, 0);

            m_dOleDateTime = DateTime.Now.ToOADate();
            // The parts are not zero-padded: 9:05:03 becomes 9:5:3.
            m_strCurrentTime = System.DateTime.Now.Hour.ToString() + ":" +
                               System.DateTime.Now.Minute.ToString() + ":" +
                               System.DateTime.Now.Second.ToString();

            m_bIsNoSignal = false;

        } // BssidInfo::BssidInfo

        static public bool AppSupportsDemoMode
        {
            get
            {
                return (m_bAppSupportsDemoMode);
            }
            set
            {
                m_bAppSupportsDemoMode = value;
            }
        } // AppSupportsDemoMode

        static public bool UserWishesToUseDemoMode
        {
            get
            {
                return (m_bUserWishesToUseDemoMode);
            }
            set
            {
                m_bUserWishesToUseDemoMode = value;
            }
        } // UserWishesToUseDemoMode

        static public string ApplicationName
        {
            get
            {
                return (m_strApplicationName);
            }
            set
            {
                m_strApplicationName = value;
            }
        } // ApplicationName

        static public bool UseNdisMode
        {
            get
            {
                return (m_bUseNdisMode);
            }
            set
            {
                m_bUseNdisMode = value;
                // Setting either mode flag sets the other to its opposite, so exactly one of the
                // two is true after any set.
                m_bUseNativeWlanApiMode = (m_bUseNdisMode ? false : true);
            }
        } // UseNdisMode

        static public bool UseNativeWlanApiMode
        {
            get
            {
                return (m_bUseNativeWlanApiMode);
            }
            set
            {
                m_bUseNativeWlanApiMode = value;
                m_bUseNdisMode = (m_bUseNativeWlanApiMode ? false : true);
            }
        } // UseNativeWlanApiMode

        public int Index
        {
            get
            {
                return (m_iIndex);
            }
            set
            {
                m_iIndex = value;
            }
        } // Index

        public string IsActive
        {
            get
            {
                return (m_strIsActive);
            }
            set
            {
                m_strIsActive = value;
            }
        } // IsActive

        public string IsChecked
        {
            get
            {
                return (m_strIsChecked);
            }
            set
            {
                m_strIsChecked = value;
            }
        } // IsChecked

        public string IsSelected
        {
            get
            {
                return (m_strIsSelected);
            }
            set
            {
                m_strIsSelected = value;
            }
        } // IsSelected

        public string SupportedRates
        {
            get
            {
                return (m_strSupportedRates);
            }
            set
            {
                m_strSupportedRates = value;
            }
        } // SupportedRates

        public string Ssid
        {
            get
            {
                return (m_strSsid);
            }
            set
            {
                m_strSsid = value;
            }
        } // Ssid

        public string Bssid
        {
            get
            {
                return (m_strBssid);
            }
            set
            {
                m_strBssid = value;
            }
        } // Bssid

        public bool NoSignal
        {
            get
            {
                return (m_bIsNoSignal);
            }
            set
            {
                m_bIsNoSignal = value;
            }
        } // NoSignal

        public string Signal_dBm
        {
            get
            {
                return (m_strSignal_dBm);
            }
            set
            {
                m_strSignal_dBm = value;

                // An empty value becomes -100 before parsing. A non-numeric value makes
                // Convert.ToInt32 throw after the text is stored, which leaves Rssi unchanged; a
                // null value fails at Length.
                if (m_strSignal_dBm.Length < 1) { m_strSignal_dBm = "-100"; }

                int iSignal_dBm = System.Convert.ToInt32(m_strSignal_dBm);
                // Rssi is overwritten on every set: "-60" gives 100 - 80*40/65 = 100 - 49 = 51,
                // and the -100 used for empty text gives 2.
                int iSignal_Percent = Convert_dBm_To_Percent(iSignal_dBm);

                m_strRssi = iSignal_Percent.ToString();
            }
        } // Signal_dBm

        public string Signal_milliWatts
        {
            get
            {
                // With no stored signal, the text "0.0" is returned instead of parsing.
                if (m_strSignal_dBm.Length < 1) { return ("0.0"); }

                int iSignal_dBm = Int32.Parse(m_strSignal_dBm);

                // 10^(dBm/10) gives milliwatts, and the result is then multiplied by 1,000,000.
                // For example, -60 dBm gives 1e-6, scaled to 1 and printed as "1"; -70 dBm gives
                // 0.1, printed as ".1", because the format has no zero placeholder.
                double dSignal_mWatts = Math.Pow(10.0, (iSignal_dBm / 10.0));
                dSignal_mWatts *= 1000000.0;

                string strSignal_mWatts = String.Format("{0:###.####}", dSignal_mWatts);

                return (strSignal_mWatts);
            }
        } // Signal_milliWatts

        public double Signal_mWatts
        {
            get
            {
                if (m_strSignal_dBm.Length < 1) { return (0.0); }

                int iSignal_dBm = Int32.Parse(m_strSignal_dBm);
                // Dividing by 10.0 keeps the exponent fractional: -65 dBm gives 10^-6.5, about
                // 3.16e-7, and -30 dBm gives 0.001.
                double dSignal_mWatts = Math.Pow(10.0, (iSignal_dBm / 10.0));

                return (dSignal_mWatts);
            }
        } // Signal_mWatts


        public string Rssi
        {
            get
            {
                return (m_strRssi);
            }
            set
            {
                // Assigning Rssi directly skips the percentage conversion, and the next Signal_dBm
                // set overwrites it.
                m_strRssi = value;
            }
        } // Rssi

        public string RssiSnapshot
        {
            get
            {
                return (m_strRssiSnapshot);
            }
            set
            {
                m_strRssiSnapshot = value;
            }
        } // RssiSnapshot

        public string RssiDifferential
        {
            get
            {
                return (m_strRssiDifferential);
            }
            set
            {
                m_strRssiDifferential = value;
            }
        } // RssiDifferential

        public string SignalQuality
        {
            get
            {
                return (m_strSignalQuality);
            }
            set
            {
                m_strSignalQuality = value;
            }
        } // SignalQuality


        public string InfrastructureMode
        {
            get
            {
                return (m_strInfrastructureMode);
            }
            set
            {
                m_strInfrastructureMode = value;
            }
        } // InfrastructureMode

        public string AuthenticationMode
        {
            get
            {
                return (m_strAuthenticationMode);
            }
            set
            {
                m_strAuthenticationMode = value;
            }
        } // AuthenticationMode

        public string EncryptionStatus
        {
            get
            {
                return (m_strEncryptionStatus);
            }
            set
            {
                m_strEncryptionStatus = value;
            }
        } // EncryptionStatus

        public string NetworkType
        {
            get
            {
                return (m_strNetworkType);
            }
            set
            {
                m_strNetworkType = value;
            }
        } // NetworkType

        public string BeaconPeriod
        {
            get
            {
                return (m_strBeaconPeriod);
            }
            set
            {
                m_strBeaconPeriod = value;
            }
        } // BeaconPeriod

        public string Channel
        {
            get
            {
                return (m_strChannel);
            }
            set
            {
                m_strChannel = value;
            }
        } // Channel

        public string Frequency
        {
            get
            {
                return (m_strFrequency);
            }
            set
            {
                m_strFrequency = value;
            }
        } // Frequency

        public Color Color
        {
            get
            {
                return (m_Color);
            }
            set
            {
                m_Color = value;
            }
        } // Color

        public double OleDateTime
        {
            get
            {
                return (m_dOleDateTime);
            }
            set
            {
                m_dOleDateTime = value;
            }
        } // OleDateTime

        public string CurrentTime
        {
            get
            {
                return (m_strCurrentTime);
            }
            set
            {
                m_strCurrentTime = value;
            }
        } // CurrentTime


        static public int Convert_dBm_To_Percent(int iSignal_dBm)
        {
            // Maps -20 dBm to 100 percent and drops 80 points over the next 65 dB, so -85 dBm
            // gives 20. Integer division truncates: -60 gives 100 - 3200/65 = 51. Results below 0
            // are clamped, so -110 computes -10 and returns 0.
            if (iSignal_dBm > max_signal) { iSignal_dBm = max_signal; }

            int iSignal_Percent = 100 - ( (80 * (max_signal - iSignal_dBm))/65 );

            if (iSignal_Percent > 100) { iSignal_Percent = 100; }
            if (iSignal_Percent <  0 ) { iSignal_Percent = 0; }

            return (iSignal_Percent);
        } // Convert_dBm_To_Percent

        static public string Convert_dBm_To_SignalQuality(int iSignal_dBm)
        {
            // The thresholds are strict, so -57 itself is Very Good and -71 is Low. -70 is Good,
            // and -90 or weaker is Poor.
            if (iSignal_dBm > (-57)) { return ("Excellent"); }
            if (iSignal_dBm > (-67)) { return ("Very Good"); }
            if (iSignal_dBm > (-71)) { return ("Good");      }
            if (iSignal_dBm > (-81)) { return ("Low");       }
            if (iSignal_dBm > (-90)) { return ("Very Low");  }

            return ("Poor");
        } // Convert_dBm_To_SignalQuality
    }

    //==============================================================================================

    public class BssidInfoComparer_Ssid : IComparer
    {
        /// <summary>
        /// Sorts ascending by SSID after upper-casing both. ToUpper and CompareTo use the current
        /// culture, so the order can vary by culture. Both arguments must be BssidInfo, or the cast
        /// throws.
        /// </summary>
        int IComparer.Compare(Object a, Object b)
        {
            BssidInfo oBssidInfo_A = (BssidInfo)a;
            BssidInfo oBssidInfo_B = (BssidInfo)b;

            string strSsid_A = oBssidInfo_A.Ssid.ToUpper();
            string strSsid_B = oBssidInfo_B.Ssid.ToUpper();

            if (strSsid_A.CompareTo(strSsid_B) < 0) { return (-1); }
            if (strSsid_A.CompareTo(strSsid_B) > 0) { return ( 1); }

            return (0);
        } // IComparer.Compare()
    } // BssidInfoComparer_Ssid

    //==============================================================================================

    public class BssidInfoComparer_Bssid : IComparer
    {
        /// <summary>
        /// Uses the same upper-cased, culture-sensitive ascending order as the SSID comparer,
        /// applied to the BSSID text.
        /// </summary>
        int IComparer.Compare(Object a, Object b)
        {
            BssidInfo oBssidInfo_A = (BssidInfo)a;
            BssidInfo oBssidInfo_B = (BssidInfo)b;

            string strBssid_A = oBssidInfo_A.Bssid.ToUpper();
            string strBssid_B = oBssidInfo_B.Bssid.ToUpper();

            if (strBssid_A.CompareTo(strBssid_B) < 0) { return (-1); }
            if (strBssid_A.CompareTo(strBssid_B) > 0) { return ( 1); }

            return (0);
        } // IComparer.Compare
    } // BssidInfoComparer_Bssid

    //==============================================================================================

    public class BssidInfoComparer_Rssi : IComparer
    {
        /// <summary>
        /// Sorts descending, so a larger Rssi comes first and 80 precedes 40. Convert.ToInt32
        /// throws on the empty string an object holds until Signal_dBm or Rssi is set.
        /// </summary>
        int IComparer.Compare(Object a, Object b)
        {
            BssidInfo oBssidInfo_A = (BssidInfo)a;
            BssidInfo oBssidInfo_B = (BssidInfo)b;

            int RssiA = System.Convert.ToInt32(oBssidInfo_A.Rssi.ToString());
            int RssiB = System.Convert.ToInt32(oBssidInfo_B.Rssi.ToString());

            if (RssiA < RssiB) { return (1); }
            if (RssiA > RssiB) { return (-1); }

            return (0);
       } // IComparer.Compare
    } // BssidInfoComparer_Rssi

    //==============================================================================================

    public class BssidInfoComparer_Channel : IComparer
    {
        /// <summary>
        /// Sorts in numeric ascending order, so channel 6 comes before 11, which a string
        /// comparison would reverse. Every Channel must hold integer text.
        /// </summary>
        int IComparer.Compare(Object a, Object b)
        {
            BssidInfo oBssidInfo_A = (BssidInfo)a;
            BssidInfo oBssidInfo_B = (BssidInfo)b;

            int ChannelA = System.Convert.ToInt32(oBssidInfo_A.Channel.ToString());
            int ChannelB = System.Convert.ToInt32(oBssidInfo_B.Channel.ToString());

            if (ChannelA < ChannelB) { return (-1); }
            if (ChannelA > ChannelB) { return ( 1); }

            return (0);
        } // IComparer.Compare
    } // BssidInfoComparer_Channel

    //==============================================================================================

    public class BssidInfoComparer_RssiSnapshot : IComparer
    {
        /// <summary>
        /// Sorts descending by RssiSnapshot parsed as an integer, the same order as the Rssi
        /// comparer. RssiSnapshot starts empty and nothing here derives it, so it must be set to
        /// numeric text before sorting.
        /// </summary>
        int IComparer.Compare(Object a, Object b)
        {
            BssidInfo oBssidInfo_A = (BssidInfo)a;
            BssidInfo oBssidInfo_B = (BssidInfo)b;

            int RssiSnapshotA = System.Convert.ToInt32(oBssidInfo_A.RssiSnapshot.ToString());
            int RssiSnapshotB = System.Convert.ToInt32(oBssidInfo_B.RssiSnapshot.ToString());

            if (RssiSnapshotA < RssiSnapshotB) { return (1); }
            if (RssiSnapshotA > RssiSnapshotB) { return (-1); }

            return (0);
        } // IComparer.Compare
    } // BssidInfoComparer_RssiSnapshot

    //==============================================================================================

    public class OneScanAP
    {
        /// <summary>
        /// A holder with public fields only and no behavior; both fields keep their defaults until
        /// assigned.
        /// </summary>
        public int m_iNumericID;
        public string m_strBeaconStrength;
    } // OneScanAP
} // VellaTra::BrineTec::BssidInfo
