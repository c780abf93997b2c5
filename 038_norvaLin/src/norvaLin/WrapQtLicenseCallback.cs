using Microsoft.VisualC;
using norvaLin.Utilities.License;

namespace norvaLin
{
    /// <summary>
    /// <para>Maps a native callback to an external LicenseReceiver class.</para>
    /// </summary>
    class WrapQtLicenseCallback
    {
        /// <summary>
        /// Raw native pointer, so the garbage collector neither tracks nor frees it.
        /// </summary>
        unsafe QLicenseObject* m_receiver;
    }
}
