using System.Runtime.CompilerServices;

namespace SidexisWrapper
{
    /// <summary>Sidexis as the plug-ins see it: its options by name.</summary>
    public interface ISidexis
    {
        [IndexerName("Option")]
        string this[string key] { get; }
    }
}
