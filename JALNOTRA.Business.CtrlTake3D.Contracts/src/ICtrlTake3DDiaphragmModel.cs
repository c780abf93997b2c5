using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.CtrlTake3D.Contracts
{
    public interface ICtrlTake3DDiaphragmModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        /// <summary>
        /// Unlike its sibling models, this acquisition takes an image number.
        /// </summary>
        void StartAcquisition(int imageNumber);
    }
}
