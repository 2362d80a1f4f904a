/*
 * Holds one whitespace run as bin indices, plus the frequencies that ComputeWhitespaceSpans maps
 * those indices to. Comparisons order runs so that the widest comes first.
 */
using System;
using System.Windows.Forms;

namespace PECharts
{
   public class WhitespaceSpan : IComparable
   {
      int m_iStartIndex;
      int m_iEndIndex;
      Single m_fStartFrequency;
      Single m_fEndFrequency;
      Single m_fFrequencySpan;

      public int StartIndex
      {
         get { return m_iStartIndex; }
         set { m_iStartIndex = value; }
      }
      public int EndIndex
      {
         get { return m_iEndIndex; }
         set { m_iEndIndex = value; }
      }

      public Single StartFrequency
      {
         get { return m_fStartFrequency; }
         set { m_fStartFrequency = value; }
      }

      public Single EndFrequency
      {
         get { return m_fEndFrequency; }
         set { m_fEndFrequency = value; }
      }

      public Single FrequencySpan
      {
         get { return m_fFrequencySpan; }
         set { m_fFrequencySpan = value; }
      }

      /// <summary>
      /// Returns -1 when this span is wider, so an ascending sort lists the widest span first.
      /// Example: spans 5 and 2 compare as -1, and equal spans give 0. An obj that is not a
      /// WhitespaceSpan fails the cast, and null fails at the property access.
      /// </summary>
      int IComparable.CompareTo(object obj)
      {
         WhitespaceSpan it = (WhitespaceSpan)obj;

         // by definition, the greatest span sorts first
         if (this.FrequencySpan > it.FrequencySpan)
            return -1;
         else if (this.FrequencySpan < it.FrequencySpan)
            return 1;

         return 0;
      }      
   }
}
