/*
 * Holds a static hook handle and the sequential layouts of a mouse hook's data, and imports
 * user32's CallNextHookEx, which a hook procedure calls to pass each message on to the next hook
 * in the chain.
 */
using System;
using System.Runtime.InteropServices;

namespace VellaTra.NetSurveyor
{
    /// <summary>
    /// The Win32 mouse hook that frmMain.MouseHookProc forwards messages through.
    /// </summary>
    public class MouseHook
    {
        public static int hHook = 0;

        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Sequential layout keeps the fields in their declared order, so this class matches the
        /// native structure when it is marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MouseHookStruct
        {
            public POINT pt;
            public int hwnd;
            public int wHitTestCode;
            public int dwExtraInfo;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);
    }
}
