/*
 * Exposes the extended model's debug, constancy and acceptance flags and its acquisition start to
 * the view, and passes on the model's change notifications as its own. The constructor subscribes
 * to the model first. It then registers its inherited Continue and Exit commands with the shared
 * global commands. Last, it parses the current status text so the view shows it before any change
 * arrives. After construction the model drives updates through OnModelPropertyChanged, and the
 * view drives acquisition through StartAcquisitionCommand.
 */
using System.ComponentModel;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.ConstAccept3D.Contracts;
using JALNOTRA.Presentation.ConstAccept3D.Contracts;

namespace JALNOTRA.Presentation.ConstAccept3D
{
    public class ConstAccept3DExtViewModel : ServiceViewModelBase, IConstAccept3DExtViewModel
    {
        #region -- fields --

        private readonly IConstAccept3DExtModel _model;

        // StartAcquisitionCommand
        private DelegateCommand<object> _startAcquisitionCommand;

        #endregion

        #region -- constructors and destructors --

        public ConstAccept3DExtViewModel(IConstAccept3DExtModel model, IConstAccept3DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering into the global composite commands means a global Continue or Exit also
            // runs these commands.
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Read once here because the handler only reacts to later StatusText changes.
            ParseStatusText(_model.StatusText);
        }
        #endregion

        #region -- public properties --

        public bool IsDebug
        {
            get { return _model.IsDebug; }
        }

        public bool IsConstancy
        {
            get { return _model.IsConstancy; }
        }

        public bool IsAcceptance
        {
            get { return _model.IsAcceptance; }
        }
        #endregion

        #region -- command handle methods --

        public DelegateCommand<object> StartAcquisitionCommand
        {
            // Created on first get and cached, so the binding and any later RaiseCanExecuteChanged
            // work on the same instance.
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }

        /// <summary>
        /// Always true, so acquisition can start in any model state, unlike the non-extended view
        /// model, which gates it on IsArtefactCheckEnabled.
        /// </summary>
        private static bool CanStartAcquisition()
        {
            return true;
        }

        /// <summary>
        /// Relays only the four listed names, and any other model property is ignored. StatusText
        /// is passed to ParseStatusText instead of being raised by name.
        /// </summary>
        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDebug"))
            {
                RaisePropertyChanged("IsDebug");
            }
            if (e.PropertyName.Equals("StatusText"))
            {
                ParseStatusText(_model.StatusText);
            }
            if (e.PropertyName.Equals("IsConstancy"))
            {
                RaisePropertyChanged("IsConstancy");
            }
            if (e.PropertyName.Equals("IsAcceptance"))
            {
                RaisePropertyChanged("IsAcceptance");
            }
        }
        #endregion
    }
}
