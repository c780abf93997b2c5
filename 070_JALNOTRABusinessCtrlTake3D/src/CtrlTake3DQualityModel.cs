/*
 * Links a COM quality-check object to the shell. The constructor registers the model, creates the
 * COM connection, subscribes to its changes and resolves the view. Properties read the COM object
 * directly, and its notifications are raised again under the same names. State changes also set
 * the tree entry's image, enabled flag and visibility. Design-area text goes to the shared design
 * area only between Activate and Cancel. Unlike Cancel, a failing acquisition trigger is logged
 * rather than passed on.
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
    public class CtrlTake3DQualityModel : EVTELIO.Business.Common.ModelBase, ICtrlTake3DQualityModel
    {
        private readonly CtrlTake3DQuality _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly IQualityView _view;

        public CtrlTake3DQualityModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CtrlTake3DQualityModel");
            // After this registration, resolving ICtrlTake3DQualityModel returns this instance,
            // which is how the module's CreateView obtains it.
            Container.RegisterInstance(typeof(ICtrlTake3DQualityModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();
            Logger.Info("Establishing com-Connection for 3D-QualityCheck");
            _comConnection = new CtrlTake3DQuality(Logger, messageBoxService);
            // Routes every COM change notification through OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<IQualityView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }

            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // While the model is inactive, text changes are only raised as notifications and
                // do not touch the shared design area.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
           

            if (e.PropertyName == "State")
            {
                string imagePath;
                // State is evaluated against the COM object on each read, so the lookup and the
                // comparisons each query it again.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable disables the entry without changing visibility, Hidden hides it
                // without changing the enabled flag, and any other name restores both.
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

            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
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

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            const string viewName = "QualityControlTakeView";
            // The view is added only the first time, under a fixed name. Each later activation
            // just activates the existing view.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            // Setting the flag lets later COM text changes reach DesignAreaManager. The current
            // text and image are copied now so the area is correct at once.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The cancel goes to COM first, then the flag is cleared so design-area updates stop.
            // Exceptions from TriggerCancel are not caught and leave the flag set.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // Exit releases the COM registration. The model does not clear its active flag here.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                // StateComIds, filled by the module from the configured STATE entries, turns the
                // raw COM number into a name. For example, COMId 3 in the configuration makes a
                // COM value of 3 return that entry's Name.
                int comId = _comConnection.State;
                string state;
                StateComIds.TryGetValue(comId, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.QualityCheckText; }
        }
    }
}
