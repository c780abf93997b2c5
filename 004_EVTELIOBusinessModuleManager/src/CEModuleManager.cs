using System;
using System.Collections.Generic;
using System.Windows.Threading;
using EVTELIO.Business.ModuleManager.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.Logging.Contracts;
using Microsoft.Practices.Composite.Events;
using Unity;

namespace EVTELIO.Business.ModuleManager
{
    /// <summary>
    /// 	Represents the CEModuleManager class.
    /// </summary>
    public class CEModuleManager : ICEModuleManager
    {
        #region Declarations

    	private readonly List<CEModule> _modules;

        private IEventAggregator _eventAggregator;

        private ILogFacade _logger;
		
		#endregion

    	#region Constructor

        /// <summary>
        /// Modulemanager constructor
        /// </summary>
        public CEModuleManager()
        {
            _modules = new List<CEModule>();
        }

        #endregion

        #region Properties

    	/// <summary>
    	/// 	 Gets and sets the dispatcher.
    	/// </summary>
    	/// <value>Dispatcher object</value>
    	public Dispatcher Dispatcher { get; set; }
		
	    #endregion	

        #region Public Methods

    	/// <summary>
    	/// Adds a module to the modulemanager list.
    	/// </summary>
    	/// <param name="moduleName"> 	Name of the module. </param>
    	/// <param name="configFile"> 	Name the of module's config file.</param>
    	/// <param name="isDefault">  	The module that runs first.</param>
    	/// <param name="isAutoContinue">	The module that is in the running sequence.</param>
    	public void AddModule(string moduleName, string configFile, bool isDefault, bool isAutoContinue)
        {
            // A null or empty name or config file is logged and rejected before the module is
            // created.
            if (string.IsNullOrEmpty(moduleName) || string.IsNullOrEmpty(configFile))
            {
                _logger.Error(string.Format("AddModule: Argument is null or empty. ModuleName is {0}, ConfigFile is{1}", moduleName, configFile));
                throw new ArgumentNullException();
            }

            var newModule = new CEModule
            	{
            		ConfigFile = configFile,
					ModuleName = moduleName,
					State = ModuleState.Stopped,
					IsDefault = isDefault,
					IsAutoContinue = isAutoContinue
            	};

            // Modules keep insertion order, which is the order the auto-continue sequence follows.
            // Every new module starts as Stopped.
            _modules.Add(newModule);
        }
        /// <summary>
        /// Starts this application.
        /// </summary>
        public void Start()
        {
            _logger.Info("Start: [Enter]");

            _logger.Info("Start: Send ModuleStartEvent");
            // ModuleStartEvent goes out before CEReadyEvent, so subscribers see which module
            // starts before readiness is announced.
            _eventAggregator.GetEvent<ModuleStartEvent>().Publish(GetStartModule().ModuleName);
            _logger.Info("Start: Send CEReadyEvent");
            _eventAggregator.GetEvent<CEReadyEvent>().Publish(null);

            _logger.Info("Start: [Leave]");
        }

        /// <summary>
        /// 	 This method returns the module's config file.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <returns> Returns the module configuration file.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string GetModuleConfigFile(string moduleName)
        {
            if (string.IsNullOrEmpty(moduleName))
            {
                _logger.Error("GetModuleConfigFile: moduleName is null or empty.");
                throw new ArgumentNullException();
            }
        	var moduleIndex = GetModuleIndex(moduleName);
            // Returns null when no module has this name.
            return moduleIndex == -1 ? null : _modules[moduleIndex].ConfigFile;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// CEModule is a struct, so the list indexer returns a copy. The changed copy must be
        /// written back at the given index, or the new state is lost. An unknown name is ignored.
        /// </summary>
        private void SetModuleState(string moduleName, ModuleState moduleState)
        {
			var moduleIndex = GetModuleIndex(moduleName);
			if (moduleIndex == -1)
			{
				return;
			}

        	var currentModule = _modules[moduleIndex];
        	currentModule.State = moduleState;
        	_modules[moduleIndex] = currentModule;
        }

        #endregion

		#region ICEModuleManager Members

        /// <summary>
        /// 	 Initializes the specified container.
        /// </summary>
        /// <param name="container">The container.</param>
        public void Initialize(IUnityContainer container)
        {
            // Initialize must run before AddModule or Start, because both use _logger and
            // _eventAggregator, which are assigned only here.
            _eventAggregator = container.Resolve<IEventAggregator>();
            _logger = container.Resolve<ILogManagerFacade>().GetLogger(GetType());

            // Passing true keeps a strong reference to the handlers, so the subscriptions stay
            // alive as long as the event aggregator does.
            _eventAggregator.GetEvent<ModuleFinishedEvent>().Subscribe(OnModuleFinished, true);
            _eventAggregator.GetEvent<ContinueToNextModuleEvent>().Subscribe(OnContinueToNextModule, true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks the next module in four passes. First, a Stopped auto-continue module after the
        /// current one. Second, a Stopped auto-continue module before it, wrapping around. Third,
        /// any auto-continue module from the current one onward. Fourth, any auto-continue module
        /// from the start of the list. Example with A, B, C all auto-continue and B continuing: if
        /// C is Stopped, C starts. If only A is Stopped, A starts. If all are Finished, the third
        /// pass lands on B itself, which equals startIndex, so the fourth pass starts A.
        /// </summary>
        private void OnContinueToNextModule(string moduleName)
        {
			// Handle the ContinueToNextModuleEvent
			// Get the current module's index
			// Set Current module's state to finished to clean up state of current module
			// Loop from startIndex to the end of the modules collection to find the next module
			// Loop from the beginning of the modules list to the start index of current module
			// Loop from start index of current module to the end of the list
            _logger.Info("OnContinueToNextModule: [Enter]");
            // GetModuleIndex returns -1 for an unknown name, so every forward pass then scans from
            // index 0.
            var startIndex = GetModuleIndex(moduleName);
        	_logger.Info("OnContinueToNextModule: current Index is: " + startIndex);
            _logger.Info(string.Format("OnContinueToNextModule: Setting ModuleState of module {0} to finished", moduleName));
            // The current module is marked Finished before searching, so the Stopped passes never
            // pick it again.
            SetModuleState(moduleName, ModuleState.Finished);
            var nextModuleIndex = startIndex;
            for(var index = startIndex + 1; index < _modules.Count; index++)
            {
                if (_modules[index].State == ModuleState.Stopped && _modules[index].IsAutoContinue)
                {
                    nextModuleIndex = index;
                    break;
                }
            }
            if (nextModuleIndex != startIndex)
            {
                _logger.Info("OnContinueToNextModule: Sending ModuleStartEvent to " + _modules[nextModuleIndex].ModuleName);
                _eventAggregator.GetEvent<ModuleStartEvent>().Publish(_modules[nextModuleIndex].ModuleName);
                return;
            }
            
            for(var j = 0; j < startIndex; j++)
            {
                if (_modules[j].State == ModuleState.Stopped && _modules[j].IsAutoContinue)
                {
                    nextModuleIndex = j;
                    break;
                }
            }
            if (nextModuleIndex != startIndex)
            {
                _logger.Info("OnContinueToNextModule: Sending ModuleStartEvent to " + _modules[nextModuleIndex].ModuleName);
                _eventAggregator.GetEvent<ModuleStartEvent>().Publish(_modules[nextModuleIndex].ModuleName);
                _logger.Info("OnContinueToNextModule: [Leave]");
                return;
            }
            
            // This pass begins at startIndex rather than after it. A match on the current module
            // leaves nextModuleIndex equal to startIndex, which falls through to the last pass.
            for (var j = startIndex; j < _modules.Count; j++)
            {
                if (_modules[j].IsAutoContinue)
                {
                    nextModuleIndex = j;
                    break;
                }
            }
            
            if (nextModuleIndex != startIndex)
            {
                _logger.Info("OnContinueToNextModule: Sending ModuleStartEvent to " + _modules[nextModuleIndex].ModuleName);
                _eventAggregator.GetEvent<ModuleStartEvent>().Publish(_modules[nextModuleIndex].ModuleName);
                _logger.Info("OnContinueToNextModule: [Leave]");
                return;
            }

            for (var j = 0; j < startIndex; j++)
            {
                if (_modules[j].IsAutoContinue)
                {
                    nextModuleIndex = j;
                    break;
                }
            }
            // Reached when no earlier pass found another module. nextModuleIndex holds the fourth
            // pass's match, or startIndex if nothing matched.
            _logger.Info("OnContinueToNextModule: Sending ModuleStartEvent to " + _modules[nextModuleIndex].ModuleName);
            _eventAggregator.GetEvent<ModuleStartEvent>().Publish(_modules[nextModuleIndex].ModuleName);

            _logger.Info("OnContinueToNextModule: [Leave]");
        }

        private void OnModuleFinished(string moduleName)
        {
            _logger.Info("OnModuleFinished: [Enter]");
            _logger.Info(string.Format("OnModuleFinished: Setting ModuleState of module {0} to finished", moduleName));
            SetModuleState(moduleName, ModuleState.Finished);

            _logger.Info("OnModuleFinished: [Leave]");
        }

        /// <summary>
        /// Names are compared with ordinal, case-sensitive ==. With duplicate names, the first
        /// registered one always matches.
        /// </summary>
        private int GetModuleIndex(string moduleName)
        {
        	for (var i = 0; i < _modules.Count; i++)
			{
            	if (_modules[i].ModuleName == moduleName)
            	{
            	    return i;
            	}
			}
			return -1;
        }

        /// <summary>
        /// The first module flagged IsDefault wins, so later defaults are ignored. With no default
        /// flagged, the first added module is used. An empty list makes _modules[0] throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private CEModule GetStartModule()
        {
            foreach (var module in _modules)
            {
                if (module.IsDefault)
                {
                    return module;
                }
            }
            return _modules[0];
        }

        #endregion
    }

    /// <summary>
    /// 	Represents a module registered with the module manager.
    /// </summary>
    public struct CEModule
    {
        public string ModuleName;

        public string ConfigFile;

        public ModuleState State;

        public bool IsDefault;

        public bool IsAutoContinue;
    }
}
