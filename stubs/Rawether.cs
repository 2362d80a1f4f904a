// Plain stand-in for the NDIS protocol driver SDK (namespace VellaTra.Rawether), written from this
// project's callers (frmBssidInfo.cs, WLANInfo.cs, WLANInfo_Simulator.cs). The driver is present; its
// adapters are this machine's network interfaces (System.Net.NetworkInformation). Each opens and
// answers the 802.3 address queries with the interface's own address; none supports an 802.11 query
// or set (the status is non-zero), since no interface here is wireless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using VellaTra.Ndis;

namespace VellaTra.Rawether
{
    /// <summary>Names one adapter binding of the protocol driver.</summary>
    public class BindingName
    {
        /// <summary>The adapter's display name.</summary>
        public string InstanceName { get; set; }

        /// <summary>The adapter's device name, e.g. "\DEVICE\eth0".</summary>
        public string DeviceName { get; set; }
    }

    /// <summary>The protocol driver's name and version.</summary>
    public static class Protocol
    {
        public static string ProtocolName
        {
            get { return "PCA MPR Protocol Driver (stand-in)"; }
        }

        public static string ProtocolVersion
        {
            get { return "1.0"; }
        }
    }
}

namespace VellaTra.Rawether.Helper
{
    public static class Validation
    {
        /// <summary>
        /// True when the string holds a character that can't be shown: a control or format
        /// character, an unassigned or private-use code point, a lone surrogate, or U+FFFD.
        /// </summary>
        public static bool IsSneakyString(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;

            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (char.IsHighSurrogate(c) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
                {
                    i++;
                    continue;
                }
                if (c == '\uFFFD')
                    return true;
                switch (char.GetUnicodeCategory(c))
                {
                    case System.Globalization.UnicodeCategory.Control:
                    case System.Globalization.UnicodeCategory.Format:
                    case System.Globalization.UnicodeCategory.OtherNotAssigned:
                    case System.Globalization.UnicodeCategory.PrivateUse:
                    case System.Globalization.UnicodeCategory.Surrogate:
                        return true;
                }
            }
            return false;
        }
    }
}

namespace VellaTra.Rawether.Exceptions
{
    /// <summary>Thrown when the protocol driver is not installed (never, in this stand-in).</summary>
    public class DriverNotPresent : Exception
    {
        public DriverNotPresent() : base("The NDIS protocol driver is not present.") { }
    }

    /// <summary>Thrown when a binding can't be opened.</summary>
    public class OpenAdapterFailedException : Exception
    {
        public OpenAdapterFailedException(string sMessage) : base(sMessage) { }
    }
}

namespace VellaTra.Rawether.Drivers
{
    using VellaTra.Rawether.Adapters;

    /// <summary>A protocol driver and the adapters bound to it.</summary>
    public abstract class DriverObject
    {
        public abstract string Description { get; }

        public abstract string Version { get; }

        public bool HasAdapters
        {
            get { return AdapterCollection.GetInterfaces().Length > 0; }
        }

        public AdapterCollection GetAdapterCollection()
        {
            return new AdapterCollection();
        }

        /// <summary>Opens the adapter named by the binding; throws OpenAdapterFailedException if none is.</summary>
        public AdapterObject OpenAdapter(BindingName oBindingName)
        {
            if (oBindingName != null)
            {
                foreach (NetworkInterface nic in AdapterCollection.GetInterfaces())
                {
                    if (string.Equals(AdapterCollection.DeviceNameOf(nic), oBindingName.DeviceName, StringComparison.OrdinalIgnoreCase))
                        return new AdapterObject(nic);
                }
            }
            throw new VellaTra.Rawether.Exceptions.OpenAdapterFailedException(
                "No adapter is bound as " + (oBindingName == null ? "(null)" : oBindingName.DeviceName));
        }
    }

    /// <summary>The driver the scanner uses. It is always present here.</summary>
    public class PcaMprProtDriver : DriverObject
    {
        public override string Description
        {
            get { return Protocol.ProtocolName; }
        }

        public override string Version
        {
            get { return Protocol.ProtocolVersion; }
        }
    }
}

namespace VellaTra.Rawether.Adapters
{
    /// <summary>The bindings of the driver, one per network interface of this machine.</summary>
    public class AdapterCollection : IEnumerable
    {
        internal static NetworkInterface[] GetInterfaces()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces() ?? new NetworkInterface[0];
            }
            catch (Exception)
            {
                return new NetworkInterface[0];
            }
        }

        internal static string DeviceNameOf(NetworkInterface nic)
        {
            return "\\DEVICE\\" + nic.Id;
        }

        public IEnumerator GetEnumerator()
        {
            List<BindingName> aoNames = new List<BindingName>();
            foreach (NetworkInterface nic in GetInterfaces())
            {
                BindingName oName = new BindingName();
                oName.InstanceName = string.IsNullOrEmpty(nic.Description) ? nic.Name : nic.Description;
                oName.DeviceName = DeviceNameOf(nic);
                aoNames.Add(oName);
            }
            return aoNames.GetEnumerator();
        }
    }

    /// <summary>An open adapter. Only the 802.3 address queries succeed.</summary>
    public class AdapterObject
    {
        private readonly NetworkInterface m_oInterface;
        private bool m_bOpen;

        internal AdapterObject(NetworkInterface oInterface)
        {
            m_oInterface = oInterface;
            m_bOpen = true;
        }

        public bool CanSetInformation
        {
            get { return m_bOpen; }
        }

        /// <summary>Fills the address for the 802.3 current / permanent address OIDs.</summary>
        public uint QueryInformation(Oid eOid, NDIS_802_3_ADDRESS oAddress)
        {
            if (!m_bOpen)
                return (uint)Status.Failure;
            if (oAddress == null || (eOid != Oid.OID_802_3_CURRENT_ADDRESS && eOid != Oid.OID_802_3_PERMANENT_ADDRESS))
                return (uint)Status.NotSupported;

            byte[] abAddress;
            try
            {
                abAddress = m_oInterface.GetPhysicalAddress().GetAddressBytes();
            }
            catch (Exception)
            {
                return (uint)Status.Failure;
            }
            oAddress.Address = abAddress;
            return (uint)Status.Success;
        }

        /// <summary>No interface here is wireless, so this is not supported.</summary>
        public uint QueryInformation(NDIS_802_11_SUPPORTED_RATES oRates)
        {
            return Unsupported80211();
        }

        /// <summary>No interface here is wireless, so this is not supported and the value is left as is.</summary>
        public uint QueryInformation(ref NDIS_802_11_NETWORK_TYPE eNetworkType)
        {
            return Unsupported80211();
        }

        /// <summary>No interface here is wireless, so this is not supported and the list stays empty.</summary>
        public uint QueryInformation(BssidList oBssidList)
        {
            return Unsupported80211();
        }

        /// <summary>No interface here is wireless, so no 802.11 set is supported.</summary>
        public uint SetInformation(Oid eOid)
        {
            return Unsupported80211();
        }

        public void CloseAdapter()
        {
            m_bOpen = false;
        }

        private uint Unsupported80211()
        {
            return m_bOpen ? (uint)Status.NotSupported : (uint)Status.Failure;
        }
    }
}
