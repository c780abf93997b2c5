/*
 * Connects the view to an IService2DPanDiaphragmModel, relaying the model's PropertyChanged events
 * as this view model's notifications. Sx and Sy are local decimal copies, refreshed whenever the
 * model reports them. Edits are pushed back to the model as doubles just before StartAcquisition
 * or SaveData is called. The other values, and the interaction and fine-adjustment flags, read
 * straight through to the model. The two commands re-evaluate their enabled state only when the
 * handler calls RaiseCanExecuteChanged.
 */
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Composite;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Regions;
using CommonServiceLocator;

using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
    public partial class PanDiaphragmViewModel : ServiceViewModelBase, IPanDiaphragmViewModel
    {
        #region Fields

        /// <summary>
        /// Every read-only property reads through to this model, and its PropertyChanged events
        /// drive all notifications except those the Sx and Sy setters raise.
        /// </summary>
        private readonly IService2DPanDiaphragmModel _model;

        /// <summary>
        /// Working copies bound to the view. They are overwritten when the model reports Sx or Sy
        /// and reach the model only when acquisition starts or data is saved.
        /// </summary>
        private decimal _sx;
        private decimal _sy;

        private DelegateCommand<object> _startAcquisitionCommand;
        private DelegateCommand<object> _saveDataCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// The handler is subscribed before FineAdjustment is set, so any notification the model
        /// raises for that write is already relayed. The status text is parsed once here because
        /// the handler only reacts to later StatusText changes.
        /// </summary>
        public PanDiaphragmViewModel(IService2DPanDiaphragmModel model, IService2DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;

            // Setup event handlers
            _model.PropertyChanged += OnModelPropertyChanged;

            // Registers the base class's ContinueCommand and ExitCommand so the global composite
            // commands also invoke this view model's handlers.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();

            // Register local command handlers to be called when the global commands are executed
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Configure UI
            FineAdjustment = true;
            ParseStatusText(_model.StatusText);
        }

        #endregion

        #region IPanDiaphragmViewModel

        #region Read/Write Properties

        /// <summary>
        /// Passed through as double without a decimal cast, so they cannot overflow. The view
        /// refreshes them when the model reports Sw or Sv.
        /// </summary>
        public double Sw
        {
            get
            {
                return _model.Sw;
            }
        }

        public double Sv
        {
            get
            {
                return _model.Sv;
            }
        }

        /// <summary>
        /// True only when the model allows editing and the model also enables interaction.
        /// </summary>
        public bool IsEditControlEnabled
        {
            get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
        }

        /// <summary>
        /// The equality check means no second notification is raised when the model echoes back a
        /// value just written by StartAcquisition or SaveData.
        /// </summary>
        public decimal Sx
        {
            get { return _sx; }

            set
            {
                if (_sx != value)
                {
                    _sx = value;
                    RaisePropertyChanged("Sx");
                }
            }
        }

        /// <summary>
        /// The explicit double-to-decimal cast throws OverflowException for NaN, an infinity or a
        /// value outside the decimal range. The same holds for each decimal property below that
        /// reads the model.
        /// </summary>
        public decimal MaxSx
        {
            get { return (decimal)_model.MaxSx; }
        }

        public decimal MinSx
        {
            get { return (decimal)_model.MinSx; }
        }

        public decimal Sy
        {
            get { return _sy; }

            set
            {
                if (_sy != value)
                {
                    _sy = value;
                    RaisePropertyChanged("Sy");
                }
            }
        }

        public decimal MaxSy
        {
            get { return (decimal)_model.MaxSy; }
        }

        public decimal MinSy
        {
            get { return (decimal)_model.MinSy; }
        }

        public decimal Bx
        {
            get { return (decimal)_model.Bx; }
        }

        public decimal By
        {
            get { return (decimal)_model.By; }
        }

        public decimal Bw
        {
            get { return (decimal)_model.Bw; }
        }

        public bool FineAdjustment
        {
            get { return _model.FineAdjustment; }
            set { _model.FineAdjustment = value; }
        }

        public bool IsDebug { get { return _model.IsDebug; } }

        #endregion

        #region Read-Only Properties

        /// <summary>
        /// Taken from the model alone, so the model's IsInteractionEnabled notification is the only
        /// trigger needed to refresh everything that depends on it.
        /// </summary>
        public bool IsInteractionEnabled
        {
            get { return _model.IsInteractionEnabled; }
        }

        /// <summary>
        /// Not combined with IsInteractionEnabled, which is why the IsInteractionEnabled case in
        /// the handler does not re-raise it.
        /// </summary>
        public bool IsFineAdjustmentEnabled
        {
            get { return _model.IsFineAdjustmentEnabled; }
        }
        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// Copies Sx and Sy into the local fields through their setters, and re-raises the other
        /// model properties under the same names.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Sx":
                    Sx = (decimal)_model.Sx;
                    break;

                case "Sy":
                    Sy = (decimal)_model.Sy;
                    break;

                case "MinSx":
                    RaisePropertyChanged("MinSx");
                    break;

                case "MaxSx":
                    RaisePropertyChanged("MaxSx");
                    break;

                case "MinSy":
                    RaisePropertyChanged("MinSy");
                    break;

                case "MaxSy":
                    RaisePropertyChanged("MaxSy");
                    break;

                case "Bx":
                    RaisePropertyChanged("Bx");
                    break;

                case "By":
                    RaisePropertyChanged("By");
                    break;

                case "Bw":
                    RaisePropertyChanged("Bw");
                    break;


                case "Sw":
                    RaisePropertyChanged("Sw");
                    break;


                case "Sv":
                    RaisePropertyChanged("Sv");
                    break;


                case "IsDebug":
                    RaisePropertyChanged("IsDebug");
                    break;

                case "StatusText":
                    ParseStatusText(_model.StatusText);
                    break;

                // IsEditControlEnabled is computed from this flag, so it is raised again, and both
                // commands re-evaluate because both of their can-execute checks read it.
                case "IsInteractionEnabled":
                    RaisePropertyChanged("IsInteractionEnabled");
                    RaisePropertyChanged("IsEditControlEnabled");
                    SaveDataCommand.RaiseCanExecuteChanged();
                    StartAcquisitionCommand.RaiseCanExecuteChanged();
                    break;

                case "IsEditControlEnabled":
                    RaisePropertyChanged("IsEditControlEnabled");
                    break;

                case "IsFineAdjustmentEnabled":
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                    break;

                case "FineAdjustment":
                    RaisePropertyChanged("FineAdjustment");
                    break;

                // Only the save command reads this flag, so only it is re-queried.
                case "IsSaveDataEnabled":
                    SaveDataCommand.RaiseCanExecuteChanged();
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Created on first access and cached, so RaiseCanExecuteChanged in the handler reaches the
        /// instance the view is bound to.
        /// </summary>
        public DelegateCommand<object> StartAcquisitionCommand
        {
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        public DelegateCommand<object> SaveDataCommand
        {
            get { return _saveDataCommand ?? (_saveDataCommand = new DelegateCommand<object>(o => SaveData(), o => CanSaveData())); }
        }

        /// <summary>
        /// Both local values are written before the model call, so acquisition uses the user's
        /// current entries.
        /// </summary>
        private void StartAcquisition()
        {
            _model.Sx = (double)Sx;
            _model.Sy = (double)Sy;

            _model.StartAcquisition();
        }

        private bool CanStartAcquisition()
        {
            return IsInteractionEnabled;
        }

        private void SaveData()
        {
            _model.Sx = (double)Sx;
            _model.Sy = (double)Sy;

            _model.SaveData();
        }

        /// <summary>
        /// Both conditions are watched in the handler, so the save button updates when either one
        /// changes.
        /// </summary>
        private bool CanSaveData()
        {
            return IsInteractionEnabled && _model.IsSaveDataEnabled;
        }

        #endregion
    }
}
