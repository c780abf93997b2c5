namespace JALNOTRA.Presentation.DeviceConfig
{
    using Microsoft.Practices.Composite.Presentation.Commands;

    /// <summary>The Save button of the boot service screen.</summary>
    public partial class BootserviceViewModel
    {
        public DelegateCommand<object> SaveCommand
        {
            get
            {
                // Created once on first read, so every binding gets the same command and the same
                // can-execute state.
                if (this._saveCommand == null)
                    this._saveCommand = new DelegateCommand<object>(this.ExecuteSave, this.CanExecuteSave);
                return this._saveCommand;
            }
        }
    }
}
