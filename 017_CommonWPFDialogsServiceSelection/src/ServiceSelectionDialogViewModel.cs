using CommonWPFDialogs.Presentation.Common;

namespace CommonWPFDialogs.ServiceSelectionDialog
{
	/// <summary>
	/// View model class for the service selection dialog
	/// </summary>
    public class ServiceSelectionDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// The model for the service selection dialog.
        /// </summary>
        private readonly ServiceSelectionDialogModel _model;
		
        /// <summary>
        /// Title of the service selection dialog.
        /// </summary>
        private string _dialogTitle;

        /// <summary>
        /// The view model subscribes to the model's PropertyChanged and never unsubscribes, so the
        /// model keeps this instance alive for as long as the model lives.
        /// </summary>
        public ServiceSelectionDialogViewModel(ServiceSelectionDialogModel model)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;
        }

		/// <summary>
		/// Gets the title of the Service Selection Dialog window.
		/// </summary>
        public string WindowTitle
        {
            get
            {
                // A null title from the model falls back to "Service Selection". An empty string
                // is not null, so it is used as the title.
                if (_model.WindowTitle != null)
                {
                    _dialogTitle = _model.WindowTitle;
                }
                else
                {
                    _dialogTitle = "Service Selection";
                }
                return _dialogTitle;
            }
        }

        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only WindowTitle is relayed, because it is the only model property this view model
            // exposes to the binding.
            if (e.PropertyName == "WindowTitle")
            {
                OnPropertyChanged("WindowTitle");
            }
        }
    }
}
