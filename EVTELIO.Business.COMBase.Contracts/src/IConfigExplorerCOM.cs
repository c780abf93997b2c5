namespace EVTELIO.Business.COMBase.Contracts
{
    /// <summary>
    /// The ConfigExplorer's own COM object (one per process, registered as a running object) as the
    /// service modules use it: whether an external test tool runs in debug mode, and the Exit event to it.
    /// </summary>
    public interface IConfigExplorerCOM
    {
        bool IsDebug { get; set; }

        void TriggerExit();
    }
}
