/*
 * Links a COM check object to the shell in the same way as the other 3D control-take models,
 * except that acquisition takes an image number. Commands from the view are passed to the COM
 * connection. The COM object's status, design-area text, state and debug flag are read live and
 * its notifications are raised again by the model. State changes also update the tree entry's
 * image, enabled flag and visibility. The model pushes design-area text to the shared area only
 * while it is active, that is, from Activate until Cancel.
 */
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
    public class CtrlTake3DDiaphragmModel : EVTELIO.Business.Common.ModelBase, ICtrlTake3DDiaphragmModel
    {
        private readonly CtrlTake3DDiaphragm _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly IDiaphragmView _view;

        public CtrlTake3DDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CtrlTake3DDiaphragmModel");
            // After this registration, resolving ICtrlTake3DDiaphragmModel returns this instance.
            // The module's CreateView depends on that to obtain it.
            Container.RegisterInstance(typeof(ICtrlTake3DDiaphragmModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();
            Logger.Info("Establishing com-Connection for 3D-Diaphragm");
            _comConnection = new CtrlTake3DDiaphragm(Logger, messageBoxService);
            // Every COM notification goes through OnCOMPropertyChanged, which raises it again from
            // this model.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<IDiaphragmView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }

            if (e.PropertyName == "DesignAreaText")
            {
                // Listeners on this model are always notified. The shared design area is updated
                // only while the model is active.
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
      

            if (e.PropertyName == "State")
            {
                string imagePath;
                // State queries the COM object and maps its id to a name each time it is read, and
                // this handler reads it up to three times.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // The two flags are set independently. NotAvailable leaves visibility as it was,
                // Hidden leaves the enabled flag as it was, and every other name turns both on.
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

        public void StartAcquisition(int imageNumber)
        {
            Logger.Info("Event StartAcquisition fired");
            // The image number is passed to the COM object without any check. Exceptions from this
            // call reach the caller.
            _comConnection.TriggerAcquisition(imageNumber);       
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }
        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            const string viewName = "DiaphragmControlTakeView";
            // The fixed name lets the region find the view already added, so the single resolved
            // view is added only once and then only activated.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            // From here on, DesignAreaText notifications also update DesignAreaManager. The
            // current text and image are copied now so the area matches this model straight away.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // The cancel is sent to COM before the flag is cleared.
            _isActive = false;
        }
        public override void Exit()
        {
            // The COM object is unregistered here and nowhere else in this class.
            _comConnection.UnregisterComObject();
        }
        public override string State
        {
            get
            {
                // The raw COM state id is mapped to a configured name through StateComIds. For
                // example, if a STATE entry has COMId 2, a COM value of 2 returns that entry's
                // Name.
                int comId = _comConnection.State;
                string state;
                StateComIds.TryGetValue(comId, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.DiaphragmControlText; }
        }
    }
}
