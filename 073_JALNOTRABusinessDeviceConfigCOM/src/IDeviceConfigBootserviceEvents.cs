/*
 * Source interface named by DeviceConfigBootservice's ComSourceInterfaces attribute; COM sinks
 * receive each method when the class raises its event of the same name.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("8A3B6ABE-27BA-4564-9766-3D9D25E8C0F2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigBootserviceEvents
    {
        [DispId(50)]
        void Save();

        /// <summary>
        /// Receives DeviceConfigBootservice's State value, read when the queued call runs.
        /// </summary>
        [DispId(51)]
        void Cancel(int state);

        [DispId(52)]
        void IpAddressLostFocus();

        [DispId(53)]
        void StandardGatewayLostFocus();

        [DispId(54)]
        void SubnetMaskLostFocus();

        [DispId(55)]
        void StartBootservice();
    }
}
