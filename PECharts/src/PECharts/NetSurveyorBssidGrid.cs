using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using GridCtrl;

using VellaTra.BrineTec.BssidInfo;

namespace PECharts
{
	/// <summary>
	/// The same as NetPlayerBssidGrid, but columns are mapped by the ColumnNum enum, and there are
	/// extra milliwatt and active-state columns.
	/// </summary>
	public class NetSurveyorBssidGrid
	{
		private static ArrayList m_aoBssidInfos_CurrentGlacialList;

		// Size the grids way when we start (it is done )
		// All these values here will control the initial and possible grid size for the Bssid Grid
		private static int s_iNIterations = 0;
		/// <summary>
		/// The first sizing shows at most 8 rows and the second at most 14.
		/// </summary>
		private static int s_iMinDisplayedGridItems = 8;
		private static int s_iMaxDisplayedGridItems = 14;

		private static int FindBssidInfoInGlacialList( BssidInfo oBssidInfo )
		{
			for ( int iInfo = 0; iInfo < m_aoBssidInfos_CurrentGlacialList.Count; iInfo++ )
			{
				if ( ((BssidInfo)m_aoBssidInfos_CurrentGlacialList[ iInfo ]).Bssid.ToString().Equals ( oBssidInfo.Bssid.ToString(), StringComparison.OrdinalIgnoreCase ) )
				{
					return iInfo;
				}
			}
			return -1;
		} // FindBssidInfoInGlacialList()


		private static bool IsCurrentlyChecked( BssidInfo oBssidInfo )
		{
			int iIndexFound = 0;
			iIndexFound = FindBssidInfoInGlacialList( oBssidInfo );
			if ( -1 == iIndexFound )
			{
				return false; // Unchecked
			}

			string sIsChecked = ((BssidInfo)m_aoBssidInfos_CurrentGlacialList[ iIndexFound ]).IsChecked;
			if ( sIsChecked.Equals ( "YES", StringComparison.OrdinalIgnoreCase ) )
			{
				return true;	// Checked
			}

			return false;	// Unchecked
		} // IsCurrentlyChecked()


		private static bool IsCurrentlySelected( BssidInfo oBssidInfo )
		{
			int iIndexFound = 0;
			iIndexFound = FindBssidInfoInGlacialList( oBssidInfo );
			if ( -1 == iIndexFound )
			{
				return false; // Unselected
			}

			string sIsSelected = ((BssidInfo)m_aoBssidInfos_CurrentGlacialList[ iIndexFound ]).IsSelected;
			if ( sIsSelected.Equals ( "YES", StringComparison.OrdinalIgnoreCase ) )
			{
				return true;	// Selected
			}

			return false;	// Unselected
		} // IsCurrentlySelected()

		private static void FillGlacialList( GridCtrl.GlacialList gl, ArrayList aoBssidInfos )
		{
			bool bIsChecked = false;
			bool bIsSelected = false;

			try
			{
				gl.Items.Clear();
			}
			catch ( Exception ) {}

			try
			{
				foreach ( BssidInfo bssidInfo in aoBssidInfos )
				{
					GLItem item = new GLItem();
					item.SubItems.Clear();

					// Determine if this BssidInfo is in the list of BssidInfos...
					if ( -1 == FindBssidInfoInGlacialList( bssidInfo ) )
					{
						// If not, mark it checked and unselected...
						bIsChecked = true;
						bIsSelected = false;
					}
					else
					{
						// If so, set both flags as the current state of the BssidInfo...
						bIsChecked = IsCurrentlyChecked( bssidInfo );
						bIsSelected = IsCurrentlySelected( bssidInfo );
					}

					item.Selected = bIsSelected;

					// Columns without a ColumnNum case are added with empty text, so every column
					// still gets a subitem.
					for (int col = 0; col < gl.Columns.Count; col++ )
					{
						GLSubItem subitem = new GLSubItem();
						switch ( col )
						{
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Checkbox:
								subitem.Checked = bIsChecked;
								subitem.Text = "";
								if ( Helper.IsValidString( bssidInfo.Ssid.ToString() ) )
								{
									subitem.Text = bssidInfo.Ssid.ToString();
								}
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Bssid:
								subitem.Text = bssidInfo.Bssid.ToString();
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Channel:
								subitem.Text = bssidInfo.Channel.ToString();
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Signal_dBm:
								if( bssidInfo.Signal_dBm.Length > 0 )
								{
									subitem.Text = bssidInfo.Signal_dBm.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Milliwatts:
								if( bssidInfo.Signal_milliWatts.Length > 0 )
								{
									subitem.Text = bssidInfo.Signal_milliWatts.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Signal_Percentage:
								if( bssidInfo.Signal_dBm.Length > 0 )
								{
									int intAsPercentage = BssidInfo.Convert_dBm_To_Percent( Convert.ToInt32( bssidInfo.Signal_dBm.ToString() ) );
									subitem.Text = intAsPercentage.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.SignalQuality:
								if( bssidInfo.SignalQuality.Length > 0 )
								{
									subitem.Text = bssidInfo.SignalQuality.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.NetworkType:
								subitem.Text = bssidInfo.NetworkType.ToString();
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.EncryptionSupported:
								subitem.Text = bssidInfo.EncryptionStatus.ToString();
								break;
							case (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.IsActive:
								subitem.Text = bssidInfo.IsActive.ToString();
								break;
							default:
								break;
						} // switch for col
						item.SubItems.Add( subitem );
					} // for each GLSubItem in the GLItem (row)

					try
					{
						gl.Items.Add( item );
					}
					catch ( Exception )
					{
					}
				} // for each bssidInfo in the List
			}
			catch ( Exception ) {}
		} // FillGlacialList


		// Thread affinity tag:
		// THREADAFFINITYTAG_MAINUI
		// THREADAFFINITYTAG_BACKGROUND
		public static void UpdateGridOfAccessPoints(  GridCtrl.GlacialList gl, ArrayList aoBssidInfos, SplitContainer splitContainer )
		{
			if ( gl.IsDisposed ) 
			{
				return;
			}


			int iNewSplitterValueAsHeight = 0;
			switch ( s_iNIterations )
			{
			case 0:
				// This sets the row height before the first splitter calculation, so the height is
				// counted with 22.
				gl.ItemHeight = 22;
				// I have no idea why this needs to be initialized twice, but it does.
				// Without resizing the Bssid GLsit twice, 
				// you won't see the rows of the grid at all.
				// Weird...Weird...Weird
				iNewSplitterValueAsHeight = gl.HeaderHeight + gl.ItemHeight * Helper.SmallerInt( aoBssidInfos.Count + 1, s_iMinDisplayedGridItems );
				splitContainer.SplitterDistance = iNewSplitterValueAsHeight;
				break;
			case 1:
				// I have no idea why this needs to be initialized twice, but it does.
				// Without resizing the Bssid GLsit twice, 
				// you won't see the rows of the grid at all.
				// Weird...Weird...Weird
				iNewSplitterValueAsHeight = gl.HeaderHeight + gl.ItemHeight * Helper.SmallerInt( aoBssidInfos.Count + 1, s_iMaxDisplayedGridItems );
				splitContainer.SplitterDistance = iNewSplitterValueAsHeight;
				break;
			}
			s_iNIterations++;


			try
			{
				if ( m_aoBssidInfos_CurrentGlacialList == null )
				{
					m_aoBssidInfos_CurrentGlacialList = new ArrayList();
					m_aoBssidInfos_CurrentGlacialList.Clear();	
				}
			}
			catch ( Exception ) {}

			try
			{
				// Each call rebuilds the snapshot from the rows currently shown, so state is
				// carried over one fill at a time.
				m_aoBssidInfos_CurrentGlacialList.Clear();

				foreach ( GLItem aBssidInfoItemRow in gl.Items )
				{
					if ( aBssidInfoItemRow.SubItems[ (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Bssid ].Text.Length >= 2 )
					{
						BssidInfo oBssidInfo = new BssidInfo();
						oBssidInfo.Bssid = aBssidInfoItemRow.SubItems[ (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Bssid ].Text;
						if ( aBssidInfoItemRow.SubItems[ (int)PEChartGlobals.BssidInfoGridProps.ColumnNum.Checkbox ].Checked )
						{
							oBssidInfo.IsChecked = "YES";
						}
						else
						{
							oBssidInfo.IsChecked = "NO";
						}

						if ( aBssidInfoItemRow.Selected )
						{
							oBssidInfo.IsSelected = "YES";
						}
						else
						{
							oBssidInfo.IsSelected = "NO";
						}
						
						m_aoBssidInfos_CurrentGlacialList.Add( oBssidInfo );
					} // subitem is a string with content and checked or unchecked
				} // foreach GLItem (row)
			}
			catch ( Exception ) {}

			try
			{
				// The delegate captures gl and aoBssidInfos. The list must not be changed by the
				// caller while Invoke runs.
				if ( !String.Equals( System.Threading.Thread.CurrentThread.Name, "Thread_MainUI", StringComparison.OrdinalIgnoreCase ) ) 
				{

					gl.Invoke( (MethodInvoker) delegate() 
					{
						try
						{
							FillGlacialList( gl, aoBssidInfos );

							// Make the localized gl fill its own contents...
							gl.Refresh(); // No gl.Invalidate() needed after .Refresh()
						}
						catch ( Exception )
						{
						}
					});
				}
				else
				{
					try
					{
						FillGlacialList( gl, aoBssidInfos );

						// Make the localized gl fill it's own contents...
						gl.Refresh(); // No gl.Invalidate() needed after .Refresh()
					}
					catch ( Exception )
					{
					}
				}
			}
			catch ( Exception )
			{
			}

		} // UpdateGridOfAccessPoints()

	} // class NetSurveyorBssidGrid

} // namespace PECharts
