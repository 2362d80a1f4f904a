/*
 * Finds runs of sweep bins with no detected signal and places synthetic transmitters inside them.
 * ComputeWhitespaceSpans walks PEChartGlobals.WhiteSpaceBitmap through GetNextWhitespaceSpan,
 * storing each run's bin indices and then its frequencies. GetWhitespaces copies up to 100 runs
 * into WhitespaceRecord objects. GetTransmitterLocations runs both steps, fits as many
 * transmitters of the given bandwidth and spacing as each run allows, and may thin them to an even
 * spread. It then draws at most 24 flat blocks into the caller's signal-strength array. All state
 * is static, so every caller shares the same spans and counts.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PECharts
{
   public class WhitespaceMgr
   {
      /// <summary>
      /// Caps both the stored spans and the transmitters placed; ComputeWhitespaceSpans also clears
      /// PointsPerScan entries of the span array, so PointsPerScan must not exceed this value.
      /// </summary>
      const int MAX_TRANSMITTERS = 2000;
      /// <summary>
      /// Most transmitters kept and drawn; the equal-spacing pass writes exactly this many entries
      /// into the caller's index array.
      /// </summary>
      const int MAX_ROWS = 24;
      const int SIGNAL_THRESHOLD_MED = 200;

      /// <summary>
      /// These fields are static, so constructing a new WhitespaceMgr replaces the shared arrays
      /// and zeroes both counts, discarding earlier results.
      /// </summary>
      static WhitespaceSpan[] m_aoWhitespaceSpans;
      static int m_iCount_WhiteSpaceSpans;
      static int[] m_aiTransmitterSignalStrengths;
      static int m_iCount_Transmitters;

      public WhitespaceMgr()
      {
         m_aoWhitespaceSpans = new WhitespaceSpan[MAX_TRANSMITTERS];
         for (int i = 0; i < MAX_TRANSMITTERS; i++)
         {
            // Every slot is filled up front because ComputeWhitespaceSpans writes into existing
            // entries rather than creating them.
            m_aoWhitespaceSpans[i] = new WhitespaceSpan();
         }

         m_aoWhitespaceSpans.Initialize();
         m_iCount_WhiteSpaceSpans = 0;

         m_aiTransmitterSignalStrengths = new int[MAX_TRANSMITTERS];
         m_aiTransmitterSignalStrengths.Initialize();
         m_iCount_Transmitters = 0;
      }

      /// <summary>
      /// Searches from iIndex for the first bin whose bitmap value is 0, then extends iEndIndex
      /// while the following bins are also 0. Example with PointsPerScan 5 and bitmap 1,0,0,1,0: a
      /// search from 0 returns true with span 1..2. A lone 0 in the final bin starts no inner loop,
      /// so a search from 3 returns false and that bin is not reported.
      /// </summary>
      static bool GetNextWhitespaceSpan(int iIndex, ref int iStartIndex, ref int iEndIndex)
      {
         for (int w = iIndex; w < PEChartGlobals.PointsPerScan; w++)
         {
            if (PEChartGlobals.WhiteSpaceBitmap[w] == 0)  // SIGNAL NOT DETECTED
            {
               iStartIndex = w;
               iEndIndex = w;
               for (int x = w + 1; x < PEChartGlobals.PointsPerScan; x++)
               {
                  if (PEChartGlobals.WhiteSpaceBitmap[x] == 0)  // SIGNAL NOT DETECTED
                  {
                     iEndIndex++;
                     if (x == PEChartGlobals.PointsPerScan - 1)
                     {
                        return true;
                     }
                  }
                  else
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      public static int CountWhiteSpaceSpans
      {
         get { return m_iCount_WhiteSpaceSpans; }
         set { m_iCount_WhiteSpaceSpans = value; }
      }

      /// <summary>
      /// If this is set to null, the next ComputeWhitespaceSpans call allocates a fresh array.
      /// </summary>
      public static WhitespaceSpan[] WhiteSpaceSpans
      {
         get { return m_aoWhitespaceSpans; }
         set { m_aoWhitespaceSpans = value; }
      }

      /// <summary>
      /// The early return for narrow bins in GetTransmitterLocations does not reset this, so it can
      /// differ from that call's return value.
      /// </summary>
      public static int CountTransmitters
      {
         get { return m_iCount_Transmitters; }
         set { m_iCount_Transmitters = value; }
      }

      //////////////////////////////////////
      // Brownfield Analysis              //
      //////////////////////////////////////
      public static int ComputeWhitespaceSpans()
      {
         if (null == m_aoWhitespaceSpans)
         {
            m_aoWhitespaceSpans = new WhitespaceSpan[MAX_TRANSMITTERS];
            for (int ctr = 0; ctr < MAX_TRANSMITTERS; ctr++)
            {
               m_aoWhitespaceSpans[ctr] = new WhitespaceSpan();
            }

            m_aoWhitespaceSpans.Initialize();
            for (int ctr = 0; ctr < PEChartGlobals.PointsPerScan; ctr++)
            {
               m_aoWhitespaceSpans[ctr].StartIndex = 0;
               m_aoWhitespaceSpans[ctr].EndIndex = 0;
               m_aoWhitespaceSpans[ctr].StartFrequency = 0;
               m_aoWhitespaceSpans[ctr].EndFrequency = 0;
               m_aoWhitespaceSpans[ctr].FrequencySpan = 0;
            }
         }
         else
         {
            for (int ctr = 0; ctr < PEChartGlobals.PointsPerScan; ctr++)
            {
               m_aoWhitespaceSpans[ctr].StartIndex = 0;
               m_aoWhitespaceSpans[ctr].EndIndex = 0;
               m_aoWhitespaceSpans[ctr].StartFrequency = 0;
               m_aoWhitespaceSpans[ctr].EndFrequency = 0;
               m_aoWhitespaceSpans[ctr].FrequencySpan = 0;
            }
         }
         m_iCount_WhiteSpaceSpans = 0;

         // Examine the results to see how many whitespaces were detected and where they occurred
         int iEndIndex = 0;
         int iNext = 0;
         // Each pass resumes one bin after the previous run's end. Runs are separated by nonzero
         // bins, so at most half the bins, rounded up, become spans.
         do
         {
            if (false == GetNextWhitespaceSpan(iNext, ref iNext, ref iEndIndex))
            {
               // If there's not a next white space remaining in the sweep,
               // then stop the loop
               break;
            }

            m_aoWhitespaceSpans[m_iCount_WhiteSpaceSpans].StartIndex = iNext;
            m_aoWhitespaceSpans[m_iCount_WhiteSpaceSpans].EndIndex = iEndIndex;
            m_iCount_WhiteSpaceSpans++;
            iNext = iEndIndex + 1;
         } while (iNext < PEChartGlobals.PointsPerScan - 1);

         if (m_iCount_WhiteSpaceSpans > 0)
         {
            for (int ctr = 0; ctr < m_iCount_WhiteSpaceSpans; ctr++)
            {
               // A one-bin span gets FrequencySpan 0.
               m_aoWhitespaceSpans[ctr].StartFrequency = PEChartGlobals.PerceivedScannedFrequencies[m_aoWhitespaceSpans[ctr].StartIndex];
               m_aoWhitespaceSpans[ctr].EndFrequency = PEChartGlobals.PerceivedScannedFrequencies[m_aoWhitespaceSpans[ctr].EndIndex];
               m_aoWhitespaceSpans[ctr].FrequencySpan = m_aoWhitespaceSpans[ctr].EndFrequency - m_aoWhitespaceSpans[ctr].StartFrequency;
            }
         }

         return m_iCount_WhiteSpaceSpans;
      }

      /// <summary>
      /// Appends to the list without clearing it. It returns false when there are no spans or when
      /// a conversion throws; records added before the failure stay in the list.
      /// </summary>
      public static bool GetWhitespaces(ref  System.Collections.ArrayList aoListWhiteSpaces)
      {
         int iMaxWhitespaceSpans = Math.Min(100, m_iCount_WhiteSpaceSpans);

         // Check for valid input
         if (iMaxWhitespaceSpans < 1)
            return false;

         try
         {
            for (int ctr = 0; ctr < iMaxWhitespaceSpans; ctr++)
            {
               WhitespaceRecord oWhitespaceRecord = new WhitespaceRecord();
               // The fixed format has no decimal places, so each float becomes whole-number text
               // that is parsed back as a long.
               oWhitespaceRecord.StartFrequency = System.Convert.ToInt64(string.Format("{0:0000000000}", m_aoWhitespaceSpans[ctr].StartFrequency));
               oWhitespaceRecord.EndFrequency = System.Convert.ToInt64(string.Format("{0:0000000000}", m_aoWhitespaceSpans[ctr].EndFrequency));
               oWhitespaceRecord.FrequencySpan = System.Convert.ToInt64(string.Format("{0:0000000000}", m_aoWhitespaceSpans[ctr].FrequencySpan));
               aoListWhiteSpaces.Add(oWhitespaceRecord);
            }
         }
         catch (Exception)
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// This routine computes the index of the first scanned frequency at or above the requested frequency.
      /// </summary>
      /// <param name="i64SomeFreq">Frequency whose index is requested</param>
      static private int GetIndexInScannedFrequencies(long i64SomeFreq)
      {
         // Example: with scanned frequencies 100, 200 and 300, a request of 150 returns 1, while
         // 350 matches nothing and falls back to index 2.
         int iIndex = -1;
         for (int ctr = 0; ctr < PEChartGlobals.PointsPerScan; ctr++)
         {
            if (i64SomeFreq <= PEChartGlobals.PerceivedScannedFrequencies[ctr])
            {
               iIndex = ctr;
               break;
            }
         }

         if (iIndex == -1)
         {
            // If no scanned frequency is high enough, use the last index.
            iIndex = PEChartGlobals.PointsPerScan - 1;      
         }
         return iIndex;
      }


      /// <summary>
      /// Places synthetic transmitters into the detected white spaces and builds
      /// their signal strengths across the sweep.
      /// </summary>
      static public int GetTransmitterLocations(
         double dTransmitterBandWidth, int iSpacingBetweenTransmitters,
         ref int[] aiSignalStrengths, 
         ref int[] aiIndices_MidFrequencies,
         bool bSpaceTransmittersEqually)
      {
         // The caller's index array needs a slot for every transmitter placed, up to
         // MAX_TRANSMITTERS, and at least MAX_ROWS slots when equal spacing is on.
         // aiSignalStrengths needs PointsPerScan slots.
         if (null == m_aiTransmitterSignalStrengths)
         {
            m_aiTransmitterSignalStrengths = new int[MAX_TRANSMITTERS];
         }

         m_aiTransmitterSignalStrengths.Initialize();
         m_iCount_Transmitters = 0;


         long iStartFreq = 0;
         int iIndexStart = 0;

         // Run over ALL the white space spans and create synthetic transmitters at the midpoint...
         ComputeWhitespaceSpans();

         System.Collections.ArrayList aoListWhiteSpaces = new ArrayList();
         aoListWhiteSpaces.Clear();
         if (GetWhitespaces(ref aoListWhiteSpaces))
         {
            foreach (WhitespaceRecord WhiteRec in aoListWhiteSpaces)
            {

               if (m_iCount_Transmitters >= MAX_TRANSMITTERS)
               {
                  m_iCount_Transmitters = MAX_TRANSMITTERS;
                  break;
               }

               // Whitespaces that are too narrow are definitely ignored by this algorithm!
               if (WhiteRec.FrequencySpan >= dTransmitterBandWidth)
               {
                  // A span wide enough for one transmitter but narrower than two plus a gap gets
                  // one transmitter, half a bandwidth above its start. Example: with bandwidth
                  // 6,000,000 and spacing 1,000,000, this covers spans from 6,000,000 up to just
                  // below 13,000,000.
                  if (WhiteRec.FrequencySpan < 2.0 * dTransmitterBandWidth + iSpacingBetweenTransmitters)
                  {
                     iStartFreq =
                        WhiteRec.StartFrequency +
                        (long)(dTransmitterBandWidth / 2);
                     iIndexStart = GetIndexInScannedFrequencies(iStartFreq);
                     aiIndices_MidFrequencies[m_iCount_Transmitters] = iIndexStart;
                     m_iCount_Transmitters++;
                  }
                  else
                  {
                     // iStep ends as the largest n for which n bandwidths plus n-1 gaps still fit.
                     // Example: span 20,000,000, bandwidth 6,000,000, spacing 1,000,000.
                     // 13,000,000 fits, 20,000,000 fits because it is not below the span, and
                     // 27,000,000 does not, so iStep is 3.
                     int iStep = 1;
                     for (int z = 1; z < MAX_TRANSMITTERS; z++)
                     {
                        if (
                           WhiteRec.FrequencySpan <
                           (z + 1) * dTransmitterBandWidth +
                           z * iSpacingBetweenTransmitters)
                        {
                           break;
                        }
                        iStep++;
                     }

                     // We could end up with too many transmitters because the step distance
                     // is computed by the iSpacingBetweenChannels.  Don't exceed the allowed 
                     // maximum.
                     for (int j = 0; j < iStep; j++)
                     {
                        // For the example above, the centres fall at start plus 3,000,000,
                        // 10,000,000 and 17,000,000.
                        iStartFreq =
                           WhiteRec.StartFrequency +
                           (long)(j * (dTransmitterBandWidth + iSpacingBetweenTransmitters))
                           + (long)(dTransmitterBandWidth / 2);

                        iIndexStart = GetIndexInScannedFrequencies(iStartFreq);

                        aiIndices_MidFrequencies[m_iCount_Transmitters] = iIndexStart;
                        m_iCount_Transmitters++;

                        if (m_iCount_Transmitters >= MAX_TRANSMITTERS)
                        {
                           m_iCount_Transmitters = MAX_TRANSMITTERS;
                           break;
                        }
                     }
                  }
               }
            }


            // Takes every iSpacing-th index into a temporary array, then copies its first MAX_ROWS
            // entries back. Example: 50 transmitters give iSpacing 2 and pick entries 0, 2, up to
            // 48. With 10 transmitters, slots 10 to 23 receive zeros, but the count stays 10, so
            // those slots are never drawn.
            if (bSpaceTransmittersEqually)
            {
               // For green-field development, it is sufficient to space the transmitters EQUALLY-DISTANT from one another...
               int iSpacing = 1;
               iSpacing = m_iCount_Transmitters / MAX_ROWS;
               if (iSpacing < 1) { iSpacing = 1; }

               int[] iaTemp = new int[MAX_TRANSMITTERS];
               iaTemp.Initialize();
               int itr = 0; 
               if (m_iCount_Transmitters > 0)
               {
                  for (int ctr = 0; ctr < m_iCount_Transmitters; ctr += iSpacing)
                  {
                     if (0 == ctr)
                        iaTemp[0] = aiIndices_MidFrequencies[0];
                     else
                        iaTemp[itr] = aiIndices_MidFrequencies[ctr];

                     itr++;
                  }

                  for (int ctr = 0; ctr < MAX_ROWS; ctr++)
                  {
                     aiIndices_MidFrequencies[ctr] = iaTemp[ctr];
                  }
               }
            }

            // We're building a chart 24 transmitters long, so that's our limit..
            if (m_iCount_Transmitters > MAX_ROWS)
            {
               // Without thinning, the first 24 transmitters placed, in span order, are kept.
               m_iCount_Transmitters = MAX_ROWS;
            }


            // Spread the complete set of transmitter signal strengths across the spectrum, overlaying any "background noise"
            if (m_iCount_Transmitters > 0)
            {
               // Put the baseline everywhere...
               for (int ctr = 0; ctr < PEChartGlobals.PointsPerScan; ctr++)
               {
                  // The baseline is written before the bin-width check, so the early return below
                  // still leaves the whole array at baseline.
                  aiSignalStrengths[ctr] = PEChartGlobals.MIN_BASELINE_THRESHOLD;
               }

               // Deal with the case where the ROI is too small to capture BW well...
               double dFrequencySpanPerBin = 0;
               dFrequencySpanPerBin = (
                  PEChartGlobals.PerceivedEndFrequency -
                  PEChartGlobals.PerceivedStartFrequency) /
                  PEChartGlobals.PointsPerScan;

               // Bins narrower than 100 (Hz, judging by the MHz titles elsewhere) end the call
               // with 0 and no transmitters drawn.
               if (dFrequencySpanPerBin < 100.0)
               {
                  return 0;
               }

               // Example: bandwidth 6,000,000 over bins 100,000 wide gives 60 bins and 30 side
               // bins. Bins mid-30 through mid+30 are raised, then the two outer bins return to
               // baseline, leaving 59 raised bins.
               int iNBinsForTransmitterSignalStrength = (int)(dTransmitterBandWidth / dFrequencySpanPerBin);
               int iNSideBins = iNBinsForTransmitterSignalStrength / 2;

               for (int ctr = 0; ctr < m_iCount_Transmitters; ctr++)
               {
                  if (ctr >= MAX_ROWS)
                     break;

                  aiSignalStrengths[aiIndices_MidFrequencies[ctr]] =
                         SIGNAL_THRESHOLD_MED;

                  // Hard-code the structure of each transmitter - a flat block of bins around its midpoint...
                  for (int x = aiIndices_MidFrequencies[ctr] - iNSideBins;
                        x <= aiIndices_MidFrequencies[ctr];
                        x++)
                  {
                     if (x >= 0)
                     {
                        aiSignalStrengths[x] = SIGNAL_THRESHOLD_MED;
                     }
                  }

                  for (int x = aiIndices_MidFrequencies[ctr];
                        x <= aiIndices_MidFrequencies[ctr] + iNSideBins;
                        x++)
                  {
                     if (x >= PEChartGlobals.PointsPerScan)
                     {
                        break;
                     }

                     aiSignalStrengths[x] = SIGNAL_THRESHOLD_MED;
                  }

                  // When an edge would fall outside the array, bin 0 or the last bin is reset
                  // instead, even if that bin lies inside the block.
                  if (iNSideBins > 0)
                  {
                     if (aiIndices_MidFrequencies[ctr] - iNSideBins >= 0)
                     {
                        aiSignalStrengths[aiIndices_MidFrequencies[ctr] - iNSideBins] =
                           PEChartGlobals.MIN_BASELINE_THRESHOLD;
                     }
                     else
                     {
                        aiSignalStrengths[0] =
                           PEChartGlobals.MIN_BASELINE_THRESHOLD;
                     }

                     if (aiIndices_MidFrequencies[ctr] + iNSideBins < PEChartGlobals.PointsPerScan)
                     {
                        aiSignalStrengths[aiIndices_MidFrequencies[ctr] + iNSideBins] =
                           PEChartGlobals.MIN_BASELINE_THRESHOLD;
                     }
                     else
                     {
                        aiSignalStrengths[PEChartGlobals.PointsPerScan - 1] =
                           PEChartGlobals.MIN_BASELINE_THRESHOLD;
                     }
                  }
               }
            }
         }
         // At most MAX_ROWS; the result is 0 when no span was found or GetWhitespaces failed.
         return m_iCount_Transmitters;
      }
   }
}
