using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Modularity;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    /// <summary>
    /// Adds no members; it only joins IServiceModule and IModule under one name.
    /// </summary>
    public interface IDeviceConfigModule : IServiceModule, IModule
    {
    }
}
