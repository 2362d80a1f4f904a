/*
 * Builds the dialog text once, at construction, by checking frmBssidInfo's static state in order:
 * simulation mode, then an NDIS adapter, then a native Wi-Fi interface, and otherwise a plain
 * notice.
 */
using System;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// View > Adapter Information...: how the program scans, and the adapter in use.
    /// </summary>
    public class frmAdapterInfo : frmMessage
    {
        public frmAdapterInfo(string strAppName)
            : base(strAppName + " :: Adapter Information", AdapterText(), MessageBoxButtons.OK)
        {
        }


        private static string AdapterText()
        {
            // This is checked first, so demo mode reports that no adapter is in use even if an
            // adapter field is set.
            if (frmBssidInfo.UseSimulationMode)
            {
                return "Demo mode: the access points are simulated; no wireless adapter is in use.\n\n" +
                       "Protocol: " + VellaTra.Rawether.Protocol.ProtocolName + " " + VellaTra.Rawether.Protocol.ProtocolVersion;
            }

            if (frmBssidInfo.m_oOurNdisAdapter != null)
            {
                VellaTra.Ndis.NDIS_802_3_ADDRESS ndisAddress = new VellaTra.Ndis.NDIS_802_3_ADDRESS();
                // Queries the adapter's current 802.3 MAC address into ndisAddress, whose ToString
                // text is shown.
                frmBssidInfo.m_oOurNdisAdapter.QueryInformation(VellaTra.Ndis.Oid.OID_802_3_CURRENT_ADDRESS, ndisAddress);
                return "NDIS 802.11 adapter\n\nMAC address: " + ndisAddress.ToString() + "\n" +
                       "Protocol: " + VellaTra.Rawether.Protocol.ProtocolName + " " + VellaTra.Rawether.Protocol.ProtocolVersion;
            }

            if (frmBssidInfo.m_oOurNativeAdapter != null)
            {
                return "Native 802.11 interface\n\nInterface: {" + frmBssidInfo.m_oOurNativeAdapter.WlanInterface.InterfaceGuid.ToString() + "}";
            }

            return "No adapter is in use.";
        }
    }
}
