/*
 * Connects the view to a model for a check that needs a serial number, a length and two
 * confirmations, and decides when acquisition and check-and-save may run. The checkbox setters
 * write straight into the model and notify it. The length text stays here until the save command's
 * can-execute test parses it into the model. The model's IsArtefactCheckEnabled flag switches
 * between two phases: while false only acquisition is allowed, while true only editing and saving,
 * and each reported change clears the inputs.
 */
using System;
using System.ComponentModel;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using CommonServiceLocator;
using JALNOTRA.Business.ConstAccept3D.Contracts;
using JALNOTRA.Presentation.ConstAccept3D.Contracts;


namespace JALNOTRA.Presentation.ConstAccept3D
{
    public partial class ConstAccept3DViewModel : ServiceViewModelBase, IConstAccept3DViewModel
    {
        #region -- fields --

        private readonly IConstAccept3DModel _model;

        /// <summary>
        /// Raw text typed by the user; it reaches the model only through SaveModelData.
        /// </summary>
        private string _length;

        // StartAcquisitionCommand
        private DelegateCommand<object> _startAcquisitionCommand;

        // CheckAndSaveCommand
        private DelegateCommand<object> _checkAndSaveCommand;

        #endregion

        #region -- constructors and destructors --

        public ConstAccept3DViewModel(IConstAccept3DModel model, IConstAccept3DModule module, IServiceLocator serviceLocator)
            :base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            var globalCommands = serviceLocator.GetInstance<EVTELIO.Presentation.Common.Contracts.IGlobalCommands>();
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            ParseStatusText(_model.StatusText);
        }
        #endregion

        #region -- public properties --

 
        public bool IsDebug
        {
            get { return _model.IsDebug; }
        }

        public bool IsArtefactChecked
        {
            get { return _model.IsArtefactChecked; }
            // The setter raises no change for this property itself, so ResetUIInputData and the
            // model's own notification do that.
            set
            {
                _model.IsArtefactChecked = value;
                ArtefactChanged();

            }
        }
        public bool IsDiaphragmBorderChecked
        {
            get { return _model.IsDiaphragmBorderChecked; }
            set
            {
                _model.IsDiaphragmBorderChecked = value;
                DiaphragmBorderChanged();

            }
        }
        public bool IsArtefactCheckEnabled
        {
           get { return _model.IsArtefactCheckEnabled; }
        }

        public bool IsEditEnabled
        {
            // Computed from three flags, so it is raised by hand wherever one of them changes.
            get { return IsArtefactCheckEnabled && IsArtefactChecked && IsDiaphragmBorderChecked; }
        }

        public bool IsConstancy
        {
            get { return _model.IsConstancy; }
        }

        public bool IsAcceptance
        {
            get { return _model.IsAcceptance; }
        }

        public string Length
        {
            get { return _length; }
            // Raises no PropertyChanged, only refreshes the save command, so code that changes the
            // value must raise Length itself.
            set
            {
                _length = value;
                CheckAndSaveCommand.RaiseCanExecuteChanged();

            }
        }
        public string SerialNumber
        {
            get { return _model.SerialNumber; }
            set
            {
                _model.SerialNumber = value;
                CheckAndSaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region -- command handle methods --

        /// <summary>
        /// Each matching name is relayed, and flags that feed CanCheckAndSave also refresh the save
        /// command so its button state stays current.
        /// </summary>
        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDebug"))
            {
                RaisePropertyChanged("IsDebug");
            }
            if (e.PropertyName.Equals("StatusText"))
            {
                ParseStatusText(_model.StatusText);
            }
            if (e.PropertyName.Equals("IsConstancy"))
            {
                RaisePropertyChanged("IsConstancy");
            }
            if (e.PropertyName.Equals("IsAcceptance"))
            {
                RaisePropertyChanged("IsAcceptance");
            }
            if (e.PropertyName.Equals("IsArtefactChecked"))
            {
                RaisePropertyChanged("IsArtefactChecked");
                CheckAndSaveCommand.RaiseCanExecuteChanged();
            }
            if (e.PropertyName.Equals("IsDiaphragmBorderChecked"))
            {
                RaisePropertyChanged("IsDiaphragmBorderChecked");
                CheckAndSaveCommand.RaiseCanExecuteChanged();
            }
            if (e.PropertyName.Equals("Length"))
            {
                // Writes the field directly, bypassing the setter, so the command refresh below is
                // needed. For example, a model value of 12.5 becomes the text "12.5" in the
                // current culture.
                _length = _model.Length.ToString();
                RaisePropertyChanged("Length");
                CheckAndSaveCommand.RaiseCanExecuteChanged();

            }
            if (e.PropertyName.Equals("IsArtefactCheckEnabled"))
            {
                RaisePropertyChanged("IsArtefactCheckEnabled");
                RaisePropertyChanged("IsEditEnabled");
                StartAcquisitionCommand.RaiseCanExecuteChanged();

                CheckAndSaveCommand.RaiseCanExecuteChanged();
                // Clears the inputs whenever the phase flips, in either direction, so values from
                // one phase never carry into the next.
                ResetUIInputData();
            }
          
        }

        private void ArtefactChanged()
        {
            // The model is told first, so IsEditEnabled and the save command are re-evaluated
            // against updated model state.
            _model.ArtefactChanged();
            RaisePropertyChanged("IsEditEnabled");
            CheckAndSaveCommand.RaiseCanExecuteChanged();
        }
        private void DiaphragmBorderChanged()
        {
            _model.DiaphragmBorderChanged();
            RaisePropertyChanged("IsEditEnabled");
            CheckAndSaveCommand.RaiseCanExecuteChanged();
        }
       
        public DelegateCommand<object> StartAcquisitionCommand
        {
            get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(o => StartAcquisition(), o => CanStartAcquisition())); }
        }

        public DelegateCommand<object> CheckAndSaveCommand
        {
            get { return _checkAndSaveCommand ?? (_checkAndSaveCommand = new DelegateCommand<object>(o => CheckAndSave(), o => CanCheckAndSave())); }
        }

        private void StartAcquisition()
        {
            _model.StartAcquisition();
        }

        private bool CanStartAcquisition()
        {
            // The inverse of IsArtefactCheckEnabled, so acquisition and editing are never enabled
            // at the same time.
            return !IsArtefactCheckEnabled;

        }
        private void CheckAndSave()
        {
            _model.CheckAndSave();
        }

        private bool CanCheckAndSave()
        {
            // Cheap checks run first, and SaveModelData is reached only when all five pass, so the
            // model's length is written only at that point.
            if (string.IsNullOrEmpty(SerialNumber))
                return false;
            if (string.IsNullOrEmpty(Length))
                return false;
            if (!IsArtefactChecked)
                return false;
            if (!IsDiaphragmBorderChecked)
                return false;

            if (!IsArtefactCheckEnabled)
                return false;

            // A side effect inside the can-execute test: each time WPF queries availability with
            // valid input, the typed length is pushed into the model. For example, serial "A1",
            // length "12.5" and both boxes checked while editing is enabled write 12.5 and return
            // true.
            return SaveModelData();
        }

        private bool SaveModelData()
        {
            double result;
            // The return value is ignored, so unparseable text such as "abc" leaves result at 0,
            // and 0 is stored. Parsing uses the current culture's decimal separator.
            double.TryParse(_length, out result);
            _model.Length = result;
            return true;
        }

        /// <summary>
        /// Length and SerialNumber go through their setters so the save command refreshes. The
        /// checkbox setters also notify the model. The explicit raises afterwards are needed
        /// because none of these setters raise their own property name.
        /// </summary>
        private void ResetUIInputData()
        {
            Length = "";
            SerialNumber = "";
            IsArtefactChecked = false;
            IsDiaphragmBorderChecked = false;
            RaisePropertyChanged("Length");
            RaisePropertyChanged("SerialNumber");
            RaisePropertyChanged("IsArtefactChecked");
            RaisePropertyChanged("IsDiaphragmBorderChecked");
        }
        #endregion
    }
}
