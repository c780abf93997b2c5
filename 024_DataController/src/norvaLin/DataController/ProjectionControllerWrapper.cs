using System;
using norvaLin.Utilities.Serialization.XmlSerialization;
using norvaLin.Utilities.Logging;
using TordaDex;

using ImageHandle = TordaDex.NImage.ImageHandle;
using ImageBuffer = TordaDex.NImage.ImageBuffer;

namespace norvaLin.DataController
{
    /// <summary>
    /// base class that wraps the controller of the cv projectionData
    /// </summary>
    public abstract partial class ProjectionControllerWrapper : IDisposable
    {
        protected unsafe ImageHandle* m_pVolData;
        protected Int64                 m_AllocatedMemory;
        #region constructor&destructor
        protected unsafe ProjectionControllerWrapper()
        {
            // A null pointer means no volume data is held yet, and the allocated amount starts at
            // zero to match.
            m_pVolData          = null;
            m_AllocatedMemory   = 0;
        }

        /// <summary>
        /// to be overriden in derived classes
        /// </summary>
        /// <param name="disposing">true if unmanaged pointers are to be freed</param>
        /// <remarks>
        /// should call free at least once
        /// on the unmanaged pointer in order to
        /// avoid any memory leakage </remarks>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Unmanaged memory is released only when disposing is true; a call with false frees
            // nothing here.
            if (disposing)
                free();
        }

        /// <summary>
        /// releases the resources held by the wrapper
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released the unmanaged
            // data.
            GC.SuppressFinalize(this);
        }
        #endregion //end of constructor&destructor
        #region newmethods

        /// <summary>
        /// get the image of the final results
        /// </summary>
        protected unsafe abstract ImageBuffer* GetResultImage();

        #endregion
    }
}
