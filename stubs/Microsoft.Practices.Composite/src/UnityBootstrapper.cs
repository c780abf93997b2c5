// Stand-in for Prism's Composite Application Library: UnityBootstrapper and the Unity service locator adapter.
using System;
using System.Collections.Generic;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Logging;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Composite.UnityExtensions
{
    /// <summary>
    /// Run: creates the container, lets ConfigureContainer fill it (the logger, the module catalog and
    /// the library's own services, each unless already registered), creates the shell, joins the regions
    /// declared in the shell to the region manager, then initializes the catalog's modules.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        private readonly ILoggerFacade _loggerFacade = new TextLogger();
        private bool _useDefaultConfiguration = true;

        protected IUnityContainer Container { get; private set; }

        protected virtual ILoggerFacade LoggerFacade
        {
            get { return _loggerFacade; }
        }

        public void Run()
        {
            Run(true);
        }

        public void Run(bool useDefaultConfiguration)
        {
            _useDefaultConfiguration = useDefaultConfiguration;
            var logger = LoggerFacade;
            if (logger == null) throw new InvalidOperationException("LoggerFacade is null.");

            logger.Log("Creating Unity container", Category.Debug, Priority.Low);
            Container = CreateContainer();
            if (Container == null) throw new InvalidOperationException("CreateContainer returned null.");

            logger.Log("Configuring container", Category.Debug, Priority.Low);
            ConfigureContainer();

            // Unlike Prism, this Run sets up no region adapter mappings or default region
            // behaviors before creating the shell.
            logger.Log("Creating shell", Category.Debug, Priority.Low);
            DependencyObject shell = CreateShell();
            if (shell != null)
            {
                RegionManager.SetRegionManager(shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
            }

            logger.Log("Initializing modules", Category.Debug, Priority.Low);
            InitializeModules();

            logger.Log("Bootstrapper sequence completed", Category.Debug, Priority.Low);
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(LoggerFacade);

            IModuleCatalog catalog = GetModuleCatalog();
            if (catalog != null)
            {
                Container.RegisterInstance(catalog);
            }

            if (_useDefaultConfiguration)
            {
                RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocatorAdapter), true);
                RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
                RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
                RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);

                ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
            }
        }

        protected virtual IModuleCatalog GetModuleCatalog()
        {
            return null;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeModules()
        {
            // Without a registered catalog this stub skips module initialization. Prism instead
            // throws an InvalidOperationException when the module manager has no catalog.
            if (!Container.IsRegistered<IModuleCatalog>())
                return;
            Container.Resolve<IModuleManager>().Run();
        }

        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                LoggerFacade.Log("Type is already registered: " + fromType.Name, Category.Debug, Priority.Low);
                return;
            }
            if (registerAsSingleton)
                Container.RegisterType(fromType, toType, null, new ContainerControlledLifetimeManager());
            else
                Container.RegisterType(fromType, toType, null, null);
        }
    }

    /// <summary>IServiceLocator over a Unity container.</summary>
    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
