/*
 * Links the dark-current screen to its model: a single command starts an acquisition on the model,
 * and the model's status text and debug flag are passed on to the view. The constructor subscribes
 * to the model's change events and adds the inherited continue and exit commands to the shared
 * global commands. It then parses the current status text once, so the screen shows it before any
 * change arrives.
 */
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Business.CtrlTake3D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake3D {
	public class DarkCurrentViewModel : ServiceViewModelBase, IDarkCurrentViewModel {

		private readonly ICtrlTake3DDarkCurrentModel _model;
		private DelegateCommand<object> _startAcquisitionCommand;

		public DarkCurrentViewModel(
			ICtrlTake3DDarkCurrentModel model,
			ICtrlTake3DModule module,
			IServiceLocator serviceLocator
		)
			: base(
				module,
				serviceLocator
			) {

			_model = model;
			_model.PropertyChanged += OnModelPropertyChanged;

			var commands = serviceLocator.GetInstance<IGlobalCommands>();

			commands.ContinueCommand.RegisterCommand(ContinueCommand);
			commands.ExitCommand.RegisterCommand(ExitCommand);

			ParseStatusText(_model.StatusText);
		}

		public bool IsDebug
		{
			get { return _model.IsDebug; }
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if(e.PropertyName == "StatusText") {
				ParseStatusText(_model.StatusText);
			}
			// IsDebug only reads through to the model, so raising it again here is how bindings
			// learn of the change.
			if (e.PropertyName == "IsDebug") {
				RaisePropertyChanged("IsDebug");
			}
		}

		public DelegateCommand<object> StartAcquisitionCommand
		{
			// Created on first read and then reused. Its can-execute check returns true, so the
			// command stays enabled.
			get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(OnStartAcquisition, OnCanStartAcquisition)); }
		}

		private void StartAcquisition() {
			_model.StartAcquisition();
		}

		private bool CanStartAcquisition() {
			return true;
		}

		private void OnStartAcquisition(object o) {
			StartAcquisition();
		}

		private bool OnCanStartAcquisition(object o) {
			return CanStartAcquisition();
		}

	}
}
