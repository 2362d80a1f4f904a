using System;
using System.Collections.Generic;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// One access point as the native Wi-Fi API reports it, filled by
    /// MyNativeInterface.GetWirelessDetails from a BSS entry and its network.
    /// </summary>
    public class WirelessDetails
    {
        public MacAddress MacAddress;
        public string Ssid = "";
        public uint Channel;
        public int Rssi;
        public uint SignalQuality;
        public string NetworkType = "";
        public string Privacy = "";
        public string RadioType = "";
        public List<double> Rates = new List<double>();

        public WirelessDetails(byte[] abBssid)
        {
            MacAddress = new MacAddress(abBssid);
        }


        /// <summary>
        /// Names the radio type as the NDIS path does (NDIS_802_11_NETWORK_TYPE), so that both
        /// paths leave out 5 GHz (OFDM5) entries alike.
        /// </summary>
        public void GetRadioType(Wlan.Dot11PhyType ePhyType)
        {
            switch (ePhyType)
            {
                case Wlan.Dot11PhyType.FHSS:
                    RadioType = "FrequencyHopping";
                    break;
                case Wlan.Dot11PhyType.DSSS:
                case Wlan.Dot11PhyType.HRDSSS:
                    RadioType = "DirectSequencing";
                    break;
                case Wlan.Dot11PhyType.OFDM:
                    RadioType = "OFDM5";
                    break;
                case Wlan.Dot11PhyType.ERP:
                case Wlan.Dot11PhyType.HT:
                    RadioType = "OFDM24";
                    break;
                default:
                    RadioType = ePhyType.ToString();
                    break;
            }
        }
    }
}
