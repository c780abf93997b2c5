using System.Collections.Generic;
using EVTELIO.Business.COMBase.Contracts;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.DesignAreaManager;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Business.ModuleManager;
using EVTELIO.Business.ModuleManager.Contracts;
using EVTELIO.Business.TreeViewManager;
using EVTELIO.Business.TreeViewManager.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.Logging;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Unity.Lifetime;

namespace ConfigExplorer.Tests
{
    /// <summary>
    /// The container as the start fills it, for the parts that load under Mono: module manager, log
    /// manager, event aggregator, region manager with the shell's main region, tree view manager and
    /// design area manager. No IMessageBoxService can load here (its WPF signature), so it resolves to null.
    /// </summary>
    internal class Fixture
    {
        public readonly UnityContainer Container = new UnityContainer();
        public readonly List<string> StartedModules = new List<string>();
        public readonly List<string> FinishedModules = new List<string>();
        public readonly IRegion MainRegion = new Region { Name = RegionNames.MainRegion };

        public Fixture()
        {
            Container.RegisterType<ICEModuleManager, CEModuleManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ILogManagerFacade, LogManagerFacade>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<TreeViewManagerModule>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ITreeViewManager, TreeViewManagerModule>();
            Container.RegisterType<ITreeViewEntry, TreeViewEntry>();
            Container.RegisterFactory<IMessageBoxService>(c => null);
            Container.Resolve<IRegionManager>().Regions.Add(MainRegion);
            var designAreaManager = Container.Resolve<DesignAreaManagerModule>();
            Container.RegisterInstance(typeof(IDesignAreaManager), designAreaManager);

            EventAggregator.GetEvent<ModuleStartEvent>().Subscribe(StartedModules.Add, true);
            EventAggregator.GetEvent<ModuleFinishedEvent>().Subscribe(FinishedModules.Add, true);
        }

        public IEventAggregator EventAggregator { get { return Container.Resolve<IEventAggregator>(); } }

        public ICEModuleManager ModuleManager { get { return Container.Resolve<ICEModuleManager>(); } }
    }

    /// <summary>Plays the ConfigExplorer COM object for the service modules: counts Exit triggers.</summary>
    internal class ComObject : IConfigExplorerCOM
    {
        public bool IsDebug { get; set; }
        public int Exits;
        public void TriggerExit() { Exits++; }
    }
}
