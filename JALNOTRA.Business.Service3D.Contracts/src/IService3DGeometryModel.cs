using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service3D.Contracts
{
    public interface IService3DGeometryModel : IModelBase, INotifyPropertyChanged
    {
        void Continue();
        string DisplayImage { get; }
        bool IsDebug { get; }
        bool IsSaveDataEnabled { get; }
        /// <summary>
        /// SerialNumber is settable, while IsSerialNumberVisible is a read-only flag decided by the
        /// model.
        /// </summary>
        bool IsSerialNumberVisible { get; }
        void SaveData();
        string SerialNumber { get; set; }
        void StartAcquisition();
        string StatusText { get; }
    }
}
