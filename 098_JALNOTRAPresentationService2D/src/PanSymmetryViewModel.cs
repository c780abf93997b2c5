/*
 * Edits three settings, S1 to S3, and shows read-only values and limits from the model. The model
 * works in doubles, and the view model exposes them as decimals. The view model keeps its own
 * copies of S1 to S3, refreshed when the model reports a change and written back to the model just
 * before acquisition or saving. Model notifications are relayed under the same names. A change to
 * interaction also re-evaluates whether both commands can run. The constructor subscribes to the
 * model, registers the continue and exit commands globally and applies the current status text.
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
    public partial class PanSymmetryViewModel : ServiceViewModelBase, IPanSymmetryViewModel
    {
        private readonly IService2DPanSymmetryModel _model;
        /// <summary>
        /// These are local copies bound to the view. The model sees edits to them only when
        /// StartAcquisition or SaveData copies them across.
        /// </summary>
        private decimal _s1, _s2, _s3;
        private DelegateCommand<object> _startAcquisitionCommand;
        private DelegateCommand<object> _saveDataCommand;

        public PanSymmetryViewModel(IService2DPanSymmetryModel model, IService2DModule module, IServiceLocator serviceLocator) : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;
            var cmds = serviceLocator.GetInstance<IGlobalCommands>();
            cmds.ContinueCommand.RegisterCommand(ContinueCommand);
            cmds.ExitCommand.RegisterCommand(ExitCommand);
            ParseStatusText(_model.StatusText);
        }

        /// <summary>
        /// Editing needs both flags to be true. A change to either flag is raised as
        /// IsEditControlEnabled in OnModelPropertyChanged.
        /// </summary>
        public bool IsEditControlEnabled { get { return _model.IsEditControlEnabled && IsInteractionEnabled; } }

        public decimal S1
        {
            get { return _s1; }
            set
            {
                // The equality guard raises S1 only on a real change, so a model value equal to
                // the current one produces no notification.
                if (_s1 != value)
                {
                    _s1 = value;
                    RaisePropertyChanged("S1");
                }
            }
        }

        /// <summary>
        /// Converting a double to decimal throws OverflowException for NaN, infinity or values
        /// outside the decimal range. The same holds for every limit and readout below.
        /// </summary>
        public decimal MaxS1 { get { return (decimal)_model.MaxS1; } }
        public decimal MinS1 { get { return (decimal)_model.MinS1; } }

        public decimal S2
        {
            get { return _s2; }
            set
            {
                if (_s2 != value)
                {
                    _s2 = value;
                    RaisePropertyChanged("S2");
                }
            }
        }

        public decimal MaxS2 { get { return (decimal)_model.MaxS2; } }
        public decimal MinS2 { get { return (decimal)_model.MinS2; } }

        public decimal S3
        {
            get { return _s3; }
            set
            {
                if (_s3 != value)
                {
                    _s3 = value;
                    RaisePropertyChanged("S3");
                }
            }
        }

        public decimal MaxS3 { get { return (decimal)_model.MaxS3; } }
        public decimal MinS3 { get { return (decimal)_model.MinS3; } }

        public decimal C1 { get { return (decimal)_model.C1; } }
        public decimal Dx { get { return (decimal)_model.Dx; } }
        public decimal Dy { get { return (decimal)_model.Dy; } }
        public decimal Da { get { return (decimal)_model.Da; } }
        public bool IsDebug { get { return _model.IsDebug; } }
        public bool IsInteractionEnabled { get { return _model.IsInteractionEnabled; } }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The value goes through the setter rather than the field, so the view is notified
                // only if it differs. A model change overwrites any unsaved local edit.
                case "S1":
                    S1 = (decimal)_model.S1;
                    break;

                case "S2":
                    S2 = (decimal)_model.S2;
                    break;

                case "S3":
                    S3 = (decimal)_model.S3;
                    break;

                case "MinS1":
                    RaisePropertyChanged("MinS1");
                    break;

                case "MaxS1":
                    RaisePropertyChanged("MaxS1");
                    break;

                case "MinS2":
                    RaisePropertyChanged("MinS2");
                    break;

                case "MaxS2":
                    RaisePropertyChanged("MaxS2");
                    break;

                case "MinS3":
                    RaisePropertyChanged("MinS3");
                    break;

                case "MaxS3":
                    RaisePropertyChanged("MaxS3");
                    break;

                case "C1":
                    RaisePropertyChanged("C1");
                    break;

                case "Dx":
                    RaisePropertyChanged("Dx");
                    break;

                case "Dy":
                    RaisePropertyChanged("Dy");
                    break;

                case "Da":
                    RaisePropertyChanged("Da");
                    break;

                case "IsDebug":
                    RaisePropertyChanged("IsDebug");
                    break;

                case "StatusText":
                    ParseStatusText(_model.StatusText);
                    break;

                // Interaction controls editing and both commands, so all four notifications are
                // needed. Without the two RaiseCanExecuteChanged calls, bound buttons would keep
                // their old enabled state.
                case "IsInteractionEnabled":
                    RaisePropertyChanged("IsInteractionEnabled");
                    RaisePropertyChanged("IsEditControlEnabled");
                    SaveDataCommand.RaiseCanExecuteChanged();
                    StartAcquisitionCommand.RaiseCanExecuteChanged();
                    break;

                case "IsEditControlEnabled":
                    RaisePropertyChanged("IsEditControlEnabled");
                    break;

                // Only saving depends on IsSaveDataEnabled, so only that command is re-evaluated.
                case "IsSaveDataEnabled":
                    SaveDataCommand.RaiseCanExecuteChanged();
                    break;
            }
        }

        public DelegateCommand<object> StartAcquisitionCommand
        {
            // The command is created lazily and cached, so RaiseCanExecuteChanged always reaches
            // the instance the view is bound to.
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        public DelegateCommand<object> SaveDataCommand
        {
            get { return _saveDataCommand ?? (_saveDataCommand = new DelegateCommand<object>(o => SaveData(), o => CanSaveData())); }
        }

        private void StartAcquisition()
        {
            // The local values are pushed to the model before it starts. For example, 0.1m becomes
            // the nearest double to 0.1.
            _model.S1 = (double)S1;
            _model.S2 = (double)S2;
            _model.S3 = (double)S3;
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition() { return IsInteractionEnabled; }

        private void SaveData()
        {
            // The model gets the current edits before saving, the same way as in StartAcquisition.
            _model.S1 = (double)S1;
            _model.S2 = (double)S2;
            _model.S3 = (double)S3;
            _model.SaveData();
        }

        /// <summary>
        /// Saving needs both flags. For example, with interaction on but IsSaveDataEnabled false,
        /// saving stays disabled while acquisition remains enabled.
        /// </summary>
        private bool CanSaveData() { return IsInteractionEnabled && _model.IsSaveDataEnabled; }
    }
}
