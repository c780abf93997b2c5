/*
 * Links a COM sensor test-image object to the shell. On construction the model registers itself,
 * opens the COM connection, subscribes to its change events and resolves the sensor test view.
 * Status, debug flag, design-area text and state are read from COM on every access. COM
 * notifications are raised again by the model, and state changes also drive the tree entry's
 * image, enabled flag and visibility. Design-area text goes to the shared area only between
 * Activate and Cancel, and a failing acquisition trigger is logged instead of thrown.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Composite.Events;
using Unity;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.CtrlTake3D.COM;
using JALNOTRA.Business.CtrlTake3D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;

namespace JALNOTRA.Business.CtrlTake3D
{
    public class CtrlTake3DSensorModel : EVTELIO.Business.Common.ModelBase, ICtrlTake3DSensorModel
    {
        private readonly CtrlTake3DSensor _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly ISensorTestView _view;

        public CtrlTake3DSensorModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CtrlTake3DSensorModel");
            // Registered under ICtrlTake3DSensorModel, so resolving the interface (as the view
            // model does) returns this instance.
            Container.RegisterInstance(typeof(ICtrlTake3DSensorModel), this);
            
            var messageBoxService = Container.Resolve<IMessageBoxService>();
            Logger.Info("Establishing com-Connection for CtrlTake3DSensor");
            _comConnection = new CtrlTake3DSensor(Logger, messageBoxService);
            // Every COM notification is handled in OnCOMPropertyChanged, which raises the matching
            // notification on this model.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            // The view is resolved once and kept, so Activate always adds or activates this same
            // object.
            _view = Container.Resolve<ISensorTestView>();
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// Erfragt COM Eigenschaft: Ist das Programm im Entwicklungsmodus gestartet?
        /// </summary>
        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public void StartAcquisition()
        {
            try
            {
                Logger.Info("Event StartAcquisition fired");
                _comConnection.TriggerAcquisition();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell that the
                // trigger failed.
                Logger.Error("Error while fireing StartAcquisition event. Exception message is: " + ex);
            }
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property-name checks are independent, so their order here does not change the
            // result.
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // Only the active model writes to the shared design area, which avoids overwriting
                // another model's text.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }

            if (e.PropertyName == "State")
            {
                string imagePath;
                // A COM state id missing from the configuration gives a null name here, for which
                // StateImages finds no image.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    // State is re-read from COM for this lookup and for each comparison below.
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable clears only the enabled flag and Hidden clears only visibility. Any
                // other name, including a null one, sets both flags back to true.
                if (State == "NotAvailable")
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if (State == "Hidden")
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                RaisePropertyChanged("State");
            }
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }

            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            const string viewName = "TestSensorView";
            // The fixed name is the region's lookup key, so the view is added on the first
            // activation only and is then reused.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            // The flag is set before the text is copied, so later COM text changes also reach
            // DesignAreaManager.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The cancel goes to COM before the flag is cleared. Exceptions from TriggerCancel are
            // not caught and leave the flag set.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // The COM object is unregistered here, and the model does nothing else on exit.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                // The raw COM id is mapped to a configured state name through StateComIds, which
                // the module fills from the STATE entries of its configuration.
                int comId = _comConnection.State;
                string state;
                StateComIds.TryGetValue(comId, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            // The two localized texts are joined with a single space.
            get { return string.Format("{0} {1}", LangDB.TestImageText, LangDB.SensorText); }
        }
    }
}
