using System;
using System.IO;
using norvaLin.Utilities.Logging;
using Xunit;

namespace Libraries.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void FileAppenderReceivesEveryLevel()
        {
            // A new directory per run keeps earlier log files out of the check.
            string dir = Path.Combine(Path.GetTempPath(), "loggertest" + Guid.NewGuid().ToString("N"));
            var logger = new Logger("ExportLib");
            // Existing appenders are removed so the file appender alone receives the entries. The
            // second removal comes before the file is read.
            logger.RemoveAllAppender();
            logger.AddFileAppender(dir);
            logger.Debug("first");
            logger.Error("second");
            logger.RemoveAllAppender();
            // The file is named by the current date as yyyyMMdd.
            string text = File.ReadAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("DEBUG ExportLib - first", text);
            Assert.Contains("ERROR ExportLib - second", text);
            Directory.Delete(dir, true);
        }
    }
}
