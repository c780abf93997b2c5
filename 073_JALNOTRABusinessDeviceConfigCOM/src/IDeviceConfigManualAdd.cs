/*
 * IDispatch interface for a manual-add dialog; unlike the configure interface, every device field,
 * including DeviceName and EthernetAddress, is readable, so the client can read back each one.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("BA0B53C9-AD71-47E3-9A8C-D10F7A04B622")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigManualAdd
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
        string DeviceName { get; set; }

        [DispId(6)]
        string IpAddress { get; set; }

        [DispId(7)]
        string SubnetMask { get; set; }

        [DispId(8)]
        string StandardGateway { get; set; }

        [DispId(9)]
        string EvvovikControlServer { get; set; }

        [DispId(10)]
        bool AddSCS(string scs);

        /// <summary>
        /// DispId 11 is skipped; existing numbers must stay as they are because clients bind to
        /// them.
        /// </summary>
        [DispId(12)]
        string EthernetAddress { get; set; }
    }
}
