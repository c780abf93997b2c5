using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Reset3D.Contracts
{
    public interface IReset3DModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void ResetAdjustment();
        void SaveData();
        /// <summary>
        /// These settable doubles have no Min or Max pair; this contract itself gives them no
        /// bounds.
        /// </summary>
        double TurnUnitOffset { get; set; }
        double Dx { get; set; }
        double Dy { get; set; }
        double C1 { get; set; }
        double Bx { get; set; }
        double By { get; set; }
        double Bwx { get; set; }
        double Bwy { get; set; }
        double A1 { get; set; }
        double A2 { get; set; }
        double DAlpha { get; set; }
    }
}
