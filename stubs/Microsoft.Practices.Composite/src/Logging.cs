// Stand-in for Prism's Composite Application Library: logging (ILoggerFacade, Category, Priority, TextLogger).
using System;
using System.IO;

namespace Microsoft.Practices.Composite.Logging
{
    public enum Category { Debug, Exception, Info, Warn }

    public enum Priority { None, High, Medium, Low }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    /// <summary>The bootstrapper's default logger: writes each message as one line to a text writer (the console by default).</summary>
    public class TextLogger : ILoggerFacade
    {
        private readonly TextWriter _writer;

        public TextLogger() : this(Console.Out) { }

        public TextLogger(TextWriter writer) { _writer = writer; }

        public void Log(string message, Category category, Priority priority)
        {
            _writer.WriteLine("{0:u} {1}: {2}. Priority: {3}.", DateTime.Now, category.ToString().ToUpperInvariant(), message, priority);
        }
    }
}
