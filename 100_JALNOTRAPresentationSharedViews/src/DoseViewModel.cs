/*
 * Adapts a dose model for a WPF view: read-only flags pass straight through, while setting the
 * dose check writes the model and then notifies it. Model change events are translated into this
 * view model's own change notifications, and a status text change is parsed again. At construction
 * the continue and exit commands join the shared global commands, and the start acquisition
 * command forwards to the model.
 */
using System;
using System.ComponentModel;

using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;

using JALNOTRA.Business.SharedViews.Contracts;
using JALNOTRA.Presentation.SharedViews.Contracts;

using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.SharedViews {
    public class DoseViewModel : ServiceViewModelBase, IDoseViewModel {
        private readonly ISharedViewsDoseModel _model;

        public DoseViewModel(ISharedViewsDoseModel model, IServiceLocator serviceLocator) : base(model.Module, serviceLocator) {
            this._model = model;
            _model.PropertyChanged += OnModelPropertyChanged;
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering with the global commands lets a global continue or exit also reach this
            // view model.
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);
            // The current status text is parsed once here, since the change handler only reacts to
            // later changes.
            ParseStatusText(_model.StatusText);
        }

        #region Properties
        public bool IsDoseChecked {
            get { return _model.IsDoseCheck; }
            set {
                // The value is stored first so that DoseCheckChanged sees the new state.
                _model.IsDoseCheck = value;
                _model.DoseCheckChanged();
            }
        }

        public bool IsDoseCheckEnabled {
            get { return _model.IsDoseCheckEnabled; }
        }

        public bool IsDoseCheckVisible {
            get { return _model.IsDoseCheckVisible; }
        }

        public bool IsDebug {
            get { return _model.IsDebug; }
        }

        public string DoseCheckText {
            // The allowed range is filled into localized text as minimum then maximum; a change of
            // either limit in the model raises a change of this text.
            get { return String.Format(LangDB.DoseRangeText, _model.MinDoseValue, _model.MaxDoseValue); }
        }
        #endregion Properties

        /// <summary>
        /// Each recognized model property is relayed under the same name, except that either dose
        /// limit maps to DoseCheckText; other names are ignored.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "StatusText") {
                ParseStatusText(_model.StatusText);
            }
            if (e.PropertyName == "IsDoseCheckEnabled") {
                RaisePropertyChanged("IsDoseCheckEnabled");
            }
            if (e.PropertyName == "IsDoseCheckVisible") {
                RaisePropertyChanged("IsDoseCheckVisible");
            }
            if (e.PropertyName == "IsDebug") {
                RaisePropertyChanged("IsDebug");
            }
            if (e.PropertyName == "MinDoseValue" || e.PropertyName == "MaxDoseValue") {
                RaisePropertyChanged("DoseCheckText");
            }
            if (e.PropertyName == "Module") {
                // Module is copied from the model instead of being relayed as a notification.
                Module = _model.Module;
            }
        }
        #region StartAcquisitionCommand
        private DelegateCommand<object> _startAcquisitionCommand;

        public DelegateCommand<object> StartAcquisitionCommand {
            // Created on first read and then reused, so every binding gets the same command
            // instance.
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(ExecuteStartAcquisition, CanExecuteStartAcquisition)); }
        }

        private void StartAcquisition() {
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition() {
            // Always true, so the command is never disabled by this view model.
            return true;
        }

        private void ExecuteStartAcquisition(object parameter) {
            StartAcquisition();
        }

        private bool CanExecuteStartAcquisition(object parameter) {
            return CanStartAcquisition();
        }
        #endregion StartAcquisitionCommand
    }
}
