/*
 * Shows a set of read-only double values from the model (Dx, Dy, C1, TurnUnitOffset and their
 * D-prefixed companions) and keeps a local, user-editable serial number. Model PropertyChanged
 * events are re-raised under the same names, with two exceptions: SerialNumber is copied into the
 * local field, and StatusText is re-parsed. SaveData writes the local serial number to the model
 * before saving, while StartAcquisition forwards directly. The global Continue and Exit commands
 * are wired to this view model's commands in the constructor.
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
    public class SensorViewModel : ServiceViewModelBase, ISensorViewModel
    {
        private readonly IService3DSensorModel _model;
        /// <summary>
        /// This is the local serial number buffer. It stays null until the model raises
        /// "SerialNumber", because the constructor does not read it.
        /// </summary>
        private string _serialNumber;

        public SensorViewModel( IService3DSensorModel model
                              , IService3DModule module
                              , IServiceLocator serviceLocator)
                              : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            ParseStatusText(_model.StatusText);
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            // There is no equality check, so every assignment raises "SerialNumber", including the
            // copy made from the model.
            set
            {
                _serialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        #region Algorithm Results
        public double Dx
        {
            get
            {
                return _model.Dx;
            }
        }

        public double Dy
        {
            get
            {
                return _model.Dy;
            }
        }

        public double C1
        {
            get
            {
                return _model.C1;
            }
        }

        public double TurnUnitOffset
        {
            get
            {
                return _model.TurnUnitOffset;
            }
        }

        public bool IsSaveDataEnabled
        {
            get
            {
                return _model.IsSaveDataEnabled;
            }
        }
        #endregion

        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        public double Ddx
        {
            get
            {
                return _model.Ddx;
            }
        }

        public double Ddy
        {
            get
            {
                return _model.Ddy;
            }
        }

        public double Dc1
        {
            get
            {
                return _model.Dc1;
            }
        }

        public double DTurnUnitOffset
        {
            get
            {
                return _model.DTurnUnitOffset;
            }
        }

        public bool IsSerialNumberVisible
        {
            get { return _model.IsSerialNumberVisible; }
        }

        private void OnModelPropertyChanged( object sender
                                           , PropertyChangedEventArgs e )
        {
            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "Dx")
            {
                RaisePropertyChanged("Dx");
            }

            if (e.PropertyName == "Dy")
            {
                RaisePropertyChanged("Dy");
            }

            if (e.PropertyName == "C1")
            {
                RaisePropertyChanged("C1");
            }

            if (e.PropertyName == "TurnUnitOffset")
            {
                RaisePropertyChanged("TurnUnitOffset");
            }

            if (e.PropertyName == "IsSaveDataEnabled")
            {
                RaisePropertyChanged("IsSaveDataEnabled");
                // This re-evaluates SaveDataCommand's CanExecute, which reads the model's
                // IsSaveDataEnabled.
                SaveDataCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == "Ddx")
            {
                RaisePropertyChanged("Ddx");
            }

            if (e.PropertyName == "Ddy")
            {
                RaisePropertyChanged("Ddy");
            }

            if (e.PropertyName == "Dc1")
            {
                RaisePropertyChanged("Dc1");
            }

            if (e.PropertyName == "DTurnUnitOffset")
            {
                RaisePropertyChanged("DTurnUnitOffset");
            }

            if (e.PropertyName == "IsSerialNumberVisible")
            {
                RaisePropertyChanged("IsSerialNumberVisible");
            }

            if (e.PropertyName == "SerialNumber")
            {
                // The model's value overwrites whatever the user has typed whenever the model
                // announces a new serial number.
                SerialNumber = _model.SerialNumber;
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
            // The local serial number must be pushed first, or the model would save its own last
            // value. A null local value is passed on as it is.
            _model.SerialNumber = _serialNumber;
            _model.SaveData();
        }
        /// <summary>
        /// Only the model flag gates saving; an empty or null serial number does not block it.
        /// </summary>
        private bool CanSaveData()
        {
            return IsSaveDataEnabled;
        }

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
