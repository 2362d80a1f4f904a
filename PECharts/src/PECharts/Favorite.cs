using System;
using System.Windows.Forms;

namespace PECharts
{
   /// <summary>
   /// This class manages the Favorite frequency.  Note that multiple favorites
   /// can be can be captured in a collection for your configuration.
   /// </summary>
   public class Favorite
   {
      float m_fPerceivedFrequency;
      string m_strFriendlyName;
      
      public Favorite()
      {
         m_fPerceivedFrequency = 0;
         m_strFriendlyName = "";
      }

      /// <summary>
      /// The first nonzero assignment sets a default MHz name if none exists; later frequency
      /// changes leave that name unchanged.
      /// </summary>
      public float PerceivedFrequency
      {
         get { return m_fPerceivedFrequency; }
         set 
         { 
            m_fPerceivedFrequency = value;
            if (m_strFriendlyName.Length == 0)
            {
               // For example, 101500000 Hz becomes "101.5 MHz".
               m_strFriendlyName = String.Format("{0:#.##########} MHz", m_fPerceivedFrequency / 1000000.0);
            }
         }
      }

      public string FriendlyName
      {
         get { return m_strFriendlyName; }
         set { m_strFriendlyName = value; }
      }

   }
}
