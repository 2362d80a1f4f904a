using System;
using System.Collections;

namespace VellaTra.BrineTec.BssidInfo
{
    // The delegates through which the scanning thread calls the main form's UIDelegate_* methods.
    public delegate void MyDelegator(Object sender, MyEventArgs e);
    public delegate void MyDelegatorBssidInfo(Object sender, MyEventArgsBssidInfos e);
    public delegate void MyDelegatorBssidInfo2(Object sender, MyEventArgsBssidInfos e, long lParam1, long lParam2);


    ///******************************************************************************
    /// Notes: in C++ invoke == Send Message.
    /// by calling begin invoke and passing a delegate and its associated value!!!
    ///
    ///******************************************************************************
    public class _Delegates
    {
        /// <summary>
        /// The form's method gets a two-slot array with the event args in slot 1; slot 0 stays
        /// null.
        /// </summary>
        public static void UpdateProgressBar(int iCount)
        {
            MyEventArgs e = new MyEventArgs(iCount, "none");
            object[] myArray = new object[2];
            myArray[1] = e;

            // Only this method checks for a null main form; the other calls in this class assume
            // it has been set.
            if (WLANInfo.MainForm == null)
                return;

            // Handle Invalid Handle
            if (WLANInfo.MainForm.IsDisposed)
                return;

            // BeginInvoke queues the call on the UI thread and returns at once. Errors, such as a
            // form whose handle has closed, are swallowed so the scan thread keeps running.
            try
            {
                //Dispatch the method to the thread.
                WLANInfo.MainForm.BeginInvoke(
                    new MyDelegator(WLANInfo.MainForm.UIDelegate_UpdateProgressBar),
                    myArray);
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Throws NullReferenceException if MainForm has not been set.
        /// </summary>
        public static void InitializationCompleted()
        {
            MyEventArgs e = new MyEventArgs(0, "none");
            object[] myArray = new object[2];
            myArray[1] = e;

            // Handle Invalid Handle
            if (WLANInfo.MainForm.IsDisposed)
                return;

            try
            {
                //Dispatch the method to the thread.
                WLANInfo.MainForm.BeginInvoke(
                    new MyDelegator(WLANInfo.MainForm.UIDelegate_InitializationCompleted),
                    myArray);
            }
            catch (System.Exception)
            {
            }
        }


        public static void BssidListScanCompleted(ArrayList aoBssidInfos)
        {
            // We send a read-only clone to the UI thread...
            ArrayList aoBssidInfos_CloneReadOnly = WLANInfo.CreateBssidInfosClone(aoBssidInfos);

            MyEventArgsBssidInfos e = new MyEventArgsBssidInfos(0, aoBssidInfos_CloneReadOnly);
            object[] myArray = new object[2];
            myArray[1] = e;

            // Handle Invalid Handle
            if (WLANInfo.MainForm.IsDisposed)
                return;

            try
            {
                //Dispatch the method to the thread.
                WLANInfo.MainForm.BeginInvoke(
                    new MyDelegatorBssidInfo(WLANInfo.MainForm.UIDelegate_BssidListScanCompleted),
                    myArray);
            }
            catch (System.Exception)
            {
            }
        }


        public static void BssidListScanCompleted2(ArrayList aoBssidInfos, long lParam1, long lParam2)
        {
            // We send a read-only clone to the UI thread...
            ArrayList aoBssidInfos_CloneReadOnly = WLANInfo.CreateBssidInfosClone(aoBssidInfos);

            MyEventArgsBssidInfos e = new MyEventArgsBssidInfos(0, aoBssidInfos_CloneReadOnly);
            // Four slots: the event args in 1 and the two numbers in 2 and 3; slot 0 stays null.
            object[] myArray = new object[4];
            myArray[1] = e;
            myArray[2] = lParam1;
            myArray[3] = lParam2;

            // Handle Invalid Handle
            if (WLANInfo.MainForm.IsDisposed)
                return;

            try
            {
                //Dispatch the method to the thread.
                WLANInfo.MainForm.BeginInvoke(
                    new MyDelegatorBssidInfo2(WLANInfo.MainForm.UIDelegate_BssidListScanCompleted2),
                    myArray);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
