using System.Collections.ObjectModel;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Presentation.SWUpdate.Contracts;

namespace JALNOTRA.Presentation.SWUpdate
{
    /// <summary>
    /// The view model for automatic update/downgrade.
    /// </summary>
    public partial class AutomaticUpdateViewModel : ServiceViewModelBase, IAutomaticUpdateViewModel
    {
        //==================================================================================================================================================
        #region Private Members

        /// <summary>
        /// The model.
        /// </summary>
        private readonly ISWUpdateAutomaticUpdateModel _model;

        /// <summary>
        /// The command for starting the software update.
        /// </summary>
        private DelegateCommand<object> _startSWUpdateCommand;

        /// <summary>
        /// The command to show/open the log file.
        /// </summary>
        private DelegateCommand<object> _showLogfileCommand;

        #endregion

        //==================================================================================================================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticUpdateViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public AutomaticUpdateViewModel(ISWUpdateAutomaticUpdateModel model, ISWUpdateModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            // Store model.
            _model = model;
            // Every model property shown here must also be forwarded in OnModelPropertyChanged, or
            // bindings go stale.
            _model.PropertyChanged += OnModelPropertyChanged;

            // Register for exit command.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering with the global exit command lets the application-wide exit reach this
            // screen.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Initialize properties.
            ParseStatusText(_model.StatusText);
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
        /// Gets the component progress max value.
        /// </summary>
        /// <value>The component progress max value.</value>
        public double ComponentProgressMaxValue
        {
            get
            {
                return _model.ComponentProgressMaxValue;
            }
        }

        /// <summary>
        /// Gets the component progress min value.
        /// </summary>
        /// <value>The component progress min value.</value>
        public double ComponentProgressMinValue
        {
            get
            {
                return _model.ComponentProgressMinValue;
            }
        }

        /// <summary>
        /// Gets the progress of the current component.
        /// </summary>
        /// <value>The progress of the current component.</value>
        public double ProgressComponent
        {
            get
            {
                return _model.ProgressComponent;
            }
        }

        /// <summary>
        /// Gets the progress of the total update.
        /// </summary>
        /// <value>The progress of the total update.</value>
        public double ProgressTotal
        {
            get
            {
                return _model.ProgressTotal;
            }
        }

        /// <summary>
        /// Gets the total progress max value.
        /// </summary>
        /// <value>The total progress max value.</value>
        public double TotalProgressMaxValue
        {
            get
            {
                return _model.TotalProgressMaxValue;
            }
        }

        /// <summary>
        /// Gets the total progress min value.
        /// </summary>
        /// <value>The total progress min value.</value>
        public double TotalProgressMinValue
        {
            get
            {
                return _model.TotalProgressMinValue;
            }
        }

        /// <summary>
        /// Gets the collection of the display components.
        /// </summary>
        /// <value>The components.</value>
        public ObservableCollection<SWUpdateComponentBase> Components
        {
            get
            {
                return _model.Components;
            }
        }

        /// <summary>
        /// Gets a command to show the log file.
        /// </summary>
        /// <value>The show logfile command.</value>
        public DelegateCommand<object> ShowLogfileCommand
        {
            get
            {
                // Created lazily, once; later calls return the same instance, so bindings keep one
                // command.
                if (_showLogfileCommand == null)
                {
                    _showLogfileCommand = new DelegateCommand<object>(o =>
                                                {
                                                    ShowLogfile();
                                                });
                }
                return _showLogfileCommand;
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
            else if (e.PropertyName == "IsDebug")
            {
                // Each branch re-raises the same property name on the view model, because the
                // getters read straight from the model.
                RaisePropertyChanged("IsDebug");
            }
            else if (e.PropertyName == "ComponentProgressMaxValue")
            {
                RaisePropertyChanged("ComponentProgressMaxValue");
            }
            else if (e.PropertyName == "ComponentProgressMinValue")
            {
                RaisePropertyChanged("ComponentProgressMinValue");
            }
            else if (e.PropertyName == "ProgressComponent")
            {
                RaisePropertyChanged("ProgressComponent");
            }
            else if (e.PropertyName == "ProgressTotal")
            {
                RaisePropertyChanged("ProgressTotal");
            }
            else if (e.PropertyName == "TotalProgressMaxValue")
            {
                RaisePropertyChanged("TotalProgressMaxValue");
            }
            else if (e.PropertyName == "TotalProgressMinValue")
            {
                RaisePropertyChanged("TotalProgressMinValue");
            }
            else if (e.PropertyName == "Components")
            {
                // The start command depends on Components, so its enabled state is refreshed
                // together with the collection.
                RaisePropertyChanged("Components");
                // Raise CanExecuteChanged of the start command.
                StartSWUpdateCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand<object> StartSWUpdateCommand
        {
            get { return _startSWUpdateCommand ?? (_startSWUpdateCommand = new DelegateCommand<object>(o => StartSWUpdate(), o => CanStartSWUpdate())); }
        }

        /// <summary>
        /// Starts the software update.
        /// </summary>
        private void StartSWUpdate()
        {
            _model.StartSWUpdate();
        }

        /// <summary>
        /// Called to determine whether the update can be started.
        /// </summary>
        /// <returns>
        /// <c>true</c>, if available, otherwise <c>false</c>.
        /// </returns>
        private bool CanStartSWUpdate()
        {
            // Starting only needs a collection to exist; an empty collection still counts as
            // available.
            if(Components != null)
            {
                return true;
            }
            else
            {
                return false;
            }
           
        }

        /// <summary>
        /// Shows the log file.
        /// </summary>
        private void ShowLogfile()
        {
            _model.ShowLogfile();
        }

        #endregion
    }
}
