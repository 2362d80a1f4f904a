/*
 * Loads a Wi-Fi scan log written as XML into static state and turns it into one row of per-channel
 * signal totals for each scan. GetScans_DataFile drives the load: DumpAutoLogFile resets every
 * list, ReadBeaconStrengths streams the XML, FillBeaconArrays builds a BSSID-by-sample matrix,
 * FillChannelList groups checked BSSIDs by channel, and GetScanLines_I sums them into
 * int[NCHANNELS] rows. The XML pass collects header attributes, per-scan timestamps with
 * "index=dBm|..." strings, and access-point records. UpdateListOfCheckedBssids repeats the last
 * two steps after checkbox changes, so it and GetTimeStamp only return data once DumpAutoLogFile
 * has succeeded. All data lives in static fields; the private constructor, run on the first read
 * of Instance, only seeds the BSSID list and a 1x1 matrix.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Management;



namespace VellaTra.BrineTec.BssidInfo
{
	/// <summary>
	/// LogReader class
	/// </summary>
	//
	// Thread-safe singleton with static constructor - Option #3:
	//   http://msdn.microsoft.com/en-us/library/ms998558.aspx
	//
	public sealed class LogReader
	{
		#region Private vars

		/// <summary>
		/// Set only while DumpAutoLogFile runs and closed and nulled in its finally block;
		/// ReadBeaconStrengths returns false if it is null.
		/// </summary>
		private static XmlTextReader		m_textReader;

		/// <summary>
		/// CurrentTime values of the Bssid_Scan elements in document order; a value's position is
		/// the sample number and the matrix column.
		/// </summary>
		private static ArrayList			m_astrTimeStamps					=	null;
		/// <summary>
		/// Raw BeaconStrengths strings kept parallel to the timestamps; FillBeaconArrays refuses to
		/// run unless both lists have the same count.
		/// </summary>
		private static ArrayList			m_astrBeaconStrengths				=	null;

		/// <summary>
		/// BssidInfo objects from Access_Point elements; each one's Index equals its position here
		/// and is its row in the strength matrix.
		/// </summary>
		private static ArrayList			m_aoBssidInfos						=	null;
		/// <summary>
		/// Rows are BSSIDs and columns are samples; cells with no reading hold -130.
		/// </summary>
		private static int[,]				m_aaiListOfBeaconStrengthArrays2	=	null;
		
		/// <summary>
		/// One flag per BSSID; only the value 1 puts a BSSID into the channel sums.
		/// </summary>
		private static int[]				m_aiIsBssidChecked					=	null;

		/// <summary>
		/// Indices of checked BSSIDs on channel 1, rebuilt by FillChannelList; channels 2 to 14
		/// follow the same pattern, and GetChannelRssi_I picks the list by channel number.
		/// </summary>
		private static ArrayList			m_aoListOfIndices_Channel_1			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_2			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_3			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_4			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_5			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_6			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_7			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_8			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_9			=	null;
		private static ArrayList			m_aoListOfIndices_Channel_10		=	null;
		private static ArrayList			m_aoListOfIndices_Channel_11		=	null;
		private static ArrayList			m_aoListOfIndices_Channel_12		=	null;
		private static ArrayList			m_aoListOfIndices_Channel_13		=	null;
		private static ArrayList			m_aoListOfIndices_Channel_14		=	null;
		private static ArrayList			m_aoListOfChannelScans				=	null;


		/// <summary>
		/// Channels are numbered 1 to NCHANNELS, and channel j is stored in slot j-1 of each scan
		/// line.
		/// </summary>
		public const int		NCHANNELS										=	14;		// 2.4 GHz band


		private static string				m_strAppId								=	"";
		private static string				m_strAppFormatId						=	"";
		private static string				m_strAppVersionString					=	"";
		private static string				m_strLogfileDate						=	"";
		private static string				m_strLogfileStartTime					=	"";
		/// <summary>
		/// Taken from the TimeIntervalPerScan root attribute; none of these header values is reset
		/// between loads, so a file that lacks one keeps the earlier value.
		/// </summary>
		private static int					m_iTimeIntervalPerScanMSecs				=	0;
		#endregion





		// Static Singleton Property
		public static LogReader Instance
		{
			// The outer test skips the lock once the instance exists; the inner test stops two
			// threads that both saw null from each creating an instance.
			get
			{
				if( _Instance == null )
				{
					lock( syncRoot )
					{
						if( _Instance == null )
							_Instance = new LogReader();
					}
				}

				return _Instance;
			}
		}

		// Make the constructor private
		private LogReader()
		{
			// Called ONCE only
			m_aoBssidInfos						=	new ArrayList();
			m_aoBssidInfos.Clear();

			// A 1x1 placeholder keeps ListOfBeaconStrengthArrays non-null before any load;
			// FillBeaconArrays replaces it with a correctly sized array.
			m_aaiListOfBeaconStrengthArrays2	=	new int[1,1];
		}


		public static string AppId
		{
			get { return m_strAppId; }
			set { m_strAppId = value; }
		}

		public static string AppFormatId
		{
			get { return m_strAppFormatId; }
			set { m_strAppFormatId = value; }
		}

		public static string AppVersionString
		{
			get { return m_strAppVersionString; }
			set { m_strAppVersionString = value; }
		}

		public static string LogfileDate
		{
			get { return m_strLogfileDate; }
			set { m_strLogfileDate = value; }
		}

		public static string LogfileStartTime
		{
			get { return m_strLogfileStartTime; }
			set { m_strLogfileStartTime = value; }
		}

		public static int TimeIntervalPerScanMSecs
		{
			get { return m_iTimeIntervalPerScanMSecs; }
			set { m_iTimeIntervalPerScanMSecs = value; }
		}




		//
		// Returns a 2D array:
		//                  ROW       COLUMN
		//	---------------------------------------------------------
		//  AP #1 scans      0         0    1    2    3    4   ...
		//  AP #2 scans      1         0    1    2    3    4   ...
		//  AP #3 scans      2         0    1    2    3    4   ...
		//	---------------------------------------------------------
		//
		public static int[,] ListOfBeaconStrengthArrays
		{
			// The field's own array is returned, so callers see later writes to it, but each load
			// assigns a new array and an old reference keeps the old data.
			get { return m_aaiListOfBeaconStrengthArrays2; }
		}


		//
		// Return the entire list of (BSSID) objects
		//
		public static ArrayList BssidInfos
		{
			// Unlike the matrix, this list is cleared and refilled in place by DumpAutoLogFile, so
			// a held reference sees the new contents.
			get { return m_aoBssidInfos; }
		}





		//
		// Returns the given scan time stamp from the list
		//
		public static string GetTimeStamp( int iWhichPt )
		{
			// Returns "" when nothing is loaded, when the list is empty or when the index is
			// negative.
			string	strTimeStamp = "";

			try
			{
				if( m_astrTimeStamps == null )
					return strTimeStamp;


				// An index past the end is clamped to the last timestamp: with 10 stamps, 25
				// becomes 9; with 0 stamps it becomes -1 and the next test rejects it.
				if( iWhichPt >= m_astrTimeStamps.Count )
					iWhichPt = m_astrTimeStamps.Count-1;


				if( m_astrTimeStamps != null && 
					iWhichPt < m_astrTimeStamps.Count && iWhichPt >= 0 )
					strTimeStamp = (string) m_astrTimeStamps[ iWhichPt ];
			}
			catch( Exception )
			{
			}

			return strTimeStamp;
		}






		//
		// Update channel and "isChecked" lists when user unclicks
		//
		public static int UpdateListOfCheckedBssids( int[] aiIsBssidChecked, int iCount, ref ArrayList aoListOfScanLines )
		{
			// Counts the flags that changed, not the flags that are set.
			int		iNumChecked	=	0;


			// Called when checkbox is updated by user

			if( m_aiIsBssidChecked == null )
				return 0;

			// A count that differs from the BSSID list leaves all state unchanged;
			// aiIsBssidChecked must hold at least iCount entries.
			if( iCount != m_aoBssidInfos.Count )
				return 0;


			//
			// Update the checked list
			//
			for( int i=0; i<iCount; i++ )
			{
				// Unchecking 2 of 5 BSSIDs makes 2 flags differ and gives a return value of 2.
				if( m_aiIsBssidChecked[ i ] != aiIsBssidChecked[ i ] )
				{
					m_aiIsBssidChecked[ i ] = aiIsBssidChecked[ i ];
					++iNumChecked;
				}
			}


			// With no change, the channel lists and aoListOfScanLines are left as they were.
			if( iNumChecked < 1 )
				return iNumChecked;





			// The channel lists must be rebuilt from the new flags before GetScanLines_I reads
			// them.
			FillChannelList( 1, ref m_aoListOfIndices_Channel_1 );
			FillChannelList( 2, ref m_aoListOfIndices_Channel_2 );
			FillChannelList( 3, ref m_aoListOfIndices_Channel_3 );
			FillChannelList( 4, ref m_aoListOfIndices_Channel_4 );
			FillChannelList( 5, ref m_aoListOfIndices_Channel_5 );
			FillChannelList( 6, ref m_aoListOfIndices_Channel_6 );
			FillChannelList( 7, ref m_aoListOfIndices_Channel_7 );
			FillChannelList( 8, ref m_aoListOfIndices_Channel_8 );
			FillChannelList( 9, ref m_aoListOfIndices_Channel_9 );
			FillChannelList( 10, ref m_aoListOfIndices_Channel_10 );
			FillChannelList( 11, ref m_aoListOfIndices_Channel_11 );
			FillChannelList( 12, ref m_aoListOfIndices_Channel_12 );
			FillChannelList( 13, ref m_aoListOfIndices_Channel_13 );
			FillChannelList( NCHANNELS, ref m_aoListOfIndices_Channel_14 );



			// A null progress bar makes the rebuild skip all progress updates.
			if( ! GetScanLines_I( null, ref aoListOfScanLines ) )
				return 0;



			return iNumChecked;
		}











		/// <summary>
		/// Entry point for opening a log: it validates the path, loads and parses the file, then
		/// builds the scan lines into aoListOfScanLines. Any failure or exception returns false and
		/// leaves the label showing the stage that was reached.
		/// </summary>
		public static bool GetScans_DataFile( string strDataPathname, ref System.Windows.Forms.Label lblStatus, System.Windows.Forms.ProgressBar prgbarScanLine, ref ArrayList aoListOfScanLines )
		{
			try
			{
			// Called by user command "Open Session Log"


				if( ! File.Exists( strDataPathname ) )
					return false;




				// Refresh paints the label now, because this thread stays busy until the whole
				// load returns.
				lblStatus.Text = "Status: Reading data file...";
				lblStatus.Refresh();




				//
				// Read the autolog file and populate the private public vars
				//
				if( ! DumpAutoLogFile( strDataPathname ) )
					return false;



				lblStatus.Text = "Status: Parsing records...";
				lblStatus.Refresh();


				//
				// Construct the list of all BSSID scans
				//
				if( ! GetScanLines_I( prgbarScanLine, ref aoListOfScanLines ) )
					return false;
			}
			catch( Exception )
			{
				return false;
			}



			// Reached only after the try block completes.
			lblStatus.Text = "Status: Completed...";
			lblStatus.Refresh();

			return true;
		}








		//
		// Returns the total (additive) signal strength, in percent, for the channel at a given point
		//
		private static int GetChannelRssi_I( int iWhichChannel, int iWhichPt )
		{

			// Channels outside 1 to 14 give 0. The result is a sum over every checked BSSID on the
			// channel, so it can pass 100: two BSSIDs that each convert to 40 percent give 80.
			ArrayList	aoListOfScanLineIndices	=	null;


			switch( iWhichChannel )
			{
				case 1	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_1; break;
				case 2	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_2; break;
				case 3	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_3; break;
				case 4	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_4; break;
				case 5	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_5; break;
				case 6	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_6; break;
				case 7	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_7; break;
				case 8	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_8; break;
				case 9	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_9; break;
				case 10	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_10; break;
				case 11	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_11; break;
				case 12	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_12; break;
				case 13	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_13; break;
				case 14	: aoListOfScanLineIndices = m_aoListOfIndices_Channel_14; break;
				default	: return 0;
			}


			int			iAdditiveSum	=   0;
			int			iPercentPerSample	=   0;



			// The list holds boxed ints that foreach unboxes; each one is a matrix row.
			foreach ( int bssid_index in aoListOfScanLineIndices )
			{
				// A BSSID not heard in this sample still holds the -130 default from
				// FillBeaconArrays.
				int		iBeaconStrength	= m_aaiListOfBeaconStrengthArrays2[ bssid_index, iWhichPt ];


				// Convert to percent
				iPercentPerSample	= BssidInfo.Convert_dBm_To_Percent( iBeaconStrength );

				iAdditiveSum	+= iPercentPerSample;
			}



			return iAdditiveSum;
		}




		//
		// Loops through each of the scans (TimeStamps) and adds up the
		//  signal strengths for all BSSIDs on each channel.
		//
		private static bool GetScanLines_I( System.Windows.Forms.ProgressBar prgbarScanLine, ref ArrayList aoListOfScanLines )
		{

			// The caller's list is emptied first and then receives one array per sample, in sample
			// order.
			aoListOfScanLines.Clear();


			//
			// Read all TimeStamp lines (one for each data point/sample)
			//
			int			iSampleCount	=	m_astrTimeStamps.Count;		// List of timestamps (for all data points)

			// Show progress
			if( prgbarScanLine != null )
			{
				prgbarScanLine.Minimum	= 0;
				prgbarScanLine.Maximum	= m_astrTimeStamps.Count;
				prgbarScanLine.Value	= 0;
			}



			for (int iSample=0; iSample<iSampleCount; iSample++)		// One by one, collect each sample (scan) and accumulate
			{
				// A new array is needed for each sample because the list stores references;
				// reusing one array would make every row the same.
				int[]	aiRssiChannelList = new int[ NCHANNELS ];		// Signal samples for this sample point

				
				// For channels 1-14 ("NCHANNELS"):
				int		iRssiPercentSummed	= 0;


				for (int j=1; j<=NCHANNELS; j++)
				{
					// Each call walks that channel's index list, so the cost grows with the number
					// of checked BSSIDs, not with all BSSIDs.
					iRssiPercentSummed = GetChannelRssi_I( j, iSample );


					// Store in a list, in a format the UI can read:
					aiRssiChannelList[ j-1 ] = iRssiPercentSummed;
				}


				aoListOfScanLines.Add( aiRssiChannelList );
				
				// Advance progress bar
				if( prgbarScanLine != null )
					prgbarScanLine.Value		=	iSample;
			}



			return true;
		}





		/// <summary>
		/// Reads log file, parses and stores into STATIC AUTOLOG STRUCTURE
		/// </summary>
		public static bool DumpAutoLogFile( string strDataPathname )
		{

			// Runs in a fixed order: reset the lists, read the XML, fill the matrix and flags,
			// then build the channel lists. A false return can leave the lists partly filled.
			if( ! File.Exists( strDataPathname ) )
				return false;


			//
			// Wipe clean
			//
			if( m_astrTimeStamps == null )
				m_astrTimeStamps = new ArrayList();

			// Clearing instead of replacing keeps the lists that callers already hold.
			m_astrTimeStamps.Clear();




			// Wipe clean
			if( m_astrBeaconStrengths == null )
				m_astrBeaconStrengths = new ArrayList();

			m_astrBeaconStrengths.Clear();




			if( m_aoBssidInfos == null )
				m_aoBssidInfos = new ArrayList();
			m_aoBssidInfos.Clear();





			if( m_aoListOfChannelScans == null )
				m_aoListOfChannelScans = new ArrayList();



			// A 1-element placeholder; FillBeaconArrays resizes it to one flag per BSSID.
			if( m_aiIsBssidChecked == null )
				m_aiIsBssidChecked = new int[1];



			// Wipe clean
			if( m_aoListOfIndices_Channel_1 == null )
				m_aoListOfIndices_Channel_1 = new ArrayList();
			m_aoListOfIndices_Channel_1.Clear();


			if( m_aoListOfIndices_Channel_2 == null )
				m_aoListOfIndices_Channel_2 = new ArrayList();
			m_aoListOfIndices_Channel_2.Clear();


			if( m_aoListOfIndices_Channel_3 == null )
				m_aoListOfIndices_Channel_3 = new ArrayList();
			m_aoListOfIndices_Channel_3.Clear();


			if( m_aoListOfIndices_Channel_4 == null )
				m_aoListOfIndices_Channel_4 = new ArrayList();
			m_aoListOfIndices_Channel_4.Clear();


			if( m_aoListOfIndices_Channel_5 == null )
				m_aoListOfIndices_Channel_5 = new ArrayList();
			m_aoListOfIndices_Channel_5.Clear();


			if( m_aoListOfIndices_Channel_6 == null )
				m_aoListOfIndices_Channel_6 = new ArrayList();
			m_aoListOfIndices_Channel_6.Clear();


			if( m_aoListOfIndices_Channel_7 == null )
				m_aoListOfIndices_Channel_7 = new ArrayList();
			m_aoListOfIndices_Channel_7.Clear();


			if( m_aoListOfIndices_Channel_8 == null )
				m_aoListOfIndices_Channel_8 = new ArrayList();
			m_aoListOfIndices_Channel_8.Clear();



			if( m_aoListOfIndices_Channel_9 == null )
				m_aoListOfIndices_Channel_9 = new ArrayList();
			m_aoListOfIndices_Channel_9.Clear();


			if( m_aoListOfIndices_Channel_10 == null )
				m_aoListOfIndices_Channel_10 = new ArrayList();
			m_aoListOfIndices_Channel_10.Clear();


			if( m_aoListOfIndices_Channel_11 == null )
				m_aoListOfIndices_Channel_11 = new ArrayList();
			m_aoListOfIndices_Channel_11.Clear();


			if( m_aoListOfIndices_Channel_12 == null )
				m_aoListOfIndices_Channel_12 = new ArrayList();
			m_aoListOfIndices_Channel_12.Clear();


			if( m_aoListOfIndices_Channel_13 == null )
				m_aoListOfIndices_Channel_13 = new ArrayList();
			m_aoListOfIndices_Channel_13.Clear();


			if( m_aoListOfIndices_Channel_14 == null )
				m_aoListOfIndices_Channel_14 = new ArrayList();
			m_aoListOfIndices_Channel_14.Clear();



			// A null XmlResolver stops the reader from fetching external resources such as DTDs
			// while parsing.
			m_textReader = new XmlTextReader( strDataPathname );
			m_textReader.XmlResolver = null;
			// The early return false still runs the finally block, so the reader is closed on
			// every path.
			try
			{
				if( ! ReadBeaconStrengths( ref m_astrTimeStamps, ref m_astrBeaconStrengths, ref m_aoBssidInfos ) )
					return false;

			}
			catch( Exception )
			{
			}
			finally
			{
				if( null != m_textReader )
				{
					m_textReader.Close();
					m_textReader = null;
				}
			}




			// This must run before FillChannelList, which indexes m_aiIsBssidChecked by BSSID
			// Index and so needs the resized flag array.
			if( ! FillBeaconArrays() )
				return false;




			//
			// Init Channel arrays, for quick looping
			//
			FillChannelList( 1, ref m_aoListOfIndices_Channel_1 );
			FillChannelList( 2, ref m_aoListOfIndices_Channel_2 );
			FillChannelList( 3, ref m_aoListOfIndices_Channel_3 );
			FillChannelList( 4, ref m_aoListOfIndices_Channel_4 );
			FillChannelList( 5, ref m_aoListOfIndices_Channel_5 );
			FillChannelList( 6, ref m_aoListOfIndices_Channel_6 );
			FillChannelList( 7, ref m_aoListOfIndices_Channel_7 );
			FillChannelList( 8, ref m_aoListOfIndices_Channel_8 );
			FillChannelList( 9, ref m_aoListOfIndices_Channel_9 );
			FillChannelList( 10, ref m_aoListOfIndices_Channel_10 );
			FillChannelList( 11, ref m_aoListOfIndices_Channel_11 );
			FillChannelList( 12, ref m_aoListOfIndices_Channel_12 );
			FillChannelList( 13, ref m_aoListOfIndices_Channel_13 );
			FillChannelList( NCHANNELS, ref m_aoListOfIndices_Channel_14 );

			return true;
		}







		//
		// Replaces the array with a new one of the given size (contents are not kept)
		//
		private static void ResizeArray2D( ref int [,] original, int rows, int cols )
		{
			// The new array is zero-filled and no old values are copied; the caller fills in every
			// cell it needs.
			int[,] newArray = new int[ rows, cols ];
			original = newArray;
		}

		private static void ResizeArray1D( ref int [] original, int cols )
		{
			int[] newArray = new int[ cols ];
			original = newArray;
		}








		/// <summary>
		/// Quick retrieval structure so we don't loop through every BSSID whenever a channel panel is redrawn
		/// </summary>
		private static void FillChannelList( int iWhichChannel, ref ArrayList aoListOfIndices_Channel )
		{
			// Clears the list, then adds the Index of each BSSID whose Channel converts to
			// iWhichChannel and whose flag is 1.
			aoListOfIndices_Channel.Clear();



			foreach ( BssidInfo o in m_aoBssidInfos )
			{
				int			iChannel		=	Convert.ToInt32( o.Channel );

				if( iChannel == iWhichChannel &&
					m_aiIsBssidChecked[ o.Index ] == 1 )
				{
				    aoListOfIndices_Channel.Add( o.Index );
				}
			}
		}











		/// <summary>
		/// Builds the matrix from the strength strings and resets every checkbox flag to on, so any
		/// earlier unchecking is lost on reload. It returns false when a Bssid_Scan lacked one of
		/// its two attributes and the lists differ in length.
		/// </summary>
		private static bool FillBeaconArrays()
		{

			if( m_astrTimeStamps.Count != m_astrBeaconStrengths.Count )
				return false;


			// NOW - FILL IN UNIFORM 2D ARRAY (BEACON x TIMESTAMP POINT)
			int		iBssidCount = m_aoBssidInfos.Count;
			int		iSampleCount = m_astrTimeStamps.Count;


			ResizeArray2D( ref m_aaiListOfBeaconStrengthArrays2, iBssidCount, iSampleCount );


			
			// The -130 floor makes unheard BSSIDs plot at the bottom instead of at 0 dBm.
			for( int i=0; i<iBssidCount; i++ )
				for( int j=0; j<iSampleCount; j++ )
					m_aaiListOfBeaconStrengthArrays2[ i, j] = -130;				// Initialize to -130 default (min), to aid later graphing


				
				
				
				
			//
			// Re-dimension the checked list based on the number of BSSIDs...
			//
			ResizeArray1D( ref m_aiIsBssidChecked, m_aoBssidInfos.Count );


			// ... and initialize every BSSID to being ON
			for( int i=0; i<m_aoBssidInfos.Count; i++ )
				m_aiIsBssidChecked[ i ] = 1;


			
			
			
			// iCount is the column for the current string; it rises even for empty strings so the
			// columns stay aligned with the timestamps.
			int		iCount=0;
			// Finally, fill in the array
			foreach ( string s in m_astrBeaconStrengths )
			{
				// For "1=-81|2=-88" in sample 4, the tokens "1=-81" and "2=-88" set cell [1,4] to
				// -81 and cell [2,4] to -88.
				string[] strTokens = s.Split( new Char []{'|'} );


				// A string of pairs: BSSID Index =  BeaconStrength in dBm
				//
				// Example:				"1=-81|2=-88"
				foreach ( string Tok in strTokens )				// TOKENS - Parse each value pair - Format: 1=-82
				{
					// A scan that heard no access point has an empty string, which holds no pair.
					if( Tok.Trim().Length == 0 )
						continue;
					string[]	splitarr = Tok.Split( new char []{'='} );

					int			iBssidIndex		= Convert.ToInt32( splitarr[0] );	// BssidIndex
					int			iBssidStrength	= Convert.ToInt32( splitarr[1] );	// dBm

					// The index in the log is used as the row directly, so it must match the
					// zero-based order of the Access_Point elements.
					int			iRow	= iBssidIndex;
					int			iCol	= iCount;



					m_aaiListOfBeaconStrengthArrays2[iRow, iCol] = iBssidStrength;
				}

				iCount++;
			}

			return true;
		}









		/// <summary>
		/// Makes one forward pass over the XML. A start tag sets the flag for its kind, the flag
		/// picks which attributes to read, and it is cleared right after, so a nested element does
		/// not reuse it. The method returns true only if at least one timestamp was found.
		/// </summary>
		private static bool ReadBeaconStrengths( ref ArrayList astrTimeStamps, ref ArrayList astrBeaconStrengths, ref ArrayList aoBssidInfos )
		{
			if( m_textReader == null )
				return false;


			bool	bIsNetSurveyorDocRoot	=   false;
			bool	bIsTimestampInfo		=	false;
			bool	bIsBssidInfo			=	false;

			int		iBssidIndexInc			=   0;




			try
			{
				while( m_textReader.Read() )
				{
					switch( m_textReader.NodeType )
					{
						case XmlNodeType.Element:			// Start of an XML element (tag)

							// Database session start
							if ( m_textReader.Name.Equals( "NetSurveyor_BssidScans", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsNetSurveyorDocRoot		= true;
								bIsTimestampInfo			= false;
								bIsBssidInfo				= false;
							}

							// Current time frame's beacon strengths
							if ( m_textReader.Name.Equals( "Bssid_Scan", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsNetSurveyorDocRoot		= false;
								bIsTimestampInfo			= true;
								bIsBssidInfo				= false;
							}

							// Access point details
							if ( m_textReader.Name.Equals( "Access_Point", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsNetSurveyorDocRoot		= false;
								bIsTimestampInfo			= false;
								bIsBssidInfo				= true;
							}





							//
							// Parse for attributes
							//
							if( bIsNetSurveyorDocRoot )
							{
								if (m_textReader.HasAttributes)
								{
									// The reader is moved to each attribute by index, and
									// MoveToElement afterwards puts it back on the element before
									// the next Read.
									for (int i=0; i<m_textReader.AttributeCount; i++)
									{
										m_textReader.MoveToAttribute(i);


										//
										// Tool info
										//
										if ( m_textReader.Name.Equals( "APPID", StringComparison.OrdinalIgnoreCase ) )
											AppId					= m_textReader.Value;


										if ( m_textReader.Name.Equals( "FORMAT", StringComparison.OrdinalIgnoreCase ) )
											AppFormatId				= m_textReader.Value;


										if ( m_textReader.Name.Equals( "VER", StringComparison.OrdinalIgnoreCase ) )
											AppVersionString		= m_textReader.Value;




										//
										// Session parameters
										//
										if ( m_textReader.Name.Equals( "Date", StringComparison.OrdinalIgnoreCase ) )
											LogfileDate					= m_textReader.Value;


										if ( m_textReader.Name.Equals( "StartTime", StringComparison.OrdinalIgnoreCase ) )
											LogfileStartTime			= m_textReader.Value;


										if ( m_textReader.Name.Equals( "TimeIntervalPerScan", StringComparison.OrdinalIgnoreCase ) )
											TimeIntervalPerScanMSecs	= Convert.ToInt32( m_textReader.Value );
									}

									m_textReader.MoveToElement();
								}

								bIsNetSurveyorDocRoot = false;
							}









							// Attribute parsing - Timestamps
							if ( bIsTimestampInfo )
							{
								if (m_textReader.HasAttributes)
								{
									for (int i=0; i<m_textReader.AttributeCount; i++)
									{
										m_textReader.MoveToAttribute(i);

										if ( m_textReader.Name.Equals( "CurrentTime", StringComparison.OrdinalIgnoreCase ) )
											astrTimeStamps.Add( m_textReader.Value );


										if ( m_textReader.Name.Equals( "BeaconStrengths", StringComparison.OrdinalIgnoreCase ) )
											astrBeaconStrengths.Add( m_textReader.Value );
									}

									m_textReader.MoveToElement();
								}

								bIsTimestampInfo = false;
							}





							// Attribute parsing - Bssid level
							if ( bIsBssidInfo )
							{
								// The record is added only when the element has attributes, so an
								// attribute-less Access_Point takes no index.
								BssidInfo o = new BssidInfo();

								if (m_textReader.HasAttributes)
								{
									for (int i=0; i<m_textReader.AttributeCount; i++)
									{
										m_textReader.MoveToAttribute(i);


										if ( m_textReader.Name.Equals( "SSID", StringComparison.OrdinalIgnoreCase ) )
											o.Ssid						= m_textReader.Value;

										if ( m_textReader.Name.Equals( "BSSID", StringComparison.OrdinalIgnoreCase ) )
											o.Bssid						= m_textReader.Value.ToUpper();

										if ( m_textReader.Name.Equals( "Channel", StringComparison.OrdinalIgnoreCase ) )
											o.Channel					= m_textReader.Value;

										if ( m_textReader.Name.Equals( "BeaconStrength", StringComparison.OrdinalIgnoreCase ) )
											o.Signal_dBm				= m_textReader.Value;

										if ( m_textReader.Name.Equals( "SignalQuality", StringComparison.OrdinalIgnoreCase ) )
											o.SignalQuality				= m_textReader.Value;

										if ( m_textReader.Name.Equals( "RadioType", StringComparison.OrdinalIgnoreCase ) )
											o.NetworkType				= m_textReader.Value;

										if ( m_textReader.Name.Equals( "Encryption", StringComparison.OrdinalIgnoreCase ) )
											o.EncryptionStatus			= m_textReader.Value;

										if ( m_textReader.Name.Equals( "Active", StringComparison.OrdinalIgnoreCase ) )
											o.IsActive					= m_textReader.Value;

										if ( m_textReader.Name.Equals( "OleDateTime", StringComparison.OrdinalIgnoreCase ) )
											o.OleDateTime				= Convert.ToDouble( m_textReader.Value );

										if ( m_textReader.Name.Equals( "CurrentTime", StringComparison.OrdinalIgnoreCase ) )
											o.CurrentTime				= m_textReader.Value;
									}


									// The post-increment numbers the first access point 0, the
									// next 1, and so on.
									o.Index							= iBssidIndexInc++;
									aoBssidInfos.Add( o );

									m_textReader.MoveToElement();
								}

								bIsBssidInfo = false;
							}






							break;

						// End tags clear the matching flag as well.
						case XmlNodeType.EndElement:		// End of an XML element (/tag)
							if ( m_textReader.Name.Equals( "NetSurveyor_BssidScans", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsNetSurveyorDocRoot	= false;
							}


							if ( m_textReader.Name.Equals( "Bssid_Scan", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsTimestampInfo		= false;
							}


							if ( m_textReader.Name.Equals( "Access_Point", StringComparison.OrdinalIgnoreCase ) )
							{
								bIsBssidInfo			= false;
							}

							break;



						case XmlNodeType.Attribute:
							break;
						case XmlNodeType.Text:
							break;
					}
				}
			}
				
			catch( Exception )
			{
				// A parse error returns false, but entries already added to the three lists stay
				// in them.
				return false;
			}




			// A file with no CurrentTime attributes on its Bssid_Scan elements counts as a failed
			// read.
			if( astrTimeStamps.Count > 0 )
				return true;

			return false;
		}





			
		#region Singleton Vars

		/// <summary>
		/// Volatile works with the double check in Instance so that a thread skipping the lock
		/// reads the assigned reference.
		/// </summary>
		private static volatile LogReader _Instance;

		/// <summary>
		/// Lock object used only by Instance.
		/// </summary>
		private static object syncRoot = new Object();

		#endregion


	}
}
