/*
 * Appends each log entry to a fixed file as a category-prefixed line. When an exception is given,
 * a timestamped line with its text follows.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Logging
{
    internal class FileLogger : ILogger
    {
        private string _filePath = string.Empty;
        private string _categoryName = string.Empty;
        public FileLogger(string filePath, string categoryName)
        {
            _filePath = filePath;
            _categoryName = categoryName;
        }

        #region ILoggerメンバー
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true; 
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // Errors while writing are swallowed, so a logging failure does not reach the caller.
            try
            {
                // Creating the directory on every entry keeps logging working if the folder is
                // removed while running.
                Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                var message = $"[{_categoryName}]: " + formatter(state, exception);
                // Each call opens and closes the file, so no handle is held between entries. The
                // message line itself carries no timestamp.
                File.AppendAllText(_filePath, message + Environment.NewLine);
                if (exception != null)
                {
                    File.AppendAllText(_filePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {exception.ToString()}" + Environment.NewLine);
                }
            }
            catch { }
        }
        #endregion
    }
}
