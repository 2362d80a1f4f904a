using System;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;

using VellaTra;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// The program that runs the scan: NetSurveyor gets the splash screen, others the wait form.
    /// </summary>
    public enum WhichAppIsRunning
    {
        Unknown,
        NetSurveyor
    }

    public class frmBssidInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is static and decides whether the splash or the wait form is shown while scanning
        /// starts.
        /// </summary>
        private static WhichAppIsRunning m_eThisApp = WhichAppIsRunning.Unknown;
        private bool m_b80211_Initialization_Completed;

        /// <summary>
        /// These hold only the candidates that passed their probe. The elements are BindingName for
        /// NDIS and WlanInterface for the native API.
        /// </summary>
        private System.Collections.ArrayList m_aoNdisBindingNames;
        private System.Collections.ArrayList m_aoNativeBindingNames;

        private VellaTra.Rawether.Drivers.DriverObject m_ndisDriver;
        private VellaTra.Rawether.BindingName m_oWhichNdisBindingName;
        private NativeWrapper.WlanInterface m_oWhichNativeBindingName;

        /// <summary>
        /// These are static so the scanning thread can pass them to UpdateBssidInfos.
        /// </summary>
        public static VellaTra.Rawether.Adapters.AdapterObject m_oOurNdisAdapter;
        public static MyNativeInterface m_oOurNativeAdapter;
        public static frmWaitBssidScan m_frmWaitBssidScan;

        public static bool m_bUseSimulationMode;


        public static bool InitInstance_B(VellaTra.Rawether.Adapters.AdapterObject oOurNdisAdapter, MyNativeInterface oOurNativeAdapter)
        {
            // Simulation mode skips every adapter check and reports completion at once.
            if (m_bUseSimulationMode)
            {
                _Delegates.InitializationCompleted();
                return true;
            }

            //
            // When using an NDIS BindingName, check whether the adapter reports
            // an 802.11a network type.  If it does, the user is offered the
            // choice of switching to demo mode.
            // 
            if (BssidInfo.UseNdisMode)
            {
                VellaTra.Ndis.NDIS_802_11_NETWORK_TYPE eNetworkType = VellaTra.Ndis.NDIS_802_11_NETWORK_TYPE.FrequencyHopping;
                // If the query fails, the network type is never examined and initialization
                // completes as if no 802.11a network were reported.
                uint uiRetVal = oOurNdisAdapter.QueryInformation(ref eNetworkType);
                if (0 == uiRetVal)
                {
                    // The network type is matched by its enum name, ignoring case, and only when
                    // the query returned 0. Any dialog result other than Yes or No falls through,
                    // and initialization completes normally.
                    if (eNetworkType.ToString().Equals("ODFM5", StringComparison.OrdinalIgnoreCase))
                    {
                        frmError80211a_DemoMode frm = new frmError80211a_DemoMode();
                        DialogResult kResult = frm.ShowDialog();
                        if (DialogResult.Yes == kResult)
                        {
                            BssidInfo.UserWishesToUseDemoMode = true;
                            // This returns false without raising InitializationCompleted. The
                            // user's choice travels only through UserWishesToUseDemoMode.
                            return false;
                        }
                        else if (DialogResult.No == kResult)
                        {
                            return false;
                        }
                    }

                    if (eNetworkType.ToString().Equals("OFDM5", StringComparison.OrdinalIgnoreCase))
                    {
                        frmError80211a_DemoMode frm = new frmError80211a_DemoMode();
                        DialogResult kResult = frm.ShowDialog();
                        if (DialogResult.Yes == kResult)
                        {
                            BssidInfo.UserWishesToUseDemoMode = true;
                            return false;
                        }
                        else if (DialogResult.No == kResult)
                        {
                            return false;
                        }
                    }
                }
            }
            
            // InitializationCompleted is raised only on the paths that return true.
            _Delegates.InitializationCompleted();
            return true;
        }


        public bool InitInstance_C(WhichAppIsRunning eWhichApp)
        {
            m_eThisApp = eWhichApp;

            if (m_eThisApp == WhichAppIsRunning.NetSurveyor)
            {
                frmSplash.ShowSplash();
            }
            else
            {
                m_frmWaitBssidScan.Show();
            }

            // The scanning thread is started only after the splash or wait form is shown, so the
            // user sees progress during the first scan.
            VellaTra.BrineTec.BssidInfo.ThreadProcWrapper_GetBssidInformation kThreadProcInfo
            = new VellaTra.BrineTec.BssidInfo.ThreadProcWrapper_GetBssidInformation(new object[] { "none" });
            System.Threading.Thread kThread = new System.Threading.Thread(new System.Threading.ThreadStart(kThreadProcInfo.ThreadProc));
            m_tGetBssidInformation = kThread;
            kThread.Start();

            return true;
        }


        /// <summary>
        /// This function initializes the data for demo (simulation) mode
        /// </summary>
        /// <returns>false if we fail to initialize</returns>
        public bool InitNetSurveyor_DemoMode()
        {
            bool bRetVal = true;

            // In demo mode the binding name comes from the simulator. InitInstance_B then returns
            // true at once because simulation mode is set.
            m_oWhichNdisBindingName = WLANInfo_Simulator.InitInstance_A();

            bRetVal = InitInstance_B(m_oOurNdisAdapter, m_oOurNativeAdapter);
            if (!bRetVal)
            {
                // Environment.Exit does not return, so the return below is never reached.
                Environment.Exit(1);
                return false;
            }

            return bRetVal;
        }


        /// <summary>
        /// This function initializase the data for the rawether library
        /// </summary>
        /// <returns>false if we fail to initialize</returns>
        public bool InitNetSurveyor()
        {
            bool bRetVal = true;
            
            try
            {
                // Simulation mode bypasses driver discovery and adapter opening entirely.
                if (m_bUseSimulationMode)
                {
                    return InitNetSurveyor_DemoMode();
                }

                bRetVal = InitInstance_A();
                if (!bRetVal)
                {
                    return false;
                }

                try
                {
                    if (BssidInfo.UseNdisMode)
                    {
                        // Every adapter probed during discovery was closed again, so the chosen
                        // binding is reopened here. It is kept in a static field so the scanning
                        // thread can reach it.
                        m_oOurNdisAdapter = m_ndisDriver.OpenAdapter(m_oWhichNdisBindingName);
                        VellaTra.Ndis.NDIS_802_3_ADDRESS ndisAddress = new VellaTra.Ndis.NDIS_802_3_ADDRESS();
                        m_oOurNdisAdapter.QueryInformation(VellaTra.Ndis.Oid.OID_802_3_CURRENT_ADDRESS, ndisAddress);
                    }
                    else
                    {
                        m_oOurNativeAdapter = new MyNativeInterface(m_oWhichNativeBindingName);
                        // Guid.ToString() gives the plain hyphenated form, so braces are added to
                        // build the key passed to GetMacAddress2.
                        String sTmp = "{" + m_oOurNativeAdapter.WlanInterface.InterfaceGuid.ToString() + "}";
                        String sMacAddress = MachineInfo.GetMacAddress2(sTmp);
                    }
                }
                catch (VellaTra.Rawether.Exceptions.OpenAdapterFailedException)
                {
                    Helper.InternalErrorMB("Failed to open the selected adapter");
                    // A failed open of the chosen adapter ends the process with exit code 1
                    // instead of returning to the caller.
                    Environment.Exit(1);
                    return false;
                }

                bRetVal = InitInstance_B(m_oOurNdisAdapter, m_oOurNativeAdapter);
                if (!bRetVal)
                {
                    return false;
                }

                return bRetVal;
            }
            finally
            {
                // This runs on every exit from the method, including the early returns and the
                // demo-mode path, so the splash is always left topmost.
                if (frmSplash.Instance != null)
                {
                    frmSplash.Instance.TopMost = true;
                }
            }
        }


        public bool Is80211InitCompleted
        {
            get
            {
                return m_b80211_Initialization_Completed;
            }
            set
            {
                m_b80211_Initialization_Completed = value;
            }
        }


        /// <summary>
        /// This function is called by the Form_Initialization fxn to setup the rawether library
        /// </summary>
        /// <returns></returns>
        private bool InitInstance_A()
        {
            // The selection and both candidate lists are reset so that a repeated call starts from
            // nothing.
            m_oWhichNdisBindingName = null;
            m_oWhichNativeBindingName = null;

            m_aoNdisBindingNames = new ArrayList();
            m_aoNdisBindingNames.Clear();

            m_aoNativeBindingNames = new ArrayList();
            m_aoNativeBindingNames.Clear();

            m_ndisDriver = null;
            try
            {
                m_ndisDriver = new VellaTra.Rawether.Drivers.PcaMprProtDriver();


            }
            catch (VellaTra.Rawether.Exceptions.DriverNotPresent)
            {
                Helper.InternalErrorMB("Rawether NDIS protocol driver is not present");
                return false;
            }

            // A driver without adapters returns false straight away, before the no-adapter and
            // demo-mode dialogs.
            if (!m_ndisDriver.HasAdapters)
            {
                string sMsg = m_ndisDriver.Description + "does not have a protocol interface";
                Helper.InternalErrorMB(sMsg);
                return false;
            }

            string sDescription = m_ndisDriver.Description;
            string sSoftVersion = m_ndisDriver.Version;
            string sMessage = "Using " + sDescription + " Version " + sSoftVersion;
            VellaTra.Rawether.Adapters.AdapterCollection oAdapters = m_ndisDriver.GetAdapterCollection();

            VellaTra.Rawether.Adapters.AdapterObject oNdisAdapter;

            // An adapter counts as usable only if its supported-rates query returns 0. The results
            // of the two address queries are not checked. Each probed adapter is closed before the
            // next one is tried.
            foreach (VellaTra.Rawether.BindingName oBindingName in oAdapters)
            {
                try
                {
                    oNdisAdapter = m_ndisDriver.OpenAdapter(oBindingName);
                }
                catch (VellaTra.Rawether.Exceptions.OpenAdapterFailedException)
                {
                    // Do not show these to the users -- too confusing
                    continue;
                }

                uint uRetVal = 0;

                // Get the MAC address of our NIC
                VellaTra.Ndis.NDIS_802_3_ADDRESS ndisAddr = new VellaTra.Ndis.NDIS_802_3_ADDRESS();
                uRetVal = oNdisAdapter.QueryInformation(VellaTra.Ndis.Oid.OID_802_3_CURRENT_ADDRESS, ndisAddr);

                uRetVal = oNdisAdapter.QueryInformation(VellaTra.Ndis.Oid.OID_802_3_PERMANENT_ADDRESS, ndisAddr);

                VellaTra.Ndis.NDIS_802_11_SUPPORTED_RATES ndisRates = new VellaTra.Ndis.NDIS_802_11_SUPPORTED_RATES();
                uRetVal = oNdisAdapter.QueryInformation(ndisRates);
                if (0 == uRetVal)
                {
                    m_aoNdisBindingNames.Add(oBindingName);
                }

                oNdisAdapter.CloseAdapter();
            }

            // Native interfaces are tried only when IsThisVista holds. Any exception from an
            // interface test just leaves that interface out.
            if (Helper.IsThisVista())
            {
                NativeWrapper oNativeTest = new NativeWrapper();

                if (oNativeTest.Interfaces != null)
                {
                    foreach (NativeWrapper.WlanInterface wlanIface in oNativeTest.Interfaces)
                    {
                        try
                        {
                            bool bOk = wlanIface.TestThisInterface();
                            if (bOk)
                            {
                                m_aoNativeBindingNames.Add(wlanIface);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }

            // NDIS mode is set on every path through here. Native mode is flagged as well only
            // when at least one native interface passed its test.
            BssidInfo.UseNdisMode = true;
            if (m_aoNativeBindingNames.Count > 0)
            {
                BssidInfo.UseNativeWlanApiMode = true;
            }

            // With no usable adapter of either kind this always returns false. When demo mode is
            // supported, the user's answer is left in UserWishesToUseDemoMode.
            if (m_aoNdisBindingNames.Count < 1 && m_aoNativeBindingNames.Count < 1)
            {
                if (!BssidInfo.AppSupportsDemoMode)
                {
                    frmErrorNoAdapter frmNoAdapt = new frmErrorNoAdapter();
                    frmNoAdapt.ShowDialog();
                    return false;
                }

                frmErrorNoAdapter_DemoMode frm = new frmErrorNoAdapter_DemoMode();
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    BssidInfo.UserWishesToUseDemoMode = true;
                }
                else
                {
                    BssidInfo.UserWishesToUseDemoMode = false;
                }
                return false;
            }

            frmSelectAdapter kfrmSelectAdapter = new frmSelectAdapter();
            if (BssidInfo.UseNdisMode)
            {
                // A single candidate is taken without asking. Several open the selection dialog,
                // and a failed selection ends the process with exit code 1.
                if (m_aoNdisBindingNames.Count == 1)
                {
                    m_oWhichNdisBindingName = (VellaTra.Rawether.BindingName)m_aoNdisBindingNames[0];
                }
                else if (m_aoNdisBindingNames.Count > 1)
                {
                    kfrmSelectAdapter.Prepare(m_aoNdisBindingNames);
                    kfrmSelectAdapter.ShowDialog();
                    bool bRetVal = kfrmSelectAdapter.GetResult(ref m_oWhichNdisBindingName);
                    if (bRetVal == false)
                    {
                        Helper.InternalErrorMB("Failed to select a valid BindingName");
                        Environment.Exit(1);
                        return false;
                    }
                }
                else
                {
                    // This is reached only when NDIS mode is set but no NDIS binding passed the
                    // probe.
                    Helper.InternalErrorMB("*** ERROR: Internal Error -- Failed to select a valid BindingName");
                    Environment.Exit(1);
                    return false;
                }
            }
            else
            {
                if (m_aoNativeBindingNames.Count == 1)
                {
                    m_oWhichNativeBindingName = (NativeWrapper.WlanInterface)m_aoNativeBindingNames[0];
                }
                else if (m_aoNativeBindingNames.Count > 1)
                {
                    kfrmSelectAdapter.Prepare(m_aoNativeBindingNames);
                    kfrmSelectAdapter.ShowDialog();
                    bool bRetVal = kfrmSelectAdapter.GetResult(ref m_oWhichNativeBindingName);
                    if (bRetVal == false)
                    {
                        Helper.InternalErrorMB("Failed to select a valid BindingName");
                        Environment.Exit(1);
                        return false;
                    }
                }
                else
                {
                    Helper.InternalErrorMB("*** ERROR: Internal Error -- Failed to select a valid BindingName");
                    Environment.Exit(1);
                    return false;
                }
            }

            return true;
        }


        #region A_FormNetMonBssidInfo
        /// <summary>
        /// This thread scans for BSSIDs using an NDIS driver
        /// </summary>
        public static System.Threading.Thread m_tGetBssidInformation;
        #endregion


        public virtual void UIDelegate_UpdateProgressBar(Object sender, MyEventArgs e)
        {
        }


        public virtual void UIDelegate_InitializationCompleted(Object sender, MyEventArgs e)
        {
        }


        //
        // This is invoked by the BssidInfo.BssidInfos.AddStationInfo method
        // to let the UI module know that a BSSID scan has been completed.
        // The parameter aoBssidInfos is an array of the latest BssidInfo objects.
        //
        public virtual void BssidListScanCompleted_I(System.Collections.ArrayList aoBssidInfos)
        {
        }


        //
        // This is invoked by the BssidInfo.BssidInfos.AddStationInfo method
        // to let the UI module know that a BSSID scan has been completed.
        //
        public virtual void UIDelegate_BssidListScanCompleted(Object sender, MyEventArgsBssidInfos e)
        {
        }


        //
        // This is invoked when a BSSID scan has been completed.
        // It is not inoked when a Station scan completes.
        //
        public virtual void UIDelegate_BssidListScanCompleted2(Object sender, MyEventArgsBssidInfos e, long lParam1, long lParam2)
        {
        }

        
        //
        // This is a dynamically changing flag. It plays two distinct roles:
        //  1) It purely a flag that let's users know that the application if 
        //     running in Simulation Mode.  In this mode, MAC Addresses are
        //     replaced with fictional MACs above the vender ID of 000000:fffffff.
        //     This allows real third party BSSIDs to be mixed with fake ones
        //     for demos.  These fictional MACs yield fictional BSSIDs And SSIDs
        //     and a fictional data source BssidInfo.h:DATA_SOURCE::SIMULATION_SOURCE
        //     when set true.
        //
        //  2) In Simulation_Mode, the production coe actually detects live
        //     stations.  But in Simulation_Mode only, is this flag looked at
        //     to determine if the next update should be skipped.  It skips
        //     when set true.  The reason for this is that Simulation_Mode adds
        //     a fictional station and if no wireles stations are available from
        //     the Rawether scan, then we cathc the error and add our fictional
        //     ones.
        public static bool UseSimulationMode
        {
            get
            {
                return m_bUseSimulationMode;
            }
            set
            {
                m_bUseSimulationMode = value;
                // The setter keeps WLANInfo in step. The constructor writes the field directly, so
                // WLANInfo is not changed there.
                WLANInfo.UseSimulationMode = value;
            }
        }


        //
        // This is true as long as the user has not requested that this application
        // stop scanning and updateing.  The user use the pause button to make this
        // value true and then start button to make it false again.
        //
        public static bool m_bPauseBssidScanning;
        public frmBssidInfo()
        {
            // The wait form is created hidden. InitInstance_C shows it for every app except
            // NetSurveyor, which gets the splash instead.
            m_frmWaitBssidScan = new frmWaitBssidScan();
            m_frmWaitBssidScan.Hide();

            // Building this form closes any splash still on screen.
            if (frmSplash.Instance != null)
                frmSplash.CloseSplash();

            // This is purely a flag that let's users know that the application if 
            // running in Simulation Mode.  In this mode, MAC Addresses are
            // replaced with fictional MACs above the vender ID of 000000:fffffff.
            // This allows real third party BSSIDs to be mixed with fake ones
            // for demos.  These fictional MACs yield fictional BSSIDs And SSIDs
            // and a fictional data source BssidInfo.h:DATA_SOURCE::SIMULATION_SOURCE
            // when set true.
            m_bUseSimulationMode = false;


            m_b80211_Initialization_Completed = false;
            m_bPauseBssidScanning = false;
            m_ndisDriver = null;
        }
    }


    /// <summary>
    /// This wraps the scanning loop so that it can be stopped through Abort. The constructor
    /// argument must be an object array.
    /// </summary>
    public class ThreadProcWrapper_GetBssidInformation
    {
        private bool m_bAbort;
        public ThreadProcWrapper_GetBssidInformation(object lParams)
        {
            object[] tab = (object[])lParams;
            m_bAbort = false;
        }


        /// <summary>
        /// The flag is read only between UpdateBssidInfos calls. A scan still running after the
        /// one-second wait is cut short by Thread.Abort on the static thread field.
        /// </summary>
        public void Abort()
        {
            m_bAbort = true;
            System.Threading.Thread.Sleep(1000);
            frmBssidInfo.m_tGetBssidInformation.Abort();
        }


        public void ThreadProc()
        {
            System.Threading.Thread.CurrentThread.Name =
                "GetBssidInformation";

            // While paused the loop polls once a second. Otherwise it calls UpdateBssidInfos back
            // to back with no delay of its own, so the pace of scanning is set entirely by that
            // call.
            while (true)
            {
                if (m_bAbort) break;

                if (frmBssidInfo.m_bPauseBssidScanning)
                {
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                WLANInfo.UpdateBssidInfos(frmBssidInfo.m_oOurNdisAdapter, frmBssidInfo.m_oOurNativeAdapter);
            }
        }
    }
}
