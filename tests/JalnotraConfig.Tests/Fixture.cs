using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Unity.Lifetime;
using Xunit;
using Dc = JALNOTRA.Presentation.DeviceConfig.Contracts;
using Pc = JALNOTRA.Presentation.PluginConfig.Contracts;
using R2 = JALNOTRA.Presentation.Reset2D.Contracts;
using R3 = JALNOTRA.Presentation.Reset3D.Contracts;

namespace JalnotraConfig.Tests
{
    /// <summary>
    /// The container as ConfigExplorer's start fills it, for what loads under Mono, plus the model
    /// mappings of the modules' shipped unity files (Configuration\*.config). The WPF views and view
    /// models can't load here, so one plain object stands for every view contract; no
    /// IMessageBoxService loads here either (its WPF signature), so it resolves to null.
    /// </summary>
    internal class Fixture
    {
        public readonly UnityContainer Container = new UnityContainer();
        public readonly IRegion MainRegion = new Region { Name = RegionNames.MainRegion };
        public readonly View View = new View();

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
            Container.RegisterInstance<IConfigExplorerCOM>(new ComObject());
            Container.Resolve<IRegionManager>().Regions.Add(MainRegion);
            Container.RegisterInstance(typeof(IDesignAreaManager), Container.Resolve<DesignAreaManagerModule>());
            Container.Resolve<ICEModuleManager>().Initialize(Container);

            foreach (var module in new[] { "DeviceConfig", "PluginConfig", "Reset2D", "Reset3D" })
                foreach (var type in XDocument.Load(Shipped(module, ".config")).Descendants("type"))
                {
                    var from = Type.GetType((string)type.Attribute("type"), true);
                    if (from.Namespace.StartsWith("JALNOTRA.Presentation.")) continue;
                    Container.RegisterType(from, Type.GetType((string)type.Attribute("mapTo"), true));
                }

            foreach (var contract in typeof(View).GetInterfaces())
                Container.RegisterInstance(contract, View);
        }

        public static string Shipped(string moduleName, string extension)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration", moduleName + extension);
        }

        public IDesignAreaManager DesignAreaManager { get { return Container.Resolve<IDesignAreaManager>(); } }

        /// <summary>Resolves the model by its contract, as the module does, and gives it the shipped STATES.</summary>
        public T Model<T>(string moduleName)
        {
            var model = Container.Resolve<T>();
            var modelBase = (ModelBase)(object)model;
            foreach (var state in XDocument.Load(Shipped(moduleName, ".xml")).Root.Element("STATES").Elements("STATE"))
                modelBase.AddStateInfo(new ServiceState
                {
                    State = (string)state.Attribute("Name"),
                    ComId = (int)state.Attribute("COMId"),
                    ImagePath = (string)state.Attribute("Name") + ".png"
                });
            modelBase.InitializeTreeViewEntry();
            return model;
        }

        /// <summary>The COM object a model created for itself: what the plug-in attaches to.</summary>
        public static T Com<T>(object model)
        {
            foreach (var field in model.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (field.FieldType == typeof(T)) return (T)field.GetValue(model);
            throw new InvalidOperationException("no " + typeof(T).Name + " in " + model.GetType().Name);
        }

        /// <summary>Runs the trigger and waits for the COM event it raises on a pool thread; returns what the handler saw.</summary>
        public static T Await<T>(Action<Action<T>> subscribe, Action trigger)
        {
            var done = new ManualResetEventSlim();
            var seen = default(T);
            subscribe(value => { seen = value; done.Set(); });
            trigger();
            Assert.True(done.Wait(5000), "the COM event did not arrive");
            return seen;
        }
    }

    /// <summary>Stands for every screen of these modules (the XAML views need WPF).</summary>
    internal class View : Dc.IAutoSearchView, Dc.IBootserviceView, Dc.IConfigureView, Dc.IManualAddView, Dc.IRenameView,
        Pc.IGeneralSettingsView, Pc.IPostProcessingView, R2.IPanResetView, R2.ICephResetView, R3.IReset3DView
    {
    }

    internal class ComObject : IConfigExplorerCOM
    {
        public bool IsDebug { get; set; }
        public void TriggerExit() { }
    }

    /// <summary>Keeps what a COM class logs.</summary>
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
