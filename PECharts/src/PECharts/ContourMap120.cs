using System;                   // for System.Math
using Gigasoft.ProEssentials;   // for Pesgo
using Gigasoft.ProEssentials.Enums; // for enums located in the PEtypes.cs file
using System.Threading;         // used for acquiring and live modes
using System.Collections;       // for generic collections
using System.Drawing;


namespace PECharts
{
   /// <summary>
   /// Heatmap whose X values are frequencies, Z values are sweep numbers and Y values are the
   /// scaled level bins.
   /// </summary>
   public class ContourMap120 : BasicHeatmap
   {
      // Property identifiers for the variable X, Y and Z data arrays
      const int PEP_XDATA = 2135;
      const int PEP_YDATA = 2900;
      const int PEP_ZDATA = 2140;

      public ContourMap120(Gigasoft.ProEssentials.Pesgo pesgo, System.Windows.Forms.Form frm, string strTitle, string strSubTitle)
         : base(pesgo, frm, strTitle, strSubTitle)
      {
         // Use the base-class constructor to add common things to the title and then add in any specific attributes of this specific chart type...
      }

      public void InitExample1(SpectrumType eSpectrumType)
      {
         this.YAxisLabel = "Sweep";
         this.XAxisLabel = "Frequency";
         int iNSuggestedCols = 0;
         // The column count comes from the return value; the ref output is not used here.
         CountTargetCols = PEChartGlobals.SuggestedCountTargetCols(ref iNSuggestedCols);
         m_pesgo.PeData.Points = CountTargetCols;

         CreateChart(eSpectrumType, ContourData.InitialHeatMap);
      }

      /// <summary>
      /// The number of columns follows the caller's sweep length instead of the suggested count.
      /// </summary>
      public void InitExample2(SpectrumType eSpectrumType, int iNPointsPerScan)
      {
         this.YAxisLabel = "Sweep";
         this.XAxisLabel = "Frequency";

         CountTargetCols = iNPointsPerScan;
         m_pesgo.PeData.Points = CountTargetCols;

         CreateChart(eSpectrumType, ContourData.InitialHeatMap);
      }

      public void UpdateGridCoordTimestampAnnotation(Gigasoft.ProEssentials.Pesgo pesgo, int iTimeIntervalPerScan)
      {
         double fChartXPos = 0.0;
         double fChartYPos = 0.0;
         System.Drawing.Point mousePt = pesgo.PeUserInterface.Cursor.LastMouseMove;
         ConvertCoordinates_PixelToGraph(mousePt, ref fChartXPos, ref fChartYPos);

         int iNSweep = 0;
         // The chart Y value is an offset into the visible window, so the first shown scan is
         // added to get an absolute sweep number.
         iNSweep = PEChartGlobals.FirstScanHeatMap + (int)fChartYPos;
         // int times int is computed in int before widening to long, so very long runs can
         // overflow.
         long i64SecondsSinceStart = iNSweep * iTimeIntervalPerScan;
         System.TimeSpan timeSinceStart = System.TimeSpan.FromSeconds(i64SecondsSinceStart);

         string strGridCoord = "";
         // Whole days are counted into the hours.
         if ((int)timeSinceStart.TotalHours > 0)
         {
            strGridCoord = String.Format("{0:##} hrs, {1:##} mins, {2:##} secs", (int)timeSinceStart.TotalHours, timeSinceStart.Minutes, timeSinceStart.Seconds);
         }
         else if (timeSinceStart.Minutes > 0)
         {
            strGridCoord = String.Format("{0:##} mins, {1:##} secs", timeSinceStart.Minutes, timeSinceStart.Seconds);
         }
         else if (timeSinceStart.Seconds > 0)
         {
            strGridCoord = String.Format("{0:##} secs", timeSinceStart.Seconds);
         }
         else
         {
            // A zero elapsed time clears the label.
            strGridCoord = "";
         }

         Annotations annot = new Annotations(pesgo);
         annot.UpdateGridCoordinates(strGridCoord);
      }

      public void ConvertCoordinates_PixelToGraph(System.Drawing.Point mousePt, ref double fChartXPos, ref double fChartYPos)
      {
         fChartXPos = 0.0;
         fChartYPos = 0.0;

         int iWindow = 0;          // Window number
         int pixelX = mousePt.X;   // horizontal pixel location
         int pixelY = mousePt.Y;   // vertical pixel location
         // Window 0 and the three false flags ask for a pixel-to-graph conversion into the ref
         // doubles.
         m_pesgo.PeFunction.ConvPixelToGraph(ref iWindow, ref pixelX, ref pixelY,
            ref fChartXPos, ref fChartYPos, false, false, false);
      }


      public void UpdateHistoryTracker(KNOCKS.WinControls.Misc.Line lineHistoryTracker, 
         System.Drawing.Point pt, ref System.Windows.Forms.Timer timerUpdateHistoryTracker)
      {
         double fChartXPos = 0.0;
         double fChartYPos = 0.0;
         ConvertCoordinates_PixelToGraph(pt, ref fChartXPos, ref fChartYPos);
         // Truncation turns the fractional Y position into a whole sweep index.
         PEChartGlobals.HistoryTracker = (int)fChartYPos;      // sweep of interest as measured from top of data...  
         // The marker line stays at a fixed X of 40 and only follows the mouse vertically.
         lineHistoryTracker.Location = new Point(40, pt.Y);

         if (timerUpdateHistoryTracker != null)
         {
            timerUpdateHistoryTracker.Enabled = true;
         }
      }


      /// <summary>
      /// Scales in place: level times slider factor, divided by 8 and truncated, then clamped to
      /// 0..31. For example, 200 at factor 1.0 gives 25.
      /// </summary>
      public void ScaleYData(ref int[] aiScanRow, int iPointsPerScan)
      {
         // The heatmap uses 32 bins, so we divide coarsely by 8 and clamp the result to 0..31.

         double dTempVal = 0;

         for (int itemp = 0; itemp < iPointsPerScan; itemp++)
         {
            dTempVal = aiScanRow[itemp];

            // The slider determines the scaling factor manually -- i.e. the user has adjusted this...
            dTempVal = dTempVal * m_fHeatmapSliderScalingFactor;


            // The cast truncates toward zero, so negative products under 8 in size become 0 before
            // the clamp.
            aiScanRow[itemp] = (int)((dTempVal) / 8.0);

            if (aiScanRow[itemp] < 0)
            {
               aiScanRow[itemp] = 0;
            }
            else if (aiScanRow[itemp] > MAX_VAL_HEATMAP)
            {
               aiScanRow[itemp] = MAX_VAL_HEATMAP;
            }
         }
      }

      /// <summary>
      /// Float version; no truncation, so 100 at factor 1.0 gives 12.5, still clamped to 0..31.
      /// </summary>
      public void ScaleYDataF(ref float[] afScanRow, int iPointsPerScan)
      {
         // The heatmap uses 32 bins, so we divide coarsely by 8 and clamp the result to 0..31.

         double dTempVal = 0;

         for (int itemp = 0; itemp < iPointsPerScan; itemp++)
         {
            dTempVal = afScanRow[itemp];

            // The slider determines the scaling factor manually -- i.e. the user has adjusted this...
            dTempVal = dTempVal * m_fHeatmapSliderScalingFactor;


            afScanRow[itemp] = (float)dTempVal / 8.0f;

            if (afScanRow[itemp] < 0)
            {
               afScanRow[itemp] = 0;
            }
            else if (afScanRow[itemp] > MAX_VAL_HEATMAP)
            {
               afScanRow[itemp] = MAX_VAL_HEATMAP;
            }
         }
      }

      /// <summary>
      /// Fills the shared X/Y/Z arrays for one kind of data. The initial and reset cases push 250
      /// rows into the global queue and assume it holds at least 250.
      /// </summary>
      void PrepareData(ContourData eTypeOfData)
      {
         /// Function Details: This helper function fills the chart data arrays for the
         /// requested kind of data.  The initial and reset heatmaps add 250 scans to fill the chart.

         float[] afInputSweepScan = new float[BasicHeatmap.MAX_COLS];      // Input data

         float[] afScanRow = null;                            // Row to be added to the chart
         Object[] aoScanRow = null;
         int[] aiScanRow = null;                              // Row to be added to the chart

         switch (eTypeOfData)
         {
            case ContourData.InitialHeatMap:
               for (int j = 0; j < 250; j++)
               {
                  for (int i = 0; i < BasicHeatmap.MAX_COLS; i++)
                  {
                     afInputSweepScan[i] = 0.0f;
                  }
                  // The same buffer is added 250 times, so every queue slot refers to one array.
                  PEChartGlobals.CircQHeatMap.Add(afInputSweepScan);
               }

               aoScanRow = PEChartGlobals.CircQHeatMap.GetSamplesInOrder();
               afScanRow = (float[])aoScanRow[0];

               // Add the data to the chart, row by row
               int iItem = 0;
               for (int j = 0; j < 250; j++)
               {
                  afScanRow = (float[])aoScanRow[j];
                  // Scaling happens in place on queue storage; because all slots share one buffer,
                  // the scaling is applied to it again for each row.
                  ScaleYDataF(ref afScanRow, m_pesgo.PeData.Points);

                  for (int i = 0; i < BasicHeatmap.MAX_COLS; i++)
                  {
                     // Rows at or beyond Subsets and columns at or beyond Points are skipped, so
                     // iItem counts only the cells actually charted.
                     if (j >= 0 && j < m_pesgo.PeData.Subsets && i >= 0 && i < m_pesgo.PeData.Points)
                     {
                        s_afMyXData[iItem] = (float)Helper.BinToHz_I(i, m_pesgo.PeData.Points, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
                        // Z runs from 1 to 250, one value per sweep row.
                        s_afMyZData[iItem] = j + 1;
                        s_afMyYData[iItem] = afScanRow[i];
                        iItem++;
                     }
                  }
               }
               break;

            case ContourData.ResetHeatMap:
               for (int j = 0; j < 250; j++)
               {
                  for (int i = 0; i < m_pesgo.PeData.Points; i++)
                  {
                     // Builds a sawtooth test pattern that repeats every 140 bins.
                     afInputSweepScan[i] = 0.0f + (i % 140);
                  }
                  PEChartGlobals.CircQHeatMap.Add(afInputSweepScan);
               }

               aoScanRow = PEChartGlobals.CircQHeatMap.GetSamplesInOrder();
               afScanRow = (float[])aoScanRow[0];

               // Add the data to the chart, row by row; every slot holds the same buffer, so each
               // row is scaled as a copy.
               iItem = 0;
               for (int j = 0; j < 250; j++)
               {
                  afScanRow = (float[])((float[])aoScanRow[j]).Clone();
                  ScaleYDataF(ref afScanRow, m_pesgo.PeData.Points);

                  for (int i = 0; i < BasicHeatmap.MAX_COLS; i++)
                  {
                     if (j >= 0 && j < m_pesgo.PeData.Subsets && i >= 0 && i < m_pesgo.PeData.Points)
                     {
                        s_afMyXData[iItem] = (float)Helper.BinToHz_I(i, m_pesgo.PeData.Points, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
                        s_afMyZData[iItem] = j + 1;
                        s_afMyYData[iItem] = afScanRow[i];
                        iItem++;
                     }
                  }
               }
               break;

            // Only Y is rewritten here; X and Z keep the layout from the previous fill.
            case ContourData.AddNextSweep:
               aoScanRow = PEChartGlobals.CircQHeatMap.GetSamplesInOrder();
               afScanRow = (float[])aoScanRow[0];
               float[] afScanRow_Scaled_to_CountTargetCols = new float[BasicHeatmap.MAX_COLS];
               // This will give us zero if "best-guess" is not set...
               int iNSuggestedCols = 0;
               // The return value is ignored, and the ref output becomes the aggregation factor; a
               // zero factor would leave the loop below with no progress.
               PEChartGlobals.SuggestedCountTargetCols(ref iNSuggestedCols);

               // Add the data to the chart, row by row
               iItem = 0;
               for (int j = 0; j < 250; j++)
               {
                  afScanRow = (float[])aoScanRow[j];
                  // A clone is taken so that scaling does not modify the sample stored in the
                  // queue.
                  afScanRow_Scaled_to_CountTargetCols = (float[])afScanRow.Clone();
                  ScaleYDataF(ref afScanRow_Scaled_to_CountTargetCols, PEChartGlobals.PointsPerScan);

                  int iNAggregationFactor = iNSuggestedCols;

                  int[] aiTemp = new int[iNAggregationFactor];
                  int iMax = 0;

                  // we want the max in the mapped range
                  for (int i = 0; i < PEChartGlobals.PointsPerScan - (iNAggregationFactor - 1); i += iNAggregationFactor)
                  {
                     if (j >= 0 && j < m_pesgo.PeData.Subsets)
                     {
                        for (int ctr = 0; ctr < iNAggregationFactor; ctr++)
                        {
                           aiTemp[ctr] = (int)afScanRow_Scaled_to_CountTargetCols[i + ctr];
                        }
                        iMax = Helper.ComputeMaximum(aiTemp);
                        s_afMyYData[iItem] = iMax;
                        iItem++;
                     }
                  }
               }
               break;

            case ContourData.DataFile:
            case ContourData.RescaleDataFile:
               int iScanIndex = -1;
               iItem = 0;
               // Only scans in the range [FirstScanHeatMap, LastScanHeatMap) are charted, and each
               // one is cloned so the stored copy stays unscaled.
               foreach (int[] aiStoredScan in PEChartGlobals.ListOfCurrentScansForHeatmap)
               {
                  iScanIndex++;

                  if (iScanIndex >= PEChartGlobals.FirstScanHeatMap && iScanIndex < PEChartGlobals.LastScanHeatMap)
                  {
                     aiScanRow = (int[])aiStoredScan.Clone();

                     if (eTypeOfData == ContourData.RescaleDataFile)
                     {
                        ScaleYData(ref aiScanRow, m_pesgo.PeData.Points);
                     }
                     else
                     {
                        ScaleYData(ref aiScanRow, m_pesgo.PeData.Points);
                     }

                     // Add the data to the chart, row by row
                     for (int i = 0; i < BasicHeatmap.MAX_COLS; i++)
                     {
                        if (i >= 0 && i < m_pesgo.PeData.Points)
                        {
                           s_afMyXData[iItem] = (float)Helper.BinToHz_I(i, m_pesgo.PeData.Points, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
                           // This reduces to iScanIndex + 1, so Z is the absolute sweep number
                           // counted from 1.
                           s_afMyZData[iItem] = PEChartGlobals.FirstScanHeatMap + (iScanIndex - PEChartGlobals.FirstScanHeatMap) + 1;
                           s_afMyYData[iItem] = aiScanRow[i];
                           iItem++;
                        }
                     }
                  }
               }
               break;

            default:
               return;
         }        
      }

      /// <summary>
      /// This delegate is initialized in the UpdateData method so that the update of the chart is performed
      /// on the same thread that originally created the pesgo object.
      /// </summary>
      /// <param name="nElems">Represents the number of elements that are used in the update request. Note that
      /// the chart is recreated when this value is different from the current number of points.</param>
      delegate void UpdateDataDelegate(Gigasoft.ProEssentials.Pesgo pesgo, int iNElems, ContourData eContourData);


      public void UpdateData(Gigasoft.ProEssentials.Pesgo pesgo, int iNElems, ContourData eContourData)
      {
         /// Function Details: This helper function does the actual plotting of the data into the
         /// chart.  Note that the Z values start at 1 and go to the Subsets count.

         if (pesgo.IsDisposed)
            return;

         // Calls from another thread are re-posted to the form's UI thread, and this call returns
         // before the chart changes.
         if (m_ThisForm.InvokeRequired)
         {
            m_ThisForm.BeginInvoke(new UpdateDataDelegate(UpdateData), new object[] { pesgo, iNElems, eContourData });
            return;
         }

         try
         {
            // Handle any changes in "PointsPerScan" - resize if needed...
            if (iNElems != m_pesgo.PeData.Points)
            {
               m_pesgo.PeData.Points = iNElems;
               CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
            }
            PrepareData(eContourData);
            // The three arrays are pushed with the same total point count, so they must be filled
            // to match.
            Gigasoft.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_XDATA, s_afMyXData, m_nTotalPoints);
            Gigasoft.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_YDATA, s_afMyYData, m_nTotalPoints);
            Gigasoft.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_ZDATA, s_afMyZData, m_nTotalPoints);

            pesgo.PeFunction.ReinitializeResetImage();
            pesgo.Refresh();
         }
         catch (System.Exception)
         {
            // Recommended action: Add a break point here to see if any exceptions are thrown.
            // For this example about acquiring and adding data to the chart, you shouldn't get an exception.
            // Avoid implementing any "new" code in the catch clause.
         }
      }

      /// <summary>
      /// Sets up the base chart, fixes the X range for the spectrum type, adds the frequency
      /// titles, then loads and pushes the data.
      /// </summary>
      public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
      {
         // Call the base-class routine where the basics of the heatmap have been initialized;
         // after the call to the base class, we can customize the chart for interactivity...
         base.CreateChart(eSpectrumType, eTypeOfData);

         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
            case SpectrumType.Heatmap_Realtime:
            case SpectrumType.Heatmap_History:
               pecommon.SetXScalingMode(ManualScaleControl.MinMax, PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency);
               break;

            case SpectrumType.RoiSpectrum:
               pecommon.SetXScalingMode(ManualScaleControl.MinMax, PEChartGlobals.PerceivedRoiStartFrequency, PEChartGlobals.PerceivedRoiEndFrequency);
               break;

            default:
               break;
         }


         // Hz are divided by 1e6 to show MHz; the "||" text sets the start and stop labels apart
         // in the title.
         string strStartFreq = "Start: " + (string.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedStartFrequency / 1000000.0));
         string strStopFreq = "Stop: " + (string.Format("{0:#.##########} MHz", PEChartGlobals.PerceivedEndFrequency / 1000000.0));
         m_pesgo.PeString.MultiBottomTitles[0] = strStartFreq + "||" + strStopFreq;
         m_pesgo.PeString.MultiBottomTitles[1] = " ";

         switch (eSpectrumType)
         {
            case SpectrumType.Heatmap_History:

               // This inserts an area for the color bar and indicator
               m_pesgo.PeAnnotation.Table.Working = 0;
               m_pesgo.PeAnnotation.Table.Rows = 1;
               m_pesgo.PeAnnotation.Table.Columns = 6;

               // This inserts a box for the map
               m_pesgo.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.SquareSolid;
               m_pesgo.PeAnnotation.Table.Color[0, 0] = System.Drawing.Color.FromArgb(73, 88, 108);

               // This remove text from the table
               m_pesgo.PeAnnotation.Table.Text[0, 1] = "";
               // A width of zero hides the first column, leaving only the colored box.
               m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
               m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;

               // This sets the table show and location
               m_pesgo.PeAnnotation.Table.Show = true;
               m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
               m_pesgo.PeAnnotation.Table.AxisLocation = Gigasoft.ProEssentials.Enums.SGraphTAAxisLocation.TopRight;

               // This sets the table bakcground and border color
               m_pesgo.PeAnnotation.Table.BackColor = System.Drawing.Color.FromArgb(73, 88, 108);
               m_pesgo.PeAnnotation.Table.Border = Gigasoft.ProEssentials.Enums.TABorder.SingleLine;

               break;

            default:
               break;
         }



         // Feed the chart with data
         PrepareData(eTypeOfData);
         Gigasoft.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_XDATA, s_afMyXData, m_nTotalPoints);
         Gigasoft.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_YDATA, s_afMyYData, m_nTotalPoints);
         Gigasoft.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_ZDATA, s_afMyZData, m_nTotalPoints);

         m_pesgo.PeFunction.ReinitializeResetImage();
         m_pesgo.Refresh();

      }
   }
}
