/*
 * IDispatch interface for a rename dialog: the client writes the current name into OldName, which
 * it cannot read back, and reads the result from NewName, which it can also preset.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ComVisible(true)]
    [Guid("6DE84369-C57E-4A5A-8F4E-E32C97C35EE5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeviceConfigRename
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
        string OldName { set; }

        [DispId(6)]
        string NewName { get; set; }
    }
}
