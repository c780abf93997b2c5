using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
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
using Ca2 = JALNOTRA.Presentation.ConstAccept2D.Contracts;
using Ca3 = JALNOTRA.Presentation.ConstAccept3D.Contracts;
using Ct2 = JALNOTRA.Presentation.CtrlTake2D.Contracts;
using Ct3 = JALNOTRA.Presentation.CtrlTake3D.Contracts;
using Sv = JALNOTRA.Presentation.SharedViews.Contracts;

namespace JalnotraAcceptance.Tests
{
    /// <summary>
    /// The container as ConfigExplorer's start fills it, for what loads under Mono: module manager,
    /// logging, events, regions with the main region, tree and design area managers, and the models
    /// mapped as the modules' unity files map them. The WPF views are replaced by one plain object per
    /// view contract; no IMessageBoxService loads here (its WPF signature), so it resolves to null.
    /// </summary>
    internal class Fixture
    {
        public readonly UnityContainer Container = new UnityContainer();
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
            Container.RegisterInstance<IConfigExplorerCOM>(new ComObject());
            Container.Resolve<IRegionManager>().Regions.Add(MainRegion);
            Container.RegisterInstance(typeof(IDesignAreaManager), Container.Resolve<DesignAreaManagerModule>());
            Container.Resolve<ICEModuleManager>().Initialize(Container);

            // The models, as in Configuration\*.config of 064, 066, 068, 070.
            Map<JALNOTRA.Business.ConstAccept2D.Contracts.IConstAccept2DPanModel, JALNOTRA.Business.ConstAccept2D.ConstAccept2DPanModel>();
            Map<JALNOTRA.Business.ConstAccept2D.Contracts.IConstAccept2DCephModel, JALNOTRA.Business.ConstAccept2D.ConstAccept2DCephModel>();
            Map<JALNOTRA.Business.ConstAccept3D.Contracts.IConstAccept3DModel, JALNOTRA.Business.ConstAccept3D.ConstAccept3DModel>();
            Map<JALNOTRA.Business.ConstAccept3D.Contracts.IConstAccept3DExtModel, JALNOTRA.Business.ConstAccept3D.ConstAccept3DExtModel>();
            Map<JALNOTRA.Business.SharedViews.Contracts.ISharedViewsDoseModel, JALNOTRA.Business.SharedViews.SharedViewsDoseModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DCephDiaphragmModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DCephDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DPanDiaphragmModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DPanDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DCephRotFixModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DCephRotFixModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DPanSymmetryModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DPanSymmetryModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DQualityModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DQualityModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DTestImageModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DTestImageModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DDiaphragmModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DQualityModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DQualityModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DSensorModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DSensorModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DDarkCurrentModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DDarkCurrentModel>();

            var view = new View();
            foreach (var contract in typeof(View).GetInterfaces())
                Container.RegisterInstance(contract, view);
        }

        private void Map<TFrom, TTo>() where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>();
        }

        public IDesignAreaManager DesignAreaManager { get { return Container.Resolve<IDesignAreaManager>(); } }

        /// <summary>The COM object a model created for itself: what an external test tool attaches to.</summary>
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
    internal class View : Ca2.IPanView, Ca2.ICephView, Ca3.IConstAccept3DView, Ca3.IConstAccept3DExtView,
        Ct2.ICephDiaphragmView, Ct2.IPanDiaphragmView, Ct2.ICephRotFixView, Ct2.IPanSymmetryView, Ct2.IQualityView, Ct2.ITestImageView,
        Ct3.IDiaphragmView, Ct3.IQualityView, Ct3.ISensorTestView, Ct3.IDarkCurrentView, Sv.IDoseView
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
