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
	/// ViewModel for the CephRotFixView.
	/// </summary>
	public class CephRotFixViewModel : ServiceViewModelBase, ICephRotFixViewModel
	{
		#region Fields

		/// <summary>
		/// A reference to the model.
		/// </summary>
		private readonly ICtrlTake2DCephRotFixModel _model;

		/// <summary>
		/// The start acquisition command.
		/// </summary>
		private DelegateCommand<object> _startAcquisitionCommand;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CephRotFixViewModel"/> class.
		/// </summary>
		/// <param name="model">The parent CtrlTake2D model.</param>
		/// <param name="module">The module.</param>
		/// <param name="serviceLocator">The service locator.</param>
		public CephRotFixViewModel(
			ICtrlTake2DCephRotFixModel model,
			ICtrlTake2DModule module,
			IServiceLocator serviceLocator
			)
			: base(module, serviceLocator)
		{
			// The model owns status, debug and the quick shot setting; this view model only
			// forwards them.
			_model = model;
			_model.PropertyChanged += OnModelPropertyChanged;

			// Shared continue and exit commands are composites; registering adds this screen's
			// handlers to them.
			IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
			globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
			globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

			// Parses the status now so the first display reflects the device state.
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

		public bool IsQuickShot
		{
			get
			{
				return (_model.IsQuickShot);
			}
			set
			{
              // No change event is raised here; the view updates only when the model raises
              // IsQuickShot in turn.
              _model.IsQuickShot = value;
            }
		}

		/// <summary>
		/// Read only here; the model decides when quick shot may be toggled.
		/// </summary>
		public bool IsQuickShotEnabled
		{
			get
			{
				return (_model.IsQuickShotEnabled);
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
			// Each forwarded name must match the model's raised name exactly, or bound controls go
			// stale.
			if (e.PropertyName == "StatusText")
				ParseStatusText(_model.StatusText);
			else if (e.PropertyName == "IsDebug")
				RaisePropertyChanged("IsDebug");
			else if (e.PropertyName == "IsQuickShot")
				RaisePropertyChanged("IsQuickShot");
			else if (e.PropertyName == "IsQuickShotEnabled")
				RaisePropertyChanged("IsQuickShotEnabled");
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
		/// Always true, so the start is not gated here.
		/// </summary>
		private bool CanStartAcquisition()
		{
			return true;
		}

		#endregion
	}
}
