/*
 * Holds the player's six chart controls and the PNG paths they are written to, so other code can
 * render them to image files and later delete those files. Everything is static. The chart
 * properties are filled in by whoever owns the charts. The paths are set only when the private
 * constructor runs, the first time Instance is read, which also creates the DataFiles folder under
 * the startup path. Every file write and delete happens under the shared
 * PEChartGlobals.SyncThreads lock. The report code takes the same lock before reading a PNG, so a
 * file is not read while it is being written.
 */
namespace NetPlayer
{
    using System.IO;
    using System.Windows.Forms;
    using Gigasoft.ProEssentials;

    public sealed class ChartsToFile
    {
        /// <summary>
        /// Chart controls registered through the properties below; any of them may stay null, and
        /// SaveAllChartsToFile skips the null ones.
        /// </summary>
        private static Pesgo m_pesgoTimecourseAccessPoints;
        private static Pego m_pegoDifferentialAccessPoints;
        private static Pego m_pegoChannelUsage;
        private static Pego m_pegoTimecourseChannels;
        private static Pesgo m_pesgoHeatmap;
        private static Pe3do m_pe3doChannelSpectrogram;

        /// <summary>
        /// Full PNG paths; they stay null until Instance is first read, because only the
        /// constructor assigns them.
        /// </summary>
        private static string m_strPngFilename_TimecourseAccessPoints;
        private static string m_strPngFilename_DifferentialAccessPoints;
        private static string m_strPngFilename_ChannelUsage;
        private static string m_strPngFilename_TimecourseChannels;
        private static string m_strPngFilename_Heatmap;
        private static string m_strPngFilename_ChannelSpectrogram;

        /// <summary>
        /// Marked volatile so that a thread testing _Instance outside the lock sees a fully
        /// constructed object once another thread has published it.
        /// </summary>
        private static volatile ChartsToFile _Instance;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the unlocked test avoids taking syncRoot on every read. The
        /// second test inside the lock stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static ChartsToFile Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_Instance == null)
                        {
                            _Instance = new ChartsToFile();
                        }
                    }
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Each path is StartupPath plus \DataFiles\ plus a fixed name; for a startup path of
        /// C:\App, the heatmap file is C:\App\DataFiles\Heatmap.INTERNAL_USE_ONLY.PNG.
        /// </summary>
        private ChartsToFile()
        {
            m_strPngFilename_TimecourseAccessPoints = Application.StartupPath + "\\DataFiles\\TimecourseAccessPoints.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_DifferentialAccessPoints = Application.StartupPath + "\\DataFiles\\DifferentialAccessPoints.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_ChannelUsage = Application.StartupPath + "\\DataFiles\\ChannelUsage.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_TimecourseChannels = Application.StartupPath + "\\DataFiles\\TimecourseChannels.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_Heatmap = Application.StartupPath + "\\DataFiles\\Heatmap.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_ChannelSpectrogram = Application.StartupPath + "\\DataFiles\\ChannelSpectrogram.INTERNAL_USE_ONLY.PNG";

            string strDataFolder = Application.StartupPath + "\\DataFiles";
            // CreateDirectory does nothing if the folder already exists; the folder must be in
            // place before any PngToFile call writes a file into it.
            Directory.CreateDirectory(strDataFolder);
        }

        /// <summary>
        /// Setting a chart here only changes which control later saves render; nothing is written
        /// until a Save method is called.
        /// </summary>
        public static Pesgo PesgoTimecourseAccessPoints
        {
            get
            {
                return m_pesgoTimecourseAccessPoints;
            }
            set
            {
                m_pesgoTimecourseAccessPoints = value;
            }
        }

        public static Pego PegoDifferentialAccessPoints
        {
            get
            {
                return m_pegoDifferentialAccessPoints;
            }
            set
            {
                m_pegoDifferentialAccessPoints = value;
            }
        }

        public static Pego PegoChannelUsage
        {
            get
            {
                return m_pegoChannelUsage;
            }
            set
            {
                m_pegoChannelUsage = value;
            }
        }

        public static Pego PegoTimecourseChannels
        {
            get
            {
                return m_pegoTimecourseChannels;
            }
            set
            {
                m_pegoTimecourseChannels = value;
            }
        }

        public static Pesgo PesgoHeatmap
        {
            get
            {
                return m_pesgoHeatmap;
            }
            set
            {
                m_pesgoHeatmap = value;
            }
        }

        public static Pe3do Pe3doChannelSpectrogram
        {
            get
            {
                return m_pe3doChannelSpectrogram;
            }
            set
            {
                m_pe3doChannelSpectrogram = value;
            }
        }

        /// <summary>
        /// The path setters let callers redirect output. A path set before Instance is first read
        /// is lost, because the constructor then overwrites every path.
        /// </summary>
        public static string PngFilenameTimecourseAccessPoints
        {
            get
            {
                return m_strPngFilename_TimecourseAccessPoints;
            }
            set
            {
                m_strPngFilename_TimecourseAccessPoints = value;
            }
        }

        public static string PngFilenameDifferentialAccessPoints
        {
            get
            {
                return m_strPngFilename_DifferentialAccessPoints;
            }
            set
            {
                m_strPngFilename_DifferentialAccessPoints = value;
            }
        }

        public static string PngFilenameChannelUsage
        {
            get
            {
                return m_strPngFilename_ChannelUsage;
            }
            set
            {
                m_strPngFilename_ChannelUsage = value;
            }
        }

        public static string PngFilenameTimecourseChannels
        {
            get
            {
                return m_strPngFilename_TimecourseChannels;
            }
            set
            {
                m_strPngFilename_TimecourseChannels = value;
            }
        }

        public static string PngFilenameHeatmap
        {
            get
            {
                return m_strPngFilename_Heatmap;
            }
            set
            {
                m_strPngFilename_Heatmap = value;
            }
        }

        public static string PngFilenameChannelSpectrogram
        {
            get
            {
                return m_strPngFilename_ChannelSpectrogram;
            }
            set
            {
                m_strPngFilename_ChannelSpectrogram = value;
            }
        }

        /// <summary>
        /// Removes whichever of the six PNGs exist. Holding SyncThreads keeps a delete from
        /// overlapping a save or a report read. A path that is still null makes File.Exists return
        /// false, so that file is skipped.
        /// </summary>
        public static void DeleteAllCharts()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                if (File.Exists(m_strPngFilename_TimecourseAccessPoints))
                {
                    File.Delete(m_strPngFilename_TimecourseAccessPoints);
                }
                if (File.Exists(m_strPngFilename_DifferentialAccessPoints))
                {
                    File.Delete(m_strPngFilename_DifferentialAccessPoints);
                }
                if (File.Exists(m_strPngFilename_ChannelUsage))
                {
                    File.Delete(m_strPngFilename_ChannelUsage);
                }
                if (File.Exists(m_strPngFilename_TimecourseChannels))
                {
                    File.Delete(m_strPngFilename_TimecourseChannels);
                }
                if (File.Exists(m_strPngFilename_Heatmap))
                {
                    File.Delete(m_strPngFilename_Heatmap);
                }
                if (File.Exists(m_strPngFilename_ChannelSpectrogram))
                {
                    File.Delete(m_strPngFilename_ChannelSpectrogram);
                }
            }
        }

        /// <summary>
        /// Writes each registered chart to its PNG at 1024 by 240 and skips charts left null. All
        /// six are written in one lock hold, so a reader waiting on SyncThreads sees the files
        /// either as they were before this call or as they are after it.
        /// </summary>
        public static void SaveAllChartsToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                if (PesgoTimecourseAccessPoints != null)
                {
                    PesgoTimecourseAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseAccessPoints);
                }
                if (PegoDifferentialAccessPoints != null)
                {
                    PegoDifferentialAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_DifferentialAccessPoints);
                }
                if (PegoChannelUsage != null)
                {
                    PegoChannelUsage.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelUsage);
                }
                if (PegoTimecourseChannels != null)
                {
                    PegoTimecourseChannels.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseChannels);
                }
                if (PesgoHeatmap != null)
                {
                    PesgoHeatmap.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_Heatmap);
                }
                if (Pe3doChannelSpectrogram != null)
                {
                    Pe3doChannelSpectrogram.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelSpectrogram);
                }
            }
        }

        /// <summary>
        /// Unlike SaveAllChartsToFile, the single-chart saves have no null test. The matching chart
        /// property must be set before calling, and the paths must already have been assigned
        /// through Instance.
        /// </summary>
        public static void SaveTimecourseAccessPointsChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                PesgoTimecourseAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseAccessPoints);
            }
        }

        public static void SaveDifferentialAccessPointsChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                PegoDifferentialAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_DifferentialAccessPoints);
            }
        }

        public static void SaveChannelUsageChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                PegoChannelUsage.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelUsage);
            }
        }

        public static void SaveTimecourseChannelsChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                PegoTimecourseChannels.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseChannels);
            }
        }

        /// <summary>
        /// Same pattern for the heatmap; the PNG is overwritten in place at the fixed path that the
        /// report's heatmap page reads.
        /// </summary>
        public static void SaveHeatmapChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                PesgoHeatmap.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_Heatmap);
            }
        }

        public static void SaveChannelSpectrogramChartToFile()
        {
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                Pe3doChannelSpectrogram.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelSpectrogram);
            }
        }
    }
}
