/*
 * Holds the shared chart state for a spectrum display in static fields behind static properties:
 * frequency ranges in Hz, per-bucket signal-strength arrays, the list of current scans, heat-map
 * and spectrogram queues, favorites and trace-visibility flags. The lists, the SyncThreads object
 * and most arrays are created only when the private constructor runs, the first time Instance is
 * read, so until then those properties return null unless a setter has assigned them. Scans arrive
 * as int[] rows in ListOfCurrentScans. The compute methods reduce them into the fixed 2000-entry
 * arrays (peak hold, one chosen row, scanned frequencies) or into window-averaged rows for the
 * heat map, reading only the first PointsPerScan values of each row. The accessors and methods
 * here take no lock themselves; SyncThreads only exposes a shared object.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace PECharts {
	#region Sealed PEChartGlobals

  /// <summary>
  /// Sealed with a private constructor; every member is static, and building the single instance is
  /// what resets and allocates them.
  /// </summary>
  public sealed class PEChartGlobals
  {
    #region Constants

    /// <summary>
    /// Static rather than const, so it can be reassigned at run time.
    /// </summary>
    public static int MAX_SUPPORTED_WIFI_CHANNELS = 14;

    //used for heat-map
    public const int MAX_FAVORITE_FREQUENCES = 10;
    /// <summary>
    /// Length of every per-bucket array allocated in the constructor, and the number of entries the
    /// compute methods clear; PointsPerScan must not exceed it or those methods index past the
    /// arrays.
    /// </summary>
    public const int MAX_RADIO_BUCKETS = 2000;
    /// <summary>
    /// Used here only to size the channel pie-chart array.
    /// </summary>
    public const int MIN_RADIO_BUCKETS = 50;
    /// <summary>
    /// Also the default PointsPerScan, NBuckets and LastScanHeatMap, and the point count above
    /// which SuggestedCountTargetCols starts averaging windows.
    /// </summary>
    public const int MAX_WHITESPACE_SPANS = 100;
    public const int MAX_TRANSMITTERS = 24;

    /// <summary>
    /// Win32 message number of WM_COPYDATA.
    /// </summary>
    public const int WM_COPYDATA = 0x004A;
    /// <summary>
    /// Start of the Win32 range for application-defined messages; the next two messages are offsets
    /// from it so they stay clear of system message numbers.
    /// </summary>
    public const int WM_USER = 0x400;
    public const int WM_RELOAD_TOPTEN = WM_USER + 1;
    public const int WM_SLEUTHENGINE_TERMINATING = WM_USER + 2;
    /// <summary>
    /// Length of the buffer GetAllScans fills; holding more current scans than this makes
    /// GetAllScans throw IndexOutOfRangeException.
    /// </summary>
    public const int MAX_SCANS = 20000;

    /// <summary>
    /// Static and writable through MinimumBaselineThreshold; it is the floor the compute methods
    /// reset their arrays to and the starting BaselineThreshold.
    /// </summary>
    public static int MIN_BASELINE_THRESHOLD = 7;

    #endregion Constants

    #region Private variables


    /// <summary>
    /// Created by the constructor, so SyncThreads returns null until Instance has been read.
    /// </summary>
    private static object m_syncThreads = null;

    private static WhichAppIsThis m_eWhichAppIsThis = WhichAppIsThis.IW1800;
    private static string m_strAppVersionString = "1.0.8000";

    private static DownConverterMode m_eDownConverterMode = DownConverterMode.None;
    private static long m_iPerceivedMinFreq = 9000;
    private static long m_iPerceivedMaxFreq = 1800000000;
    private static long m_iPerceivedInitialStartFreq = 88000000;
    private static long m_iPerceivedInitialEndFreq = 107000000;
    /// <summary>
    /// Subtracted from the initial start and end frequencies to give the perceived ranges, and used
    /// as the starting frequency of every favorite.
    /// </summary>
    private static long m_iPerceivedFreqCorrection = 0;
    private static float m_fPerceivedStartFrequency = 0;
    private static float m_fPerceivedEndFrequency = 0;
    private static float m_fPerceivedRoiStartFrequency = 0;
    private static float m_fPerceivedRoiEndFrequency = 0;

    /// <summary>
    /// Allocated with MAX_RADIO_BUCKETS entries and filled by ComputeScannedFrequencies.
    /// </summary>
    private static float[] m_afPerceivedScannedFrequencies = null;
    private static float[] m_afPerceivedRoiScannedFrequencies = null;

    private static int m_iBaselineThreshold = MIN_BASELINE_THRESHOLD;
    private static bool m_bSubtractBaselineThreshold = false;
    private static int m_iWhiteSpaceThreshold = 0;

    private static bool m_bShowWhiteSpaces = true;
    private static int[] m_aiWhiteSpaceBitMap = null;
    private static int m_iPointsPerScan = 100;
    private static int m_iHistoryTracker = 10;
    private static bool m_bHasScanOfficiallyBegun = false;
    private static bool m_bSimulationMode = false;
    private static CircQ m_CircQ_Heatmap = null;

    private static int m_iTransmitterBandwidth = 500000;
    private static int m_iTransmitterSpacing = 100000;


    /// <summary>
    /// Each element is an int[] scan; every method here casts elements to int[] in its foreach, so
    /// an element of another type throws InvalidCastException.
    /// </summary>
    private static ArrayList m_aoListOfCurrentScans = null;
    /// <summary>
    /// Rebuilt by CreateCurrentScansForHeatmap; it holds either the same array objects as
    /// ListOfCurrentScans or window-averaged copies.
    /// </summary>
    private static ArrayList m_aoListOfCurrentScansForHeatmap = null;
    private static ArrayList m_aoListOfMaxScans = null;
    private static int m_iFirstScanHeatMap = 0;
    private static int m_iLastScanHeatMap = 100;

    /// <summary>
    /// Buffer reused by every GetAllScans call and handed to callers directly.
    /// </summary>
    private static Object[] m_aoAllScans = null;

    private static int m_iAlertThresholdForMonitoredFrequencies = 128;
    private static Favorite[] m_aoFavorites = null;
    private static int[] m_aiFavoriteFreqsRawSignalStrengths = null;

    private static bool m_bROI_IsMaximaTraceVisible = true;
    private static bool m_bROI_IsShadowTraceVisible = true;
    private static bool m_bFULL_IsMaximaTraceVisible = true;
    private static bool m_bFULL_IsShadowTraceVisible = true;

    private static int m_iViewingHeight = 15;
    private static int m_iDegreeOfRotation = 301;

    private static int[] m_aiRawSignalStrengths = null;
    /// <summary>
    /// Unlike the other signal arrays, the constructor does not allocate this one; it stays null
    /// until assigned through BestRawSignalStrengths.
    /// </summary>
    private static int[] m_aiBestRawSignalStrengths = null;
    private static int[] m_aiPeakHoldSignalStrengths = null;
    private static int[] m_aiRoiRawSignalStrengths = null;
    /// <summary>
    /// Also left unallocated by the constructor; null until assigned through
    /// RoiBestRawSignalStrengths.
    /// </summary>
    private static int[] m_aiRoiBestRawSignalStrengths = null;
    private static int[] m_aiRoiPeakHoldSignalStrengths = null;

    private static int[] m_aiDeltaSignalStrengths = null;

    private static int[] m_aiSnapshotSignalStrengths = null;
    /// <summary>
    /// Sized MIN_RADIO_BUCKETS (50) rather than MAX_RADIO_BUCKETS, and exposed as
    /// ChannelPiechartSignalStrengths.
    /// </summary>
    private static int[] m_aiRssiAveragedChannelSignalStrengths = null;

    private static CircQ m_CircQ_Spectrogram = null;

    private static int m_iCount_SpectrumFrequencies = 0;
    private static int m_iResolution = 350000;
    private static int m_iRoiResolution = 350000;
    // added new member to remember user selected no. of buckets
    // (even after web sleuth is somehow altered)
    private static int m_iNBuckets = MAX_WHITESPACE_SPANS;
    private static int m_iNRequiredInterlacedScans = 1;

    #endregion Private Variables

    #region Constructors


    /// <summary>
    /// Volatile so a thread passing the unlocked null check in Instance sees a reference only after
    /// the constructor's writes are visible.
    /// </summary>
    private static volatile PEChartGlobals _Instance;//must be volatile
    /// <summary>
    /// Lock object used only while creating the instance; it is separate from SyncThreads, which
    /// does not exist until the constructor has run.
    /// </summary>
    private static object syncRoot = new object();
    

    /// <summary>
    /// Resets the static fields to their defaults. The lists and queues are always replaced, but
    /// the per-bucket arrays are created only when null, so an array assigned through a setter
    /// before the first Instance read is kept.
    /// </summary>
    private PEChartGlobals()
    {
      m_eWhichAppIsThis = WhichAppIsThis.IW1800;

      m_strAppVersionString = "1.0.8000";
      m_eDownConverterMode = DownConverterMode.None;
      m_iPerceivedMinFreq = 9000;
      m_iPerceivedMaxFreq = 1800000000;
      m_iPerceivedInitialStartFreq = 88000000;
      m_iPerceivedInitialEndFreq = 107000000;
      m_iPerceivedFreqCorrection = 00000000;
      // With the default zero correction the perceived range is 88000000 to 107000000 Hz.
      m_fPerceivedStartFrequency = m_iPerceivedInitialStartFreq - m_iPerceivedFreqCorrection;
      m_fPerceivedEndFrequency = m_iPerceivedInitialEndFreq - m_iPerceivedFreqCorrection;

      if (null == m_afPerceivedScannedFrequencies)
      {
        m_afPerceivedScannedFrequencies = new float[PEChartGlobals.MAX_RADIO_BUCKETS];
      }
      m_fPerceivedRoiStartFrequency = m_iPerceivedInitialStartFreq - m_iPerceivedFreqCorrection;
      m_fPerceivedRoiEndFrequency = m_iPerceivedInitialEndFreq - m_iPerceivedFreqCorrection;
      if (null == m_afPerceivedRoiScannedFrequencies)
      {
        m_afPerceivedRoiScannedFrequencies = new float[PEChartGlobals.MAX_RADIO_BUCKETS];
      }

      m_syncThreads = new Object();

      m_CircQ_Heatmap = new CircQ(250);
      m_iBaselineThreshold = MIN_BASELINE_THRESHOLD;
      m_bSubtractBaselineThreshold = false;
      m_iWhiteSpaceThreshold = 0;

      m_bShowWhiteSpaces = true;
      if (null == m_aiWhiteSpaceBitMap)
      {
        m_aiWhiteSpaceBitMap = new int[MAX_RADIO_BUCKETS];
      }
      // 100 points per scan, so with the default range ComputeScannedFrequencies steps by 190000
      // Hz.
      m_iPointsPerScan = MAX_WHITESPACE_SPANS;
      m_bHasScanOfficiallyBegun = false;
      m_bSimulationMode = false;

      m_iTransmitterBandwidth = 500000;
      m_iTransmitterSpacing = 100000;

      m_aoListOfCurrentScans = new ArrayList();
      m_aoListOfCurrentScans.Clear();
      m_aoListOfCurrentScansForHeatmap = new ArrayList();
      m_aoListOfCurrentScansForHeatmap.Clear();
      m_aoListOfMaxScans = new ArrayList();
      m_aoListOfMaxScans.Clear();
      m_iFirstScanHeatMap = 0;
      m_iLastScanHeatMap = MAX_WHITESPACE_SPANS;


      m_aoAllScans = new Object[MAX_SCANS];
      for (int i = 0; i < MAX_SCANS; i++)
      {
        m_aoAllScans[i] = null;
      }

      m_iAlertThresholdForMonitoredFrequencies = 128;
      m_aoFavorites = new Favorite[MAX_FAVORITE_FREQUENCES];
      for (int i = 0; i < MAX_FAVORITE_FREQUENCES; i++)
      {
        m_aoFavorites[i] = new Favorite();
        // Every favorite starts at the correction frequency, 0 by default, which was set a few
        // lines above.
        m_aoFavorites[i].PerceivedFrequency = PerceivedFreqCorrection;
        // Shows the frequency in MHz with up to ten decimals and no trailing zeros; for example,
        // 88500000 gives "88.5 MHz" and 0 gives "0 MHz".
        m_aoFavorites[i].FriendlyName = String.Format("{0:0.##########} MHz", m_aoFavorites[i].PerceivedFrequency / 1000000.00);
      }
      m_aiFavoriteFreqsRawSignalStrengths = new int[MAX_FAVORITE_FREQUENCES];

      m_bROI_IsMaximaTraceVisible = true;
      m_bROI_IsShadowTraceVisible = true;
      m_bFULL_IsMaximaTraceVisible = true;
      m_bFULL_IsShadowTraceVisible = true;

      if (null == m_aiRawSignalStrengths)
      {
        m_aiRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }
      if (null == m_aiPeakHoldSignalStrengths)
      {
        m_aiPeakHoldSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }

      if (null == m_aiRoiRawSignalStrengths)
      {
        m_aiRoiRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }

      if (null == m_aiRoiPeakHoldSignalStrengths)
      {
        m_aiRoiPeakHoldSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }

      if (null == m_aiDeltaSignalStrengths)
      {
        m_aiDeltaSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }

      if (null == m_aiSnapshotSignalStrengths)
      {
        m_aiSnapshotSignalStrengths = new int[MAX_RADIO_BUCKETS];
      }
      if (null == m_aiRssiAveragedChannelSignalStrengths)
      {
        m_aiRssiAveragedChannelSignalStrengths = new int[PEChartGlobals.MIN_RADIO_BUCKETS];
      }

      m_iViewingHeight = 15;
      m_iDegreeOfRotation = 301;
      m_CircQ_Spectrogram = new CircQ(60);

      m_iCount_SpectrumFrequencies = 0;
      m_iResolution = 350000;
      m_iRoiResolution = 350000;

      m_iNBuckets = MAX_WHITESPACE_SPANS;
      m_iNRequiredInterlacedScans = 1;
    }

    #endregion Constructors

    #region Grid columns

    /// <summary>
    /// The columns of the access-point grids, in the order of the designers' columns.
    /// </summary>
    public sealed class BssidInfoGridProps
    {
      /// <summary>
      /// Implicit ordinals 0 to 9 in declaration order, so inserting or reordering members shifts
      /// the index of every later column.
      /// </summary>
      public enum ColumnNum
      {
        Checkbox = 0,
        Bssid,
        Channel,
        Signal_dBm,
        Milliwatts,
        Signal_Percentage,
        SignalQuality,
        NetworkType,
        EncryptionSupported,
        IsActive
      }
    }

    #endregion Grid columns

    #region Public Properties

    public static WhichAppIsThis ThisApp
    {
      get { return m_eWhichAppIsThis; }
      set { m_eWhichAppIsThis = value; }
    }


    public static String AppVersionString
    {
      get { return m_strAppVersionString; }
      set { m_strAppVersionString = value; }
    }

    public static DownConverterMode ThisDownConverterMode
    {
      get { return m_eDownConverterMode; }
      set { m_eDownConverterMode = value; }
    }

    public static long PerceivedMinFreq
    {
      get { return m_iPerceivedMinFreq; }
      set { m_iPerceivedMinFreq = value; }
    }

    public static long PerceivedMaxFreq
    {
      get { return m_iPerceivedMaxFreq; }
      set { m_iPerceivedMaxFreq = value; }
    }

    public static long PerceivedInitialStartFreq
    {
      get { return m_iPerceivedInitialStartFreq; }
      set { m_iPerceivedInitialStartFreq = value; }
    }


    public static long PerceivedInitialEndFreq
    {
      get { return m_iPerceivedInitialEndFreq; }
      set { m_iPerceivedInitialEndFreq = value; }
    }

    public static long PerceivedFreqCorrection
    {
      get { return m_iPerceivedFreqCorrection; }
      set { m_iPerceivedFreqCorrection = value; }
    }

    public static float PerceivedStartFrequency
    {
      get { return m_fPerceivedStartFrequency; }
      set { m_fPerceivedStartFrequency = value; }
    }


    public static float PerceivedEndFrequency
    {
      get { return m_fPerceivedEndFrequency; }
      set { m_fPerceivedEndFrequency = value; }
    }

    public static float PerceivedRoiStartFrequency
    {
      get { return m_fPerceivedRoiStartFrequency; }
      set { m_fPerceivedRoiStartFrequency = value; }
    }


    public static float PerceivedRoiEndFrequency
    {
      get { return m_fPerceivedRoiEndFrequency; }
      set { m_fPerceivedRoiEndFrequency = value; }
    }

    public static float[] PerceivedScannedFrequencies
    {
      get { return PEChartGlobals.m_afPerceivedScannedFrequencies; }
      set { PEChartGlobals.m_afPerceivedScannedFrequencies = value; }
    }

    public static float[] PerceivedRoiScannedFrequencies
    {
      get { return PEChartGlobals.m_afPerceivedRoiScannedFrequencies; }
      set { PEChartGlobals.m_afPerceivedRoiScannedFrequencies = value; }
    }

    /// <summary>
    /// Null until Instance has been read; nothing in this class locks on it.
    /// </summary>
    public static Object SyncThreads
    {
      get { return m_syncThreads; }
    }

    public static bool SubtractBaselineThreshold
    {
      get { return m_bSubtractBaselineThreshold; }
      set { m_bSubtractBaselineThreshold = value; }
    }



    public static int BaselineThreshold
    {
      get { return m_iBaselineThreshold; }
      set { m_iBaselineThreshold = value; }
    }
    /// <summary>
    /// Writes the shared floor itself. This affects later ComputePeakHoldSignalStrengths and
    /// ComputeRawSignalStrengths calls but not BaselineThreshold, which is already set.
    /// </summary>
    public static int MinimumBaselineThreshold
    {
      get { return PEChartGlobals.MIN_BASELINE_THRESHOLD;//this is readwrite for XmlSerializer to work
      }
      set { PEChartGlobals.MIN_BASELINE_THRESHOLD = value; }
    }


    public static int WhiteSpaceThreshold
    {
      get { return m_iWhiteSpaceThreshold; }
      set { m_iWhiteSpaceThreshold = value; }
    }

    public static int HistoryTracker
    {
      get { return m_iHistoryTracker; }
      set { m_iHistoryTracker = value; }
    }



    public static bool HasScanOfficiallyBegun
    {
      get { return m_bHasScanOfficiallyBegun; }
      set { m_bHasScanOfficiallyBegun = value; }
    }

    public static bool SimulationMode
    {
      get { return m_bSimulationMode; }
      set { m_bSimulationMode = value; }
    }
    public static CircQ CircQHeatMap
    {
      get { return m_CircQ_Heatmap; }
    }

    public static int TransmitterBandwidth
    {
      get { return m_iTransmitterBandwidth; }
      set { m_iTransmitterBandwidth = value; }
    }
    public static int TransmitterSpacing
    {
      get { return m_iTransmitterSpacing; }
      set { m_iTransmitterSpacing = value; }
    }

    #region map peropdic data structures


    public static bool ShowWhiteSpaces
    {
      get { return m_bShowWhiteSpaces; }
      set { m_bShowWhiteSpaces = value; }
    }

    public static int[] WhiteSpaceBitmap
    {
      get { return m_aiWhiteSpaceBitMap; }
      set { m_aiWhiteSpaceBitMap = value; }
    }

    /// <summary>
    /// Number of leading values of each scan the compute methods read; every scan must hold at
    /// least this many, and it must not exceed MAX_RADIO_BUCKETS.
    /// </summary>
    public static int PointsPerScan
    {
      get { return m_iPointsPerScan; }
      set { m_iPointsPerScan = value; }
    }



    public static ArrayList ListOfCurrentScans
    {
      get { return m_aoListOfCurrentScans; }
      set { m_aoListOfCurrentScans = value; }
    }

    public static ArrayList ListOfCurrentScansForHeatmap
    {
      get { return m_aoListOfCurrentScansForHeatmap; }
      set { m_aoListOfCurrentScansForHeatmap = value; }
    }

    public static ArrayList ListOfMaxScans
    {
      get { return m_aoListOfMaxScans; }
      set { m_aoListOfMaxScans = value; }
    }

    public static int FirstScanHeatMap
    {
      get { return m_iFirstScanHeatMap; }
      set { m_iFirstScanHeatMap = value; }
    }

    public static int LastScanHeatMap
    {
      get { return m_iLastScanHeatMap; }
      set { m_iLastScanHeatMap = value; }
    }

    #endregion

    public static int AlertThresholdForMonitoredFrequencies
    {
      get { return m_iAlertThresholdForMonitoredFrequencies; }
      set { m_iAlertThresholdForMonitoredFrequencies = value; }
    }

    public static int[] FavoriteFrequencyRawSignalStrengths
    {
      get { return m_aiFavoriteFreqsRawSignalStrengths; }
      set { m_aiFavoriteFreqsRawSignalStrengths = value; }
    }

    /// <summary>
    /// The getter returns the live array. The setter copies the first MAX_FAVORITE_FREQUENCES
    /// references of value into that array, so its identity never changes, and a shorter value
    /// array throws IndexOutOfRangeException.
    /// </summary>
    public static Favorite[] Favorites
    {
      get { return m_aoFavorites; }
      set { for (int c = 0; c < PEChartGlobals.MAX_FAVORITE_FREQUENCES; c++) m_aoFavorites[c] = value[c]; }
    }

    public static bool FULL_IsMaximaTraceVisible
    {
      get { return m_bFULL_IsMaximaTraceVisible; }
      set { m_bFULL_IsMaximaTraceVisible = value; }
    }



    public static bool FULL_IsShadowTraceVisible
    {
      get { return m_bFULL_IsShadowTraceVisible; }
      set { m_bFULL_IsShadowTraceVisible = value; }
    }


    public static bool ROI_IsMaximaTraceVisible
    {
      get { return m_bROI_IsMaximaTraceVisible; }
      set { m_bROI_IsMaximaTraceVisible = value; }
    }



    public static bool ROI_IsShadowTraceVisible
    {
      get { return m_bROI_IsShadowTraceVisible; }
      set { m_bROI_IsShadowTraceVisible = value; }
    }


    public static int[] RawSignalStrengths
    {
      get { return PEChartGlobals.m_aiRawSignalStrengths; }
      set { PEChartGlobals.m_aiRawSignalStrengths = value; }
    }

    public static int[] BestRawSignalStrengths
    {
      get { return m_aiBestRawSignalStrengths; }
      set { m_aiBestRawSignalStrengths = value; }
    }

    public static int[] PeakHoldSignalStrengths
    {
      get { return m_aiPeakHoldSignalStrengths; }
      set { m_aiPeakHoldSignalStrengths = value; }
    }

    public static int[] RoiRawSignalStrengths
    {
      get { return m_aiRoiRawSignalStrengths; }
      set { m_aiRoiRawSignalStrengths = value; }
    }

    public static int[] RoiBestRawSignalStrengths
    {
      get { return m_aiRoiBestRawSignalStrengths; }
      set { m_aiRoiBestRawSignalStrengths = value; }
    }

    public static int[] RoiPeakHoldSignalStrengths
    {
      get { return m_aiRoiPeakHoldSignalStrengths; }
      set { m_aiRoiPeakHoldSignalStrengths = value; }
    }


    public static int[] DeltaSignalStrengths
    {
      get { return m_aiDeltaSignalStrengths; }
      set { m_aiDeltaSignalStrengths = value; }
    }


    public static int[] SnapshotSignalStrengths
    {
      get { return m_aiSnapshotSignalStrengths; }
      set { m_aiSnapshotSignalStrengths = value; }
    }

    public static int[] ChannelPiechartSignalStrengths
    {
      get { return m_aiRssiAveragedChannelSignalStrengths; }
      set { m_aiRssiAveragedChannelSignalStrengths = value; }
    }

    public static CircQ CircQSpectrogram
    {
      get { return m_CircQ_Spectrogram; }
    }

    public static int ViewingHeight
    {
      get { return m_iViewingHeight; }
      set { m_iViewingHeight = value; }
    }

    public static int DegreeOfRotation
    {
      get { return m_iDegreeOfRotation; }
      set { m_iDegreeOfRotation = value; }
    }

    public static int Count_SpectrumFrequencies
    {
      get { return m_iCount_SpectrumFrequencies; }
      set { m_iCount_SpectrumFrequencies = value; }
    }


    public static int Resolution
    {
      get { return m_iResolution; }
      set { m_iResolution = value; }
    }


    public static int RoiResolution
    {
      get { return m_iRoiResolution; }
      set { m_iRoiResolution = value; }
    }

    public static int NBuckets
    {
      get { return m_iNBuckets; }
      set { m_iNBuckets = value; }
    }
    public static int NRequiredInterlacedScans
    {
      get { return m_iNRequiredInterlacedScans; }
      set { m_iNRequiredInterlacedScans = value; }
    }
    #endregion Public Properties

    /// <summary>
    /// The outer check skips locking once the instance exists. The inner check stops a thread that
    /// waited on syncRoot from running the constructor a second time, which would reset all shared
    /// state. Enter and Exit in try/finally behave like a lock statement.
    /// </summary>
    public static PEChartGlobals Instance
    {
      // double-checked locking pattern
      get
      {
        if (_Instance == null)
        {
          System.Threading.Monitor.Enter(syncRoot);
          try
          {
            if (_Instance == null)
            {
              _Instance = new PEChartGlobals();
            }
          }
          finally
          {
            System.Threading.Monitor.Exit(syncRoot);
          }
        }
        return _Instance;
      }
    }

    #region Public Methods

    /// <summary>
    /// Resets all 2000 peak-hold buckets to MIN_BASELINE_THRESHOLD, then keeps the per-point
    /// maximum over every current scan. For example, values 12, 30 and 9 at one point give 30,
    /// values all at 5 leave the floor of 7, and an empty list leaves every bucket at the floor.
    /// Buckets past PointsPerScan stay at the floor. Always returns true.
    /// </summary>
    public static bool ComputePeakHoldSignalStrengths()
    {
      for (int i = 0; i < MAX_RADIO_BUCKETS; i++)
      {
        PeakHoldSignalStrengths[i] = MIN_BASELINE_THRESHOLD;
      }
      foreach (int[] aiScan in ListOfCurrentScans)
      {
        for (int j = 0; j < PointsPerScan; j++)
        {
          if (aiScan[j] > PeakHoldSignalStrengths[j])
          {
            PeakHoldSignalStrengths[j] = aiScan[j];
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Resets the raw array to the floor, then walks the list counting rows and copies the first
    /// PointsPerScan values of row iWhichRow. It returns false, with the array left at the floor,
    /// when iWhichRow is negative or not less than the number of scans.
    /// </summary>
    public static bool ComputeRawSignalStrengths(int iWhichRow)
    {
      for (int i = 0; i < MAX_RADIO_BUCKETS; i++)
      {
        RawSignalStrengths[i] = MIN_BASELINE_THRESHOLD;
      }
      int iRow = 0;
      foreach (int[] aiScan in ListOfCurrentScans)
      {
        if (iRow == iWhichRow)
        {
          for (int j = 0; j < PointsPerScan; j++)
          {
            RawSignalStrengths[j] = aiScan[j];
          }
          return true;
        }
        iRow++;
      }
      return false;
    }

    /// <summary>
    /// Stores references to the current scans, not copies, into the shared buffer from index 0 and
    /// returns that buffer. Slots past the current count are not cleared here, so they keep
    /// whatever an earlier call stored.
    /// </summary>
    public static Object[] GetAllScans()
    {
      int iScan = 0;
      foreach (int[] aiScan in ListOfCurrentScans)
      {
        m_aoAllScans[iScan] = aiScan;
        iScan++;
      }
      return m_aoAllScans;
    }

    /// <summary>
    /// Picks a window so a heat-map row has about 100 columns: up to 100 points use window 1,
    /// otherwise the window is PointsPerScan / 100 rounded up. The count is the number of whole
    /// windows, dropping any remainder; 350 points give window 4 and 87 columns (the last 2 points
    /// unused), and 2000 points give window 20 and 100 columns.
    /// </summary>
    public static int SuggestedCountTargetCols(ref int iWindowSize)
    {
      int iCountTargetCols = 0;
      if (PointsPerScan <= MAX_WHITESPACE_SPANS)
      {
        iWindowSize = 1;
      }
      else
      {
        iWindowSize = (int)Math.Ceiling(PointsPerScan / 100.0);
      }
      iCountTargetCols = 0;
      for (int i = 0; i < PointsPerScan - (iWindowSize - 1); i += iWindowSize)
      {
        iCountTargetCols++;
      }
      return iCountTargetCols;
    }

    /// <summary>
    /// Rebuilds the heat-map rows, then sets oContourMap's column count and creates its chart. With
    /// window 1 the rows are the scan arrays themselves; otherwise each row holds iCountTargetCols
    /// values from Helper.ComputeAverage over consecutive windows. oContourMap must be non-null,
    /// and the method always returns true.
    /// </summary>
    public static bool CreateCurrentScansForHeatmap(ContourMap120 oContourMap)
    {
      int iCountTargetCols = 0;
      int iWindowSize = 0;
      int iAverage = 0;
      ListOfCurrentScansForHeatmap.Clear();
      iCountTargetCols = SuggestedCountTargetCols(ref iWindowSize);
      if (1 == iWindowSize)
      {
        ListOfCurrentScansForHeatmap.AddRange(ListOfCurrentScans);
        oContourMap.CountTargetCols = PointsPerScan;
        oContourMap.CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
        return true;
      }

      // Reused for every window and scan; each pass overwrites all iWindowSize slots before
      // averaging, so no values carry over between windows.
      int[] aiWindow = new int[iWindowSize];
      int iCol = 0;
      foreach (int[] aiScan in ListOfCurrentScans)
      {
        int[] aiAveragedScan = new int[iCountTargetCols];
        iCol = 0;
        for (int i = 0; i < PointsPerScan - (iWindowSize - 1); i += iWindowSize)
        {
          for (int j = 0; j < iWindowSize; j++)
          {
            aiWindow[j] = aiScan[i + j];
          }
          iAverage = Helper.ComputeAverage(aiWindow);
          aiAveragedScan[iCol++] = iAverage;
        }
        ListOfCurrentScansForHeatmap.Add(aiAveragedScan);
      }
      // Taken from the last processed row, where it equals iCountTargetCols; with no scans it
      // stays 0.
      oContourMap.CountTargetCols = iCol;
      oContourMap.CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
      return true;
    }

    /// <summary>
    /// Zeroes all 2000 entries, then fills the first PointsPerScan with evenly spaced frequencies
    /// starting at PerceivedStartFrequency.
    /// </summary>
    public static bool ComputeScannedFrequencies()
    {
      for (int i = 0; i < MAX_RADIO_BUCKETS; i++)
      {
        PerceivedScannedFrequencies[i] = 0f;
      }
      // The cast applies to the difference before the integer division, so the step is truncated.
      // For 88000000 to 107000000 over 100 points the step is 190000, and the last entry is
      // 106810000, one step short of the end. A PointsPerScan of 0 throws DivideByZeroException.
      int iStep = (int)(PerceivedEndFrequency - PerceivedStartFrequency) / PointsPerScan;
      PerceivedScannedFrequencies[0] = PerceivedStartFrequency;
      for (int i = 1; i < PointsPerScan; i++)
      {
        // Each entry adds the step to the previous float, so any float rounding at these
        // magnitudes carries into every later entry.
        PerceivedScannedFrequencies[i] = PerceivedScannedFrequencies[i - 1] + iStep;
      }
      return true;
    }

    #endregion Public Methods
  } //end class
  


  /// <summary>
  /// Plain Exception subclass that carries only a message.
  /// </summary>
  public class ResetSessionException : Exception {
    // a reset session exception was raised when a new exporter is selected (Quick/emb...)
    public ResetSessionException(String strMessage) : base(strMessage) {
    }
  }
  #endregion Reset exception

}
