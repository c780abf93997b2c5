/*
 * Handles an ear-plug check step. The view model passes the checkbox state and the start of
 * acquisition to the injected model. It also relays some of the model's change notifications to
 * the view. On construction it subscribes to the model, registers its continue and exit commands
 * with the global composite commands, and hands the model's current status text to ParseStatusText
 * so the view starts in step with the model.
 */
using System.ComponentModel;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
    public class EarPlugsViewModel : ServiceViewModelBase, IEarPlugsViewModel
    {
        private readonly IService2DEarPlugsModel _model;
        private bool _isEarPlugChecked;
        private DelegateCommand<object> _startAcquisitionCommand;

        public EarPlugsViewModel(IService2DEarPlugsModel model, IService2DModule module, IServiceLocator serviceLocator) : base(module, serviceLocator)
        {
            _model = model;
            // The subscription is made before the initial ParseStatusText call. The call covers
            // the status already set, and the handler picks up every later change.
            _model.PropertyChanged += OnModelPropertyChanged;
            var cmds = serviceLocator.GetInstance<IGlobalCommands>();
            cmds.ContinueCommand.RegisterCommand(ContinueCommand);
            cmds.ExitCommand.RegisterCommand(ExitCommand);
            ParseStatusText(_model.StatusText);
        }

        public bool IsDebug { get { return _model.IsDebug; } }

        public bool IsEarPlugChecked
        {
            get{ return _isEarPlugChecked; }
            // No PropertyChanged is raised here, and every assignment reaches the model, even one
            // that repeats the current value.
            set
            {
                _isEarPlugChecked = value;
                _model.EarPlugOkChanged(_isEarPlugChecked);
            }
        }

        public bool IsEditControlEnabled{get { return _model.IsEditControlEnabled; }}

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three names are relayed. Any other model property name is ignored.
            switch (e.PropertyName)
            {
                case "StatusText":
                    ParseStatusText(_model.StatusText);
                    break;

                case "IsDebug":
                    RaisePropertyChanged("IsDebug");
                    break;

                case "IsEditControlEnabled":
                    RaisePropertyChanged("IsEditControlEnabled");
                    break;
            }
        }

        public DelegateCommand<object> StartAcquisitionCommand
        {
            // The command is created on first access and cached, so the same instance is returned
            // each time. Its can-execute predicate returns true, so the command is always enabled.
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition() { return true; }
    }
}
