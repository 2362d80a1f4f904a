/*
 * Feeds the player's LogReader logs written to temporary .ns files, then checks the static state
 * it fills. That state covers the access point list, the scan interval and time stamps, the
 * per-access-point strength table and the per-channel scan lines. Log is the shared fixture and
 * each test reads a log afresh, so the static results reflect the latest read. Cut or malformed
 * logs must make GetScans_DataFile return false.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using VellaTra.BrineTec.BssidInfo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The player's log reader on logs in the scanner's layout.
    /// </summary>
    public class LogReaderTests
    {
        // Two access points on channels 1 and 6, three scans; the second scan misses the second AP.
        public const string Log =
            "<?xml version=\"1.0\" encoding=\"us-ascii\"?>\r\n" +
            "<NetSurveyor_BssidScans APPID=\"1733\" FORMAT=\"436\" VER=\"1.1.0\" Date=\"Monday, 14 December 2026\" StartTime=\"9:5:3\" TimeIntervalPerScan=\"5000\">\r\n" +
            "<BeaconStrength_ScanLines>\r\n" +
            "<Bssid_Scan CurrentTime=\"9:5:3\" BeaconStrengths=\"0=-60 | 1=-75\" />\r\n" +
            "<Bssid_Scan CurrentTime=\"9:5:8\" BeaconStrengths=\"0=-62\" />\r\n" +
            "<Bssid_Scan CurrentTime=\"9:5:13\" BeaconStrengths=\"0=-64 | 1=-70\" />\r\n" +
            "</BeaconStrength_ScanLines>\r\n" +
            "<List_Of_Bssids>\r\n" +
            "<Access_Point Index=\"0\" SSID=\"alpha\" BSSID=\"00:11:22:33:44:55\" Channel=\"1\" RadioType=\"OFDM24\" Encryption=\"WEP\" />\r\n" +
            "<Access_Point Index=\"1\" SSID=\"beta\" BSSID=\"00:11:22:33:44:66\" Channel=\"6\" RadioType=\"OFDM24\" Encryption=\"None\" />\r\n" +
            "</List_Of_Bssids>\r\n" +
            "</NetSurveyor_BssidScans>\r\n";

        /// <summary>
        /// Writes the content to a new, randomly named .ns file in the temp folder and returns its
        /// path; the file is left in place.
        /// </summary>
        public static string WriteLog(string strContent)
        {
            string strPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ns");
            File.WriteAllText(strPath, strContent);
            return strPath;
        }

        private static bool Read(string strContent, ArrayList aoScanLines)
        {
            LogReader oReader = LogReader.Instance;
            Label lblStatus = new Label();
            // The status label goes by ref and the progress bar is a throwaway; each scan read
            // adds one int array to aoScanLines.
            return LogReader.GetScans_DataFile(WriteLog(strContent), ref lblStatus, new ProgressBar(), ref aoScanLines);
        }

        [Fact]
        public void ReadsAccessPointsAndStrengthsPerScan()
        {
            ArrayList aoScanLines = new ArrayList();
            Assert.True(Read(Log, aoScanLines));

            Assert.Equal(2, LogReader.BssidInfos.Count);
            BssidInfo oBeta = (BssidInfo)LogReader.BssidInfos[1];
            Assert.Equal("beta", oBeta.Ssid);
            Assert.Equal("00:11:22:33:44:66", oBeta.Bssid);
            Assert.Equal("6", oBeta.Channel);
            Assert.Equal(5000, LogReader.TimeIntervalPerScanMSecs);
            Assert.Equal("9:5:8", LogReader.GetTimeStamp(1));

            int[,] aaiStrengths = LogReader.ListOfBeaconStrengthArrays;
            // The table is indexed [access point, scan]: AP 0 read -60 in scan 0, and AP 1 read
            // -70 in scan 2.
            Assert.Equal(-60, aaiStrengths[0, 0]);
            Assert.Equal(-70, aaiStrengths[1, 2]);
            Assert.Equal(-130, aaiStrengths[1, 1]);     // not heard in the second scan

            // One line a scan, per channel the sum of the strengths as percentages.
            Assert.Equal(3, aoScanLines.Count);
            // A scan line is indexed by channel minus one, so channel 1 is element 0 and channel 6
            // is element 5.
            int[] aiFirstScan = (int[])aoScanLines[0];
            Assert.Equal(BssidInfo.Convert_dBm_To_Percent(-60), aiFirstScan[0]);
            Assert.Equal(BssidInfo.Convert_dBm_To_Percent(-75), aiFirstScan[5]);
        }

        [Fact]
        public void ScanThatHeardNoAccessPointIsRead()
        {
            ArrayList aoScanLines = new ArrayList();
            // Emptying the second scan's strengths gives a scan that heard nothing; it still
            // yields a line, and AP 0 reads -130 there.
            Assert.True(Read(Log.Replace("BeaconStrengths=\"0=-62\"", "BeaconStrengths=\"\""), aoScanLines));
            Assert.Equal(3, aoScanLines.Count);
            Assert.Equal(-130, LogReader.ListOfBeaconStrengthArrays[0, 1]);
        }

        [Fact]
        public void LogsThatDoNotParseAreRefused()
        {
            // The first log is cut off inside the second scan element, and the second has a
            // non-numeric strength; both reads must fail.
            Assert.False(Read(Log.Substring(0, Log.IndexOf("<Bssid_Scan CurrentTime=\"9:5:8\"") + 20), new ArrayList()));
            Assert.False(Read(Log.Replace("0=-62", "0=strong"), new ArrayList()));
        }

        [Fact]
        public void UncheckedAccessPointLeavesTheChannelSums()
        {
            ArrayList aoScanLines = new ArrayList();
            Assert.True(Read(Log, aoScanLines));

            // The mask { 1, 0 } keeps AP 0 and drops AP 1 of the 2. The call returns 1, channel 6
            // falls to 0 and channel 1 keeps alpha's share.
            Assert.Equal(1, LogReader.UpdateListOfCheckedBssids(new int[] { 1, 0 }, 2, ref aoScanLines));
            Assert.Equal(0, ((int[])aoScanLines[0])[5]);
            Assert.Equal(BssidInfo.Convert_dBm_To_Percent(-60), ((int[])aoScanLines[0])[0]);
        }
    }
}
