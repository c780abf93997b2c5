using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.ConstAccept2D.Contracts
{
    /// <summary>
    /// INotifyPropertyChanged lets views bound to these properties be told when they change.
    /// </summary>
    public interface IConstAccept2DCephModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void StartAcquisition();
        bool IsAcceptance { get; set; }
    }
}
