using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.Contracts
{
    public interface ICtrlTake2DQualityModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        /// <summary>
        /// Only the Ceph start has an enable flag; the contract gives none for StartAcquisitionPan.
        /// </summary>
        bool IsStartAcquisitionCephEnabled { get; }
        void StartAcquisitionPan();
        void StartAcquisitionCeph();
    }
}
