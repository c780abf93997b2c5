// Stand-in for Prism's Composite Application Library: commands (DelegateCommand<T>, CompositeCommand).
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Microsoft.Practices.Composite.Presentation.Commands
{
    /// <summary>A command that calls the given delegates; it also carries an activity flag for a monitoring CompositeCommand.</summary>
    public class DelegateCommand<T> : ICommand, IActiveAware
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;
        private bool _isActive;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null) { }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null && canExecuteMethod == null)
                throw new ArgumentNullException("executeMethod");
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// This stub holds handlers strongly; Prism's DelegateCommand keeps them as weak
        /// references, so a subscriber is not kept alive by the command there.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    var handler = IsActiveChanged;
                    if (handler != null) handler(this, EventArgs.Empty);
                }
            }
        }

        public bool CanExecute(T parameter)
        {
            return _canExecuteMethod == null || _canExecuteMethod(parameter);
        }

        public void Execute(T parameter)
        {
            if (_executeMethod != null) _executeMethod(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute((T)parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute((T)parameter);
        }
    }

    /// <summary>
    /// Runs all registered commands. With monitorCommandActivity, only registered commands that are
    /// IActiveAware and active take part in CanExecute and Execute.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _registeredCommands = new List<ICommand>();
        private readonly bool _monitorCommandActivity;

        public CompositeCommand() : this(false) { }

        public CompositeCommand(bool monitorCommandActivity)
        {
            _monitorCommandActivity = monitorCommandActivity;
        }

        /// <summary>
        /// As in DelegateCommand, handlers are held strongly here, where Prism holds them weakly.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public IList<ICommand> RegisteredCommands
        {
            get { lock (_registeredCommands) { return _registeredCommands.AsReadOnly(); } }
        }

        public virtual void RegisterCommand(ICommand command)
        {
            if (command == this) throw new ArgumentException("A composite command cannot register itself.");
            lock (_registeredCommands)
            {
                if (_registeredCommands.Contains(command)) throw new InvalidOperationException("The command is already registered.");
                _registeredCommands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            var activeAware = command as IActiveAware;
            if (_monitorCommandActivity && activeAware != null)
                activeAware.IsActiveChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_registeredCommands)
            {
                removed = _registeredCommands.Remove(command);
            }
            if (!removed) return;
            command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
            var activeAware = command as IActiveAware;
            if (_monitorCommandActivity && activeAware != null)
                activeAware.IsActiveChanged -= OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual bool CanExecute(object parameter)
        {
            bool hasEnabledCommandsThatShouldBeExecuted = false;
            foreach (var command in Snapshot())
            {
                if (ShouldExecute(command))
                {
                    if (!command.CanExecute(parameter)) return false;
                    hasEnabledCommandsThatShouldBeExecuted = true;
                }
            }
            return hasEnabledCommandsThatShouldBeExecuted;
        }

        /// <summary>Decides which commands are active before it executes any, so a command that activates another does not run it too.</summary>
        public virtual void Execute(object parameter)
        {
            foreach (var command in Snapshot().FindAll(ShouldExecute))
                command.Execute(parameter);
        }

        protected virtual bool ShouldExecute(ICommand command)
        {
            var activeAware = command as IActiveAware;
            if (_monitorCommandActivity && activeAware != null)
                return activeAware.IsActive;
            return true;
        }

        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private List<ICommand> Snapshot()
        {
            lock (_registeredCommands) { return new List<ICommand>(_registeredCommands); }
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
