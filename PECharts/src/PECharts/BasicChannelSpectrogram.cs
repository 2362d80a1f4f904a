/*
 * Draws a 3-D bar spectrogram on a Pe3do chart, with MAX_CHANNELS channels as subsets and
 * MAX_SWEEPS sweeps as points. CreateChart sizes the chart and allocates the static X/Y/Z buffers
 * shared by every instance. It can also seed the global circular queue with zero sweeps first. It
 * then copies the queue into the buffers, sets colours, labels, rotation and fonts, and saves the
 * chart state to a memory stream. UpdateData has no effect until that state exists: it restores
 * the state, refills the buffers from the queue in reverse sweep order, hands them to the chart
 * and saves the state again before redrawing. The title and axis-label properties write through to
 * the chart and keep copies that CreateChart writes back.
 */
using System;
using System.Drawing;
using System.IO;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;


namespace PECharts
{	
	public class BasicChannelSpectrogram
	{
        /// <summary>
        /// Number of sweeps shown, and also the stride between subsets in the flat buffers, so a
        /// point's index is sweep + MAX_SWEEPS × channel.
        /// </summary>
        public const int MAX_SWEEPS = 60;       

        /// <summary>
        /// Channel count, used as the subset count and as the second buffer dimension. The static
        /// buffers take their size from it when first allocated and are not resized afterwards.
        /// </summary>
        public static int MAX_CHANNELS = 14;

        protected BasicChannelSpectrogram m_ThisChart = null;

		protected Gigasoft.ProEssentials.Pe3do m_pe3do = null;
		protected System.Windows.Forms.Form m_ThisForm = null;
        protected PeCommon pecommon = null;     // To simplify Code        
    
		protected System.Random Rand_Num = new Random((int)DateTime.Now.Ticks);
        protected string m_strTitle = "";
        protected string m_strSubTitle = "";
        protected string m_strXAxisLabel = "" ;
        protected string m_strYAxisLabel = "" ;
        protected string m_strZAxisLabel = "" ;

        /// <summary>
        /// Flat buffers shared by every instance, each MAX_SWEEPS × MAX_CHANNELS long (840 with the
        /// values here). CreateChart allocates them once and both fill loops overwrite them in
        /// place.
        /// </summary>
        static float[] s_afMyXData = null;
        static float[] s_afMyYData = null;
        static float[] s_afMyZData = null;

		/// <summary>
		/// Subsets × points, kept in step by the NSubsets and NDataPoints setters, and passed as
		/// the element count with each buffer.
		/// </summary>
		private int	m_nTotalPoints = 0;
		/// <summary>
		/// Saved chart state. It stays null until CreateChart runs, and UpdateData returns early
		/// while it is null.
		/// </summary>
		MemoryStream m_MemoryStream = null;

        /// <summary>
        /// Same signature as UpdateData, so the call can be re-posted to the form's thread.
        /// </summary>
        private delegate void UpdateDataDelegate(Pe3do pe3do);

		public BasicChannelSpectrogram(Pe3do pe3do, System.Windows.Forms.Form frm, string strTitle, string strSubTitle)
		{
			m_pe3do = pe3do;
			m_ThisForm = frm;
			m_ThisChart = this;
            m_strTitle = strTitle;
            m_strSubTitle = strSubTitle;

			// NDataPoints is set second; each setter recomputes m_nTotalPoints from the current
			// values of both, so the total is only right after both are set. One subset per
			// channel and one point per sweep, as the data layout and the labels have it.
			NSubsets				= MAX_CHANNELS;
            NDataPoints				= MAX_SWEEPS;		// force this initial value

            pecommon                = new PeCommon(m_pe3do);
			m_MemoryStream			= null;
		}

        public BasicChannelSpectrogram ThisChart
		{
			get {return m_ThisChart; }
			set {m_ThisChart = value;}
		}
	
		/// <summary>
		/// Reads and writes the chart's subset count directly. The setter also recomputes
		/// m_nTotalPoints from the chart's current point count.
		/// </summary>
		public int NSubsets
		{
			get {return m_pe3do.PeData.Subsets; }
			set
			{
				m_pe3do.PeData.Subsets = value;
				m_nTotalPoints = m_pe3do.PeData.Subsets * m_pe3do.PeData.Points;  
			}
		}

        public int NDataPoints
        {
            get { return m_pe3do.PeData.Points; }
            set { m_pe3do.PeData.Points = value;
                    m_nTotalPoints = m_pe3do.PeData.Subsets * m_pe3do.PeData.Points;
            }
        }


		public string Title
		{
			get { return m_pe3do.PeString.MainTitle; } 
			// Also keeps a copy in m_strTitle, because CreateChart writes the stored strings back
			// to the chart. The other label properties below do the same.
			set { m_pe3do.PeString.MainTitle = m_strTitle = value; }
		}
		public string SubTitle
		{
			get { return m_pe3do.PeString.SubTitle; } 
			set { m_pe3do.PeString.SubTitle = m_strSubTitle = value; }
		}
		public string XAxisLabel
		{
			get { return m_pe3do.PeString.XAxisLabel; } 
			set { m_pe3do.PeString.XAxisLabel = m_strXAxisLabel = value;}
		}
		public string YAxisLabel
		{
			get { return m_pe3do.PeString.YAxisLabel; } 
			set { m_pe3do.PeString.YAxisLabel = m_strYAxisLabel = value;}
		}
		public string ZAxisLabel
		{
			get { return m_pe3do.PeString.ZAxisLabel; } 
			set { m_pe3do.PeString.ZAxisLabel = m_strZAxisLabel = value;}
		}

        /// <summary>
        /// Redraws the spectrogram from the current contents of the global circular queue, reusing
        /// the chart setup saved by CreateChart or by the previous update.
        /// </summary>
        public virtual void UpdateData(Pe3do pe3do)
        {
            // 4/15/07 This addresses a possible case where the form is being closed while still
            //         attempting to update.  This makes the program freeze and Task Manager
            //         reports 50% for CPU usage.
            if (m_ThisForm.InvokeRequired)
            {
                // BeginInvoke queues the call on the form's UI thread and returns at once, so the
                // update body only runs on that thread.
                m_ThisForm.BeginInvoke( new UpdateDataDelegate(UpdateData), new object[] {pe3do});
                return;
            }
            
            #region Update Data
            try
            {
                if (m_MemoryStream != null)
                {
                    // Restores the saved configuration before any new data is written on top of
                    // it.
                    pe3do.PeFunction.LoadObjectFromStream(m_MemoryStream);
                    m_MemoryStream.Flush();
                }
                else
                    return;

                // 4/15/07 Saving the PeFunction "state" saves these values which are computed on a per monitor basis.
                //         We need to restore proper gradients to allow for print previewing.
                pe3do.PeUserInterface.Scrollbar.ViewingHeight = PEChartGlobals.ViewingHeight;
                pe3do.PeUserInterface.Scrollbar.DegreeOfRotation = PEChartGlobals.DegreeOfRotation;
                pe3do.PeUserInterface.Scrollbar.HorzScrollBar = true;
                pe3do.PeUserInterface.Scrollbar.VertScrollBar = true;

                #region Update Channel Spectrogram
                object[] objSamples = PEChartGlobals.CircQSpectrogram.GetSamplesInOrder();
                float[] nSamples = (float[])objSamples[0];
                int iCnt = 0;
                int iX = 0;
                int iY = 0;
                // Sweep i counts down from MAX_SWEEPS − 1 while column iX counts up from 0, so
                // column iX takes sample set 59 − iX and X value 59 − iX. This is the reverse of
                // the order CreateChart uses.
                for (int i = (MAX_SWEEPS - 1); i >= 0; i--)
                {
                    iY = 0;
                    nSamples = (float[])objSamples[i];

                    for (int j = 0; j < MAX_CHANNELS; j++)
                    {
                        // Subset-major layout: channel j's sweeps start at position j ×
                        // MAX_SWEEPS. Example: iX = 3 and j = 2 give 3 + 60 × 2 = 123.
                        iCnt = iX + MAX_SWEEPS * iY;

                        s_afMyYData[iCnt] = nSamples[j];

                        // Z holds the channel number, X the sweep index and Y the sample value.
                        s_afMyZData[iCnt] = j;
                        s_afMyXData[iCnt] = i;
                        
                        iY++;
                    }
                    iX++;
                }
                
                // Each buffer is passed whole with m_nTotalPoints as the count. With the
                // constructor's settings that count equals the buffer length, 840.
                Api.PEvset(pe3do.PeSpecial.HObject, 2135, s_afMyXData, m_nTotalPoints);
                Api.PEvset(pe3do.PeSpecial.HObject, 2140, s_afMyYData, m_nTotalPoints);
                Api.PEvset(pe3do.PeSpecial.HObject, 2900, s_afMyZData, m_nTotalPoints);
                #endregion
                
                // Saves the state again so the next update starts from this one.
                m_MemoryStream = pe3do.PeFunction.SaveObjectToStream();	

                pe3do.PeFunction.ReinitializeResetImage();
                pe3do.Refresh();
            }
            catch (System.Exception) // overly protective, but it's OK
            {
            }
            #endregion

        }

        #region CreateChart
        /// <summary>
        /// Builds the chart from scratch. When bInitChannelSpectrogram is true, MAX_SWEEPS all-zero
        /// sweeps are pushed into the shared queue before it is read.
        /// </summary>
        public virtual void CreateChart(bool bInitChannelSpectrogram)
        {
            m_pe3do.PeData.Subsets = NSubsets;
            m_pe3do.PeData.Points = NDataPoints;

            #region Allocate the Channel Spectrogram buffers
            if (s_afMyXData == null)
            {
                s_afMyXData = new float[MAX_SWEEPS * MAX_CHANNELS];
            }
            if (s_afMyYData == null)
            {
                s_afMyYData = new float[MAX_SWEEPS * MAX_CHANNELS];
            }
            if (s_afMyZData == null)
            {
                s_afMyZData = new float[MAX_SWEEPS * MAX_CHANNELS];
            }

            if (bInitChannelSpectrogram == true)
            {
                // A single array is passed to every Add and refilled with zeros on each pass.
                float[] fChannel = new float[MAX_CHANNELS];

                for (int i = 0; i < MAX_SWEEPS; i++)
                {
                    for (int j = 0; j < MAX_CHANNELS; j++)
                        fChannel[j] = 0f;
                    PEChartGlobals.CircQSpectrogram.Add(fChannel);
                }
            }
            #endregion

            m_pe3do.PePlot.PolyMode = PolyMode.ThreeDBar;

            // Interleave for proper ColumnName->colorMap association
            #region Fill from PEChartGlobals.CircQSpectrogram (circular queue)
            object[] objSamples = PEChartGlobals.CircQSpectrogram.GetSamplesInOrder();
            float[] nSamples = (float[])objSamples[0];
            int iCnt = 0;
            int iX = 0;
            int iY = 0;
            // Here sweep i and column iX advance together, so column k holds sample set k with X
            // value k.
            for (int i = 0; i < MAX_SWEEPS; i++)
            {
                iY = 0;
                nSamples = (float[])objSamples[i];

                for (int j = 0; j < MAX_CHANNELS; j++)
                {
                    iCnt = iX + MAX_SWEEPS * iY;

                    s_afMyYData[iCnt] = nSamples[j];

                    s_afMyZData[iCnt] = j;
                    s_afMyXData[iCnt] = i;

                    iY++;
                }
                iX++;
            }

            Api.PEvset(m_pe3do.PeSpecial.HObject, 2135, s_afMyXData, m_nTotalPoints);
            Api.PEvset(m_pe3do.PeSpecial.HObject, 2140, s_afMyYData, m_nTotalPoints);
            Api.PEvset(m_pe3do.PeSpecial.HObject, 2900, s_afMyZData, m_nTotalPoints);
            #endregion 

            m_pe3do.PeColor.SubsetColors[0] = Color.FromArgb(26, 255, 122);
            m_pe3do.PeColor.SubsetColors[1] = Color.FromArgb(117, 255, 26);
            m_pe3do.PeColor.SubsetColors[2] = Color.FromArgb(83, 26, 255);
            m_pe3do.PeColor.SubsetColors[3] = Color.FromArgb(250, 167, 26);
            m_pe3do.PeColor.SubsetColors[4] = Color.FromArgb(26, 198, 254);
            m_pe3do.PeColor.SubsetColors[5] = Color.FromArgb(225, 255, 26);
            m_pe3do.PeColor.SubsetColors[6] = Color.FromArgb(26, 247, 141);
            m_pe3do.PeColor.SubsetColors[7] = Color.FromArgb(255, 150, 26);
            m_pe3do.PeColor.SubsetColors[8] = Color.FromArgb(26, 223, 198);
            m_pe3do.PeColor.SubsetColors[9] = Color.FromArgb(35, 169, 254);
            m_pe3do.PeColor.SubsetColors[10] = Color.FromArgb(255, 25, 26);
            
            // Labels are 1-based: subset 0 is shown as "Ch1" followed by two spaces.
            for(int i = 0; i < MAX_CHANNELS; i++)  
                 m_pe3do.PeString.SubsetLabels[i] = "Ch" + (i+1).ToString() + "  ";

            int iCntr2 = 0;
            // Counts i from MAX_SWEEPS down to 0, labelling every fifth value with its negative
            // and leaving the others blank. With 60 the labels read "-60", four blanks, "-55", and
            // so on down to "0".
            for (int i = MAX_SWEEPS; i >= 0; i--)
            {
                if (i % 5 == 0)
                    m_pe3do.PeString.PointLabels[iCntr2++] = (-1 * i).ToString();
                else
                    m_pe3do.PeString.PointLabels[iCntr2++] = "";
            }

            m_pe3do.PeUserInterface.Scrollbar.HorzScrollBar = true;
            m_pe3do.PeUserInterface.Scrollbar.VertScrollBar = true;
            m_pe3do.PeUserInterface.Scrollbar.ViewingHeight = PEChartGlobals.ViewingHeight;
            m_pe3do.PeUserInterface.Scrollbar.DegreeOfRotation = PEChartGlobals.DegreeOfRotation;
            m_pe3do.PeUserInterface.RotationDetail = RotationDetail.FullDetail;
            m_pe3do.PeUserInterface.RotationIncrement = RotationIncrement.IncBy1;

            m_pe3do.PePlot.Method = Gigasoft.ProEssentials.Enums.ThreeDGraphPlottingMethod.Two;
            m_pe3do.PeConfigure.ImageAdjustLeft = 0;
            m_pe3do.PeConfigure.ImageAdjustRight = 0;
            m_pe3do.PeConfigure.ImageAdjustBottom = 0;

            // Writes back the stored strings, including any set through the properties after
            // construction.
            m_pe3do.PeString.MainTitle = m_strTitle;
            m_pe3do.PeString.SubTitle = m_strSubTitle;
            m_pe3do.PeString.YAxisLabel = m_strYAxisLabel;
            m_pe3do.PeString.XAxisLabel = m_strXAxisLabel;
            m_pe3do.PeString.ZAxisLabel = m_strZAxisLabel;

            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.PlotOptions(false); // true: PieGraph, false: others
            pecommon.SetFonts();
            pecommon.SetLegendStyle(Gigasoft.ProEssentials.Enums.LegendStyle.OneLine);
            m_pe3do.PeFont.FontSize = FontSize.Small;
            m_pe3do.PeFont.SizeAxisLabelCntl = 1.5f;
            m_pe3do.PeFont.SizeGridNumberCntl = 1.5f;
            m_pe3do.PeFont.SizeLegendCntl = 1.5f;
            

            // Set the User options
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            // Free any existing buffer
            if (m_MemoryStream != null)
            {
                // Releases any earlier saved state before a new one is taken at the end of the
                // method.
                m_MemoryStream.Flush();
                m_MemoryStream.Close();
                m_MemoryStream.Dispose();
                m_MemoryStream = null;
            }

            // Create a MemoryStream
            m_MemoryStream = new MemoryStream();
            // We won't write to the file. We will save
            // the chart state to a MemoryStream
            m_MemoryStream = m_pe3do.PeFunction.SaveObjectToStream();
        }
        #endregion
	}


}
