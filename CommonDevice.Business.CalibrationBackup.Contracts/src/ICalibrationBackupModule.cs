using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Modularity;

namespace CommonDevice.Business.CalibrationBackup.Contracts
{
    /// <summary>The calibration backup service module.</summary>
    public interface ICalibrationBackupModule : IServiceModule, IModule
    {
    }
}
