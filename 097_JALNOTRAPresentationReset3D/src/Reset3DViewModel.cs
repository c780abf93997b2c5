/*
 * Exposes eleven adjustment values of a model as bindable decimal properties and offers commands
 * to reset or save them. The model is the source of the values: its PropertyChanged events are
 * turned into setter calls here, and each value is converted to decimal. SaveData pushes every
 * value back as double before asking the model to save. The debug flag is read straight from the
 * model and gates saving, so its change notification also refreshes the save command. Both
 * commands are created lazily on first read.
 */
using System.ComponentModel;
using System.Windows.Input;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Presentation.Reset3D.Contracts;
using JALNOTRA.Business.Reset3D.Contracts;

namespace JALNOTRA.Presentation.Reset3D
{
    public class Reset3DViewModel : ServiceViewModelBase, IReset3DViewModel
    {
        /// <summary>
        /// These hold local copies of the model's values. They stay at zero until the model raises
        /// a change for each name, because the constructor does not read them.
        /// </summary>
        readonly IReset3DModel _model;
        decimal _dx;
        decimal _dy;
        decimal _c1;
        decimal _bx;
        decimal _by;
        decimal _bwx;
        decimal _bwy;
        decimal _turnUnitOffset;
        decimal _a1;
        decimal _a2;
        decimal _dAlpha;

        public Reset3DViewModel(IReset3DModel model, IReset3DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            // This subscription makes the model the source of every later value shown here. It is
            // not removed in the shown code, so the model keeps a reference to this view model.
            _model.PropertyChanged += OnModelPropertyChanged;
            // Adds this view model's ExitCommand to the application-wide composite ExitCommand, so
            // running the global exit also runs this one.
            serviceLocator.GetInstance<IGlobalCommands>().ExitCommand.RegisterCommand(ExitCommand);
            // The status text is handled once here with its current value, and later changes
            // arrive through the StatusText case of OnModelPropertyChanged.
            ParseStatusText(_model.StatusText);
        }

        #region Databinding

        /// <summary>
        /// Each setter returns early on an equal value, so a value echoed back from the model
        /// raises no second notification.
        /// </summary>
        public decimal TurnUnitOffset
        {
            get { return _turnUnitOffset; }
            set
            {
                if (_turnUnitOffset == value)
                    return;
                _turnUnitOffset = value;
                RaisePropertyChanged("TurnUnitOffset");
            }
        }

        public decimal Dx
        {
            get { return _dx; }
            set
            {
                if (_dx == value)
                    return;
                _dx = value;
                RaisePropertyChanged("Dx");
            }
        }

        public decimal Dy
        {
            get { return _dy; }
            set
            {
                if (_dy == value)
                    return;
                _dy = value;
                RaisePropertyChanged("Dy");
            }
        }

        public decimal C1
        {
            get { return _c1; }
            set
            {
                if (_c1 == value)
                    return;
                _c1 = value;
                RaisePropertyChanged("C1");
            }
        }

        public decimal Bx
        {
            get { return _bx; }
            set
            {
                if (_bx == value)
                    return;
                _bx = value;
                RaisePropertyChanged("Bx");
            }
        }

        public decimal By
        {
            get { return _by; }
            set
            {
                if (_by == value)
                    return;
                _by = value;
                RaisePropertyChanged("By");
            }
        }

        public decimal Bwx
        {
            get { return _bwx; }
            set
            {
                if (_bwx == value)
                    return;
                _bwx = value;
                RaisePropertyChanged("Bwx");
            }
        }

        public decimal Bwy
        {
            get { return _bwy; }
            set
            {
                if (_bwy == value)
                    return;
                _bwy = value;
                RaisePropertyChanged("Bwy");
            }
        }

        /// <summary>
        /// This value is not cached: the getter asks the model on every read, and the model's
        /// IsDebug event is relayed to notify bindings.
        /// </summary>
        public bool IsDebug
        {
            get { return _model.IsDebug; }
        }

        public decimal A1
        {
            get { return _a1; }
            set
            {
                if (_a1 == value)
                    return;
                _a1 = value;
                RaisePropertyChanged("A1");
            }
        }

        public decimal A2
        {
            get { return _a2; }
            set
            {
                if (_a2 == value)
                    return;
                _a2 = value;
                RaisePropertyChanged("A2");
            }
        }

        public decimal DAlpha
        {
            get { return _dAlpha; }
            set
            {
                if (_dAlpha == value)
                    return;
                _dAlpha = value;
                RaisePropertyChanged("DAlpha");
            }
        }
        #endregion

        #region Databinding Callbacks

        /// <summary>
        /// Dispatches on the property name and ignores names that are not listed. Each value case
        /// casts the model's value to decimal and goes through the public setter, so the equality
        /// check and the notification apply. An explicit double-to-decimal cast throws
        /// OverflowException for NaN, for infinity or for magnitudes beyond decimal's range.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsDebug":
                    RaisePropertyChanged("IsDebug");
                    // The command exists only after SaveDataCommand has been read once. Before
                    // that there is nothing to refresh, and the first read builds it with the
                    // current state.
                    if (_saveDataCommand != null)
                        _saveDataCommand.RaiseCanExecuteChanged();
                    break;

                case "StatusText":
                    ParseStatusText(_model.StatusText);
                    break;

                case "Dx":
                    Dx = (decimal) _model.Dx;
                    break;

                case "Dy":
                    Dy = (decimal) _model.Dy;
                    break;

                case "C1":
                    C1 = (decimal) _model.C1;
                    break;

                case "Bx":
                    Bx = (decimal) _model.Bx;
                    break;

                case "By":
                    By = (decimal) _model.By;
                    break;

                case "Bwx":
                    Bwx = (decimal) _model.Bwx;
                    break;

                case "Bwy":
                    Bwy = (decimal) _model.Bwy;
                    break;

                case "TurnUnitOffset":
                    TurnUnitOffset = (decimal) _model.TurnUnitOffset;
                    break;

                case "A1":
                    A1 = (decimal) _model.A1;
                    break;

                case "A2":
                    A2 = (decimal) _model.A2;
                    break;

                case "DAlpha":
                    DAlpha = (decimal) _model.DAlpha;
                    break;
            }
        }

        public ICommand ResetAdjustmentCommand
        {
            get
            {
                // The command is built on first read and kept, so later reads return the same
                // instance.
                return _resetAdjustmentCommand ??
                       (_resetAdjustmentCommand = new DelegateCommand<object>(
                                                      o => ResetAdjustment(),
                                                      o => CanResetAdjustment()));
            }
        }
        DelegateCommand<object> _resetAdjustmentCommand;

        void ResetAdjustment()
        {
            _model.ResetAdjustment();
        }

        bool CanResetAdjustment()
        {
            // This always returns true, so the command never needs CanExecuteChanged.
            return (true);
        }

        public ICommand SaveDataCommand
        {
            get
            {
                return _saveDataCommand ??
                       (_saveDataCommand = new DelegateCommand<object>(
                                               o => SaveData(),
                                               o => CanSaveData()));
            }
        }
        DelegateCommand<object> _saveDataCommand;

        /// <summary>
        /// All eleven values are written to the model first, so it saves the edited numbers. Each
        /// write may raise PropertyChanged, which comes back through OnModelPropertyChanged and
        /// leaves the property unchanged when the round trip yields the same decimal.
        /// </summary>
        void SaveData()
        {
            _model.Dx = (double) Dx;
            _model.Dy = (double) Dy;
            _model.C1 = (double) C1;
            _model.Bx = (double) Bx;
            _model.By = (double) By;
            _model.Bwx = (double) Bwx;
            _model.Bwy = (double) Bwy;
            _model.A1 = (double) A1;
            _model.A2 = (double) A2;
            _model.DAlpha = (double) DAlpha;
            _model.TurnUnitOffset = (double) TurnUnitOffset;

            // This call comes last so the model works from the values just assigned.
            _model.SaveData();
        }

        bool CanSaveData()
        {
            // Saving is allowed only in debug mode. CanExecuteChanged is raised when IsDebug
            // changes, so a bound button re-evaluates this.
            return (IsDebug);
        }
        #endregion
    }
}
