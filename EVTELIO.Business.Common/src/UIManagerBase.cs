using System.ComponentModel;
using EVTELIO.Instrumentation.Logging.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// Base of the shell's manager modules (design area, status bar, tree view): a Prism module that
    /// shows its view in a region of the shell and tells its view of property changes.
    /// </summary>
    public abstract class UIManagerBase : IModule, INotifyPropertyChanged
    {
        protected UIManagerBase(IUnityContainer container, IRegionManager regionManager)
        {
            Container = container;
            RegionManager = regionManager;
            Logger = container.Resolve<ILogManagerFacade>().GetLogger(GetType());
        }

        protected IUnityContainer Container { get; private set; }

        protected IRegionManager RegionManager { get; private set; }

        protected ILogFacade Logger { get; private set; }

        public abstract void Initialize();

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
