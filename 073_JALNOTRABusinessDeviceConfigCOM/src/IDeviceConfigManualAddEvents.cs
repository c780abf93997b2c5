/*
 * Outgoing IDispatch calls for the manual-add dialog: Save, Cancel, focus loss on each of the five
 * device fields, and two change notifications carrying a Boolean isChecked value.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("D3EB3BA5-1B32-41C7-8C26-B1378B3A040F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigManualAddEvents
    {
        [DispId(50)]
        void Save();

        [DispId(51)]
        void Cancel(int state);

        [DispId(52)]
        void IpAddressLostFocus();

        [DispId(53)]
        void StandardGatewayLostFocus();

        [DispId(54)]
        void SubnetMaskLostFocus();

        [DispId(55)]
        void EthernetAddressLostFocus();

        [DispId(56)]
        void DeviceNameLostFocus();

        /// <summary>
        /// DispIds jump from 56 to 60 for the two Boolean change events.
        /// </summary>
        [DispId(60)]
        void SetDefaultValuesChanged(Boolean isChecked);

        [DispId(61)]
        void CheckConnectionChanged(Boolean isChecked);
    }
}
