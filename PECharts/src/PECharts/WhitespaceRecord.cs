/*
 * Carries one whitespace's start, end and span frequencies as whole numbers. GetWhitespaces fills
 * one per detected span by rounding the float values, and GetTransmitterLocations reads them to
 * place transmitters.
 */
using System.Windows.Forms;

namespace PECharts
{
   public class WhitespaceRecord
   {
      long m_iStartFrequency;
      long m_iEndFrequency;
      long m_iFrequencySpan;

      public long StartFrequency
      {
         get { return m_iStartFrequency; }
         set { m_iStartFrequency = value; }
      }

      public long EndFrequency
      {
         get { return m_iEndFrequency; }
         set { m_iEndFrequency = value; }
      }

      public long FrequencySpan
      {
         get { return m_iFrequencySpan; }
         set { m_iFrequencySpan = value; }
      }

      public WhitespaceRecord()
      {
         m_iStartFrequency = 0;
         m_iEndFrequency = 0;
         m_iFrequencySpan = 0;
      }
   }
}
