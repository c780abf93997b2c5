using System.IO;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.SWUpdate.Contracts;
using System.ComponentModel;

namespace JALNOTRA.Presentation.SWUpdate
{
    /// <summary>
    /// The view model for selecting .sui file.
    /// </summary>
    public class SUISelectionViewModel : ServiceViewModelBase, ISUISelectionViewModel
    {
        //==================================================================================================================================================
        #region Private Members

        /// <summary>
        /// The model.
        /// </summary>
        private readonly ISWUpdateSUISelectionModel _model;

        /// <summary>
        /// The user interface path.
        /// </summary>
        private string _suiPath;

        /// <summary>
        /// Text shown when the selected file fails validation; cleared again on a successful
        /// continue.
        /// </summary>
        private string _errorText;

        #endregion

        //==================================================================================================================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SUISelectionViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public SUISelectionViewModel(ISWUpdateSUISelectionModel model, ISWUpdateModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            // Store model.
            _model = model;
            // The view model mirrors the model, so every model property it shows has to be
            // forwarded from this handler.
            _model.PropertyChanged += OnModelPropertyChanged;

            // Register for exit command.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering with the global exit command lets the application-wide exit also reach
            // this screen.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Initialize properties.
            ParseStatusText(_model.StatusText);
            // The path is copied locally, so edits in the view stay unseen by the model until
            // Continue validates and pushes them.
            _suiPath = _model.SUIPath;
        }

        #endregion

        //==================================================================================================================================================
        #region public Properties

        /// <summary>
        /// Gets a value indicating whether debug buttons/functions are availble.
        /// </summary>
        /// <value><c>true</c> if availble, otherwise <c>false</c>.</value>
        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        /// <summary>
        /// Gets or sets the user interface path.
        /// </summary>
        /// <value>The user interface path.</value>
        public string SUIPath
        {
            get
            {
                return _suiPath;
            }
            set
            {
                _suiPath = value;
                // The Continue command depends on the path, so its enabled state must be refreshed
                // on every change.
                RaisePropertyChanged("SUIPath");
                // Raise CanExecuteChanged of the Continue command.
                ContinueCommand.RaiseCanExecuteChanged();
            }
        }

        public string ErrorText
        {
            get
            {
                return _errorText;
            }
            set
            {
                _errorText = value;
                RaisePropertyChanged("ErrorText");
            }
        }

        #endregion

        //==================================================================================================================================================
        #region Private Methods

        /// <summary>
        /// Called when a model property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                // Notify parsed status text.
                ParseStatusText(_model.StatusText);
            }
            else if (e.PropertyName == "SUIPath")
            {
                // A path change from the model overwrites any unsaved local edit.
                _suiPath = _model.SUIPath;
                RaisePropertyChanged("SUIPath");
                // Raise CanExecuteChanged of the Continue command.
                ContinueCommand.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        /// <summary>
        /// Changes to the next view.
        /// </summary>
        protected override void Continue()
        {
            // Is file path valid?
            if(CheckSUIPath(_suiPath))
            {
                // Notify the model that a new .sui was selected.
                ErrorText = "";
                // The path must be written to the model before NewSUISelected, which presumably
                // reads it.
                _model.SUIPath = _suiPath;
                _model.NewSUISelected();

                // Switch to the main update view.
                Module.Continue();
            }
            else
            {
                // The user stays on this screen; only a valid file moves on to the next view.
                ErrorText = LangDB.SWUpdateFileErrorText;
            }
        }

        /// <summary>
        /// This only checks for a non-empty path; existence and extension are checked later, in
        /// Continue.
        /// </summary>
        protected override bool CanContinue()
        {
            return !string.IsNullOrEmpty(_suiPath);
        }

        private bool CheckSUIPath(string suiPath)
        {
            // File.Exists returns false for null, empty or inaccessible paths, so those all fail
            // here.
            if (!File.Exists(suiPath))
            {
                return false;
            }
            // Only the all-lower or all-upper extension passes; mixed case such as ".Sui" is
            // rejected.
            if (Path.GetExtension(suiPath) != ".sui" && Path.GetExtension(suiPath) != ".SUI")
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
