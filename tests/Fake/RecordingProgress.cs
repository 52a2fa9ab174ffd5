using System.Collections.Generic;
using System.Threading;
using Belnedex.Revit.Domain.Services.Progress;

namespace Belnedex.Revit.Infrastructure.Common.Tests.Fake
{
    /// <summary>
    /// タスク名と累計を記録し、指定の累計で取り消す進捗の報告先
    /// </summary>
    internal class RecordingProgress : ITaskProgress
    {
        private readonly CancellationTokenSource _cancellation;
        private readonly int _cancelAt;

        public RecordingProgress(CancellationTokenSource cancellation = null, int cancelAt = 0)
        {
            _cancellation = cancellation;
            _cancelAt = cancelAt;
        }

        public List<string> TaskNames { get; } = new List<string>();
        public int Total { get; private set; }

        public void SetTaskName(string taskName) => TaskNames.Add($"{Total}:{taskName}");

        public void Report(int value)
        {
            Total += value;
            // The test is equality, so the cancel fires only on an exact hit; with the default
            // target 0 and positive reports it never fires.
            if (Total == _cancelAt)
            {
                _cancellation?.Cancel();
            }
        }

        public void Refresh() { }
    }
}
