/*
 * Reads the receiver's serial number, product name, frequency range and US flag through
 * WREngineImports and caches them in static properties shared by every caller. GetInfo opens the
 * device registration only if it is not already open, fills the cache, and then closes it again
 * unless m_bLeaveDeviceOpen is set. GetInfo2 sets that flag before calling GetInfo, and
 * QueryDeviceForSerialNumber wraps GetInfo with an error code.
 */
using System.Text;

namespace DllImports
{
	/// <summary>summary for WiNRadioInfo</summary>
	public class WiNRADiOInfo
	{
		public WiNRADiOInfo()
		{
			m_WREngineImports = WREngineImports.Instance;
		}
		static public bool IsOpen
		{
			get
			{
				return m_bIsOpen;
			}

			set
			{
				m_bIsOpen = value;
			}
		}
		static public string SerialNumber
		{
			get
			{
				return m_strSerialNumber;
			}

			set
			{
				m_strSerialNumber = value;
			}
		}
		static public string ProductName
		{
			get
			{
				return m_strProductName;
			}

			set
			{
				m_strProductName = value;
			}
		}
		static public long MinFrequency
		{
			get
			{
				return m_i64MinFrequency;
			}

			set
			{
				m_i64MinFrequency = value;
			}
		}
		static public long MaxFrequency
		{
			get
			{
				return m_i64MaxFrequency;
			}

			set
			{
				m_i64MaxFrequency = value;
			}
		}
		static public bool IsUSVersion
		{
			get
			{
				return m_bIsUSVersion;
			}

			set
			{
				m_bIsUSVersion = value;
			}
		}
		/// <summary>
		/// The flag persists after GetInfo2 returns, so a call with true keeps every later GetInfo
		/// call from closing the device until GetInfo2(false) runs.
		/// </summary>
		static public bool m_bLeaveDeviceOpen = false;

		static public bool GetInfo2(bool bLeaveDeviceOpen)
		{
			m_bLeaveDeviceOpen = bLeaveDeviceOpen;
			return GetInfo();
		}

		static public bool GetInfo()
		{
			m_WREngineImports = WREngineImports.Instance;

			if (true != IsOpen)
			{
				// A nonzero result counts as failure: the method returns false and leaves every
				// cached value as it was.
				if (0 != WREngineImports.winradio_RegisterOpen())
				{
					return false;
				}
				else
				{
					IsOpen = true;
				}
			}

			// One buffer is reused for both text queries, and a query that returns nonzero leaves
			// its property at its previous value.
			StringBuilder oSB = new StringBuilder(256);

			if (0 == WREngineImports.winradio_RegisterGetSerialNumber(oSB))
			{
				SerialNumber = oSB.ToString();
			}
			if (0 == WREngineImports.winradio_RegisterGetProductName(oSB))
			{
				ProductName = oSB.ToString();
			}

			MinFrequency = WREngineImports.winradio_RegisterGetMinFrequency();
			MaxFrequency = WREngineImports.winradio_RegisterGetMaxFrequency();

			// Only a result of exactly 1 sets IsUSVersion; any other value clears it.
			if (1 == WREngineImports.winradio_RegisterIsUSVersion())
			{
				IsUSVersion = true;
			}
			else
			{
				IsUSVersion = false;
			}
			if (false == m_bLeaveDeviceOpen)
			{
				WREngineImports.winradio_RegisterClose();

				IsOpen = false;
			}
			return true;
		}

		static public bool QueryDeviceForSerialNumber(ref string strSerialNumber, ref int iErrCode)
		{
			if (GetInfo())
			{
				// GetInfo returns true even when the serial query itself returned nonzero, so this
				// can hand back the previous or empty SerialNumber.
				strSerialNumber = SerialNumber;
				iErrCode = 0;
				return true;
			}
			iErrCode = -1;
			return false;
		}
		static private WREngineImports m_WREngineImports = null;
		static private bool m_bIsOpen = false;
		static private string m_strSerialNumber = "";
		static private string m_strProductName = "";
		static private long m_i64MinFrequency = 0;
		static private long m_i64MaxFrequency = 0;
		static private bool m_bIsUSVersion = false;
	}
}
