/*
 * Keeps the program-wide list of scanned BSSIDs, refreshes it from a wireless adapter, and gives
 * each BSSID a graph color that stays the same from scan to scan. UpdateBssidInfos starts a scan
 * through NDIS or the native WLAN API, or hands off to the simulator. It then waits about five
 * seconds, marks every known entry inactive, and merges the fresh results in by BSSID, so entries
 * keep their list position and color. After the merge the list may be appended to the auto log,
 * and a cloned copy is posted to the main form. The list, form, mode flag, color table and scan
 * interval are all static, so every caller shares one state.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using VellaTra.Ndis;
using VellaTra.Rawether;
using VellaTra.Rawether.Adapters;
using VellaTra.Rawether.Drivers;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Holds the list of scanned BSSIDs and their graph colors.
    /// </summary>
    public sealed class WLANInfo
    {
        /// <summary>
        /// Double-checked locking: volatile keeps a reader from seeing a half-built instance, and
        /// syncRoot lets only one thread run the constructor.
        /// </summary>
        private static volatile WLANInfo _Instance;
        private static Object syncRoot = new Object();

        // Needed to "Auto-Log" our WLAN data (RSSI values)
        private static AutoLogging m_oAutoLogger = null;
        /// <summary>
        /// Shared scan list of BssidInfo objects, matched by BSSID string. The merge replaces
        /// entries in place and never drops one, so a BSSID that stops showing up stays listed,
        /// marked inactive.
        /// </summary>
        private static ArrayList m_aoBssidInfos_NetInfo = null;
        private static frmBssidInfo m_frmMain=null;
        private static bool m_bUseSimulationMode=false;

        // Used to create the color table for the graphs
        public static Hashtable m_HashTable_BssidColors=null;
        /// <summary>
        /// Palette of 1000 slots that cycles through 17 base colors.
        /// </summary>
        static Color[] m_aoAvailableColors;

        /// <summary>
        /// This is a singleton. This avoids any request for multiple BSSID sniffers but at the
        /// same time indicates the requested access.
        /// </summary>
        public static WLANInfo Instance
        {
            get
            {
                // The first check skips the lock once the instance exists. The second check,
                // inside the lock, stops two threads that both saw null from each building one.
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_Instance == null)
                            _Instance = new WLANInfo();
                    }
                }

                return _Instance;
            }
        }

        /// <summary>
        /// The constructor creates an empty BSSID list and gets the auto logger.
        /// </summary>
        WLANInfo()
        {
            // The constructor resets the shared static list, form and mode flag, so it must run
            // only once; the private constructor and the Instance getter see to that.
            m_aoBssidInfos_NetInfo = new ArrayList();
            m_aoBssidInfos_NetInfo.Clear();
            m_frmMain = null;
            m_bUseSimulationMode = false;

            // The auto logger is stored only here, so AutoLogger returns null until Instance has
            // been read at least once. UpdateBssidInfos checks for that null.
            m_oAutoLogger = AutoLogging.Instance;
        }


        /// <summary>
        /// Property, exposes the list of BSSID infos.
        /// </summary>
        public ArrayList BssidInfos
        {
            get
            {
                // Returns the live shared list, not a copy. The form instead receives clones
                // through _Delegates.BssidListScanCompleted.
                return (m_aoBssidInfos_NetInfo);
            }
        }
       



        /// <summary>
        /// Property, exposes the MAIN FORM.
        /// </summary>
        public static frmBssidInfo MainForm
        {
            get {return(m_frmMain);}
            set {m_frmMain = value;}
        }

        
        /// <summary>
        /// Property, turns on/off the "SIMULATION MODE".
        /// </summary>
        public static bool UseSimulationMode
        {
            get {return(m_bUseSimulationMode);}
            // When true, UpdateBssidInfos skips the adapter entirely and returns
            // WLANInfo_Simulator's result.
            set {m_bUseSimulationMode = value;}
        }

        /// <summary>
        /// Property, exposes the "AutoLogger" our INSTANCE.
        /// </summary>
        public static AutoLogging AutoLogger
        {
            get {return(m_oAutoLogger);}
        }

   


#region Color Gyroscope Code...

        private static void InitColorTable()
        {
            // Slots 0 to 16 hold 17 base colors, and the loop below fills the remaining slots by
            // repeating them.
            m_aoAvailableColors = new Color[1000];
            m_aoAvailableColors[0] = Color.FromArgb(255,0,0);
            m_aoAvailableColors[1] = Color.FromArgb(0,255,0);
            m_aoAvailableColors[2] = Color.FromArgb(0,0,255); 
            m_aoAvailableColors[3] = Color.FromArgb(255,255,0);
            m_aoAvailableColors[4] = Color.FromArgb(0,255,255);
            

            m_aoAvailableColors[5] = Color.FromArgb(127,114,98);
            m_aoAvailableColors[6] = Color.FromArgb(100,149,237);
            m_aoAvailableColors[7] = Color.FromArgb(0,255,127);
            m_aoAvailableColors[8] = Color.FromArgb(124,252,0);
            m_aoAvailableColors[9] = Color.FromArgb(218,165,32);

            m_aoAvailableColors[10] = Color.FromArgb(188,143,143);
            m_aoAvailableColors[11] = Color.FromArgb(244,164,96);
            m_aoAvailableColors[12] = Color.FromArgb(165,42,42);
            m_aoAvailableColors[13] = Color.FromArgb(255,105,180);
            m_aoAvailableColors[14] = Color.FromArgb(255,0,255);

            m_aoAvailableColors[15] = Color.FromArgb(160,32,240);
            m_aoAvailableColors[16] = Color.FromArgb(139,125,123);
            
            for (int i=17; i<1000;  i++)
            {
                // i - 17*(i/17) equals i % 17, so each later slot copies a base color. Example: i
                // = 40 gives q = 2 and slot 40 - 34 = 6, the same color as slot 6.
                int q = i / 17; 
                m_aoAvailableColors[i] = m_aoAvailableColors[i-(17*q)];
            }
        }

        /// <summary>
        /// AddBssidToColorTable - assign the next color of the color table to a BSSID
        /// that has none yet.
        /// </summary>
        public static void AddBssidToColorTable(BssidInfo oBssidInfo)
        {
            string strBssid = oBssidInfo.Bssid.ToString();

            AddBssidToColorTable(strBssid);
        }

        /// <summary>
        /// AddBssidToColorTable - assign the next color of the color table to a BSSID
        /// that has none yet.
        /// </summary>
        public static void AddBssidToColorTable(string strBssid)
        {
            // The table and palette are built lazily on the first add. The Fill methods call
            // AddBssidToColorTable before GetColorAssociatedWithBssid, so the table exists by the
            // time a color is read.
            if (m_HashTable_BssidColors==null)
            {
                m_HashTable_BssidColors = new Hashtable();
                InitColorTable();
            }

            // The index is the number of BSSIDs already colored, so the first BSSID gets slot 0,
            // the next gets slot 1, and so on. Example: with 17 entries present, the next BSSID
            // gets slot 17, which repeats slot 0. At 1000 entries the index wraps back to slot 0.
            int iIndex = m_HashTable_BssidColors.Count % m_aoAvailableColors.Length;

            // A BSSID already in the table keeps its first color, so repeated calls change nothing
            // and colors stay the same across scans.
            if (!m_HashTable_BssidColors.ContainsKey(strBssid))
                m_HashTable_BssidColors.Add(strBssid, m_aoAvailableColors[iIndex]);

        }


        /// <summary>
        /// GetColorAssociatedWithBssid - returns the color assigned to the BSSID.
        /// </summary>
        public static Color GetColorAssociatedWithBssid(BssidInfo oBssidInfo)
        {
           Color oColor = Color.FromArgb(255,228,196);

            string strBssid = oBssidInfo.Bssid.ToString();

            oColor = GetColorAssociatedWithBssid(strBssid);

            return(oColor);
        }

        /// <summary>
        /// GetColorAssociatedWithBssid - returns the color assigned to the BSSID,
        /// assigning one first if needed.
        /// </summary>
        public static Color GetColorAssociatedWithBssid(string strBssid)
        {
            Color oColor = Color.FromArgb(255,228,196);

            // Colors the BSSID on demand if it has no color yet, so the lookup below always finds
            // the key.
            if (!m_HashTable_BssidColors.ContainsKey(strBssid.ToString()))
                AddBssidToColorTable(strBssid);

            // Hashtable stores its values as object, so the stored Color is unboxed here.
            oColor = (Color)m_HashTable_BssidColors[strBssid.ToString()];

            return(oColor);
        }

#endregion

        public static int FindIndex(ArrayList aoBssidInfos, BssidInfo oBssidInfo)
        {
            // Linear search comparing BSSID strings. Returns the first matching index, or -1 when
            // there is no match or the list is empty.
            for (int i=0; i<aoBssidInfos.Count; i++)
            {
                BssidInfo oTempBssidInfo = (BssidInfo)aoBssidInfos[i];

                if (oBssidInfo.Bssid.ToString().Equals(oTempBssidInfo.Bssid.ToString()))
                    return(i);
            }

            return(-1);
        }

        
        public static ArrayList CreateBssidInfosClone(ArrayList aoBssidInfos)
        {
            ArrayList aoTempBssidInfos = new ArrayList();
            aoTempBssidInfos.Clear();

            foreach (BssidInfo oRealBssidInfo in aoBssidInfos)
            {
                // Each clone is a new BssidInfo. Later, the scan resets IsActive, Signal_dBm and
                // SignalQuality on the originals, and those changes do not reach the copies handed
                // to the form.
                BssidInfo oBssidInfoClone = new BssidInfo();
                oBssidInfoClone.AuthenticationMode = oRealBssidInfo.AuthenticationMode;
                oBssidInfoClone.BeaconPeriod = oRealBssidInfo.BeaconPeriod;
                oBssidInfoClone.Bssid = oRealBssidInfo.Bssid;
                oBssidInfoClone.Channel = oRealBssidInfo.Channel;
                oBssidInfoClone.Color = oRealBssidInfo.Color;
                oBssidInfoClone.EncryptionStatus = oRealBssidInfo.EncryptionStatus;
                oBssidInfoClone.Frequency = oRealBssidInfo.Frequency;
                oBssidInfoClone.InfrastructureMode = oRealBssidInfo.InfrastructureMode;
                oBssidInfoClone.IsActive = oRealBssidInfo.IsActive;
                oBssidInfoClone.NetworkType = oRealBssidInfo.NetworkType;
                oBssidInfoClone.Signal_dBm = oRealBssidInfo.Signal_dBm;
                oBssidInfoClone.Rssi = oRealBssidInfo.Rssi;
                oBssidInfoClone.RssiDifferential = oRealBssidInfo.RssiDifferential;
                oBssidInfoClone.RssiSnapshot = oRealBssidInfo.RssiSnapshot;
                oBssidInfoClone.SignalQuality = oRealBssidInfo.SignalQuality;
                oBssidInfoClone.Ssid = oRealBssidInfo.Ssid;
                oBssidInfoClone.SupportedRates = oRealBssidInfo.SupportedRates;
                oBssidInfoClone.OleDateTime = oRealBssidInfo.OleDateTime;
                oBssidInfoClone.CurrentTime = oRealBssidInfo.CurrentTime;
                
                aoTempBssidInfos.Add(oBssidInfoClone);
                }

            return(aoTempBssidInfos);
        }


        public static void DumpBssidInfos(string strTitle, ArrayList aoBssidInfos)
        {
            foreach (BssidInfo oBssidInfo in aoBssidInfos)
            {
                string strData = string.Format("    {0} = {1}",
                    oBssidInfo.Ssid.ToString(),
                    oBssidInfo.Rssi.ToString());
            }
        }


        /// <summary>
        /// Set to false by the first call to UpdateBssidInfos.
        /// </summary>
        private static Boolean m_bIsFirstTime = true;
        /// <summary>
        /// Milliseconds per scan. UpdateBssidInfos sets it to 5000, which matches its ten 500 ms
        /// waits.
        /// </summary>
        private static int m_iTimeIntervalPerScan = 0;


        public static int TimeIntervalPerScan
        {
            get {return(m_iTimeIntervalPerScan);}
            set {m_iTimeIntervalPerScan = value;}
        }

        /// <summary>
        /// Runs one full scan cycle and blocks the calling thread for about five seconds, so it
        /// belongs on a worker thread; results reach the form only through BeginInvoke. Returns
        /// true after a completed cycle. A failure to start the scan or to read the results shows a
        /// message and ends the process with exit code 1.
        /// </summary>
        public static bool UpdateBssidInfos(AdapterObject oOurNdisadapter, MyNativeInterface oOurNativeAdapter)
        {
           UInt32 uiStatus = 0;

           if (UseSimulationMode)
           {
               // Use simulated scan data instead of a real adapter.
               return(WLANInfo_Simulator.UpdateBssidInfos());
           }

           try
           {
               // In NDIS mode the scan is triggered by setting the BSSID list scan OID; otherwise
               // the native adapter is asked to force a network scan. Results are read only after
               // the wait below.
               if (BssidInfo.UseNdisMode)
               {
                   if (oOurNdisadapter.CanSetInformation)
                       uiStatus = oOurNdisadapter.SetInformation(Oid.OID_802_11_BSSID_LIST_SCAN);
                   else
                   {
                       MessageBox.Show("Could not initiate BSSID list scan.", "ERROR",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                       Environment.Exit(1);

                       return (false);
                   }
               }
               else
               {
                   // Get the wireless details....
                   List<WirelessDetails> aoNativeWirelessDetails = oOurNativeAdapter.GetWirelessDetails();
                   oOurNativeAdapter.ForceNetworkScan();
               }

           }

           catch (System.Exception)
           {
               MessageBox.Show("Could not initiate BSSID list scan.", "ERROR",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
               Environment.Exit(1);

               return(false);
           }

            Helper.DiagWriteLine("Waiting for BSSID List...");
            WLANInfo.TimeIntervalPerScan = 5000;


            if (m_bIsFirstTime)
            {
                m_bIsFirstTime = false;

                // Ten sleeps of 500 ms give the adapter about five seconds to finish scanning,
                // while the progress bar receives steps 0 through 9.
                for (int i=0; i<10; i++)
                {
                    // Update the progress bar
                    _Delegates.UpdateProgressBar(i);
                    Thread.Sleep(500);
                }
            }
            else
            {
                for (int i=0; i<10; i++)
                {
                    // Update the progress bar
                    _Delegates.UpdateProgressBar(i);
                    Thread.Sleep(500);
                }
            }


            // Mark all known BSSIDs as inactive until the scan reports them again...
            foreach (BssidInfo oBssidInfo in m_aoBssidInfos_NetInfo)
            {
                // BSSIDs found in this scan are replaced below with fresh objects marked YES. Only
                // BSSIDs missing from the scan keep this inactive state at -100 dBm.
                oBssidInfo.IsActive = "NO";
                oBssidInfo.Signal_dBm = "-100";
                oBssidInfo.SignalQuality = "No Signal";
            }

            try
            {

                if (BssidInfo.UseNdisMode)
                {
                    BssidList aoNdisBssidList = new BssidList();
                    uiStatus = oOurNdisadapter.QueryInformation(aoNdisBssidList);

                    // A status of 0 means the query succeeded. Any other status leaves every entry
                    // in the list marked inactive.
                    if (uiStatus == 0)
                        FillBssidInfoListFromNdisList(aoNdisBssidList, ref m_aoBssidInfos_NetInfo);
                }
                else
                {
                    // Get the wireless details....
                    List<WirelessDetails> aoNativeWirelessDetails = oOurNativeAdapter.GetWirelessDetails();
                    FillBssidInfoListFromNativeList(aoNativeWirelessDetails, ref m_aoBssidInfos_NetInfo);
                }
            }
            catch (System.Exception)
            {
                // uiStatus holds the last status set before the failure; in native mode it is
                // still 0.
                Helper.DiagWriteLine("  BSSID List: Query Failed; Status: " + (Status)uiStatus);

                frmErrorNoAdapter oForm = new frmErrorNoAdapter();                
                oForm.ShowDialog();

                Environment.Exit(1);
                return(false);     
            }


            // Check to see if AutoLog requested, if so do it...
            if ((m_oAutoLogger!=null) && AutoLogging.IsRecording())
                m_oAutoLogger.AppendData(m_aoBssidInfos_NetInfo);
            

            // Posts a cloned list to the main form, so the form never holds the objects this class
            // keeps changing.
            _Delegates.BssidListScanCompleted(m_aoBssidInfos_NetInfo);

            return(true);
        }


        private static void FillBssidInfoListFromNdisList(BssidList bssidList, ref ArrayList aoBssidInfoList)
        {
            // Does nothing unless NDIS mode is on.
            if (!BssidInfo.UseNdisMode)
                return;

            foreach (BssidListItem node in bssidList) 
            {

                // Entries whose network type reads ODFM5 or OFDM5, in any letter case, are
                // skipped.
                if (!(node.NetworkTypeInUse.ToString().Equals("ODFM5", StringComparison.OrdinalIgnoreCase)
                     || node.NetworkTypeInUse.ToString().Equals("OFDM5", StringComparison.OrdinalIgnoreCase)))
                {
                    BssidInfo oBssidInfo = new BssidInfo();

                    oBssidInfo.IsActive = "YES";
                    oBssidInfo.Bssid = node.MacAddress.ToString();

                    oBssidInfo.Ssid = node.Ssid;

                    // The SSID falls back to UNKNOWN_SSID_ plus the MAC address when it is empty,
                    // is a single NUL character, or is flagged by IsSneakyString.
                    if (node.Ssid.ToString().Length<1)
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();
                    else if (node.Ssid.ToString() == "\0")
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();
                    else if (VellaTra.Rawether.Helper.Validation.IsSneakyString(node.Ssid.ToString()))
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();

                    // NDIS gives only a privacy flag here, so every network with privacy on is
                    // labeled WEP.
                    if (node.IsPrivacyEnabled)
                        oBssidInfo.EncryptionStatus = "WEP";
                    else
                        oBssidInfo.EncryptionStatus = "None";

                    oBssidInfo.Signal_dBm = node.Rssi.ToString();
                    oBssidInfo.SignalQuality = node.Rssi.SignalStrength;
                    oBssidInfo.NetworkType = node.NetworkTypeInUse.ToString();
                    oBssidInfo.InfrastructureMode = node.InfrastructureMode.ToString();
                    oBssidInfo.SupportedRates = node.SupportedRates.ToString();

                    NDIS_802_11_CONFIGURATION oConfig = (NDIS_802_11_CONFIGURATION)node.Configuration;
                    oBssidInfo.BeaconPeriod = oConfig.BeaconPeriod.ToString();

                    UInt32 uiChannel = 0;
                    // DSConfig is in kHz. Example: 2437000 gives (2437000 - 2412000) / 5000 + 1 =
                    // 6, and Frequency shows 2437; 2484000 is channel 14. Below 2412000 the
                    // channel stays 0.
                    if (oConfig.DSConfig >= 2412000)
                        uiChannel = (oConfig.DSConfig == 2484000) ? 14 : (oConfig.DSConfig - 2412000)/5000 + 1;

                    oBssidInfo.Channel = uiChannel.ToString();
                    // DSConfig is in kHz, so dividing by 1000 gives MHz. Example: 2437000 gives
                    // 2437.
                    oBssidInfo.Frequency = Convert.ToString(((UInt32)oConfig.DSConfig)/1000);

                    // Only channels up to 14 are kept. Example: 5180000 kHz gives (5180000 -
                    // 2412000) / 5000 + 1 = 554, so that entry is dropped. Channel 0, from a
                    // frequency below 2412000, still passes.
                    if (Convert.ToInt32(oBssidInfo.Channel) <= 14)
                    {
                        oBssidInfo.OleDateTime = DateTime.Now.ToOADate();
                        // Time is written as hour:minute:second with no zero padding, so 09:05:03
                        // appears as 9:5:3.
                        oBssidInfo.CurrentTime = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();

                        // Entries are matched by BSSID only, so a new SSID reported for the same
                        // MAC overwrites the old entry.
                        int q = FindIndex(aoBssidInfoList, oBssidInfo);

                        if (q >= 0)
                        {
                            // Look up the color of the known BSSID...
                            AddBssidToColorTable(oBssidInfo);
                            oBssidInfo.Color = GetColorAssociatedWithBssid(oBssidInfo);

                            // Replace the old entry in the list...
                            aoBssidInfoList.RemoveAt(q);
                            // RemoveAt followed by Insert at the same index keeps the entry at its
                            // position, so the list order stays the same across scans.
                            aoBssidInfoList.Insert(q, oBssidInfo);
                        }
                        else
                        {
                            // A new BSSID gets the next palette color and goes at the end of the
                            // list.
                            AddBssidToColorTable(oBssidInfo);
                            oBssidInfo.Color = GetColorAssociatedWithBssid(oBssidInfo);

                            aoBssidInfoList.Add(oBssidInfo);
                        }
                    }
                }
            }
        }

        
        private static void FillBssidInfoListFromNativeList(List<WirelessDetails> detailList, ref ArrayList aoBssidInfoList)
        {
            // Native-API version of the NDIS fill; it runs only when UseNativeWlanApiMode is set.
            if (!BssidInfo.UseNativeWlanApiMode)
                return;

            foreach (WirelessDetails node in detailList) 
            {
                // The same type filter as the NDIS path, here applied to the radio type string.
                if (!(node.RadioType.Equals("ODFM5", StringComparison.OrdinalIgnoreCase)
                     || node.RadioType.Equals("OFDM5", StringComparison.OrdinalIgnoreCase)))
                {
                    BssidInfo oBssidInfo = new BssidInfo();

                    oBssidInfo.IsActive = "YES";
                    oBssidInfo.Bssid = node.MacAddress.ToString();

                    oBssidInfo.Ssid = node.Ssid;

                    if (node.Ssid.Length<1)
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();
                    else if (node.Ssid == "\0")
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();
                    else if (VellaTra.Rawether.Helper.Validation.IsSneakyString(node.Ssid))
                        oBssidInfo.Ssid = "UNKNOWN_SSID_" + node.MacAddress.ToString();

                    // The native API supplies the privacy text directly, so EncryptionStatus is
                    // whatever string it reports.
                    oBssidInfo.EncryptionStatus = node.Privacy;

                    int iPercentRssi = BssidInfo.Convert_dBm_To_Percent(node.Rssi);
                    string strSignalQuality = BssidInfo.Convert_dBm_To_SignalQuality(node.Rssi);

                    // Signal_dBm keeps the raw dBm value, and SignalQuality is BssidInfo's text
                    // rating of that same value.
                    oBssidInfo.Signal_dBm = node.Rssi.ToString();
                    oBssidInfo.SignalQuality = strSignalQuality;
                    oBssidInfo.NetworkType = node.RadioType;
                    oBssidInfo.InfrastructureMode = node.NetworkType;
                    oBssidInfo.SupportedRates = node.Rates.ToString();

                    // The channel comes straight from the native details; the check below keeps
                    // only channels up to 14.
                    oBssidInfo.Channel = node.Channel.ToString();

                    if (Convert.ToInt32(oBssidInfo.Channel) <= 14)
                    {
                        oBssidInfo.OleDateTime = DateTime.Now.ToOADate();
                        oBssidInfo.CurrentTime = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();

                        int q = FindIndex(aoBssidInfoList, oBssidInfo);

                        // The same merge as the NDIS path: a known BSSID is replaced at its index
                        // and keeps its color, and a new one is appended.
                        if (q >= 0)
                        {
                            // Look up the color of the known BSSID...
                            AddBssidToColorTable(oBssidInfo);
                            oBssidInfo.Color = GetColorAssociatedWithBssid(oBssidInfo);

                            // Replace the old entry in the list...
                            aoBssidInfoList.RemoveAt(q);
                            aoBssidInfoList.Insert(q, oBssidInfo);
                        }
                        else
                        {
                            AddBssidToColorTable(oBssidInfo);
                            oBssidInfo.Color = GetColorAssociatedWithBssid(oBssidInfo);

                            aoBssidInfoList.Add(oBssidInfo);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sorts the list in place by SSID with ArrayList.Sort, which does not keep the order of
        /// entries that compare equal.
        /// </summary>
        public static void SortBssidInfos_Ssid(ref ArrayList aoBssidInfos)
        {
            // Create the comparer
            IComparer myComparer = new BssidInfoComparer_Ssid();

            // Sort the BssidInfo objects...
            aoBssidInfos.Sort(myComparer);
        }

        /// <summary>
        /// The same in-place sort, ordered by BSSID.
        /// </summary>
        public static void SortBssidInfos_Bssid(ref ArrayList aoBssidInfos)
        {
            // Create the comparer
            IComparer myComparer = new BssidInfoComparer_Bssid();

            // Sort the BssidInfo objects...
            aoBssidInfos.Sort(myComparer);
        }

        /// <summary>
        /// The same in-place sort, ordered by channel.
        /// </summary>
        public static void SortBssidInfos_Channel(ref ArrayList aoBssidInfos)
        {
            // Create the comparer
            IComparer myComparer = new BssidInfoComparer_Channel();

            // Sort the BssidInfo objects...
            aoBssidInfos.Sort(myComparer);
        }

        /// <summary>
        /// The same in-place sort, ordered by RSSI.
        /// </summary>
        public static void SortBssidInfos_Rssi(ref ArrayList aoBssidInfos)
        {
            // Create the comparer
            IComparer myComparer = new BssidInfoComparer_Rssi();

            // Sort the BssidInfo objects...
            aoBssidInfos.Sort(myComparer);
        }

        /// <summary>
        /// The same in-place sort, ordered by RSSI snapshot.
        /// </summary>
        public static void SortBssidInfos_RssiSnapshot(ref ArrayList aoBssidInfos)
        {
            // Create the comparer
            IComparer myComparer = new BssidInfoComparer_RssiSnapshot();

            // Sort the BssidInfo objects...
            aoBssidInfos.Sort(myComparer);
        }
    }
}
