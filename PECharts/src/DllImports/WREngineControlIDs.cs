namespace DllImports
{
	/// <summary>
	/// Control codes passed to WREngine.dll through NANIOControl_W / NANIOControlStr_W.
	/// </summary>
	public enum WREngineControlIDs
	{
		eControlID_Initializer,
		eControlID_WinMain,
		eControlID_Terminate,
		eControlID_StartDaqThread,
		eControlID_StopDaqThread,
		eControlID_SetFavoriteFrequencies,
		eControlID_SetUserRegistrationCode,
		eControlID_SetComputedEncryptedCipher
	}
}
