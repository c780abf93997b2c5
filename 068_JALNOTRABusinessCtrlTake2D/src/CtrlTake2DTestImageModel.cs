/*
 * Drives the 2D test-image check through a COM connection object and shows it as a tree entry and
 * region view, with separate pan and ceph acquisition commands. The constructor registers the
 * instance in the container, creates the connection, hooks its change event and resolves the view.
 * OnCOMPropertyChanged forwards status, design-area text, state, debug and ceph-enabled changes,
 * and it maps the state to the tree entry's icon and its enabled and visible flags. Getters read
 * the connection live, and _isActive, set by Activate and cleared by Cancel, gates copying text to
 * the design area.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Business.CtrlTake2D.COM;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;

namespace JALNOTRA.Business.CtrlTake2D
{
    public class CtrlTake2DTestImageModel : ModelBase, ICtrlTake2DTestImageModel
    {
        /// <summary>
        /// The single source for every exposed value, queried on each read.
        /// </summary>
        private readonly CtrlTake2DTestImage _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Only while this is true do DesignAreaText changes from the connection reach
        /// DesignAreaManager.
        /// </summary>
        private bool _isActive;
        private readonly ITestImageView _view;

        public CtrlTake2DTestImageModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing CtrlTake2DTestImageModel");
            // From here on, the container hands out this instance for ICtrlTake2DTestImageModel.
            Container.RegisterInstance(typeof(ICtrlTake2DTestImageModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-TestImageCheck");
            _comConnection = new CtrlTake2DTestImage(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.CtrlTake2D.Contracts.ITestImageView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are checked one by one, so an event hits at most one block, and any other name
            // is ignored.
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                {
                    this.DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            if (e.PropertyName == "State")
            {
                string imagePath;
                // The icon is updated only if the mapped state name has an image in StateImages.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable only clears the enabled flag and Hidden only clears visibility; any
                // other state sets both back to true.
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
            // Re-raised so that a ceph start control bound to this model can update whether it is
            // enabled.
            if (e.PropertyName == "IsStartAcquisitionCephEnabled")
            {
                RaisePropertyChanged("IsStartAcquisitionCephEnabled");
            }
        }

        #region Implementation of ICtrlTake2DTestImageModel

        public string DesignAreaText
        {
            get
            {
                return _comConnection.DesignAreaText;
            }
        }

        public bool IsDebug
        {
            get
            {   
                return _comConnection.IsDebug;
            }
        }

        public string StatusText
        {
            get
            {
                return _comConnection.StatusText;
            }
        }

        public bool IsStartAcquisitionCephEnabled
        {
            get
            {
                return _comConnection.IsStartAcquisitionCephEnabled;
            }
        }

        /// <summary>
        /// The pan and ceph starts map to separate trigger calls on the connection.
        /// </summary>
        public void StartAcquisitionPan()
        {
            Logger.Info("Event StartAcquisition Pan fired");
            _comConnection.TriggerAcquisitionPan();
        }

        public void StartAcquisitionCeph()
        {
            Logger.Info("Event StartAcquisition Ceph fired");
            _comConnection.TriggerAcquisitionCeph();
        }

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "TestImage2DControlTakeView";

            // Adds the view under its fixed name on the first activation only, so the same view is
            // reused afterwards.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // The text and image path are pushed once here, and later text changes are copied
            // while the model is active.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            this.DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The connection is cancelled first, and then text updates stop flowing to the design
            // area.
            _comConnection.TriggerCancel();

            _isActive = false;
        }

        public override void Exit()
        {
            // Releases the connection; _isActive is not reset.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string stateComName;
                // Converts the state id to a configured name; an id with no entry returns the
                // value left by the failed TryGetValue, null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateComName);
                return stateComName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized test-image text followed by " 2D".
                return LangDB.TestImageText + " 2D";
            }
        }

        #endregion
    }
}
