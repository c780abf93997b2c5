/*
 * Prism-style module that, when initialized, registers itself in the container as the shared
 * IDesignAreaManager and then resolves the design area view and shows it in the "DesignAreaRegion"
 * region. It holds the design area's text and image path and calls RaisePropertyChanged only when
 * a set actually changes a value.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Presentation.DesignAreaManager.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace EVTELIO.Business.DesignAreaManager
{
    [Module(ModuleName = "DesignAreaManager")]
    public class DesignAreaManagerModule : UIManagerBase, IDesignAreaManager
    {
        private string _designAreaText;
        private string _designAreaImagePath;

        public DesignAreaManagerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {            
        }

        public override void Initialize()
        {
            Logger.Info("Initializing DesignAreaManager");
            // Registered before the view is resolved, so any later request to the container for
            // IDesignAreaManager returns this same instance.
            Container.RegisterInstance(typeof(IDesignAreaManager), this);

            IRegion designAreaRegion = RegionManager.Regions["DesignAreaRegion"];

            Logger.Info("Create DesignAreaManagerView and activate it");
            IDesignAreaManagerView designAreaView = Container.Resolve<IDesignAreaManagerView>();
            designAreaRegion.Add(designAreaView);
            // Add only places the view in the region; Activate is what makes it the active view.
            designAreaRegion.Activate(designAreaView);         
        }

        public string DesignAreaText
        {
            get => _designAreaText;
            set
            {
                // Strings compare by value here, so assigning "A" twice notifies only once.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public string DesignAreaImagePath
        {
            get => _designAreaImagePath;
            set
            {
                // Same value check as DesignAreaText: an unchanged path causes no notification.
                if (_designAreaImagePath != value)
                {
                    _designAreaImagePath = value;
                    RaisePropertyChanged("DesignAreaImagePath");
                }
            }
        }
    }
}
