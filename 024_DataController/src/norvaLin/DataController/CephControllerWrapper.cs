namespace norvaLin.DataController
{
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;

    /// <summary>
    /// Ceph type - Lateral (LR) or Anterior-Posterior (AP)
    /// </summary>
    public enum CephType
    {
        /// <summary>
        /// AP
        /// </summary>
        AP = 1,
        /// <summary>
        /// Lateral
        /// </summary>
        LR = 0
    }
    /// <summary>
    /// Wrapper for accessing c++ functions
    /// </summary>
    public unsafe partial class CephControllerWrapper : ProjectionControllerWrapper
    {
        /// <summary>
        /// The native ceph controller.
        /// </summary>
        private CephController* m_pCephCtrl;

        /// <summary>
        /// Gets the type of ceph.
        /// </summary>
        /// <returns>Ceph type - Lateral (LR) or Anterior-Posterior (AP)</returns>
        public CephType GetCephType() {
           // The native controller holds a GCHandle to its managed CephProperties. This throws if
           // the handle is zero or the target has another type.
           CephProperties prop = (CephProperties)GCHandle.FromIntPtr(new IntPtr((*m_pCephCtrl).m_pCephProp)).Target;
           return prop.Type;
        }
        /// <summary>
        /// Sets the scan id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void SetScanID(string id)
        {
            // The id goes into the shared managed properties object that the native controller
            // reads through the handle.
            CephProperties prop = (CephProperties)GCHandle.FromIntPtr(new IntPtr((*m_pCephCtrl).m_pCephProp)).Target;
            prop.ScanID = id;
        }

        /// <summary>
        /// Sets the rotation.
        /// </summary>
        /// <param name="rz">The rz.</param>
        /// <param name="ry">The ry.</param>
        public void SetRotation(double rz, double ry)
        {
            // Both angles are passed unchanged to the native controller. No range check or unit
            // conversion happens here.
            Module1.CephController_SetRotation(m_pCephCtrl,
                rz,
                ry);
            return;
        }
        /// <summary>
        /// Gets the result image.
        /// </summary>
        /// <returns></returns>
        protected override ImageBuffer* GetResultImage()
        {
            return m_pCephCtrl->m_resultImageCS;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool managed)
        {
            // The native controller is released only on explicit dispose, never from the finalizer
            // path.
            if (managed)
            {
                try
                {
                    DestroyController();
                }
                finally
                {
                    // The finally block ensures base cleanup runs even if DestroyController
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
