using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Logging;

using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// ViewModel for the QualityView.
    /// </summary>
    public partial class QualityViewModel : ServiceViewModelBase, IQualityViewModel
    {
        #region Fields

        /// <summary>
        /// A reference to the model.
        /// </summary>
        private readonly ICtrlTake2DQualityModel _model;

        /// <summary>
        /// The start acquisition pan command.
        /// </summary>
        private DelegateCommand<object> _startAcquisitionPanCommand;

        /// <summary>
        /// The start acquisition ceph command.
        /// </summary>
        private DelegateCommand<object> _startAcquisitionCephCommand;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QualityViewModel"/> class.
        /// </summary>
        /// <param name="model">The parent CtrlTake2D model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public QualityViewModel(
            ICtrlTake2DQualityModel model,
            ICtrlTake2DModule module,
            IServiceLocator serviceLocator
            )
            : base(module, serviceLocator)
        {
            // The model supplies status, debug flag, the ceph enable flag and both acquisition
            // starts.
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            // Composite shared commands; this screen's continue and exit handlers are added to
            // them.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

            // Status is parsed once up front so the screen is not blank until the first change.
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

        public string AcquisitionTextPan
        {
            get
            {
                // Built on each read from two localized strings joined by a space; no change event
                // is raised, so a language switch shows only after the binding rereads.
                return (LangDB.StartAcquisitionButtonText + " " + LangDB.PanText);
            }
        }

        public string AcquisitionTextCeph
        {
            get
            {
                return (LangDB.StartAcquisitionButtonText + " " + LangDB.CephText);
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
            // The ceph enable flag is forwarded as a can-execute refresh rather than a property
            // change, so bound buttons re-query CanStartAcquisitionCeph.
            if (e.PropertyName == "StatusText")
                ParseStatusText(_model.StatusText);
            else if (e.PropertyName == "IsDebug")
                RaisePropertyChanged("IsDebug");
            else if (e.PropertyName == "IsStartAcquisitionCephEnabled")
                this.StartAcquisitionCephCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Command

        #region StartAcquisitionCommand

        /// <summary>
        /// Gets the start acquition pan command.
        /// </summary>
        public DelegateCommand<object> StartAcquisitionPanCommand
        {
            // Created lazily on first read and then reused; it has no can-execute check, so the
            // pan start is always allowed.
            get { return _startAcquisitionPanCommand ?? (_startAcquisitionPanCommand = new DelegateCommand<object>(o => StartAcquisitionPan())); }
        }
        #endregion

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        private void StartAcquisitionPan()
        {
            _model.StartAcquisitionPan();
        }

        public DelegateCommand<object> StartAcquisitionCephCommand
        {
            get { return _startAcquisitionCephCommand ?? (_startAcquisitionCephCommand = new DelegateCommand<object>(o => StartAcquisitionCeph(), o => CanStartAcquisitionCeph())); }
        }

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        private void StartAcquisitionCeph()
        {
            _model.StartAcquisitionCeph();
        }
        
        /// <summary>
        /// Determines whether this instance can start acquisition.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can start acquisition; otherwise, <c>false</c>.
        /// </returns>
        private bool CanStartAcquisitionCeph()
        {
            // Reads the model flag each time it is queried; it changes only with the model's
            // IsStartAcquisitionCephEnabled notification.
            return (_model.IsStartAcquisitionCephEnabled);
        }

        #endregion
    }
}
