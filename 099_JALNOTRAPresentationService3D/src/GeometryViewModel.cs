/*
 * Presents the geometry step to its view. The serial number is edited directly on the model, a
 * display image is converted from the model's image data, and the state flags are read from the
 * model. Model PropertyChanged events are re-raised under the same names, and status text is
 * re-parsed. Commands forward to the model: start acquisition, save data gated by
 * IsSaveDataEnabled, and an overridden Continue. The global Continue and Exit commands are wired
 * to this view model's commands in the constructor.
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
    public class GeometryViewModel : ServiceViewModelBase, IGeometryViewModel
    {
        private readonly IService3DGeometryModel _model;
        /// <summary>
        /// This holds the last image built by DisplayImage. It is not cleared when the model's
        /// image becomes null.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage _displayImage;

        public GeometryViewModel( IService3DGeometryModel model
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

        public string SerialNumber
        {
            get
            {
                return _model.SerialNumber;
            }
            set
            {
                // The value is written straight to the model with no local copy. The view learns
                // of the change only when the model raises "SerialNumber", which
                // OnModelPropertyChanged re-raises.
                _model.SerialNumber = value;
            }
        }

        public bool IsSerialNumberVisible
        {
            get { return _model.IsSerialNumberVisible; }
        }

        public System.Windows.Media.Imaging.BitmapImage DisplayImage
        {
            get
            {
                // ImageHelper.LoadImage rebuilds the image on every read, not only when
                // "DisplayImage" is raised, so each binding refresh repeats the conversion.
                if (_model.DisplayImage != null)
                {
                    _displayImage = ImageHelper.LoadImage(_model.DisplayImage);
                }
                else
                {
                    // This returns null directly and leaves _displayImage holding the previous
                    // image.
                    return null;
                }

                return _displayImage;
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

            if (e.PropertyName == "DisplayImage")
            {
                RaisePropertyChanged("DisplayImage");
            }

            if (e.PropertyName == "IsSaveDataEnabled")
            {
                RaisePropertyChanged("IsSaveDataEnabled");
                // This makes the save command re-read IsSaveDataEnabled through CanSaveData, so
                // bound buttons follow the model flag.
                SaveDataCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == "IsSerialNumberVisible")
            {
                RaisePropertyChanged("IsSerialNumberVisible");
            }

            if (e.PropertyName == "SerialNumber")
            {
                RaisePropertyChanged("SerialNumber");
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
        /// Always true, so this view model never disables starting an acquisition.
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

        /// <summary>
        /// Replaces the base Continue with a call to the model's Continue.
        /// </summary>
        protected override void Continue()
        {
            _model.Continue();
        }

        /// <summary>
        /// Always true, so this view model never holds back the composite Continue command it is
        /// registered with.
        /// </summary>
        protected override bool CanContinue()
        {
            return true;
        }
    }
}
