/*
 * Presents eight numeric values of an IReset2DCephResetModel as decimal properties for binding,
 * and forwards reset and save requests to the model. Values flow in only through the model's
 * PropertyChanged: each matching name copies the model's double into the decimal property. The
 * same handler relays IsDebug and IsInteractionEnabled and re-parses StatusText. Values flow out
 * only in SaveData, which writes all eight back as doubles and then calls the model's SaveData, so
 * edits in the view reach the model only on save. The three Can* methods return the model's
 * IsInteractionEnabled.
 */
using System.ComponentModel;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Presentation.Commands;
using JALNOTRA.Presentation.Reset2D.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Common;
using JALNOTRA.Business.Reset2D.Contracts;

namespace JALNOTRA.Presentation.Reset2D
{
    public partial class CephResetViewModel : ServiceViewModelBase, ICephResetViewModel
    {
        #region Private Fields
        /// <summary>
        /// The model is the source and the sink of every value here: the constructor subscribes to
        /// it, and SaveData writes to it.
        /// </summary>
        private readonly IReset2DCephResetModel _model;

        /// <summary>
        /// Decimal copies of the model's double values. They are filled by model change
        /// notifications and by bindings, and read back in SaveData.
        /// </summary>
        private decimal _dx;
        private decimal _dy;
        private decimal _da;
        private decimal _dxq;
        private decimal _dyq;
        private decimal _daq;
        private decimal _bx;
        private decimal _by;

        private DelegateCommand<object> _resetAdjustmentCommand;
        private DelegateCommand<object> _resetDiaphragmCommand;
        private DelegateCommand<object> _saveDataCommand;
        #endregion


        #region Constructor
        /// <summary>
        /// Wires the model's PropertyChanged to the handler, joins the global exit command and
        /// parses the current StatusText. The eight decimal values are not read here, so each stays
        /// 0 until the model reports a change for it.
        /// </summary>
        public CephResetViewModel(IReset2DCephResetModel model, IReset2DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += new PropertyChangedEventHandler(OnModelPropertyChanged);

            //Connect to the global ExitCommand
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // RegisterCommand adds this view model's ExitCommand as a child of the global
            // composite command, so executing the global exit also executes this one.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Parse the status text.
            ParseStatusText(_model.StatusText);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter raises PropertyChanged only when the value really differs, so re-assigning an
        /// unchanged model value causes no extra notification. The other seven decimal properties
        /// follow the same pattern.
        /// </summary>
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

        public decimal Dxq
        {
            get { return _dxq; }
            set
            {
                if (_dxq != value)
                {
                    _dxq = value;
                    RaisePropertyChanged("Dxq");
                }
            }
        }

        public decimal Dyq
        {
            get { return _dyq; }
            set
            {
                if (_dyq != value)
                {
                    _dyq = value;
                    RaisePropertyChanged("Dyq");
                }
            }
        }

        public decimal Daq
        {
            get { return _daq; }
            set
            {
                if (_daq != value)
                {
                    _daq = value;
                    RaisePropertyChanged("Daq");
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

        /// <summary>
        /// Pass-through with no local copy; its notification reaches the view only because
        /// OnModelPropertyChanged relays the model's IsDebug change.
        /// </summary>
        public bool IsDebug
        {
            get { return _model.IsDebug; }
        }

        /// <summary>
        /// All three Can* methods read this, so it is the single switch that enables or disables
        /// both resets and the save.
        /// </summary>
        public bool IsInteractionEnabled
        {
            get { return _model.IsInteractionEnabled; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Each property name is tested by an independent if, and a name matching none of them is
        /// ignored. The explicit double-to-decimal cast throws OverflowException for NaN, infinity
        /// or magnitudes beyond decimal's range.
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
                // The commands are re-queried before IsInteractionEnabled itself is raised.
                // Without this, bound controls would keep the enabled state from their last query.
                SaveDataCommand.RaiseCanExecuteChanged();
                ResetDiaphragmCommand.RaiseCanExecuteChanged();
                ResetAdjustmentCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged("IsInteractionEnabled");
            }

            // Example: the model raises Dx with Dx = 1.25; the setter receives 1.25m, which
            // differs from the initial 0, so the view gets a Dx change.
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
            if (e.PropertyName == "Dxq")
            {
                Dxq = (decimal)_model.Dxq;
            }
            if (e.PropertyName == "Dyq")
            {
                Dyq = (decimal)_model.Dyq;
            }
            if (e.PropertyName == "Daq")
            {
                Daq = (decimal)_model.Daq;
            }
            if (e.PropertyName == "Bx")
            {
                Bx = (decimal)_model.Bx;
            }
            if (e.PropertyName == "By")
            {
                By = (decimal)_model.By;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Leaves the reset entirely to the model; if the model then changes values and raises
        /// PropertyChanged, they come back through the handler.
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
        /// All eight values are written before the model's SaveData call, so the save uses the
        /// edited values; moving the call up would save the old ones. If the model echoes these
        /// setters as PropertyChanged, the handler copies each value back, and the equality guard
        /// stays silent when it round-trips unchanged.
        /// </summary>
        private void SaveData()
        {
            _model.Dx = (double)Dx;
            _model.Dy = (double)Dy;
            _model.Da = (double)Da;
            _model.Dxq = (double)Dxq;
            _model.Dyq = (double)Dyq;
            _model.Daq = (double)Daq;
            _model.Bx = (double)Bx;
            _model.By = (double)By;
            _model.SaveData();
        }

        /// <summary>
        /// This is the same gate as the two resets: saving is possible only while the model reports
        /// interaction enabled.
        /// </summary>
        private bool CanSaveData()
        {
            return IsInteractionEnabled;
        }
        #endregion
    }
}
