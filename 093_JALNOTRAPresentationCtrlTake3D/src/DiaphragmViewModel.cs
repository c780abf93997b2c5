/*
 * Links the diaphragm screen to its model through three commands and three matching button labels.
 * Each command starts an acquisition on the model with a fixed number: 1, 2 or 3. The constructor
 * subscribes to the model's change events, adds the inherited continue and exit commands to the
 * shared global commands, and parses the current status text once. Later status and debug changes
 * reach the view through OnModelPropertyChanged.
 */
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Business.CtrlTake3D.Contracts;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.CtrlTake3D {
	public class DiaphragmViewModel : ServiceViewModelBase, IDiaphragmViewModel {

		private readonly ICtrlTake3DDiaphragmModel _model;

		private DelegateCommand<object> _startAcquisition1Command;
		private DelegateCommand<object> _startAcquisition2Command;
		private DelegateCommand<object> _startAcquisition3Command;

		public DiaphragmViewModel(
			ICtrlTake3DDiaphragmModel model,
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

		/// <summary>
		/// Each label is the localized diaphragm text followed by a space and the button's number.
		/// For example, the first label is that text plus " 1", matching the 1 that the first
		/// command sends to the model.
		/// </summary>
		public string AcquisitionText1 {
			get { return LangDB.DiaphragmControlText + " 1"; }
		}

		public string AcquisitionText2 {
			get { return LangDB.DiaphragmControlText + " 2"; }
		}

		public string AcquisitionText3 {
			get { return LangDB.DiaphragmControlText + " 3"; }
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if(e.PropertyName == "StatusText") {
				ParseStatusText(_model.StatusText);
			}
			// IsDebug has no field of its own and only reads the model, so raising it again lets
			// bindings re-read the value.
			if (e.PropertyName == "IsDebug") {
				RaisePropertyChanged("IsDebug");
			}
		}

		public DelegateCommand<object> StartAcquisition1Command
		{
			// Built on first read and then reused. Executing it runs OnStartAcquisition1, then
			// StartAcquisition1, then _model.StartAcquisition(1). The second and third commands
			// follow the same chain with 2 and 3.
			get { return _startAcquisition1Command ?? (_startAcquisition1Command = new DelegateCommand<object>(OnStartAcquisition1, OnCanStartAcquisition1)); }
		}

		public DelegateCommand<object> StartAcquisition2Command
		{
			get { return _startAcquisition2Command ?? (_startAcquisition2Command = new DelegateCommand<object>(OnStartAcquisition2, OnCanStartAcquisition2)); }
		}

		public DelegateCommand<object> StartAcquisition3Command
		{
			get { return _startAcquisition3Command ?? (_startAcquisition3Command = new DelegateCommand<object>(OnStartAcquisition3, OnCanStartAcquisition3)); }
		}

		private void StartAcquisition1() {
			_model.StartAcquisition(1);
		}

		/// <summary>
		/// Returns true, as the other two checks do, so all three commands stay enabled whatever
		/// the model's state.
		/// </summary>
		private bool CanStartAcquisition1() {
			return true;
		}

		private void StartAcquisition2() {
			_model.StartAcquisition(2);
		}

		private bool CanStartAcquisition2() {
			return true;
		}

		private void StartAcquisition3() {
			_model.StartAcquisition(3);
		}

		private bool CanStartAcquisition3() {
			return true;
		}

		private void OnStartAcquisition1(object o) {
			StartAcquisition1();
		}

		private bool OnCanStartAcquisition1(object o) {
			return CanStartAcquisition1();
		}

		private void OnStartAcquisition2(object o) {
			StartAcquisition2();
		}

		private bool OnCanStartAcquisition2(object o) {
			return CanStartAcquisition2();
		}

		private void OnStartAcquisition3(object o) {
			StartAcquisition3();
		}

		private bool OnCanStartAcquisition3(object o) {
			return CanStartAcquisition3();
		}

	}
}
