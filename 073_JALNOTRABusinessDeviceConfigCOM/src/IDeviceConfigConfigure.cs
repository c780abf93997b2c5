/*
 * IDispatch interface for a configure dialog: the client writes state, texts and the device's
 * identity, then reads back the IP address, subnet mask, gateway and chosen control server.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("F1DF558B-07BF-4AFD-8719-4160D2D7DE45")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigConfigure
    {
        [DispId(1)]
        Int32 State { set; }

        [DispId(2)]
        string DesignAreaText { set; }

        [DispId(3)]
        string StatusText { set; }

        [DispId(4)]
        bool IsDebug { set; }

        /// <summary>
        /// DeviceName and EthernetAddress are write-only here, so clients can set but not read them
        /// through this interface.
        /// </summary>
        [DispId(5)]
        string DeviceName { set; }

        [DispId(6)]
        string EthernetAddress { set; }

        [DispId(7)]
        string IpAddress { get; set; }

        [DispId(8)]
        string SubnetMask { get; set; }

        [DispId(9)]
        string StandardGateway { get; set; }

        [DispId(10)]
        string EvvovikControlServer { get; set; }

        [DispId(11)]
        bool AddSCS(string scs);
    }
}
