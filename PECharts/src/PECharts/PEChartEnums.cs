using System;

namespace PECharts
{
	/// <summary>
	/// Which spectrum a chart shows; passed to CreateChart of the traces and heatmaps.
	/// </summary>
	public enum SpectrumType
	{
		FullSpectrum,
		RoiSpectrum,
		WhiteSpectrum,
		WhitespaceSpans,
		FavoriteFrequencies,
		Heatmap_Realtime,
		Heatmap_History
	}

	/// <summary>
	/// What a heatmap update does with its data (ChannelHeatmap.PrepareData).
	/// </summary>
	public enum ContourData
	{
		InitialHeatMap,
		AddNextSweep,
		ResetHeatMap,
		DataFile,
		RescaleDataFile
	}

	public enum WhichAppIsThis
	{
		IW1800,
		NetSurveyor
	}

	public enum DownConverterMode
	{
		None
	}
}
