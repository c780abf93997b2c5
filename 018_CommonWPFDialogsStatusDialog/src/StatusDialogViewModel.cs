using System.ComponentModel;
using CommonWPFDialogs.Presentation.Common;

namespace CommonWPFDialogs.StatusDialog
{
    /// <summary>
    /// The ViewModel of the StatusDialog.
    /// </summary>
    public class StatusDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// The model is held for the lifetime of this ViewModel; its PropertyChanged handler keeps
        /// this object reachable from the model.
        /// </summary>
        private readonly StatusDialogModel _model;
        private string _dialogTitle;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusDialogViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public StatusDialogViewModel(StatusDialogModel model)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;
        }

        /// <summary>
        /// Gets the title of the window.
        /// </summary>
        /// <value>The title of the window.</value>
        public string WindowTitle
        {
            get
            {
                // A null model title falls back to the fixed default, so the window never shows an
                // empty binding result.
                if (_model.WindowTitle != null)
                {
                    _dialogTitle = _model.WindowTitle;
                }
                else
                {
                    _dialogTitle = "Status Dialog";
                }

                return _dialogTitle;
            }
        }


        /// <summary>
        /// Gets the text to be shown in the dialog.
        /// </summary>
        /// <value>The status text.</value>
        public string StatusText
        {
            get { return _model.StatusText; }
        }
        

        /// <summary>
        /// Only WindowTitle and StatusText are forwarded; other model property names raise nothing,
        /// so the view never refreshes for them.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WindowTitle")
            {
                OnPropertyChanged("WindowTitle");
            }
            if (e.PropertyName == "StatusText")
            {
                OnPropertyChanged("StatusText");
            }
        }
    }
}
