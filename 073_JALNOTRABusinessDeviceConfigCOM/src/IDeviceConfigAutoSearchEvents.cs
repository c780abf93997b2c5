/*
 * Outgoing IDispatch event interface for the auto-search dialog; the COM client sinks these calls,
 * and Cancel carries an Int32 state.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("C173471B-5B7C-4416-A746-4AC955EA5743")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigAutoSearchEvents
    {
        [DispId(50)]
        void Save();

        [DispId(51)]
        void Cancel(Int32 state);

        [DispId(52)]
        void StartAutoSearch();
    }
}
