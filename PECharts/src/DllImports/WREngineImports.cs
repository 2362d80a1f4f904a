/*
 * Binds the native entry points of WREngine.dll through P/Invoke and wraps the command-style ones
 * in a lazily created singleton. Most session commands go through NANIOControl_W, which takes a
 * control ID, an array of ANSI strings and a count of meaningful entries, so each wrapper formats
 * its numbers with ToString() into that array. Starting and resetting a session send the favorite
 * frequencies in a separate command before their own parameters. Stopping acquisition runs on a
 * background thread. Each wrapper ignores the native status and output values.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices; 

namespace DllImports
{
	/// <summary>
	/// Singleton DLL imports for our WREngine.DLL.
	/// </summary>
	public sealed class WREngineImports
	{
		// Define the DLL name of the DLL we interface with here.

		private const string c_strWREngineDLL = "WREngine.dll";

		#region Dynamic Library Import (P/Invoke)

		/// <summary>
		/// This is the generic command entry, where the control ID selects the native action.
		/// iNInParams gives how many leading entries of apcParams carry values, which can be fewer
		/// than the array length. Output values arrive in adwOutParams, with their count in
		/// pdwNOutParams. With CharSet.Ansi, each string is marshalled as a narrow char pointer.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern uint NANIOControl_W(
			WREngineControlIDs eControlID, 
			string[] apcParams, 
			int iNInParams,
			uint[] adwOutParams, 
			out uint pdwNOutParams);


		/// <summary>
		/// Same dispatch as NANIOControl_W, but the result comes back as a raw native pointer,
		/// which the caller must turn into a string itself, for example with
		/// Marshal.PtrToStringAnsi.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern uint NANIOControlStr_W(
			WREngineControlIDs eControlID, 
			string[] apcParams, 
			int iNInParams,
			out IntPtr	piOutString);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern double	BinToGHz(int iBin);


		/// <summary>
		/// Takes its values as strings, in the order built by CallResetThisSession.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	ResetThisSession(
			string[] apcParams, 
			int iNInParams);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int	IsDaqNowRunning();


		/// <summary>
		/// These switches take an int rather than a bool, so the caller chooses the exact numeric
		/// value passed and no bool marshalling is involved.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	EnableRecordingMode(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	EnableSimulationMode(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	EnableVerboseMode(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	ActivateRfInputAttenuator(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	ActivateRfPreamplifier(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	RoiSpectrumIsDisplayed(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	FavoriteFrequenciesAreDisplayed(int iTrueFalse);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void	AdjustIFGainSetting(int iIFGain);


		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int	GetDaqThreadCount();


		/// <summary>
		/// int is blittable, so aiArray is passed by pointer. iArrayLen is passed separately
		/// because native code cannot see the managed array length.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int FindPeak(
			int[] aiArray, 
			int windowStart,
			int windowLen,
			int iArrayLen);


		/// <summary>
		/// The array is passed by pointer rather than copied back, so any in-place change made by
		/// native code shows up in the caller's array.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int SubtractBaseline(
			int[] aiArray, 
			int iArrayLen);
		#endregion


		#region this section contains all WiNRadio native C function imports
		/// <summary>
		/// These direct device and scan-planning calls bypass NANIOControl_W and take typed
		/// arguments.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetPointsPerScan();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_SetPointsPerScan(int iPointsPerScan);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_ActivateDaq(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetTraceResolution();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetRoiTraceResolution();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_SetTraceResolution(int iTraceResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_SetRoiTraceResolution(int iRoiTraceResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_EnableFullScanning(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_EnableRoiScanning(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_ResetThisSessionRoiOnly(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_SoftResetThisSession(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_EnablePeakScanning(int iTrueFalse);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern void winradio_SetPerceivedFreqCorrection(int iPerceivedFreqCorrection);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_RegisterOpen();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_RegisterClose();

		/// <summary>
		/// The StringBuilder's capacity sets the size of the native buffer that receives the text;
		/// WiNRadioInfo passes a builder of 256 characters.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_RegisterGetSerialNumber(StringBuilder strSerialNumber);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_RegisterGetProductName(StringBuilder strProductName);

		/// <summary>
		/// C# long is 64-bit, so the native return value is read as a 64-bit integer.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern long winradio_RegisterGetMinFrequency();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern long winradio_RegisterGetMaxFrequency();

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_RegisterIsUSVersion();

		/// <summary>
		/// These take the spectrum start, end and resolution as doubles, unlike the Int64
		/// frequencies in DaqSessionParameters, so callers must convert them.
		/// </summary>
		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetCount_SpectrumFrequencies(double dSpectrumStartFrequency, double dSpectrumEndFrequency, double dResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetAdjustedResolution(double dSpectrumStartFrequency, double dSpectrumEndFrequency, double dResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetNBuckets(double dSpectrumStartFrequency, double dSpectrumEndFrequency, double dResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_GetNRequiredInterlacedScans(double dSpectrumStartFrequency, double dSpectrumEndFrequency, double dResolution);

		[DllImport(c_strWREngineDLL, CharSet = CharSet.Ansi)]
		public static extern int winradio_ApproximateScanTime(double dSpectrumStartFrequency, double dSpectrumEndFrequency, double dResolution);


		#endregion


		#region Singleton Class Implementation
		/// <summary>
		/// Lock object guarding the one-time creation in Instance.
		/// </summary>
		private static object syncRoot = new Object();
		/// <summary>
		/// Double-checked thread safe.
		/// </summary>
		private static volatile WREngineImports _Instance;

		/// <summary>
		/// Creation is double-checked. The unlocked null test skips the lock once the instance
		/// exists, and the second test inside the lock stops two racing threads from each
		/// constructing one. volatile keeps other threads from seeing the reference before
		/// construction is visible.
		/// </summary>
		public static WREngineImports Instance
		{
			get
			{
				if (_Instance == null)
				{
					lock (syncRoot)
					{
						if (_Instance == null)
						{
							_Instance = new WREngineImports();
						}
					}
				}
				return _Instance;
			}
		}
		/// <summary>
		/// Prevent the compiler from creating a public default constructor, so the class stays a singleton.
		/// </summary>
		private WREngineImports()
		{
		}
		#endregion



		#region this section contains all top-level APIs available from C#

		/// <summary>
		/// apcParams holds a single null entry and the count is 0, so no value is passed. The
		/// 64-slot output buffer and its count are discarded, and true is returned whatever the
		/// native call reports.
		/// </summary>
		public bool CallInitializer()
		{
			string[] apcParams = new string[1];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			NANIOControl_W(WREngineControlIDs.eControlID_Initializer,
				apcParams, 0, au32OutParams, out u32NOutParams);

			return true;
		}
		/// <summary>
		/// The window handle is sent as decimal text from IntPtr.ToString(); for example, a handle
		/// of 0x1A2B arrives as "6699", and the native side has to parse it back.
		/// </summary>
		public bool CallWinMain(IntPtr hwndMainForm)
		{
			string[] apcParams = new string[1];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			apcParams[0] = hwndMainForm.ToString();

			NANIOControl_W(WREngineControlIDs.eControlID_WinMain,
				apcParams, 1, au32OutParams, out u32NOutParams);

			return true;
		}
		public bool CallTerminate()
		{
			string[] apcParams = new string[1];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			NANIOControl_W(WREngineControlIDs.eControlID_Terminate,
				apcParams, 0, au32OutParams, out u32NOutParams);

			return true;
		}
		/// <summary>
		/// aiFavoriteFrequencies must hold at least iMAX_FAVORITE_FREQUENCIES entries, because the
		/// favorites call indexes every slot up to that count.
		/// </summary>
		public bool CallStartDaqThread(
			Int64 i64StartFreq,
			Int64 i64EndFreq,
			Int64 i64RoiStartFreq,
			Int64 i64RoiEndFreq,
			int iIFGain,
			Int64[] aiFavoriteFrequencies,
			int iMAX_FAVORITE_FREQUENCIES)
		{
			string[] apcParams = new string[10];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			// Favorites go out as a separate command before the start command itself.
			CallSetFavoriteFrequencies(aiFavoriteFrequencies, iMAX_FAVORITE_FREQUENCIES);

			// Only five of the ten slots are filled and the count passed is 5, in the order:
			// start, end, ROI start, ROI end, IF gain.
			apcParams[0] = i64StartFreq.ToString();
			apcParams[1] = i64EndFreq.ToString();
			apcParams[2] = i64RoiStartFreq.ToString();
			apcParams[3] = i64RoiEndFreq.ToString();
			apcParams[4] = iIFGain.ToString();

			NANIOControl_W(WREngineControlIDs.eControlID_StartDaqThread,
				apcParams, 5, au32OutParams, out u32NOutParams);

			return true;

		}
		/// <summary>
		/// Runs on the worker thread created by CallStopDaqThread and blocks there until the native
		/// stop command returns.
		/// </summary>
		private void CallStopDaqThread_ThreadTask()
		{
			string[] apcParams = new string[1];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			NANIOControl_W(WREngineControlIDs.eControlID_StopDaqThread,
				apcParams, 0, au32OutParams, out u32NOutParams);
		}
		/// <summary>
		/// Returns as soon as the thread starts, before the stop has completed, so true does not
		/// mean acquisition has stopped. IsBackground lets the process exit without waiting for the
		/// stop to finish.
		/// </summary>
		public bool CallStopDaqThread()
		{
			Thread thrd = new Thread(new ThreadStart(CallStopDaqThread_ThreadTask));

			thrd.IsBackground = true;
			thrd.Start();
			return true;
		}

		/// <summary>
		/// Sends one string per favorite, in array order, with the count equal to
		/// iMAX_FAVORITE_FREQUENCIES. A count of 0 sends an empty array, while a null array with a
		/// positive count, or a count larger than the array, throws before any native call.
		/// </summary>
		public bool CallSetFavoriteFrequencies(Int64[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
		{
			string[] apcParams = new string[iMAX_FAVORITE_FREQUENCIES];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			for (int ii = 0; ii < iMAX_FAVORITE_FREQUENCIES; ii++)
			{
				apcParams[ii] = aiFavoriteFrequencies[ii].ToString();
			}

			NANIOControl_W(WREngineControlIDs.eControlID_SetFavoriteFrequencies,
				apcParams, iMAX_FAVORITE_FREQUENCIES, au32OutParams, out u32NOutParams);

			return true;
		}

		/// <summary>
		/// The code is passed as the single parameter; a null code throws NullReferenceException
		/// from ToString() before the native call.
		/// </summary>
		public bool CallSetUserRegistrationCode(string strUserRegistrationCode)
		{
			string[] apcParams = new string[10];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			apcParams[0] = strUserRegistrationCode.ToString();

			NANIOControl_W(WREngineControlIDs.eControlID_SetUserRegistrationCode,
				apcParams, 1, au32OutParams, out u32NOutParams);

			return true;
		}
		/// <summary>
		/// Uses the same single-string pattern; Authorizor calls it with the hyphenated computed
		/// code.
		/// </summary>
		public bool CallSetComputedEncryptedCipher(string strComputedEncryptedCipher)
		{
			string[] apcParams = new string[10];
			UInt32[] au32OutParams = new UInt32[64];
			UInt32 u32NOutParams = 64;

			apcParams[0] = strComputedEncryptedCipher.ToString();

			NANIOControl_W(WREngineControlIDs.eControlID_SetComputedEncryptedCipher,
				apcParams, 1, au32OutParams, out u32NOutParams);

			return true;
		}

		/// <summary>
		/// Sends the favorites first, using MaxFavoriteFrequencies as the count, then calls
		/// ResetThisSession directly rather than through NANIOControl_W. It passes eight strings:
		/// points per scan, start, end, ROI start, ROI end, IF gain, resolution and ROI resolution.
		/// </summary>
		public void CallResetThisSession(DaqSessionParameters oDaqSessionParameters)
		{
			string[] apcParams = new string[10];

			CallSetFavoriteFrequencies(
				oDaqSessionParameters.FavoriteFrequencies,
				oDaqSessionParameters.MaxFavoriteFrequencies);

			apcParams[0] = oDaqSessionParameters.PointsPerScan.ToString();
			apcParams[1] = oDaqSessionParameters.StartFrequency.ToString();
			apcParams[2] = oDaqSessionParameters.EndFrequency.ToString();
			apcParams[3] = oDaqSessionParameters.RoiStartFrequency.ToString();
			apcParams[4] = oDaqSessionParameters.RoiEndFrequency.ToString();
			apcParams[5] = oDaqSessionParameters.IFGain.ToString();
			apcParams[6] = oDaqSessionParameters.Resolution.ToString();
			apcParams[7] = oDaqSessionParameters.RoiResolution.ToString();

			ResetThisSession(apcParams, 8);
		}
		#endregion
	}
}
