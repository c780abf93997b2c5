using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.Service3D.Contracts
{
    public interface IService3DDiaphragmModel : IModelBase, INotifyPropertyChanged
    {
        double Bwx { get; }
        double Bwy { get; }
        double Bx { get; }
        double By { get; }
        bool IsDebug { get; }
        bool IsEditControlEnabled { get; }
        bool IsSaveDataEnabled { get; }
        /// <summary>
        /// Min and Max come in pairs, one pair for each settable value: Swx, Swy, Sx and Sy.
        /// </summary>
        double MaxSwx { get; }
        double MaxSwy { get; }
        double MaxSx { get; }
        double MaxSy { get; }
        double MinSwx { get; }
        double MinSwy { get; }
        double MinSx { get; }
        double MinSy { get; }
        void SaveData();
        void StartAcquisition();
        string StatusText { get; }
        double Swx { get; set; }
        double Swy { get; set; }
        double Sx { get; set; }
        double Sy { get; set; }
    }
}
