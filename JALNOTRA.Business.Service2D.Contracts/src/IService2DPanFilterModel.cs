using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service2D.Contracts
{
    public interface IService2DPanFilterModel : IModelBase, INotifyPropertyChanged
    {
        double Bf { get; }
        double Fx { get; set; }
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        bool IsInteractionEnabled { get; }
        bool IsSaveDataEnabled { get; }
        /// <summary>
        /// Unlike the other models, these bounds have setters, so callers can change the allowed
        /// range of Fx.
        /// </summary>
        double MaxFx { get; set; }
        double MinFx { get; set; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
    }
}
