/*
 * Connects the view to an IService2DCephRotFixModel by subscribing to the model's PropertyChanged
 * events and raising matching notifications. Values are mostly read straight from the model, but
 * the three S settings are kept as local decimal copies. Those copies are filled from the model
 * whenever it reports S1, S2 or S3. User edits stay local until StartAcquisition or SaveData
 * writes all three back as doubles and then calls the model. The enabled state of the controls and
 * commands is derived here from the model's flags and the adjustment dialog's visibility. So the
 * handler has to re-raise each derived flag and re-query the commands whenever one of their inputs
 * changes.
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
    public partial class CephRotFixViewModel : ServiceViewModelBase, ICephRotFixViewModel
    {
        #region Fields

        /// <summary>
        /// Every read-only property reads through to this model, and its PropertyChanged events
        /// drive all notifications of this view model except those the S setters raise.
        /// </summary>
        private readonly IService2DCephRotFixModel _model;

        /// <summary>
        /// Working copies bound to the view. They are overwritten when the model reports a new S
        /// value and reach the model only when acquisition starts or data is saved.
        /// </summary>
        private decimal _s1;
        private decimal _s2;
        private decimal _s3;

        /// <summary>
        /// Created on first access by the command properties and then reused, so
        /// RaiseCanExecuteChanged in the handler reaches the same instance the view is bound to.
        /// </summary>
        private DelegateCommand<object> _startAcquisitionCommand;
        private DelegateCommand<object> _saveDataCommand;
        private DelegateCommand<object> _adjustmentOkCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// The handler is subscribed before FineAdjustment is set, so any notification the model
        /// raises for that write is already relayed to the view. The status text is parsed once
        /// here because the handler only reacts to later StatusText changes.
        /// </summary>
        public CephRotFixViewModel(IService2DCephRotFixModel model, IService2DModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;

            // Setup event handlers
            _model.PropertyChanged += OnModelPropertyChanged;

            // ContinueCommand and ExitCommand come from the base class. Registering them with the
            // global composite commands makes those commands invoke this view model's handlers as
            // well.
            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();

            // Register local command handlers to be called when the global commands are executed
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Configure UI
            FineAdjustment = true;

            ParseStatusText(_model.StatusText);
        }

        #endregion

        #region ICephRotFixViewModel

        #region Read/Write Properties

        /// <summary>
        /// Writes go straight to the model. The derived interaction flags and commands refresh only
        /// when the model reports IsAdjustmentDialogVisible back through the handler.
        /// </summary>
        public bool IsAdjustmentDialogVisible 
        { 
            get { return _model.IsAdjustmentDialogVisible; }
            set { _model.IsAdjustmentDialogVisible = value; }
        }

        public double LyAdjustment
        {
            get { return _model.LyAdjustment; }
        }

        public double LxAdjustment
        {
            get { return _model.LxAdjustment; }
        }

        /// <summary>
        /// True only when the model allows editing and interaction is enabled, so a visible
        /// adjustment dialog also locks the edit controls.
        /// </summary>
        public bool IsEditControlEnabled
        {
            get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
        }

        /// <summary>
        /// The equality check means no second notification is raised when the model echoes back a
        /// value that StartAcquisition or SaveData has just written.
        /// </summary>
        public decimal S1
        {
            get { return _s1; }

            set
            {
                if (_s1 != value)
                {
                    _s1 = value;
                    RaisePropertyChanged("S1");
                }
            }
        }

        /// <summary>
        /// The explicit double-to-decimal cast throws OverflowException if the model returns NaN,
        /// an infinity or a value outside the decimal range. The same holds for every decimal
        /// property below that reads the model.
        /// </summary>
        public decimal MaxS1
        {
            get { return (decimal)_model.MaxS1; }
        }

        public decimal MinS1
        {
            get { return (decimal)_model.MinS1; }
        }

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

        public decimal MaxS2
        {
            get { return (decimal)_model.MaxS2; }
        }

        public decimal MinS2
        {
            get { return (decimal)_model.MinS2; }
        }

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

        public decimal MaxS3
        {
            get { return (decimal)_model.MaxS3; }
        }

        public decimal MinS3
        {
            get { return (decimal)_model.MinS3; }
        }

        public decimal Lx
        {
            get { return (decimal)_model.Lx; }
        }

        public decimal Ly
        {
            get { return (decimal)_model.Ly; }
            
        }

        public decimal Dx
        {
            get { return (decimal)_model.Dx; }
        }

        public decimal Dy
        {
            get { return (decimal)_model.Dy; }
        }

        public decimal Da
        {
            get { return (decimal)_model.Da; }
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
        /// For example, if the model flag is true and the dialog is visible, this gives false. That
        /// disables both acquisition and save, and through the derived flags it also disables the
        /// edit and fine-adjustment controls.
        /// </summary>
        public bool IsInteractionEnabled
        {
            get { return (_model.IsInteractionEnabled) && (!IsAdjustmentDialogVisible); }
        }

        public bool IsFineAdjustmentEnabled
        {
            get { return _model.IsFineAdjustmentEnabled && IsInteractionEnabled; }
        }
        #endregion

        #region Command Properties

        /// <summary>
        /// Has no can-execute check, so it stays usable while the dialog is shown, which the other
        /// two commands are not.
        /// </summary>
        public DelegateCommand<object> AdjustmentOkCommand
        {
            get { return _adjustmentOkCommand ?? (_adjustmentOkCommand = new DelegateCommand<object>(o => AdjustmentOk())); }
        }

        public DelegateCommand<object> StartAcquisitionCommand
        {
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        public DelegateCommand<object> SaveDataCommand
        {
            get { return _saveDataCommand ?? (_saveDataCommand = new DelegateCommand<object>(o => SaveData(), o => CanSaveData())); }
        }

        #endregion


        #region Event Handlers
        /// <summary>
        /// Model values are copied into the local fields, and other model properties are re-raised
        /// under the same name. Flags computed here are re-raised together with their sources,
        /// because the model cannot announce them. Command enablement is re-queried only in the
        /// cases that call RaiseCanExecuteChanged, so any new input to CanStartAcquisition or
        /// CanSaveData needs a matching call here.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "S1":
                    // Assigning through the setter rather than the field means S1 is raised only
                    // when the value actually differs.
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

                case "Lx":
                    RaisePropertyChanged("Lx");
                    break;

                case "Ly":
                    RaisePropertyChanged("Ly");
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

                // Every flag computed from IsInteractionEnabled is raised again, and both commands
                // re-evaluate, because both of their can-execute checks read it.
                case "IsInteractionEnabled":
                    RaisePropertyChanged("IsInteractionEnabled");
                    RaisePropertyChanged("IsEditControlEnabled");
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                    SaveDataCommand.RaiseCanExecuteChanged();
                    StartAcquisitionCommand.RaiseCanExecuteChanged();
                    break;

                case "IsEditControlEnabled":
                    RaisePropertyChanged("IsEditControlEnabled");
                    break;

                case "FineAdjustment":
                    RaisePropertyChanged("FineAdjustment");
                    break;

                case "IsFineAdjustmentEnabled":
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                    break;

                case "LxAdjustment":
                    RaisePropertyChanged("LxAdjustment");
                    break;

                case "LyAdjustment":
                    RaisePropertyChanged("LyAdjustment");
                    break;

                // The dialog's visibility is an input to IsInteractionEnabled and to everything
                // derived from it, so all of these are re-raised and both commands re-evaluated.
                case "IsAdjustmentDialogVisible":
                    RaisePropertyChanged("IsAdjustmentDialogVisible");
                    RaisePropertyChanged("IsInteractionEnabled");
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                    RaisePropertyChanged("IsEditControlEnabled");
                    SaveDataCommand.RaiseCanExecuteChanged();
                    StartAcquisitionCommand.RaiseCanExecuteChanged();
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
        /// Only hides the dialog in the model. The view updates when the model reports
        /// IsAdjustmentDialogVisible.
        /// </summary>
        private void AdjustmentOk()
        {
            IsAdjustmentDialogVisible = false;
        }

        /// <summary>
        /// All three local values are written before the model call, so the acquisition uses what
        /// the user entered rather than the model's last values.
        /// </summary>
        private void StartAcquisition()
        {
            _model.S1 = (double)S1;
            _model.S2 = (double)S2;
            _model.S3 = (double)S3;
            
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition()
        {
            return IsInteractionEnabled;
        }

        /// <summary>
        /// Pushes the local values first, for the same reason as StartAcquisition.
        /// </summary>
        private void SaveData()
        {
            _model.S1 = (double)S1;
            _model.S2 = (double)S2;
            _model.S3 = (double)S3;

            _model.SaveData();
        }

        /// <summary>
        /// Both conditions are watched by the handler, so the save button updates when either one
        /// changes.
        /// </summary>
        private bool CanSaveData()
        {
            return IsInteractionEnabled && _model.IsSaveDataEnabled;
        }

        #endregion

        #endregion
    }
}
