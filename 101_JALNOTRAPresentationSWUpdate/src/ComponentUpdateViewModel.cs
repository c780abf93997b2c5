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
    /// The view model for update/downgrade of a single component.
    /// </summary>
    public partial class ComponentUpdateViewModel : ServiceViewModelBase, IComponentUpdateViewModel
    {
        //==================================================================================================================================================
        #region Private Members

        /// <summary>
        /// The model.
        /// </summary>
        private readonly ISWUpdateComponentUpdateModel _model;

        /// <summary>
        /// The command for starting the software update.
        /// </summary>
        private DelegateCommand<object> _startSWUpdateCommand;

        /// <summary>
        /// The command to show/open the log file.
        /// </summary>
        private DelegateCommand<object> _showLogfileCommand;

        /// <summary>
        /// Holds the model's single display component, so the view can bind to the same list shape
        /// the other update screens use.
        /// </summary>
        private ObservableCollection<SWUpdateComponentBase> _components;

        #endregion

        //==================================================================================================================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentUpdateViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public ComponentUpdateViewModel(ISWUpdateComponentUpdateModel model, ISWUpdateModule module, IServiceLocator serviceLocator)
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
            // The collection stays empty until the model reports DisplayComponent.
            _components = new ObservableCollection<SWUpdateComponentBase>();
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
                // Always the same collection instance; its contents are replaced, the collection
                // itself is not.
                return _components;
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
            else if (e.PropertyName == "DisplayComponent")
            {
                // This model reports DisplayComponent rather than Components, so the list is
                // rebuilt from it before notifying.
                InitializeComponents();
                // Components is raised even though the instance stays the same, so bindings that
                // read it again update too.
                RaisePropertyChanged("Components");
                // Raise CanExecuteChanged of the start command.
                StartSWUpdateCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Keeps the collection at exactly one item: the model's current display component.
        /// </summary>
        private void InitializeComponents()
        {
            _components.Clear();
            // A null display component would be added as a null item.
            _components.Add(_model.DisplayComponent);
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
            // This reads DisplayComponent without a null check, so it throws if the model has none
            // yet; starting needs a non-empty due version.
            if(!string.IsNullOrEmpty((_model.DisplayComponent.DueVersion)))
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
            // Opening the log is left to the model; this view model only forwards the request.
            _model.ShowLogfile();
        }

        #endregion
    }
}
