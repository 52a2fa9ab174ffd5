/*
 * Keeps a running total of reported progress and logs each task name along with the total reached
 * so far. Refresh does nothing.
 */
using Belnedex.Revit.Domain.Services.Progress;
using Microsoft.Extensions.Logging;

namespace Belnedex.Revit.Infrastructure.Common.Example
{
    /// <summary>
    /// タスク名と進捗の累計をログに出す進捗の報告先
    /// </summary>
    internal class ConsoleTaskProgress : ITaskProgress
    {
        private readonly ILogger _logger;

        public ConsoleTaskProgress(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// 進捗の累計
        /// </summary>
        public int Total { get; private set; }

        /// <summary>
        /// The logged total is the sum of Report calls made before this task name was set. For
        /// example, after Report(3) and Report(2) it logs "at 5".
        /// </summary>
        public void SetTaskName(string taskName) => _logger.LogInformation("task: {TaskName} (at {Total})", taskName, Total);

        public void Report(int value) => Total += value;

        public void Refresh() { }
    }
}
