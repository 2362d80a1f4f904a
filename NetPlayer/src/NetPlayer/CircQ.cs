namespace NetPlayer
{
    /// <summary>
    /// Fixed-size ring buffer of sample arrays; once full, each Add overwrites the oldest entry.
    /// </summary>
    public class CircQ
    {
        private int m_iCount;      // iMax below, or less if not enough elements added (max)
        private int m_iNextPos;    // moves 0, 1 .., iMax then back to 0.  Enqueue here
        private object[] m_aoSamples;  // this is what the "queue" holds.  You may enqueue over and over and the oldest ones will get replaced to save space!
        private object[] m_aoSamples_In_Order;  // as it pops out of circular Q from iNextPos to end of the buffer followed by buffer index 0.. iNextPos
        // put them in time order, not the order they are found in the buffer.
        private int m_iMaxSamples;   // so that we can re-construct array in time order rather than buffer order

        /// <summary>
        /// iMaxSamples must be positive; zero makes the first Add index past an empty array.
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
            for (int i = 0; i < m_iMaxSamples; ++i)
            {
                m_aoSamples[i] = null;
                m_aoSamples_In_Order[i] = null;
            }

        }// end Reset
        //
        // Q
        //
        public void Add(float[] newobj)
        {
            m_aoSamples[m_iNextPos] = newobj;
            m_iNextPos++;

            // count will only go to the length specified when class instantiated
            // after this all adds will be over-written so it wont count past the array size, i.e., circular buffer.
            if (m_iCount < m_iMaxSamples)
            {
                // Before the first wrap the count equals the next write position, so 3 adds give a
                // count of 3.
                m_iCount = m_iNextPos;
            }

            if (m_iNextPos >= m_iMaxSamples)
            {  // wrap around circular buffer
                m_iNextPos = 0;
                // After the first wrap the count stays at the maximum for good.
                m_iCount = m_iMaxSamples;
            }

        }// end Add
        //
        // deQ
        //
        public object[] GetSamples()
        {
            // Returns the raw buffer in storage order, not time order, and shared with the queue.
            return m_aoSamples;

        }// end GetSamples

        public int GetCount()
        {
            return m_iCount;
        }// end GetCount

        // the caller wants the elements NOT in the order on my internal buffer but in the order the elements
        // were placed in the array.  So start at most recent element, iNextPos-1 and work back thru the buffer in the reverse order
        // until the count of elements has been put in the new buffer.
        // Also, if call occurs before the buffer has filled then I need to give him just what I have.
        public object[] GetSamplesInOrder()
        {
            int iCount = GetCount();
            // Reading starts at the newest entry and walks backwards, so index 0 of the result is
            // the newest sample.
            int iQPos = m_iNextPos-1;

            for (int i = 0; i < iCount; ++i)
            {
                if (iQPos < 0)
                {
                    // Wrap from the start of the buffer to its end; with max 4 and next position
                    // 1, the read order is 0, 3, 2, 1.
                    iQPos = m_iMaxSamples -1;
                }

                m_aoSamples_In_Order[i] = m_aoSamples[iQPos];
                iQPos--;
            }// end for do both arrays, in and out.

            // Returns the same reused array each call; entries beyond the count stay null until
            // the buffer fills.
            return m_aoSamples_In_Order;
        }// end GetSamplesInOrder





    }// end Class CircQ
}
