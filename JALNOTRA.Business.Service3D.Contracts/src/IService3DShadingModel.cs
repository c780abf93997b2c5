using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service3D.Contracts
{
    /// <summary>
    /// Same members as IService3DShading5x5Model; the two differ only by type.
    /// </summary>
    public interface IService3DShadingModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        bool IsSaveDataEnabled { get; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
    }
}
