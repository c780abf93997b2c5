using log4net;
using EVTELIO.Instrumentation.Logging.Contracts;

namespace EVTELIO.Instrumentation.Logging
{
    /// <summary>One log4net logger behind ILogFacade.</summary>
    public class LogFacade : ILogFacade
    {
        private readonly ILog _log;

        /// <summary>
        /// The logger is kept as given, and each level method passes the message straight to the
        /// same level of it.
        /// </summary>
        public LogFacade(ILog log)
        {
            _log = log;
        }

        public void Debug(string message) { _log.Debug(message); }

        public void Info(string message) { _log.Info(message); }

        public void Warn(string message) { _log.Warn(message); }

        public void Error(string message) { _log.Error(message); }

        public void Fatal(string message) { _log.Fatal(message); }
    }
}
