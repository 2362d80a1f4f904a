/*
 * Checks whether a native library can be used by the process. PreloadTest first asks Windows
 * whether a module with that name is already loaded; if it is not, it loads the DLL from the
 * executable's folder and frees it again. CheckIfExists only tests that a file is present beside
 * the executable, without loading it.
 */
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace DllImports
{
   public class PreloadDlls
   {
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
		public static extern System.IntPtr GetModuleHandleA(string lpModuleName);
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
		public static extern System.IntPtr LoadLibraryA(string lpLibFileName);
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
		public static extern int FreeLibrary(System.IntPtr hLibModule);

      /// <summary>
      /// Overwritten by every PreloadTest call; after a successful LoadLibraryA it still holds the
      /// handle that was just freed.
      /// </summary>
      private static System.IntPtr hLib;   // Global HANDLE

      public static bool PreloadTest(string sModuleName)
      {
         bool bFound = false;
         // An empty name returns false; a null name throws on the Length access.
         if (sModuleName.Length < 1)
            return false;

         string sFullmodulename = sModuleName + ".dll";

         // The bare name is passed, so the lookup succeeds only if a module with that name is
         // already mapped into the process.
         hLib = GetModuleHandleA(sModuleName);
         if (hLib == System.IntPtr.Zero)
         {
            // The fallback looks only in the executable's folder and appends ".dll" itself.
            sFullmodulename = Path.GetDirectoryName(Application.ExecutablePath);
            sFullmodulename = sFullmodulename + "\\" + sModuleName + ".dll";
            if (File.Exists(sFullmodulename))
            {
               hLib = LoadLibraryA(sFullmodulename);
               if (hLib != System.IntPtr.Zero)
               {
                  bFound = true;

                  // The reference this call added is released right away, so a true result only
                  // shows that the library could be loaded.
                  FreeLibrary(hLib);
               }
            }
         }
         else
         {
            bFound = true;
         }

         return bFound;
      }

      /// <summary>
      /// This routine simply looks for a filename (no guarantee it's loadable)...
      /// </summary>
      /// <param name="sFilename"></param>
      /// <returns></returns>
      public static bool CheckIfExists(string sFilename)
      {
         string sTemppath = "";
         if (sFilename.Length < 1)
            return false;

         // The name is used as given, so it must include its extension.
         sTemppath = Path.GetDirectoryName(Application.ExecutablePath);
         sTemppath = sTemppath + "\\" + sFilename;
         if (File.Exists(sTemppath))
         {
            return true;
         }

         return false;
      }




   }
   
}
