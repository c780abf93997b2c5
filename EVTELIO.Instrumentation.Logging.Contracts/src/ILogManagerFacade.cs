using System;

namespace EVTELIO.Instrumentation.Logging.Contracts
{
    /// <summary>Hands out named loggers.</summary>
    public interface ILogManagerFacade
    {
        /// <summary>
        /// Two overloads, by Type or by a free-form name; both return an ILogFacade.
        /// </summary>
        ILogFacade GetLogger(Type type);

        ILogFacade GetLogger(string name);
    }

    /// <summary>One named logger.</summary>
    public interface ILogFacade
    {
        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Fatal(string message);
    }
}
