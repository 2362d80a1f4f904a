using System;
using System.IO;
using System.Windows.Forms;
using System.Management;

using VellaTra.BrineTec.BssidInfo;
using PEChartHelper = PECharts.Helper;


namespace VellaTra.NetSurveyor
{
    public class Helper
    {
        /// <summary>
        /// Shows the message, then ends the process with exit code 1, so control does not continue
        /// in the caller.
        /// </summary>
        public static void InternalErrorMB(string strErrMsg)
        {
            //--------------------------------------------------------
            string strMsg = "*** ERROR: " + strErrMsg;
            MessageBox.Show(strMsg, "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(1);
        }

        //--------------------------------------------------------------------------------
        // Checks whether a character lies within the ranges of printable characters.
        //--------------------------------------------------------------------------------
        private static bool IsPrintable(char c)
        {
            // Accepted: 0x20-0x7E, tab, LF, CR, 0x85, 0xA0-0xD7FF and 0xE000-0xFFFD. Everything
            // else is rejected, including other control characters, 0x7F-0x9F, surrogates (so any
            // character outside the Basic Multilingual Plane fails) and 0xFFFE/0xFFFF.
            if (c >= 0x20 && c <= 0x7e) // Basic Latin
                return true;

            if (c == '\t' || c == '\n' || c == '\r' || c == 0x85) // Special Cases
                return true;

            if (c >= 0xa0 && c <= 0xd7ff) // General Punctuation, Super/Subscripts, Currency Symbols, Letter-Like Symbols, Number Forms, Arrows, Mathematical Operators, Miscellaneous Technical, Control Pictures, Optical Character Recogintion, Enclosed Alphanumerics, Bock Elements, etc
                return true;

            if (c >= 0xe000 && c <= 0xfffd) // Miscellaneous Symbols, Dingbats, CJK Symbols and Punctuations, Hiragana, Katakana, Bopomofo, Hangul Compatibility, Kanbun, Enclosed CFJ Letters abd Months, CJK Compatibility, Private Use Area, CJK Compatibility Forms, Small Form Variants, Arabic Presentation Forms-B, Specials
                return true;

            return false;
        }

        //--------------------------------------------------------------------------------
        public static bool IsValidString(string text)
        {
            // An empty string is valid. A null string throws NullReferenceException when
            // enumerated.
            foreach (char c in text)
            {
                if (!IsPrintable(c))
                    return false;
            }
            return true;
        }

        //--------------------------------------------------------------------------------
        public static int LargerInt(int iVal1, int iVal2)
        {
            // On a tie the first argument is returned, which is the same value either way.
            if (iVal2 > iVal1)
            {
                return iVal2;
            }

            return iVal1;
        }

        //--------------------------------------------------------------------------------
        public static int SmallerInt(int iVal1, int iVal2)
        {
            if (iVal2 < iVal1)
            {
                return iVal2;
            }

            return iVal1;
        }
        
        //--------------------------------------------------------------------------------
        public static string btnSaveRecording_Click()
        {
            //-----------------------------------------------------------
            // Stop any recording -- just to make sure the file is closed
            // (since we are about to back it up anyway...)
            frmMain.m_MainForm.btnRecorder_Click(frmMain.m_MainForm.ButtonStopRecording, null);

            //-----------------------------------------------------------
            string strFilter = "NetSurveyor Data File (*.ns)|*.ns|Log File (*.log)|*.log|Data File (*.dat)|*.dat|All Files (*.*)|*.*";
            string strTitle = "Save Most Recent Recordings In A Data File";

            //-----------------------------------------------------------
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = strFilter;
            sfd.Title = strTitle;
            sfd.InitialDirectory = Application.StartupPath + "\\DataFiles";
            Directory.CreateDirectory(sfd.InitialDirectory);     // Force directory to exist so that no error dialog pops up if first time and no directory
            // The dialog result is ignored. On cancel FileName stays empty, and the check below
            // treats that as no save.
            sfd.ShowDialog();

            //-----------------------------------------------------------
            // If the file name is not an empty string open it for saving.
            // Save last used file name..
            //-----------------------------------------------------------
            string strInputFile = sfd.FileName;
            if (strInputFile != "")
            {
                try
                {
                    // Overwrites an existing target. The registry is updated only after the copy
                    // succeeds.
                    File.Copy(AutoLogging.AutoLogFullPathname, strInputFile, true);

                    //--------------------------------------------------------
                    // Remember the PATH to the last input file ...
                    //--------------------------------------------------------
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                    if (rk != null)
                    {
                        // CreateSubKey opens the key under the current user, or creates it if
                        // absent.
                        Microsoft.Win32.RegistryKey rk2 = rk.CreateSubKey("SOFTWARE\\BrineTec\\Paths");
                        if (rk2 != null)
                        {
                            rk2.SetValue("LastDataFile", strInputFile, Microsoft.Win32.RegistryValueKind.String);
                            rk2.Close();
                        }
                    }
                }
                catch (Exception)
                {
                    // Suppress errors opening file for input
                    string strErrMsg = "Could not access the file used for Data Recording (" + AutoLogging.AutoLogFullPathname.ToString() + ")";
                    // Any failure in the copy or the registry write shows this same message naming
                    // the recording file.
                    MessageBox.Show(strErrMsg, "AutoLog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // Returns the chosen path even when the copy failed, and an empty string when the
            // dialog was cancelled.
            return strInputFile;
        }

    } // class Helper

}
