// Plain stand-in for the NDIS definitions of the NDIS protocol driver SDK (namespace VellaTra.Ndis),
// written from this project's callers (frmBssidInfo.cs, WLANInfo.cs). It holds only the OIDs, status
// codes and NDIS_802_3 / NDIS_802_11 structures the code uses. No interface on this machine is
// wireless, so the 802.11 structures are never filled by the adapter stand-in (see Rawether.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace VellaTra.Ndis
{
    /// <summary>The object identifiers the project queries or sets.</summary>
    public enum Oid : uint
    {
        OID_802_3_PERMANENT_ADDRESS = 0x01010101,
        OID_802_3_CURRENT_ADDRESS = 0x01010102,
        OID_802_11_BSSID_LIST_SCAN = 0x0D01011A,
    }

    /// <summary>Status of a query or set; 0 is success. The caller casts a uint to it for logging.</summary>
    public enum Status : uint
    {
        Success = 0x00000000,
        Failure = 0xC0000001,
        NotSupported = 0xC00000BB,
    }

    /// <summary>A 6-byte 802.3 (MAC) address, filled by the 802.3 address queries.</summary>
    public class NDIS_802_3_ADDRESS
    {
        private byte[] m_abAddress = new byte[6];

        public byte[] Address
        {
            get { return m_abAddress; }
            set
            {
                byte[] ab = new byte[6];
                if (value != null)
                    Array.Copy(value, ab, Math.Min(6, value.Length));
                m_abAddress = ab;
            }
        }

        /// <summary>Dashed hex form, e.g. "08-00-20-88-82-57".</summary>
        public override string ToString()
        {
            return BitConverter.ToString(m_abAddress);
        }
    }

    /// <summary>802.11 supported rates, in 0.5 Mbps units (top bit marks a basic rate).</summary>
    public class NDIS_802_11_SUPPORTED_RATES
    {
        public byte[] Rates = new byte[0];

        /// <summary>The non-zero rates in Mbps, e.g. "1 2 5.5 11".</summary>
        public override string ToString()
        {
            List<string> asRates = new List<string>();
            foreach (byte b in Rates)
            {
                if (b != 0)
                    asRates.Add(((b & 0x7F) * 0.5).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(" ", asRates.ToArray());
        }
    }

    /// <summary>802.11 physical network type.</summary>
    public enum NDIS_802_11_NETWORK_TYPE
    {
        FrequencyHopping = 0,
        DirectSequence = 1,
        OFDM5 = 2,
        OFDM24 = 3,
    }

    /// <summary>802.11 infrastructure mode of a BSS.</summary>
    public enum NDIS_802_11_NETWORK_INFRASTRUCTURE
    {
        IBSS = 0,
        Infrastructure = 1,
        AutoUnknown = 2,
    }

    /// <summary>802.11 radio configuration of a BSS: beacon period (Kusec) and DS frequency (kHz).</summary>
    public struct NDIS_802_11_CONFIGURATION
    {
        public uint BeaconPeriod;
        public uint DSConfig;
    }

    /// <summary>Received signal strength in dBm.</summary>
    public struct NDIS_802_11_RSSI
    {
        public int Value;

        /// <summary>A word for the strength: Excellent, Good, Fair, Poor or No Signal.</summary>
        public string SignalStrength
        {
            get
            {
                if (Value >= -60) return "Excellent";
                if (Value >= -70) return "Good";
                if (Value >= -80) return "Fair";
                if (Value > -100) return "Poor";
                return "No Signal";
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>One BSS of a BSSID list query.</summary>
    public class BssidListItem
    {
        public NDIS_802_3_ADDRESS MacAddress = new NDIS_802_3_ADDRESS();
        public string Ssid = string.Empty;
        public bool IsPrivacyEnabled;
        public NDIS_802_11_RSSI Rssi;
        public NDIS_802_11_NETWORK_TYPE NetworkTypeInUse;
        public NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode;
        public NDIS_802_11_SUPPORTED_RATES SupportedRates = new NDIS_802_11_SUPPORTED_RATES();
        public NDIS_802_11_CONFIGURATION Configuration;
    }

    /// <summary>The result of a BSSID list query: the BSSs the adapter has seen.</summary>
    public class BssidList : IEnumerable
    {
        private readonly List<BssidListItem> m_aoItems = new List<BssidListItem>();

        public IEnumerator GetEnumerator()
        {
            return m_aoItems.GetEnumerator();
        }
    }
}
