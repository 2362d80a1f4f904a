using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using GridCtrl;

namespace PECharts
{
	/// <summary>
	/// Static wrapper around the grid of free spectrum spans, which shows at most 100 spans.
	/// </summary>
	public class WhitespaceGrid
	{
		private static GridCtrl.GlacialList m_oGrid;

		public static void Init( ref GridCtrl.GlacialList gridWhitespaceSpans )
		{
			m_oGrid = gridWhitespaceSpans;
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
		private static void FillGridWhiteSpaces( GridCtrl.GlacialList gl)
		{
			// The span count is read once. If WhiteSpaceSpans holds fewer entries than this count,
			// the indexing throws and the catch ends the fill early.
			int iCountWhiteSpaceSpans = Math.Min( 100, WhitespaceMgr.CountWhiteSpaceSpans );

			gl.Items.Clear();
			try
			{
				for (int row = 0; row < iCountWhiteSpaceSpans; row++)
				{
					GLItem item = new GLItem();
					item.SubItems.Clear();

					double dStartFreq = WhitespaceMgr.WhiteSpaceSpans[row].StartFrequency;
					dStartFreq /= 1000000.0;
					double dEndFreq = WhitespaceMgr.WhiteSpaceSpans[row].EndFrequency;
					dEndFreq /= 1000000.0;
					double dSpanFreq = WhitespaceMgr.WhiteSpaceSpans[row].FrequencySpan;
					dSpanFreq /= 1000000.0;
					// These may be zero for the purposes of having sensed a transmitting device's fine frequency center
					// I don't like how a zero indicates a narrowlegal whitespace size, so here's one hack
					if ( dSpanFreq <= 0 )
					{
						dSpanFreq = 0.000010000;
					}
					for (int col = 0; col < 3; col++ )
					{
						GLSubItem subitem = new GLSubItem();
						switch ( col )
						{
						case 0:
							// With the "#" pattern, a frequency of exactly 0 formats as " MHz"
							// with no digits.
							string sMHzActualFrq = String.Format("{0:#.##########} MHz", dStartFreq );
							subitem.Text = sMHzActualFrq;
							break;
						case 1:
							string sMHzActualFrqEnd = String.Format("{0:#.##########} MHz", dEndFreq );
							subitem.Text = sMHzActualFrqEnd;
							break;
						case 2:
							string sMHzActualSpan = String.Format("{0:#.##########} MHz", dSpanFreq );
							subitem.Text = sMHzActualSpan;
							break;
						default:
							break;
						} // switch for iSubItemData
						item.SubItems.Add( subitem );
					} // for each GLSubItem in the GLItem (row)

					gl.Items.Add( item );
				} // for each whiteSpaceSpan

			}
			catch ( Exception ) {}
		} // FillGridWhiteSpaces()


		public static void UpdateGridWhiteSpaces(  GridCtrl.GlacialList gl )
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
							FillGridWhiteSpaces( gl );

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
						FillGridWhiteSpaces( gl );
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

		} // UpdateGridWhiteSpaces()


	} // public class WhitespaceGrid

} // namespace PECharts
