// Plain stand-in for the host's WMI API (System.Management), written from this project's callers
// (MachineInfo.cs, reached from AutoLogging.ComputeFreeDiskSpace). Mono's System.Management throws
// NotImplementedException, so this answers from this machine instead:
//  - win32_logicaldisk.deviceid="X:" gives DeviceID, FreeSpace and VolumeSerialNumber of the file
//    system that holds the given path (or, for a bare drive letter, the program's folder);
//  - Win32_NetworkAdapterConfiguration lists the interfaces that have a MAC address (IPEnabled,
//    MacAddress) from System.Net.NetworkInformation;
//  - any other class gives an empty collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;

namespace System.Management
{
    /// <summary>A named property value.</summary>
    public class PropertyData
    {
        private readonly object m_oValue;

        internal PropertyData(object oValue)
        {
            m_oValue = oValue;
        }

        public object Value
        {
            get { return m_oValue; }
        }
    }

    /// <summary>The properties of a management object, looked up by name (case-insensitive).</summary>
    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> m_oValues;

        internal PropertyDataCollection(Dictionary<string, object> oValues)
        {
            m_oValues = oValues;
        }

        public PropertyData this[string sName]
        {
            get
            {
                object oValue;
                if (!m_oValues.TryGetValue(sName, out oValue))
                    throw new ArgumentException("Not found: property " + sName);
                return new PropertyData(oValue);
            }
        }
    }

    /// <summary>One management object: either an instance of a class or the object a path names.</summary>
    public class ManagementObject : IDisposable
    {
        private readonly string m_sPath;
        private Dictionary<string, object> m_oValues;

        /// <summary>Names an object by path, e.g. win32_logicaldisk.deviceid="C:". Get() reads it.</summary>
        public ManagementObject(string sPath)
        {
            m_sPath = sPath;
        }

        internal ManagementObject(Dictionary<string, object> oValues)
        {
            m_oValues = oValues;
        }

        /// <summary>Reads the object the path names. Only win32_logicaldisk is known.</summary>
        public void Get()
        {
            if (m_oValues != null)
                return;

            string sPath = m_sPath ?? string.Empty;
            int iDot = sPath.IndexOf('.');
            string sClass = iDot < 0 ? sPath : sPath.Substring(0, iDot);
            if (!sClass.Trim().Equals("win32_logicaldisk", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Unknown WMI object path: " + sPath);

            string sDeviceId = ReadKeyValue(sPath, "deviceid");
            if (sDeviceId == null)
                throw new ArgumentException("WMI object path has no deviceid: " + sPath);

            m_oValues = LogicalDisk.Read(sDeviceId);
        }

        public object this[string sName]
        {
            get { return Properties[sName].Value; }
        }

        public PropertyDataCollection Properties
        {
            get
            {
                Get();
                return new PropertyDataCollection(m_oValues);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>Reads key="value" from a WMI path, undoing the \\ and \" escapes.</summary>
        private static string ReadKeyValue(string sPath, string sKey)
        {
            int i = sPath.IndexOf(sKey + "=\"", StringComparison.OrdinalIgnoreCase);
            if (i < 0)
                return null;
            i += sKey.Length + 2;

            StringBuilder sb = new StringBuilder();
            for (; i < sPath.Length; i++)
            {
                char c = sPath[i];
                if (c == '\\' && i + 1 < sPath.Length)
                {
                    sb.Append(sPath[++i]);
                }
                else if (c == '"')
                {
                    return sb.ToString();
                }
                else
                {
                    sb.Append(c);
                }
            }
            return null;
        }
    }

    /// <summary>The instances of a class.</summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> m_aoObjects;

        internal ManagementObjectCollection(List<ManagementObject> aoObjects)
        {
            m_aoObjects = aoObjects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_aoObjects.GetEnumerator();
        }
    }

    /// <summary>A WMI class. Only Win32_NetworkAdapterConfiguration has instances here.</summary>
    public class ManagementClass
    {
        private readonly string m_sClass;

        public ManagementClass(string sClass)
        {
            m_sClass = sClass ?? string.Empty;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> aoObjects = new List<ManagementObject>();
            if (m_sClass.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                foreach (Dictionary<string, object> oValues in NetworkAdapters())
                    aoObjects.Add(new ManagementObject(oValues));
            }
            return new ManagementObjectCollection(aoObjects);
        }

        /// <summary>
        /// Interfaces with a 6-byte MAC address, so that MacAddress is never null. IPEnabled is true
        /// for an interface that is up and has a unicast address. MacAddress is "00:1A:2B:3C:4D:5E".
        /// </summary>
        private static List<Dictionary<string, object>> NetworkAdapters()
        {
            List<Dictionary<string, object>> aoList = new List<Dictionary<string, object>>();
            NetworkInterface[] aoNics;
            try
            {
                aoNics = NetworkInterface.GetAllNetworkInterfaces();
            }
            catch (Exception)
            {
                return aoList;
            }

            foreach (NetworkInterface nic in aoNics)
            {
                try
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    byte[] abMac = nic.GetPhysicalAddress().GetAddressBytes();
                    if (abMac.Length != 6)
                        continue;

                    bool bIpEnabled = nic.OperationalStatus == OperationalStatus.Up
                                      && nic.GetIPProperties().UnicastAddresses.Count > 0;

                    Dictionary<string, object> oValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    oValues["IPEnabled"] = bIpEnabled;
                    oValues["MacAddress"] = BitConverter.ToString(abMac).Replace('-', ':');
                    aoList.Add(oValues);
                }
                catch (Exception)
                {
                    // An interface that can't be read is left out.
                }
            }
            return aoList;
        }
    }

    /// <summary>Answers win32_logicaldisk from this machine's file systems.</summary>
    internal static class LogicalDisk
    {
        internal static Dictionary<string, object> Read(string sDeviceId)
        {
            DriveInfo oDrive = FindDrive(sDeviceId);

            Dictionary<string, object> oValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            oValues["DeviceID"] = sDeviceId;
            // Space the program can use (quota-aware), in bytes, as a UInt64 like WMI's FreeSpace.
            oValues["FreeSpace"] = (ulong)Math.Max(0L, oDrive.AvailableFreeSpace);
            oValues["VolumeSerialNumber"] = SerialOf(oDrive);
            return oValues;
        }

        /// <summary>
        /// The device id is what MachineInfo passes: a drive letter and ':' ("C:"), or on Linux a
        /// whole path with ':' appended (AutoLogging passes its directory when it has no ':').
        /// On Windows a letter maps to its drive. Elsewhere a bare letter maps to the file system
        /// of the program's folder, and a path to the file system that holds it.
        /// </summary>
        private static DriveInfo FindDrive(string sDeviceId)
        {
            string sId = sDeviceId.EndsWith(":") ? sDeviceId.Substring(0, sDeviceId.Length - 1) : sDeviceId;

            if (Path.DirectorySeparatorChar == '\\')
                return new DriveInfo(sId.Length == 1 ? sId + ":\\" : sId);

            string sTarget = sId.Length <= 1
                ? AppDomain.CurrentDomain.BaseDirectory
                : sId.Replace('\\', '/');
            try
            {
                sTarget = Path.GetFullPath(sTarget);
            }
            catch (Exception)
            {
                sTarget = AppDomain.CurrentDomain.BaseDirectory;
            }

            DriveInfo oBest = null;
            int iBestLength = -1;
            foreach (DriveInfo oDrive in DriveInfo.GetDrives())
            {
                try
                {
                    string sRoot = oDrive.RootDirectory.FullName.TrimEnd('/');
                    bool bHolds = sRoot.Length == 0
                                  || sTarget == sRoot
                                  || sTarget.StartsWith(sRoot + "/", StringComparison.Ordinal);
                    if (bHolds && sRoot.Length > iBestLength && oDrive.IsReady)
                    {
                        long lProbe = oDrive.AvailableFreeSpace;
                        oBest = oDrive;
                        iBestLength = sRoot.Length;
                    }
                }
                catch (Exception)
                {
                    // A file system that can't be read is skipped.
                }
            }
            return oBest ?? new DriveInfo("/");
        }

        /// <summary>
        /// This API gives no volume serial on Linux, so the serial is an FNV-1a hash of the mount
        /// point and file system format, as 8 hex digits; stable for the same file system.
        /// </summary>
        private static string SerialOf(DriveInfo oDrive)
        {
            string sKey = oDrive.RootDirectory.FullName;
            try
            {
                sKey += "|" + oDrive.DriveFormat;
            }
            catch (Exception)
            {
            }

            uint uHash = 2166136261;
            foreach (char c in sKey)
            {
                uHash = unchecked((uHash ^ c) * 16777619);
            }
            return uHash.ToString("X8");
        }
    }
}
