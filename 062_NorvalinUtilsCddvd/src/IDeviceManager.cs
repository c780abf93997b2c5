using System;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Lists the burner devices of one burning API (IMAPI v1 or v2).
    /// </summary>
    interface IDeviceManager : IDisposable
    {
        IDevice[] BurnerDevices { get; }
    }
}
