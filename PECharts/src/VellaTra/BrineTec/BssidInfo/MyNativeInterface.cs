/*
 * Wraps a WLAN interface to list visible access points with their signal and security details.
 * GetWirelessDetails pairs each BSS entry from the interface with the available-network entry of
 * the same SSID. It then fills a WirelessDetails through the private converters for rates,
 * channel, signal level and privacy. The static dBm helpers turn a signal level into a percentage,
 * a power figure and a quality label, and DumpDetails uses them to print a list to the console.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VellaTra.BrineTec.BssidInfo;

namespace VellaTra.BrineTec.BssidInfo
{
    public class MyNativeInterface
    {
        /// <summary>
        /// Strongest level the percentage scale knows; any stronger signal is clamped to it and
        /// reads 100%.
        /// </summary>
        private const int max_signal = -20;
        private const int disassociation_signal = -85;		// Beyond that and no measurement beacon will be detected

        /// <summary>
        /// Replaceable through the WlanInterface property; every scan and list query goes to
        /// whichever interface is set at the time.
        /// </summary>
        private NativeWrapper.WlanInterface m_interface;
        public MyNativeInterface(NativeWrapper.WlanInterface netif)
        {
            m_interface = netif;
        }

        public NativeWrapper.WlanInterface WlanInterface
        {
            get { return m_interface; }
            set { m_interface = value; }
        }

        public void ForceNetworkScan()
        {
            m_interface.Scan();
        }

        /// <summary>
        /// Writes one block per entry; the Active line is printed as YES for every entry.
        /// </summary>
        public void DumpDetails(List<WirelessDetails> detailList)
        {
            foreach (WirelessDetails details in detailList)
            {
                Console.WriteLine("SSID: " + details.Ssid.ToString());
                Console.WriteLine("    BSSID: " + details.MacAddress.ToString());
                Console.WriteLine("    Channel: " + details.Channel.ToString());
                Console.WriteLine("    Beacon Strength (dBm): " + details.Rssi.ToString());
                Console.WriteLine("    Beacon Strength (mWatt): " + Signal_milliWatts(details.Rssi));
                int percent = Convert_dBm_To_Percent(details.Rssi);
                Console.WriteLine("    Beacon Quality (%): " + percent.ToString());
                string signalQuality = Convert_dBm_To_SignalQuality(details.Rssi);
                Console.WriteLine("    Beacon Quality: " + signalQuality);
                Console.WriteLine("    RadioType: " + details.RadioType.ToString());
                Console.WriteLine("    Encryption: " + details.Privacy.ToString());
                Console.WriteLine("    Active: " + "YES");
            }
        }

        public List<WirelessDetails> GetWirelessDetails()
        {
            List<WirelessDetails> detailList = new List<WirelessDetails>();

            Wlan.WlanBssEntry[] bssEntry = m_interface.GetNetworkBssList();
            Wlan.WlanAvailableNetwork[] availableNetwork =
                m_interface.GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags.IncludeAllManualHiddenProfiles);

            // If either query returned null, the result is an empty list rather than null.
            if ((bssEntry != null) && (availableNetwork != null))
            {
                // Reused across iterations. FindNetwork overwrites it only on a match, and details
                // are built only then, so an earlier match never carries into a later entry.
                Wlan.WlanAvailableNetwork foundNetwork = new Wlan.WlanAvailableNetwork();
                foreach (Wlan.WlanBssEntry bssDetails in bssEntry)
                {
                    Wlan.WlanBssEntry bssEntryDetails = bssDetails;
                    // SSID bytes are decoded as ASCII up to SSIDLength, the same way FindNetwork
                    // decodes them, so both sides compare like for like.
                    string currentSsid = System.Text.Encoding.ASCII.GetString(bssEntryDetails.dot11Ssid.SSID, 0, (int)bssEntryDetails.dot11Ssid.SSIDLength);
                    bool found = FindNetwork(currentSsid, availableNetwork, ref foundNetwork);
                    // BSS entries whose SSID has no match in the available-network list are left
                    // out. Several access points sharing one SSID each get an entry carrying that
                    // network's privacy and radio details.
                    if (found == true)
                    {
                        WirelessDetails details = new WirelessDetails(bssEntryDetails.dot11Bssid);
                        Wlan.WlanRateSet rateSet = bssEntryDetails.wlanRateSet;

                        ConvertToMbs(rateSet.Rates, details.Rates);
                        // The signal level is derived from the link-quality percentage, not read
                        // as a dBm value.
                        details.Rssi = ComputeRssi(bssEntryDetails.linkQuality);

                        details.Ssid = currentSsid;

                        details.Channel = ConvertToChannel(bssEntryDetails.chCenterFrequency);
                        details.NetworkType = bssEntryDetails.dot11BssType.ToString();

                        details.Privacy = CreatePrivacyString(
                            foundNetwork.dot11DefaultAuthAlgorithm,
                            foundNetwork.dot11DefaultCipherAlgorithm);

                        // Only the first PHY type the network lists is used.
                        details.GetRadioType(foundNetwork.Dot11PhyTypes[0]);
                        details.SignalQuality = foundNetwork.wlanSignalQuality;
                        detailList.Add(details);
                    }
                }
            }

            return detailList;
        }

        /// <summary>
        /// Returns the first network whose decoded SSID equals ssid exactly, with an ordinal,
        /// case-sensitive comparison; foundNetwork is left untouched when none matches.
        /// </summary>
        private bool FindNetwork(string ssid, Wlan.WlanAvailableNetwork[] networks, ref Wlan.WlanAvailableNetwork foundNetwork)
        {
            if (networks != null)
            {
                foreach (Wlan.WlanAvailableNetwork network in networks)
                {
                    Wlan.WlanAvailableNetwork currentNetwork = network;
                    string currentSsid = System.Text.Encoding.ASCII.GetString(currentNetwork.dot11Ssid.SSID, 0,
                                                                        (int)currentNetwork.dot11Ssid.SSIDLength);
                    if (currentSsid.Equals(ssid))
                    {
                        foundNetwork = currentNetwork;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rates come in units of 0.5 Mbit/s, with the top bit flagging a basic rate; 0x800C masks
        /// to 12 and adds 6.0. Zero entries are skipped, results are appended to the caller's list,
        /// and the whole list is then sorted ascending.
        /// </summary>
        protected void ConvertToMbs(ushort[] rates, List<double> rateList)
        {
            for (int idex = 0; idex < rates.Length; idex++)
            {
                if (rates[idex] > 0)
                {
                    // remove high-bit. this indicates whether rate is considered to be basic
                    rateList.Add((rates[idex] & 0x7FFF) * 0.5);
                }
            }
            rateList.Sort(Compare);
        }

        /// <summary>
        /// Same as the ushort overload but for single-byte rates, where bit 7 is the basic-rate
        /// flag; 0x96 masks to 22 and adds 11.0.
        /// </summary>
        protected void ConvertToMbs(byte[] rates, List<double> rateList)
        {
            for (int idex = 0; idex < rates.Length; idex++)
            {
                if (rates[idex] > 0)
                {
                    // remove high-bit. this indicates whether rate is considered to be basic
                    rateList.Add((rates[idex] & 0x7F) * 0.5);
                }
            }
            rateList.Sort(Compare);
        }

        /// <summary>
        /// Gives ascending order for the rate sort.
        /// </summary>
        private int Compare(double d1, double d2)
        {
            if (d1 > d2) return 1;
            if (d1 < d2) return -1;
            return 0;
        }

        /// <summary>
        /// Frequency is in kHz. 2437000 gives (2437000 - 2407000) / 5000 = 6; 2484000 to 2495000 is
        /// channel 14; 5180000 gives 180000 / 5000 = 36; anything else yields 0.
        /// </summary>
        protected uint ConvertToChannel(uint frequency)
        {
            //
            // Converts frequency to channel number.
            //
            if ((frequency > 2400 * 1000) && (frequency < 2484000))             // convert to kHz units
            {
                return (frequency - 2407 * 1000) / 5000;
            }
            else if ((frequency >= 2484000) && (frequency <= 2495 * 1000))
            {
                return 14;
            }
            else if ((frequency > 5000 * 1000) && (frequency < 5900 * 1000))
            {
                return (frequency - 5000 * 1000) / 5000;
            }
            return 0;
        }

        private int ComputeRssi(uint linkQuality)
        {
            if (linkQuality > 100)
            {
                linkQuality = 100;
            }

            // Maps quality 0 to 100 linearly onto -100 to -50 dBm; 60 gives 0.5 * 60 - 100 = -70.
            // Values above 100 are clamped first.
            int rssi = (int)(0.5 * linkQuality - 100.0);
            return rssi;
        }

        public static int Convert_dBm_To_Percent(int iSignal_dBm)
        {
            if (iSignal_dBm > max_signal)
            {
                iSignal_dBm = max_signal;
            }

            // noise_dBm is the distance below max_signal, and 65 dB of it spans 80 percentage
            // points with integer division. -60 dBm gives 40, 80 * 40 / 65 = 49, so 51%; -85 gives
            // 20%; from -102 down the result clamps to 0.
            int noise_dBm = max_signal - iSignal_dBm;
            int iPercent = 100 - (80 * noise_dBm / 65);

            if (iPercent > 100)
            {
                iPercent = 100;
            }

            if (iPercent < 0)
            {
                iPercent = 0;
            }

            return iPercent;
        }

        public static string Signal_milliWatts(int iSignal_dBm)
        {
            int power_dBm = iSignal_dBm;
            // 10^(dBm/10) is the power in milliwatts, which is then scaled by 1E6 before
            // formatting; -50 dBm gives 1E-5, then 10, printed as "10".
            double power_mWatts = Math.Pow(10, power_dBm / 10.0);

            power_mWatts *= 1E6;
            string theAnswer = String.Format("{0:###.####}", power_mWatts);

            return theAnswer;
        }

        public static string Convert_dBm_To_SignalQuality(int iSignal_dBm)
        {
            string signalQuality = "";

            // Thresholds are strict, so a value exactly on a boundary falls to the lower label:
            // -57 is Very Good and -90 is Poor.
            if (iSignal_dBm > -57)
            {
                signalQuality = "Excellent";
            }
            else if (iSignal_dBm > -67)
            {
                signalQuality = "Very Good";
            }
            else if (iSignal_dBm > -71)
            {
                signalQuality = "Good";
            }
            else if (iSignal_dBm > -81)
            {
                signalQuality = "Low";
            }
            else if (iSignal_dBm > -90)
            {
                signalQuality = "Very Low";
            }
            else
            {
                signalQuality = "Poor";
            }

            return signalQuality;
        }

        private string CreatePrivacyString(Wlan.Dot11AuthAlgorithm authentication, Wlan.Dot11CipherAlgorithm encryption)
        {
            // Joins the two enum names as "auth-cipher", strips the listed substrings and trims
            // hyphens at the ends. An auth name that reduces to empty leaves just the cipher, and
            // if nothing remains the result is "None".
            string cryptoString = String.Format("{0}-{1}", authentication.ToString(), encryption.ToString());
            cryptoString = cryptoString.Replace("_PSK", "");
            cryptoString = cryptoString.Replace("IEEE80211_", "");
            cryptoString = cryptoString.Replace("Open", "");
            cryptoString = cryptoString.Trim(new char[] { '-' });
            if ((cryptoString == null) || (cryptoString.Equals(String.Empty)))
            {
                cryptoString = "None";
            }

            return cryptoString;
        }

        /// <summary>
        /// Maps the BSS type to a display label; any value outside the three named cases reads
        /// Unknown.
        /// </summary>
        private string ConvertToString(Wlan.Dot11BssType bssType)
        {
            string temp;
            switch (bssType)
            {
                case Wlan.Dot11BssType.Infrastructure:
                    temp = "Infrastructure";
                    break;

                case Wlan.Dot11BssType.Independent:
                    temp = "Adhoc";
                    break;

                case Wlan.Dot11BssType.Any:
                    temp = "AutoUnknown";
                    break;

                default:
                    temp = "Unknown";
                    break;
            }

            return temp;
        }

    }
}
