// Plain stand-in for the host's WMI API (System.Management), written from this project's callers
// (MachineInfo.cs, reached from AutoLogging.ComputeFreeDiskSpace). Mono's System.Management throws
// NotImplementedException, so this answers from this machine instead:
//  - win32_logicaldisk.deviceid="X:" gives DeviceID and FreeSpace of the file system that holds
//    the given path (or, for a bare drive letter, the program's folder);
//  - a class (read only by MachineInfo members that no job calls) has no instances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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

    /// <summary>
    /// A WMI class. Its instances are read only by MachineInfo members that no job calls, so no
    /// class has instances here.
    /// </summary>
    public class ManagementClass
    {
        public ManagementClass(string sClass)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(new List<ManagementObject>());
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
            return oValues;
        }

        /// <summary>
        /// The device id is what MachineInfo passes: a drive letter and ':' ("C:"), or on Linux a
        /// whole path with ':' appended (AutoLogging passes its directory when it has no ':').
        /// A bare letter maps to the file system of the program's folder, and a path to the file
        /// system that holds it.
        /// </summary>
        private static DriveInfo FindDrive(string sDeviceId)
        {
            string sId = sDeviceId.EndsWith(":") ? sDeviceId.Substring(0, sDeviceId.Length - 1) : sDeviceId;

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
    }
}
