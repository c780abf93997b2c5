/*
 * Declares two late-bound COM contracts: one lets callers drive a host window (message boxes,
 * disabling and re-enabling its GUI, title, status text, state and window handle), and the other
 * is an event interface that raises Exit.
 */
using System;
using System.Runtime.InteropServices;

namespace EVTELIO.Business.COMBase
{
    [Guid("94DE4E6D-5C77-4900-AF19-75C8D55F2B11")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConfigExplorerBase
    {
        /// <summary>
        /// Write-only, so COM clients can set the flag but cannot read it back.
        /// </summary>
        [DispId(1)]
        bool IsDebug { set;}

        [DispId(2)]
        int ShowMessageBox(string caption, string text, string details, int type);

        [DispId(3)]
        int DisableGUI(string statusBarText);

        [DispId(4)]
        int EnableGUI();

        [DispId(5)]
        int State { get;}

        [DispId(6)]
        string WindowTitle { set;}

        [DispId(7)]
        string StatusText { set;}

        /// <summary>
        /// The handle is returned as a 32-bit int rather than an IntPtr.
        /// </summary>
        [DispId(8)]
        int WindowHandle { get;}
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E3304719-D95F-4E38-AF1F-88CE0BCE6C79")]
    public interface IConfigExplorerBaseEvents
    {
        /// <summary>
        /// Dispatch ID 50 lies outside the IDs 1 to 8 used by the main interface.
        /// </summary>
        [DispId(50)]
        void Exit();
    }
}
