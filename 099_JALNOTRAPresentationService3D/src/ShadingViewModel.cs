/*
 * Exposes the model's IsDebug and IsSaveDataEnabled flags to its view and re-parses the model's
 * status text whenever it changes. Only those three property names are handled; other model
 * notifications are ignored. StartAcquisition and SaveData pass straight through to the model, and
 * saving is allowed only while the model's save flag is set. The constructor registers this view
 * model's Continue and Exit commands with the global ones.
 */
using EVTELIO.Presentation.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Presentation.Service3D.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using CommonServiceLocator;
using JALNOTRA.Business.Service3D.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace JALNOTRA.Presentation.Service3D
{
    public class ShadingViewModel : ServiceViewModelBase, IShadingViewModel
    {
        private readonly IService3DShadingModel _model;

        public ShadingViewModel( IService3DShadingModel model
                              , IService3DModule module
                              , IServiceLocator serviceLocator)
                              : base(module, serviceLocator)
        {
            _model = model;
            // The subscription happens before the initial status parse, so any change raised
            // afterwards is handled by OnModelPropertyChanged.
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // This shows the model's current status immediately instead of waiting for the first
            // "StatusText" change.
            ParseStatusText(_model.StatusText);
        }

        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        #region Acquisition Data
        public bool IsSaveDataEnabled
        {
            get
            {
                return _model.IsSaveDataEnabled;
            }
        }
        #endregion
        private void OnModelPropertyChanged( object sender
                                           , PropertyChangedEventArgs e )
        {
            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "IsSaveDataEnabled")
            {
                RaisePropertyChanged("IsSaveDataEnabled");
                // Without this call, a bound save button would keep its old enabled state after
                // the model flag changes.
                SaveDataCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }
        /// <summary>
        /// Always true, so the start command is never disabled.
        /// </summary>
        private bool CanStartAcquisition()
        {
            return true;
        }

        DelegateCommand<object> _startAcquisitionCommand;
        /// <summary>
        /// Gets the StartAcquisitionCommand.
        /// </summary>
        public DelegateCommand<object> StartAcquisitionCommand
        {
            get
            {
                if (_startAcquisitionCommand == null)
                    _startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition());
                return _startAcquisitionCommand;
            }
        }

        private void SaveData()
        {
            _model.SaveData();
        }
        /// <summary>
        /// The value comes from the model flag and is re-queried when RaiseCanExecuteChanged runs.
        /// </summary>
        private bool CanSaveData()
        {
            return IsSaveDataEnabled;
        }

        /// <summary>
        /// This is built once on first access, and both delegates capture this instance.
        /// </summary>
        DelegateCommand<object> _saveDataCommand;
        /// <summary>
        /// Gets the SaveDataCommand.
        /// </summary>
        public DelegateCommand<object> SaveDataCommand
        {
            get
            {
                if (_saveDataCommand == null)
                    _saveDataCommand = new DelegateCommand<object>(o => SaveData(), o => CanSaveData());
                return _saveDataCommand;
            }
        }

    }
}
