using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.Common;

namespace JALNOTRA.Business.SharedViews.Contracts
{
    public interface ISharedViewsDoseModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void StartAcquisition();
        /// <summary>
        /// Module is settable, so the ServiceModule this dose model works with can be assigned from
        /// outside.
        /// </summary>
        ServiceModule Module { get; set; }
        void InitializeMinMaxValues();
        void DoseCheckChanged();
        bool IsDoseCheck { get; set; }
        /// <summary>
        /// IsDoseCheck is settable, but its enabled and visible flags are read-only and come from
        /// the model.
        /// </summary>
        bool IsDoseCheckEnabled { get; }
        bool IsDoseCheckVisible { get; }
        double MinDoseValue { get; set; }
        double MaxDoseValue { get; set; }
    }
}
