/*
 * Gives the logging framework a new console logger for each requested category. It holds no
 * resources, so Dispose does nothing.
 */
using Microsoft.Extensions.Logging;

namespace Belnedex.Revit.Infrastructure.Common.Logging
{
    /// <summary>
    /// コンソールにログを出すロガー
    /// </summary>
    public class ConsoleLoggerProvider : ILoggerProvider
    {
        #region ILoggerProviderメンバー
        public ILogger CreateLogger(string categoryName) => new ConsoleLogger(categoryName);
        public void Dispose() { }
        #endregion
    }
}
