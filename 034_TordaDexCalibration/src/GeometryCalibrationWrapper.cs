/*
 * Keeps the image size, image count, calibration and sequence IDs, flip flag and per-image
 * timestamps alongside a handle to a native library object. Dispose passes the release to that
 * handle.
 */
using System;
using System.Runtime.InteropServices;

namespace TordaDex.Calibration
{
    public unsafe class GeometryCalibrationWrapper : IDisposable
    {
        #region members

        private int m_ImageHeight;
        private int m_ImageWidth;
        private int m_ImageCount;
        private uint m_CalibID = 0;
        private uint m_SequenceID = 0;
        private bool m_FlipImage = false;

        /// <summary>
        /// Readonly, so the handle set when the object is built is the one that Dispose releases.
        /// </summary>
        private readonly PdsLibHandle m_spPDSLib;
        private double[] m_TimeStamp;

        #endregion
        #region functions/constructors

        // Public implementation of Dispose pattern callable by consumers.
        // Implementing IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        // Protected implementation of Dispose pattern.
        // Implementing IDisposable
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The handle is released only on explicit disposal, not from a finalizer pass.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // Placing the release in finally means it runs even if the empty try block is
                    // later given code that throws.
                    m_spPDSLib.Dispose();
                }
            }
        }
        #endregion
    }
}

internal unsafe partial class PdsLibHandle : IDisposable
{
    // Private unmanaged pointer to a CPDSLib
    private unsafe CPDSLib* _ptr;

    public unsafe PdsLibHandle()
    {
        // The pointer starts as null, so the handle owns no native object until one is assigned.
        _ptr = null;
    }

    /// <summary>
    /// Hands out the raw native pointer without any ownership transfer, so it must not be used
    /// after the handle is disposed.
    /// </summary>
    public static unsafe CPDSLib* op_MemberSelection(PdsLibHandle h)
    {
        return h._ptr;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace std
{
    internal unsafe struct NativeValue
    {
        public static unsafe void CopyFrom(NativeValue* target, NativeValue* source)
        {
        }
    }
}
