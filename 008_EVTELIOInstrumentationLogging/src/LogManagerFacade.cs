/*
 * Sets up log4net on each construction: it works out a log directory from an options object,
 * publishes it as the global "LogDir" property, loads the XML configuration and keeps one shared
 * logger named "CAL" for Log calls. GetLogger wraps other named or typed log4net loggers in
 * LogFacade.
 */
using System;
using log4net;
using Microsoft.Practices.Composite.Logging;
using EVTELIO.Instrumentation.Logging.Contracts;
using log4net.Config;
using System.Runtime.InteropServices;
using NetNGOptMan;



namespace EVTELIO.Instrumentation.Logging
{
    public class LogManagerFacade : ILoggerFacade, ILogManagerFacade
    {
        /// <summary>
        /// Static, so every instance shares it and each new construction replaces it.
        /// </summary>
        private static ILog _logger;

        #region ILoggerFacade Members
        public LogManagerFacade()
        {
            // Set before Configure so the property is already there when the configuration is
            // read.
            GlobalContext.Properties["LogDir"] = GetLogDirectory();
            XmlConfigurator.Configure();
            _logger = LogManager.GetLogger("CAL");
        }

        public void Log(string message, Category category, Priority priority)
        {
            // Any category other than Debug, Exception or Warn goes to Info; priority is never
            // used.
            switch (category)
            {
                case Category.Debug :
                    _logger.Debug(message);
                    break;

                case Category.Exception :
                    _logger.Error(message);
                    break;

                case Category.Warn :
                    _logger.Warn(message);
                    break;
                default :
                    _logger.Info(message);
                    break;
            }

        }
        #endregion

        #region ILogManagerFacade Members

        public ILogFacade GetLogger(Type type)
        {
            ILog log = LogManager.GetLogger(type);

            return new LogFacade(log);
        }

        public ILogFacade GetLogger(string name)
        {
            ILog log = LogManager.GetLogger(name);

            return new LogFacade(log);
        }

        #endregion

        private string GetLogDirectory()
        {
            string logpath;
            try
            {

                // The setting "SIDEXISNG.OptionsManager" names a type that stands in for the COM server.
                string standIn = System.Configuration.ConfigurationManager.AppSettings["SIDEXISNG.OptionsManager"];
                // An empty setting means lookup by ProgID; otherwise GetType throws on a bad name,
                // which lands in the catch below.
                System.Type oOpenSideType = string.IsNullOrEmpty(standIn) ? System.Type.GetTypeFromProgID("SIDEXISNG.OptionsManager") : System.Type.GetType(standIn, true);
                IOptionsManager _optionsManager = (IOptionsManager)Activator.CreateInstance(oOpenSideType);

                var _path = _optionsManager.GetOption("LogPath", "");
                // Only a COM object is released; a managed type named by the setting is left
                // alone.
                if (Marshal.IsComObject(_optionsManager))
                    Marshal.ReleaseComObject(_optionsManager);


                var _dateString = DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                // The option value is joined with no separator added, so it needs its own trailing
                // backslash.
                logpath = string.Format(@"{0}ConfigExplorer\{1}\", _path, _dateString);
            }
            catch (Exception)
            {
                // Any failure above, such as a missing type or an unreadable option, falls back to
                // the application data folder.
                var dir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                logpath = dir + @"\Evvovik\Log";
            }
            return logpath;
        }
    }

}
