using System;
using System.IO;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Reads "key=value" lines under "[section]" headers of an INI file. A bare file name is
    /// looked for beside the program, where its callers check that it exists.
    /// </summary>
    public class IniFile
    {
        private string m_strPath;

        public IniFile(string strIniPath)
        {
            m_strPath = strIniPath;
            if (!Path.IsPathRooted(strIniPath))
            {
                m_strPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), strIniPath);
            }
        }


        /// <summary>
        /// The value of Key in Section (both matched ignoring case), or "" when either is missing.
        /// </summary>
        public string IniReadValue(string strSection, string strKey)
        {
            bool bInSection = false;
            foreach (string strRawLine in File.ReadAllLines(m_strPath))
            {
                string strLine = strRawLine.Trim();
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    bInSection = strLine.Substring(1, strLine.Length - 2).Trim().Equals(strSection, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                int iEquals = strLine.IndexOf('=');
                if (bInSection && iEquals > 0 &&
                    strLine.Substring(0, iEquals).Trim().Equals(strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return strLine.Substring(iEquals + 1).Trim();
                }
            }
            return "";
        }
    }
}
