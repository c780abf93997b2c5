/*
 * Wraps a COM connection for the 3D sensor step and exposes it as a bindable model. The
 * constructor registers the instance in the container, creates the COM wrapper, subscribes to its
 * PropertyChanged and resolves the sensor view. Unlike a catch-all forwarder, the handler
 * re-raises only an explicit list of property names. "DesignAreaText" is also copied to the design
 * area manager while the model is active, and "State" also updates the tree entry. Activate shows
 * the view and triggers SetActive, Cancel triggers the COM cancel and then clears the active flag,
 * and Exit unregisters the COM object. The members read through to the COM wrapper, and only
 * SerialNumber writes back.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;

using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

using JALNOTRALang = JALNOTRA.Localization;
using EVTELIO.Business.DesignAreaManager.Contracts;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Presentation.Service3D.Contracts;
using JALNOTRA.Business.Service3D.COM;

namespace JALNOTRA.Business.Service3D
{    
    /// <summary>
    /// Diese Klasse wird verwendet, um das IService3DSensorModel umzusetzen.
    /// Es wird komplett per Eventsteuerung arbeiten (Keine COM-Events).
    /// </summary>
    public class Service3DSensorModel : ModelBase, IService3DSensorModel
    {
        #region Attributes

        /// <summary>
        /// Der zu verwendende Event-Aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Die Com-Connection
        /// </summary>
        private Service3DSensor _comConnection;

        /// <summary>
        /// Flag, das angibt, ob dieses Model aktuell aktiv ist
        /// </summary>
        private bool _isActive = false;

        //UI Element
        private ISensorView _view;
        #endregion

        #region Constructors
        public Service3DSensorModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing Service3DSensorModel");
            // After this call, resolving IService3DSensorModel returns this same instance, which
            // is how Service3DModule.CreateView obtains it for the "Sensor" view entry.
            Container.RegisterInstance<IService3DSensorModel>(this);
            var messageBoxService = Container.Resolve<IMessageBoxService>();

            //com-connection erstellen
            Logger.Info("Establishing com-Connection for 3D-Sensor");
            _comConnection = new Service3DSensor(Logger, messageBoxService);
            // This subscription is the only path by which COM-side changes reach the view bindings
            // and the tree entry.
            _comConnection.PropertyChanged += new PropertyChangedEventHandler(OnCOMPropertyChanged);

            //UIs erstellen
            _view = Container.Resolve<ISensorView>();
        }
        #endregion //Constructors

        #region COM-Event handling Methods
        /// <summary>
        /// Each name is tested by its own if. Because the names differ, at most one branch runs. A
        /// COM property name that is not listed is silently dropped, so a newly added COM property
        /// must also be added here before bindings to it refresh.
        /// </summary>
        void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }
            if (e.PropertyName == "DesignAreaText")
            {
               RaisePropertyChanged("DesignAreaText");
                //Nur wenn das Model aktiv ist, den DesignAreaManager aktualisieren
                if (_isActive)
                {
                    // While inactive, only the notification is raised; Activate copies the current
                    // text to the manager when the model becomes active.
                    this.DesignAreaManager.DesignAreaText = this.DesignAreaText;
                }
            }
            if (e.PropertyName == "State")
            {
                string imagePath;
                // State maps the COM integer through StateComIds. If the resulting name has no
                // configured image, the previous image stays.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable changes only IsEnabled and Hidden changes only IsVisible. For
                // example, after Hidden and then NotAvailable the entry is both hidden and
                // disabled; any other state restores both flags to true.
                if (State == "NotAvailable")
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if
                    (State == "Hidden")
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                // Raised only after the tree entry has been brought in line with the new state.
                RaisePropertyChanged("State");
            }
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }

            //3D-S-Specifics (Passe an, wenn sich Interface ändert)
            if (e.PropertyName == "Dx")
            {
                // The sensor-specific values are re-raised under the same names that the model
                // properties use, for example COM "Dx" becomes model "Dx", so bindings on the
                // matching property refresh.
                RaisePropertyChanged("Dx");
            }
            if (e.PropertyName == "Dy")
            {
                RaisePropertyChanged("Dy");
            }
            if (e.PropertyName == "C1")
            {
                RaisePropertyChanged("C1");
            }
            if (e.PropertyName == "TurnUnitOffset")
            {
                RaisePropertyChanged("TurnUnitOffset");
            }
            if (e.PropertyName == "IsSaveDataEnabled")
            {
                RaisePropertyChanged("IsSaveDataEnabled");
            }
            if (e.PropertyName == "Ddx")
            {
                RaisePropertyChanged("Ddx");
            }
            if (e.PropertyName == "Ddy")
            {
                RaisePropertyChanged("Ddy");
            }
            if (e.PropertyName == "Dc1")
            {
                RaisePropertyChanged("Dc1");
            }
            if (e.PropertyName == "DTurnUnitOffset")
            {
                RaisePropertyChanged("DTurnUnitOffset");
            }
            if (e.PropertyName == "IsSerialNumberVisible")
            {
                RaisePropertyChanged("IsSerialNumberVisible");
            }
            if (e.PropertyName == "SerialNumber")
            {
                // This notification is also how a value written through the SerialNumber setter
                // reaches bindings, because the setter itself raises nothing.
                RaisePropertyChanged("SerialNumber");
            }
        }
        #endregion //COM-Event handling Methods

        #region IService3DSensorModel Members
        public string DesignAreaText { get { return _comConnection.DesignAreaText; } }
        public string StatusText { get { return _comConnection.StatusText; } }
        public bool IsDebug { get { return _comConnection.IsDebug; } }
        public double Dx { get { return _comConnection.Dx;} }
        public double Dy { get { return _comConnection.Dy; } }
        public double C1 { get { return _comConnection.C1; } }
        public double TurnUnitOffset { get { return _comConnection.TurnUnitOffset; } } 
        public bool IsSaveDataEnabled { get { return _comConnection.IsSaveDataEnabled; } }
        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            _comConnection.TriggerSaveData();
        }

        //3D-S-spezifische Erweiterungen
        public double Ddx { get { return _comConnection.Ddx; } }
        public double Ddy { get { return _comConnection.Ddy; } }
        public double Dc1 { get { return _comConnection.Dc1; } }
        public double DTurnUnitOffset { get { return _comConnection.DTurnUnitOffset; } }
        public bool IsSerialNumberVisible { get { return _comConnection.IsSerialNumberVisible; } }
        public string SerialNumber
        {
            get
            {
                return _comConnection.SerialNumber;
            }
            set
            {
                // The value is written straight to the COM object without a notification; a
                // refresh follows only when the COM side reports "SerialNumber".
                _comConnection.SerialNumber = value;
            }
        }
        #endregion IService3DSensorModel Members

        #region IModelBase Members
        public override void Activate(IRegion region, int id)
        {
            //UI Element einfügen
            if (region.GetView("SensorView") == null)
            {
                // The view is added under the key "SensorView" only on the first activation; later
                // activations reuse it and only activate it.
                region.Add(_view, "SensorView");
            }
            region.Activate(_view);
            // The flag is set before TriggerSetActive, so a DesignAreaText change raised during
            // that call is already passed to the manager.
            _isActive = true;

            //SetActive  für das COM-Object triggern
            Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();

            //Designarea setzen
            DesignAreaManager.DesignAreaText = this.DesignAreaText;
            // DesignAreaImagePath is assigned by the module from the configuration; an empty value
            // means no image was configured.
            DesignAreaManager.DesignAreaImagePath = this.DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The COM cancel runs while the model still counts as active, so text changes raised
            // during it still reach the design area manager.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // Only the COM object is released; the view stays in its region and _isActive is not
            // changed.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string state;
                // An unmapped COM state id leaves state at its default, null for a dictionary
                // lookup, and that is what this returns.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }
        #endregion //IModelBase Members

        #region ModelBase Members
        protected override string TreeViewEntryText
        {
            get
            {
                return JALNOTRALang.LangDB.SensorText;
            }
        }
        #endregion //ModelBase Members
    }
}
