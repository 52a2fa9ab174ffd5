/*
 * Simulates a long-running import by reporting 100 one-unit steps about 100 ms apart, roughly ten
 * seconds in all. The task is renamed at steps 30 and 60.
 */
using Belnedex.Revit.Domain.Services.Progress;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belnedex.Revit.Infrastructure.Common.Fake
{
    public class ProgresTaskServiceFake : IProgressTaskService
    {
        public async Task ExecuteAsync(object parameter, ITaskProgress progress, CancellationToken cancellationToken)
        {
            progress.SetTaskName("パラメータ取り込み");
            for (int i = 0; i < 100; ++i)
            {
                // Cancellation is checked only at the start of each step. The delay itself ignores
                // the token, so a cancel is noticed up to about 100 ms later.
                if (cancellationToken.IsCancellationRequested)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                switch (i)
                {
                    case 30:
                        progress.SetTaskName("ファミリのロード");
                        break;
                    case 60:
                        progress.SetTaskName("ファミリのプロット");
                        break;
                    default:
                        break;
                }
                progress.Report(1);
                progress.Refresh();
                await Task.Delay(100);
            }
        }
    }
}
