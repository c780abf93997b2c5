/*
 * Connects the PanDiaphragm check's COM connection object to the shell, exposing it as a tree
 * entry and a region view. The constructor registers the instance, creates the connection,
 * subscribes to its changes and resolves the view. OnCOMPropertyChanged re-raises StatusText,
 * DesignAreaText, State and IsDebug, and also maps the state to the tree entry's icon and enabled
 * and visible flags. Getters read the connection directly, StartAcquisition and Cancel forward
 * commands, and _isActive decides whether text changes are copied to the design area.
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
    public class CtrlTake2DPanDiaphragmModel : ModelBase, ICtrlTake2DPanDiaphragmModel
    {
        /// <summary>
        /// Every exposed value comes from this object on each read, and nothing is cached here.
        /// </summary>
        private readonly CtrlTake2DPanDiaphragm _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by Activate and cleared by Cancel; it gates the copy of DesignAreaText into
        /// DesignAreaManager.
        /// </summary>
        private bool _isActive;
        private readonly IPanDiaphragmView _view;

        public CtrlTake2DPanDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing CtrlTake2DPanDiaphragmModel");
            // Later container resolves of ICtrlTake2DPanDiaphragmModel return this same object.
            Container.RegisterInstance(typeof(ICtrlTake2DPanDiaphragmModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-PanDiaphragmCheck");
            _comConnection = new CtrlTake2DPanDiaphragm(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.CtrlTake2D.Contracts.IPanDiaphragmView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are tested independently; any property not listed here is not re-raised.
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
                // A state name without an image entry keeps the previous icon.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable disables the entry but keeps its visibility, and Hidden hides it
                // but keeps its enabled flag; every other state turns both back on.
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

        #region Implementation of ICtrlTake2DPanDiaphragmModel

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

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }
        public string StatusText
        {
            get
            {
                return _comConnection.StatusText;
            }
        }

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "PanDiaphragmControlTakeView";

            // Adds the view only on the first activation; later calls only activate it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // The current text and image path are pushed now, and later text changes follow while
            // the flag stays true.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            this.DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The cancel command reaches the connection first, and then the design area stops
            // receiving text updates.
            _comConnection.TriggerCancel();

            _isActive = false;
        }

        public override void Exit()
        {
            // Releases the connection without changing _isActive.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string stateComName;
                // Maps the connection's state id to a configured name; an id with no entry yields
                // the out variable's value after a failed lookup, null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateComName);
                return stateComName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized pan label and localized diaphragm-control label, separated by one
                // space.
                return string.Format("{0} {1}", LangDB.PanText, LangDB.DiaphragmControlText);
            }
        }

        #endregion
    }
}
