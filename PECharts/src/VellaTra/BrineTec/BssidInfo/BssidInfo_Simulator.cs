using System;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// A class for representing or holding a single simulated BSSID "bundle" of data.
    /// </summary>
    /// 
    public class BssidInfo_Simulator
    {
        public string m_strSsid = "";
        public string m_strBssid = "";
        public string m_strSignal_dBm = "";
        public string m_strNetworkType = "";
        public string m_strEncryptionStatus = "";
        public string m_strChannel = "";
        static Random Rand_Num;

        /// <summary>
        /// BssidInfo_Simulator - constructor used to initialize our bundle of data
        ///             defining a simulated BSSID.
        /// </summary>
        public BssidInfo_Simulator(string strSsid,
            string strBssid,
            string strSignal_dBm,
            string strNetworkType,
            string strEncryptionStatus,
            string strChannel)
        {
            m_strSsid = strSsid;
            m_strBssid = strBssid;
            m_strSignal_dBm = strSignal_dBm;
            m_strNetworkType = strNetworkType;
            m_strEncryptionStatus = strEncryptionStatus;
            m_strChannel = strChannel;

            // Every new simulator replaces the one shared Random; several made in the same tick
            // start from the same seed.
            Rand_Num = new Random((int)DateTime.Now.Ticks);
        }


        private bool IsEven(int integer)
        {
            return ((integer % 2 == 0));
        }


        public void UpdateSignal_dBm()
        {
            int iRandNum1 = 0;
            int iRandNum2 = 0;
            // dBm is held negative and flipped here, so -60 becomes 60.
            int iSignal_dBm = Convert.ToInt32(m_strSignal_dBm)*-1;

            // Random step of 0 up to one twentieth of the level, minus one. Example: -60 dBm gives
            // % 3, so a step of 0 to 2. Levels stronger than -20 dBm take no step.
            iRandNum1 = Rand_Num.Next(0, 100) % Math.Max(1, iSignal_dBm/20);
            iRandNum2 = Rand_Num.Next(1, 100) % 100;

            if (!IsEven(iRandNum2))
                iSignal_dBm -= iRandNum1;
            else
                iSignal_dBm += iRandNum1;

            // Clamped to 0..100, so the stored value stays between -100 and 0 dBm.
            if (iSignal_dBm <0)
                iSignal_dBm = 0;

            if (iSignal_dBm > 100)
                iSignal_dBm = 100;

            iSignal_dBm *= -1;

            m_strSignal_dBm = iSignal_dBm.ToString();
        }

        public String SignalStrength
        {
            get
            {
                int iRssi = Convert.ToInt32(m_strSignal_dBm);

                // Example: -60 is not above -57 but is above -67, so it reads "Very Good".
                if (iRssi>-57)
                    return("Excellent");
                else if (iRssi>-67)
                    return("Very Good");
                else if (iRssi>-71)
                    return("Good");
                else if (iRssi>-81)
                    return("Low");
                else if (iRssi>-90)
                    return("Very Low");
                else
                    return("Poor");
        }
    }

    public String Frequency
    {
        get
        {
            // 2.4 GHz channels sit 5 MHz apart from 2412 (channel 1), and channel 14 is at 2484;
            // any other string gives "Unknown".
            switch(m_strChannel)
            {
                case "1":   return("2412");
                case "2":   return("2417");
                case "3":   return("2422");
                case "4":   return("2427");
                case "5":   return("2432");
                case "6":   return("2437");
                case "7":   return("2442");
                case "8":   return("2447");
                case "9":   return("2452");
                case "10":   return("2457");
                case "11":   return("2462");
                case "12":   return("2467");
                case "13":   return("2472");
                case "14":   return("2484");
                default:   return("Unknown");
            }
        }
    }
}
}
