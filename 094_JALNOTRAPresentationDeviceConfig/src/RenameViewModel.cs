using System.ComponentModel;

using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;

namespace JALNOTRA.Presentation.DeviceConfig
{
    /// <summary>
    /// Holds the new name locally; the model receives it only when Save runs.
    /// </summary>
    public class RenameViewModel : ServiceViewModelBase, IRenameViewModel
    {
        #region members

        private readonly IDeviceConfigRenameModel _model;
        private string _newName;

        private DelegateCommand<object> _saveCommand;

        #endregion

        public RenameViewModel(IDeviceConfigRenameModel model, IDeviceConfigModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            // register view in global commands
            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering with the global exit command lets the shell's exit also run this view's
            // exit handling.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // init view model members
            _newName = _model.NewName;

            // parse status to display text with appropriate color
            ParseStatusText(_model.StatusText);
        }

        #region commands

        /// <summary>
        /// gets the save command, which is usually executed by view inputs like button clicks etc
        /// </summary>
        /// <value>the save command.</value>
        public DelegateCommand<object> SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                    _saveCommand = new DelegateCommand<object>(o => Save(), o => CanSave());

                return _saveCommand;
            }
        }

        #endregion

        #region properties

        public string NewName
        {
            get
            {
                return _newName;
            }
            set
            {
                if (_newName != value)
                {
                    _newName = value;
                    RaisePropertyChanged("NewName");
                }
            }
        }

        public string OldName
        {
            get
            {
                return _model.OldName;
            }
        }

        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        #endregion

        #region event handler

        /// <summary>
        /// Called when the model emits the PropertyChanged event. Depending on the name of the changed
        /// property the appropriate view model members will be updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }

            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            // OldName has no local copy; the notification alone makes the view reread it from the
            // model.
            if (e.PropertyName == "OldName")
            {
                RaisePropertyChanged("OldName");
            }
            
            if (e.PropertyName == "NewName")
            {
                // A model change replaces any unsaved text the user has typed.
                _newName = _model.NewName;
                RaisePropertyChanged(e.PropertyName);
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Executes the save command.
        /// </summary>
        private void Save()
        {
            // The name is pushed just before saving, so the model never sees intermediate typing.
            _model.NewName = _newName;
            _model.Save();
        }

        /// <summary>
        /// Determines whether the save command can be executed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can save; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSave()
        {
            // Save is always enabled, so an empty or unchanged name still reaches the model.
            return (true);
        }

        #endregion
    }
}
