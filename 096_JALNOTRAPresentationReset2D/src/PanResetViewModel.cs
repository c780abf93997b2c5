/*
 * Gives an IReset2DPanResetModel eleven decimal properties for binding, TurnUnitOffset among them,
 * plus commands that reset or save through the model. Model-to-view updates arrive only through
 * the model's PropertyChanged, which copies the named double into its decimal property. The
 * handler also relays IsDebug and IsInteractionEnabled and re-parses StatusText. View-to-model
 * updates happen only in SaveData, which pushes all eleven values as doubles before asking the
 * model to save. Whether reset and save are allowed follows the model's IsInteractionEnabled.
 */
using System.ComponentModel;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Presentation.Events;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Common;
using JALNOTRA.Business.Reset2D.Contracts;
using JALNOTRA.Presentation.Reset2D.Contracts;

namespace JALNOTRA.Presentation.Reset2D
{
    public partial class PanResetViewModel : ServiceViewModelBase, IPanResetViewModel
    {
        #region Private Fields
        /// <summary>
        /// The single model that supplies the displayed values, receives them back on save and
        /// performs both resets.
        /// </summary>
        private readonly IReset2DPanResetModel _model;

        /// <summary>
        /// Local decimal mirrors of the model's doubles. Bindings edit them, model notifications
        /// overwrite them, and SaveData reads them.
        /// </summary>
        private decimal _dx;
        private decimal _dy;
        private decimal _da;
        private decimal _a1;
        private decimal _a2;
        private decimal _c1;
        private decimal _bx;
        private decimal _by;
        private decimal _bf;
        private decimal _bw;
        private decimal _turnUnitOffset;

        private DelegateCommand<object> _resetAdjustmentCommand;
        private DelegateCommand<object> _resetDiaphragmCommand;
        private DelegateCommand<object> _saveDataCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor takes no initial snapshot of the eleven values, so they read 0 until the
        /// model raises a change for each. It also subscribes to the model, adds ExitCommand to the
        /// global exit composite, and parses the current StatusText.
        /// </summary>
        public PanResetViewModel(IReset2DPanResetModel model, IReset2DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += new PropertyChangedEventHandler(OnModelPropertyChanged);

            //Connect to the global ExitCommand
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Once registered, ExitCommand runs whenever the global composite ExitCommand is
            // executed.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Parse the status text.
            ParseStatusText(_model.StatusText);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Like every decimal property here, this notifies only on a real change, so an echo of the
        /// same value from the model is silent.
        /// </summary>
        public decimal TurnUnitOffset
        {
            get { return _turnUnitOffset; }
            set
            {
                if (_turnUnitOffset != value)
                {
                    _turnUnitOffset = value;
                    RaisePropertyChanged("TurnUnitOffset");
                }
            }
        }

        public decimal Dx
        {
            get { return _dx; }
            set
            {
                if (_dx != value)
                {
                    _dx = value;
                    RaisePropertyChanged("Dx");
                }
            }
        }

        public decimal Dy
        {
            get { return _dy; }
            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    RaisePropertyChanged("Dy");
                }
            }
        }

        public decimal Da
        {
            get { return _da; }
            set
            {
                if (_da != value)
                {
                    _da = value;
                    RaisePropertyChanged("Da");
                }
            }
        }

        public decimal A1
        {
            get { return _a1; }
            set
            {
                if (_a1 != value)
                {
                    _a1 = value;
                    RaisePropertyChanged("A1");
                }
            }
        }

        public decimal A2
        {
            get { return _a2; }
            set
            {
                if (_a2 != value)
                {
                    _a2 = value;
                    RaisePropertyChanged("A2");
                }
            }
        }

        public decimal C1
        {
            get { return _c1; }
            set
            {
                if (_c1 != value)
                {
                    _c1 = value;
                    RaisePropertyChanged("C1");
                }
            }
        }

        public decimal Bx
        {
            get { return _bx; }
            set
            {
                if (_bx != value)
                {
                    _bx = value;
                    RaisePropertyChanged("Bx");
                }
            }
        }

        public decimal By
        {
            get { return _by; }
            set
            {
                if (_by != value)
                {
                    _by = value;
                    RaisePropertyChanged("By");
                }
            }
        }

        public decimal Bf
        {
            get { return _bf; }
            set
            {
                if (_bf != value)
                {
                    _bf = value;
                    RaisePropertyChanged("Bf");
                }
            }
        }

        public decimal Bw
        {
            get { return _bw; }
            set
            {
                if (_bw != value)
                {
                    _bw = value;
                    RaisePropertyChanged("Bw");
                }
            }
        }

        /// <summary>
        /// There is no backing field; the view learns of changes only through the IsDebug relay in
        /// OnModelPropertyChanged.
        /// </summary>
        public bool IsDebug
        {
            get { return _model.IsDebug; }
        }

        /// <summary>
        /// This is the shared condition returned by CanResetAdjustment, CanResetDiaphragm and
        /// CanSaveData.
        /// </summary>
        public bool IsInteractionEnabled
        {
            get { return _model.IsInteractionEnabled; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Independent ifs, one per property name; unknown names fall through untouched. Casting
        /// the model's double to decimal throws OverflowException for NaN, infinity or values
        /// outside decimal's range.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }

            if (e.PropertyName == "StatusText")
            {
                // Parse the status text.
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "IsInteractionEnabled")
            {
                // RaiseCanExecuteChanged makes bound controls query the Can* methods again;
                // without it, a change in the model's interaction flag would not enable or disable
                // the buttons.
                SaveDataCommand.RaiseCanExecuteChanged();
                ResetDiaphragmCommand.RaiseCanExecuteChanged();
                ResetAdjustmentCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged("IsInteractionEnabled");
            }

            if (e.PropertyName == "Dx")
            {
                Dx = (decimal)_model.Dx;
            }
            if (e.PropertyName == "Dy")
            {
                Dy = (decimal)_model.Dy;
            }
            if (e.PropertyName == "Da")
            {
                Da = (decimal)_model.Da;
            }
            if (e.PropertyName == "A1")
            {
                A1 = (decimal)_model.A1;
            }
            if (e.PropertyName == "A2")
            {
                A2 = (decimal)_model.A2;
            }
            if (e.PropertyName == "C1")
            {
                C1 = (decimal)_model.C1;
            }
            if (e.PropertyName == "Bx")
            {
                Bx = (decimal)_model.Bx;
            }
            if (e.PropertyName == "By")
            {
                By = (decimal)_model.By;
            }
            if (e.PropertyName == "Bf")
            {
                Bf = (decimal)_model.Bf;
            }
            if (e.PropertyName == "Bw")
            {
                Bw = (decimal)_model.Bw;
            }
            // Example: the model raises TurnUnitOffset with value -2.5; the property becomes -2.5m
            // and notifies the view, unless it already held -2.5m.
            if (e.PropertyName == "TurnUnitOffset")
            {
                TurnUnitOffset = (decimal)_model.TurnUnitOffset;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Only delegates to the model; any values it changes come back to this view model through
        /// OnModelPropertyChanged.
        /// </summary>
        private void ResetAdjustment()
        {
            _model.ResetAdjustment();
        }

        private bool CanResetAdjustment()
        {
            return IsInteractionEnabled;
        }

        private void ResetDiaphragm()
        {
            _model.ResetDiaphragm();
        }

        private bool CanResetDiaphragm()
        {
            return IsInteractionEnabled;
        }

        /// <summary>
        /// The eleven setters run before the model's SaveData call, so the save uses the values
        /// shown in the view. The decimal-to-double cast can drop digits beyond double precision.
        /// If the model raises PropertyChanged for these setters, the handler writes each value
        /// back and the setter guards suppress a repeat notification when it is unchanged.
        /// </summary>
        private void SaveData()
        {
            _model.Dx = (double)Dx;
            _model.Dy = (double)Dy;
            _model.Da = (double)Da;
            _model.A1 = (double)A1;
            _model.A2 = (double)A2;
            _model.C1 = (double)C1;
            _model.Bx = (double)Bx;
            _model.By = (double)By;
            _model.Bf = (double)Bf;
            _model.Bw = (double)Bw;
            _model.TurnUnitOffset = (double)TurnUnitOffset;
            _model.SaveData();
        }

        /// <summary>
        /// Saving follows the same IsInteractionEnabled gate as both resets.
        /// </summary>
        private bool CanSaveData()
        {
            return IsInteractionEnabled;
        }
        #endregion
    }
}
