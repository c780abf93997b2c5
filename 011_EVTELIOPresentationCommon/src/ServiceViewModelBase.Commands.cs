namespace EVTELIO.Presentation.Common
{
    using Microsoft.Practices.Composite.Presentation.Commands;

    /// <summary>The continue and exit commands of a service screen, registered into the shell's global commands.</summary>
    public partial class ServiceViewModelBase
    {
        /// <summary>
        /// Created on first read and then reused, so every binding and the shell's global commands
        /// hold the same instance.
        /// </summary>
        public DelegateCommand<object> ContinueCommand
        {
            get
            {
                if (_continueCommand == null)
                    _continueCommand = new DelegateCommand<object>(ExecuteContinue, CanExecuteContinue);
                return _continueCommand;
            }
        }

        /// <summary>
        /// Same lazy, single instance as ContinueCommand.
        /// </summary>
        public DelegateCommand<object> ExitCommand
        {
            get
            {
                if (_exitCommand == null)
                    _exitCommand = new DelegateCommand<object>(ExecuteExit, CanExecuteExit);
                return _exitCommand;
            }
        }
    }
}
