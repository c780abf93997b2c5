using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service3D.Contracts
{
    /// <summary>
    /// Same members as IService3DShadingModel; the two differ only by type.
    /// </summary>
    public interface IService3DShading5x5Model : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        bool IsSaveDataEnabled { get; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
    }
}
