/*
 * Reads machine identifiers: volume serial number, free space, MAC address and processor ID come
 * through WMI, and one adapter's hardware address comes through a P/Invoke call to
 * GetAdaptersAddresses. The drive methods default to drive C and escape the letter before putting
 * it into the WMI object path. GetMacAddress2 copies each native adapter record into the
 * IP_Adapter_Addresses class and follows its Next pointer until it finds the named adapter.
 */
using System;
using System.Runtime.InteropServices;



// ManagementObject.*
using System.Management;





namespace VellaTra.BrineTec.BssidInfo
{
	public class MachineInfo
	{


		[DllImport("Iphlpapi.dll", EntryPoint = "GetAdaptersAddresses")]
		public static extern uint GetAdaptersAddresses (uint Family, uint flags, IntPtr Reserved, IntPtr PAdaptersAddresses, ref uint pOutBufLen);

		/// <summary>
		/// Sequential layout mirrors the start of the native record; PtrToStructure fills only
		/// these fields, with PhysicalAddress as 8 inline bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public class IP_Adapter_Addresses
		{
			public uint Length;
			public uint IfIndex;
			/// <summary>
			/// Pointer to the next adapter record; zero ends the walk.
			/// </summary>
			public IntPtr Next;
			public IntPtr AdapterName;
			public IntPtr FirstUnicastAddress;
			public IntPtr FirstAnycastAddress;
			public IntPtr FirstMulticastAddress;
			public IntPtr FirstDnsServerAddress;
			public IntPtr DnsSuffix;
			public IntPtr Description;
			public IntPtr FriendlyName;
			[ MarshalAs( UnmanagedType.ByValArray, SizeConst = 8 ) ]
			public byte[] PhysicalAddress;
			public uint PhysicalAddressLength;
			public uint flags;
			public uint Mtu;
			public uint IfType;
			public uint OperStatus;
			public uint Ipv6IfIndex;
			public uint ZoneIndices;
			public IntPtr FirstPrefix;
		}








		#region Public Functions


		/// <summary>
		/// Empty or null selects "C", giving the path win32_logicaldisk.deviceid="C:"; nothing is
		/// caught here, so WMI errors reach the caller.
		/// </summary>
		public static string GetVolumeSerial( string strDriveLetter )
		{
			if( strDriveLetter == "" || strDriveLetter == null )
				strDriveLetter = "C";

			ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + EscapeWmiValue( strDriveLetter ) + ":\"");
			disk.Get();

			//VolumeSerialNumber
			return(disk["VolumeSerialNumber"].ToString());
		}





		public static UInt64 GetFreeSpace( string strDriveLetter )
		{
			try
			{
				if( strDriveLetter == "" || strDriveLetter == null )
					strDriveLetter = "C";



				ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + EscapeWmiValue( strDriveLetter ) + ":\"");
				disk.Get();


				// FreeSpace is reported in bytes; any failure goes to Helper.InternalErrorMB and
				// returns 0.
				UInt64		uiFreeSpace = Convert.ToUInt64( disk["FreeSpace"] );
				return uiFreeSpace;
			}
			catch( Exception )
			{
				Helper.InternalErrorMB( "Error retrieving available disk space on drive " + strDriveLetter + ":" );
			}


			return 0;
		}







		public static string GetMACAddress()
		{

			ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = mc.GetInstances();
			string MacAddress = String.Empty;

			foreach (ManagementObject mo in moc)
			{
				// Keeps the MAC of the first adapter with IPEnabled true; the loop still visits
				// every object so each one is disposed.
				if (MacAddress == String.Empty)				// only return MAC Address from first card  
				{
					if ((bool) mo["IPEnabled"] == true ) 
						MacAddress = mo["MacAddress"].ToString();
				}

				mo.Dispose();
			}

			// Colons are removed, so "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E".
			MacAddress = MacAddress.Replace(":","");

			return(MacAddress);
		}



		public static String GetCPUId()
		{
			string	cpuInfo = String.Empty;

			ManagementClass mc = new ManagementClass("Win32_Processor");

			ManagementObjectCollection moc = mc.GetInstances();
			foreach (ManagementObject mo in moc)
			{
				// Keeps the ProcessorId of the first processor returned.
				if (cpuInfo == String.Empty)
				{
					// only return cpuInfo from first CPU
					cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
				}       
			}

			return cpuInfo;
		}





		public static String GetMacAddress2( string strWhichAdapter )
		{
			IntPtr			buffer;
			buffer = default( IntPtr );


			// Starts with a 100-byte buffer; if the call reports overflow, it frees it, allocates
			// the size written back into iOutBufLen and calls again.
			uint			iOutBufLen = 100;
			buffer = Marshal.AllocHGlobal(100);

			try
			{
				// Make an initial call to GetAdaptersAddresses to get the necessary size into the iOutBufLen variable
				uint ret1 = GetAdaptersAddresses( 0, 0, (IntPtr)0, buffer, ref iOutBufLen );
				if( ret1 == 111 )	// ERROR_BUFFER_OVERFLOW
				{
					Marshal.FreeHGlobal(buffer);
					buffer = Marshal.AllocHGlobal( (int)iOutBufLen );

					ret1 = GetAdaptersAddresses( 0, 0, (IntPtr)0, buffer, ref iOutBufLen);
				}
				// Any failure leaves the buffer without adapter records to walk.
				if( ret1 != 0 )
					return "Unknown";





				IP_Adapter_Addresses		pAdapterDescription = new IP_Adapter_Addresses();
				IntPtr						pAdapterInfo		= buffer;
				// Contains pointer to current adapter info


				while( pAdapterInfo != (IntPtr)0 )
				{
					// The same managed object is overwritten for each adapter in turn.
					Marshal.PtrToStructure( pAdapterInfo, pAdapterDescription );				// Copy the pointer into our structure
					
					string	strAdapterName = Marshal.PtrToStringAnsi( pAdapterDescription.AdapterName );
					Marshal.PtrToStringAuto( pAdapterDescription.FriendlyName );
					string	hw_addr = string.Empty;

					// Matches on the ANSI AdapterName, ignoring case, and formats the first 6
					// bytes as "AA:BB:CC:DD:EE:FF".
					if ( strAdapterName.Equals( strWhichAdapter, StringComparison.OrdinalIgnoreCase ) )
					{
						for ( int i = 0; i < 6; i++ )
						{
							hw_addr += string.Format("{0:X2}", pAdapterDescription.PhysicalAddress[i] );

							if (i < 5) 	hw_addr += ":";
						}

						return hw_addr;
					}

					pAdapterInfo = pAdapterDescription.Next;										// Get next adapter (if any)
				}
			}
			finally
			{
				// Frees the buffer on every path, including the early returns.
				Marshal.FreeHGlobal(buffer);
			}

			return "Unknown";
		}





		#endregion



		/// <summary>
		/// Backslashes are doubled before quotes are escaped; in the other order the backslash
		/// added before a quote would be doubled too. For example, a"b becomes a\"b.
		/// </summary>
		private static string EscapeWmiValue( string strValue )
		{
			return strValue.Replace( "\\", "\\\\" ).Replace( "\"", "\\\"" );
		}


	}
}
