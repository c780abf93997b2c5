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
    /// ViewModel for the PanDiaphragmView.
    /// </summary>
    public class PanDiaphragmViewModel : ServiceViewModelBase, IPanDiaphragmViewModel
    {
        #region Fields

        /// <summary>
        /// A reference to the model.
        /// </summary>
        private readonly ICtrlTake2DPanDiaphragmModel _model;

        /// <summary>
        /// The start acquisition command.
        /// </summary>
        private DelegateCommand<object> _startAcquisitionCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PanDiaphragmViewModel"/> class.
        /// </summary>
        /// <param name="model">The parent CtrlTake2D model.</param>
        /// <param name="module">The module.</param>
        /// <param name="serviceLocator">The service locator.</param>
        public PanDiaphragmViewModel(
            ICtrlTake2DPanDiaphragmModel model,
            ICtrlTake2DModule module,
            IServiceLocator serviceLocator
            )
            : base(module, serviceLocator)
        {
            // The model supplies status text, the debug flag and the acquisition start for this
            // screen.
            _model = model;
            // Subscribes on the parameter, which is the same object as the stored field. No
            // unsubscribe is shown, so the model keeps this instance reachable.
            model.PropertyChanged += OnModelPropertyChanged;
            
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Joins the shell-wide continue and exit composites so those buttons reach this
            // screen.
            globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

            // Initial parse so the status shows before any model change arrives.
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
            // String-matched property names; they must stay equal to the names the model raises.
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
        /// Always true; starting is never disabled from here.
        /// </summary>
        private bool CanStartAcquisition()
        {
            return true;
        }

        #endregion
    }
}
