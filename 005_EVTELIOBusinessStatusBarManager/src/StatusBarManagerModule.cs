/*
 * Registers itself in the Unity container as the status bar service, then resolves the status bar
 * view and adds and activates it in the region named StatusBarRegion. Its text and progress-bar
 * visibility are properties that raise change notifications only when the value changes.
 */
#region

using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.StatusBarManager.Contracts;
using EVTELIO.Presentation.StatusBarManager.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;

#endregion

namespace EVTELIO.Business.StatusBarManager
{
    [Module(ModuleName = "StatusBarManager")]
    public class StatusBarManagerModule : UIManagerBase, IStatusBarManager
    {
        private string _statusBarText;
        private bool _progressBarVisible;

        public StatusBarManagerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        public override void Initialize()
        {
            Logger.Info("Initializing StatusBarManager");

            // Registering before the view is resolved means a view that asks for IStatusBarManager
            // gets this same instance.
            Container.RegisterInstance(typeof(IStatusBarManager), this);

            var statusBarRegion = RegionManager.Regions["StatusBarRegion"];
            var view = Container.Resolve<IStatusBarManagerView>();

            statusBarRegion.Add(view);
            statusBarRegion.Activate(view);
        }

        public bool ProgressBarVisible
        {
            get { return _progressBarVisible; }
            set
            {
                // Setting true twice in a row raises only one notification.
                if (_progressBarVisible == value) return;
                _progressBarVisible = value;
                RaisePropertyChanged("ProgressBarVisible");
            }
        }

        public string StatusBarText
        {
            get { return _statusBarText; }
            set
            {
                // String equality compares contents, so reassigning identical text, or null over
                // null, raises nothing.
                if (_statusBarText == value) return;
                _statusBarText = value;
                RaisePropertyChanged("StatusBarText");
            }
        }
    }
}
