using System;
using System.Runtime.InteropServices;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// The running object table of OLE: COM objects of this program register there under their CLSID so
    /// that external tools can attach to the running instance. Where there is no ole32 (not Windows)
    /// the calls answer E_NOTIMPL and register nothing.
    /// </summary>
    public static class Ole32
    {
        public const int ActiveObjectStrong = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        public static int RegisterActiveObject(object punk, ref Guid rclsid, int dwFlags, out int pdwRegister)
        {
            try
            {
                return NativeMethods.RegisterActiveObject(punk, ref rclsid, dwFlags, out pdwRegister);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                pdwRegister = 0;
                return E_NOTIMPL;
            }
        }

        public static int RevokeActiveObject(int dwRegister)
        {
            try
            {
                return NativeMethods.RevokeActiveObject(dwRegister, IntPtr.Zero);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return E_NOTIMPL;
            }
        }

        private static class NativeMethods
        {
            [DllImport("oleaut32.dll")]
            public static extern int RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object punk, ref Guid rclsid, int dwFlags, out int pdwRegister);

            [DllImport("oleaut32.dll")]
            public static extern int RevokeActiveObject(int dwRegister, IntPtr pvReserved);
        }
    }

    /// <summary>States of the ConfigExplorer's COM object (its State property): 1 once the program is ready.</summary>
    public enum States
    {
        NotLoaded = 0,
        Exists = 1
    }
}
