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
	/// ViewModel for the PanSymmetryView.
	/// </summary>
	public class PanSymmetryViewModel : ServiceViewModelBase, IPanSymmetryViewModel
	{
		#region Fields

		/// <summary>
		/// A reference to the model.
		/// </summary>
		private readonly ICtrlTake2DPanSymmetryModel _model;

		/// <summary>
		/// The start acquisition command.
		/// </summary>
		private DelegateCommand<object> _startAcquisitionCommand;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PanSymmetryViewModel"/> class.
		/// </summary>
		/// <param name="model">The parent CtrlTake2D model.</param>
		/// <param name="module">The module.</param>
		/// <param name="serviceLocator">The service locator.</param>
		public PanSymmetryViewModel(
			ICtrlTake2DPanSymmetryModel model,
			ICtrlTake2DModule module,
			IServiceLocator serviceLocator
			)
			: base(module, serviceLocator)
		{
			// The model is the single source for status, debug flag and acquisition starts on this
			// screen.
			_model = model;
			_model.PropertyChanged += OnModelPropertyChanged;

			IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
			// Hooks this screen's continue and exit into the shared composite commands used by the
			// shell.
			globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
			globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

			// Shows the current device status at once instead of waiting for the next model
			// change.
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
			// Names are compared as literal strings; a renamed model property would no longer
			// refresh the view.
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
		/// Always returns true, so nothing here gates the start.
		/// </summary>
		private bool CanStartAcquisition()
		{
			return true;
		}

		#endregion
	}
}
