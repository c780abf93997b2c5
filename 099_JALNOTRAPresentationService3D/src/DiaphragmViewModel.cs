/*
 * Holds the four editable diaphragm values Sx, Sy, Swx and Swy as local decimal copies. It also
 * exposes the model's Min/Max limits, its B values and its state flags. Each model PropertyChanged
 * event is handled by name: limits and flags are re-raised, status text is re-parsed, and the four
 * S values are copied into the local fields. StartAcquisition and SaveData write the local values
 * back to the model as doubles before calling it, so the model sees the user's edits only at those
 * two moments. The constructor adds this view model's Continue and Exit commands to the global
 * ones.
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
using Microsoft.Practices.Composite;

namespace JALNOTRA.Presentation.Service3D
{
    public class DiaphragmViewModel : ServiceViewModelBase, IDiaphragmViewModel, IActiveAware
    {
        private readonly IService3DDiaphragmModel _model;
        /// <summary>
        /// These are local edit buffers for the four S values. They start at zero and are filled
        /// only when the model raises a change for the matching name; the constructor does not read
        /// them.
        /// </summary>
        private decimal _sx;
        private decimal _sy;
        private decimal _swx;
        private decimal _swy;

        public DiaphragmViewModel( IService3DDiaphragmModel model
                              , IService3DModule module
                              , IServiceLocator serviceLocator)
                              : base(module, serviceLocator)
        {
            _model = model;
            // From here on, every model change reaches OnModelPropertyChanged. The status text the
            // model already holds is picked up by the parse at the end of the constructor.
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // RegisterCommand adds this view model's Continue and Exit commands to the shared
            // composite commands, so invoking the global command also executes these.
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

        public decimal Sx
        {
            get
            {
                return _sx;
            }
            set
            {
                // Because of the equality check, a repeated value copied from the model raises no
                // notification. Sy, Swx and Swy use the same check.
                if (_sx != value)
                {
                    _sx = value;
                    RaisePropertyChanged("Sx");
                }
            }
        }

        public decimal Sy
        {
            get
            {
                return _sy;
            }
            set
            {
                if (_sy != value)
                {
                    _sy = value;
                    RaisePropertyChanged("Sy");
                }
            }
        }

        public decimal Swx
        {
            get
            {
                return _swx;
            }
            set
            {
                if (_swx != value)
                {
                    _swx = value;
                    RaisePropertyChanged("Swx");
                }
            }
        }

        public decimal Swy
        {
            get
            {
                return _swy;
            }
            set
            {
                if (_swy != value)
                {
                    _swy = value;
                    RaisePropertyChanged("Swy");
                }
            }
        }

        public decimal MaxSx
        {
            get
            {
                // An explicit double-to-decimal cast throws OverflowException if the model value
                // is NaN, infinite or outside decimal's range of about ±7.9e28. This applies to
                // every Min/Max getter and to the S copies in OnModelPropertyChanged.
                return (decimal)_model.MaxSx;
            }
        }

        public decimal MaxSy
        {
            get
            {
                return (decimal)_model.MaxSy;
            }
        }

        public decimal MaxSwx
        {
            get
            {
                return (decimal)_model.MaxSwx;
            }
        }

        public decimal MaxSwy
        {
            get
            {
                return (decimal)_model.MaxSwy;
            }
        }

        public decimal MinSx
        {
            get
            {
                return (decimal)_model.MinSx;
            }
        }

        public decimal MinSy
        {
            get
            {
                return (decimal)_model.MinSy;
            }
        }

        public decimal MinSwx
        {
            get
            {
                return (decimal)_model.MinSwx;
            }
        }

        public decimal MinSwy
        {
            get
            {
                return (decimal)_model.MinSwy;
            }
        }

        /// <summary>
        /// B values are passed through as double without conversion, so NaN or very large values
        /// reach the view without an exception.
        /// </summary>
        public double Bx
        {
            get
            {
                return _model.Bx;
            }
        }

        public double By
        {
            get
            {
                return _model.By;
            }
        }

        public double Bwx
        {
            get
            {
                return _model.Bwx;
            }
        }

        public double Bwy
        {
            get
            {
                return _model.Bwy;
            }
        }


        public bool IsSaveDataEnabled
        {
            get
            {
                return _model.IsSaveDataEnabled;
            }
        }

        public bool IsEditControlEnabled
        {
            get
            {
                return _model.IsEditControlEnabled;
            }
        }

        /// <summary>
        /// Each block tests one distinct name, so at most one block runs per event. A null or empty
        /// PropertyName, or any unlisted name, matches no block.
        /// </summary>
        private void OnModelPropertyChanged( object sender
                                           , PropertyChangedEventArgs e )
        {
            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "Bx")
            {
                RaisePropertyChanged("Bx");
            }

            if (e.PropertyName == "By")
            {
                RaisePropertyChanged("By");
            }

            if (e.PropertyName == "Bwx")
            {
                RaisePropertyChanged("Bwx");
            }

            if (e.PropertyName == "Bwy")
            {
                RaisePropertyChanged("Bwy");
            }

            if (e.PropertyName == "MinSx")
            {
                RaisePropertyChanged("MinSx");
            }

            if (e.PropertyName == "MinSy")
            {
                RaisePropertyChanged("MinSy");
            }

            if (e.PropertyName == "MinSwx")
            {
                RaisePropertyChanged("MinSwx");
            }

            if (e.PropertyName == "MinSwy")
            {
                RaisePropertyChanged("MinSwy");
            }

            if (e.PropertyName == "MaxSx")
            {
                RaisePropertyChanged("MaxSx");
            }

            if (e.PropertyName == "MaxSy")
            {
                RaisePropertyChanged("MaxSy");
            }

            if (e.PropertyName == "MaxSwx")
            {
                RaisePropertyChanged("MaxSwx");
            }

            if (e.PropertyName == "MaxSwy")
            {
                RaisePropertyChanged("MaxSwy");
            }

            // S values are copied into the local buffer rather than re-raised, because the view
            // binds to the buffer and the setter raises the notification. For example, a model Sx
            // of 1.5 becomes 1.5m and raises "Sx" only if the buffer held something else.
            if(e.PropertyName == "Sx")
            {
                Sx = (decimal)_model.Sx;
            }

            if (e.PropertyName == "Sy")
            {
                Sy = (decimal)_model.Sy;
            }

            if (e.PropertyName == "Swx")
            {
                Swx = (decimal)_model.Swx;
            }

            if (e.PropertyName == "Swy")
            {
                Swy = (decimal)_model.Swy;
            }

            if (e.PropertyName == "IsSaveDataEnabled")
            {
                RaisePropertyChanged("IsSaveDataEnabled");
                // This makes SaveDataCommand re-query CanSaveData, so bound controls enable or
                // disable together with the model flag.
                SaveDataCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == "IsEditControlEnabled")
            {
                RaisePropertyChanged("IsEditControlEnabled");
            }

            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        /// <summary>
        /// The local values must be written before StartAcquisition runs, or the model would start
        /// with its previous S values. The decimal-to-double cast can drop digits beyond double
        /// precision.
        /// </summary>
        private void StartAcquisition()
        {
            _model.Sx = (double)Sx;
            _model.Sy = (double)Sy;
            _model.Swx = (double)Swx;
            _model.Swy = (double)Swy;
            _model.StartAcquisition();
        }

        /// <summary>
        /// The command is created on first access and then reused. No CanExecute delegate is given,
        /// so it is always executable, whatever IsSaveDataEnabled or IsEditControlEnabled says.
        /// </summary>
        DelegateCommand<object> _startAcquisitionCommand;
        /// <summary>
        /// Gets the StartAcquisitionCommand.
        /// </summary>
        public DelegateCommand<object> StartAcquisitionCommand
        {
            get
            {
                if (_startAcquisitionCommand == null)
                    _startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition());
                return _startAcquisitionCommand;
            }
        }

        /// <summary>
        /// This does the same write-back as StartAcquisition, so the saved values are the ones on
        /// screen rather than the model's last values.
        /// </summary>
        private void SaveData()
        {
            _model.Sx = (double)Sx;
            _model.Sy = (double)Sy;
            _model.Swx = (double)Swx;
            _model.Swy = (double)Swy;
            _model.SaveData();
        }

        /// <summary>
        /// The result reaches the UI only after SaveDataCommand.RaiseCanExecuteChanged is called
        /// from OnModelPropertyChanged.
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
