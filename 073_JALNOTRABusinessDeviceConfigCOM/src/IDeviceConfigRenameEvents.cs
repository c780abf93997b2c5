/*
 * Outgoing IDispatch calls for the rename dialog, limited to Save and Cancel, the latter carrying
 * an Int32 state.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("3A303EBB-2274-4102-9569-B5C1D08B66B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigRenameEvents
    {
        [DispId(50)]
        void Save();

        [DispId(51)]
        void Cancel(Int32 state);
    }
}
