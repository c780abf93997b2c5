using Microsoft.Practices.Composite.Presentation.Commands;

namespace JALNOTRA.Presentation.Reset2D
{
    /// <summary>The screen's buttons: reset adjustment, reset diaphragm and save, each while interaction is enabled.</summary>
    public partial class PanResetViewModel
    {
        public DelegateCommand<object> ResetAdjustmentCommand
        {
            // Built on first read and reused; the lambdas drop the command parameter, so whatever
            // the binding passes is ignored.
            get { return _resetAdjustmentCommand ?? (_resetAdjustmentCommand = new DelegateCommand<object>(o => ResetAdjustment(), o => CanResetAdjustment())); }
        }

        public DelegateCommand<object> ResetDiaphragmCommand
        {
            get { return _resetDiaphragmCommand ?? (_resetDiaphragmCommand = new DelegateCommand<object>(o => ResetDiaphragm(), o => CanResetDiaphragm())); }
        }

        /// <summary>
        /// Save follows the same pattern, with CanSaveData deciding when it is enabled.
        /// </summary>
        public DelegateCommand<object> SaveDataCommand
        {
            get { return _saveDataCommand ?? (_saveDataCommand = new DelegateCommand<object>(o => SaveData(), o => CanSaveData())); }
        }
    }
}
