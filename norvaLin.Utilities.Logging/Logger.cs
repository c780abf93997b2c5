using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace norvaLin.Utilities.Logging
{
    /// <summary>
    /// A named logger over log4net. Each logger writes to the appenders of the shared log4net
    /// repository; AddFileAppender adds a daily file in a folder of the caller's choice.
    /// </summary>
    public class Logger
    {
        private readonly ILog m_Log;

        public Logger(string name)
        {
            m_Log = LogManager.GetLogger(typeof(Logger).Assembly, name);
        }

        public void Debug(string message) { m_Log.Debug(message); }

        public void Info(string message) { m_Log.Info(message); }

        public void Warn(string message) { m_Log.Warn(message); }

        public void Error(string message) { m_Log.Error(message); }

        public void Fatal(string message) { m_Log.Fatal(message); }

        /// <summary>Removes every appender of this logger's repository.</summary>
        public void RemoveAllAppender()
        {
            Hierarchy hierarchy = (Hierarchy)m_Log.Logger.Repository;
            hierarchy.Root.RemoveAllAppenders();
            hierarchy.Configured = true;
        }

        /// <summary>Logs from now on, at every level, into "yyyyMMdd.log" in the given folder.</summary>
        public void AddFileAppender(string directory)
        {
            Directory.CreateDirectory(directory);
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            FileAppender appender = new FileAppender();
            appender.File = Path.Combine(directory, DateTime.Now.ToString("yyyyMMdd") + ".log");
            appender.AppendToFile = true;
            appender.Layout = layout;
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.ActivateOptions();
            Hierarchy hierarchy = (Hierarchy)m_Log.Logger.Repository;
            hierarchy.Root.AddAppender(appender);
            hierarchy.Root.Level = log4net.Core.Level.All;
            hierarchy.Configured = true;
        }
    }
}
