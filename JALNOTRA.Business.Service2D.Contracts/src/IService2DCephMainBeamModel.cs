using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service2D.Contracts
{
    public interface IService2DCephMainBeamModel : IModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Da, Dx and Dy are read-only here; IReset2DCephResetModel exposes the same names as
        /// settable.
        /// </summary>
        double Da { get; }
        double Dx { get; }
        double Dy { get; }
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        bool IsInteractionEnabled { get; }
        bool IsSaveDataEnabled { get; }
        double MaxS1 { get; }
        double MinS1 { get; }
        double S1 { get; set; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
    }
}
