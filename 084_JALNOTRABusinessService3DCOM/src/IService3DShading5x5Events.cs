/*
 * Declares a COM dispatch interface of three methods that matches IService3DShadingEvents by name
 * and dispatch ID but carries its own GUID.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service3D.COM
{
    #region Interface IService3DShading5x5Events

    [Guid("70540966-EDB4-4348-97F9-4FDA66AD65C9"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DShading5x5Events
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
