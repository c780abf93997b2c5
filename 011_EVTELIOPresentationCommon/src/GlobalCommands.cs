/*
 * Exposes two shared application-wide commands, continue and exit, each built lazily on first read
 * and then reused. Service view models register their own commands into these composites, so one
 * global trigger fans out to every registered child command.
 */
namespace EVTELIO.Presentation.Common
{
    using EVTELIO.Presentation.Common.Contracts;
    using Microsoft.Practices.Composite.Presentation.Commands;

    public class GlobalCommands : IGlobalCommands
    {
        private CompositeCommand _continueCommand;
        private CompositeCommand _exitCommand;

        /// <summary>
        /// Gets the continue command.
        /// </summary>
        public CompositeCommand ContinueCommand
        {
            get
            {
                // The true argument makes the composite track the IActiveAware state of its
                // children, so only active registered commands are executed and queried.
                if (_continueCommand == null)
                    _continueCommand = new CompositeCommand(true);
                return _continueCommand;
            }
        }

        /// <summary>
        /// Gets the exit command.
        /// </summary>
        public CompositeCommand ExitCommand
        {
            get
            {
                if (_exitCommand == null)
                    _exitCommand = new CompositeCommand(true);
                return _exitCommand;
            }
        }
    }
}
