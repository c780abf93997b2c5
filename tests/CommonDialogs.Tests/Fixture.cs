using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using CommonDevice.Business.CalibrationBackup;
using CommonDevice.Business.SharedViews.Contracts;
using CommonDevice.Presentation.SharedViews.Contracts;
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

namespace CommonDialogs.Tests
{
    /// <summary>
    /// The container as the ConfigExplorer start fills it (the parts that load under Mono), with the
    /// calibration backup module's shipped files: Configuration\CalibrationBackup.xml handed to the
    /// module manager, the model mapping of Configuration\CalibrationBackup.config registered. The
    /// screen is a WPF control (Mono cannot load it), so a plain object serves ICalibrationBackupView;
    /// no IMessageBoxService loads here (its WPF signature), so it resolves to null.
    /// </summary>
    internal class Fixture
    {
        public static readonly string ProgramDir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly UnityContainer Container = new UnityContainer();
        public readonly IRegion MainRegion = new Region { Name = RegionNames.MainRegion };
        public readonly XDocument ModuleFile = XDocument.Load(Path.Combine(ProgramDir, @"Configuration/CalibrationBackup.xml"));
        public readonly XDocument UnityFile = XDocument.Load(Path.Combine(ProgramDir, @"Configuration/CalibrationBackup.config"));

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
            var moduleManager = Container.Resolve<ICEModuleManager>();
            moduleManager.AddModule("CalibrationBackup", Path.Combine(ProgramDir, @"Configuration/CalibrationBackup.xml"), true, true);
            moduleManager.Initialize(Container);

            foreach (var type in UnityFile.Descendants("type"))
            {
                var from = Type.GetType((string)type.Attribute("type"), true);
                if (from == typeof(ICalibrationBackupModel))
                    Container.RegisterType(from, Type.GetType((string)type.Attribute("mapTo"), true));
            }
            Container.RegisterInstance<ICalibrationBackupView>(new View());
        }

        public IDesignAreaManager DesignArea { get { return Container.Resolve<IDesignAreaManager>(); } }

        /// <summary>
        /// The screen's model as CalibrationBackupModule.CreateView builds it, with the states of the
        /// module file and its tree entry. (The module's own Initialize cannot run under Mono: its error
        /// path calls WPF's MessageBox.)
        /// </summary>
        public ICalibrationBackupModel Model()
        {
            var module = Container.Resolve<CalibrationBackupModule>();
            var model = Container.Resolve<ICalibrationBackupModel>();
            model.Module = module;
            foreach (var state in ModuleFile.Root.Element("STATES").Elements("STATE"))
                ((ModelBase)model).AddStateInfo(new ServiceState { State = (string)state.Attribute("Name"), ImagePath = "", ComId = (int)state.Attribute("COMId") });
            module.Models.Add(model);
            model.InitializeTreeViewEntry();
            return model;
        }

        /// <summary>The model's tree entry (ModelBase's; the model contract does not name it).</summary>
        public static ITreeViewEntry Entry(ICalibrationBackupModel model)
        {
            return ((ModelBase)model).TreeViewEntry;
        }

        /// <summary>The model's COM object, as the external tool reaches it through the running object table.</summary>
        public static CommonDevice.Business.SharedViews.COM.CalibrationBackup Com(ICalibrationBackupModel model)
        {
            return (CommonDevice.Business.SharedViews.COM.CalibrationBackup)model.GetType()
                .GetField("_comConnection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
        }

        /// <summary>Runs the trigger and waits for the COM event it raises on a pool thread.</summary>
        public static void Await(Action<Action> subscribe, Action trigger)
        {
            var done = new ManualResetEventSlim();
            subscribe(done.Set);
            trigger();
            Assert.True(done.Wait(5000), "the COM event did not arrive");
        }
    }

    /// <summary>Stands for the calibration backup screen (a WPF control).</summary>
    internal class View : ICalibrationBackupView
    {
    }

    /// <summary>Plays the ConfigExplorer COM object for the module.</summary>
    internal class ComObject : IConfigExplorerCOM
    {
        public bool IsDebug { get; set; }
        public void TriggerExit() { }
    }
}
