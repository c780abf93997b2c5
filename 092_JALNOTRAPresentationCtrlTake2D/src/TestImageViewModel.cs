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
    /// ViewModel for the TestImageView.
    /// </summary>
    public class TestImageViewModel : ServiceViewModelBase, ITestImageViewModel
    {
        #region Fields

        /// <summary>
        /// A reference to the model.
        /// </summary>
        private readonly ICtrlTake2DTestImageModel _model;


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
        /// Initializes a new instance of the <see cref="TestImageViewModel"/> class.
        /// </summary>
        /// <param name="model">The parent CtrlTake2D model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public TestImageViewModel(
            ICtrlTake2DTestImageModel model,
            ICtrlTake2DModule module,
            IServiceLocator serviceLocator
            )
            : base(module, serviceLocator)
        {
            // The model supplies status, debug flag, the ceph enable flag and both acquisition
            // starts.
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            // Adds this screen's continue and exit handlers to the shell's composite commands.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

            // Initial status parse so the screen shows device state before any model change.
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
                // Recomposed from localized strings on every read, joined by a single space.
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
            // The ceph enable change only refreshes the command's can-execute state. Reading the
            // property creates the command if no binding has yet.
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
            // Lazily created once and reused; with no can-execute check, the pan start is never
            // disabled here.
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

        #endregion

        #region Command

        #region StartAcquisitionCommand

        /// <summary>
        /// Gets the start acquition ceph command.
        /// </summary>
        public DelegateCommand<object> StartAcquisitionCephCommand
        {
            // Lazily created once; its can-execute delegate reads the model flag, so the button
            // follows IsStartAcquisitionCephEnabled after each RaiseCanExecuteChanged.
            get { return _startAcquisitionCephCommand ?? (_startAcquisitionCephCommand = new DelegateCommand<object>(o => StartAcquisitionCeph(), o => CanStartAcquisitionCeph())); }
        }

        #endregion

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
            // Reads the model flag at each query; the value is never cached here.
            return (_model.IsStartAcquisitionCephEnabled);
        }

        #endregion
    }
}
