using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service2D.Contracts
{
    public interface IService2DEarPlugsModel : IModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Takes the new checked state as an argument, unlike the parameterless change hooks on
        /// other models.
        /// </summary>
        void EarPlugOkChanged(bool isChecked);
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        void StartAcquisition();
        string StatusText { get; }
    }
}
