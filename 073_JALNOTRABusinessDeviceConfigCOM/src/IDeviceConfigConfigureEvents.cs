/*
 * Outgoing IDispatch calls for the configure dialog, reporting Save, Cancel with an Int32 state,
 * and focus loss on the IP address, gateway and subnet mask fields.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("5C4BB026-D0A2-453D-8D79-79B74123E2B3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigConfigureEvents
    {
        [DispId(50)]
        void Save();

        [DispId(51)]
        void Cancel(Int32 state);

        [DispId(52)]
        void IpAddressLostFocus();

        [DispId(53)]
        void StandardGatewayLostFocus();

        [DispId(54)]
        void SubnetMaskLostFocus();
    }
}
