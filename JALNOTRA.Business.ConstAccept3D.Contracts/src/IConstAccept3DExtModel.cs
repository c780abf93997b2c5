using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.ConstAccept3D.Contracts
{
    public interface IConstAccept3DExtModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void StartAcquisition();
        bool IsAcceptance { get; set; }
        /// <summary>
        /// IsConstancy is read-only here, unlike IsAcceptance, which callers may set.
        /// </summary>
        bool IsConstancy { get; }
    }
}
