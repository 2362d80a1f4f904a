using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using GridCtrl;

namespace PECharts
{
	/// <summary>
	/// Static wrapper around the favourites grid. Init must run before any other member is used,
	/// because every member reads m_oGrid.
	/// </summary>
	public class FavoritesGrid
	{
		private static GridCtrl.GlacialList m_oGrid;

		public static void Init( ref GridCtrl.GlacialList gridFavoriteFrequencies )
		{
			m_oGrid = gridFavoriteFrequencies;
			m_oGrid.AlternateBackground = SystemColors.InactiveCaptionText;

			m_oGrid.Items.Clear();
			m_oGrid.Refresh();

		} // Init

		public static bool IsCurrentlySelected( int iFavoriteID )
		{
			int iItems = m_oGrid.Items.Count;
			// A negative id is not rejected here, so callers have to pass a value of zero or more.
			if ( iFavoriteID < iItems )
			{
				GLItem item = m_oGrid.Items[ iFavoriteID ];
				if ( item.Selected )
				{
					return true;
				}
			} // keep within bounds
			return false;

		} // IsCurrentlySelected


		public static bool IsCurrentlyChecked( int iFavoriteID )
		{
			int iItems = m_oGrid.Items.Count;
			if ( iFavoriteID < iItems )
			{
				GLItem item = m_oGrid.Items[ iFavoriteID ];
				if ( item.SubItems[ 0 ].Checked )
				{
					return true;
				}
			} // Withing bounds
			return false;

		} // IsCurrentlyChecked
	
		/// <summary>
		/// Row i takes strength i. A shorter array throws, and the catch swallows it, so only the
		/// rows before that point are updated.
		/// </summary>
		private static void FillSignalStrengths( int[] aiRawSignalStrengths )
		{
			try
			{
				int iItems = m_oGrid.Items.Count;
                for (int iFavoriteID = 0; iFavoriteID < iItems; iFavoriteID++)
				{
					GLItem item = m_oGrid.Items[ iFavoriteID ];
					int iDxSignalStrength_dBm = aiRawSignalStrengths[ iFavoriteID ];
					item.SubItems[2].Text = iDxSignalStrength_dBm.ToString();
				} // for the current favorite point for the curve
			}
			catch( Exception )
			{
			}
		} // FillSignalStrengths()


		//THREADAFFINITYTAG_MAINUI
		//THREADAFFINITYTAG_BACKGROUND
		public static void UpdateGridFrequencies()
		{
			try
			{
                m_oGrid.Items.Clear();
				Favorite[] aFavorites = PEChartGlobals.Favorites;
				// This assumes Favorites holds at least 10 entries. A shorter array stops the loop
				// through the catch, leaving only the rows already added.
				for (int i = 0; i < PEChartGlobals.MAX_FAVORITE_FREQUENCES; i++)
				{
					long frqFav_OriginalPerceived = (long)aFavorites[i].PerceivedFrequency;
					// The range is half-open: the minimum is included and the maximum is not. Rows
					// for favourites outside the range are skipped, so a row index can differ from
					// the favourite's index.
					if(    frqFav_OriginalPerceived >= PEChartGlobals.PerceivedMinFreq
						&& frqFav_OriginalPerceived <  PEChartGlobals.PerceivedMaxFreq 
						)
					{
						GLItem item = new GLItem();
						item.SubItems.Clear();

						for (int col = 0; col < 3; col++)
						{
							GLSubItem subitem = new GLSubItem();
							switch ( col )
							{
								case 0:
									subitem.Checked = true;
									subitem.Text = "Friendly Name";
									break;
								case 1:
									// The frequency is zero-padded to ten digits, so for example
									// 433920000 is shown as "0433920000 Hz".
									subitem.Text = String.Format("{0:0000000000} Hz", (long)aFavorites[ i ].PerceivedFrequency);
									break;
								case 2:
									// The strength starts at 0 until UpdateGridSignalStrengths
									// fills it in.
									subitem.Text = "0";
									break;
								default:
									break;
							} // switch for iSubItemData
							item.SubItems.Add(subitem);
						} // for each GLSubItem in the GLItem (row)
						m_oGrid.Items.Add(item);
					} // frq Favorite value within [min,max] range
				}
			}
			catch (Exception) {}
			m_oGrid.Refresh();
		} // UpdateGridFrequencies()


		public static void UpdateGridSignalStrengths( int[] aiRawSignalStrengths )
		{
			if ( m_oGrid.IsDisposed ) 
			{
				return;
			}

			try
			{
				// If the current thread is not the same thread as the invoked method,
				// call this method's delegate after the delegate has _Invoke_d itself
				// a.k.a. recalled itself to see if the calls came from the same thread...
				// Note: the following if statement MUST BE an .Equals() method.
				if ( !String.Equals( System.Threading.Thread.CurrentThread.Name, "Thread_MainUI", StringComparison.OrdinalIgnoreCase ) ) 
				{
					// Invoke blocks the caller until the UI thread has finished the fill.
					m_oGrid.Invoke( (MethodInvoker) delegate() 
					{
						try
						{
							FillSignalStrengths( aiRawSignalStrengths );

							// Make the localized m_oGrid fill its own contents...
							m_oGrid.Refresh(); // No m_oGrid.Invalidate() needed after .Refresh()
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
						FillSignalStrengths( aiRawSignalStrengths );
						// Make the localized m_oGrid fill it's own contents...
						m_oGrid.Refresh(); // No m_oGrid.Invalidate() needed after .Refresh()
					}
					catch ( Exception )
					{
					}
				}
			}
			catch ( Exception )
			{
			}

		} // UpdateGridSignalStrengths()

	} // public class FavoritesGrid

} // namespace PECharts
