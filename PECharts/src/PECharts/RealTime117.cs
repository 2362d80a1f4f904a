using System;
using System.Collections;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.Properties;

namespace PECharts
{
	/// <summary>
	/// Live spectrum chart with three subsets: 0 is the current scan, 1 holds the peak holds (or
	/// the transmitter markers in the whitespace view), and 2 is a shadow trace that lags one scan
	/// behind.
	/// </summary>
	public class RealTime117 : BasicTraces
	{
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Whether the first point of the current scan has been seen.
		private bool m_bHaveSeenFirstPoint = false;
		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// For Full Spectrum or Region of Interest, the "shadow" trace, which peeks out from behind the main trace, is offset to the left
		// of the main trace.  Make this offset equal to 1/400 the overall width.
        private long m_iTraceOffset = 20000;

		// Keep track of "seen" values for the Shadow Trace
		private int[] m_aiShadowValues;
		private int[] m_aiRoiShadowValues;

        // This is for Subset0, which is the current scan trace.
        private int[] m_aiSubset0_PeDataY;
        private float[] m_afSubset0_PeDataX;

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Subset0: This subset will be updated every daq interval
		// Subset1: This subset holds the peak data or the transmitter values
		// Subset2: This subset will have the shadow values
		public RealTime117(Gigasoft.ProEssentials.Pesgo pesgo, Form frm, string strTitle, string strSubTitle) : base(pesgo, frm, strTitle, strSubTitle)
		{
			// The four per-point arrays hold 2000 entries, so PointsPerScan and any iWhichPt
			// passed in must stay below 2000.
			m_bHaveSeenFirstPoint = false;
			
			m_aiShadowValues = new int[ PEChartGlobals.MAX_RADIO_BUCKETS ];
			m_aiShadowValues.Initialize();
			
			m_aiRoiShadowValues = new int[ PEChartGlobals.MAX_RADIO_BUCKETS ];
			m_aiRoiShadowValues.Initialize();
			
            // This is for Subset0, which is the current scan trace.
            m_afSubset0_PeDataX = new float[ PEChartGlobals.MAX_RADIO_BUCKETS ];
            m_afSubset0_PeDataX.Initialize();
            
            m_aiSubset0_PeDataY = new int[ PEChartGlobals.MAX_RADIO_BUCKETS ];
            m_aiSubset0_PeDataY.Initialize();
            
			for( int iWhichPt = 0; iWhichPt < PEChartGlobals.MAX_RADIO_BUCKETS; iWhichPt++ )
			{
				m_aiShadowValues[iWhichPt] = 0;
				m_aiRoiShadowValues[iWhichPt] = 0;
				
                m_afSubset0_PeDataX[iWhichPt] = 0;
                m_aiSubset0_PeDataY[iWhichPt] = 0;
			}
		}
		
		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void InitExample1( SpectrumType eSpectrumType )
		{
			ArrayList arClrs = new ArrayList();
			arClrs.Clear();
			
			ArrayList arlbls = new ArrayList();
			arlbls.Clear();
			
			YAxisLabel = "Signal Strength (dBm)";
			XAxisLabel = "Frequency";
			
			NSubsets = 3;
			NDataPoints = PEChartGlobals.PointsPerScan;
			arlbls.Add( "Current" );
			arlbls.Add("Maxima");
			arlbls.Add("Shadow");
			SubsetLabels = arlbls;
			arClrs.Add( Color.FromArgb( 0x17, 0xff, 0x0c ) );	// Green
			arClrs.Add( Color.FromArgb( 0xc6, 0x00, 0x00 ) );	// Red
			arClrs.Add( Color.FromArgb( 0x80, 0x80, 0x80 ) );	// Grey
			SubsetColors = arClrs;
			
			CreateChart( eSpectrumType );
		}


		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void InitExample2( SpectrumType eSpectrumType )
		{
			ArrayList arClrs = new ArrayList();
			arClrs.Clear();
			
			ArrayList arlbls = new ArrayList();
			arlbls.Clear();
			
			YAxisLabel = "Signal Strength (dBm)";
			XAxisLabel = "Frequency";
			

			
			NSubsets = 3;
			NDataPoints = PEChartGlobals.PointsPerScan;
			arlbls.Add( "Current" );
			arlbls.Add("Maxima");
			arlbls.Add("Shadow");
			SubsetLabels = arlbls;
			arClrs.Add( Color.FromArgb( 0x17, 0xff, 0x0c ) );	// Green
			arClrs.Add( Color.FromArgb( 0xc6, 0x00, 0x00 ) );	// Red
			arClrs.Add( Color.FromArgb( 0x80, 0x80, 0x80 ) );	// Grey
			SubsetColors = arClrs;
			
			CreateChart( eSpectrumType );
		}
		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void InitExample3( SpectrumType eSpectrumType )
		{
			ArrayList arClrs = new ArrayList();
			arClrs.Clear();
			
			ArrayList arlbls = new ArrayList();
			arlbls.Clear();
			
			YAxisLabel = "Signal Strength (dBm)";
			XAxisLabel = "Frequency";

			// The whitespace-style layout has only two subsets, so UpdateChart skips the shadow
			// trace because of its NSubsets == 3 check.
			NSubsets = 2;
			NDataPoints = PEChartGlobals.PointsPerScan;
			arlbls.Add( "Current" );
			arlbls.Add( "Transmitters" );
			SubsetLabels = arlbls;
			arClrs.Add( Color.FromArgb( 0x17, 0xff, 0x0c ) );	// Green
			arClrs.Add( Color.FromArgb( 0xff, 0xff, 0xff ) );	// White/Clear
			SubsetColors = arClrs;
			
			CreateChart( eSpectrumType );
		}
		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Use this function for testing only
		public bool UpdateChart_ForTestingOnly()
		{
			float[] fValues = new float[3];
			fValues[0] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + (Rand_Num.NextDouble() * 15.0));// Base
			fValues[1] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + (Rand_Num.NextDouble() * 15.0));// First offset
			fValues[2] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + (Rand_Num.NextDouble() * 15.0));// Second offset

			float fCurrentFreqHz = m_nRealTimeCounter;
			m_pesgo.PeData.X[0, m_nRealTimeCounter] = fCurrentFreqHz;
			m_pesgo.PeData.Y[0, m_nRealTimeCounter] = fValues[0];
			
			m_pesgo.PeData.X[1, m_nRealTimeCounter] = fCurrentFreqHz;
			m_pesgo.PeData.Y[1, m_nRealTimeCounter] = fValues[1];

			// The third plot is the phantom plot - it should show up in the shadow of the others, which allows the mean to dip 
			// without exposing the prior value that the dip "saw"
			m_pesgo.PeData.X[2, m_nRealTimeCounter] = fCurrentFreqHz;
			m_pesgo.PeData.Y[2, m_nRealTimeCounter] = fValues[2];

			m_pesgo.PeAnnotation.Line.XAxis[ 6 ] = fCurrentFreqHz;
			m_pesgo.PeAnnotation.Line.XAxisType[ 6 ] = 
				LineAnnotationType.MediumSolid;
			m_pesgo.PeAnnotation.Line.XAxisColor [ 6 ] = 
				Color.FromArgb( 0x00, 0x00, 0xc6 );

			m_nRealTimeCounter++;
			// The test counter wraps at 100, so test data only ever fills points 0 to 99.
			if( m_nRealTimeCounter == 100 )
			{
				m_nRealTimeCounter = 0;
			}
			
			m_nSinCounter++;
			if( m_nSinCounter > 30000 )
			{
				// Restarting at 1 keeps the sine argument bounded; the jump in phase only shows as
				// a small glitch in the test data.
				m_nSinCounter = 1;
			}
			
			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
			
			return true;
		}
		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function removes the transmitter data (dots) after the end of scan
		public bool UpdateChart_RemoveTransmitterLocations()
		{
			if( m_pesgo.IsDisposed )
			{
				return false;
			}
			 
			// Transmitter dots exist only in the whitespace view; every other view returns false
			// without touching the chart.
			if( TypeOfSpectrum != SpectrumType.WhiteSpectrum )
			{
				return false;
			}
			
			try
			{
				UpdateChart_HideTrace( 1 );

				// Remove the transmitter positions. Each should have an annotation.
				for (int iWhichTransmitter = 0; iWhichTransmitter < 100; iWhichTransmitter++)
				{
					Annotations ap = new Annotations( m_pesgo );
					ap.DrawTransmitterHotspot( iWhichTransmitter, 0, 0, false );
				}
			}
			catch( Exception )
			{
				return false;
			}
			
			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
			
			return true;
		}
		

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function recomputes where the transmitters are, then represents them as annotations.
		public bool UpdateChart_TransmitterLocations( bool bSpaceTransmittersEqually )
		{
            try
            {
                if (m_pesgo.IsDisposed)
                {
                    return false;
                }
                
                if( TypeOfSpectrum != SpectrumType.WhiteSpectrum )
    			{
    				return false;
    			}

			    // Subset 1 is zeroed and every hotspot is cleared before the new locations are
			    // drawn, so a scan with fewer transmitters leaves no stale markers.
			    UpdateChart_HideTrace(1);

			    // Remove the transmitter positions. Each should have an annotation.
                for (int iWhichTransmitter = 0; iWhichTransmitter < 100; iWhichTransmitter++)
                {
                    Annotations ap = new Annotations(m_pesgo);
                    ap.DrawTransmitterHotspot( iWhichTransmitter, 0, 0, false );
                }
                m_pesgo.PeFunction.ReinitializeResetImage();
                m_pesgo.Refresh();

                double dTransmitterBandwidth = PEChartGlobals.TransmitterBandwidth;
                int iTransmitterSpacing = PEChartGlobals.TransmitterSpacing;

			    int[]   aiTransmitterSignalStrengths = new int[ PEChartGlobals.PointsPerScan ];
			    int[]   aiTransmitterLocations = new int[ 2000 ];
			    
			    // Returns the number of transmitters found. aiTransmitterLocations receives point
			    // indices into PerceivedScannedFrequencies, one per transmitter.
			    // aiTransmitterSignalStrengths receives one value per scan point, and that value
			    // becomes the height of the subset 1 area.
			    int iNumTransmitters = WhitespaceMgr.GetTransmitterLocations(
				        dTransmitterBandwidth, iTransmitterSpacing, 
				        ref aiTransmitterSignalStrengths, ref aiTransmitterLocations, bSpaceTransmittersEqually ); 

			    for( int iWhichTransmitter=0; iWhichTransmitter<iNumTransmitters; iWhichTransmitter++ )
			    {
		            // Each hotspot is placed at the frequency of its point index and drawn at a
		            // fixed Y of 200.
		            this.UpdateTransmitterAnnotation( 
		                iWhichTransmitter, 
		                PEChartGlobals.PerceivedScannedFrequencies[ aiTransmitterLocations[iWhichTransmitter] ],
		                200, 
		                true );
			    }
			    
			    for( int iWhichIdx = 0;     iWhichIdx < PEChartGlobals.PointsPerScan;     iWhichIdx++ )
			    {
    				m_pesgo.PeData.X[ 1 /*TRANSMITTERS_SUBSET*/, iWhichIdx ] = PEChartGlobals.PerceivedScannedFrequencies[ iWhichIdx ];
					m_pesgo.PeData.Y[ 1 /*TRANSMITTERS_SUBSET*/, iWhichIdx ] = aiTransmitterSignalStrengths[ iWhichIdx ];
			    }
			    
			    m_pesgo.PeFunction.ReinitializeResetImage();
			    m_pesgo.Refresh();

                
			
			    return true;
			}
			catch (Exception )
			{
				return false;
			}
		}

		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		//
		public bool UpdateChart_BestVals( float[] afScannedFrequencies, int[] aiBestVals )
		{
		    try
    		{
    			if( m_pesgo.IsDisposed )
    			{
    				return false;
    			}

                // Zeroes the whole subset first, so points past PointsPerScan do not keep old
                // values.
                UpdateChart_HideTrace( 0 );

                // These are the values we'll actually be tracking for chronological analysis
                for( int iWhichIdx = 0; iWhichIdx < PEChartGlobals.PointsPerScan; iWhichIdx++ )
    			{
    				m_pesgo.PeData.X[ 0/*SUBSET0_CUR*/, iWhichIdx ] = afScannedFrequencies[ iWhichIdx ];
    				m_pesgo.PeData.Y[ 0/*SUBSET0_CUR*/, iWhichIdx ] = aiBestVals[ iWhichIdx ];

                    // This is for Subset0, which is the current scan trace.
				    m_afSubset0_PeDataX[ iWhichIdx ] = afScannedFrequencies[ iWhichIdx ];
    				m_aiSubset0_PeDataY[ iWhichIdx ] = aiBestVals[ iWhichIdx ];
    			}
    
    			m_pesgo.PeFunction.ReinitializeResetImage();
    			m_pesgo.Refresh();
    			
    			return true;
			}
			catch( Exception )
			{
				return false;
			}
		}
		

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Hides a trace by zeroing all points of the given subset.
		public bool UpdateChart_HideTrace( int iWhichSubset )
		{
			try
			{
				// Loops over the chart's point count, not PointsPerScan, so every point in the
				// subset is cleared.
				for( int iWhichIdx = 0; iWhichIdx < m_pesgo.PeData.Points; iWhichIdx++ )
				{
					// Clear out the point
					m_pesgo.PeData.X[iWhichSubset, iWhichIdx] = 0;
					m_pesgo.PeData.Y[iWhichSubset, iWhichIdx] = 0;
				}
			}
			catch (Exception )
			{
				throw new ArgumentException( "*** ERROR: UpdateChart_HideTrace: Internal error" );
			}
			
			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
			
			return true;
		}
		

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Restores the stored current scan trace into subset 0.
		public bool UpdateChart_ShowSubset0()
		{
			try
			{
				for( int iWhichIdx = 0; iWhichIdx < m_pesgo.PeData.Points; iWhichIdx++ )
				{
					// An X of 0 marks a slot that has not been filled since the last reset, so
					// only points that have been received are restored.
					if( m_afSubset0_PeDataX[iWhichIdx] > 0)
					{
						m_pesgo.PeData.X[0, iWhichIdx] = m_afSubset0_PeDataX[iWhichIdx];
						m_pesgo.PeData.Y[0, iWhichIdx] = m_aiSubset0_PeDataY[iWhichIdx];
					}
				}
			}
			catch (Exception )
			{
				throw new ArgumentException( "*** ERROR: UpdateChart_ShowSubset0: Internal error" );
			}
			
			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
			
			return true;
		}






		/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Display the maxima as their own trace
        public bool UpdateChart_PeakHolds( float[] afScannedFrequencies, int[] aiMaximaVals )
        {
            try
            {
                if (m_pesgo.IsDisposed)
                {
                    return false;
                }
                
                // This is for Maximum Peak Values
                for (int iWhichIdx = 0; iWhichIdx < PEChartGlobals.PointsPerScan; iWhichIdx++)
                {
                    // The maxima are always written to subset 1. When the trace is hidden, only Y
                    // is set to 0, so X stays aligned with the scanned frequencies.
                    m_pesgo.PeData.X[ 1/*SUBSET1_MAXIMA*/, iWhichIdx] = afScannedFrequencies[iWhichIdx] + 0;
                    m_pesgo.PeData.Y[ 1/*SUBSET1_MAXIMA*/, iWhichIdx] = aiMaximaVals[iWhichIdx];
                    // Only the full and ROI views have a visibility switch for maxima; in other
                    // views the values are always shown.
                    switch(TypeOfSpectrum)
                    {
                        case SpectrumType.FullSpectrum:
                            if( !PEChartGlobals.FULL_IsMaximaTraceVisible )
                            {
                                m_pesgo.PeData.Y[ 1/*SUBSET1_MAXIMA*/, iWhichIdx] = 0.0f;
                            }
                            break;

                        case SpectrumType.RoiSpectrum:
                            if( !PEChartGlobals.ROI_IsMaximaTraceVisible )
                            {
                                m_pesgo.PeData.Y[ 1/*SUBSET1_MAXIMA*/, iWhichIdx] = 0.0f;
                            }
                            break;
                    }
                }

                m_pesgo.PeFunction.ReinitializeResetImage();
                m_pesgo.Refresh();
                
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

		
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Moves the realtime tracking line to the current frequency.
		public void UpdateRealtimeTrackingLineAnnotation( double dCurrentFreqHz, Color rgb )
		{
			// Line annotation slot 6 is used as the moving "current reading" marker throughout
			// this class.
			m_pesgo.PeAnnotation.Line.XAxis[ 6 ] = dCurrentFreqHz;
			m_pesgo.PeAnnotation.Line.XAxisType[ 6 ] = LineAnnotationType.ThinSolid;
			m_pesgo.PeAnnotation.Line.XAxisColor[ 6 ] = rgb;
			
			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function updates the chart by displaying a data point at iWhichPt.
        public bool UpdateCurrentPeak( int iWhichPt, double dCurrentFreqHz, int iCurrentVal )
        {
            try
            {
                if (m_pesgo.IsDisposed)
                {
                    return false;
                }
    
				// Only Refresh is called here, without ReinitializeResetImage, which keeps
				// per-point redraws light while a scan is in progress.
				m_pesgo.PeData.X[ 0, iWhichPt ] = (float)dCurrentFreqHz;
				m_pesgo.PeData.Y[ 0, iWhichPt ] = iCurrentVal;
    
                // This is for Subset0, which is the current scan trace.
				m_afSubset0_PeDataX[ iWhichPt ] = (float)dCurrentFreqHz;
				m_aiSubset0_PeDataY[ iWhichPt ] = iCurrentVal;

    
                // Keep re-drawing as new points are received
                m_pesgo.Refresh();
            }
            catch (Exception )
            {
                return false;
            }
    
            return true;
        }


		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function updates the chart by displaying a data point at iWhichPt.
		public bool UpdateChart( int iWhichPt, double dCurrentFreqHz, int iCurrentVal, int iPeakVal, int iShadowVal )
		{
	      	/////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	        // Added "safety" code to prevent multiple-calls
	        try
	        {
	            if( m_pesgo.IsDisposed )
	            {
	                return false;
	            }
	
			    // The first call after a new acquisition session rebuilds the chart and zeroes the
			    // shadow arrays and the stored copy, so no values from the previous session show
			    // up.
			    if( NewDaqSession )
			    {
			        m_bHaveSeenFirstPoint = false;
			        CreateChart_I( TypeOfSpectrum, true );
			        NewDaqSession = false;
			    }
    	
			    /////////////////////////////////////////////////////////////////////////////////////////////////////////////
			    // Set the flag at the first point of a scan
			    if (0 == iWhichPt)
			    {
			        m_bHaveSeenFirstPoint = true;
			        
				    UpdateChart_HideTrace( 0 );
			        UpdateChart_ShowSubset0();
				    
			        switch(TypeOfSpectrum)
			        {
			        case SpectrumType.FullSpectrum:
			        case SpectrumType.RoiSpectrum:
			        case SpectrumType.WhiteSpectrum:
					    UpdateChart_HideTrace( 2 );
				 	    break;
				    
			        // Only the full, ROI and whitespace views are accepted here. Any other type
			        // throws, and the catch below turns that into a false return.
			        default:
					    throw new ArgumentException(
						    "*** ERROR: UpdateChart: Invalid TypeOfSpectrum" );
			        }    

                    m_pesgo.PeFunction.ReinitializeResetImage();
				    m_pesgo.Refresh();
			    }

			    // Wait until HaveSeenFirstPoint to actually show any data
			    if( false == m_bHaveSeenFirstPoint )
			    {
				    return false;
			    }
			    
			    /////////////////////////////////////////////////////////////////////////////////////////////////////////////
			    // Finally, store the data points in our graph component
			    
			    // This is the value we'll actually plot
				m_pesgo.PeData.X[ 0, iWhichPt ] = (float)dCurrentFreqHz;
				m_pesgo.PeData.Y[ 0, iWhichPt ] = iCurrentVal;

                // This is for Subset0, which is the current scan trace.
				m_afSubset0_PeDataX[ iWhichPt ] = (float)dCurrentFreqHz;
				m_aiSubset0_PeDataY[ iWhichPt ] = iCurrentVal;
				
				// The shadow trace exists only in the three-subset layout.
				if( NSubsets == 3 )
				{
					// Do this only if shadow trace is visible
					switch(TypeOfSpectrum)
					{
						case SpectrumType.FullSpectrum:
							if( PEChartGlobals.FULL_IsShadowTraceVisible )
							{
								// The shadow point shows the value this point had on the previous
								// scan, shifted left by m_iTraceOffset so that it peeks out from
								// behind the current trace.
								m_pesgo.PeData.X[ 2 , iWhichPt ] = (float)dCurrentFreqHz - m_iTraceOffset;
								m_pesgo.PeData.Y[ 2 , iWhichPt ] = m_aiShadowValues[ iWhichPt ];
							}
							else
							{
								m_pesgo.PeData.Y[ 2 , iWhichPt ] = 0.0f;
							}
							// Move them along
							m_aiShadowValues[ iWhichPt ] = iCurrentVal;
							break;
					
						case SpectrumType.RoiSpectrum:
							if( PEChartGlobals.ROI_IsShadowTraceVisible )
							{
								m_pesgo.PeData.X[ 2 , iWhichPt ] = (float)dCurrentFreqHz - m_iTraceOffset;
								m_pesgo.PeData.Y[ 2 , iWhichPt ] = m_aiRoiShadowValues[ iWhichPt ];
							}
							else
							{
								m_pesgo.PeData.Y[ 2 , iWhichPt ] = 0.0f;
							}

							// Move them along
							m_aiRoiShadowValues[ iWhichPt ] = iCurrentVal;
							break;
					}
				}

				UpdateRealtimeTrackingLineAnnotation( dCurrentFreqHz, Color.FromArgb( 0x00, 0x00, 0xc6) );
			
				return true;
			}
			catch (Exception )
			{
				return false;
			}
		}
		
		public void UpdateSubtractedBaselineAnnotation()
		{
			Annotations ap = new Annotations(m_pesgo);
			ap.DrawSubtractedBaseline( );
		}
		
		public void UpdateWhitespaceThresholdAnnotation()
		{
			Annotations ap = new Annotations(m_pesgo);
			ap.DrawWhitespaceThreshold( );
		}
		
		public void RemoveRegionOfInterest()
		{
			Annotations ap = new Annotations(m_pesgo);
			// Passing false removes the ROI drawing; the flag records that the region was removed.
			ap.DrawROI( m_pesgo, m_pesgo, false, "" );
			RemoveRoiAnnotation = true;
		}
		
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function repaints the graph with a transmitter indicator at the specified location
		public void UpdateTransmitterAnnotation( int iWhichTransmitter, double dXPos, double dYPos, bool bShow )
		{
            Annotations ap = new Annotations(m_pesgo);
		    ap.DrawTransmitterHotspot( iWhichTransmitter, dXPos, dYPos, bShow );
		    return ;
		}

		

		/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// This function updates the display of the WhiteSpace spans, doing nothing if not supported for the present mode of operation
        public void UpdateWhiteSpaceSpans()
        {
        	Annotations ap = new Annotations( m_pesgo );
        	switch( TypeOfSpectrum )
        	{
	    		// Spans are drawn only in the whitespace and full views; other views return
	    		// without drawing.
	    		case SpectrumType.WhiteSpectrum:
	    		case SpectrumType.FullSpectrum:

        			ap.DrawWhiteSpaceSpans( true  /*bShow*/);

			        break;
				
		        default:
			        return;
	        }
            return;
        }
        
		
		
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		private void CreateChart_I( SpectrumType eSpectrumType, bool bIsNewDaqSession )
		{
			// Only a new session clears the stored values. A chart type change requested from the
			// GUI keeps them.
			if( bIsNewDaqSession )
			{
				for( int iWhichPt = 0; iWhichPt < PEChartGlobals.MAX_RADIO_BUCKETS; iWhichPt++ )
				{
					// Re-Initialize the Shadow arrays at the start of each new daq session
					// We can't do anything about subsequent calls to CreateChart resulting from user requests to change chart types
					m_aiShadowValues[iWhichPt] = 0;
					m_aiRoiShadowValues[iWhichPt] = 0;
					
                    // This is for Subset0, which is the current scan trace manually reset.
                    m_afSubset0_PeDataX[iWhichPt] = 0;
                    m_aiSubset0_PeDataY[iWhichPt] = 0;
				}
			}

			CreateChart( eSpectrumType );
		}
		
		
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		//
        // We get here from StartNewDAQSession and from gui window
		public override void CreateChart( SpectrumType eSpectrumType )
		{
			// NDataPoints must be set before base.CreateChart builds the chart.
			ThisChart = this;
			NDataPoints = PEChartGlobals.PointsPerScan;
			
			base.CreateChart( eSpectrumType );

            // Create annotations
            if( eSpectrumType == SpectrumType.WhiteSpectrum )
            {
                // In the whitespace view, transmitter dots from earlier scans are removed, and
                // whitespace spans are always hidden here until UpdateWhiteSpaceSpans draws them
                // again.
                UpdateChart_RemoveTransmitterLocations();
            }
            Annotations ap = new Annotations( m_pesgo );
            ap.DrawWhiteSpaceSpans( false );

			// Now that we have the chart object, let's set up some fine details
			switch(eSpectrumType)
			{
				case SpectrumType.FullSpectrum:
				case SpectrumType.WhiteSpectrum:
					pecommon.SetXScalingMode( ManualScaleControl.MinMax, 
						PEChartGlobals.PerceivedStartFrequency, PEChartGlobals.PerceivedEndFrequency );
					
					// The shadow offset is 1/400 of the visible span. For example, a 100,000,000
					// Hz span gives an offset of 250,000 Hz. The ROI case uses the ROI span
					// instead.
					m_iTraceOffset = (long)(PEChartGlobals.PerceivedEndFrequency - PEChartGlobals.PerceivedStartFrequency) / 400;
					break;
					
				case SpectrumType.RoiSpectrum:
					pecommon.SetXScalingMode( ManualScaleControl.MinMax, 
						PEChartGlobals.PerceivedRoiStartFrequency, PEChartGlobals.PerceivedRoiEndFrequency );
					
					m_iTraceOffset = (long)(PEChartGlobals.PerceivedRoiEndFrequency - PEChartGlobals.PerceivedRoiStartFrequency) / 400;
					break;
					
			}

			
		    
		    // A positive m_dMaxYCoordinate fixes both Y limits. Otherwise only the minimum is
		    // fixed at MIN_BASELINE_THRESHOLD.
		    if( m_dMaxYCoordinate > 0 )
		    {
		        pecommon.SetYScalingMode( ManualScaleControl.MinMax, 
    			    PEChartGlobals.MIN_BASELINE_THRESHOLD, m_dMaxYCoordinate );
		    }
		    else
		    {
		        pecommon.SetYScalingMode( ManualScaleControl.Min, 
    			    PEChartGlobals.MIN_BASELINE_THRESHOLD, 255 );
		    }

            // PlottingMethod
			switch(eSpectrumType)
			{
				case SpectrumType.WhiteSpectrum:
					m_pesgo.PePlot.Methods[ 0 ] = SGraphPlottingMethods.Spline;
					// In the whitespace view, subset 1 holds the transmitter markers and is drawn
					// as a filled area.
					m_pesgo.PePlot.Methods[ 1 ] = SGraphPlottingMethods.Area;
					m_pesgo.PePlot.Methods[ 2 ] = SGraphPlottingMethods.Spline;
					break;
				
				case SpectrumType.FullSpectrum:
				case SpectrumType.RoiSpectrum:
				default:
					m_pesgo.PePlot.Methods[ 0 ] = SGraphPlottingMethods.Spline;
					m_pesgo.PePlot.Methods[ 1 ] = SGraphPlottingMethods.Spline;
					m_pesgo.PePlot.Methods[ 2 ] = SGraphPlottingMethods.Spline;
					break;
			}
			
			// Line Style: How wide we can actually make lines (how many pixels) is limited to a certain screen resolution.
			// LineType and Legend.SubsetLineStyle are in charge of that.
			m_pesgo.PeLegend.SubsetLineTypes[ 0 ] = LineType.ExtraThinSolid;
			m_pesgo.PeLegend.SubsetLineTypes[ 1 ] = LineType.ExtraThinSolid;
			m_pesgo.PeLegend.SubsetLineTypes[ 2 ] = LineType.ExtraThinSolid;

			// Current Reading prompt
			switch(eSpectrumType)
			{
				// The tracking line starts at the left edge of the view. In the whitespace view it
				// is not repositioned here.
				case SpectrumType.FullSpectrum:
					m_pesgo.PeAnnotation.Line.XAxis[ 6 ] = PEChartGlobals.PerceivedStartFrequency;
					break;
				
				case SpectrumType.RoiSpectrum:
					m_pesgo.PeAnnotation.Line.XAxis[ 6 ] = PEChartGlobals.PerceivedRoiStartFrequency;
					break;
			}
			m_pesgo.PeAnnotation.Line.XAxisType[ 6 ] = LineAnnotationType.MediumSolid;
			m_pesgo.PeAnnotation.Line.XAxisColor [ 6 ] = Color.FromArgb( 0x00, 0x00, 0xc6);

	        string szPerceivedStart = "";
	        string szPerceivedStop = "";
            switch(eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.WhiteSpectrum:
                    // Hz are divided by 1,000,000 for display, with up to ten decimals. For
                    // example, 470000000 Hz is shown as "Start: 470 MHz".
                    szPerceivedStart = "Start: " + String.Format("{0:#.##########} MHz", (PEChartGlobals.PerceivedStartFrequency / 1000000));
                    szPerceivedStop = "Stop: " + String.Format("{0:#.##########} MHz", (PEChartGlobals.PerceivedEndFrequency / 1000000));
                    break;
                
                case SpectrumType.RoiSpectrum:
                    szPerceivedStart = "Start: " + String.Format("{0:#.##########} MHz", (PEChartGlobals.PerceivedRoiStartFrequency / 1000000));
                    szPerceivedStop = "Stop: " + String.Format("{0:#.##########} MHz", (PEChartGlobals.PerceivedRoiEndFrequency / 1000000));
                    break;
            }
	        m_pesgo.PeString.MultiBottomTitles[0] = szPerceivedStart + "||" + szPerceivedStop;
	        m_pesgo.PeString.MultiBottomTitles[1] = " ";
	        
	        m_pesgo.PeGrid.WorkingAxis = 0;
	        m_pesgo.PeGrid.Option.CustomGridNumbersY = true;
	        m_pesgo.PeGrid.Option.CustomGridNumbersX = true;

			// This turns the prompt off
			pecommon.SetCursorPrompting( false, CursorPromptLocation.Right );
			if( eSpectrumType == SpectrumType.WhiteSpectrum )
			{
				// Zooming is disabled only in the whitespace view.
				pecommon.SetUserInterfaceAllow( PeCommon.ZoomMode.AllowNone );
			}

			switch(eSpectrumType)
			{
				case SpectrumType.FullSpectrum:
				case SpectrumType.RoiSpectrum:
				case SpectrumType.WhiteSpectrum:
					/////////////////////////////////////////////////////////////////////////////////////////////////////////////////
					// Legend: Make room for the WhiteSpace Color indicator
					m_pesgo.PeAnnotation.Table.Working = 0;
					m_pesgo.PeAnnotation.Table.Rows = 1;
					m_pesgo.PeAnnotation.Table.Columns = 6;
					m_pesgo.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.SquareSolid;
					m_pesgo.PeAnnotation.Table.Color[0, 0] = Color.FromArgb( 0x49, 0x58, 0x6c );
					m_pesgo.PeAnnotation.Table.Text[0, 1] = "";
					m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
					m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;
					m_pesgo.PeAnnotation.Table.Show = true;
					m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
					m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
					m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb( 0x49, 0x58, 0x6c );
					m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;
					break;
			}

			m_pesgo.PeFunction.ReinitializeResetImage();
			m_pesgo.Refresh();
		}
	}
}
