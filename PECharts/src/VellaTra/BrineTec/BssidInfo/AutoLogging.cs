/*
 * Records a Wi-Fi scan session to an XML log file, with all session state held in static fields
 * shared across the process. Reading Instance builds the singleton once; its constructor fixes the
 * log path under the startup directory, deletes leftover files and checks that the directory can
 * be written. Open checks free disk space, resets the session, writes the root and scan-line start
 * tags and sets the state to Start. AppendData then writes one element per scan and gives each
 * BSSID a fixed index the first time it is seen. Close sets Stop, closes the scan lines, writes a
 * footer of indexed BSSIDs and closes the file.
 */
namespace VellaTra.BrineTec.BssidInfo
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Stop is the initial state and the one Close sets; Flush and AppendData act only under Start.
    /// </summary>
    public enum StateOfAutoLogging
    {
        Start,
        Stop
    }

    /// <summary>
    /// Every piece of session data is static, so the singleton only carries the Open, AppendData
    /// and Close calls, and all of them share one writer and one BSSID list.
    /// </summary>
    public sealed class AutoLogging
    {
        /// <summary>
        /// Set by Open and subtracted from the current time by RecordingElapsedTime; before the
        /// first Open it holds DateTime.MinValue.
        /// </summary>
        public static System.DateTime m_RecordingStartTime;

        public static string m_strAutoLoggingDirectory = null;
        public static string m_strAutoLogFilename = null;
        public static string m_strAutoLogFullPathname = null;
        public static ulong m_uiAutoLogFreeDiskSpace = 0;
        public static StateOfAutoLogging m_eStateOfAutoLogging = StateOfAutoLogging.Stop;
        /// <summary>
        /// Open refuses to start below this free space, compared with ComputeFreeDiskSpace's
        /// result; Open's message divides it by 1,000,000, so 300000000 reads as 300 MB.
        /// </summary>
        public static ulong m_uiMinimumFreeDiskSpaceRequirement = 300000000;
        public static string m_strInstallationDrive = "C";

        /// <summary>
        /// A zero-padded 24-hour start time set by Open; it stays empty until the first Open.
        /// </summary>
        public static string m_strMilitaryRecordingStartTime = "";
        /// <summary>
        /// Open resets this to 0, and it goes up by one for each scan element AppendData writes.
        /// </summary>
        public static int m_iNumberOfScans = 0;
        /// <summary>
        /// The field is volatile, so the unlocked first null test in Instance reads it fresh and in
        /// order with the constructor's writes.
        /// </summary>
        private static volatile AutoLogging _Instance;
        private static object syncRoot = new Object();

        public static int m_iAutoLogFileSize = 0;

        private static frmAutoLogger m_frmAutoLogger = null;

        /// <summary>
        /// Open creates the single writer for the log file, and Close closes it and sets it back to
        /// null. A null writer means no session file is open, and Flush and AppendData then return
        /// early.
        /// </summary>
        private static XmlTextWriter m_textWriter = null;

        /// <summary>
        /// Holds the BSSIDs seen in the current session, in order of first sighting; an entry's
        /// position is the index written in the scan lines and in the footer. The first Open
        /// creates the list, each Open empties it, and between Opens it is only appended to.
        /// </summary>
        private static ArrayList m_aoBssidInfos = null;

    // ==========================================================================================
        public static string AutoLoggingDirectory
        {
            get
            {
                return (m_strAutoLoggingDirectory);
            }
            set
            {
                m_strAutoLoggingDirectory = value;
            }
        } // AutoLoggingDirectory

        public static string AutoLogFilename
        {
            get
            {
                return (m_strAutoLogFilename);
            }
            set
            {
                m_strAutoLogFilename = value;
            }
        } // AutoLogFilename

        public static string AutoLogFullPathname
        {
            get
            {
                return (m_strAutoLogFullPathname);
            }
            set
            {
                m_strAutoLogFullPathname = value;
            }
        } // AutoLogFullPathname

        public static ulong AutoLogFreeDiskSpace
        {
            get
            {
                return (m_uiAutoLogFreeDiskSpace);
            }
            set
            {
                m_uiAutoLogFreeDiskSpace = value;
            }
        } // AutoLogFreeDiskSpace

        public static StateOfAutoLogging StateOfAutoLogging
        {
            get
            {
                return (m_eStateOfAutoLogging);
            }
            set
            {
                m_eStateOfAutoLogging = value;
            }
        } // StateOfAutoLogging

        public static ulong AutoLogMinimumFreeDiskSpaceRequirement
        {
            get
            {
                return (m_uiMinimumFreeDiskSpaceRequirement);
            }
            set
            {
                m_uiMinimumFreeDiskSpaceRequirement = value;
            } // AutoLogMinimumFreeDiskSpaceRequirement
        }

        public static string InstallationDrive
        {
            get
            {
                return (m_strInstallationDrive);
            }
            set
            {
                m_strInstallationDrive = value;
            } // InstallationDrive
        }

        public static string RecordingStartTime
        {
            get
            {
                return (m_strMilitaryRecordingStartTime);
            }
        } // RecordingStartTime

    // ==========================================================================================
        public static string RecordingElapsedTime
        {
            get
            {
                System.TimeSpan dtElapsedTime = System.DateTime.Now - m_RecordingStartTime;

                // The custom format drops trailing zeros and any leading zero. 150 seconds is 2.5
                // minutes, shown as "2.5"; 30 seconds is shown as ".5"; an exact zero gives an
                // empty string.
                return (String.Format("{0:#.###}", dtElapsedTime.TotalMinutes));
            }
        } // RecordingElapsedTime

    // ==========================================================================================
        public static int NumberOfScans
        {
            get
            {
                return (m_iNumberOfScans);
            }
            set
            {
                m_iNumberOfScans = value;
            }
        } // NumberOfScans

    // ==========================================================================================
        public static long AutoLogFileSize
        {
            get
            {
                // Returns 0 when no log file exists, including before Open or when the path was
                // never set.
                if (System.IO.File.Exists(AutoLogFullPathname)) {
                    System.IO.FileInfo cFileInfo = new System.IO.FileInfo(AutoLogFullPathname);
                    // FileInfo reads the file's state on first property access, so flushing before
                    // Length is read counts buffered XML in the size; Flush itself does nothing
                    // unless the state is Start.
                    Flush();
                    return (cFileInfo.Length);
                }

                return (0);
            }
        } // AutoLogFileSize

        public static bool IsRecording()
        {
            if (m_eStateOfAutoLogging == StateOfAutoLogging.Start) { return (true); }
            return (false);
        } // IsRecording()

        public static AutoLogging Instance
        {
            get
            {
                // The first, unlocked test skips the lock once the singleton exists. The second
                // test inside the lock stops two threads that both saw null from each building
                // one, which matters because the constructor deletes the log file.
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_Instance == null)
                            _Instance = new AutoLogging();
                    }
                }

                return _Instance;
            }
        } // Instance

    // ==========================================================================================
        private AutoLogging()
        {
            // Runs once, from Instance. It sets the directory to DataFiles under the application's
            // startup path, puts the log path inside it, and removes the log and the write-check
            // file left by an earlier run. The static paths are set only here, so Instance must be
            // read before Open or the disk-space and file helpers use them.
            StateOfAutoLogging = StateOfAutoLogging.Stop;

            AutoLoggingDirectory = Application.StartupPath + @"\DataFiles";
            AutoLogFilename = "AutoLog.DAT.INTERNAL_USE_ONLY";
            AutoLogFullPathname = AutoLoggingDirectory + @"\" + AutoLogFilename;

            AutoLogMinimumFreeDiskSpaceRequirement = 300000000;

            if (File.Exists(AutoLogFullPathname)) {
                File.Delete(AutoLogFullPathname);
            }

            // A check file beside the log: creating it tests that the directory can be written. It
            // is left in place and removed by the next construction.
            string strAutoLogTestPathname = AutoLoggingDirectory + @"\AutoLog.DAT.INTERNAL_USE_ONLY_TEST";

            if (File.Exists(strAutoLogTestPathname)) {
                File.Delete(strAutoLogTestPathname);
            }

            // A failure creating the directory or test file, or a test file that is absent, is
            // shown in a message box.
            try {
                // CreateDirectory does nothing when the directory already exists.
                System.IO.Directory.CreateDirectory(AutoLoggingDirectory);

                // The stream File.Create opens is closed at once; only the file is wanted.
                File.Create(strAutoLogTestPathname).Close();

                if (!File.Exists(strAutoLogTestPathname)) {
                    string strMessage = "Could not access the directory used for Data Recording (" + 
                                         AutoLogFullPathname + ")";
                    System.Windows.Forms.MessageBox.Show(strMessage, "AutoLog Error", 
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                } // if
            } catch (Exception e) {
                System.Windows.Forms.MessageBox.Show("Could not access the directory used for Data Recording (" + e.Message + ")", "AutoLog Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
        } // AutoLogging::AutoLogging constructor

    // ==========================================================================================
        public static bool IsAutoLoggingEnabled()
        {
            // True only while a session is started and its log file is on disk. Open deletes the
            // old file before its disk-space check, so an Open that fails that check makes this
            // false.
            if (StateOfAutoLogging == StateOfAutoLogging.Start) {
                if (File.Exists(AutoLogFullPathname)) {
                    return (true);
                }
            } // if

            return (false);
        } // IsAutoLoggingEnabled

    // ==========================================================================================
        public static bool DoesExistAutoLogFile()
        {
            // A log counts as present only when it holds more than 100 bytes; a missing file, or
            // one of 100 bytes or less, gives false.
            if (File.Exists(AutoLogFullPathname)) {
                System.IO.FileInfo cFileInfo = new System.IO.FileInfo(AutoLogFullPathname);
                if (cFileInfo.Length > 100) { return (true); }
            }

            return (false);
        } // AutoLogging_DoesExistAutoLogFile

    // ==========================================================================================
        public static ulong ComputeFreeDiskSpace()
        {
            // The text before the first colon is taken as the drive, so C:\App\DataFiles gives
            // "C". That name is passed to MachineInfo.GetFreeSpace and stored as
            // InstallationDrive, which Open's low-space message shows as "C:". If the path starts
            // with a colon, the first field is empty: the result stays 0 and InstallationDrive is
            // unchanged.
            string[] strFields = AutoLoggingDirectory.Split(new Char[] { ':' });

            AutoLogFreeDiskSpace = 0;

            if (strFields[0].Length > 0) {
                AutoLogFreeDiskSpace = MachineInfo.GetFreeSpace(strFields[0]);
                InstallationDrive = strFields[0];
            }

            return (AutoLogFreeDiskSpace);
        } // AutoLogging_ComputeFreeDiskSpace

        public static void Flush()
        {
            // A null writer means Open has not created the file yet or Close has finished.
            if (m_textWriter == null) { return; }

            // Don't flush if scanning has ceased.
            if (StateOfAutoLogging != StateOfAutoLogging.Start) { return; }

            m_textWriter.Flush();
        } // Flush

    // ==========================================================================================
        public bool Open(string strAppId, string strAppFormat, string strAppVersion)
        {
            // The list is created lazily and cleared on every Open, so BSSID indexes restart at 0
            // in each session.
            if (m_aoBssidInfos == null) {
                m_aoBssidInfos = new ArrayList();
            }
            m_aoBssidInfos.Clear();

            // Get rid of any residual log file from a prior logging session.
            if (System.IO.File.Exists(AutoLogFullPathname)) {
                System.IO.File.Delete(AutoLogFullPathname);
            } // if

            ulong uiFreeDiskSpace = ComputeFreeDiskSpace();
            // With too little space, the old log is already gone, no writer is created, the state
            // is left as it was, and the caller gets false.
            if (uiFreeDiskSpace < AutoLogMinimumFreeDiskSpaceRequirement) {
                string strMessage = "Data Recording requires a minimum of " + (AutoLogMinimumFreeDiskSpaceRequirement/1000000).ToString() + 
                                    " MB free disk space on the installation drive (" + InstallationDrive.ToString() + 
                                    ":).\nPlease free-up sufficient disk space and try again.\n\n";
                System.Windows.Forms.MessageBox.Show(strMessage, "Insufficient Disk Space for Data Recording", 
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
                return (false);
            } // uiFreeDiskSpace

            // The DateTime is kept for RecordingElapsedTime, and a zero-padded 24-hour copy is
            // kept for RecordingStartTime, for example 09:05:03.
            m_RecordingStartTime = DateTime.Now;
            m_strMilitaryRecordingStartTime = m_RecordingStartTime.ToString("HH:mm:ss");
    
            NumberOfScans = 0;
            // Start is set before the writer exists; AppendData and Flush check the writer first,
            // so they still return early until it is assigned.
            StateOfAutoLogging = StateOfAutoLogging.Start;
    
            // Creates the file at the log path, replacing any file there, with ASCII encoding. The
            // writer has no indentation set, so the WriteRaw calls supply the line breaks.
            m_textWriter = new System.Xml.XmlTextWriter(AutoLogFullPathname, System.Text.Encoding.ASCII);
    
            m_textWriter.WriteStartDocument();
    
            m_textWriter.WriteRaw("\r\n");
            m_textWriter.WriteStartElement("NetSurveyor_BssidScans");
            // Each of the three arguments is turned to a string with ToString, so none may be
            // null.
            m_textWriter.WriteAttributeString("APPID", strAppId.ToString());
            m_textWriter.WriteAttributeString("FORMAT", strAppFormat.ToString());
            m_textWriter.WriteAttributeString("VER", strAppVersion.ToString());
            m_textWriter.WriteAttributeString("Date", System.DateTime.Now.ToLongDateString());
            // Unlike RecordingStartTime, this time is not zero-padded: 09:05:03 is written as
            // 9:5:3.
            m_textWriter.WriteAttributeString("StartTime", System.DateTime.Now.Hour.ToString() + ":" +
                                                           System.DateTime.Now.Minute.ToString() + ":" +
                                                           System.DateTime.Now.Second.ToString());
            m_textWriter.WriteAttributeString("TimeIntervalPerScan", WLANInfo.TimeIntervalPerScan.ToString());

            m_textWriter.WriteRaw("\r\n");
            // This element stays open across all AppendData calls; every scan element is written
            // inside it until Close ends it.
            m_textWriter.WriteStartElement("BeaconStrength_ScanLines");
            m_textWriter.WriteRaw("\r\n");
    
            // AutoLogger Progress icon
            m_frmAutoLogger = new frmAutoLogger(BssidInfo.ApplicationName);
            m_frmAutoLogger.Show();
    
            return (true);
        } // AutoLogging::Open


    // ==========================================================================================
    // Ends a scan-logging session. The <List_Of_Bssids></List_Of_Bssids> block listing every
    // access point seen during the session is written once, after all scan lines.
        public void Close()
        {
            // Stop is set first, so any AppendData or Flush made from here on returns without
            // touching the writer being closed below.
            StateOfAutoLogging = StateOfAutoLogging.Stop;
    
            if (m_frmAutoLogger != null) {
                m_frmAutoLogger.Close();
                m_frmAutoLogger = null;
            }
    
            // With no open writer, for example after a failed Open or on a second Close, only the
            // state and the form are reset.
            if (m_textWriter != null) {

                // The end tags must come in this order: close the scan lines, write the footer as
                // their sibling, then close the root. WriteEndDocument would also close any
                // element still left open.
                m_textWriter.WriteEndElement();  // Element - BeaconStrength_ScanLines
                m_textWriter.WriteRaw("\r\n");

                // The footer comes last because only now is every BSSID of the session known, and
                // it is the table that the indexes in all scan lines refer to.
                AppendFooter();

                m_textWriter.WriteEndElement();  // Element - NetSurveyor_BssidScans
                m_textWriter.WriteRaw("\r\n");

                m_textWriter.WriteEndDocument();
                m_textWriter.Flush();
                m_textWriter.Close();
                m_textWriter = null;
            } // if

        } // Close

    // ==========================================================================================
    // Each scan is written as one <Bssid_Scan> element holding the time of the scan and the
    // beacon strengths of the networks seen in that scan. Each network is identified by its
    // index in the <List_Of_Bssids> footer; the entries are delimited with " | ".
    //
    // EXAMPLE of the BeaconStrengths attribute:
    // 0=-084 | 1=-087 | 2=-000 | 3=-000 | 4=-075

        public void AppendData(ArrayList aoBssidInfos)
        {
            // Needs a prior Open, which creates both the writer and the BSSID list.
            if (m_textWriter == null) { return; }

            // Don't write if scanning has ceased.
            if (StateOfAutoLogging != StateOfAutoLogging.Start) { return; }

        string strDataLine = "";

            // If the log file has vanished from disk, nothing is written and NumberOfScans is not
            // raised.
            if (System.IO.File.Exists(AutoLogFullPathname)) {

                int iBssid = 0;
                foreach (BssidInfo oBssidInfo in aoBssidInfos) {

                    // A BSSID not yet in the session list is appended and takes the next index;
                    // the second lookup fetches that index. Example: the list holds A and B, and a
                    // scan has B at -084 and a new C at -075. C is appended as 2, and the line
                    // reads 1=-084 | 2=-075.
                    int iIndex = LookupBssid(oBssidInfo);
                    if (iIndex < 0) {
                        m_aoBssidInfos.Add(oBssidInfo);
                    }

                    iIndex = LookupBssid(oBssidInfo);
                    if (iIndex < 0) {
                        throw new ArgumentException("AutoLogging:AppendData: invalid index");
                    }

                    // The separator goes before every entry but the first. An empty scan list
                    // therefore leaves BeaconStrengths empty, yet the element is still written and
                    // the scan counted.
                    if (iBssid > 0) { strDataLine += " | "; }
                    // Signal_dBm is written exactly as stored. Two entries with the same BSSID in
                    // one scan get the same index, and both appear.
                    strDataLine += iIndex.ToString() + "=" + oBssidInfo.Signal_dBm.ToString();

                    iBssid++;
                }

                m_textWriter.WriteStartElement("Bssid_Scan");
                m_textWriter.WriteAttributeString("CurrentTime", System.DateTime.Now.Hour.ToString() + ":" +
                                                          System.DateTime.Now.Minute.ToString() + ":" +
                                                          System.DateTime.Now.Second.ToString());
                m_textWriter.WriteAttributeString("BeaconStrengths", strDataLine);
                m_textWriter.WriteEndElement();
                m_textWriter.WriteRaw("\r\n");

                NumberOfScans++;

            } // if
        } // AutoLogging::AppendData()

    // ==========================================================================================
        public void AppendFooter()
        {
            // Must run while the writer is open; Close calls it between ending the scan lines and
            // ending the root.
            m_textWriter.WriteStartElement("List_Of_Bssids");
            m_textWriter.WriteRaw("\r\n");

            int iIndex = 0;
            // Index is the position in the session list. This matches the numbering LookupBssid
            // gave in the scan lines, because the list is only appended to during a session.
            foreach (BssidInfo oBssidInfo in m_aoBssidInfos) {
                m_textWriter.WriteStartElement("Access_Point");
                m_textWriter.WriteAttributeString("Index", iIndex.ToString());
                m_textWriter.WriteAttributeString("SSID", oBssidInfo.Ssid.ToString());
                m_textWriter.WriteAttributeString("BSSID", oBssidInfo.Bssid.ToString());
                m_textWriter.WriteAttributeString("Channel", oBssidInfo.Channel.ToString());
                m_textWriter.WriteAttributeString("RadioType", oBssidInfo.NetworkType.ToString());
                m_textWriter.WriteAttributeString("Encryption", oBssidInfo.EncryptionStatus.ToString());
                m_textWriter.WriteEndElement();
                m_textWriter.WriteRaw("\r\n");

                iIndex++;
            }

            m_textWriter.WriteEndElement();
            m_textWriter.WriteRaw("\r\n");
        } // AppendFooter

    // ==========================================================================================
        private void WriteBssidInfo_I(BssidInfo oBssidInfo)
        {
            // Writes one element with every descriptive field of one access point, including its
            // creation-time stamps, at the writer's current position. It needs an open writer and
            // does not touch the session list.
            m_textWriter.WriteStartElement("AccessPoint");

            m_textWriter.WriteAttributeString("SSID", oBssidInfo.Ssid.ToString());
            m_textWriter.WriteAttributeString("BSSID", oBssidInfo.Bssid.ToString());
            m_textWriter.WriteAttributeString("Channel", oBssidInfo.Channel.ToString());
            m_textWriter.WriteAttributeString("BeaconStrength", oBssidInfo.Signal_dBm.ToString());
            m_textWriter.WriteAttributeString("SignalQuality", oBssidInfo.SignalQuality.ToString());
            m_textWriter.WriteAttributeString("RadioType", oBssidInfo.NetworkType.ToString());
            m_textWriter.WriteAttributeString("Encryption", oBssidInfo.EncryptionStatus.ToString());
            m_textWriter.WriteAttributeString("Active", oBssidInfo.IsActive.ToString());
            m_textWriter.WriteAttributeString("OleDateTime", oBssidInfo.OleDateTime.ToString());
            m_textWriter.WriteAttributeString("CurrentTime", oBssidInfo.CurrentTime.ToString());

            m_textWriter.WriteEndElement();
            m_textWriter.WriteRaw("\r\n");
        } // WriteBssidInfo_I

    // ==========================================================================================
        private static int LookupBssid(BssidInfo oBssidInfo)
        {

            // A linear search over the session list that returns the position of the first match,
            // or -1. Matching is ordinal and ignores case, so aa:bb:cc:dd:ee:ff and
            // AA:BB:CC:DD:EE:FF share one index.
            int iIndex = 0;

            foreach (BssidInfo oBssidInfo_Lookup in m_aoBssidInfos) {
                string strBssid_Found = oBssidInfo_Lookup.Bssid.ToString();

                // Case-insensitive and culture-insensitive comparison.
                if (strBssid_Found.Equals(oBssidInfo.Bssid.ToString(), StringComparison.OrdinalIgnoreCase)) { return (iIndex); }

                iIndex++;
            }

            return (-1);
        } // AutoLogging::LookupBssid



    } // class AutoLogging




} // namespace VellaTra::BrineTec::BssidInfo
