using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Reset2D.Contracts
{
    public interface IReset2DPanResetModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        bool IsInteractionEnabled { get; }
        void ResetAdjustment();
        void ResetDiaphragm();
        void SaveData();
        /// <summary>
        /// All values here are settable doubles with no bounds, unlike the Service2D models, which
        /// pair each settable value with a Min and a Max.
        /// </summary>
        double TurnUnitOffset { get; set; }
        double Dx { get; set; }
        double Dy { get; set; }
        double Da { get; set; }
        double A1 { get; set; }
        double A2 { get; set; }
        double C1 { get; set; }
        double Bx { get; set; }
        double By { get; set; }
        double Bf { get; set; }
        double Bw { get; set; }
    }
}
