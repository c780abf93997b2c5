using System.Windows.Threading;
using Unity;

namespace EVTELIO.Business.ModuleManager.Contracts
{
    /// <summary>
    /// Keeps the service modules named in the configuration file, in file order, and starts them one
    /// after another (ModuleStartEvent), driven by ContinueToNextModuleEvent and ModuleFinishedEvent.
    /// </summary>
    public interface ICEModuleManager
    {
        /// <summary>The GUI thread's dispatcher, set once the shell exists.</summary>
        Dispatcher Dispatcher { get; set; }

        void AddModule(string moduleName, string configFile, bool isDefault, bool isAutoContinue);

        void Initialize(IUnityContainer container);

        void Start();

        /// <summary>The configuration file of the named module, or null for an unknown name.</summary>
        string GetModuleConfigFile(string moduleName);
    }

    public enum ModuleState
    {
        Stopped,
        Finished
    }
}
