using System;
using System.Collections.Generic;
using System.IO;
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

namespace TestSupport
{
    /// <summary>
    /// The container as ConfigExplorer's start fills it, for the parts that load under Mono: module
    /// manager, log manager, event aggregator, region manager with the shell's main region, tree view
    /// manager, design area manager and the ConfigExplorer COM object. No IMessageBoxService can load
    /// here (its WPF signature), so it resolves to null. The module manager is left to each test
    /// project to initialize, with the modules it hands it; the WPF views are the projects' stand-ins.
    /// </summary>
    internal class ConfigExplorerFixture
    {
        public static readonly string ProgramDir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly UnityContainer Container = new UnityContainer();
        public readonly IRegion MainRegion = new Region { Name = RegionNames.MainRegion };
        public readonly ComObject ConfigExplorerCom = new ComObject();

        public ConfigExplorerFixture()
        {
            Container.RegisterType<ICEModuleManager, CEModuleManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ILogManagerFacade, LogManagerFacade>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<TreeViewManagerModule>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ITreeViewManager, TreeViewManagerModule>();
            Container.RegisterType<ITreeViewEntry, TreeViewEntry>();
            Container.RegisterFactory<IMessageBoxService>(c => null);
            Container.RegisterInstance<IConfigExplorerCOM>(ConfigExplorerCom);
            Container.Resolve<IRegionManager>().Regions.Add(MainRegion);
            Container.RegisterInstance(typeof(IDesignAreaManager), Container.Resolve<DesignAreaManagerModule>());
        }

        public IEventAggregator EventAggregator { get { return Container.Resolve<IEventAggregator>(); } }

        public ICEModuleManager ModuleManager { get { return Container.Resolve<ICEModuleManager>(); } }

        public IDesignAreaManager DesignAreaManager { get { return Container.Resolve<IDesignAreaManager>(); } }

        /// <summary>A module's shipped file: Configuration\name.xml (its module file) or Configuration\name.config (its unity file).</summary>
        public static string Shipped(string moduleName, string extension)
        {
            return Path.Combine(ProgramDir, "Configuration", moduleName + extension);
        }

        /// <summary>Registers the mappings of a shipped unity file whose contract <paramref name="isMapped"/> takes.</summary>
        protected void MapUnityFile(XDocument unityFile, Func<Type, bool> isMapped)
        {
            foreach (var type in unityFile.Descendants("type"))
            {
                var from = Type.GetType((string)type.Attribute("type"), true);
                if (isMapped(from))
                    Container.RegisterType(from, Type.GetType((string)type.Attribute("mapTo"), true));
            }
        }

        /// <summary>The image a state's tree entry shows: none, unless a project's modules name one.</summary>
        protected virtual string StateImage(string state)
        {
            return "";
        }

        /// <summary>Gives the model the STATES of its module file, as the module does (the tree entry is made after).</summary>
        public void AddStates(ModelBase model, XDocument moduleFile)
        {
            foreach (var state in moduleFile.Root.Element("STATES").Elements("STATE"))
                model.AddStateInfo(new ServiceState
                {
                    State = (string)state.Attribute("Name"),
                    ComId = (int)state.Attribute("COMId"),
                    ImagePath = StateImage((string)state.Attribute("Name"))
                });
        }

        /// <summary>Resolves the model by its contract, as the module does, and gives it the STATES of the module file and its tree entry.</summary>
        public ModelBase Model(Type contract, XDocument moduleFile)
        {
            var model = (ModelBase)Container.Resolve(contract);
            AddStates(model, moduleFile);
            model.InitializeTreeViewEntry();
            return model;
        }

        /// <summary>The model with the STATES of the module's shipped Configuration\name.xml.</summary>
        public ModelBase Model(Type contract, string moduleName)
        {
            return Model(contract, XDocument.Load(Shipped(moduleName, ".xml")));
        }

        public T Model<T>(XDocument moduleFile)
        {
            return (T)(object)Model(typeof(T), moduleFile);
        }

        public T Model<T>(string moduleName)
        {
            return (T)(object)Model(typeof(T), moduleName);
        }

        /// <summary>The model's tree entry (ModelBase's; the model contracts do not name it).</summary>
        public static ITreeViewEntry Entry(object model)
        {
            return ((ModelBase)model).TreeViewEntry;
        }

        /// <summary>The COM object a model created for itself: what the external client attaches to (through the running object table).</summary>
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

        /// <summary>Runs the trigger and waits for the COM event it raises on a pool thread.</summary>
        public static void Await(Action<Action> subscribe, Action trigger)
        {
            Await<object>(done => subscribe(() => done(null)), trigger);
        }
    }

    /// <summary>Plays the ConfigExplorer COM object for the modules: counts Exit triggers.</summary>
    internal class ComObject : IConfigExplorerCOM
    {
        public bool IsDebug { get; set; }
        public int Exits;
        public void TriggerExit() { Exits++; }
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
