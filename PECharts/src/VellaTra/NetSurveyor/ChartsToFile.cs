/*
 * Holds process-wide references to six ProEssentials chart controls and a fixed PNG path for each,
 * so the charts can be written to disk and later read back as images. Callers assign the chart
 * properties and then call SaveAllChartsToFile, which exports every chart to its path.
 * CreateReport then loads those paths into PDF pages, and DeleteAllCharts removes the same files
 * between sessions. All state is static, and the singleton's constructor only fills in the paths
 * and creates the DataFiles folder, so Instance must be read once before any path is used.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;

using Gigasoft.ProEssentials;


namespace VellaTra.NetSurveyor
{
    //--------------------------------------------------------------------------------
    // This Singleton stores all ChartsToFile PEChart Y references (to pass to
    // PDF Converter) to dynamically generate chart data for PDF reports.
    //--------------------------------------------------------------------------------
    public sealed class ChartsToFile 
    {
        //--------------------------------------------------------------------------------
        // Storage Classes :
        //--------------------------------------------------------------------------------
        private static Pesgo m_pesgoTimecourseAccessPoints = null;
        /// <summary>
        /// Each chart field pairs with the filename field of the same suffix below. All of them
        /// start null and stay so until a caller assigns them through the matching static property.
        /// </summary>
        private static Pego  m_pegoDifferentialAccessPoints = null;
        private static Pego  m_pegoChannelUsage = null;
        private static Pego  m_pegoTimecourseChannels = null;
        private static Pesgo m_pesgoHeatmap = null;
        private static Pe3do m_pe3doChannelSpectrogram = null;

        //--------------------------------------------------------------------------------
        // Storage for Output Filenames :
        //--------------------------------------------------------------------------------
        private static string m_strPngFilename_TimecourseAccessPoints = null;
        /// <summary>
        /// These paths are null until the private constructor runs. If Instance has never been
        /// read, File.Exists in DeleteAllCharts receives null, returns false and skips that file.
        /// </summary>
        private static string m_strPngFilename_DifferentialAccessPoints = null;
        private static string m_strPngFilename_ChannelUsage = null;
        private static string m_strPngFilename_TimecourseChannels = null;
        private static string m_strPngFilename_Heatmap = null;
        private static string m_strPngFilename_ChannelSpectrogram = null;

        //--------------------------------------------------------------------------------
        private static object syncRoot = new Object();
        /// <summary>
        /// volatile keeps a thread that skips the lock from seeing a reference to an instance whose
        /// constructor has not finished.
        /// </summary>
        private static volatile ChartsToFile _Instance;
        
        //--------------------------------------------------------------------------------
        public static ChartsToFile Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second null check covers a thread that waited on the lock while
                        // another thread created the instance, so the constructor runs only once.
                        if (_Instance == null)
                            _Instance = new ChartsToFile();
                    }
                }
                return _Instance;
            }
        }
        
        //--------------------------------------------------------------------------------
        private ChartsToFile()
        {
            // The constructor overwrites all six static paths, so a path assigned through a setter
            // before Instance is first read is replaced here. Every path sits under
            // Application.StartupPath\DataFiles, the same folder the recording dialog uses.
            m_strPngFilename_TimecourseAccessPoints = Application.StartupPath + "\\DataFiles\\TimecourseAccessPoints.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_DifferentialAccessPoints = Application.StartupPath + "\\DataFiles\\DifferentialAccessPoints.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_ChannelUsage = Application.StartupPath + "\\DataFiles\\ChannelUsage.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_TimecourseChannels = Application.StartupPath + "\\DataFiles\\TimecourseChannels.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_Heatmap = Application.StartupPath + "\\DataFiles\\Heatmap.INTERNAL_USE_ONLY.PNG";
            m_strPngFilename_ChannelSpectrogram = Application.StartupPath + "\\DataFiles\\ChannelSpectrogram.INTERNAL_USE_ONLY.PNG";

            //--------------------------------------------------------
            // Verify that the directory storing the PNG files exist
            //--------------------------------------------------------
            string strWorkingDir = Application.StartupPath + "\\DataFiles";
            // CreateDirectory does nothing when the folder already exists. It ensures that later
            // PNG writes into DataFiles do not fail because the folder is missing.
            Directory.CreateDirectory(strWorkingDir);

        }
        
        //--------------------------------------------------------------------------------
        public static Pesgo PesgoTimecourseAccessPoints
		{
			// These static properties read and write the shared fields directly, with no lock and
			// no null check, and they work without an instance.
			get { return m_pesgoTimecourseAccessPoints; }
			set { m_pesgoTimecourseAccessPoints = value; }
		}

        //--------------------------------------------------------------------------------
        public static Pego PegoDifferentialAccessPoints
        {
            get { return m_pegoDifferentialAccessPoints; }
            set { m_pegoDifferentialAccessPoints = value; }
        }

        //--------------------------------------------------------------------------------
        public static Pego PegoChannelUsage
        {
            get { return m_pegoChannelUsage; }
            set { m_pegoChannelUsage = value; }
        }

        //--------------------------------------------------------------------------------
        public static Pego PegoTimecourseChannels
        {
            get { return m_pegoTimecourseChannels; }
            set { m_pegoTimecourseChannels = value; }
        }

        //--------------------------------------------------------------------------------
        public static Pesgo PesgoHeatmap
        {
            get { return m_pesgoHeatmap; }
            set { m_pesgoHeatmap = value; }
        }

        //--------------------------------------------------------------------------------
        public static Pe3do Pe3doChannelSpectrogram
        {
            get { return m_pe3doChannelSpectrogram; }
            set { m_pe3doChannelSpectrogram = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameTimecourseAccessPoints
        {
            // A setter redirects one chart's PNG. CreateReport reads the path back through the
            // same getter, so a change applies to both the save and the later load.
            get { return m_strPngFilename_TimecourseAccessPoints; }
            set { m_strPngFilename_TimecourseAccessPoints = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameDifferentialAccessPoints
        {
            get { return m_strPngFilename_DifferentialAccessPoints; }
            set { m_strPngFilename_DifferentialAccessPoints = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameChannelUsage
        {
            get { return m_strPngFilename_ChannelUsage; }
            set { m_strPngFilename_ChannelUsage = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameTimecourseChannels
        {
            get { return m_strPngFilename_TimecourseChannels; }
            set { m_strPngFilename_TimecourseChannels = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameHeatmap
        {
            get { return m_strPngFilename_Heatmap; }
            set { m_strPngFilename_Heatmap = value; }
        }

        //--------------------------------------------------------------------------------
        public static string PngFilenameChannelSpectrogram
        {
            get { return m_strPngFilename_ChannelSpectrogram; }
            set { m_strPngFilename_ChannelSpectrogram = value; }
        }


        //--------------------------------------------------------------------------------
        // Delete ChartsToFile -- it deletes PNG files from the DataFiles folder.
        // Do this before/after an acquisition session -- so that the PDF save will
        // not accidentally find old PNG files and add them to the PDF result.
        //--------------------------------------------------------------------------------
        public static void DeleteAllCharts()
        {
            //-----------------------------------------------------------
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                // Holding PEChartGlobals.SyncThreads, the same lock taken by SaveAllChartsToFile
                // and CreateReport.DrawChart, keeps a delete from running while a PNG is being
                // written or loaded. Each file is checked on its own, so a missing one is skipped
                // and the rest are still removed.
                if (File.Exists(m_strPngFilename_TimecourseAccessPoints) == true)
                {
                    File.Delete(m_strPngFilename_TimecourseAccessPoints);
                }

                if (File.Exists(m_strPngFilename_DifferentialAccessPoints) == true)
                {
                    File.Delete(m_strPngFilename_DifferentialAccessPoints);
                }

                if (File.Exists(m_strPngFilename_ChannelUsage) == true)
                {
                    File.Delete(m_strPngFilename_ChannelUsage);
                }

                if (File.Exists(m_strPngFilename_TimecourseChannels) == true)
                {
                    File.Delete(m_strPngFilename_TimecourseChannels);
                }

                if (File.Exists(m_strPngFilename_Heatmap) == true)
                {
                    File.Delete(m_strPngFilename_Heatmap);
                }

                if (File.Exists(m_strPngFilename_ChannelSpectrogram) == true)
                {
                    File.Delete(m_strPngFilename_ChannelSpectrogram);
                }
            }

        } // DeleteAllCharts()

        //--------------------------------------------------------------------------------
        public static void SaveAllChartsToFile()
        {
            // Under the shared lock, each of the six charts is exported in turn at 1024 by 240 to
            // its fixed path. Every chart property must be assigned beforehand because each one is
            // dereferenced directly. If one export throws, the charts after it in this list are
            // not written. DrawChart later scales each image into a 580 by 240 area, and a missing
            // file there just leaves that page's box empty.
            lock (PECharts.PEChartGlobals.SyncThreads)
            {
                //--------------------------------------------------------
                // Save the "testing" image to the local file system :
                //--------------------------------------------------------
                PesgoTimecourseAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseAccessPoints);

                //--------------------------------------------------------
                PegoDifferentialAccessPoints.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_DifferentialAccessPoints);

                //--------------------------------------------------------
                PegoChannelUsage.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelUsage);

                //--------------------------------------------------------
                PegoTimecourseChannels.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_TimecourseChannels);

                //--------------------------------------------------------
                PesgoHeatmap.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_Heatmap);

                //--------------------------------------------------------
                Pe3doChannelSpectrogram.PeFunction.Image.PngToFile(1024, 240, m_strPngFilename_ChannelSpectrogram);

            }

        } // SaveAllChartsToFile()

    } // class ChartsToFile

}
