using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using EVTELIO.Business.COMBase.Contracts;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.DesignAreaManager;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Business.ModuleManager;
using EVTELIO.Business.ModuleManager.Contracts;
using EVTELIO.Business.TreeViewManager;
using EVTELIO.Business.TreeViewManager.Contracts;
using EVTELIO.Instrumentation.Logging;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Unity.Lifetime;

namespace JalnotraService.Tests
{
    /// <summary>
    /// The container as the ConfigExplorer start fills it (for the parts that load under Mono), plus a
    /// module's shipped configuration: its module file is handed to the module manager and the model
    /// mappings of its unity file are registered. Views are WPF controls, which Mono cannot load, so
    /// every view interface of the unity file is served by a plain object instead.
    /// </summary>
    internal class Fixture
    {
        public readonly UnityContainer Container = new UnityContainer();
        public readonly IRegion MainRegion = new Region { Name = RegionNames.MainRegion };
        public readonly ComObject Com = new ComObject();
        public readonly List<string> UnityInterfaces = new List<string>();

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
            Container.RegisterInstance<IConfigExplorerCOM>(Com);
            Container.Resolve<IRegionManager>().Regions.Add(MainRegion);
            Container.RegisterInstance(typeof(IDesignAreaManager), Container.Resolve<DesignAreaManagerModule>());
            Container.Resolve<ICEModuleManager>().Initialize(Container);
        }

        public IDesignAreaManager DesignArea { get { return Container.Resolve<IDesignAreaManager>(); } }

        /// <summary>
        /// Registers the mappings of the shipped Configuration\name.config (views as plain objects) and
        /// returns the shipped Configuration\name.xml. (The modules' own Initialize cannot run under Mono:
        /// its error path calls WPF's MessageBox, so the models are built here as the module builds them.)
        /// </summary>
        public XDocument Configure(string name)
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration");
            foreach (var type in XDocument.Load(Path.Combine(dir, name + ".config")).Descendants("type"))
            {
                var from = (string)type.Attribute("type");
                UnityInterfaces.Add(from.Split(',')[0]);
                var fromType = Type.GetType(from, false);
                if (fromType != null && fromType.Name.EndsWith("View"))
                    Container.RegisterFactory(fromType, c => new View(fromType).GetTransparentProxy());
                else if (fromType != null && !fromType.Name.EndsWith("ViewModel"))
                    Container.RegisterType(fromType, Type.GetType((string)type.Attribute("mapTo"), true));
            }
            return XDocument.Load(Path.Combine(dir, name + ".xml"));
        }

        /// <summary>Resolves a model and gives it the states and tree entry of the module configuration, as the module does.</summary>
        public T Model<T>(XDocument configuration) where T : IModelBase
        {
            var model = Container.Resolve<T>();
            foreach (var state in configuration.Root.Element("STATES").Elements("STATE"))
                ((ModelBase)(object)model).AddStateInfo(new ServiceState { State = (string)state.Attribute("Name"), ImagePath = "", ComId = (int)state.Attribute("COMId") });
            model.InitializeTreeViewEntry();
            return model;
        }

        /// <summary>The COM object of a model, as the external client reaches it through the running object table.</summary>
        public static T ComOf<T>(object model)
        {
            return (T)model.GetType().GetField("_comConnection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
        }
    }

    /// <summary>Stands for a screen: the view interfaces are empty markers, the views themselves WPF controls.</summary>
    internal class View : System.Runtime.Remoting.Proxies.RealProxy
    {
        public View(Type viewInterface) : base(viewInterface) { }
        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            // Only object's own members are called on a view here (the region keeps views in a dictionary).
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            object result = call.MethodName == "Equals" ? (object)ReferenceEquals(GetTransparentProxy(), call.Args[0])
                          : call.MethodName == "GetHashCode" ? (object)System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this)
                          : call.MethodBase.Invoke(this, call.Args);
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>Plays the ConfigExplorer COM object for the modules.</summary>
    internal class ComObject : IConfigExplorerCOM
    {
        public bool IsDebug { get; set; }
        public void TriggerExit() { }
    }

    /// <summary>Collects what the COM classes log.</summary>
    internal class Log : ILogFacade
    {
        public readonly List<string> Errors = new List<string>();
        public void Debug(string message) { }
        public void Info(string message) { }
        public void Warn(string message) { }
        public void Error(string message) { lock (Errors) Errors.Add(message); }
        public void Fatal(string message) { }
    }
}
