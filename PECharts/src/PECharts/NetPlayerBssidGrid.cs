using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using GridCtrl;

using VellaTra.BrineTec.BssidInfo;


namespace PECharts
{
	/// <summary>
	/// Rebuilds the access point grid from a new scan and keeps each row's checked and selected
	/// state, matching rows by BSSID.
	/// </summary>
	public class NetPlayerBssidGrid
	{
		/// <summary>
		/// This is a snapshot of the grid's BSSID, checked and selected state, taken before the
		/// grid is cleared and refilled.
		/// </summary>
		private static ArrayList m_aoBssidInfos_CurrentGlacialList;

		// Size the grids way when we start (it is done )
		private static int s_iNIterations = 0;
		private static int s_iMaxDisplayedGridItems = 14;

		private static int FindBssidInfoInGlacialList( BssidInfo oBssidInfo )
		{
			for ( int iInfo = 0; iInfo < m_aoBssidInfos_CurrentGlacialList.Count; iInfo++ )
			{
				// The match ignores case, so the same MAC address written in a different case is
				// still found. The search is linear for each row.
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
						bIsChecked = NetPlayerBssidGrid.IsCurrentlyChecked( bssidInfo );
						bIsSelected = NetPlayerBssidGrid.IsCurrentlySelected( bssidInfo );
					}

					item.Selected = bIsSelected;

					// The columns are mapped by fixed position here, from 0 to 7. This must match
					// the grid's column order.
					for (int col = 0; col < gl.Columns.Count; col++ )
					{
						GLSubItem subitem = new GLSubItem();
						switch ( col )
						{
							case 0:
								subitem.Checked = bIsChecked;
								subitem.Text = "";
								if ( Helper.IsValidString( bssidInfo.Ssid.ToString() ) )
								{
									subitem.Text = bssidInfo.Ssid.ToString();
								}
								break;
							case 1:
								subitem.Text = bssidInfo.Bssid.ToString();
								break;
							case 2:
								subitem.Text = bssidInfo.Channel.ToString();
								break;
							case 3:
								if( bssidInfo.Signal_dBm.Length > 0 )
								{
									subitem.Text = bssidInfo.Signal_dBm.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case 4:
								if( bssidInfo.Signal_dBm.Length > 0 )
								{
									// Signal_dBm must be a whole number, or Convert.ToInt32 throws
									// and the outer catch stops the fill at this row.
									int intAsPercentage = BssidInfo.Convert_dBm_To_Percent( Convert.ToInt32( bssidInfo.Signal_dBm.ToString() ) );
									subitem.Text = intAsPercentage.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case 5:
								if( bssidInfo.SignalQuality.Length > 0 )
								{
									subitem.Text = bssidInfo.SignalQuality.ToString();
								}
								else
								{
									subitem.Text = "";
								}
								break;
							case 6:
								subitem.Text = bssidInfo.NetworkType.ToString();
								break;
							case 7:
								subitem.Text = bssidInfo.EncryptionStatus.ToString();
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


		/// <summary>
		/// Overwrites the dBm, percent and quality columns from one column of the 2D array, where
		/// the first index is the row and the second is the point.
		/// </summary>
		public static void UpdateBeaconStrengths(  GridCtrl.GlacialList gl, int[,] aaiListOfBeaconStrengthArrays2, int iWhichPt )
		{
			if ( gl.IsDisposed ) 
			{
				return;
			}

			int w = aaiListOfBeaconStrengthArrays2.GetLength( 0 );
			// If the grid has more rows than the array, nothing is updated, so that the loop
			// cannot index past the array.
			if ( gl.Count > w )
			{	// Don't let the indexing go beyond the max we may currently need
				return;
			}
			int h = aaiListOfBeaconStrengthArrays2.GetLength( 1 );
			if ( iWhichPt >= h )
			{	// Don't let the indexing go beyond the max allotted in memory
				return;
			}
			if ( iWhichPt < 0 )
			{	// Let's not try to work beyond the [0] update signal strengths indexes
				return;
			}
			for( int iBssidInfo = 0; iBssidInfo < gl.Count; iBssidInfo++ )
			{
				// SignalStrength & percent, raw signal strengths are in [][] but are not checked for Unsinged Byte
				// but that's OK because the lists all start out the same way...
				int iBssidInfoSignalStrength_dBm = aaiListOfBeaconStrengthArrays2[ iBssidInfo, iWhichPt ];
				int iBssidInfoSignalStrength_Percent = BssidInfo.Convert_dBm_To_Percent( iBssidInfoSignalStrength_dBm );
				
				// The array row and the grid row must refer to the same access point, because the
				// mapping is by position only.
				GLItem oBssidInfoRow = gl.Items[ iBssidInfo ];
                oBssidInfoRow.SubItems[ 3 ].Text = iBssidInfoSignalStrength_dBm.ToString();
                oBssidInfoRow.SubItems[ 4 ].Text = iBssidInfoSignalStrength_Percent.ToString();
                oBssidInfoRow.SubItems[ 5 ].Text = BssidInfo.Convert_dBm_To_SignalQuality( iBssidInfoSignalStrength_dBm );
			} // for each GLItem (row)

			// Unlike the other updates, this method has no Invoke, so it has to be called on the
			// UI thread.
			gl.Refresh(); // No gl.Invalidate() needed after .Refresh()

		} // UpdateBeaconStrengths


		// Thread affinity tag:
		// THREADAFFINITYTAG_BACKGROUND
		// THREADAFFINITYTAG_MAINUI
		public static void UpdateGridOfAccessPoints(  GridCtrl.GlacialList gl, ArrayList aoBssidInfos, SplitContainer splitContainer )
		{
			if ( gl.IsDisposed ) 
			{
				return;
			}


			int iNewSplitterValueAsHeight = 0;
			// The splitter is sized only on the first two calls, after which the user's sizing is
			// kept. With 3 access points, for example, the distance is the header height plus 4
			// times the item height, capped at 14 items.
			switch ( s_iNIterations )
			{
			case 0:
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
				// The snapshot has to be taken before FillGlacialList clears the grid, or every
				// row would look new.
				m_aoBssidInfos_CurrentGlacialList.Clear();

				foreach ( GLItem aBssidInfoItemRow in gl.Items )
				{
					// Rows with fewer than 2 characters in the BSSID cell are skipped, so they
					// carry no state into the next fill.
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

	} // class NetPlayerBssidGrid

} // namespace PECharts
