/*
 * Declares a COM dispatch interface of three methods at dispatch IDs 50, 51 and 52, the IDs that
 * IDispatch callers use to invoke them.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service3D.COM
{
    #region Service3DShading.Events

    [Guid("E21DB4CC-38D8-11DF-B924-A77555D89593"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DShadingEvents
    {
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void SaveData();

        [DispId(52)]
        void Cancel(int state);
    }

    #endregion
}
