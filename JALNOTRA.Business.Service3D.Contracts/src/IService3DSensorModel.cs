using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service3D.Contracts
{
    public interface IService3DSensorModel : IModelBase, INotifyPropertyChanged
    {
        double C1 { get; }
        /// <summary>
        /// Each D-prefixed value pairs with one without, e.g. DTurnUnitOffset with TurnUnitOffset
        /// and Dc1 with C1; all are read-only.
        /// </summary>
        double DTurnUnitOffset { get; }
        double Dc1 { get; }
        double Ddx { get; }
        double Ddy { get; }
        double Dx { get; }
        double Dy { get; }
        bool IsDebug { get; }
        bool IsSaveDataEnabled { get; }
        bool IsSerialNumberVisible { get; }
        void SaveData();
        string SerialNumber { get; set; }
        void StartAcquisition();
        string StatusText { get; }
        double TurnUnitOffset { get; }
    }
}
