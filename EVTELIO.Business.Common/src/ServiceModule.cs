using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.COMBase.Contracts;
using EVTELIO.Business.ModuleManager.Contracts;
using EVTELIO.Business.TreeViewManager.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// Base of the service modules. A module has a name (its [Module] attribute, the moduleName of the
    /// configuration file), a module configuration file (from the module manager), a tree entry with one
    /// sub-entry per model, and shows the selected model's screen in the shell's main region:
    /// ModuleStartEvent for this module selects the default model's entry; selecting an entry of a model
    /// activates that model (cancelling the one active before), selecting another module's entry cancels
    /// the active model. Continue hands over to the next module; when every model is finished the
    /// module reports ModuleFinishedEvent.
    /// </summary>
    public abstract class ServiceModule : IServiceModule
    {
        private IRegion _region;
        private bool _isModelActive;

        protected ServiceModule(IUnityContainer container)
        {
            Container = container;
            Logger = container.Resolve<ILogManagerFacade>().GetLogger(GetType());
            EventAggregator = container.Resolve<IEventAggregator>();
            ModuleManager = container.Resolve<ICEModuleManager>();
            MessageBoxService = container.Resolve<IMessageBoxService>();
            ComConnection = container.Resolve<IConfigExplorerCOM>();

            var attribute = (ModuleAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ModuleAttribute));
            ModuleName = attribute != null ? attribute.ModuleName : GetType().Name;
            ConfigFilePath = ModuleManager.GetModuleConfigFile(ModuleName);

            Models = new List<IModelBase>();
            SubConfigs = new Dictionary<string, string>();
        }

        protected IUnityContainer Container { get; private set; }

        protected ILogFacade Logger { get; private set; }

        protected IEventAggregator EventAggregator { get; private set; }

        protected ICEModuleManager ModuleManager { get; private set; }

        protected IMessageBoxService MessageBoxService { get; private set; }

        /// <summary>The ConfigExplorer's COM object, shared by all modules.</summary>
        protected IConfigExplorerCOM ComConnection { get; private set; }

        public string ModuleName { get; private set; }

        /// <summary>The module configuration file (VIEWS, STATES) named in the configuration file.</summary>
        public string ConfigFilePath { get; private set; }

        public List<IModelBase> Models { get; set; }

        /// <summary>Inner XML of the VIEW elements that have child elements, by view name.</summary>
        public Dictionary<string, string> SubConfigs { get; private set; }

        public ITreeViewEntry TreeViewEntry { get; protected set; }

        /// <summary>The model shown first when the module starts.</summary>
        public int DefaultModelIndex { get; set; }

        /// <summary>The model activated last.</summary>
        public int CurrentModelIndex { get; protected set; }

        protected abstract string TreeViewEntryText { get; }

        public bool IsModelActive()
        {
            return _isModelActive;
        }

        /// <summary>The sub-configuration of the view, or null for a view without one.</summary>
        public string GetSubConfiguration(string viewName)
        {
            string subConfiguration;
            SubConfigs.TryGetValue(viewName, out subConfiguration);
            return subConfiguration;
        }

        /// <summary>Hands over to the next module of the configuration file.</summary>
        public virtual void Continue()
        {
            Logger.Info("Continue: module " + ModuleName);
            EventAggregator.GetEvent<ContinueToNextModuleEvent>().Publish(ModuleName);
        }

        /// <summary>Ends the program: cancels the active model, tells the COM client, announces the shutdown, exits every model.</summary>
        public virtual void Exit()
        {
            Logger.Info("Exit: module " + ModuleName);
            if (IsModelActive())
            {
                Models[CurrentModelIndex].Cancel();
            }

            ComConnection.TriggerExit();
            EventAggregator.GetEvent<ShutDownEvent>().Publish(ModuleName);
            foreach (IModelBase model in Models)
                model.Exit();

            Application.Current.Shutdown();
        }

        protected void RegisterServiceModuleEvents()
        {
            EventAggregator.GetEvent<ModuleStartEvent>().Subscribe(OnModuleStart, true);
            EventAggregator.GetEvent<TreeViewItemSelectionChangedEvent>().Subscribe(OnTreeViewItemSelectionChanged, true);
            EventAggregator.GetEvent<PreviewTreeViewSelectionChangedEvent>().Subscribe(OnPreviewTreeViewSelectionChangedEvent, true);
        }

        /// <summary>Creates the module's tree entry and puts it into the tree.</summary>
        protected void InitializeTreeViewEntry()
        {
            TreeViewEntry = Container.Resolve<ITreeViewEntry>();
            TreeViewEntry.Text = TreeViewEntryText;
            TreeViewEntry.IsExpanded = true;
            Container.Resolve<ITreeViewManager>().AddEntry(TreeViewEntry);
        }

        /// <summary>Takes the shell's region the models show their screens in.</summary>
        protected void InitializeModuleView()
        {
            _region = Container.Resolve<IRegionManager>().Regions[RegionNames.MainRegion];
        }

        protected void RegisterModelPropertyChangedEvents()
        {
            foreach (IModelBase model in Models)
            {
                model.PropertyChanged += OnModelPropertyChanged;
            }
        }

        /// <summary>Called before an entry of this module is left; set EventCanceled to stay.</summary>
        protected virtual void OnPreviewTreeViewSelectionChanged(ICEPreviewEventArgs previewEventArgs)
        {
        }

        private void OnModuleStart(string moduleName)
        {
            if (moduleName != ModuleName || Models.Count == 0) return;
            Logger.Info("OnModuleStart: starting module " + ModuleName);
            SelectModel(DefaultModelIndex);
        }

        private void SelectModel(int index)
        {
            var entry = ((ModelBase)Models[index]).TreeViewEntry;
            if (entry.IsSelected)
                OnTreeViewItemSelectionChanged(entry);
            else
                entry.IsSelected = true;
        }

        private void OnTreeViewItemSelectionChanged(ITreeViewEntry entry)
        {
            if (entry == TreeViewEntry)
            {
                if (Models.Count > 0) SelectModel(DefaultModelIndex);
                return;
            }

            var index = Models.FindIndex(m => m.TreeViewItemIds.Contains(entry.Id));
            if (index == -1)
            {
                if (_isModelActive)
                {
                    Models[CurrentModelIndex].Cancel();
                    _isModelActive = false;
                }
                return;
            }

            if (_isModelActive && CurrentModelIndex != index)
            {
                Models[CurrentModelIndex].Cancel();
            }
            CurrentModelIndex = index;
            _isModelActive = true;
            Logger.Info("OnTreeViewItemSelectionChanged: activating model " + index + " of module " + ModuleName);
            Models[index].Activate(_region, entry.Id);
        }

        private void OnPreviewTreeViewSelectionChangedEvent(ICEPreviewEventArgs previewEventArgs)
        {
            if (TreeViewEntry != null && previewEventArgs.TreeViewItemId == TreeViewEntry.Id
                || Models.Exists(m => m.TreeViewItemIds.Contains(previewEventArgs.TreeViewItemId)))
            {
                OnPreviewTreeViewSelectionChanged(previewEventArgs);
            }
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "State" && Models.TrueForAll(m => m.IsFinished()))
            {
                Logger.Info("OnModelPropertyChanged: every model of module " + ModuleName + " is finished");
                EventAggregator.GetEvent<ModuleFinishedEvent>().Publish(ModuleName);
            }
        }
    }
}
