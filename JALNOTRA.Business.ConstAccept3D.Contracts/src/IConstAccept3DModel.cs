using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.ConstAccept3D.Contracts
{
    public interface IConstAccept3DModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void StartAcquisition();
        bool IsAcceptance { get; set; }
        bool IsConstancy { get; }
        /// <summary>
        /// Only a getter, so callers can read whether the artefact check is enabled but cannot
        /// switch it.
        /// </summary>
        bool IsArtefactCheckEnabled { get; }
        bool IsArtefactChecked { get; set; }
        bool IsDiaphragmBorderChecked { get; set; }
        double Length { get; set; }
        string SerialNumber { get; set; }
        /// <summary>
        /// ArtefactChanged and DiaphragmBorderChanged take no argument; the matching Is...Checked
        /// property is the only state this contract offers them.
        /// </summary>
        void ArtefactChanged();
        void DiaphragmBorderChanged();
        void CheckAndSave();
    }
}
