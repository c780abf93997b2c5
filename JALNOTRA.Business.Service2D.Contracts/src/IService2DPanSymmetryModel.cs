using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service2D.Contracts
{
    public interface IService2DPanSymmetryModel : IModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// C1 is read-only here, while IReset2DPanResetModel lets callers set it.
        /// </summary>
        double C1 { get; }
        double Da { get; }
        double Dx { get; }
        double Dy { get; }
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        bool IsInteractionEnabled { get; }
        bool IsSaveDataEnabled { get; }
        /// <summary>
        /// Each settable S1 to S3 has its own Min and Max getter bounding it.
        /// </summary>
        double MaxS1 { get; }
        double MaxS2 { get; }
        double MaxS3 { get; }
        double MinS1 { get; }
        double MinS2 { get; }
        double MinS3 { get; }
        double S1 { get; set; }
        double S2 { get; set; }
        double S3 { get; set; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
    }
}
