using System.Threading;
using System.Threading.Tasks;

namespace Belnedex.Revit.Domain.Services.Progress
{
    /// <summary>
    /// 進捗を報告しながら実行する処理
    /// </summary>
    public interface IProgressTaskService
    {
        /// <summary>
        /// 処理を実行します
        /// </summary>
        Task ExecuteAsync(object parameter, ITaskProgress progress, CancellationToken cancellationToken);
    }
}
