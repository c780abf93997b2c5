namespace EVTELIO.Presentation.Common
{
    using System;
    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Instrumentation.Logging.Contracts;
    using EVTELIO.Presentation.Common.Contracts;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Presentation.Commands;
    using CommonServiceLocator;
    using System.Windows.Media;
    using System.Xml;
    using System.Xml.XPath;

    public partial class ServiceViewModelBase : ViewModelBase, IActiveAware
    {
        private bool _isActive;
        private DelegateCommand<object> _continueCommand;
        private DelegateCommand<object> _exitCommand;
        private readonly IGlobalCommands _globalCommands;

        protected IServiceModule Module;
        protected readonly ILogFacade Logger;

        /// <summary>
        /// The logger is obtained for the concrete subclass type, so log entries name the derived
        /// view model.
        /// </summary>
        protected ServiceViewModelBase(IServiceModule module, IServiceLocator serviceLocator)
        {
            Module = module;
            Logger = serviceLocator.GetInstance<ILogManagerFacade>().GetLogger(GetType());
            _globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
        }

        /// <summary>
        /// Gets/sets the text to be displayed in the presentation status bar for this service view.
        /// </summary>
        /// <value>Xml string containing the text to be disaplyed and text properties</value>
        public string StatusText { get; set; }

        /// <summary>
        /// Gets the status text fontsize.
        /// </summary>
        /// <value>The status text fontsize.</value>
        public double StatusTextFontSize { get; set; }

        /// <summary>
        /// Gets the status text color.
        /// </summary>
        /// <value>The status text color.</value>
        public Brush StatusTextColor { get; set; }

        /// <summary>
        /// Extracts the status text from the xml string.
        /// </summary>
        /// <param name="statusXml">Xml string</param>
        private void ParseStatusTextXml(string statusXml)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                // A null resolver stops the status XML from pulling in external entities or DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(statusXml);

                // Create a navigator to query with XPath.
                XPathNavigator nav = xmlDoc.CreateNavigator();
                // Expects a root CEStatusText with a Text child; if the node is absent, itr is
                // null and the exception path applies the defaults.
                XPathNavigator itr = nav.SelectSingleNode("/CEStatusText/Text");
                string color = itr.GetAttribute("color", "");
                if (!string.IsNullOrEmpty(color))
                {
                    var bc = new BrushConverter();
                    StatusTextColor = (Brush)bc.ConvertFrom(color);               
                }
                else
                {
                    StatusTextColor = Brushes.Black;    
                }

                string fontSize = itr.GetAttribute("fontsize", "");
                if (!string.IsNullOrEmpty(fontSize))
                {
                    double size;
                    // A fontsize that does not parse leaves size at 0 instead of falling back to
                    // 12.
                    double.TryParse(fontSize, out size);
                    StatusTextFontSize = size;
                }
                else
                {
                    StatusTextFontSize = 12;
                }

                string text = itr.Value;
                if (!string.IsNullOrEmpty(text))
                {
                    StatusText = text;
                }
                else
                {
                    // An empty Text element shows the whole input string, the same result as input
                    // that is not XML at all.
                    StatusText = statusXml;
                }
            }
            catch (Exception)
            {
                StatusTextColor = Brushes.Black;
                StatusTextFontSize = 12;
                StatusText = statusXml;
            }
        }

        /// <summary>
        /// Parses the status text and assigns the values to the appropriate display properties.
        /// </summary>
        /// <param name="statusText">The status text.</param>
        public void ParseStatusText(string statusText)
        {
            // All three properties are set before any notification, so bindings never see a mix of
            // old and new values.
            ParseStatusTextXml(statusText);
            RaisePropertyChanged("StatusText");
            RaisePropertyChanged("StatusTextFontSize");
            RaisePropertyChanged("StatusTextColor");
        }

        /// <summary>
        /// Continues this instance.
        /// </summary>
        protected virtual void Continue()
        {
            Module.Continue();
        }

        /// <summary>
        /// Determines whether this instance can continue.
        /// </summary>
        /// <returns>true if the model can continue to the next state, false otherwise.</returns>
        protected virtual bool CanContinue()
        {
            return true;
        }

        /// <summary>
        /// Exits this instance.
        /// </summary>
        protected virtual void Exit()
        {
            Module.Exit();
        }

        /// <summary>
        /// Determines whether this instance can exit.
        /// </summary>
        /// <returns>true if the model can exit to the next state, false otherwise.</returns>
        protected virtual bool CanExit()
        {
            return true;
        }

        /// <summary>
        /// Adds this view model's command to the shared composite; the composite's activity flag
        /// means only the active view model's command is invoked.
        /// </summary>
        public void RegisterExitCommand()
        {
            _globalCommands.ExitCommand.RegisterCommand(ExitCommand);
        }

        public void RegisterContinueCommand()
        {
            _globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
        }

        public virtual bool IsActive
        {
            get
            {
                return _isActive;
            }

            set
            {
                // Only a real change updates the commands and raises the event, so repeated
                // assignments cause no extra notifications.
                if(_isActive != value)
                {
                    _isActive = value;

                    // ContinueCommand and ExitCommand are not declared in this file and must
                    // already exist when activation first changes.
                    ContinueCommand.IsActive = value;
                    ExitCommand.IsActive = value;

                    IsActiveChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The empty handler lets the event be raised without a null check.
        /// </summary>
        public event EventHandler IsActiveChanged = (sender, e) => { };

        /// <summary>
        /// Executes the continue command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void ExecuteContinue(object parameter)
        {
            Continue();
        }

        /// <summary>
        /// Determines whether the continue command can execute.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <returns>true if the command can execute, false otherwise.</returns>
        private bool CanExecuteContinue(object parameter)
        {
            return CanContinue();
        }

        /// <summary>
        /// Executes the exit command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void ExecuteExit(object parameter)
        {
            Exit();
        }

        /// <summary>
        /// Determines whether the exit command can execute.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <returns>true if the command can execute, false otherwise.</returns>
        private bool CanExecuteExit(object parameter)
        {
            return CanExit();
        }
    }
}
