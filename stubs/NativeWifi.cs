// Plain stand-in for the host's native Wi-Fi API (wlanapi.dll) and its wrapper (NativeWrapper, Wlan),
// written from this project's callers (frmBssidInfo.cs, MyNativeInterface.cs). There is no wireless
// interface here, so NativeWrapper.Interfaces is empty; the entry types and enums exist with the
// members that MyNativeInterface reads. The types are in the global namespace, where the callers
// find them without a using directive.
using System;

/// <summary>The wireless interfaces of this machine, as the native Wi-Fi API reports them.</summary>
public class NativeWrapper
{
    private readonly WlanInterface[] m_aoInterfaces = new WlanInterface[0];

    /// <summary>Always empty: no interface here is wireless.</summary>
    public WlanInterface[] Interfaces
    {
        get { return m_aoInterfaces; }
    }

    /// <summary>One wireless interface. None exists here, so none is ever made.</summary>
    public class WlanInterface
    {
        private readonly Guid m_guid;

        private WlanInterface(Guid guid)
        {
            m_guid = guid;
        }

        public Guid InterfaceGuid
        {
            get { return m_guid; }
        }

        public bool TestThisInterface()
        {
            return false;
        }

        public void Scan()
        {
        }

        public Wlan.WlanBssEntry[] GetNetworkBssList()
        {
            return new Wlan.WlanBssEntry[0];
        }

        public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags eFlags)
        {
            return new Wlan.WlanAvailableNetwork[0];
        }
    }
}

/// <summary>Native Wi-Fi API types.</summary>
public static class Wlan
{
    [Flags]
    public enum WlanGetAvailableNetworkFlags
    {
        IncludeAllAdhocProfiles = 0x00000001,
        IncludeAllManualHiddenProfiles = 0x00000002,
    }

    public enum Dot11BssType
    {
        Infrastructure = 1,
        Independent = 2,
        Any = 3,
    }

    public enum Dot11PhyType : uint
    {
        Unknown = 0,
        FHSS = 1,
        DSSS = 2,
        IrBaseband = 3,
        OFDM = 4,
        HRDSSS = 5,
        ERP = 6,
        HT = 7,
    }

    public enum Dot11AuthAlgorithm : uint
    {
        IEEE80211_Open = 1,
        IEEE80211_SharedKey = 2,
        WPA = 3,
        WPA_PSK = 4,
        WPA_None = 5,
        RSNA = 6,
        RSNA_PSK = 7,
    }

    public enum Dot11CipherAlgorithm : uint
    {
        None = 0x00,
        WEP40 = 0x01,
        TKIP = 0x02,
        CCMP = 0x04,
        WEP104 = 0x05,
        WEP = 0x101,
    }

    /// <summary>An SSID: SSIDLength bytes of SSID are used.</summary>
    public struct Dot11Ssid
    {
        public uint SSIDLength;
        public byte[] SSID;
    }

    /// <summary>Rates in 0.5 Mbps units; the top bit marks a basic rate.</summary>
    public struct WlanRateSet
    {
        public ushort[] Rates;
    }

    /// <summary>One BSS seen by the interface. Frequency is in kHz, link quality 0..100.</summary>
    public struct WlanBssEntry
    {
        public Dot11Ssid dot11Ssid;
        public byte[] dot11Bssid;
        public Dot11BssType dot11BssType;
        public uint linkQuality;
        public uint chCenterFrequency;
        public WlanRateSet wlanRateSet;
    }

    /// <summary>One network (SSID) seen by the interface; signal quality is 0..100.</summary>
    public struct WlanAvailableNetwork
    {
        public Dot11Ssid dot11Ssid;
        public Dot11PhyType[] Dot11PhyTypes;
        public uint wlanSignalQuality;
        public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
        public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
    }
}
