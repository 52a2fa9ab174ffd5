/*
 * Writes every log entry to the console, prefixed with the logger's category and followed by the
 * exception text when one is given.
 */
using Microsoft.Extensions.Logging;
using System;

namespace Belnedex.Revit.Infrastructure.Common.Logging
{
    internal class ConsoleLogger : ILogger
    {
        private string _categoryName = string.Empty;
        public ConsoleLogger(string categoryName)
        {
            _categoryName = categoryName;
        }

        #region ILoggerメンバー
        /// <summary>
        /// Scopes are not supported, and null is returned.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null; 
        /// <summary>
        /// All levels are enabled, and Log leaves the level and event id out of the output.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => true; 
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            Console.WriteLine($"[{_categoryName}]: " + formatter(state, exception));
            if (exception != null)
            {
                Console.WriteLine("Exception: " + exception.ToString());
            }
        }
        #endregion
    }
}
