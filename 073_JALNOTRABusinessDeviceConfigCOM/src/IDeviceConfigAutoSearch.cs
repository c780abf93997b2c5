/*
 * Declares the IDispatch contract through which a COM client drives an auto-search dialog, pushing
 * state in, filling device and server lists and reading back the selection; clients bind by
 * DispId, so existing numbers must not change.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("18454E05-FF2E-4093-BA3C-5A9967722D80")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigAutoSearch
    {
        [DispId(1)]
        Int32 State { set; }

        [DispId(2)]
        string DesignAreaText { set; }

        [DispId(3)]
        string StatusText { set; }

        [DispId(4)]
        bool IsDebug { set; }

        [DispId(5)]
        string EvvovikControlServer { get; set; }

        [DispId(6)]
        bool AddDevice(string name, string ipAddress, string standardGateway, string subnetMask, string ethernetAddress);

        /// <summary>
        /// Identifies the device by the same ethernet address passed last to AddDevice.
        /// </summary>
        [DispId(7)]
        bool RemoveDevice(string ethernetAddress);

        [DispId(10)]
        bool AddSCS(string scs);

        [DispId(11)]
        string SelectedDevice { get; }

        [DispId(12)]
        bool IsCheckConnection { get; }
    }
}
