/*
 * Static helpers shared across the charting UI: rounding and 16-bit word extraction, fixed-width
 * text padding, conversions between raw signal readings and dBm, frequency scaling from a text box
 * or calculator plus a units combo box, peak and statistics routines over integer point arrays,
 * file-open dialogs, and tool strip theming. The peak search and BinToGHz_I call into native
 * WREngine imports, and BinToGHz_I falls back to a fixed linear band when the native
 * IsDaqNowRunning check does not report 1. The only shared state is the static peak scan window
 * field. Both CalculateFrequency overloads rely on GetScaleFactor, and the three ToolStrip methods
 * each pair a color table from CustomProfessionalColors.cs with a professional renderer.
 */
using System;
using System.Windows.Forms;
using PopCalc.Library;
using KNOCKS.WinControls.Editors;

namespace PECharts
{
    public class Helper
    {
        public static int ClosestInteger( float fVal )
        {
            // Adding 0.5 and then flooring rounds halves up, so 2.5 gives 3 and -1.7 gives -2.
            int iVal = (int)Math.Floor( fVal + 0.5f );
            return iVal;
        }

        /// <summary>
        /// Same round-half-up rule as the float overload, carried out at double precision.
        /// </summary>
        public static int ClosestInteger( double dVal )
        {
            int iVal = (int)Math.Floor( dVal + 0.5 );
            return iVal;
        }

        /// <summary>
        /// Returns bits 16 to 31. For a negative number the arithmetic shift keeps the sign, so
        /// -65536 (0xFFFF0000) gives -1. Otherwise the result falls in 0..32767, so 0x12345678
        /// gives 0x1234.
        /// </summary>
        public static int HiWord( int number )
        {
            if (( number & 0x80000000 ) == 0x80000000 )
                return ( number >> 16 );
            else
                return ( number >> 16 ) & 0xffff;
        }

        /// <summary>
        /// Keeps only the low 16 bits, so the result is 0..65535 even for negative input: -1 gives
        /// 65535.
        /// </summary>
        public static int LoWord( int number )
        {
            return number & 0xffff;
        }

        /// <summary>
        /// Pads with a fixed run of spaces and then cuts to iLen, so short input comes out
        /// left-aligned and long input is truncated. iLen must not exceed the padded length, or
        /// Substring throws.
        /// </summary>
        public static String FixedStringLength( String strBase, int iLen )
        {
            String strTemp = "";
            strTemp = strBase + "                                                       ";

            String strNewStr = strTemp.Substring( 0, iLen );
            return strNewStr;
        }

        /// <summary>
        /// strFormat is a composite format using {0}. For example, format "{0}" with iLen 5 turns
        /// 42 into "42   ", while 123456 with iLen 4 becomes "1234".
        /// </summary>
        public static String FixedNumericStringLength( int iVal, int iLen, String strFormat )
        {
            String strTemp = "";
            String strVal = String.Format(strFormat, iVal);
            strTemp = strVal + "                    ";

            String strNewStr = strTemp.Substring( 0, iLen );
            return strNewStr;
        }

        public static String FixedNumericStringLength( double dVal, int iLen, String strFormat )
        {
            String strTemp = "";
            String strVal = String.Format(strFormat, dVal);
            strTemp = strVal + "                    ";

            String strNewStr = strTemp.Substring( 0, iLen );
            return strNewStr;
        }

        public static int SignalStrength_DbmToRaw( int iSignalStrength_dBm )
        {
            int MIN = -130;
            int MAX = -30;
            // Linear map of -130..-30 dBm onto 0..255, done entirely in int arithmetic, so the
            // division truncates before the double is formed. For -80 dBm: 255*(−800+1300)/1000 =
            // 127500/1000 = 127.
            double dVal = ( ( 255 * ( 10 * iSignalStrength_dBm + Math.Abs( 10 * ( MIN ) ) ) / ( 10 * ( MAX - MIN ) ) ) );
            return (int)dVal;
        }

        public static double Homerf_RawToDbm(float fRawSS)//Homerf specific
        {
            int MIN = -95;
            int MAX = -20;
            // Maps raw 0..255 onto -95..-20 dBm and keeps the fractional part: raw 255 gives
            // (750-950)/10 = -20, and raw 0 gives -950/10 = -95.
            double dVal = (((750.0f * (fRawSS)) / (255.0f) - (Math.Abs((10 * MIN)))) / (10));
            return dVal;
        }

        public static String SignalStrength_RawToDbm( float fRawSS )
        {
            int MIN = -130;
            int MAX = -30;
            // Inverse of SignalStrength_DbmToRaw: raw 127 gives (1000*127/255 - 1300)/10 ≈ -80.2,
            // and the int cast truncates toward zero to -80 before the value becomes text.
            double dVal = ( ( ( 10 * ( MAX - MIN ) ) * ( fRawSS ) ) / ( 255.0f ) - ( Math.Abs( 10 * ( MIN ) ) ) ) / 10;
            int iVal = (int)dVal;
            String str = iVal.ToString();
            return str;
        }

        public static double Simplify( double dVal, ref long iScaleFactor )
        {
            // Splits off a power of ten taken from the truncated base-10 exponent: 12345 has log
            // 4.09, so the scale factor becomes 10000 and 1.2345 is returned.
            double dLog = Math.Log( dVal, 10 );
            iScaleFactor = (long)( Math.Pow( 10, (int)( dLog ) ) );
            
            double dReturn = dVal / iScaleFactor;
            return dReturn;
        }

        public static decimal ToDecimal( String Value )
        {
            // Empty input yields 0 instead of a parse error. Spaces are stripped next, so grouped
            // digits such as "1 000" parse as 1000.
            if ( Value.Length == 0 )
            {
                return 0;
            }
            
            String strIn = Value.Replace(" ", "");
            
            // No sign style is allowed, so a leading minus throws FormatException. Decimal point,
            // group separator and currency symbol all follow the current culture.
            return Decimal.Parse( 
                strIn, System.Globalization.NumberStyles.AllowDecimalPoint | 
                System.Globalization.NumberStyles.AllowThousands | 
                System.Globalization.NumberStyles.AllowCurrencySymbol);
        }

        /// <summary>
        /// Width of each native FindPeak scan; FindPeaks also uses it in its stop condition.
        /// </summary>
        private static int m_iPeakScanWindow = 20;

        public static int FindPeaks( int[] aiPointValues, ref int[] aiPeakIndices )
        {
            int iPeakCount = 0;
            int[] aiPointValuesTemp = 
                new int[ aiPointValues.Length ];
            // Working on a clone means the baseline subtraction acts on the copy and not on the
            // caller's array.
            aiPointValuesTemp = (int[])aiPointValues.Clone();
            int iMinVal = DllImports.WREngineImports.SubtractBaseline( aiPointValuesTemp, 
                aiPointValuesTemp.Length );
            // A zero result from SubtractBaseline ends the search with no peaks.
            if ( iMinVal == 0 )
                return iPeakCount;//So, we can avoid processing an empty buffer

            int iCurBin = 0;
            for ( int iN = 0; iN < aiPointValuesTemp.Length; iN++ )
            {
                // Only results above 0 count as peaks. After a hit, the scan resumes five bins
                // past it so that the same peak is not recorded twice.
                int iFoundPeakBin = DllImports.WREngineImports.FindPeak( aiPointValuesTemp, 
                    iCurBin, m_iPeakScanWindow, aiPointValuesTemp.Length );
                if ( iFoundPeakBin > 0 )
                {
                    // aiPeakIndices must be large enough for every peak found; it is filled from
                    // index 0, and the count is returned.
                    aiPeakIndices[ iPeakCount++ ] = iFoundPeakBin;
                    iCurBin = iFoundPeakBin + 5;
                }
                else
                {
                    ++iCurBin;//Peak was not found, so do little optimization here
                }
                // Stops once the next window would reach into the last five bins: with 100 points
                // and a window of 20, the search ends when iCurBin exceeds 75.
                if ( iCurBin + m_iPeakScanWindow > aiPointValuesTemp.Length - 5 )
                {
                    break;
                }
            }
            return iPeakCount;
        }

        /// <summary>
        /// A point is a peak when it is at least as high as each of the three neighbours on both
        /// sides, so flat tops qualify. Points within three of either end are rejected; with 10
        /// values, only indices 3 through 6 are tested.
        /// </summary>
        public static bool IsThisAPeak( int iWhichPt, int[] aiPointValues )
        {
            int SCAN_WINDOW = 3;
            int iMaxPts = aiPointValues.Length;
            if ( iWhichPt < SCAN_WINDOW )
                return false;
            if ( iWhichPt > iMaxPts - 1 - SCAN_WINDOW )
                return false;

            for ( int iN = 1; iN <= SCAN_WINDOW; ++iN )
            {
                if ( aiPointValues[ iWhichPt ] < aiPointValues[ iWhichPt + iN ] )
                    return false;
                if ( aiPointValues[ iWhichPt ] < aiPointValues[ iWhichPt - iN ] )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Indices 0 to 3 select the multipliers 1, 1000, 1000000 and 1000000000. Any other index,
        /// including -1 for no selection, throws ArgumentException.
        /// </summary>
        public static long GetScaleFactor( ComboBox cboHz )
        {
            long iScaleFactor = 1;
            switch ( cboHz.SelectedIndex )
            {
                case ( 0 ):
                    iScaleFactor = 1;
                    break;
                case ( 1 ):
                    iScaleFactor = 1000;
                    break;
                case ( 2 ):
                    iScaleFactor = 1000000;
                    break;
                case ( 3 ):
                    iScaleFactor = 1000000000;
                    break;
                default:
                    throw new ArgumentException( "*** ERROR: AdjustFrequencyParameters: Invalid iStartFreqUnits" );
            }
            return iScaleFactor;
        }

        public static decimal CalculateFrequency( NumericTextBox numText, ComboBox cboHz )
        {
            //First we compute the scale factor
            long iScaleFactor = GetScaleFactor( cboHz );

            // Convert.ToDecimal parses with the current culture, so "2.4" with index 3 gives
            // 2400000000. Non-numeric text throws FormatException.
            decimal dFreq = System.Convert.ToDecimal( numText.Text );
            dFreq *= iScaleFactor;

            return dFreq;
        }

        public static decimal CalculateFrequency( CalculatorFormatEventArgs e, ComboBox cboHz )
        {
            //First we compute the scale factor
            long iScaleFactor = GetScaleFactor( cboHz );

            // Applies the same scaling to the calculator's result.
            decimal dFreq = System.Convert.ToDecimal( e.Result );
            dFreq *= iScaleFactor;
            return dFreq;
        }

        /// <summary>
        /// Discards the message and returns at once.
        /// </summary>
        public static void DiagWriteLine(String strDiagMessage)
        {
            return;
        }

        /// <summary>
        /// Shows a modal error box, then Environment.Exit(1) ends the process, so the caller never
        /// gets control back.
        /// </summary>
        public static void InternalErrorMB(String strErrMsg)
        {
            String strFullErrMsg = "*** ERROR: " + strErrMsg;
            MessageBox.Show( strFullErrMsg, "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit( 1 );
        }

        /// <summary>
        /// Accepts printable ASCII, tab, LF, CR, U+0085, U+00A0..U+D7FF and U+E000..U+FFFD. All
        /// other control characters, surrogate halves, and U+FFFE/U+FFFF are rejected.
        /// </summary>
        private static bool IsPrintable( char c )
        {
            if ( c >= ' ' && c <= '~' ) return true;
            if ( c == '\t' || c == '\n' || c == '\r' || c == '\x85' ) return true;
            if ( c >= '\xA0' && c <= '\xD7FF' ) return true;
            if ( c >= '\xE000' && c <= '\xFFFD' ) return true;
            return false;
        }

        /// <summary>
        /// Returns true for an empty string. Any surrogate pair, as used for characters beyond
        /// U+FFFF, makes the result false.
        /// </summary>
        public static bool IsValidString( string text )
        {
            foreach ( char c in text )
            {
                if ( !IsPrintable( c ) )
                {
                    // Found a non-printable character, so return false
                    return false;
                }
            }
            return true;
        }

        public static int LargerInt( int iVal1, int iVal2 )
        {
            if ( iVal2 > iVal1 )
                return iVal2;
            return iVal1;
        }

        public static int SmallerInt( int iVal1, int iVal2 )
        {
            if ( iVal2 < iVal1 )
                return iVal2;
            return iVal1;
        }

        public static double BinToGHz_I( int iBin, int iMAX_PLOTTED_POINTS )
        {
            double dVal = 0;
            // Uses the native conversion only when IsDaqNowRunning reports 1; otherwise bins are
            // spread linearly over a fixed 2.401 to 2.473 band.
            if ( 1 == DllImports.WREngineImports.IsDaqNowRunning() )
            {
                dVal = DllImports.WREngineImports.BinToGHz( iBin );
            }
            else
            {
                double dStartFrequency = 2.401;
                double dEndFrequency = 2.473;

                // With 100 points, each bin is 0.072/100 = 0.00072, so bin 50 maps to 2.401 +
                // 0.036 = 2.437.
                double dGHzPerBin = ( dEndFrequency - dStartFrequency ) / iMAX_PLOTTED_POINTS;
                dVal = dStartFrequency + ( iBin * dGHzPerBin );
            }
            return dVal;
        }

        /// <summary>
        /// Same linear mapping with bounds supplied by the caller; bin iMAX_PLOTTED_POINTS lands
        /// exactly on dEndFrequency.
        /// </summary>
        public static double BinToHz_I(int iBin, int iMAX_PLOTTED_POINTS, double dStartFrequency, double dEndFrequency)
        {
            double dVal = 0;

            double dHzPerBin = (dEndFrequency - dStartFrequency) / iMAX_PLOTTED_POINTS;
            dVal = dStartFrequency + (iBin * dHzPerBin);
            return dVal;
        }

        public static String SelectFile_IWProfile( String initialDirectory )
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "IW Profile|*.iwp";
            openFileDialog1.InitialDirectory = initialDirectory;
            openFileDialog1.Title = "Select an Invisible Waves Profile";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.AddExtension = true;
            openFileDialog1.ValidateNames = true;

            // Returns null when the dialog is cancelled or closed, so callers must check before
            // using the path.
            if ( openFileDialog1.ShowDialog() != DialogResult.OK )
                return null;

            return openFileDialog1.FileName;
        }

        public static int ComputeMedian( int[] aiArrayOfInts )
        {
            int iMedian = 0;
            // Sorting a clone leaves the caller's order intact. For an even count, the two middle
            // values are averaged with integer division, so {1,2,3,4} gives (3+2)/2 = 2.
            int[] aiArrayOfInts_Ordered =
                new int[ aiArrayOfInts.Length ];
            aiArrayOfInts_Ordered = (int[])aiArrayOfInts.Clone();
            Array.Sort( aiArrayOfInts_Ordered, 0, aiArrayOfInts.Length );
            if ( ( aiArrayOfInts.Length % 2 ) == 0 )
            {
                //Number is Even
                iMedian = aiArrayOfInts_Ordered[ aiArrayOfInts.Length / 2 ] + aiArrayOfInts_Ordered[ ( aiArrayOfInts.Length / 2 ) - 1 ];
                iMedian /= 2;
            }
            else
            {
                //Number is Odd
                iMedian = aiArrayOfInts_Ordered[ aiArrayOfInts.Length / 2 ];
            }
            return iMedian;
        }

        public static int ComputeMaximum( int[] aiArrayOfInts )
        {
            // Starting from 0 means the result is never negative: an empty or all-negative array
            // returns 0.
            int iMax = 0;
            for ( int iN = 0; iN < aiArrayOfInts.Length; ++iN )
            {
                if ( aiArrayOfInts[ iN ] > iMax )
                    iMax = aiArrayOfInts[ iN ];
            }
            return iMax;
        }

        public static int ComputeAverage( int[] aiArrayOfInts )
        {
            // Summing in a double avoids int overflow. The final cast truncates toward zero, so
            // {1,2} gives 1.5 and then 1.
            double dAve = 0;
            for ( int iN = 0; iN < aiArrayOfInts.Length; ++iN )
            {
                dAve += aiArrayOfInts[ iN ];
            }
            dAve /= aiArrayOfInts.Length;
            return (int)dAve;
        }

        public static String SelectFile_DataFile( String initialDirectory )
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Data File (*.dat)|*.dat|Log File (*.log)|*.log|All Files (*.*)|*.*";
            openFileDialog1.InitialDirectory = initialDirectory;
            openFileDialog1.Title = "Select a Data File";
            // FilterIndex is 1-based, so the first filter (.dat) is preselected.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.AddExtension = true;
            openFileDialog1.ValidateNames = true;

            if ( openFileDialog1.ShowDialog() != DialogResult.OK )
                return null;

            return openFileDialog1.FileName;
        }

        public static String SelectFile_NetSurveyorDataFile( String initialDirectory )
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "NetSurveyor Data File (*.ns)|*.ns|Log File (*.log)|*.log|Data File (*.dat)|*.dat|All Files (*.*)|*.*";
            openFileDialog1.InitialDirectory = initialDirectory;
            openFileDialog1.Title = "Select a NetSurveyor Data File";
            // Preselects the first filter, .ns, over the log, dat and all-files choices.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.AddExtension = true;
            openFileDialog1.ValidateNames = true;

            if ( openFileDialog1.ShowDialog() != DialogResult.OK )
                return null;

            return openFileDialog1.FileName;
        }

        public static void ToolStrip_ChangeColors( ToolStrip ts, MenuStrip ms )
        {
            // One table is shared by both renderers. A null ts or ms is skipped, so either may be
            // passed alone.
            CustomProfessionalColors table = new CustomProfessionalColors();
            table.UseSystemColors = true;
            if (ts != null)
                ts.Renderer = new ToolStripProfessionalRenderer( table );

            if ( ms != null )
                ms.Renderer = new ToolStripProfessionalRenderer( table );
        }

        public static void ToolStrip_NormalColors( ToolStrip ts, MenuStrip ms )
        {
            CustomProfessionalColors_Normal table = new CustomProfessionalColors_Normal();
            table.UseSystemColors = true;
            if ( ts != null )
            {
                // Black text goes with the light steel-blue fill of the normal table.
                ts.ForeColor = System.Drawing.Color.Black;
                ts.Renderer = new ToolStripProfessionalRenderer( table );
            }
            if ( ms != null )
            {
                ms.ForeColor = System.Drawing.Color.Black;
                ms.Renderer = new ToolStripProfessionalRenderer( table );
            }
        }

        public static void ToolStrip_DarkColors(ToolStrip ts, MenuStrip ms)
        {
            CustomProfessionalColors_Dark table = new CustomProfessionalColors_Dark();
            table.UseSystemColors = true;
            if (ts != null)
            {
                // White text keeps items readable on the black fill of the dark table.
                ts.ForeColor = System.Drawing.Color.White;
                ts.Renderer = new ToolStripProfessionalRenderer(table);
            }
            if (ms != null)
            {
                ms.ForeColor = System.Drawing.Color.White;
                ms.Renderer = new ToolStripProfessionalRenderer(table);
            }
        }

        public const uint MSECS_PER_HOUR = 3600000;
        public const uint MSECS_PER_MINUTE = 60000;
        public const uint MSECS_PER_SECOND = 1000;
        
        /// <summary>
        /// Peels off hours, then minutes, then seconds by division and remainder, and drops any
        /// leftover milliseconds. For example, 3725500 gives 1 h and 125500 left, then 2 min and
        /// 5500 left, then 5 s.
        /// </summary>
        public static void ConvertMSecs_To_HoursMinsSecs(uint dwElapsedTimeInMSecs, ref uint uiHours, ref uint uiMinutes, ref uint uiSeconds )
        {
            uint uiRemainingMSecs = 0;
            uiHours = dwElapsedTimeInMSecs / MSECS_PER_HOUR;
            uiRemainingMSecs = dwElapsedTimeInMSecs % MSECS_PER_HOUR;
            uiMinutes = uiRemainingMSecs / MSECS_PER_MINUTE;
            uiRemainingMSecs = uiRemainingMSecs % MSECS_PER_MINUTE;
            uiSeconds = uiRemainingMSecs / MSECS_PER_SECOND;
        }
    }
}
