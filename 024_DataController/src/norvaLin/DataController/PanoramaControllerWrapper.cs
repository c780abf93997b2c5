/*
 * Wraps a native panorama controller whose pointer is kept in m_pPanoramaCtrl. The constructor
 * allocates and constructs it in two guarded steps, freeing the memory if construction throws and
 * disposing the base if anything throws. SetScanID and GetResultImage both read through that
 * pointer. Dispose(true) calls DestroyController before base disposal.
 */
namespace norvaLin.DataController
{
    using norvaLin.CB.Panorama.Curves;

    using System;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;

    /// <summary>
    /// Wrapper for accessing the native panorama controller.
    /// </summary>
    public unsafe partial class PanoramaControllerWrapper : ProjectionControllerWrapper
    {
        #region Fields

        /// <summary>
        /// The native panorama controller.
        /// </summary>
        private PanoramaController* m_pPanoramaCtrl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PanoramaControllerWrapper"/> class.
        /// </summary>
        public PanoramaControllerWrapper()
        {
            PanoramaController* controller;
            PanoramaController* created;
            int res;
            int constructed;

            res = 0;
            try {

                // Raw 40-byte block; ConstructPanoramaController then builds the controller inside
                // this memory.
                controller = (PanoramaController*)Module1.@new(40U);

                constructed = 0;
                try
                {
                    // When allocation returns null, created is null and so m_pPanoramaCtrl ends up
                    // null.
                    if (controller != null)
                    {
                        created = Module1.ConstructPanoramaController(controller);
                    }
                    else
                    {
                        created = null;
                    }

                    constructed = 1;
                }
                finally
                {
                    // constructed is still 0 only if ConstructPanoramaController threw, so the raw
                    // block is freed before the exception leaves.
                    if (constructed == 0)
                    {
                        Module1.delete((void*)controller);
                    }
                }

                this.m_pPanoramaCtrl = created;

                res = 1;
            }
            finally
            {
                // res is still 0 only if a step above threw; the base is then disposed before the
                // exception reaches the caller.
                if (res == 0)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region MembersWithNamingConflicts

        /// <summary>
        /// The set scan id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public void SetScanID(string id)
        {
            // m_pPanoramaProp holds a GCHandle as an integer; FromIntPtr turns it back into the
            // managed PanoramaProperties object, which receives the ID.
            PanoramaProperties _m_pPanoramaProp = ((PanoramaProperties)GCHandle.FromIntPtr(new IntPtr((*m_pPanoramaCtrl).m_pPanoramaProp)).Target);
            _m_pPanoramaProp.ScanID = id;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// The get result image.
        /// </summary>
        /// <returns>
        /// The result image.
        /// </returns>
        protected override ImageBuffer* GetResultImage()
        {
            return m_pPanoramaCtrl->m_resultImageCS;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="managed">
        /// The managed.
        /// </param>
        protected override void Dispose(bool managed)
        {
            if (managed)
            {
                try
                {
                    // The finally makes base.Dispose(true) run even if DestroyController throws.
                    DestroyController();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path only runs base disposal and does not call DestroyController.
                base.Dispose(false);
            }
        }

        #endregion
    }
}
