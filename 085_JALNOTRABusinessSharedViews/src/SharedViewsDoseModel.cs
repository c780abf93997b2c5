/*
 * Wraps a COM connection as the dose view's model. The constructor resolves services and the view
 * from the Unity container, registers this object as ISharedViewsDoseModel and subscribes to the
 * connection's property changes. Most members read through to the connection, and
 * OnCOMPropertyChanged re-raises its notifications, also syncing the design area and the tree
 * entry. Activate shows the view and marks the model active, Cancel clears that flag, and Exit
 * unregisters the COM object. InitializeMinMaxValues needs Module set first and replaces the
 * default dose limits with values from an XML subconfiguration.
 */
using System.Globalization;
using System.Xml;

namespace JALNOTRA.Business.SharedViews
{
    using EVTELIO.Business.Common;
    using EVTELIO.Business.Common.Contracts;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Regions;
    using Unity;

    using EVTELIO.Instrumentation.MessageBoxService.Contracts;

    using Contracts;
    using JALNOTRA.Business.SharedViews.COM;
    using JALNOTRA.Presentation.SharedViews.Contracts;


    public class SharedViewsDoseModel : ModelBase, ISharedViewsDoseModel
    {
        #region private fields

        private readonly SharedViews3DDose _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageBoxService _messageBoxservice;
        private ServiceModule _module;

        /// <summary>
        /// Set true by Activate and false by Cancel; DesignAreaText changes reach DesignAreaManager
        /// only while this is true, so an inactive view leaves the shared design area alone.
        /// </summary>
        private bool _isActive = false;

        private readonly IDoseView _view;

        #endregion
        
        public SharedViewsDoseModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing SharedViewsDoseModel");

            _messageBoxservice = Container.Resolve<IMessageBoxService>();
            // Registering here, before the view is resolved below, means any resolution of
            // ISharedViewsDoseModel during that step receives this instance.
            Container.RegisterInstance(typeof(ISharedViewsDoseModel), this);
            
            Logger.Info("Establishing com-Connection for DoseView");
            
            _comConnection = new SharedViews3DDose(Logger, _messageBoxservice);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            
            _view = Container.Resolve<IDoseView>();
            
            // Defaults that stay in effect until InitializeMinMaxValues runs; each setter raises
            // its own change notification.
            MinDoseValue = 1.2;
            MaxDoseValue = 2.3;
        }

        private void OnCOMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //Hier werden die Events vom COM-Modul empfangen und wenn noetig an die davon abhängigen Properties weitergeleitet
            
            // DesignArea changed
            if (e.PropertyName == "DesignAreaText")
            {
                // The getter reads the connection, so re-raising under the same name is enough for
                // bindings to fetch the new text.
                RaisePropertyChanged("DesignAreaText");
                
                if (_isActive)
                    DesignAreaManager.DesignAreaText = this.DesignAreaText;
            }
            
            // State changed
            else if (e.PropertyName == "State")
            {
                {
                    string imagePath;
                    // State maps the connection's id to a name; if StateImages has no entry for
                    // that name, the tree entry keeps its previous image.
                    if (StateImages.TryGetValue(State, out imagePath))
                        TreeViewEntry.ImagePath = imagePath;
                }

                // "NotAvailable" only disables the entry and "Hidden" only hides it; every other
                // state both enables and shows it.
                if (State == "NotAvailable")
                    TreeViewEntry.IsEnabled = false;
                else if (State == "Hidden")
                    TreeViewEntry.IsVisible = false;
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                RaisePropertyChanged("State");
            }

            // forward all other changes
            else
            {
                // Remaining names pass through unchanged, for example "IsDoseCheck" or
                // "StatusText", whose getters here read straight from the connection.
                RaisePropertyChanged(e.PropertyName);
            }
        }
        

        #region ISharedViewsDoseModel Implementation

        // Properties:

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public ServiceModule Module
        {
            get
            {
                return _module;
            }
            set
            {
                this._module = value;
                RaisePropertyChanged("Module");
            }
        }

        /// <summary>
        /// Modul muss gesetzt sein, bevor die Werte geholt werden koennen
        /// </summary>
        public void InitializeMinMaxValues()
        {
            // Module must already be set; the "Dose" subconfiguration holds the MINVAL and MAXVAL
            // elements read below.
            string xmlContent = this.Module.GetSubConfiguration("Dose");

            if (string.IsNullOrEmpty(xmlContent))
            {
                this.Logger.Error("No XML configuration for dose values found.");
                return;
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // configuration.
            doc.XmlResolver = null;
            doc.LoadXml(xmlContent);
            
            double tmpValue;

            XmlNode node = doc.GetElementsByTagName("MINVAL")[0];
            // A fixed en-US culture makes the period the decimal separator whatever the thread
            // culture is; NumberStyles.Any also accepts grouping, so "1,200.5" parses as 1200.5.
            double.TryParse(node.InnerText, NumberStyles.Any, new CultureInfo("en-US", false), out tmpValue);
            this.MinDoseValue = tmpValue;

            // Only the first MAXVAL element in the document is used, wherever it is nested.
            node = doc.GetElementsByTagName("MAXVAL")[0];
            double.TryParse(node.InnerText, NumberStyles.Any, new CultureInfo("en-US", false), out tmpValue);
            this.MaxDoseValue = tmpValue;
        }

        // Methods:

        public void DoseCheckChanged()
        {
            Logger.Info("Event DoseCheckChanged fired");

            // Only forwards the trigger; any resulting state or property changes come back through
            // OnCOMPropertyChanged.
            _comConnection.TriggerDoseCheckChanged();
        }

        // Properties:

        public bool IsDebug
        {
            get
            {
                return _comConnection.IsDebug;
            }
        }

        public bool IsDoseCheck
        {
            get
            {
                return _comConnection.IsDoseCheck;
            }
            set
            {
                // Nothing is raised here; bindings update only if the connection reports
                // "IsDoseCheck" through its own PropertyChanged.
                _comConnection.IsDoseCheck = value;
            }
        }

        public bool IsDoseCheckEnabled
        {
            get
            {
                return _comConnection.IsDoseCheckEnabled;
            }
        }
        
        public bool IsDoseCheckVisible
        {
            get
            {
                return _comConnection.IsDoseCheckVisible;
            }
        } 
 
        private double _minDoseValue;
        private double _maxDoseValue;

        public double MinDoseValue
        {
            get { return _minDoseValue; }
            set { _minDoseValue = value; RaisePropertyChanged("MinDoseValue"); }
        }

        public double MaxDoseValue
        {
            get { return _maxDoseValue; }
            set { _maxDoseValue = value; RaisePropertyChanged("MaxDoseValue"); }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");

            _comConnection.TriggerAcquisition();
        }

        // Properties:

        public string StatusText
        {
            get
            {
                return _comConnection.StatusText;
            }
        }

        #endregion
        
        #region Overrides

        public override void Activate(IRegion region, int id)
        {   
            // The view is added under this name on the first activation only; later calls find it
            // in the region and just activate it again.
            const string viewName = "DoseView";
            
            // add view
            if (region.GetView(viewName) == null)
                region.Add(_view, viewName);
            
            // activate view
            region.Activate(_view);
            
            
            // Marked active before pushing the text, so DesignAreaText changes arriving after this
            // point are forwarded as well.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");

            // The cancel is triggered on the connection before the model stops forwarding design
            // area text.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // The connection's PropertyChanged handler stays subscribed; only the COM object is
            // unregistered.
            _comConnection.UnregisterComObject();
        }

        // Properties:
        public override string State
        {
            get
            {
                string state;

                // StateComIds translates the connection's state id into the names checked in
                // OnCOMPropertyChanged; an id with no entry yields null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        // Properties:
        protected override string TreeViewEntryText
        {
            // Text comes from the localization database rather than from the connection.
            get { return Localization.LangDB.DoseTreeText; }
        }

        #endregion
    }
}
