/*
 * Holds the settings of one acquisition session as plain properties with no validation.
 * WREngineImports.CallResetThisSession reads them, sends the favorite frequencies first, and then
 * sends the remaining values as strings in a fixed order.
 */
using System;

namespace DllImports
{
	public class DaqSessionParameters
	{
		public const int MAX_FAVORITE_FREQUENCIES = 10;

		/// <summary>
		/// The array is allocated here with MAX_FAVORITE_FREQUENCIES slots, all zero. The null
		/// check always passes at construction, because the field has no initializer.
		/// </summary>
		public DaqSessionParameters()
		{
			if (null == m_aiFavoriteFrequencies)
			{
				m_aiFavoriteFrequencies = new Int64[MAX_FAVORITE_FREQUENCIES];
			}
		}
		public int PointsPerScan
		{
			get
			{
				return m_iPointsPerScan;
			}

			set
			{
				m_iPointsPerScan = value;
			}
		}

		public int Resolution
		{
			get
			{
				return m_iResolution;
			}

			set
			{
				m_iResolution = value;
			}
		}
		public int RoiResolution
		{
			get
			{
				return m_iRoiResolution;
			}

			set
			{
				m_iRoiResolution = value;
			}
		}
		public Int64 StartFrequency
		{
			get
			{
				return m_iStartFrequency;
			}

			set
			{
				m_iStartFrequency = value;
			}
		}
		public Int64 EndFrequency
		{
			get
			{
				return m_iEndFrequency;
			}

			set
			{
				m_iEndFrequency = value;
			}
		}
		public Int64 RoiStartFrequency
		{
			get
			{
				return m_iRoiStartFrequency;
			}

			set
			{
				m_iRoiStartFrequency = value;
			}
		}
        public Int64 RoiEndFrequency
		{
			get
			{
				return m_iRoiEndFrequency;
			}

			set
			{
				m_iRoiEndFrequency = value;
			}
		}
		public int IFGain
		{
			get
			{
				return m_iIFGain;
			}

			set
			{
				m_iIFGain = value;
			}
		}

		public Int64[] FavoriteFrequencies
		{
			get
			{
				return m_aiFavoriteFrequencies;
			}

			set
			{
				m_aiFavoriteFrequencies = value;
			}
		}

		/// <summary>
		/// This count of favorites to send is stored apart from both the array and
		/// MAX_FAVORITE_FREQUENCIES, and it starts at 0, so no favorites are sent until it is set.
		/// It must not exceed FavoriteFrequencies.Length, or the send loop throws.
		/// </summary>
		public int MaxFavoriteFrequencies
		{
			get
			{
				return m_iMaxFavoriteFrequencies;
			}

			set
			{
				m_iMaxFavoriteFrequencies = value;
			}
		}



		private int m_iPointsPerScan;
		private int m_iResolution;
		private int m_iRoiResolution;
		private Int64 m_iStartFrequency;
		private Int64 m_iEndFrequency;
		private Int64 m_iRoiStartFrequency;
		private Int64 m_iRoiEndFrequency;
		private int m_iIFGain;
		private Int64[] m_aiFavoriteFrequencies;
		private int m_iMaxFavoriteFrequencies;
	}
}
