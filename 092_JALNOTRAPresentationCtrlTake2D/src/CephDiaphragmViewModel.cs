using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Logging;

using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// ViewModel for the CephDiaphragmView.
    /// </summary>
    public class CephDiaphragmViewModel : ServiceViewModelBase, ICephDiaphragmViewModel
    {
        #region Fields

        /// <summary>
        /// A reference to the model.
        /// </summary>
        private readonly ICtrlTake2DCephDiaphragmModel _model;

        /// <summary>
        /// The start acquisition command.
        /// </summary>
        private DelegateCommand<object> _startAcquisitionCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CephDiaphragmViewModel"/> class.
        /// </summary>
        /// <param name="model">The parent CtrlTake2D model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public CephDiaphragmViewModel(
            ICtrlTake2DCephDiaphragmModel model,
            ICtrlTake2DModule module,
            IServiceLocator serviceLocator
            )
            : base(module, serviceLocator)
        {
            // The model is kept for the life of the view model; it is the only source of status
            // text, the debug flag and acquisition starts.
            _model = model;
            // Subscribing before the initial status parse means a change raised from here on is
            // not missed. Nothing here unsubscribes, so the model holds this view model alive
            // while it stays subscribed.
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering the base commands into the shared composites lets the shell's continue
            // and exit buttons reach this screen's handlers.
            globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

            // Parses the current status once so the screen shows the device state before the model
            // raises any change.
            ParseStatusText(_model.StatusText);
        }

        #endregion

        #region Properties

        public bool IsDebug
        {
            get
            {
                return (_model.IsDebug);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called when the model wants to change a property.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are matched as plain strings, so renaming a model property silently
            // stops these updates.
            if (e.PropertyName == "StatusText")
                ParseStatusText(_model.StatusText);
            else if (e.PropertyName == "IsDebug")
                RaisePropertyChanged("IsDebug");
        }

        #endregion

        #region Command

        public DelegateCommand<object> StartAcquisitionCommand
        {
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }

        /// <summary>
        /// Always true, so starting is never blocked from this view model.
        /// </summary>
        private bool CanStartAcquisition()
        {
            return true;
        }

        #endregion
    }
}
