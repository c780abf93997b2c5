/*
 * Declares a COM dispatch interface of four methods, which IDispatch callers invoke by the
 * dispatch IDs assigned below.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service3D.COM
{
    #region Interfaces IService3DSensorEvents

    [Guid("3AE7F35F-49AF-4E69-87E4-49FA7E3E9A50"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DSensorEvents
    {
        /// <summary>
        /// IDs 50 to 53 and the GUID have to stay the same for existing COM clients to keep
        /// binding.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void SaveData();

        [DispId(52)]
        void Cancel(int state);

        [DispId(53)]
        void SetActive();
    }
    
    #endregion
}
