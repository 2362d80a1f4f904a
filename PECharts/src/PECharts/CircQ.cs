using System;                   // for System.Math
using System.Collections;       // for generic collections
using System.Threading;         // used for acquiring and live modes

namespace PECharts
{
   /// <summary>
   /// Fixed-capacity ring of sweep rows; once full, each Add overwrites the oldest slot, and
   /// GetSamplesInOrder reads newest to oldest.
   /// </summary>
   public class CircQ
   {
      /// <summary>
      /// This class manages a circular queue of incoming array of floats .
      /// The class supports retrieving all samples in a specific order.
      /// 
      /// </summary>
      /// 



      int m_iCount;
      int m_iNextPos;
      object[] m_aoSamples;
      object[] m_aoSamples_In_Order;
      int m_iMaxSamples;



      /// <summary>
      /// Capacity must be at least 1; with zero, the first Add indexes an empty array.
      /// </summary>
      public CircQ(int iMaxSamples)
      {
         m_iMaxSamples = iMaxSamples;
         m_iCount = 0;
         m_iNextPos = 0;
         m_aoSamples = new object[iMaxSamples];
         m_aoSamples_In_Order = new object[iMaxSamples];
         Reset();
      }

      public void Reset()
      {
         m_iCount = 0;
         m_iNextPos = 0;

         // Reset the samples
         for (int i = 0; i < m_iMaxSamples; i++)
         {
            m_aoSamples[i] = null;
            m_aoSamples_In_Order[i] = null;
         }
      }

      /// <summary>
      /// Only the array reference is stored, so a caller reusing one buffer makes every slot point
      /// at the same data.
      /// </summary>
      public void Add(float[] newobj)
      {
         /// <summary>
         /// This function adds a single entry into the queue.
         /// The count reflects the number of entries in the queue up to max.
         /// </summary>
         /// 


         // Save the new sample.
         // Your code or dll will save the array-of-floats that are being streamed in.
         // Here, we save the location of the large array as our sample,
         // which effectively says "Take the data at this location and put it into the queue"

         // HOWEVER...
         // Depending on how the streaming-in occurs, you may want to make a new object
         // that contains a complete copy of the data that is streaming in -- this way,
         // you will never have a problem with a big array being streamed into the SAME location.
         // This past statement assumes that you would assign the result of a call to your dll
         // to this object[]

         m_aoSamples[m_iNextPos] = newobj;

         // Update the m_iNextPos by one so that the next older data is replaced
         m_iNextPos++;

         // If this is the first pass, update the count...
         if (m_iCount < m_iMaxSamples)
         {
            // Before the first wrap, the count equals the number of adds; for example, after 3
            // adds into 250 slots it is 3.
            m_iCount = m_iNextPos;
         }

         // If the end of the samples array was reached, wrap back to the
         // beginning of the samples array and update the count to max samples
         if (m_iNextPos >= m_iMaxSamples)
         {
            // Wrapping here keeps m_iNextPos in 0..max-1, so it always names the oldest slot once
            // the queue is full.
            m_iNextPos = 0;
            m_iCount = m_iMaxSamples;
         }
      }

      public object[] GetSamples()
      {
         /// <summary>
         /// Returns the array of samples. This data is in the order in which it
         /// was stuffed into the queue.  Generally speaking, you won't actually
         /// use this routine.  It's existance may not be necessary.
         /// </summary>

         return m_aoSamples;
      }



      public int GetCount()
      {
         return m_iCount;
      }


      /// <summary>
      /// The returned array is reused by every call, so a caller holding it sees the next call's
      /// contents; slots past GetCount keep stale entries.
      /// </summary>
      public object[] GetSamplesInOrder()
      {
         /// <summary>
         /// This function retrieves the queue in the order (newest to oldest)
         ///  that the data was originally put into the queue...
         /// </summary>

         int iNum = GetCount();

         // Walk backwards from the slot just written and wrap to the end; with max 4 and next 1,
         // the order is slots 0, 3, 2, 1.
         int i = m_iNextPos - 1;   // m_iNextPos represents the NEXT element to be stored...
         for (int Index = 0; Index < iNum; Index++)
         {
            if (i < 0)
            {
               i = m_iMaxSamples - 1;
            }

            m_aoSamples_In_Order[Index] = m_aoSamples[i];
            i--;
         }

         return m_aoSamples_In_Order;
      }
   }
}
