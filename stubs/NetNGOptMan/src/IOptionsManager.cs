// Stand-in for the Sidexis options manager interop assembly NetNGOptMan: the interface through which
// callers read options from the COM server SIDEXISNG.OptionsManager.
namespace NetNGOptMan
{
    public interface IOptionsManager
    {
        /// <summary>The value of the option, or defaultValue when the option is not set.</summary>
        string GetOption(string name, string defaultValue);

        /// <summary>The folder where the plug-in of the given class id keeps its files.</summary>
        string get_CentralPluginDirectory(string clsid, string requestName);
    }
}
