using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using GridCtrl;

namespace PECharts
{
	/// <summary>
	/// Static wrapper around the transmitter grid, which shows at most 100 rows.
	/// </summary>
	public class TransmittersGrid
	{
		private static GridCtrl.GlacialList m_oGrid;

		public static void Init( ref GridCtrl.GlacialList gridTransmitters )
		{
			m_oGrid = gridTransmitters;
			m_oGrid.AlternateBackground = SystemColors.InactiveCaptionText;

			m_oGrid.Items.Clear();
			m_oGrid.Refresh();

		} // Init

		public static bool IsCurrentlySelected( int iIndex )
		{
			int iItems = m_oGrid.Items.Count;
			if ( iIndex < iItems )
			{
				GLItem item = m_oGrid.Items[ iIndex ];
				if ( item.Selected )
				{
					return true;
				}
			} // keep within bounds
			return false;

		} // IsCurrentlySelected


		//THREADAFFINITYTAG_MAINUI
		//THREADAFFINITYTAG_BACKGROUND
		//
		// This private method is here so that the gl.Invoke call
		// below can create a delegate "Action created from" for this 
		// method..."Automatically marshalling" aka "Automatic Marshalling"
		private static void FillGridTransmitters( GridCtrl.GlacialList gl, bool bSpaceTransmittersEqually )
		{
			// Update the array and count of Transmitters
			double dTransmitterBandwidth = PEChartGlobals.TransmitterBandwidth;
			int iTransmitterSpacing = PEChartGlobals.TransmitterSpacing;
			int[] aiAllSignalStrengths = new int[ PEChartGlobals.PointsPerScan ];
			// This fixed size of 2000 limits how many entries GetTransmitterLocations can return
			// through this array.
			int[] aiLocatedTransmitterIndices = new int[ 2000 ];
			int iCountTransmitters = 0;
			iCountTransmitters = WhitespaceMgr.GetTransmitterLocations( dTransmitterBandwidth, iTransmitterSpacing, ref aiAllSignalStrengths, ref aiLocatedTransmitterIndices, bSpaceTransmittersEqually );
			// At most 100 rows are shown no matter how many transmitters are found.
			int iActualCountTransmitters = Math.Min( 100, iCountTransmitters );
			gl.Items.Clear();
			try
			{
				for (int row = 0; row < iActualCountTransmitters; row++)
				{
					GLItem item = new GLItem();
					item.SubItems.Clear();

					for (int col = 0; col < 1; col++ )
					{
						GLSubItem subitem = new GLSubItem();
						switch ( col )
						{
						case 0:
							// Each value taken from aiLocatedTransmitterIndices is used as an index into
							// the scanned frequencies, and the result is converted from Hz to MHz.
							double transmitterStartFrq = PEChartGlobals.PerceivedScannedFrequencies[ aiLocatedTransmitterIndices[ row ] ];
							transmitterStartFrq /= 1000000.0D;
							// The "#" format drops trailing zeros, so for example 433.92 MHz is
							// shown without padding.
							string sMHzPerceivedFrq = String.Format("{0:#.##########} MHz", transmitterStartFrq );
							subitem.Text = sMHzPerceivedFrq; // "MHz (Perceived)";
							break;
						default:
							break;
						} // switch for iSubItemData
						item.SubItems.Add( subitem );
					} // for each GLSubItem in the GLItem (row)

					gl.Items.Add( item );
				} // for each transmitter

			}
			catch ( Exception ) {}

		} // FillGridTransmitters()


		public static void UpdateGridTransmitters(  GridCtrl.GlacialList gl, bool bSpaceTransmittersEqually )
		{
			if ( gl.IsDisposed ) 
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
					gl.Invoke( (MethodInvoker) delegate() 
					{
						try
						{
							FillGridTransmitters( gl, bSpaceTransmittersEqually );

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
						FillGridTransmitters( gl, bSpaceTransmittersEqually );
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

		} // UpdateGridTransmitters()


	} // public class TransmittersGrid

} // namespace PECharts
