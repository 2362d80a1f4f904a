using System;


namespace NetPlayer
{
    /// <summary>
    /// Holds one saved frequency in hertz with its display name and signal threshold.
    /// </summary>
    public class Favorite
    {
		long m_i64Frequency;			// units are fixed at hertz
		string m_strFriendlyName;		// user provides a "pet name" for the frequency for ease of identifying the Favorite
		int m_iThreshold;				// once the signal is above the threshold it should be safe to demodulate

        public Favorite()
        { m_i64Frequency = 0;
            m_strFriendlyName = "";
            m_iThreshold = 0;
        }
        //******************************
        // PROPERTIES
        //******************************
		public long Frequency
		{ get{return m_i64Frequency;}
			set{ m_i64Frequency = value;

                if (m_strFriendlyName.Length == 0)
                {
                    // The pet name is generated only while it is still empty, so a user-supplied
                    // name survives later frequency changes; 2412000000 Hz becomes "2412 MHz".
                    m_strFriendlyName = String.Format("{0:#.##########} MHz", m_i64Frequency / 1000000.0);
                }
			}
		}
		public int Threshold
		{ get{return m_iThreshold;}
			set{m_iThreshold = value;}
		}
		public string FriendlyName
		{ get{return m_strFriendlyName;}
			set{m_strFriendlyName = value;}
		}
		
	}// end public class Favorite
}
