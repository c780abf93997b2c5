using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service2D.Contracts
{
    public interface IService2DPanDiaphragmModel : IModelBase, INotifyPropertyChanged
    {
        double Bw { get; }
        double Bx { get; }
        double By { get; }
        bool FineAdjustment { get; set; }
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        bool IsFineAdjustmentEnabled { get; }
        bool IsInteractionEnabled { get; }
        bool IsSaveDataEnabled { get; }
        double MaxSx { get; }
        double MaxSy { get; }
        double MinSx { get; }
        double MinSy { get; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
        /// <summary>
        /// Sv and Sw are read-only; only Sx and Sy are settable, and only those two have Min and
        /// Max bounds.
        /// </summary>
        double Sv { get; }
        double Sw { get; }
        double Sx { get; set; }
        double Sy { get; set; }
    }
}
