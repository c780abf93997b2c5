using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;

namespace CommonDevice.Business.SharedViews.Contracts
{
    /// <summary>
    /// The calibration backup screen's model: directories, options, status and the store and
    /// restore requests, forwarded to the COM object an external tool drives.
    /// </summary>
    public interface ICalibrationBackupModel : IModelBase
    {
        ServiceModule Module { get; set; }
        string StoreDirectory { get; set; }
        string RestoreDirectory { get; set; }
        bool IsDX11ExchangeChecked { get; set; }
        bool IsDX11ExchangeVisible { get; }
        bool IsStoreEnabled { get; }
        bool IsRestoreEnabled { get; }
        string StatusText { get; }
        void StoreCalibrationData();
        void RestoreCalibrationData();
    }
}
