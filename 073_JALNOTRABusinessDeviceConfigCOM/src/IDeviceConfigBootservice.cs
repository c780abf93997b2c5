/*
 * Default COM interface of DeviceConfigBootservice, which sets ClassInterfaceType.None, so
 * late-bound clients reach that class through this interface and bind by the DispIds given here.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("960335C2-6F22-422C-9170-3963DD1F196C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigBootservice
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

        /// <summary>
        /// In DeviceConfigBootservice each call appends the name to the candidate list, raises a
        /// change notification and returns true.
        /// </summary>
        [DispId(10)]
        bool AddSCS(string scs);

        [DispId(11)]
        string EthernetAddress { set; }
    }
}
