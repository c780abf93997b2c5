/*
 * Connects the Ceph view to its acquisition model by mirroring the model's status text and debug
 * flag and offering a command that starts acquisition. The constructor subscribes to model
 * changes, registers the inherited continue and exit commands with the application-wide global
 * commands, and then parses the status the model already holds.
 */
using System.ComponentModel;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Business.ConstAccept2D.Contracts;
using JALNOTRA.Presentation.ConstAccept2D.Contracts;

namespace JALNOTRA.Presentation.ConstAccept2D
{
    /// ==============================================================================
    /// <summary>
    /// ViewModel for Ceph 
    /// </summary>
    /// ==============================================================================
    public class CephViewModel : ServiceViewModelBase, ICephViewModel
    {
        #region Fields (2) 

        /// <summary>
        /// Supplied by the constructor and never replaced, so every value this view model shows is
        /// read through it.
        /// </summary>
        private readonly IConstAccept2DCephModel _model;
        private DelegateCommand<object> _startAcquisitionCommand;

        #endregion Fields 

        #region Constructors (1) 

        public CephViewModel(IConstAccept2DCephModel model, IConstAccept2DModule module, IServiceLocator serviceLocator) :
            base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Once registered, executing the global Continue or Exit also executes this view
            // model's own command.
            globalCommands.ContinueCommand.RegisterCommand(this.ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(this.ExitCommand);

            // This call is needed because the subscription above only reports changes made later.
            ParseStatusText(_model.StatusText);
        }

        #endregion Constructors 

        #region Properties (1) 

        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        #endregion Properties 

        #region Methods (5) 

        // Private Methods (5) 

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }
            if (e.PropertyName == "IsDebug")
            {
                // IsDebug has no backing field and reads straight from the model, so the model's
                // notice must be raised again here for bindings to refresh.
                RaisePropertyChanged("IsDebug");
            }
        }
        
        public DelegateCommand<object> StartAcquisitionCommand
        {
            // The command is created on first read and cached, so every binding gets the same
            // instance.
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(ExecuteStartAcquisition, CanExecuteStartAcquisition)); }
        }

        #region StartAcquisition
        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition()
        {
            // The command is always enabled, and the object parameter passed by the wrappers below
            // is ignored.
            return true;
        }

        private void ExecuteStartAcquisition(object o)
        {
            StartAcquisition();
        }

        private bool CanExecuteStartAcquisition(object o)
        {
            return CanStartAcquisition();
        }
        #endregion
        #endregion Methods 
    }
}
