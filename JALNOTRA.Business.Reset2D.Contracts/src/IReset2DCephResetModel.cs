using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Reset2D.Contracts
{
    public interface IReset2DCephResetModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        bool IsInteractionEnabled { get; }
        void ResetAdjustment();
        void ResetDiaphragm();
        /// <summary>
        /// SaveData is a separate call from the two resets; this contract alone does not say
        /// whether a reset persists.
        /// </summary>
        void SaveData();
        double Dx { get; set; }
        double Dy { get; set; }
        double Da { get; set; }
        double Dxq { get; set; }
        double Dyq { get; set; }
        double Daq { get; set; }
        double Bx { get; set; }
        double By { get; set; }
    }
}
