/*
 * Simulates a wireless scan: it builds a fixed set of fake access points with random signal
 * values, then on each scan turns them into BssidInfo records and merges them into a shared list.
 * The private constructor fills all the static state (source list, result list, logger, random
 * generator). Anything that reads that state, UpdateBssidInfos included, needs Instance to have
 * been read at least once first; before that the lists are null and enumerating them throws. A
 * scan marks old entries inactive, replaces or appends refreshed entries, logs the list when
 * recording, and passes the same list to the scan-completed delegate. InitInstance_A is separate:
 * it offers one hard-coded adapter in a selection dialog and returns the chosen binding or ends
 * the process.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using VellaTra;
using VellaTra.Rawether;
using KNOCKS.WinControls.Misc;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// All fields are static but are assigned in the private instance constructor, so the
    /// singleton's creation is what makes the static methods usable.
    /// </summary>
    public sealed class WLANInfo_Simulator
    {        
	    #region Public Members
        /// <summary>
        /// List of the known Bssids
        /// </summary>
        public ArrayList BssidInfos
        {
            // Returns the shared static list itself, not a copy, so callers see every later change
            // UpdateBssidInfos makes, including in-place replacements and appends.
            get { return m_aoBssidInfos_Simulator; }
        }

        /// <summary>
        /// Singleton Instance
        /// </summary>
        static volatile WLANInfo_Simulator _Instance;

        public static WLANInfo_Simulator Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from each
                // running the constructor, which would rebuild the static lists.
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_Instance == null)
                            _Instance = new WLANInfo_Simulator();
                    }
                }

                return _Instance;
            }


        }
        #endregion

	
        #region Private Members
        /// <summary>
        /// List of the simulated access points.
        /// </summary>
        private static ArrayList m_SimulatorList = null;

        /// <summary>
        /// Object used for writing packet contents to a log file
        /// </summary>
        private static AutoLogging m_oAutoLogger = null;

        /// <summary>
        /// The list of BSSIDs as propagated by UpdateBssidInfos
        /// </summary>
        private static ArrayList m_aoBssidInfos_Simulator = null;

        /// <summary>
        /// Lock Object to use synchronization 
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Logger used for recording the BSSID list
        /// </summary>
        public static AutoLogging AutoLogger
        {
            // Null until the singleton constructor has run, which is why UpdateBssidInfos checks
            // it before appending data.
            get { return m_oAutoLogger; }
        }

        static Random Rand_Num;

	    #endregion
	
	    #region Constructors

        /// <summary>
        /// Private constructor for the singleton class
        /// </summary>
        private WLANInfo_Simulator()
        {
            // Takes the logger's own singleton so scan results can be written through it when
            // recording is on.
            m_oAutoLogger = AutoLogging.Instance;

            m_aoBssidInfos_Simulator = new ArrayList();
            m_aoBssidInfos_Simulator.Clear();

            //
            // Seed for signal strength
            Rand_Num = new Random((int)DateTime.Now.Ticks);

            //
            // Initialize the Bssid info array.
            m_SimulatorList = new ArrayList();
            m_SimulatorList.Clear();
            //
            // Create the Simulator List
            {
                // Next(35, 100) yields 35 to 99 (upper bound exclusive), so negating gives a
                // starting signal between -35 and -99; for example 62 becomes -62 and is stored as
                // the string "-62". Each entry below draws its own value.
                Int32 strn = Rand_Num.Next(35, 100) * (-1);

                m_SimulatorList.Add(new BssidInfo_Simulator("linksys", "00-14-BF-84-94-92", strn.ToString(), "OFDM24", "WEP", "6"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("dlink", "00-18-39-03-0D-7B", strn.ToString(), "OFDM24", "WEP", "6"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("netgear", "00-14-6C-DA-8F-A8", strn.ToString(), "OFDM24", "None", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("tc-com", "00-0C-41-14-E1-D5", strn.ToString(), "DirectSequencing", "None", "8"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("eur-net", "00-0C-41-14-E1-D5", strn.ToString(), "OFDM24", "WEP", "12"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("eur-com", "00-0D-42-15-E2-D6", strn.ToString(), "OFDM24", "WEP", "13"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("jp-link", "00-0E-43-16-E3-D7", strn.ToString(), "OFDM24", "WEP", "14"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("weaklink", "00-18-F8-36-CD-43", strn.ToString(), "OFDM24", "WEP", "8"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("dino", "00-00-0c-60-8b-41", strn.ToString(), "OFDM24", "WEP", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("openair", "00-60-97-4b-bf-4c", strn.ToString(), "OFDM24", "WEP", "3"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("rangenet", "00-10-4b-49-94-e1", strn.ToString(), "OFDM24", "WEP", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("tsunami", "00-80-5f-d8-a4-8b", strn.ToString(), "OFDM24", "WEP", "6"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("tightrope", "00-a0-d1-02-a4-cf", strn.ToString(), "OFDM24", "None", "9"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("woody", "00-60-08-75-0d-7a", strn.ToString(), "OFDM24", "WEP", "3"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("eur-gear", "00-0F-44-16-E4-D8", strn.ToString(), "OFDM24", "WEP", "12"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("eur-sys", "00-10-45-17-E5-D9", strn.ToString(), "OFDM24", "WEP", "13"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("jp-test", "00-11-46-18-E6-DA", strn.ToString(), "OFDM24", "WEP", "14"));

                strn = Rand_Num.Next(35, 100) * (-1);
                // These four entries carry the network type "ODFM5" or "OFDM5", and
                // UpdateBssidInfos skips both spellings, so they stay in the source list but never
                // reach the published BSSID list.
                m_SimulatorList.Add(new BssidInfo_Simulator("control_neta", "00-12-47-19-E7-DB", strn.ToString(), "ODFM5", "WEP", "558"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("control_neta", "00-13-48-1A-E8-D9", strn.ToString(), "ODFM5", "WEP", "558"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("control_neta", "00-14-49-1B-E9-DA", strn.ToString(), "OFDM5", "WEP", "558"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("control_neta", "00-15-4A-1C-EA-DB", strn.ToString(), "OFDM5", "WEP", "558"));


                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("linksys01", "00-10-4b-44-e4-73", strn.ToString(), "OFDM24", "WEP", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("pharlink", "00-10-4b-44-d6-33", strn.ToString(), "OFDM24", "WEP", "11"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("guest", "00-10-4b-4e-67-6a", strn.ToString(), "DirectSequencing", "None", "8"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("buffalo", "00-60-97-4b-c4-53", strn.ToString(), "OFDM24", "WEP", "11"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("cisco2", "00-10-4b-44-eb-ae", strn.ToString(), "OFDM24", "WEP", "11"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("4testing", "00-10-4b-49-7b-f7", strn.ToString(), "OFDM24", "WEP", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("catch22", "00-00-f8-21-7a-7f", strn.ToString(), "OFDM24", "WEP", "1"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("mynet", "08-00-20-88-82-57", strn.ToString(), "OFDM24", "WEP", "6"));

                strn = Rand_Num.Next(35, 100) * (-1);
                m_SimulatorList.Add(new BssidInfo_Simulator("test_mimo", "00-80-5f-88-d0-55", strn.ToString(), "DirectSequencing", "None", "8"));
            }
        }
        #endregion

	    #region Public Methods

        /// <summary>
        /// Builds a list holding one fixed adapter entry and shows it in the selection dialog. The
        /// dialog's result is read back into oBindingName by reference.
        /// </summary>
        public static BindingName InitInstance_A()
        {
            BindingName oBindingName = new BindingName();
            ArrayList nicList = new ArrayList();
            // Retrieve protocol name and version number
            nicList.Clear();
            string sProtocolName = Protocol.ProtocolName;
            string sVersion = VellaTra.Rawether.Protocol.ProtocolVersion;
            string sMessage = "Using " + sProtocolName + " Version " + sVersion;

            {
                BindingName oBn = new BindingName();
                oBn.InstanceName = "AirHORN - (ZD1211B)IEEE 802.11 b+g USB Adapter";
                oBn.DeviceName = "\\DEVICE\\{3A091497-B92D-4AAD-AB9F-4A45917F6FE3}";
                nicList.Add(oBn);
            }

            // If the adapter list is empty, an error dialog is shown and the process exits with
            // code 1.
            if (nicList.Count < 1)
            {
                frmErrorNoAdapter oErrorDlg = new frmErrorNoAdapter();
                oErrorDlg.ShowDialog();
                Environment.Exit(1);
            }
            else
            {
                // Select an adapter.
                frmSelectAdapter oDlg = new frmSelectAdapter();
                oDlg.Prepare(nicList);
                oDlg.ShowDialog();
                Boolean bResult = oDlg.GetResult(ref oBindingName);
                // If no valid selection comes back, an error message is shown and the process
                // exits with code 1, so callers only continue with a chosen binding.
                if (bResult == false)
                {
                    Share.InternalErrorMB("Failed to select a valid BindingName");
                    Environment.Exit(1);
                    return oBindingName;
                }
            }
            return oBindingName;
        }


        /// <summary>
        /// Checks whether an existing BSSID is being updated, and ensures it gets added to the list without duplication   
        /// </summary>
        /// <param name="oBssidInfo">Refreshed BSSID information</param>
        /// <returns>index of the BSSID in the BSSIDList</returns>
        private static int FindIndex(BssidInfo oBssidInfo)
        {
            // Linear search that matches on SSID and channel together, not on MAC address. It
            // returns the first matching index, or -1 when nothing matches or the list is empty.
            // Two entries that share an SSID and channel but have different MACs count as the same
            // entry here.
            for (int i = 0; i < m_aoBssidInfos_Simulator.Count; ++i)
            {
                BssidInfo oInfo = (BssidInfo)m_aoBssidInfos_Simulator[i];
                {
                    if (oBssidInfo.Ssid.Equals(oInfo.Ssid))
                    {
                        if (oBssidInfo.Channel.Equals(oInfo.Channel))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Refreshes the m_aoBssidInfos collection, and triggers an event update
        /// </summary>
        public static Boolean UpdateBssidInfos()
        {
            //
            // Simulate delay
            for (int Cntr_ = 0; Cntr_ < 10; ++Cntr_)
            {
                // Reports progress steps 0 to 9 with a 500 ms sleep after each, so every call
                // blocks its thread for about five seconds before producing any data.
                _Delegates.UpdateProgressBar(Cntr_);
                Thread.Sleep(500);
            }

            Helper.DiagWriteLine("Waiting for BSSID List...");
            WLANInfo.TimeIntervalPerScan = 5000;

            foreach (BssidInfo info in m_aoBssidInfos_Simulator)
            {
                // Every stored entry is first set to "NO". Entries matched below are replaced by
                // fresh objects set to "YES", while any that are not matched stay in the list,
                // still marked "NO", instead of being removed.
                info.IsActive = "NO";
            }

            Helper.DiagWriteLine("\n");

            Helper.DiagWriteLine("  BSSID List: Query Successful");
            // This count is the whole source list, including the entries skipped below, so it can
            // be larger than the number of entries that follow in the log.
            Helper.DiagWriteLine("    Number of Items: " + m_SimulatorList.Count.ToString());
            UInt32 index = 0;
            foreach (BssidInfo_Simulator info in m_SimulatorList)
            {
                // Both sides are lower-cased, so the comparison ignores case. Both spellings are
                // checked, and either one excludes the entry from the scan.
                if ((info.m_strNetworkType.ToLower().Equals("ODFM5".ToLower()) == true) ||
                    (info.m_strNetworkType.ToLower().Equals("OFDM5".ToLower()) == true))
                    continue;

                // Called before any fields are copied, so the signal string and SignalStrength
                // copied below reflect whatever this call changes.
                info.UpdateSignal_dBm();

                BssidInfo newBssidInfo = new BssidInfo();

                newBssidInfo.IsActive = "YES";
                Helper.DiagWriteLine("\n");
                // The index only advances for entries that pass the filter, so log entries are
                // numbered 1, 2, 3 without gaps, even when entries are skipped.
                Helper.DiagWriteLine("  " + "BSSID_LIST Entry " + (index + 1));

                newBssidInfo.Bssid = info.m_strBssid;
                Helper.DiagWriteLine("    MacAddress: " + newBssidInfo.Bssid);

                newBssidInfo.Ssid = info.m_strSsid;
                Helper.DiagWriteLine("    SSID: \"" + newBssidInfo.Ssid + "\"");

                newBssidInfo.EncryptionStatus = info.m_strEncryptionStatus;
                Helper.DiagWriteLine("    Privacy: Enabled");

                // Rssi and Signal_dBm get the same string, so both always show the same value for
                // simulated entries.
                newBssidInfo.Rssi = info.m_strSignal_dBm;
                newBssidInfo.Signal_dBm = info.m_strSignal_dBm;

                newBssidInfo.SignalQuality = info.SignalStrength;
                Helper.DiagWriteLine("    RSSI: " + newBssidInfo.Rssi + " dBm (" + newBssidInfo.SignalQuality + ")");

                newBssidInfo.NetworkType = info.m_strNetworkType;
                Helper.DiagWriteLine("    Network Type In Use: " + newBssidInfo.NetworkType);

                newBssidInfo.InfrastructureMode = "Infrastructure";
                Helper.DiagWriteLine("    InfrastructureMode: " + newBssidInfo.InfrastructureMode);

                // Supported rates, infrastructure mode and beacon period are the same fixed values
                // for every simulated access point, whatever its network type.
                newBssidInfo.SupportedRates = "1, 2, 5.5, 11, 6, 9, 12, 18";
                Helper.DiagWriteLine("    Supported Rates: " + newBssidInfo.SupportedRates + " Mbps");


                newBssidInfo.BeaconPeriod = "100";
                Helper.DiagWriteLine("    Configuration:");

                Helper.DiagWriteLine("      Beacon Period: " + newBssidInfo.BeaconPeriod + " msec");

                newBssidInfo.Channel = info.m_strChannel;
                newBssidInfo.Frequency = info.Frequency;

                Helper.DiagWriteLine("      DSConfig: " + newBssidInfo.Frequency + " MHz (CH " + newBssidInfo.Channel + ")");

                newBssidInfo.BeaconPeriod = "100";
                Helper.DiagWriteLine("         Fixed IE Beacon Interval: " + newBssidInfo.BeaconPeriod + " msec");

                // The match is done by WLANInfo's FindIndex on the shared result list, not by this
                // class's private FindIndex. A non-negative index means an existing entry is
                // refreshed; otherwise the entry is new.
                int index_update = WLANInfo.FindIndex(m_aoBssidInfos_Simulator, newBssidInfo);
                if (index_update >= 0)
                {
                    // Change the color assigned for this MAC
                    WLANInfo.AddBssidToColorTable(newBssidInfo);
                    newBssidInfo.Color = WLANInfo.GetColorAssociatedWithBssid(newBssidInfo);

                    m_aoBssidInfos_Simulator.RemoveAt(index_update);
                    // Removing and then inserting at the same index replaces the old object but
                    // keeps list order, so entries stay in the positions consumers already saw.
                    m_aoBssidInfos_Simulator.Insert(index_update, newBssidInfo);
                }
                else
                {
                    // Change the color assigned for this MAC
                    WLANInfo.AddBssidToColorTable(newBssidInfo);
                    // New entries get a colour the same way as refreshed ones and go at the end of
                    // the list.
                    newBssidInfo.Color = WLANInfo.GetColorAssociatedWithBssid(newBssidInfo);
                    m_aoBssidInfos_Simulator.Add(newBssidInfo);
                }

                ++index;
            }
            //
            // Continue outputing data even when new Bssids are not found
            if ((m_oAutoLogger != null) && (AutoLogging.IsRecording() == true))
            {
                m_oAutoLogger.AppendData(m_aoBssidInfos_Simulator);
            }

            // Listeners receive the shared list object itself, the same one exposed by BssidInfos.
            _Delegates.BssidListScanCompleted(m_aoBssidInfos_Simulator);

            // Always returns true; this method has no code path that returns false.
            return true;
        }
	#endregion
    }
}
