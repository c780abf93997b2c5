using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.Contracts
{
    /// <summary>
    /// Only StartAcquisition is exposed; this model has no save or reset call.
    /// </summary>
    public interface ICtrlTake2DCephDiaphragmModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void StartAcquisition();
    }
}
