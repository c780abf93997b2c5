/*
 * Declares shared application-wide composite commands that presentation modules reach through one
 * contract.
 */
using Microsoft.Practices.Composite.Presentation.Commands;

namespace EVTELIO.Presentation.Common.Contracts
{
    public interface IGlobalCommands
    {
        CompositeCommand ContinueCommand { get; }
        CompositeCommand ExitCommand { get; }
    }
}
